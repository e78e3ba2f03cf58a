namespace EGAIS.Panels
{
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Layout of the register 1 acts panel: tab 0 - act list with tickets, 1 - the open act
  /// (header, lines, marks), 2 - reconciliation acts (ActBalans). The code switches the tabs.
  /// </summary>
  partial class PanelActBalans
  {
    private System.ComponentModel.IContainer components;
    private TabPage tabPageActBalans;
    private FlowLayoutPanel panelFind;
    private TextBox tbFilter;
    private Button btnSearch;
    private DataGridView tableActBalans;
    private ContextMenuStrip contextMenuActBalans;
    private ToolStripMenuItem добавитьНовыйToolStripMenuItem;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tabControlMain = new talveRia.Utils.HackedTabControl();
      this.tabPageDocs = new TabPage();
      this.tabPageActSpec = new TabPage();
      this.tabPageActBalans = new TabPage();
      this.splitContainer1 = new SplitContainer();
      this.splitContainer2 = new SplitContainer();
      this.tabControl2 = new TabControl();
      this.tabPageTikets = new TabPage();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.tableLayoutPanel2 = new TableLayoutPanel();
      this.groupBox1 = new GroupBox();
      this.flowLayoutPanel1 = new FlowLayoutPanel();
      this.flowLayoutPanel2 = new FlowLayoutPanel();
      this.flowLayoutPanel4 = new FlowLayoutPanel();
      this.flowLayoutPanel5 = new FlowLayoutPanel();
      this.panelButtonsAddDel = new FlowLayoutPanel();
      this.panelFind = new FlowLayoutPanel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.btnSend = new Button();
      this.btnNew = new Button();
      this.btnOpen = new Button();
      this.btnRefresh = new Button();
      this.btnDelAct = new Button();
      this.btnPrint = new Button();
      this.btnFilter = new Button();
      this.btnAdd = new Button();
      this.btnDel = new Button();
      this.btnAddMark = new Button();
      this.btnDelMark = new Button();
      this.btnSave = new Button();
      this.btnClose = new Button();
      this.btnFindMark = new Button();
      this.btnSearch = new Button();
      this.cbStatusTTN = new ComboBox();
      this.cbDocType = new ComboBox();
      this.cbTypeWriteOff = new ComboBox();
      this.label1 = new Label();
      this.label2 = new Label();
      this.label3 = new Label();
      this.label4 = new Label();
      this.label5 = new Label();
      this.label24 = new Label();
      this.label25 = new Label();
      this.labelReason = new Label();
      this.labelRegNumActOff = new Label();
      this.tbNumber = new TextBox();
      this.tbNote = new TextBox();
      this.tbRegNumberActOff = new TextBox();
      this.tbFindMark = new TextBox();
      this.tbFilter = new TextBox();
      this.dateTimeAct = new DateTimePicker();
      this.dateTimeFrom = new DateTimePicker();
      this.dateTimeTo = new DateTimePicker();
      this.richTbDescription = new RichTextBox();
      this.tableActs = new EGAIS.Utils.GfDataGridView();
      this.tableActSpec = new EGAIS.Utils.GfDataGridView();
      this.tableTikets = new EGAIS.Utils.GfDataGridView();
      this.tableMarks = new DataGridView();
      this.tableActBalans = new DataGridView();
      this.contextMenuActBalans = new ContextMenuStrip(this.components);
      this.добавитьНовыйToolStripMenuItem = new ToolStripMenuItem();
      this.SuspendLayout();

      // Table columns follow the field order of the queries the code fills them with.
      this.colActId = InitColumn(new DataGridViewTextBoxColumn(), "colActId", "Ид");
      this.colActNumber = InitColumn(new DataGridViewTextBoxColumn(), "colActNumber", "Номер");
      this.colActDate = InitColumn(new DataGridViewTextBoxColumn(), "colActDate", "Дата");
      this.colActDate.DefaultCellStyle.Format = "dd.MM.yyyy";
      this.colActNote = InitColumn(new DataGridViewTextBoxColumn(), "colActNote", "Примечание");
      this.colActType = InitColumn(new DataGridViewTextBoxColumn(), "colActType", "Тип", false);
      this.colActStatus = InitColumn(new DataGridViewTextBoxColumn(), "colActStatus", "Статус", false);
      this.colActRegId = InitColumn(new DataGridViewTextBoxColumn(), "colActRegId", "Рег. номер ЕГАИС");
      this.colActTypeWriteOff = InitColumn(new DataGridViewTextBoxColumn(), "colActTypeWriteOff", "Причина", false);
      this.colActTypeView = InitColumn(new DataGridViewTextBoxColumn(), "colActTypeView", "Тип акта");
      this.colActStatusView = InitColumn(new DataGridViewTextBoxColumn(), "colActStatusView", "Статус");
      this.colActTypeWriteOffView = InitColumn(new DataGridViewTextBoxColumn(), "colActTypeWriteOffView", "Причина");
      this.colActTransportId = InitColumn(new DataGridViewTextBoxColumn(), "colActTransportId", "Ид отправки");
      this.colActFName = InitColumn(new DataGridViewButtonColumn(), "colActFName", "Файл");
      this.colActExtNum = InitColumn(new DataGridViewTextBoxColumn(), "colActExtNum", "Документ учётной системы");
      this.colActExtType = InitColumn(new DataGridViewTextBoxColumn(), "colActExtType", "Тип документа учётной системы");
      this.colActTypeAp = InitColumn(new DataGridViewTextBoxColumn(), "colActTypeAp", "Вид товара", false);
      this.colActTypeApView = InitColumn(new DataGridViewTextBoxColumn(), "colActTypeApView", "Вид товара");
      this.colActRegNumberActOff = InitColumn(new DataGridViewTextBoxColumn(), "colActRegNumberActOff", "Рег. № акта списания");

      this.colTiketsId = InitColumn(new DataGridViewTextBoxColumn(), "colTiketsId", "Ид", false);
      this.colTiketsIdentity = InitColumn(new DataGridViewTextBoxColumn(), "colTiketsIdentity", "Идентификатор");
      this.colTiketsDate = InitColumn(new DataGridViewTextBoxColumn(), "colTiketsDate", "Дата");
      this.colTiketsDocId = InitColumn(new DataGridViewTextBoxColumn(), "colTiketsDocId", "Ид документа");
      this.colTiketsTransportId = InitColumn(new DataGridViewTextBoxColumn(), "colTiketsTransportId", "Ид отправки");
      this.colTiketsRegId = InitColumn(new DataGridViewTextBoxColumn(), "colTiketsRegId", "Рег. номер");
      this.colTiketsDocType = InitColumn(new DataGridViewTextBoxColumn(), "colTiketsDocType", "Тип документа");
      this.colTiketsResultConclusion = InitColumn(new DataGridViewCheckBoxColumn(), "colTiketsResultConclusion", "Результат");
      this.colTiketsComment = InitColumn(new DataGridViewButtonColumn(), "colTiketsComment", "Комментарий");
      this.colTiketsOperName = InitColumn(new DataGridViewTextBoxColumn(), "colTiketsOperName", "Операция");
      this.colTiketsFName = InitColumn(new DataGridViewButtonColumn(), "colTiketsFName", "Файл");

      this.colMarkCode = InitColumn(new DataGridViewTextBoxColumn(), "colMarkCode", "Код марки");
      this.colMarkCode.Width = 400;
      this.colMarkBoxNumber = InitColumn(new DataGridViewTextBoxColumn(), "colMarkBoxNumber", "Номер коробки");

      this.colActSpecNumber = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecNumber", "№");
      this.colActSpecAlcCode = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecAlcCode", "Алкокод");
      this.colActSpecName = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecName", "Наименование");
      this.colActSpecName.Width = 250;
      this.colActSpecProducerId = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecProducerId", "Ид производителя", false);
      this.colActSpecProducer = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecProducer", "Производитель");
      this.colActSpecQuantity = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecQuantity", "Количество");
      this.colActSpecQuantity.ReadOnly = false;
      this.colActSpecTypeInformAB = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecTypeInformAB", "Тип справок", false);
      this.colActSpecInformAB = InitColumn(new DataGridViewButtonColumn(), "colActSpecInformAB", "Справки");
      this.colActSpecARegId = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecARegId", "Справка 1");
      this.colActSpecBRegId = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecBRegId", "Справка 2");
      this.colActSpecABQuantity = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecABQuantity", "Количество по справке");
      this.colActSpecDateBottling = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecDateBottling", "Дата розлива");
      this.colActSpecTTNNumber = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecTTNNumber", "Номер ТТН");
      this.colActSpecTTNDate = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecTTNDate", "Дата ТТН");
      this.colActSpecEgaisNumber = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecEgaisNumber", "Номер фиксации ЕГАИС");
      this.colActSpecEgaisDate = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecEgaisDate", "Дата фиксации ЕГАИС");
      this.colActSpecBottlingDate = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecBottlingDate", "Дата розлива");
      this.colActSpecCapacity = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecCapacity", "Ёмкость");
      this.colActSpecPrice = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecPrice", "Цена", false);
      this.colActSpecPrice.ReadOnly = false;
      this.colActSpecChoiseForm2 = InitColumn(new DataGridViewButtonColumn(), "colActSpecChoiseForm2", "Выбор справки 2");
      this.colActSpecGood = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecGood", "Остаток");
      this.colActSpecProductVCode = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecProductVCode", "Код вида");
      this.colActSpecArticle = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecArticle", "Артикул");
      this.colActSpecArtQuantity = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecArtQuantity", "Количество артикула");
      this.colActSpecAlcExpDay = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecAlcExpDay", "Срок годности, дней", false);
      this.colActSpecQuantityMl = InitColumn(new DataGridViewTextBoxColumn(), "colActSpecQuantityMl", "Объём, мл", false);
      this.colActSpecQuantityMl.ReadOnly = false;

      // Tab 0: act list
      InitGrid(this.tableActs, "tableActs", true, this.colActId, this.colActNumber, this.colActDate, this.colActNote, this.colActType, this.colActStatus,
        this.colActRegId, this.colActTypeWriteOff, this.colActTypeView, this.colActStatusView, this.colActTypeWriteOffView, this.colActTransportId,
        this.colActFName, this.colActExtNum, this.colActExtType, this.colActTypeAp, this.colActTypeApView, this.colActRegNumberActOff);
      this.tableActs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.tableActs.SelectionChanged += new System.EventHandler(this.tableActs_SelectionChanged);
      this.tableActs.RowsAdded += new DataGridViewRowsAddedEventHandler(this.tableActs_RowsAdded);
      this.tableActs.CellDoubleClick += new DataGridViewCellEventHandler(this.tableActs_CellDoubleClick);
      this.tableActs.CellContentClick += new DataGridViewCellEventHandler(this.tableActs_CellContentClick);

      InitGrid(this.tableTikets, "tableTiketsAct", true, this.colTiketsId, this.colTiketsIdentity, this.colTiketsDate, this.colTiketsDocId, this.colTiketsTransportId,
        this.colTiketsRegId, this.colTiketsDocType, this.colTiketsResultConclusion, this.colTiketsComment, this.colTiketsOperName, this.colTiketsFName);
      this.tableTikets.CellContentClick += new DataGridViewCellEventHandler(this.tableTikets_CellContentClick);
      this.tabPageTikets.Text = "Квитанции";
      this.tabPageTikets.Controls.Add(this.tableTikets);
      this.tabControl2.Dock = DockStyle.Fill;
      this.tabControl2.Controls.Add(this.tabPageTikets);

      this.splitContainer2.Dock = DockStyle.Fill;
      this.splitContainer2.Orientation = Orientation.Horizontal;
      this.splitContainer2.Size = new Size(942, 490);
      this.splitContainer2.SplitterDistance = 330;
      this.splitContainer2.Panel1.Controls.Add(this.tableActs);
      this.splitContainer2.Panel2.Controls.Add(this.tabControl2);

      AddButtons(this.flowLayoutPanel1, this.btnNew, "Новый", this.btnOpen, "Открыть", this.btnRefresh, "Перечитать", this.btnDelAct, "Удалить", this.btnPrint, "Печать");
      this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
      this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
      this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
      this.btnDelAct.Click += new System.EventHandler(this.btnDelAct_Click);
      this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);

      this.cbStatusTTN.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbStatusTTN.DrawMode = DrawMode.OwnerDrawFixed;
      this.cbStatusTTN.ItemHeight = 18;
      this.cbStatusTTN.Size = new Size(190, 24);
      this.cbStatusTTN.DrawItem += new DrawItemEventHandler(this.cbStatusTTN_DrawItem);
      this.cbStatusTTN.SelectedIndexChanged += new System.EventHandler(this.cbStatusTTN_SelectedIndexChanged);
      this.cbDocType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbDocType.Items.AddRange(new object[] { "Все акты", "Постановка на баланс", "Списание" });
      this.cbDocType.Size = new Size(170, 21);
      this.cbDocType.SelectedIndexChanged += new System.EventHandler(this.cbDocType_SelectedIndexChanged);
      InitLabel(this.label24, "с");
      InitLabel(this.label25, "по");
      this.dateTimeFrom.Format = this.dateTimeTo.Format = DateTimePickerFormat.Short;
      this.dateTimeFrom.ShowCheckBox = this.dateTimeTo.ShowCheckBox = true;
      this.dateTimeFrom.Checked = this.dateTimeTo.Checked = false;
      this.dateTimeFrom.Width = this.dateTimeTo.Width = 110;
      this.flowLayoutPanel5.Controls.AddRange(new Control[] { this.cbStatusTTN, this.cbDocType, this.label24, this.dateTimeFrom, this.label25, this.dateTimeTo });
      AddButtons(this.flowLayoutPanel5, this.btnFilter, "Фильтр");
      this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);

      this.tableLayoutPanel2.ColumnCount = 1;
      this.tableLayoutPanel2.RowCount = 2;
      this.tableLayoutPanel2.Dock = DockStyle.Fill;
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
      this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel5, 0, 1);
      this.btnSend.Text = "Отправить акт";
      this.btnSend.Location = new Point(6, 19);
      this.btnSend.Size = new Size(132, 39);
      this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
      this.groupBox1.Text = "Операции с актом";
      this.groupBox1.Dock = DockStyle.Fill;
      this.groupBox1.Controls.Add(this.btnSend);
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 0);
      this.tableLayoutPanel1.Dock = DockStyle.Top;
      this.tableLayoutPanel1.Height = 76;

      this.tabPageDocs.Text = "Акты";
      this.tabPageDocs.TabIndex = 0;
      this.tabPageDocs.Controls.Add(this.splitContainer2);
      this.tabPageDocs.Controls.Add(this.tableLayoutPanel1);

      // Tab 1: the open act
      InitLabel(this.label1, "Номер:", 10, 10);
      PlaceControl(this.tbNumber, 90, 7, 150);
      InitLabel(this.label2, "Дата:", 260, 10);
      this.dateTimeAct.Format = DateTimePickerFormat.Short;
      PlaceControl(this.dateTimeAct, 300, 7, 110);
      InitLabel(this.labelReason, "Причина списания:", 430, 10);
      this.cbTypeWriteOff.DropDownStyle = ComboBoxStyle.DropDownList;
      PlaceControl(this.cbTypeWriteOff, 560, 7, 200);
      InitLabel(this.label3, "Примечание:", 10, 36);
      PlaceControl(this.tbNote, 90, 33, 320);
      InitLabel(this.labelRegNumActOff, "Рег. № акта списания:", 430, 36);
      PlaceControl(this.tbRegNumberActOff, 560, 33, 200);
      this.labelRegNumActOff.Visible = this.tbRegNumberActOff.Visible = false;
      this.tbNumber.TextChanged += new System.EventHandler(this.tbNumber_TextChanged);
      this.tbNote.TextChanged += new System.EventHandler(this.tbNote_TextChanged);
      this.dateTimeAct.ValueChanged += new System.EventHandler(this.dateTimeAct_ValueChanged);
      this.cbTypeWriteOff.SelectedIndexChanged += new System.EventHandler(this.cbTypeWriteOff_SelectedIndexChanged);
      this.tbRegNumberActOff.TextChanged += new System.EventHandler(this.tbRegNumberActOff_TextChanged);
      AddButtons(this.flowLayoutPanel2, this.btnSave, "Сохранить", this.btnClose, "Закрыть");
      this.flowLayoutPanel2.Dock = DockStyle.Right;
      this.flowLayoutPanel2.Width = 170;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      this.panel2.Dock = DockStyle.Top;
      this.panel2.Height = 62;
      this.panel2.Controls.AddRange(new Control[] { this.flowLayoutPanel2, this.label1, this.tbNumber, this.label2, this.dateTimeAct, this.labelReason,
        this.cbTypeWriteOff, this.label3, this.tbNote, this.labelRegNumActOff, this.tbRegNumberActOff });

      InitGrid(this.tableActSpec, "tableActSpec", false, this.colActSpecNumber, this.colActSpecAlcCode, this.colActSpecName, this.colActSpecProducerId,
        this.colActSpecProducer, this.colActSpecQuantity, this.colActSpecTypeInformAB, this.colActSpecInformAB, this.colActSpecARegId, this.colActSpecBRegId,
        this.colActSpecABQuantity, this.colActSpecDateBottling, this.colActSpecTTNNumber, this.colActSpecTTNDate, this.colActSpecEgaisNumber,
        this.colActSpecEgaisDate, this.colActSpecBottlingDate, this.colActSpecCapacity, this.colActSpecPrice, this.colActSpecChoiseForm2, this.colActSpecGood,
        this.colActSpecProductVCode, this.colActSpecArticle, this.colActSpecArtQuantity, this.colActSpecAlcExpDay, this.colActSpecQuantityMl);
      this.tableActSpec.CellValidating += new DataGridViewCellValidatingEventHandler(this.tableActSpec_CellValidating);
      this.tableActSpec.SelectionChanged += new System.EventHandler(this.tableActSpec_SelectionChanged);
      this.tableActSpec.CellValueChanged += new DataGridViewCellEventHandler(this.tableActSpec_CellValueChanged);
      this.tableActSpec.CellContentClick += new DataGridViewCellEventHandler(this.tableActSpec_CellContentClick);
      this.tableActSpec.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.tableActSpec_CellBeginEdit);
      this.tableActSpec.CellDoubleClick += new DataGridViewCellEventHandler(this.tableActSpec_CellDoubleClick);
      this.tableActSpec.KeyPress += new KeyPressEventHandler(this.tableActSpec_KeyPress);
      this.tableActSpec.RowsAdded += new DataGridViewRowsAddedEventHandler(this.tableActSpec_RowsAdded);
      AddButtons(this.panelButtonsAddDel, this.btnAdd, "Добавить", this.btnDel, "Удалить строку");
      InitLabel(this.label4, "Поиск марки:");
      this.tbFindMark.Width = 300;
      this.panelButtonsAddDel.Controls.Add(this.label4);
      this.panelButtonsAddDel.Controls.Add(this.tbFindMark);
      AddButtons(this.panelButtonsAddDel, this.btnFindMark, "Найти");
      this.panelButtonsAddDel.Dock = DockStyle.Top;
      this.panelButtonsAddDel.Height = 31;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
      this.btnFindMark.Click += new System.EventHandler(this.btnFindMark_Click);
      this.tbFindMark.KeyDown += new KeyEventHandler(this.tbFindMark_KeyDown);
      this.panel3.Dock = DockStyle.Fill;
      this.panel3.Controls.Add(this.tableActSpec);
      this.panel3.Controls.Add(this.panelButtonsAddDel);

      InitGrid(this.tableMarks, "tableMarksAct", true, this.colMarkCode, this.colMarkBoxNumber);
      this.tableMarks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      AddButtons(this.flowLayoutPanel4, this.btnAddMark, "Добавить марку", this.btnDelMark, "Удалить марку");
      InitLabel(this.label5, "Описание:");
      this.flowLayoutPanel4.Controls.Add(this.label5);
      this.flowLayoutPanel4.Dock = DockStyle.Top;
      this.flowLayoutPanel4.Height = 31;
      this.btnAddMark.Click += new System.EventHandler(this.btnAddMark_Click);
      this.btnDelMark.Click += new System.EventHandler(this.btnDelMark_Click);
      this.richTbDescription.Dock = DockStyle.Right;
      this.richTbDescription.ReadOnly = true;
      this.richTbDescription.Width = 260;
      this.panel4.Dock = DockStyle.Fill;
      this.panel4.Controls.Add(this.tableMarks);
      this.panel4.Controls.Add(this.richTbDescription);
      this.panel4.Controls.Add(this.flowLayoutPanel4);

      this.splitContainer1.Dock = DockStyle.Fill;
      this.splitContainer1.Orientation = Orientation.Horizontal;
      this.splitContainer1.Size = new Size(942, 504);
      this.splitContainer1.SplitterDistance = 354;
      this.splitContainer1.Panel1.Controls.Add(this.panel3);
      this.splitContainer1.Panel2.Controls.Add(this.panel4);

      this.tabPageActSpec.Text = "Акт";
      this.tabPageActSpec.TabIndex = 1;
      this.tabPageActSpec.Controls.Add(this.splitContainer1);
      this.tabPageActSpec.Controls.Add(this.panel2);

      // Tab 2: reconciliation acts
      this.tbFilter.Width = 300;
      this.tbFilter.KeyDown += new KeyEventHandler(this.tbFilter_KeyDown);
      this.panelFind.Controls.Add(this.tbFilter);
      AddButtons(this.panelFind, this.btnSearch, "Найти");
      this.panelFind.Dock = DockStyle.Top;
      this.panelFind.Height = 31;
      this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
      InitGrid(this.tableActBalans, "tableActBalans", true,
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansId", "Ид"),
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansNumber", "Номер"),
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansDate", "Дата"),
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansClient", "Контрагент"),
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansInn", "ИНН"),
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansKpp", "КПП"),
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansClientRegId", "Ид ФСРАР"),
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansProductName", "Наименование"),
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansProductAlcCode", "Алкокод"),
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansQuantity", "Количество"),
        InitColumn(new DataGridViewTextBoxColumn(), "colActBalansPrice", "Цена"));
      this.tableActBalans.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.tableActBalans.CellDoubleClick += new DataGridViewCellEventHandler(this.tableActBalans_CellDoubleClick);
      this.tableActBalans.SelectionChanged += new System.EventHandler(this.tableActBalans_SelectionChanged);
      this.tableActBalans.SortCompare += new DataGridViewSortCompareEventHandler(this.tableActBalans_SortCompare);
      this.добавитьНовыйToolStripMenuItem.Text = "Добавить новый";
      this.добавитьНовыйToolStripMenuItem.Click += new System.EventHandler(this.добавитьНовыйToolStripMenuItem_Click);
      this.contextMenuActBalans.Items.Add(this.добавитьНовыйToolStripMenuItem);
      this.tableActBalans.ContextMenuStrip = this.contextMenuActBalans;
      this.tabPageActBalans.Text = "Акты сверки";
      this.tabPageActBalans.TabIndex = 2;
      this.tabPageActBalans.Controls.Add(this.tableActBalans);
      this.tabPageActBalans.Controls.Add(this.panelFind);

      this.tabControlMain.Dock = DockStyle.Fill;
      this.tabControlMain.SizeMode = TabSizeMode.Fixed;
      this.tabControlMain.Controls.Add(this.tabPageDocs);
      this.tabControlMain.Controls.Add(this.tabPageActSpec);
      this.tabControlMain.Controls.Add(this.tabPageActBalans);
      this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);

      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.tabControlMain);
      this.Name = "PanelActBalans";
      this.Size = new Size(950, 600);
      this.ResumeLayout(false);
    }

    private static T InitColumn<T>(T column, string name, string header, bool visible = true) where T : DataGridViewColumn
    {
      column.Name = name;
      column.HeaderText = header;
      column.Visible = visible;
      column.ReadOnly = true;
      return column;
    }

    private static void InitGrid(DataGridView grid, string name, bool readOnly, params DataGridViewColumn[] columns)
    {
      grid.Name = name;
      grid.AllowUserToAddRows = false;
      grid.AllowUserToDeleteRows = false;
      grid.AllowUserToOrderColumns = true;
      grid.ReadOnly = readOnly;
      grid.RowHeadersWidth = 25;
      grid.Dock = DockStyle.Fill;
      grid.Columns.AddRange(columns);
    }

    private static void AddButtons(FlowLayoutPanel panel, params object[] buttonsAndTexts)
    {
      panel.Dock = DockStyle.Fill;
      for (int i = 0; i < buttonsAndTexts.Length; i += 2)
      {
        var button = (Button)buttonsAndTexts[i];
        button.Text = (string)buttonsAndTexts[i + 1];
        button.AutoSize = true;
        button.UseVisualStyleBackColor = true;
        panel.Controls.Add(button);
      }
    }

    private static void InitLabel(Label label, string text, int x = 0, int y = 0)
    {
      label.AutoSize = true;
      label.Text = text;
      label.Location = new Point(x, y);
      label.Margin = new Padding(3, 7, 3, 0);
    }

    private static void PlaceControl(Control control, int x, int y, int width)
    {
      control.Location = new Point(x, y);
      control.Width = width;
    }
  }
}
