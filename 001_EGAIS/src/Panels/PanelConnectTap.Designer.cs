namespace EGAIS.Panels {
    partial class PanelConnectTap {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageVSD = new System.Windows.Forms.TabPage();
            this.tableConnectTap = new EGAIS.Utils.GfDataGridView();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFiasId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatusView = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colError = new System.Windows.Forms.DataGridViewButtonColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCheckStatusDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbStatusTTN = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.dateTimeFrom = new System.Windows.Forms.DateTimePicker();
            this.label25 = new System.Windows.Forms.Label();
            this.dateTimeTo = new System.Windows.Forms.DateTimePicker();
            this.btnFilter = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.tabPageSpec = new System.Windows.Forms.TabPage();
            this.tableConnectTapSpec = new EGAIS.Utils.GfDataGridView();
            this.colSpecBarcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecExpDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecExpDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSpecAdd = new System.Windows.Forms.Button();
            this.btnSpecDel = new System.Windows.Forms.Button();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label23 = new System.Windows.Forms.Label();
            this.tbTotalPositionCount = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.tbFiasId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbKpp = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimeDoc = new System.Windows.Forms.DateTimePicker();
            this.tabControlSpecMore = new System.Windows.Forms.TabControl();
            this.tabPageMain = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPageError = new System.Windows.Forms.TabPage();
            this.richtbError = new System.Windows.Forms.RichTextBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPrintMark = new System.Windows.Forms.Button();
            this.tabControlMain.SuspendLayout();
            this.tabPageVSD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableConnectTap)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tabPageSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableConnectTapSpec)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControlSpecMore.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.tabPageError.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlMain.Controls.Add(this.tabPageVSD);
            this.tabControlMain.Controls.Add(this.tabPageSpec);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.ItemSize = new System.Drawing.Size(20, 20);
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(916, 457);
            this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlMain.TabIndex = 0;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabPageVSD
            // 
            this.tabPageVSD.Controls.Add(this.tableConnectTap);
            this.tabPageVSD.Controls.Add(this.panel1);
            this.tabPageVSD.Location = new System.Drawing.Point(4, 24);
            this.tabPageVSD.Name = "tabPageVSD";
            this.tabPageVSD.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVSD.Size = new System.Drawing.Size(908, 429);
            this.tabPageVSD.TabIndex = 0;
            this.tabPageVSD.Text = "tabPage1";
            this.tabPageVSD.UseVisualStyleBackColor = true;
            // 
            // tableConnectTap
            // 
            this.tableConnectTap.AllowUserToAddRows = false;
            this.tableConnectTap.AllowUserToDeleteRows = false;
            this.tableConnectTap.AllowUserToOrderColumns = true;
            this.tableConnectTap.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableConnectTap.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colDate,
            this.colKpp,
            this.colFiasId,
            this.colIdentity,
            this.colStatus,
            this.colStatusView,
            this.colComment,
            this.colError});
            this.tableConnectTap.ContextMenuStrip = this.contextMenuStrip1;
            this.tableConnectTap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableConnectTap.Location = new System.Drawing.Point(3, 68);
            this.tableConnectTap.Name = "tableConnectTap";
            this.tableConnectTap.ReadOnly = true;
            this.tableConnectTap.RowHeadersWidth = 25;
            this.tableConnectTap.Size = new System.Drawing.Size(902, 358);
            this.tableConnectTap.TabIndex = 10;
            this.tableConnectTap.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableVivod_CellContentClick);
            this.tableConnectTap.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableVivod_CellDoubleClick);
            this.tableConnectTap.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableXC_RowsAdded);
            // 
            // colId
            // 
            this.colId.HeaderText = "ИД";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            // 
            // colDate
            // 
            dataGridViewCellStyle1.Format = "dd.MM.yyyy";
            this.colDate.DefaultCellStyle = dataGridViewCellStyle1;
            this.colDate.HeaderText = "Дата";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            // 
            // colKpp
            // 
            this.colKpp.HeaderText = "КПП";
            this.colKpp.Name = "colKpp";
            this.colKpp.ReadOnly = true;
            // 
            // colFiasId
            // 
            this.colFiasId.HeaderText = "Идентификатор FIAS";
            this.colFiasId.Name = "colFiasId";
            this.colFiasId.ReadOnly = true;
            // 
            // colIdentity
            // 
            this.colIdentity.HeaderText = "colIdentity";
            this.colIdentity.Name = "colIdentity";
            this.colIdentity.ReadOnly = true;
            this.colIdentity.Visible = false;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "colStatus";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Visible = false;
            // 
            // colStatusView
            // 
            this.colStatusView.HeaderText = "Статус";
            this.colStatusView.Name = "colStatusView";
            this.colStatusView.ReadOnly = true;
            // 
            // colComment
            // 
            this.colComment.HeaderText = "Комментарий";
            this.colComment.Name = "colComment";
            this.colComment.ReadOnly = true;
            // 
            // colError
            // 
            this.colError.HeaderText = "Ошибка";
            this.colError.Name = "colError";
            this.colError.ReadOnly = true;
            this.colError.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colError.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCheckStatusDoc});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(250, 26);
            // 
            // miCheckStatusDoc
            // 
            this.miCheckStatusDoc.Name = "miCheckStatusDoc";
            this.miCheckStatusDoc.Size = new System.Drawing.Size(249, 22);
            this.miCheckStatusDoc.Text = "Обновить состояние документа";
            this.miCheckStatusDoc.Click += new System.EventHandler(this.miCheckStatusDoc_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flowLayoutPanel5);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(902, 65);
            this.panel1.TabIndex = 0;
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.cbStatusTTN);
            this.flowLayoutPanel5.Controls.Add(this.label24);
            this.flowLayoutPanel5.Controls.Add(this.dateTimeFrom);
            this.flowLayoutPanel5.Controls.Add(this.label25);
            this.flowLayoutPanel5.Controls.Add(this.dateTimeTo);
            this.flowLayoutPanel5.Controls.Add(this.btnFilter);
            this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(0, 29);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(902, 29);
            this.flowLayoutPanel5.TabIndex = 7;
            // 
            // cbStatusTTN
            // 
            this.cbStatusTTN.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbStatusTTN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatusTTN.FormattingEnabled = true;
            this.cbStatusTTN.Location = new System.Drawing.Point(3, 3);
            this.cbStatusTTN.Name = "cbStatusTTN";
            this.cbStatusTTN.Size = new System.Drawing.Size(168, 21);
            this.cbStatusTTN.TabIndex = 77;
            this.cbStatusTTN.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbStatusTTN_DrawItem);
            this.cbStatusTTN.SelectedIndexChanged += new System.EventHandler(this.cbStatusTTN_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(177, 7);
            this.label24.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(13, 13);
            this.label24.TabIndex = 80;
            this.label24.Text = "с";
            // 
            // dateTimeFrom
            // 
            this.dateTimeFrom.Checked = false;
            this.dateTimeFrom.CustomFormat = "";
            this.dateTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeFrom.Location = new System.Drawing.Point(196, 3);
            this.dateTimeFrom.Name = "dateTimeFrom";
            this.dateTimeFrom.ShowCheckBox = true;
            this.dateTimeFrom.Size = new System.Drawing.Size(99, 20);
            this.dateTimeFrom.TabIndex = 79;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(301, 7);
            this.label25.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(19, 13);
            this.label25.TabIndex = 82;
            this.label25.Text = "по";
            // 
            // dateTimeTo
            // 
            this.dateTimeTo.Checked = false;
            this.dateTimeTo.CustomFormat = "";
            this.dateTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeTo.Location = new System.Drawing.Point(326, 3);
            this.dateTimeTo.Name = "dateTimeTo";
            this.dateTimeTo.ShowCheckBox = true;
            this.dateTimeTo.Size = new System.Drawing.Size(100, 20);
            this.dateTimeTo.TabIndex = 81;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(432, 3);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.TabIndex = 83;
            this.btnFilter.Text = "Фильтр";
            this.btnFilter.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnNew);
            this.flowLayoutPanel1.Controls.Add(this.btnOpen);
            this.flowLayoutPanel1.Controls.Add(this.btnRefresh);
            this.flowLayoutPanel1.Controls.Add(this.btnDel);
            this.flowLayoutPanel1.Controls.Add(this.btnSend);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(902, 29);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(3, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "Новый";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(84, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "Открыть";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(165, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Перечитать";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(246, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "Удалить";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(327, 3);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 6;
            this.btnSend.Text = "Отправить";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.BtnSend_Click);
            // 
            // tabPageSpec
            // 
            this.tabPageSpec.Controls.Add(this.tableConnectTapSpec);
            this.tabPageSpec.Controls.Add(this.tableLayoutPanel4);
            this.tabPageSpec.Controls.Add(this.tableLayoutPanel2);
            this.tabPageSpec.Controls.Add(this.flowLayoutPanel2);
            this.tabPageSpec.Location = new System.Drawing.Point(4, 24);
            this.tabPageSpec.Name = "tabPageSpec";
            this.tabPageSpec.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSpec.Size = new System.Drawing.Size(908, 429);
            this.tabPageSpec.TabIndex = 1;
            this.tabPageSpec.Text = "tabPage2";
            this.tabPageSpec.UseVisualStyleBackColor = true;
            // 
            // tableConnectTapSpec
            // 
            this.tableConnectTapSpec.AllowUserToAddRows = false;
            this.tableConnectTapSpec.AllowUserToDeleteRows = false;
            this.tableConnectTapSpec.AllowUserToOrderColumns = true;
            this.tableConnectTapSpec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableConnectTapSpec.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSpecBarcode,
            this.colSpecExpDay,
            this.colSpecExpDate});
            this.tableConnectTapSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableConnectTapSpec.Location = new System.Drawing.Point(3, 160);
            this.tableConnectTapSpec.Name = "tableConnectTapSpec";
            this.tableConnectTapSpec.RowHeadersWidth = 25;
            this.tableConnectTapSpec.Size = new System.Drawing.Size(902, 266);
            this.tableConnectTapSpec.TabIndex = 48;
            this.tableConnectTapSpec.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.tableVivodSpec_CellValidating);
            this.tableConnectTapSpec.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableVivodSpec_CellValueChanged);
            this.tableConnectTapSpec.SelectionChanged += new System.EventHandler(this.tableSpec_SelectionChanged);
            // 
            // colSpecBarcode
            // 
            this.colSpecBarcode.HeaderText = "Марка";
            this.colSpecBarcode.Name = "colSpecBarcode";
            this.colSpecBarcode.ReadOnly = true;
            // 
            // colSpecExpDay
            // 
            this.colSpecExpDay.HeaderText = "Срок годности после подключения (дни)";
            this.colSpecExpDay.Name = "colSpecExpDay";
            // 
            // colSpecExpDate
            // 
            dataGridViewCellStyle2.Format = "dd.MM.yyyy";
            this.colSpecExpDate.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSpecExpDate.HeaderText = "Срок годности";
            this.colSpecExpDate.Name = "colSpecExpDate";
            this.colSpecExpDate.ReadOnly = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 149F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 715F));
            this.tableLayoutPanel4.Controls.Add(this.btnSpecAdd, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnSpecDel, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel3, 3, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 125);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(902, 35);
            this.tableLayoutPanel4.TabIndex = 47;
            // 
            // btnSpecAdd
            // 
            this.btnSpecAdd.Location = new System.Drawing.Point(3, 3);
            this.btnSpecAdd.Name = "btnSpecAdd";
            this.btnSpecAdd.Size = new System.Drawing.Size(72, 23);
            this.btnSpecAdd.TabIndex = 0;
            this.btnSpecAdd.Text = "Добавить";
            this.btnSpecAdd.UseVisualStyleBackColor = true;
            this.btnSpecAdd.Click += new System.EventHandler(this.btnSpecAdd_Click);
            // 
            // btnSpecDel
            // 
            this.btnSpecDel.Location = new System.Drawing.Point(83, 3);
            this.btnSpecDel.Name = "btnSpecDel";
            this.btnSpecDel.Size = new System.Drawing.Size(74, 23);
            this.btnSpecDel.TabIndex = 1;
            this.btnSpecDel.Text = "Удалить";
            this.btnSpecDel.UseVisualStyleBackColor = true;
            this.btnSpecDel.Click += new System.EventHandler(this.btnSpecDel_Click);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.label23);
            this.flowLayoutPanel3.Controls.Add(this.tbTotalPositionCount);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(580, 3);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(361, 29);
            this.flowLayoutPanel3.TabIndex = 2;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 6);
            this.label23.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(51, 13);
            this.label23.TabIndex = 4;
            this.label23.Text = "Позиций";
            // 
            // tbTotalPositionCount
            // 
            this.tbTotalPositionCount.Location = new System.Drawing.Point(60, 3);
            this.tbTotalPositionCount.Name = "tbTotalPositionCount";
            this.tbTotalPositionCount.ReadOnly = true;
            this.tbTotalPositionCount.Size = new System.Drawing.Size(36, 20);
            this.tbTotalPositionCount.TabIndex = 5;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tabControlSpecMore, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 34);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(902, 91);
            this.tableLayoutPanel2.TabIndex = 46;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.tbFiasId);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.tbKpp);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.dateTimeDoc);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(234, 85);
            this.panel3.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 41;
            this.label7.Text = "FIAS ID";
            // 
            // tbFiasId
            // 
            this.tbFiasId.Location = new System.Drawing.Point(105, 57);
            this.tbFiasId.Name = "tbFiasId";
            this.tbFiasId.Size = new System.Drawing.Size(126, 20);
            this.tbFiasId.TabIndex = 40;
            this.tbFiasId.TextChanged += new System.EventHandler(this.tbFiasId_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "КПП";
            // 
            // tbKpp
            // 
            this.tbKpp.Enabled = false;
            this.tbKpp.Location = new System.Drawing.Point(105, 31);
            this.tbKpp.Name = "tbKpp";
            this.tbKpp.Size = new System.Drawing.Size(126, 20);
            this.tbKpp.TabIndex = 38;
            this.tbKpp.TextChanged += new System.EventHandler(this.tbKpp_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Дата документа:";
            // 
            // dateTimeDoc
            // 
            this.dateTimeDoc.CustomFormat = "";
            this.dateTimeDoc.Enabled = false;
            this.dateTimeDoc.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeDoc.Location = new System.Drawing.Point(131, 3);
            this.dateTimeDoc.Name = "dateTimeDoc";
            this.dateTimeDoc.Size = new System.Drawing.Size(100, 20);
            this.dateTimeDoc.TabIndex = 22;
            this.dateTimeDoc.ValueChanged += new System.EventHandler(this.dateTimeDoc_ValueChanged);
            // 
            // tabControlSpecMore
            // 
            this.tabControlSpecMore.Controls.Add(this.tabPageMain);
            this.tabControlSpecMore.Controls.Add(this.tabPageError);
            this.tabControlSpecMore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSpecMore.Location = new System.Drawing.Point(243, 3);
            this.tabControlSpecMore.Name = "tabControlSpecMore";
            this.tabControlSpecMore.SelectedIndex = 0;
            this.tabControlSpecMore.Size = new System.Drawing.Size(656, 85);
            this.tabControlSpecMore.TabIndex = 44;
            this.tabControlSpecMore.SelectedIndexChanged += new System.EventHandler(this.tabControlSpecMore_SelectedIndexChanged);
            // 
            // tabPageMain
            // 
            this.tabPageMain.Controls.Add(this.label5);
            this.tabPageMain.Controls.Add(this.tbComment);
            this.tabPageMain.Controls.Add(this.label6);
            this.tabPageMain.Controls.Add(this.label4);
            this.tabPageMain.Location = new System.Drawing.Point(4, 22);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMain.Size = new System.Drawing.Size(648, 59);
            this.tabPageMain.TabIndex = 0;
            this.tabPageMain.Text = "Основное";
            this.tabPageMain.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "Комментарий";
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(110, 6);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(461, 20);
            this.tbComment.TabIndex = 36;
            this.tbComment.TextChanged += new System.EventHandler(this.tbComment_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0, 13);
            this.label6.TabIndex = 33;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 13);
            this.label4.TabIndex = 35;
            // 
            // tabPageError
            // 
            this.tabPageError.Controls.Add(this.richtbError);
            this.tabPageError.Location = new System.Drawing.Point(4, 22);
            this.tabPageError.Name = "tabPageError";
            this.tabPageError.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageError.Size = new System.Drawing.Size(648, 59);
            this.tabPageError.TabIndex = 1;
            this.tabPageError.Text = "Ошибка";
            this.tabPageError.UseVisualStyleBackColor = true;
            // 
            // richtbError
            // 
            this.richtbError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richtbError.Location = new System.Drawing.Point(3, 3);
            this.richtbError.Name = "richtbError";
            this.richtbError.ReadOnly = true;
            this.richtbError.Size = new System.Drawing.Size(642, 53);
            this.richtbError.TabIndex = 1;
            this.richtbError.Text = "";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnSave);
            this.flowLayoutPanel2.Controls.Add(this.btnClose);
            this.flowLayoutPanel2.Controls.Add(this.btnPrintMark);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(902, 31);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(84, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrintMark
            // 
            this.btnPrintMark.Location = new System.Drawing.Point(165, 3);
            this.btnPrintMark.Name = "btnPrintMark";
            this.btnPrintMark.Size = new System.Drawing.Size(145, 23);
            this.btnPrintMark.TabIndex = 2;
            this.btnPrintMark.Text = "Печать текущей строки";
            this.btnPrintMark.UseVisualStyleBackColor = true;
            this.btnPrintMark.Click += new System.EventHandler(this.btnPrintMark_Click);
            // 
            // PanelConnectTap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Name = "PanelConnectTap";
            this.Size = new System.Drawing.Size(916, 457);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageVSD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableConnectTap)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tabPageSpec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableConnectTapSpec)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabControlSpecMore.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.tabPageMain.PerformLayout();
            this.tabPageError.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageVSD;
        private System.Windows.Forms.TabPage tabPageSpec;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.ComboBox cbStatusTTN;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DateTimePicker dateTimeFrom;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DateTimePicker dateTimeTo;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnDel;
        private EGAIS.Utils.GfDataGridView tableConnectTap;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimeDoc;
        private System.Windows.Forms.TabControl tabControlSpecMore;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button btnSpecAdd;
        private System.Windows.Forms.Button btnSpecDel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tbTotalPositionCount;
        private EGAIS.Utils.GfDataGridView tableConnectTapSpec;
        private System.Windows.Forms.TabPage tabPageMain;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TabPage tabPageError;
        private System.Windows.Forms.RichTextBox richtbError;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKpp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFiasId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIdentity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatusView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colComment;
        private System.Windows.Forms.DataGridViewButtonColumn colError;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbFiasId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbKpp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecBarcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecExpDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecExpDate;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miCheckStatusDoc;
        private System.Windows.Forms.Button btnPrintMark;
    }
}
