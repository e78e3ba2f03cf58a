using talveRia.Panel;

namespace EGAIS.Panels
{
    partial class PanelActChargeShop : MainPanelClass
    {
        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            tabControlMain = new talveRia.Utils.HackedTabControl();
            tabPageDocs = new System.Windows.Forms.TabPage();
            splitContainer2 = new System.Windows.Forms.SplitContainer();
            tableActShop = new EGAIS.Utils.GfDataGridView();
            colActId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActTypeWriteOff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActTypeView = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActStatusView = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActTypeWriteOffView = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActFName = new System.Windows.Forms.DataGridViewButtonColumn();
            colActRegNumActOff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActExtNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActExtType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabControl2 = new System.Windows.Forms.TabControl();
            tabPageTikets = new System.Windows.Forms.TabPage();
            tableTikets = new EGAIS.Utils.GfDataGridView();
            colTiketsId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTiketsIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTiketsDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTiketsDocId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTiketsTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTiketsRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTiketsDocType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTiketsResultConclusion = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            colTiketsComment = new System.Windows.Forms.DataGridViewButtonColumn();
            colTiketsOperName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTiketsFName = new System.Windows.Forms.DataGridViewButtonColumn();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            btnSend = new System.Windows.Forms.Button();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            btnNew = new System.Windows.Forms.Button();
            btnOpen = new System.Windows.Forms.Button();
            btnRefresh = new System.Windows.Forms.Button();
            btnDelAct = new System.Windows.Forms.Button();
            btnPrint = new System.Windows.Forms.Button();
            flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            cbStatusTTN = new System.Windows.Forms.ComboBox();
            cbDocType = new System.Windows.Forms.ComboBox();
            label24 = new System.Windows.Forms.Label();
            dateTimeFrom = new System.Windows.Forms.DateTimePicker();
            label25 = new System.Windows.Forms.Label();
            dateTimeTo = new System.Windows.Forms.DateTimePicker();
            btnFilter = new System.Windows.Forms.Button();
            tabPageActSpec = new System.Windows.Forms.TabPage();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            panel3 = new System.Windows.Forms.Panel();
            tableActShopSpec = new EGAIS.Utils.GfDataGridView();
            flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            btnAdd = new System.Windows.Forms.Button();
            btnDel = new System.Windows.Forms.Button();
            panel4 = new System.Windows.Forms.Panel();
            tableMarks = new System.Windows.Forms.DataGridView();
            colMarkCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colMarkBoxNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            btnAddMark = new System.Windows.Forms.Button();
            btnDelMark = new System.Windows.Forms.Button();
            panel2 = new System.Windows.Forms.Panel();
            labelRegNumActOff = new System.Windows.Forms.Label();
            tbRegNumberActOff = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            richTbDescription = new System.Windows.Forms.RichTextBox();
            cbTypeWriteOff = new System.Windows.Forms.ComboBox();
            labelReason = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            tbNumber = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            tbNote = new System.Windows.Forms.TextBox();
            dateTimeAct = new System.Windows.Forms.DateTimePicker();
            flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            btnSave = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            colActSpecNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActSpecAlcCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActSpecName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActSpecQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActSpecPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActSpecGood = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActSpecCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colActSpecArticle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colSpecArticleQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabControlMain.SuspendLayout();
            tabPageDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tableActShop).BeginInit();
            tabControl2.SuspendLayout();
            tabPageTikets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tableTikets).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel5.SuspendLayout();
            tabPageActSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tableActShopSpec).BeginInit();
            flowLayoutPanel3.SuspendLayout();
            panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tableMarks).BeginInit();
            flowLayoutPanel4.SuspendLayout();
            panel2.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // tabControlMain
            // 
            tabControlMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            tabControlMain.Controls.Add(tabPageDocs);
            tabControlMain.Controls.Add(tabPageActSpec);
            tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlMain.ItemSize = new System.Drawing.Size(20, 20);
            tabControlMain.Location = new System.Drawing.Point(0, 0);
            tabControlMain.Name = "tabControlMain";
            tabControlMain.SelectedIndex = 0;
            tabControlMain.Size = new System.Drawing.Size(943, 420);
            tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            tabControlMain.TabIndex = 7;
            // 
            // tabPageDocs
            // 
            tabPageDocs.Controls.Add(splitContainer2);
            tabPageDocs.Controls.Add(tableLayoutPanel1);
            tabPageDocs.Location = new System.Drawing.Point(4, 24);
            tabPageDocs.Name = "tabPageDocs";
            tabPageDocs.Padding = new System.Windows.Forms.Padding(3);
            tabPageDocs.Size = new System.Drawing.Size(935, 392);
            tabPageDocs.TabIndex = 0;
            tabPageDocs.Text = "tabPage1";
            tabPageDocs.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer2.Location = new System.Drawing.Point(3, 79);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(tableActShop);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(tabControl2);
            splitContainer2.Size = new System.Drawing.Size(929, 310);
            splitContainer2.SplitterDistance = 174;
            splitContainer2.TabIndex = 6;
            // 
            // tableActShop
            // 
            tableActShop.AllowUserToAddRows = false;
            tableActShop.AllowUserToDeleteRows = false;
            tableActShop.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            tableActShop.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            tableActShop.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableActShop.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colActId, colActNumber, colActDate, colActNote, colActType, colActStatus, colActRegId, colActTypeWriteOff, colActTypeView, colActStatusView, colActTypeWriteOffView, colActTransportId, colActFName, colActRegNumActOff, colActExtNum, colActExtType });
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            tableActShop.DefaultCellStyle = dataGridViewCellStyle2;
            tableActShop.Dock = System.Windows.Forms.DockStyle.Fill;
            tableActShop.Location = new System.Drawing.Point(0, 0);
            tableActShop.Name = "tableActShop";
            tableActShop.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            tableActShop.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            tableActShop.RowHeadersWidth = 25;
            tableActShop.Size = new System.Drawing.Size(929, 174);
            tableActShop.TabIndex = 5;
            tableActShop.CellContentClick += tableActs_CellContentClick;
            tableActShop.CellDoubleClick += tableActs_CellDoubleClick;
            tableActShop.RowsAdded += tableActs_RowsAdded;
            tableActShop.SelectionChanged += tableActs_SelectionChanged;
            // 
            // colActId
            // 
            colActId.HeaderText = "ИД";
            colActId.Name = "colActId";
            colActId.ReadOnly = true;
            // 
            // colActNumber
            // 
            colActNumber.HeaderText = "Номер";
            colActNumber.Name = "colActNumber";
            colActNumber.ReadOnly = true;
            // 
            // colActDate
            // 
            dataGridViewCellStyle4.Format = "dd.MM.yyyy";
            colActDate.DefaultCellStyle = dataGridViewCellStyle4;
            colActDate.HeaderText = "Дата";
            colActDate.Name = "colActDate";
            colActDate.ReadOnly = true;
            // 
            // colActNote
            // 
            colActNote.HeaderText = "Примечание";
            colActNote.Name = "colActNote";
            colActNote.ReadOnly = true;
            // 
            // colActType
            // 
            colActType.HeaderText = "DocType";
            colActType.Name = "colActType";
            colActType.ReadOnly = true;
            colActType.Visible = false;
            // 
            // colActStatus
            // 
            colActStatus.HeaderText = "СтатусId";
            colActStatus.Name = "colActStatus";
            colActStatus.ReadOnly = true;
            colActStatus.Visible = false;
            // 
            // colActRegId
            // 
            colActRegId.HeaderText = "Рег. номер";
            colActRegId.Name = "colActRegId";
            colActRegId.ReadOnly = true;
            // 
            // colActTypeWriteOff
            // 
            colActTypeWriteOff.HeaderText = "TypeWriteOff";
            colActTypeWriteOff.Name = "colActTypeWriteOff";
            colActTypeWriteOff.ReadOnly = true;
            colActTypeWriteOff.Visible = false;
            // 
            // colActTypeView
            // 
            colActTypeView.HeaderText = "Тип документа";
            colActTypeView.Name = "colActTypeView";
            colActTypeView.ReadOnly = true;
            // 
            // colActStatusView
            // 
            colActStatusView.HeaderText = "Статус";
            colActStatusView.Name = "colActStatusView";
            colActStatusView.ReadOnly = true;
            // 
            // colActTypeWriteOffView
            // 
            colActTypeWriteOffView.HeaderText = "Причина";
            colActTypeWriteOffView.Name = "colActTypeWriteOffView";
            colActTypeWriteOffView.ReadOnly = true;
            // 
            // colActTransportId
            // 
            colActTransportId.HeaderText = "TransportId";
            colActTransportId.Name = "colActTransportId";
            colActTransportId.ReadOnly = true;
            // 
            // colActFName
            // 
            colActFName.HeaderText = "Файл XML";
            colActFName.Name = "colActFName";
            colActFName.ReadOnly = true;
            colActFName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colActFName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colActRegNumActOff
            // 
            colActRegNumActOff.HeaderText = "Рег. № акта списания";
            colActRegNumActOff.Name = "colActRegNumActOff";
            colActRegNumActOff.ReadOnly = true;
            // 
            // colActExtNum
            // 
            colActExtNum.HeaderText = "Внешний номер документ";
            colActExtNum.Name = "colActExtNum";
            colActExtNum.ReadOnly = true;
            // 
            // colActExtType
            // 
            colActExtType.HeaderText = "Внешний тип документа";
            colActExtType.Name = "colActExtType";
            colActExtType.ReadOnly = true;
            // 
            // tabControl2
            // 
            tabControl2.Controls.Add(tabPageTikets);
            tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl2.Location = new System.Drawing.Point(0, 0);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new System.Drawing.Size(929, 132);
            tabControl2.TabIndex = 1;
            // 
            // tabPageTikets
            // 
            tabPageTikets.Controls.Add(tableTikets);
            tabPageTikets.Location = new System.Drawing.Point(4, 22);
            tabPageTikets.Name = "tabPageTikets";
            tabPageTikets.Padding = new System.Windows.Forms.Padding(3);
            tabPageTikets.Size = new System.Drawing.Size(921, 106);
            tabPageTikets.TabIndex = 0;
            tabPageTikets.Text = "Тикеты";
            tabPageTikets.UseVisualStyleBackColor = true;
            // 
            // tableTikets
            // 
            tableTikets.AllowUserToAddRows = false;
            tableTikets.AllowUserToDeleteRows = false;
            tableTikets.AllowUserToOrderColumns = true;
            tableTikets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableTikets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colTiketsId, colTiketsIdentity, colTiketsDate, colTiketsDocId, colTiketsTransportId, colTiketsRegId, colTiketsDocType, colTiketsResultConclusion, colTiketsComment, colTiketsOperName, colTiketsFName });
            tableTikets.Dock = System.Windows.Forms.DockStyle.Fill;
            tableTikets.Location = new System.Drawing.Point(3, 3);
            tableTikets.Name = "tableTikets";
            tableTikets.ReadOnly = true;
            tableTikets.RowHeadersWidth = 25;
            tableTikets.Size = new System.Drawing.Size(915, 100);
            tableTikets.TabIndex = 3;
            tableTikets.CellContentClick += tableTikets_CellContentClick;
            // 
            // colTiketsId
            // 
            colTiketsId.HeaderText = "Ид";
            colTiketsId.Name = "colTiketsId";
            colTiketsId.ReadOnly = true;
            colTiketsId.Visible = false;
            // 
            // colTiketsIdentity
            // 
            colTiketsIdentity.HeaderText = "Идентификатор";
            colTiketsIdentity.Name = "colTiketsIdentity";
            colTiketsIdentity.ReadOnly = true;
            colTiketsIdentity.Width = 80;
            // 
            // colTiketsDate
            // 
            colTiketsDate.HeaderText = "Дата";
            colTiketsDate.Name = "colTiketsDate";
            colTiketsDate.ReadOnly = true;
            // 
            // colTiketsDocId
            // 
            colTiketsDocId.HeaderText = "DocId";
            colTiketsDocId.Name = "colTiketsDocId";
            colTiketsDocId.ReadOnly = true;
            // 
            // colTiketsTransportId
            // 
            colTiketsTransportId.HeaderText = "TransportId";
            colTiketsTransportId.Name = "colTiketsTransportId";
            colTiketsTransportId.ReadOnly = true;
            // 
            // colTiketsRegId
            // 
            colTiketsRegId.HeaderText = "RegId";
            colTiketsRegId.Name = "colTiketsRegId";
            colTiketsRegId.ReadOnly = true;
            // 
            // colTiketsDocType
            // 
            colTiketsDocType.HeaderText = "Тип документа";
            colTiketsDocType.Name = "colTiketsDocType";
            colTiketsDocType.ReadOnly = true;
            // 
            // colTiketsResultConclusion
            // 
            colTiketsResultConclusion.HeaderText = "Результат";
            colTiketsResultConclusion.Name = "colTiketsResultConclusion";
            colTiketsResultConclusion.ReadOnly = true;
            colTiketsResultConclusion.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colTiketsResultConclusion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colTiketsComment
            // 
            colTiketsComment.DefaultCellStyle = dataGridViewCellStyle5;
            colTiketsComment.HeaderText = "Комментарий";
            colTiketsComment.Name = "colTiketsComment";
            colTiketsComment.ReadOnly = true;
            colTiketsComment.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colTiketsComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colTiketsOperName
            // 
            colTiketsOperName.HeaderText = "Имя операции";
            colTiketsOperName.Name = "colTiketsOperName";
            colTiketsOperName.ReadOnly = true;
            // 
            // colTiketsFName
            // 
            colTiketsFName.HeaderText = "Файл XML";
            colTiketsFName.Name = "colTiketsFName";
            colTiketsFName.ReadOnly = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanel1.Controls.Add(groupBox1, 1, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            tableLayoutPanel1.Size = new System.Drawing.Size(929, 76);
            tableLayoutPanel1.TabIndex = 7;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(btnSend);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(782, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(144, 70);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Операции с актом";
            // 
            // btnSend
            // 
            btnSend.Location = new System.Drawing.Point(6, 19);
            btnSend.Name = "btnSend";
            btnSend.Size = new System.Drawing.Size(132, 23);
            btnSend.TabIndex = 3;
            btnSend.Text = "Отправить акт";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(flowLayoutPanel1, 0, 0);
            tableLayoutPanel2.Controls.Add(flowLayoutPanel5, 0, 1);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.Size = new System.Drawing.Size(773, 70);
            tableLayoutPanel2.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(btnNew);
            flowLayoutPanel1.Controls.Add(btnOpen);
            flowLayoutPanel1.Controls.Add(btnRefresh);
            flowLayoutPanel1.Controls.Add(btnDelAct);
            flowLayoutPanel1.Controls.Add(btnPrint);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(767, 29);
            flowLayoutPanel1.TabIndex = 5;
            // 
            // btnNew
            // 
            btnNew.Location = new System.Drawing.Point(3, 3);
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(75, 23);
            btnNew.TabIndex = 0;
            btnNew.Text = "Новый";
            btnNew.UseVisualStyleBackColor = true;
            btnNew.Click += btnNew_Click;
            // 
            // btnOpen
            // 
            btnOpen.Location = new System.Drawing.Point(84, 3);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new System.Drawing.Size(75, 23);
            btnOpen.TabIndex = 1;
            btnOpen.Text = "Открыть";
            btnOpen.UseVisualStyleBackColor = true;
            btnOpen.Click += btnOpen_Click;
            // 
            // btnRefresh
            // 
            btnRefresh.Location = new System.Drawing.Point(165, 3);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(75, 23);
            btnRefresh.TabIndex = 2;
            btnRefresh.Text = "Перечитать";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // btnDelAct
            // 
            btnDelAct.Location = new System.Drawing.Point(246, 3);
            btnDelAct.Name = "btnDelAct";
            btnDelAct.Size = new System.Drawing.Size(75, 23);
            btnDelAct.TabIndex = 4;
            btnDelAct.Text = "Удалить";
            btnDelAct.UseVisualStyleBackColor = true;
            btnDelAct.Click += btnDelAct_Click;
            // 
            // btnPrint
            // 
            btnPrint.Location = new System.Drawing.Point(327, 3);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(75, 23);
            btnPrint.TabIndex = 5;
            btnPrint.Text = "Печать";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += btnPrint_Click;
            // 
            // flowLayoutPanel5
            // 
            flowLayoutPanel5.Controls.Add(cbStatusTTN);
            flowLayoutPanel5.Controls.Add(cbDocType);
            flowLayoutPanel5.Controls.Add(label24);
            flowLayoutPanel5.Controls.Add(dateTimeFrom);
            flowLayoutPanel5.Controls.Add(label25);
            flowLayoutPanel5.Controls.Add(dateTimeTo);
            flowLayoutPanel5.Controls.Add(btnFilter);
            flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel5.Location = new System.Drawing.Point(3, 38);
            flowLayoutPanel5.Name = "flowLayoutPanel5";
            flowLayoutPanel5.Size = new System.Drawing.Size(767, 29);
            flowLayoutPanel5.TabIndex = 6;
            // 
            // cbStatusTTN
            // 
            cbStatusTTN.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbStatusTTN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbStatusTTN.FormattingEnabled = true;
            cbStatusTTN.Location = new System.Drawing.Point(3, 3);
            cbStatusTTN.Name = "cbStatusTTN";
            cbStatusTTN.Size = new System.Drawing.Size(168, 21);
            cbStatusTTN.TabIndex = 77;
            cbStatusTTN.DrawItem += cbStatusTTN_DrawItem;
            cbStatusTTN.SelectedIndexChanged += cbStatusTTN_SelectedIndexChanged;
            // 
            // cbDocType
            // 
            cbDocType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbDocType.FormattingEnabled = true;
            cbDocType.Items.AddRange(new object[] { "Все", "Акт постановки", "Акт списания" });
            cbDocType.Location = new System.Drawing.Point(177, 3);
            cbDocType.Name = "cbDocType";
            cbDocType.Size = new System.Drawing.Size(121, 21);
            cbDocType.TabIndex = 78;
            cbDocType.SelectedIndexChanged += cbDocType_SelectedIndexChanged;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(304, 7);
            label24.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(13, 13);
            label24.TabIndex = 80;
            label24.Text = "с";
            // 
            // dateTimeFrom
            // 
            dateTimeFrom.Checked = false;
            dateTimeFrom.CustomFormat = "";
            dateTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimeFrom.Location = new System.Drawing.Point(323, 3);
            dateTimeFrom.Name = "dateTimeFrom";
            dateTimeFrom.ShowCheckBox = true;
            dateTimeFrom.Size = new System.Drawing.Size(99, 20);
            dateTimeFrom.TabIndex = 79;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(428, 7);
            label25.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(19, 13);
            label25.TabIndex = 82;
            label25.Text = "по";
            // 
            // dateTimeTo
            // 
            dateTimeTo.Checked = false;
            dateTimeTo.CustomFormat = "";
            dateTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimeTo.Location = new System.Drawing.Point(453, 3);
            dateTimeTo.Name = "dateTimeTo";
            dateTimeTo.ShowCheckBox = true;
            dateTimeTo.Size = new System.Drawing.Size(100, 20);
            dateTimeTo.TabIndex = 81;
            // 
            // btnFilter
            // 
            btnFilter.Location = new System.Drawing.Point(559, 3);
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new System.Drawing.Size(75, 23);
            btnFilter.TabIndex = 83;
            btnFilter.Text = "Фильтр";
            btnFilter.UseVisualStyleBackColor = true;
            btnFilter.Click += btnFilter_Click;
            // 
            // tabPageActSpec
            // 
            tabPageActSpec.Controls.Add(splitContainer1);
            tabPageActSpec.Controls.Add(panel2);
            tabPageActSpec.Location = new System.Drawing.Point(4, 24);
            tabPageActSpec.Name = "tabPageActSpec";
            tabPageActSpec.Padding = new System.Windows.Forms.Padding(3);
            tabPageActSpec.Size = new System.Drawing.Size(935, 392);
            tabPageActSpec.TabIndex = 1;
            tabPageActSpec.Text = "tabPage2";
            tabPageActSpec.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(3, 119);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(panel3);
            splitContainer1.Panel1.Controls.Add(flowLayoutPanel3);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(panel4);
            splitContainer1.Panel2.Controls.Add(flowLayoutPanel4);
            splitContainer1.Size = new System.Drawing.Size(929, 270);
            splitContainer1.SplitterDistance = 140;
            splitContainer1.TabIndex = 3;
            // 
            // panel3
            // 
            panel3.Controls.Add(tableActShopSpec);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(0, 33);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(929, 107);
            panel3.TabIndex = 10;
            // 
            // tableActShopSpec
            // 
            tableActShopSpec.AllowUserToAddRows = false;
            tableActShopSpec.AllowUserToDeleteRows = false;
            tableActShopSpec.AllowUserToOrderColumns = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            tableActShopSpec.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            tableActShopSpec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableActShopSpec.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colActSpecNumber, colActSpecAlcCode, colActSpecName, colActSpecQuantity, colActSpecPrice, colActSpecGood, colActSpecCapacity, colActSpecArticle, colSpecArticleQuantity });
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            tableActShopSpec.DefaultCellStyle = dataGridViewCellStyle7;
            tableActShopSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            tableActShopSpec.Location = new System.Drawing.Point(0, 0);
            tableActShopSpec.Name = "tableActShopSpec";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            tableActShopSpec.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            tableActShopSpec.RowHeadersWidth = 25;
            tableActShopSpec.Size = new System.Drawing.Size(929, 107);
            tableActShopSpec.TabIndex = 6;
            tableActShopSpec.CellBeginEdit += tableActSpec_CellBeginEdit;
            tableActShopSpec.CellDoubleClick += tableActSpec_CellDoubleClick;
            tableActShopSpec.CellValidating += tableActSpec_CellValidating;
            tableActShopSpec.CellValueChanged += tableActSpec_CellValueChanged;
            tableActShopSpec.RowsAdded += tableActShopSpec_RowsAdded;
            tableActShopSpec.SelectionChanged += tableActSpec_SelectionChanged;
            tableActShopSpec.KeyPress += tableActShopSpec_KeyPress;
            // 
            // flowLayoutPanel3
            // 
            flowLayoutPanel3.Controls.Add(btnAdd);
            flowLayoutPanel3.Controls.Add(btnDel);
            flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanel3.Name = "flowLayoutPanel3";
            flowLayoutPanel3.Size = new System.Drawing.Size(929, 33);
            flowLayoutPanel3.TabIndex = 9;
            // 
            // btnAdd
            // 
            btnAdd.Location = new System.Drawing.Point(3, 3);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(75, 23);
            btnAdd.TabIndex = 0;
            btnAdd.Text = "Добавить";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnDel
            // 
            btnDel.Location = new System.Drawing.Point(84, 3);
            btnDel.Name = "btnDel";
            btnDel.Size = new System.Drawing.Size(75, 23);
            btnDel.TabIndex = 1;
            btnDel.Text = "Удалить";
            btnDel.UseVisualStyleBackColor = true;
            btnDel.Click += btnDel_Click;
            // 
            // panel4
            // 
            panel4.Controls.Add(tableMarks);
            panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(0, 34);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(929, 92);
            panel4.TabIndex = 8;
            // 
            // tableMarks
            // 
            tableMarks.AllowUserToAddRows = false;
            tableMarks.AllowUserToDeleteRows = false;
            tableMarks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            tableMarks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            tableMarks.ColumnHeadersHeight = 21;
            tableMarks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            tableMarks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colMarkCode, colMarkBoxNumber });
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            tableMarks.DefaultCellStyle = dataGridViewCellStyle10;
            tableMarks.Dock = System.Windows.Forms.DockStyle.Fill;
            tableMarks.Location = new System.Drawing.Point(0, 0);
            tableMarks.Name = "tableMarks";
            tableMarks.ReadOnly = true;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            tableMarks.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            tableMarks.RowHeadersWidth = 25;
            tableMarks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            tableMarks.Size = new System.Drawing.Size(929, 92);
            tableMarks.TabIndex = 6;
            // 
            // colMarkCode
            // 
            colMarkCode.HeaderText = "Коды марок";
            colMarkCode.Name = "colMarkCode";
            colMarkCode.ReadOnly = true;
            // 
            // colMarkBoxNumber
            // 
            colMarkBoxNumber.HeaderText = "Номер коробки";
            colMarkBoxNumber.Name = "colMarkBoxNumber";
            colMarkBoxNumber.ReadOnly = true;
            // 
            // flowLayoutPanel4
            // 
            flowLayoutPanel4.Controls.Add(btnAddMark);
            flowLayoutPanel4.Controls.Add(btnDelMark);
            flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanel4.Name = "flowLayoutPanel4";
            flowLayoutPanel4.Size = new System.Drawing.Size(929, 34);
            flowLayoutPanel4.TabIndex = 7;
            // 
            // btnAddMark
            // 
            btnAddMark.Location = new System.Drawing.Point(3, 3);
            btnAddMark.Name = "btnAddMark";
            btnAddMark.Size = new System.Drawing.Size(75, 23);
            btnAddMark.TabIndex = 0;
            btnAddMark.Text = "Добавить";
            btnAddMark.UseVisualStyleBackColor = true;
            btnAddMark.Click += btnAddMark_Click;
            // 
            // btnDelMark
            // 
            btnDelMark.Location = new System.Drawing.Point(84, 3);
            btnDelMark.Name = "btnDelMark";
            btnDelMark.Size = new System.Drawing.Size(75, 23);
            btnDelMark.TabIndex = 1;
            btnDelMark.Text = "Удалить";
            btnDelMark.UseVisualStyleBackColor = true;
            btnDelMark.Click += btnDelMark_Click;
            // 
            // panel2
            // 
            panel2.Controls.Add(labelRegNumActOff);
            panel2.Controls.Add(tbRegNumberActOff);
            panel2.Controls.Add(label5);
            panel2.Controls.Add(richTbDescription);
            panel2.Controls.Add(cbTypeWriteOff);
            panel2.Controls.Add(labelReason);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(tbNumber);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(label2);
            panel2.Controls.Add(tbNote);
            panel2.Controls.Add(dateTimeAct);
            panel2.Controls.Add(flowLayoutPanel2);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(3, 3);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(929, 116);
            panel2.TabIndex = 2;
            // 
            // labelRegNumActOff
            // 
            labelRegNumActOff.AutoSize = true;
            labelRegNumActOff.Location = new System.Drawing.Point(216, 39);
            labelRegNumActOff.Name = "labelRegNumActOff";
            labelRegNumActOff.Size = new System.Drawing.Size(122, 13);
            labelRegNumActOff.TabIndex = 33;
            labelRegNumActOff.Text = "Рег. № акта списания:";
            // 
            // tbRegNumberActOff
            // 
            tbRegNumberActOff.Location = new System.Drawing.Point(347, 36);
            tbRegNumberActOff.Name = "tbRegNumberActOff";
            tbRegNumberActOff.Size = new System.Drawing.Size(218, 20);
            tbRegNumberActOff.TabIndex = 32;
            tbRegNumberActOff.TextChanged += tbRegNumberActOff_TextChanged;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(568, 17);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(98, 13);
            label5.TabIndex = 31;
            label5.Text = "Описание товара:";
            // 
            // richTbDescription
            // 
            richTbDescription.Location = new System.Drawing.Point(571, 36);
            richTbDescription.Name = "richTbDescription";
            richTbDescription.ReadOnly = true;
            richTbDescription.Size = new System.Drawing.Size(333, 77);
            richTbDescription.TabIndex = 30;
            richTbDescription.Text = "";
            // 
            // cbTypeWriteOff
            // 
            cbTypeWriteOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbTypeWriteOff.FormattingEnabled = true;
            cbTypeWriteOff.Location = new System.Drawing.Point(347, 65);
            cbTypeWriteOff.Name = "cbTypeWriteOff";
            cbTypeWriteOff.Size = new System.Drawing.Size(218, 21);
            cbTypeWriteOff.TabIndex = 29;
            cbTypeWriteOff.SelectedIndexChanged += cbTypeWriteOff_SelectedIndexChanged;
            // 
            // labelReason
            // 
            labelReason.AutoSize = true;
            labelReason.Location = new System.Drawing.Point(216, 68);
            labelReason.Name = "labelReason";
            labelReason.Size = new System.Drawing.Size(104, 13);
            labelReason.TabIndex = 28;
            labelReason.Text = "Причина списания:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 39);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(101, 13);
            label1.TabIndex = 27;
            label1.Text = "Номер документа:";
            // 
            // tbNumber
            // 
            tbNumber.Location = new System.Drawing.Point(110, 36);
            tbNumber.Name = "tbNumber";
            tbNumber.ReadOnly = true;
            tbNumber.Size = new System.Drawing.Size(100, 20);
            tbNumber.TabIndex = 26;
            tbNumber.TextChanged += tbNumber_TextChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(3, 91);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(73, 13);
            label3.TabIndex = 25;
            label3.Text = "Примечание:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 68);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(93, 13);
            label2.TabIndex = 24;
            label2.Text = "Дата документа:";
            // 
            // tbNote
            // 
            tbNote.Location = new System.Drawing.Point(110, 88);
            tbNote.Name = "tbNote";
            tbNote.Size = new System.Drawing.Size(455, 20);
            tbNote.TabIndex = 23;
            tbNote.TextChanged += tbNote_TextChanged;
            // 
            // dateTimeAct
            // 
            dateTimeAct.CustomFormat = "";
            dateTimeAct.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimeAct.Location = new System.Drawing.Point(110, 62);
            dateTimeAct.Name = "dateTimeAct";
            dateTimeAct.Size = new System.Drawing.Size(100, 20);
            dateTimeAct.TabIndex = 22;
            dateTimeAct.ValueChanged += dateTimeAct_ValueChanged;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Controls.Add(btnSave);
            flowLayoutPanel2.Controls.Add(btnClose);
            flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new System.Drawing.Size(565, 30);
            flowLayoutPanel2.TabIndex = 0;
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(3, 3);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 0;
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnClose
            // 
            btnClose.Location = new System.Drawing.Point(84, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "Закрыть";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // colActSpecNumber
            // 
            colActSpecNumber.HeaderText = "Номер";
            colActSpecNumber.Name = "colActSpecNumber";
            colActSpecNumber.ReadOnly = true;
            // 
            // colActSpecAlcCode
            // 
            colActSpecAlcCode.HeaderText = "Алкокод";
            colActSpecAlcCode.Name = "colActSpecAlcCode";
            colActSpecAlcCode.ReadOnly = true;
            // 
            // colActSpecName
            // 
            colActSpecName.HeaderText = "Наименование";
            colActSpecName.Name = "colActSpecName";
            colActSpecName.ReadOnly = true;
            // 
            // colActSpecQuantity
            // 
            colActSpecQuantity.HeaderText = "Количество";
            colActSpecQuantity.Name = "colActSpecQuantity";
            // 
            // colActSpecPrice
            // 
            dataGridViewCellStyle12.Format = "F";
            colActSpecPrice.DefaultCellStyle = dataGridViewCellStyle12;
            colActSpecPrice.HeaderText = "Цена";
            colActSpecPrice.Name = "colActSpecPrice";
            // 
            // colActSpecGood
            // 
            colActSpecGood.HeaderText = "Остаток регистр2";
            colActSpecGood.Name = "colActSpecGood";
            colActSpecGood.ReadOnly = true;
            // 
            // colActSpecCapacity
            // 
            colActSpecCapacity.HeaderText = "Ёмкость";
            colActSpecCapacity.Name = "colActSpecCapacity";
            colActSpecCapacity.ReadOnly = true;
            // 
            // colActSpecArticle
            // 
            colActSpecArticle.HeaderText = "Артикул";
            colActSpecArticle.Name = "colActSpecArticle";
            // 
            // colSpecArticleQuantity
            // 
            colSpecArticleQuantity.HeaderText = "Количество (артикул)";
            colSpecArticleQuantity.Name = "colSpecArticleQuantity";
            colSpecArticleQuantity.ReadOnly = true;
            // 
            // PanelActChargeShop
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tabControlMain);
            Name = "PanelActChargeShop";
            Size = new System.Drawing.Size(943, 420);
            tabControlMain.ResumeLayout(false);
            tabPageDocs.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tableActShop).EndInit();
            tabControl2.ResumeLayout(false);
            tabPageTikets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tableTikets).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel5.ResumeLayout(false);
            flowLayoutPanel5.PerformLayout();
            tabPageActSpec.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tableActShopSpec).EndInit();
            flowLayoutPanel3.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tableMarks).EndInit();
            flowLayoutPanel4.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private talveRia.Utils.HackedTabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageDocs;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPageTikets;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnDelAct;
        private System.Windows.Forms.TabPage tabPageActSpec;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGridView tableMarks;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Button btnAddMark;
        private System.Windows.Forms.Button btnDelMark;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox cbTypeWriteOff;
        private System.Windows.Forms.Label labelReason;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.DateTimePicker dateTimeAct;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private Utils.GfDataGridView tableActShop;
        private Utils.GfDataGridView tableActShopSpec;
        private Utils.GfDataGridView tableTikets;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.ComboBox cbStatusTTN;
        private System.Windows.Forms.ComboBox cbDocType;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DateTimePicker dateTimeFrom;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DateTimePicker dateTimeTo;
        private System.Windows.Forms.RichTextBox richTbDescription;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelRegNumActOff;
        private System.Windows.Forms.TextBox tbRegNumberActOff;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsIdentity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsDocId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsTransportId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsRegId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsDocType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colTiketsResultConclusion;
        private System.Windows.Forms.DataGridViewButtonColumn colTiketsComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsOperName;
        private System.Windows.Forms.DataGridViewButtonColumn colTiketsFName;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActNote;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActRegId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActTypeWriteOff;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActTypeView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActStatusView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActTypeWriteOffView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActTransportId;
        private System.Windows.Forms.DataGridViewButtonColumn colActFName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActRegNumActOff;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActExtNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActExtType;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMarkCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMarkBoxNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActSpecNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActSpecAlcCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActSpecName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActSpecQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActSpecPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActSpecGood;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActSpecCapacity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActSpecArticle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecArticleQuantity;
    }
}
