namespace EGAIS.Panels
{
	partial class PanelTtn
	{
		#region Component Designer generated code

		/// <summary>
		/// Filtered waybill (TTN) list (page 0 of tabControlMain) and the open document (page 1): header,
		/// lines, marks, accounting system waybill; tickets, acts, cancellation queries and routes below the list.
		/// Table columns follow the field order of the queries DbFunc.GetTable fills them with.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.btnSendAct = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.StripMIQueryA = new System.Windows.Forms.ToolStripMenuItem();
			this.StripMIQueryB = new System.Windows.Forms.ToolStripMenuItem();
			this.btnDel = new System.Windows.Forms.Button();
			this.tabControlMain = new talveRia.Utils.HackedTabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnOpen = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.tbNumber = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbNote = new System.Windows.Forms.TextBox();
			this.dateTimeAct = new System.Windows.Forms.DateTimePicker();
			this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.tbConsignee = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.tbShipper = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dateTimeShipping = new System.Windows.Forms.DateTimePicker();
			this.label8 = new System.Windows.Forms.Label();
			this.tbBase = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cbType = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cbUnitType = new System.Windows.Forms.ComboBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageMain = new System.Windows.Forms.TabPage();
			this.tabPageTransport = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.tbTranType = new System.Windows.Forms.TextBox();
			this.tbTranCompany = new System.Windows.Forms.TextBox();
			this.tbTranCar = new System.Windows.Forms.TextBox();
			this.tbTranTrailer = new System.Windows.Forms.TextBox();
			this.tbTranCustomer = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.tbTranDriver = new System.Windows.Forms.TextBox();
			this.tbTranLoadPoint = new System.Windows.Forms.TextBox();
			this.tbTranUnloadPoint = new System.Windows.Forms.TextBox();
			this.tbTranRedirect = new System.Windows.Forms.TextBox();
			this.tbTranForwarder = new System.Windows.Forms.TextBox();
			this.panelButtonsAddDel = new System.Windows.Forms.Panel();
			this.btnSpecDel = new System.Windows.Forms.Button();
			this.btnSpecAdd = new System.Windows.Forms.Button();
			this.btnSend = new System.Windows.Forms.Button();
			this.tabPageConsignee = new System.Windows.Forms.TabPage();
			this.tabPageShipper = new System.Windows.Forms.TabPage();
			this.richtbShipper = new System.Windows.Forms.RichTextBox();
			this.richtbConsignee = new System.Windows.Forms.RichTextBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tabControlBottom = new System.Windows.Forms.TabControl();
			this.tabPageTikets = new System.Windows.Forms.TabPage();
			this.tabPageActs = new System.Windows.Forms.TabPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.cbStatusTTN = new System.Windows.Forms.ComboBox();
			this.tabPageCardProperty = new System.Windows.Forms.TabPage();
			this.richTbProduct = new System.Windows.Forms.RichTextBox();
			this.btnPrint = new System.Windows.Forms.Button();
			this.cbDocType = new System.Windows.Forms.ComboBox();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnFilter = new System.Windows.Forms.Button();
			this.tableTTN = new EGAIS.Utils.GfDataGridView();
			this.tableTTNSpec = new EGAIS.Utils.GfDataGridView();
			this.tableWayBillTikets = new EGAIS.Utils.GfDataGridView();
			this.tableWayBillActs = new EGAIS.Utils.GfDataGridView();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.btnChoiseConsignee = new System.Windows.Forms.Button();
			this.label24 = new System.Windows.Forms.Label();
			this.dateTimeFrom = new System.Windows.Forms.DateTimePicker();
			this.label25 = new System.Windows.Forms.Label();
			this.dateTimeTo = new System.Windows.Forms.DateTimePicker();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tableRequestRepealWB = new EGAIS.Utils.GfDataGridView();
			this.colRepealWbNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRepealWbDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRepealWbStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRepealWbType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRepealWbNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRepealWbTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRepealWbFName = new System.Windows.Forms.DataGridViewButtonColumn();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.label23 = new System.Windows.Forms.Label();
			this.tbTotalPositionCount = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.tbTotalQuantity = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.tbTotalSum = new System.Windows.Forms.TextBox();
			this.splitContainerSpec = new System.Windows.Forms.SplitContainer();
			this.panelMarkBtn = new System.Windows.Forms.FlowLayoutPanel();
			this.btnAddMark = new System.Windows.Forms.Button();
			this.btnDelMark = new System.Windows.Forms.Button();
			this.tableMarks = new System.Windows.Forms.DataGridView();
			this.panelWIMark = new System.Windows.Forms.Panel();
			this.labelMarkScan = new System.Windows.Forms.Label();
			this.btnRejectTtn = new System.Windows.Forms.Button();
			this.btnSendAct1 = new System.Windows.Forms.Button();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.label26 = new System.Windows.Forms.Label();
			this.tbComment = new System.Windows.Forms.TextBox();
			this.splitContainerExtTTN = new System.Windows.Forms.SplitContainer();
			this.tableExtTtn = new EGAIS.Utils.GfDataGridView();
			this.panel6 = new System.Windows.Forms.Panel();
			this.btnExtUnlinkSpec = new System.Windows.Forms.Button();
			this.btnExtLinkSpec = new System.Windows.Forms.Button();
			this.label27 = new System.Windows.Forms.Label();
			this.tbExtTtnNumber = new System.Windows.Forms.TextBox();
			this.btnDelExtTtn = new System.Windows.Forms.Button();
			this.btnExtNull = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.tbTotalSumDoc = new System.Windows.Forms.TextBox();
			this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
			this.tbSumExtTtn = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.colTiketsId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTiketsIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTiketsDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTiketsDocId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTiketsTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTiketsRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTiketsDocType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTiketsResultConclusion = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colTiketsComment = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colTiketsOperName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTiketsFName = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colActsId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActsNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActsDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActsIsAccepted = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colActsNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActsStatus = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colActsFname = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colActsTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnLinkExtTtn = new System.Windows.Forms.Button();
			this.colMarkCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMarkBoxNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMarkScanned = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colMarkIsTtn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.cbOwnership = new System.Windows.Forms.CheckBox();
			this.tabPageRoute = new System.Windows.Forms.TabPage();
			this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnRouteCreate = new System.Windows.Forms.Button();
			this.btnRouteCancel = new System.Windows.Forms.Button();
			this.tableRoute = new EGAIS.Utils.GfDataGridView();
			this.btnRouteSend = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.colRouteId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRouteNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRouteDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRouteOwnership = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colRouteRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRouteParentRouteId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRouteStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRouteQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRouteTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRouteFName = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colRouteError = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colTtnId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnUnitType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnShippingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnShipperId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnShipper = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnConsigneeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnConsignee = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnTotalSum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnActNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnStatusView = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnDocType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnStatusTtn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnStatusTtnView = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnDocTypeView = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnInformBReg = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnFName = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colTtnVarField1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnVarField2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnVarField3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnXsdVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnExtWI = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnIsMarkScan = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnDateStatusChange = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnOwnership = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnRouteId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnExtType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecAlcCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecQuantityFact = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecProductVCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecBottlingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecPackId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecParty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecARegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecBRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecInformBRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnSpecChoiseForm2 = new System.Windows.Forms.DataGridViewButtonColumn();
			this.ColTtnSpecProducer = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecProducerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecProducerInnKpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecImpoter = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecImpId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecImpInnKpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnSpecFromF1ImpId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnSpecFromF1Imp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnSpecFromF1ImpInnKpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecSum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecArticle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTtnSpecArticleBtn = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colTTNSpecHistoryF2 = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colTtnSpecLinkArticle = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colTtnSpecExtTtnItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTTNSpecWBSenderNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTTNSpecProducerAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnSpecAlcExpDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTtnSpecRestQuan = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label29 = new System.Windows.Forms.Label();
			this.tbFindMark = new System.Windows.Forms.TextBox();
			this.btnFindMark = new System.Windows.Forms.Button();
			this.groupBox3.SuspendLayout();
			this.panel5.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.tabControlMain.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.flowLayoutPanel3.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageMain.SuspendLayout();
			this.tabPageTransport.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.panelButtonsAddDel.SuspendLayout();
			this.tabPageConsignee.SuspendLayout();
			this.tabPageShipper.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabControlBottom.SuspendLayout();
			this.tabPageTikets.SuspendLayout();
			this.tabPageActs.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabPageCardProperty.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerSpec)).BeginInit();
			this.splitContainerSpec.Panel1.SuspendLayout();
			this.splitContainerSpec.Panel2.SuspendLayout();
			this.splitContainerSpec.SuspendLayout();
			this.panelMarkBtn.SuspendLayout();
			this.panelWIMark.SuspendLayout();
			this.tabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerExtTTN)).BeginInit();
			this.splitContainerExtTTN.Panel1.SuspendLayout();
			this.splitContainerExtTTN.Panel2.SuspendLayout();
			this.splitContainerExtTTN.SuspendLayout();
			this.panel6.SuspendLayout();
			this.flowLayoutPanel4.SuspendLayout();
			this.tabPageRoute.SuspendLayout();
			this.flowLayoutPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableTTN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableTTNSpec)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableWayBillTikets)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableWayBillActs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableRequestRepealWB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableMarks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableExtTtn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableRoute)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.panel5);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Text = "Отбор";
			this.groupBox3.Size = new System.Drawing.Size(390, 50);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.cbStatusTTN);
			this.panel5.Controls.Add(this.cbDocType);
			this.panel5.Controls.Add(this.btnFilter);
			this.panel5.Name = "panel5";
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.panel4);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Text = "Период";
			this.groupBox7.Size = new System.Drawing.Size(300, 50);
			// 
			// btnSendAct
			// 
			this.btnSendAct.Name = "btnSendAct";
			this.btnSendAct.AutoSize = true;
			this.btnSendAct.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnSendAct.Text = "Отправить акт";
			this.btnSendAct.UseVisualStyleBackColor = true;
			this.btnSendAct.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.btnSendAct.Click += new System.EventHandler(this.btnSendAct_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.AutoSize = true;
			this.btnRefresh.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnRefresh.Text = "Перечитать";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.StripMIQueryA, this.StripMIQueryB });
			// 
			// StripMIQueryA
			// 
			this.StripMIQueryA.Text = "Запросить справку А (РФУ1)";
			this.StripMIQueryA.Name = "StripMIQueryA";
			this.StripMIQueryA.Click += new System.EventHandler(this.StripMIQueryA_Click);
			// 
			// StripMIQueryB
			// 
			this.StripMIQueryB.Text = "Запросить справку Б (РФУ2)";
			this.StripMIQueryB.Name = "StripMIQueryB";
			this.StripMIQueryB.Click += new System.EventHandler(this.StripMIQueryB_Click);
			// 
			// btnDel
			// 
			this.btnDel.Name = "btnDel";
			this.btnDel.AutoSize = true;
			this.btnDel.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnDel.Text = "Удалить";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// tabControlMain
			// 
			this.tabControlMain.Controls.Add(this.tabPage1);
			this.tabControlMain.Controls.Add(this.tabPage2);
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.tableLayoutPanel1);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Text = "Список ТТН";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.tableLayoutPanel2);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Text = "Документ";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.btnNew);
			this.flowLayoutPanel1.Controls.Add(this.btnOpen);
			this.flowLayoutPanel1.Controls.Add(this.btnDel);
			this.flowLayoutPanel1.Controls.Add(this.btnRefresh);
			this.flowLayoutPanel1.Controls.Add(this.btnSend);
			this.flowLayoutPanel1.Controls.Add(this.btnSendAct);
			this.flowLayoutPanel1.Controls.Add(this.btnPrint);
			this.flowLayoutPanel1.Controls.Add(this.btnExport);
			this.flowLayoutPanel1.Controls.Add(this.groupBox3);
			this.flowLayoutPanel1.Controls.Add(this.groupBox7);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// btnNew
			// 
			this.btnNew.Name = "btnNew";
			this.btnNew.AutoSize = true;
			this.btnNew.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnNew.Text = "Создать";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.AutoSize = true;
			this.btnOpen.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnOpen.Text = "Открыть";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tabControl1);
			this.panel1.Controls.Add(this.flowLayoutPanel3);
			this.panel1.Name = "panel1";
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.tbConsignee);
			this.panel2.Controls.Add(this.btnChoiseConsignee);
			this.panel2.Name = "panel2";
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Margin = new System.Windows.Forms.Padding(0);
			// 
			// label1
			// 
			this.label1.Name = "label1";
			this.label1.AutoSize = true;
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.Text = "Номер";
			// 
			// tbNumber
			// 
			this.tbNumber.Name = "tbNumber";
			this.tbNumber.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbNumber.MaxLength = 50;
			this.tbNumber.TextChanged += new System.EventHandler(this.tbNumber_TextChanged);
			// 
			// label3
			// 
			this.label3.Name = "label3";
			this.label3.AutoSize = true;
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label3.Text = "Дата ТТН";
			// 
			// label2
			// 
			this.label2.Name = "label2";
			this.label2.AutoSize = true;
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label2.Text = "Примечание";
			// 
			// tbNote
			// 
			this.tbNote.Name = "tbNote";
			this.tbNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbNote.MaxLength = 500;
			this.tbNote.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// dateTimeAct
			// 
			this.dateTimeAct.Name = "dateTimeAct";
			this.dateTimeAct.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeAct.Size = new System.Drawing.Size(120, 20);
			this.dateTimeAct.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dateTimeAct.ValueChanged += new System.EventHandler(this.dateTimeAct_ValueChanged);
			// 
			// flowLayoutPanel3
			// 
			this.flowLayoutPanel3.Controls.Add(this.btnSave);
			this.flowLayoutPanel3.Controls.Add(this.btnClose);
			this.flowLayoutPanel3.Controls.Add(this.btnSendAct1);
			this.flowLayoutPanel3.Controls.Add(this.btnRejectTtn);
			this.flowLayoutPanel3.Controls.Add(this.btnLinkExtTtn);
			this.flowLayoutPanel3.Name = "flowLayoutPanel3";
			this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel3.Size = new System.Drawing.Size(170, 215);
			// 
			// btnSave
			// 
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(160, 23);
			this.btnSave.Margin = new System.Windows.Forms.Padding(3);
			this.btnSave.Text = "Сохранить";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(160, 23);
			this.btnClose.Margin = new System.Windows.Forms.Padding(3);
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// label4
			// 
			this.label4.Name = "label4";
			this.label4.AutoSize = true;
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label4.Text = "Получатель";
			// 
			// tbConsignee
			// 
			this.tbConsignee.Name = "tbConsignee";
			this.tbConsignee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbConsignee.ReadOnly = true;
			this.tbConsignee.DoubleClick += new System.EventHandler(this.tbConsignee_DoubleClick);
			// 
			// label6
			// 
			this.label6.Name = "label6";
			this.label6.AutoSize = true;
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label6.Text = "Отправитель";
			// 
			// tbShipper
			// 
			this.tbShipper.Name = "tbShipper";
			this.tbShipper.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbShipper.ReadOnly = true;
			// 
			// label5
			// 
			this.label5.Name = "label5";
			this.label5.AutoSize = true;
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label5.Text = "Дата отгрузки";
			// 
			// dateTimeShipping
			// 
			this.dateTimeShipping.Name = "dateTimeShipping";
			this.dateTimeShipping.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeShipping.Size = new System.Drawing.Size(120, 20);
			this.dateTimeShipping.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dateTimeShipping.ValueChanged += new System.EventHandler(this.dateTimeShipping_ValueChanged);
			// 
			// label8
			// 
			this.label8.Name = "label8";
			this.label8.AutoSize = true;
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label8.Text = "Основание";
			// 
			// tbBase
			// 
			this.tbBase.Name = "tbBase";
			this.tbBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbBase.MaxLength = 500;
			this.tbBase.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// label9
			// 
			this.label9.Name = "label9";
			this.label9.AutoSize = true;
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label9.Text = "Тип ТТН";
			// 
			// cbType
			// 
			this.cbType.Name = "cbType";
			this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbType.Size = new System.Drawing.Size(180, 21);
			this.cbType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.Name = "label10";
			this.label10.AutoSize = true;
			this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label10.Text = "Упаковка";
			// 
			// cbUnitType
			// 
			this.cbUnitType.Name = "cbUnitType";
			this.cbUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUnitType.Size = new System.Drawing.Size(180, 21);
			this.cbUnitType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbUnitType.SelectedIndexChanged += new System.EventHandler(this.cbUnitType_SelectedIndexChanged);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageMain);
			this.tabControl1.Controls.Add(this.tabPageShipper);
			this.tabControl1.Controls.Add(this.tabPageConsignee);
			this.tabControl1.Controls.Add(this.tabPageTransport);
			this.tabControl1.Controls.Add(this.tabPageCardProperty);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPageMain
			// 
			this.tabPageMain.Controls.Add(this.tableLayoutPanel4);
			this.tabPageMain.Name = "tabPageMain";
			this.tabPageMain.Text = "Основные";
			this.tabPageMain.UseVisualStyleBackColor = true;
			// 
			// tabPageTransport
			// 
			this.tabPageTransport.Controls.Add(this.panel3);
			this.tabPageTransport.Name = "tabPageTransport";
			this.tabPageTransport.Text = "Транспорт";
			this.tabPageTransport.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.splitContainerExtTTN, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 2);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 215F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.tableLayoutPanel3);
			this.panel3.Name = "panel3";
			this.panel3.AutoScroll = true;
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.Controls.Add(this.label11, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.tbTranType, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.label16, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.tbTranDriver, 3, 0);
			this.tableLayoutPanel3.Controls.Add(this.label12, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.tbTranCompany, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.label17, 2, 1);
			this.tableLayoutPanel3.Controls.Add(this.tbTranLoadPoint, 3, 1);
			this.tableLayoutPanel3.Controls.Add(this.label13, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.tbTranCar, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.label18, 2, 2);
			this.tableLayoutPanel3.Controls.Add(this.tbTranUnloadPoint, 3, 2);
			this.tableLayoutPanel3.Controls.Add(this.label14, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.tbTranTrailer, 1, 3);
			this.tableLayoutPanel3.Controls.Add(this.label19, 2, 3);
			this.tableLayoutPanel3.Controls.Add(this.tbTranRedirect, 3, 3);
			this.tableLayoutPanel3.Controls.Add(this.label15, 0, 4);
			this.tableLayoutPanel3.Controls.Add(this.tbTranCustomer, 1, 4);
			this.tableLayoutPanel3.Controls.Add(this.label20, 2, 4);
			this.tableLayoutPanel3.Controls.Add(this.tbTranForwarder, 3, 4);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.ColumnCount = 4;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel3.RowCount = 5;
			this.tableLayoutPanel3.Size = new System.Drawing.Size(800, 130);
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			// 
			// label11
			// 
			this.label11.Name = "label11";
			this.label11.AutoSize = true;
			this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label11.Text = "Тип перевозки";
			// 
			// label12
			// 
			this.label12.Name = "label12";
			this.label12.AutoSize = true;
			this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label12.Text = "Перевозчик";
			// 
			// label13
			// 
			this.label13.Name = "label13";
			this.label13.AutoSize = true;
			this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label13.Text = "Автомобиль";
			// 
			// label14
			// 
			this.label14.Name = "label14";
			this.label14.AutoSize = true;
			this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label14.Text = "Прицеп";
			// 
			// label15
			// 
			this.label15.Name = "label15";
			this.label15.AutoSize = true;
			this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label15.Text = "Заказчик";
			// 
			// tbTranType
			// 
			this.tbTranType.Name = "tbTranType";
			this.tbTranType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTranType.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// tbTranCompany
			// 
			this.tbTranCompany.Name = "tbTranCompany";
			this.tbTranCompany.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTranCompany.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// tbTranCar
			// 
			this.tbTranCar.Name = "tbTranCar";
			this.tbTranCar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTranCar.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// tbTranTrailer
			// 
			this.tbTranTrailer.Name = "tbTranTrailer";
			this.tbTranTrailer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTranTrailer.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// tbTranCustomer
			// 
			this.tbTranCustomer.Name = "tbTranCustomer";
			this.tbTranCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTranCustomer.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// label16
			// 
			this.label16.Name = "label16";
			this.label16.AutoSize = true;
			this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label16.Text = "Водитель";
			// 
			// label17
			// 
			this.label17.Name = "label17";
			this.label17.AutoSize = true;
			this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label17.Text = "Пункт погрузки";
			// 
			// label18
			// 
			this.label18.Name = "label18";
			this.label18.AutoSize = true;
			this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label18.Text = "Пункт разгрузки";
			// 
			// label19
			// 
			this.label19.Name = "label19";
			this.label19.AutoSize = true;
			this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label19.Text = "Перенаправление";
			// 
			// label20
			// 
			this.label20.Name = "label20";
			this.label20.AutoSize = true;
			this.label20.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label20.Text = "Экспедитор";
			// 
			// tbTranDriver
			// 
			this.tbTranDriver.Name = "tbTranDriver";
			this.tbTranDriver.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTranDriver.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// tbTranLoadPoint
			// 
			this.tbTranLoadPoint.Name = "tbTranLoadPoint";
			this.tbTranLoadPoint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTranLoadPoint.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// tbTranUnloadPoint
			// 
			this.tbTranUnloadPoint.Name = "tbTranUnloadPoint";
			this.tbTranUnloadPoint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTranUnloadPoint.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// tbTranRedirect
			// 
			this.tbTranRedirect.Name = "tbTranRedirect";
			this.tbTranRedirect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTranRedirect.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// tbTranForwarder
			// 
			this.tbTranForwarder.Name = "tbTranForwarder";
			this.tbTranForwarder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTranForwarder.TextChanged += new System.EventHandler(this.IsModify_TextChanged);
			// 
			// panelButtonsAddDel
			// 
			this.panelButtonsAddDel.Controls.Add(this.btnSpecAdd);
			this.panelButtonsAddDel.Controls.Add(this.btnSpecDel);
			this.panelButtonsAddDel.Name = "panelButtonsAddDel";
			this.panelButtonsAddDel.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsAddDel.Size = new System.Drawing.Size(640, 29);
			// 
			// btnSpecDel
			// 
			this.btnSpecDel.Name = "btnSpecDel";
			this.btnSpecDel.AutoSize = true;
			this.btnSpecDel.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnSpecDel.Text = "Удалить строку";
			this.btnSpecDel.UseVisualStyleBackColor = true;
			this.btnSpecDel.Location = new System.Drawing.Point(120, 3);
			this.btnSpecDel.Click += new System.EventHandler(this.btnSpecDel_Click);
			// 
			// btnSpecAdd
			// 
			this.btnSpecAdd.Name = "btnSpecAdd";
			this.btnSpecAdd.AutoSize = true;
			this.btnSpecAdd.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnSpecAdd.Text = "Добавить строку";
			this.btnSpecAdd.UseVisualStyleBackColor = true;
			this.btnSpecAdd.Location = new System.Drawing.Point(3, 3);
			this.btnSpecAdd.Click += new System.EventHandler(this.btnSpecAdd_Click);
			// 
			// btnSend
			// 
			this.btnSend.Name = "btnSend";
			this.btnSend.AutoSize = true;
			this.btnSend.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnSend.Text = "Отправить ТТН";
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// tabPageConsignee
			// 
			this.tabPageConsignee.Controls.Add(this.richtbConsignee);
			this.tabPageConsignee.Name = "tabPageConsignee";
			this.tabPageConsignee.Text = "Получатель";
			this.tabPageConsignee.UseVisualStyleBackColor = true;
			// 
			// tabPageShipper
			// 
			this.tabPageShipper.Controls.Add(this.richtbShipper);
			this.tabPageShipper.Name = "tabPageShipper";
			this.tabPageShipper.Text = "Отправитель";
			this.tabPageShipper.UseVisualStyleBackColor = true;
			// 
			// richtbShipper
			// 
			this.richtbShipper.Name = "richtbShipper";
			this.richtbShipper.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richtbShipper.ReadOnly = true;
			// 
			// richtbConsignee
			// 
			this.richtbConsignee.Name = "richtbConsignee";
			this.richtbConsignee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richtbConsignee.ReadOnly = true;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tableTTN);
			this.splitContainer1.Panel2.Controls.Add(this.tabControlBottom);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Size = new System.Drawing.Size(1000, 560);
			this.splitContainer1.SplitterDistance = 360;
			// 
			// tabControlBottom
			// 
			this.tabControlBottom.Controls.Add(this.tabPageTikets);
			this.tabControlBottom.Controls.Add(this.tabPageActs);
			this.tabControlBottom.Controls.Add(this.tabPage3);
			this.tabControlBottom.Controls.Add(this.tabPageRoute);
			this.tabControlBottom.Name = "tabControlBottom";
			this.tabControlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlBottom.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
			// 
			// tabPageTikets
			// 
			this.tabPageTikets.Controls.Add(this.tableWayBillTikets);
			this.tabPageTikets.Name = "tabPageTikets";
			this.tabPageTikets.Text = "Квитанции";
			this.tabPageTikets.UseVisualStyleBackColor = true;
			// 
			// tabPageActs
			// 
			this.tabPageActs.Controls.Add(this.tableWayBillActs);
			this.tabPageActs.Name = "tabPageActs";
			this.tabPageActs.Text = "Акты";
			this.tabPageActs.UseVisualStyleBackColor = true;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.label24);
			this.panel4.Controls.Add(this.dateTimeFrom);
			this.panel4.Controls.Add(this.label25);
			this.panel4.Controls.Add(this.dateTimeTo);
			this.panel4.Name = "panel4";
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// cbStatusTTN
			// 
			this.cbStatusTTN.Name = "cbStatusTTN";
			this.cbStatusTTN.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbStatusTTN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStatusTTN.ItemHeight = 20;
			this.cbStatusTTN.Location = new System.Drawing.Point(3, 2);
			this.cbStatusTTN.Size = new System.Drawing.Size(180, 26);
			this.cbStatusTTN.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbStatusTTN_DrawItem);
			this.cbStatusTTN.SelectedIndexChanged += new System.EventHandler(this.cbStatusTTN_SelectedIndexChanged);
			// 
			// tabPageCardProperty
			// 
			this.tabPageCardProperty.Controls.Add(this.richTbProduct);
			this.tabPageCardProperty.Name = "tabPageCardProperty";
			this.tabPageCardProperty.Text = "Продукция";
			this.tabPageCardProperty.UseVisualStyleBackColor = true;
			// 
			// richTbProduct
			// 
			this.richTbProduct.Name = "richTbProduct";
			this.richTbProduct.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTbProduct.ReadOnly = true;
			// 
			// btnPrint
			// 
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.AutoSize = true;
			this.btnPrint.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnPrint.Text = "Печать ТТН";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// cbDocType
			// 
			this.cbDocType.Name = "cbDocType";
			this.cbDocType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDocType.Items.AddRange(new object[] { "Все", "Входящие", "Исходящие" });
			this.cbDocType.Location = new System.Drawing.Point(189, 5);
			this.cbDocType.Size = new System.Drawing.Size(110, 21);
			this.cbDocType.SelectedIndexChanged += new System.EventHandler(this.cbDocType_SelectedIndexChanged);
			// 
			// btnExport
			// 
			this.btnExport.Name = "btnExport";
			this.btnExport.AutoSize = true;
			this.btnExport.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnExport.Text = "Выгрузить в учётную систему";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnFilter
			// 
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.AutoSize = true;
			this.btnFilter.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnFilter.Text = "Фильтр";
			this.btnFilter.UseVisualStyleBackColor = true;
			this.btnFilter.AutoSize = false;
			this.btnFilter.Location = new System.Drawing.Point(305, 4);
			this.btnFilter.Size = new System.Drawing.Size(75, 23);
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// tableTTN
			// 
			this.tableTTN.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colTtnId,
			this.colTtnIdentity,
			this.colTtnNumber,
			this.colTtnDate,
			this.colTtnType,
			this.colTtnUnitType,
			this.colTtnShippingDate,
			this.colTtnShipperId,
			this.colTtnShipper,
			this.colTtnConsigneeId,
			this.colTtnConsignee,
			this.colTtnTotalSum,
			this.colTtnBase,
			this.colTtnNote,
			this.colTtnActNumber,
			this.colTtnStatus,
			this.colTtnStatusView,
			this.colTtnDocType,
			this.colTtnStatusTtn,
			this.colTtnStatusTtnView,
			this.colTtnDocTypeView,
			this.colTtnInformBReg,
			this.colTtnTransportId,
			this.colTtnFName,
			this.colTtnVarField1,
			this.colTtnVarField2,
			this.colTtnVarField3,
			this.colTtnXsdVersion,
			this.colTtnExtWI,
			this.colTtnIsMarkScan,
			this.colTtnComment,
			this.colTtnDateStatusChange,
			this.colTtnOwnership,
			this.colTtnRouteId,
			this.colTtnExtType});
			this.tableTTN.Name = "tableTTN";
			this.tableTTN.AllowUserToAddRows = false;
			this.tableTTN.AllowUserToDeleteRows = false;
			this.tableTTN.AllowUserToOrderColumns = true;
			this.tableTTN.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableTTN.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableTTN.MultiSelect = true;
			this.tableTTN.RowHeadersWidth = 25;
			this.tableTTN.ReadOnly = true;
			this.tableTTN.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTTN_CellContentClick);
			this.tableTTN.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTTN_DoubleClick);
			this.tableTTN.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableTTN_RowsAdded);
			this.tableTTN.SelectionChanged += new System.EventHandler(this.tableTTN_SelectionChanged);
			// 
			// tableTTNSpec
			// 
			this.tableTTNSpec.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColTtnSpecId,
			this.ColTtnSpecAlcCode,
			this.ColTtnSpecName,
			this.ColTtnSpecQuantityFact,
			this.ColTtnSpecQuantity,
			this.ColTtnSpecPrice,
			this.ColTtnSpecCapacity,
			this.ColTtnSpecProductVCode,
			this.ColTtnSpecBottlingDate,
			this.ColTtnSpecPackId,
			this.ColTtnSpecParty,
			this.ColTtnSpecARegId,
			this.ColTtnSpecBRegId,
			this.ColTtnSpecInformBRegId,
			this.colTtnSpecChoiseForm2,
			this.ColTtnSpecProducer,
			this.ColTtnSpecProducerId,
			this.ColTtnSpecProducerInnKpp,
			this.ColTtnSpecImpoter,
			this.ColTtnSpecImpId,
			this.ColTtnSpecImpInnKpp,
			this.colTtnSpecFromF1ImpId,
			this.colTtnSpecFromF1Imp,
			this.colTtnSpecFromF1ImpInnKpp,
			this.ColTtnSpecSum,
			this.ColTtnSpecArticle,
			this.ColTtnSpecArticleBtn,
			this.colTTNSpecHistoryF2,
			this.colTtnSpecLinkArticle,
			this.colTtnSpecExtTtnItem,
			this.colTTNSpecWBSenderNum,
			this.colTTNSpecProducerAddress,
			this.colTtnSpecAlcExpDay,
			this.colTtnSpecRestQuan});
			this.tableTTNSpec.Name = "tableTTNSpec";
			this.tableTTNSpec.AllowUserToAddRows = false;
			this.tableTTNSpec.AllowUserToDeleteRows = false;
			this.tableTTNSpec.AllowUserToOrderColumns = true;
			this.tableTTNSpec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableTTNSpec.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableTTNSpec.MultiSelect = true;
			this.tableTTNSpec.RowHeadersWidth = 25;
			this.tableTTNSpec.ContextMenuStrip = this.contextMenuStrip1;
			this.tableTTNSpec.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.tableTTNSpec_CellBeginEdit);
			this.tableTTNSpec.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTTNSpec_CellContentClick);
			this.tableTTNSpec.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTTNSpec_CellDoubleClick);
			this.tableTTNSpec.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTTNSpec_CellEndEdit);
			this.tableTTNSpec.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.tableTTNSpec_CellValidating);
			this.tableTTNSpec.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTTNSpec_CellValueChanged);
			this.tableTTNSpec.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.tableTTNSpec_DataError);
			this.tableTTNSpec.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableTTNSpec_RowsAdded);
			this.tableTTNSpec.SelectionChanged += new System.EventHandler(this.tableTTNSpec_SelectionChanged);
			this.tableTTNSpec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tableTTNSpec_KeyPress);
			// 
			// tableWayBillTikets
			// 
			this.tableWayBillTikets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colTiketsId,
			this.colTiketsIdentity,
			this.colTiketsDate,
			this.colTiketsDocId,
			this.colTiketsTransportId,
			this.colTiketsRegId,
			this.colTiketsDocType,
			this.colTiketsResultConclusion,
			this.colTiketsComment,
			this.colTiketsOperName,
			this.colTiketsFName});
			this.tableWayBillTikets.Name = "tableWayBillTikets";
			this.tableWayBillTikets.AllowUserToAddRows = false;
			this.tableWayBillTikets.AllowUserToDeleteRows = false;
			this.tableWayBillTikets.AllowUserToOrderColumns = true;
			this.tableWayBillTikets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableWayBillTikets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableWayBillTikets.MultiSelect = true;
			this.tableWayBillTikets.RowHeadersWidth = 25;
			this.tableWayBillTikets.ReadOnly = true;
			this.tableWayBillTikets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.tableWayBillTikets.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableWayBillTikets_CellContentClick);
			// 
			// tableWayBillActs
			// 
			this.tableWayBillActs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colActsId,
			this.colActsNumber,
			this.colActsDate,
			this.colActsIsAccepted,
			this.colActsNote,
			this.colActsStatus,
			this.colActsFname,
			this.colActsTransportId});
			this.tableWayBillActs.Name = "tableWayBillActs";
			this.tableWayBillActs.AllowUserToAddRows = false;
			this.tableWayBillActs.AllowUserToDeleteRows = false;
			this.tableWayBillActs.AllowUserToOrderColumns = true;
			this.tableWayBillActs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableWayBillActs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableWayBillActs.MultiSelect = true;
			this.tableWayBillActs.RowHeadersWidth = 25;
			this.tableWayBillActs.ReadOnly = true;
			this.tableWayBillActs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.tableWayBillActs.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableWayBillActs_CellContentClick);
			this.tableWayBillActs.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableWayBillActs_CellDoubleClick);
			this.tableWayBillActs.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableWayBillActs_RowsAdded);
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.tbNumber, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.label3, 2, 0);
			this.tableLayoutPanel4.Controls.Add(this.dateTimeAct, 3, 0);
			this.tableLayoutPanel4.Controls.Add(this.label9, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.cbType, 1, 1);
			this.tableLayoutPanel4.Controls.Add(this.label5, 2, 1);
			this.tableLayoutPanel4.Controls.Add(this.dateTimeShipping, 3, 1);
			this.tableLayoutPanel4.Controls.Add(this.label10, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.cbUnitType, 1, 2);
			this.tableLayoutPanel4.Controls.Add(this.cbOwnership, 2, 2);
			this.tableLayoutPanel4.Controls.Add(this.label6, 0, 3);
			this.tableLayoutPanel4.Controls.Add(this.tbShipper, 1, 3);
			this.tableLayoutPanel4.Controls.Add(this.label4, 0, 4);
			this.tableLayoutPanel4.Controls.Add(this.panel2, 1, 4);
			this.tableLayoutPanel4.Controls.Add(this.label8, 0, 5);
			this.tableLayoutPanel4.Controls.Add(this.tbBase, 1, 5);
			this.tableLayoutPanel4.Controls.Add(this.label2, 0, 6);
			this.tableLayoutPanel4.Controls.Add(this.tbNote, 1, 6);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.ColumnCount = 4;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.RowCount = 7;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel4.SetColumnSpan(this.cbOwnership, 2);
			this.tableLayoutPanel4.SetColumnSpan(this.tbShipper, 3);
			this.tableLayoutPanel4.SetColumnSpan(this.panel2, 3);
			this.tableLayoutPanel4.SetColumnSpan(this.tbBase, 3);
			this.tableLayoutPanel4.SetColumnSpan(this.tbNote, 3);
			// 
			// btnChoiseConsignee
			// 
			this.btnChoiseConsignee.Name = "btnChoiseConsignee";
			this.btnChoiseConsignee.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnChoiseConsignee.Size = new System.Drawing.Size(30, 23);
			this.btnChoiseConsignee.Text = "...";
			this.btnChoiseConsignee.UseVisualStyleBackColor = true;
			this.btnChoiseConsignee.Click += new System.EventHandler(this.btnChoiseConsignee_Click);
			// 
			// label24
			// 
			this.label24.Name = "label24";
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(3, 8);
			this.label24.Text = "с";
			// 
			// dateTimeFrom
			// 
			this.dateTimeFrom.Name = "dateTimeFrom";
			this.dateTimeFrom.Checked = false;
			this.dateTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeFrom.ShowCheckBox = true;
			this.dateTimeFrom.Location = new System.Drawing.Point(20, 5);
			this.dateTimeFrom.Size = new System.Drawing.Size(120, 20);
			this.dateTimeFrom.ValueChanged += new System.EventHandler(this.cbStatusTTN_SelectedIndexChanged);
			// 
			// label25
			// 
			this.label25.Name = "label25";
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(145, 8);
			this.label25.Text = "по";
			// 
			// dateTimeTo
			// 
			this.dateTimeTo.Name = "dateTimeTo";
			this.dateTimeTo.Checked = false;
			this.dateTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeTo.ShowCheckBox = true;
			this.dateTimeTo.Location = new System.Drawing.Point(168, 5);
			this.dateTimeTo.Size = new System.Drawing.Size(120, 20);
			this.dateTimeTo.ValueChanged += new System.EventHandler(this.cbStatusTTN_SelectedIndexChanged);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.tableRequestRepealWB);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Text = "Запросы на отмену проведения";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// tableRequestRepealWB
			// 
			this.tableRequestRepealWB.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colRepealWbNumber,
			this.colRepealWbDate,
			this.colRepealWbStatus,
			this.colRepealWbType,
			this.colRepealWbNote,
			this.colRepealWbTransportId,
			this.colRepealWbFName});
			this.tableRequestRepealWB.Name = "tableRequestRepealWB";
			this.tableRequestRepealWB.AllowUserToAddRows = false;
			this.tableRequestRepealWB.AllowUserToDeleteRows = false;
			this.tableRequestRepealWB.AllowUserToOrderColumns = true;
			this.tableRequestRepealWB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableRequestRepealWB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableRequestRepealWB.MultiSelect = true;
			this.tableRequestRepealWB.RowHeadersWidth = 25;
			this.tableRequestRepealWB.ReadOnly = true;
			this.tableRequestRepealWB.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.tableRequestRepealWB.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableRequestRepealWB_CellContentClick);
			this.tableRequestRepealWB.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableRequestRepealWB_RowsAdded);
			this.colRepealWbNumber.HeaderText = "Номер";
			this.colRepealWbNumber.Name = "colRepealWbNumber";
			this.colRepealWbDate.HeaderText = "Дата";
			this.colRepealWbDate.Name = "colRepealWbDate";
			this.colRepealWbStatus.HeaderText = "Статус";
			this.colRepealWbStatus.Name = "colRepealWbStatus";
			this.colRepealWbType.HeaderText = "Тип";
			this.colRepealWbType.Name = "colRepealWbType";
			this.colRepealWbNote.HeaderText = "Комментарий";
			this.colRepealWbNote.Name = "colRepealWbNote";
			this.colRepealWbNote.Width = 250;
			this.colRepealWbTransportId.HeaderText = "Транспортный Ид";
			this.colRepealWbTransportId.Name = "colRepealWbTransportId";
			this.colRepealWbFName.HeaderText = "Файл";
			this.colRepealWbFName.Name = "colRepealWbFName";
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Controls.Add(this.label23);
			this.flowLayoutPanel2.Controls.Add(this.tbTotalPositionCount);
			this.flowLayoutPanel2.Controls.Add(this.label22);
			this.flowLayoutPanel2.Controls.Add(this.tbTotalQuantity);
			this.flowLayoutPanel2.Controls.Add(this.label21);
			this.flowLayoutPanel2.Controls.Add(this.tbTotalSum);
			this.flowLayoutPanel2.Controls.Add(this.label7);
			this.flowLayoutPanel2.Controls.Add(this.tbTotalSumDoc);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.AutoSize = true;
			this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// label23
			// 
			this.label23.Name = "label23";
			this.label23.AutoSize = true;
			this.label23.Margin = new System.Windows.Forms.Padding(10, 6, 3, 0);
			this.label23.Text = "Позиций";
			// 
			// tbTotalPositionCount
			// 
			this.tbTotalPositionCount.Name = "tbTotalPositionCount";
			this.tbTotalPositionCount.ReadOnly = true;
			this.tbTotalPositionCount.Size = new System.Drawing.Size(60, 20);
			// 
			// label22
			// 
			this.label22.Name = "label22";
			this.label22.AutoSize = true;
			this.label22.Margin = new System.Windows.Forms.Padding(10, 6, 3, 0);
			this.label22.Text = "Количество";
			// 
			// tbTotalQuantity
			// 
			this.tbTotalQuantity.Name = "tbTotalQuantity";
			this.tbTotalQuantity.ReadOnly = true;
			this.tbTotalQuantity.Size = new System.Drawing.Size(90, 20);
			// 
			// label21
			// 
			this.label21.Name = "label21";
			this.label21.AutoSize = true;
			this.label21.Margin = new System.Windows.Forms.Padding(10, 6, 3, 0);
			this.label21.Text = "Сумма";
			// 
			// tbTotalSum
			// 
			this.tbTotalSum.Name = "tbTotalSum";
			this.tbTotalSum.ReadOnly = true;
			this.tbTotalSum.Size = new System.Drawing.Size(120, 20);
			// 
			// splitContainerSpec
			// 
			this.splitContainerSpec.Panel1.Controls.Add(this.tableTTNSpec);
			this.splitContainerSpec.Panel1.Controls.Add(this.panelButtonsAddDel);
			this.splitContainerSpec.Panel2.Controls.Add(this.tableMarks);
			this.splitContainerSpec.Panel2.Controls.Add(this.panelWIMark);
			this.splitContainerSpec.Panel2.Controls.Add(this.panelMarkBtn);
			this.splitContainerSpec.Name = "splitContainerSpec";
			this.splitContainerSpec.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerSpec.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerSpec.Size = new System.Drawing.Size(640, 340);
			this.splitContainerSpec.SplitterDistance = 190;
			// 
			// panelMarkBtn
			// 
			this.panelMarkBtn.Controls.Add(this.btnAddMark);
			this.panelMarkBtn.Controls.Add(this.btnDelMark);
			this.panelMarkBtn.Controls.Add(this.label29);
			this.panelMarkBtn.Controls.Add(this.tbFindMark);
			this.panelMarkBtn.Controls.Add(this.btnFindMark);
			this.panelMarkBtn.Name = "panelMarkBtn";
			this.panelMarkBtn.AutoSize = true;
			this.panelMarkBtn.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// btnAddMark
			// 
			this.btnAddMark.Name = "btnAddMark";
			this.btnAddMark.AutoSize = true;
			this.btnAddMark.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnAddMark.Text = "Добавить марку";
			this.btnAddMark.UseVisualStyleBackColor = true;
			this.btnAddMark.Click += new System.EventHandler(this.btnAddMark_Click);
			// 
			// btnDelMark
			// 
			this.btnDelMark.Name = "btnDelMark";
			this.btnDelMark.AutoSize = true;
			this.btnDelMark.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnDelMark.Text = "Удалить марку";
			this.btnDelMark.UseVisualStyleBackColor = true;
			this.btnDelMark.Click += new System.EventHandler(this.btnDelMark_Click);
			// 
			// tableMarks
			// 
			this.tableMarks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colMarkCode,
			this.colMarkBoxNumber,
			this.colMarkScanned,
			this.colMarkIsTtn});
			this.tableMarks.Name = "tableMarks";
			this.tableMarks.AllowUserToAddRows = false;
			this.tableMarks.AllowUserToDeleteRows = false;
			this.tableMarks.AllowUserToOrderColumns = true;
			this.tableMarks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableMarks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableMarks.MultiSelect = true;
			this.tableMarks.RowHeadersWidth = 25;
			this.tableMarks.ReadOnly = true;
			// 
			// panelWIMark
			// 
			this.panelWIMark.Controls.Add(this.labelMarkScan);
			this.panelWIMark.Name = "panelWIMark";
			this.panelWIMark.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelWIMark.Size = new System.Drawing.Size(640, 20);
			this.panelWIMark.Visible = false;
			// 
			// labelMarkScan
			// 
			this.labelMarkScan.Name = "labelMarkScan";
			this.labelMarkScan.AutoSize = true;
			this.labelMarkScan.ForeColor = System.Drawing.Color.Red;
			this.labelMarkScan.Location = new System.Drawing.Point(3, 3);
			this.labelMarkScan.Text = "Идёт помарочное сканирование: отсканируйте марки принимаемой продукции";
			// 
			// btnRejectTtn
			// 
			this.btnRejectTtn.Name = "btnRejectTtn";
			this.btnRejectTtn.Size = new System.Drawing.Size(160, 23);
			this.btnRejectTtn.Margin = new System.Windows.Forms.Padding(3);
			this.btnRejectTtn.Text = "Отклонить ТТН";
			this.btnRejectTtn.UseVisualStyleBackColor = true;
			this.btnRejectTtn.Click += new System.EventHandler(this.btnRejectTtn_Click);
			// 
			// btnSendAct1
			// 
			this.btnSendAct1.Name = "btnSendAct1";
			this.btnSendAct1.Size = new System.Drawing.Size(160, 23);
			this.btnSendAct1.Margin = new System.Windows.Forms.Padding(3);
			this.btnSendAct1.Text = "Отправить акт";
			this.btnSendAct1.UseVisualStyleBackColor = true;
			this.btnSendAct1.Click += new System.EventHandler(this.btnSendAct1_Click);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.tbComment);
			this.tabPage4.Controls.Add(this.label26);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Text = "Комментарий";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// label26
			// 
			this.label26.Name = "label26";
			this.label26.Dock = System.Windows.Forms.DockStyle.Top;
			this.label26.Text = "Комментарий к ТТН (сохраняется при выходе из поля)";
			this.label26.Size = new System.Drawing.Size(400, 18);
			// 
			// tbComment
			// 
			this.tbComment.Name = "tbComment";
			this.tbComment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbComment.MaxLength = 255;
			this.tbComment.Multiline = true;
			// 
			// splitContainerExtTTN
			// 
			this.splitContainerExtTTN.Panel1.Controls.Add(this.splitContainerSpec);
			this.splitContainerExtTTN.Panel2.Controls.Add(this.tableExtTtn);
			this.splitContainerExtTTN.Panel2.Controls.Add(this.panel6);
			this.splitContainerExtTTN.Panel2.Controls.Add(this.flowLayoutPanel4);
			this.splitContainerExtTTN.Name = "splitContainerExtTTN";
			this.splitContainerExtTTN.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerExtTTN.Size = new System.Drawing.Size(1000, 340);
			this.splitContainerExtTTN.SplitterDistance = 640;
			// 
			// tableExtTtn
			// 
			this.tableExtTtn.Name = "tableExtTtn";
			this.tableExtTtn.AllowUserToAddRows = false;
			this.tableExtTtn.AllowUserToDeleteRows = false;
			this.tableExtTtn.ReadOnly = true;
			this.tableExtTtn.RowHeadersWidth = 25;
			this.tableExtTtn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableExtTtn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableExtTtn.MultiSelect = false;
			this.tableExtTtn.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableExtTtn_RowsAdded);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.label27);
			this.panel6.Controls.Add(this.tbExtTtnNumber);
			this.panel6.Controls.Add(this.btnDelExtTtn);
			this.panel6.Controls.Add(this.btnExtLinkSpec);
			this.panel6.Controls.Add(this.btnExtUnlinkSpec);
			this.panel6.Controls.Add(this.btnExtNull);
			this.panel6.Name = "panel6";
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Size = new System.Drawing.Size(350, 58);
			// 
			// btnExtUnlinkSpec
			// 
			this.btnExtUnlinkSpec.Name = "btnExtUnlinkSpec";
			this.btnExtUnlinkSpec.Location = new System.Drawing.Point(106, 30);
			this.btnExtUnlinkSpec.Size = new System.Drawing.Size(105, 23);
			this.btnExtUnlinkSpec.Text = "Разорвать связь";
			this.btnExtUnlinkSpec.UseVisualStyleBackColor = true;
			this.btnExtUnlinkSpec.Click += new System.EventHandler(this.btnExtUnlinkSpec_Click);
			// 
			// btnExtLinkSpec
			// 
			this.btnExtLinkSpec.Name = "btnExtLinkSpec";
			this.btnExtLinkSpec.Location = new System.Drawing.Point(3, 30);
			this.btnExtLinkSpec.Size = new System.Drawing.Size(100, 23);
			this.btnExtLinkSpec.Text = "Связать строки";
			this.btnExtLinkSpec.UseVisualStyleBackColor = true;
			this.btnExtLinkSpec.Click += new System.EventHandler(this.btnExtLinkSpec_Click);
			// 
			// label27
			// 
			this.label27.Name = "label27";
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(3, 8);
			this.label27.Text = "Накладная УС №";
			// 
			// tbExtTtnNumber
			// 
			this.tbExtTtnNumber.Name = "tbExtTtnNumber";
			this.tbExtTtnNumber.Location = new System.Drawing.Point(100, 5);
			this.tbExtTtnNumber.ReadOnly = true;
			this.tbExtTtnNumber.Size = new System.Drawing.Size(110, 20);
			// 
			// btnDelExtTtn
			// 
			this.btnDelExtTtn.Name = "btnDelExtTtn";
			this.btnDelExtTtn.Location = new System.Drawing.Point(216, 3);
			this.btnDelExtTtn.Size = new System.Drawing.Size(110, 23);
			this.btnDelExtTtn.Text = "Удалить связь";
			this.btnDelExtTtn.UseVisualStyleBackColor = true;
			this.btnDelExtTtn.Click += new System.EventHandler(this.btnDelExtTtn_Click);
			// 
			// btnExtNull
			// 
			this.btnExtNull.Name = "btnExtNull";
			this.btnExtNull.Location = new System.Drawing.Point(214, 30);
			this.btnExtNull.Size = new System.Drawing.Size(112, 23);
			this.btnExtNull.Text = "Нет в накладной";
			this.btnExtNull.UseVisualStyleBackColor = true;
			this.btnExtNull.Click += new System.EventHandler(this.btnExtNull_Click);
			// 
			// label7
			// 
			this.label7.Name = "label7";
			this.label7.AutoSize = true;
			this.label7.Margin = new System.Windows.Forms.Padding(10, 6, 3, 0);
			this.label7.Text = "Сумма по документу";
			// 
			// tbTotalSumDoc
			// 
			this.tbTotalSumDoc.Name = "tbTotalSumDoc";
			this.tbTotalSumDoc.ReadOnly = true;
			this.tbTotalSumDoc.Size = new System.Drawing.Size(120, 20);
			// 
			// flowLayoutPanel4
			// 
			this.flowLayoutPanel4.Controls.Add(this.label28);
			this.flowLayoutPanel4.Controls.Add(this.tbSumExtTtn);
			this.flowLayoutPanel4.Name = "flowLayoutPanel4";
			this.flowLayoutPanel4.AutoSize = true;
			this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			// 
			// tbSumExtTtn
			// 
			this.tbSumExtTtn.Name = "tbSumExtTtn";
			this.tbSumExtTtn.ReadOnly = true;
			this.tbSumExtTtn.Size = new System.Drawing.Size(120, 20);
			// 
			// label28
			// 
			this.label28.Name = "label28";
			this.label28.AutoSize = true;
			this.label28.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.label28.Text = "Сумма по накладной УС";
			this.colTiketsId.HeaderText = "Ид";
			this.colTiketsId.Name = "colTiketsId";
			this.colTiketsId.Visible = false;
			this.colTiketsIdentity.HeaderText = "Идентификатор";
			this.colTiketsIdentity.Name = "colTiketsIdentity";
			this.colTiketsIdentity.Visible = false;
			this.colTiketsDate.HeaderText = "Дата";
			this.colTiketsDate.Name = "colTiketsDate";
			this.colTiketsDocId.HeaderText = "Документ";
			this.colTiketsDocId.Name = "colTiketsDocId";
			this.colTiketsTransportId.HeaderText = "Транспортный Ид";
			this.colTiketsTransportId.Name = "colTiketsTransportId";
			this.colTiketsRegId.HeaderText = "Рег. номер";
			this.colTiketsRegId.Name = "colTiketsRegId";
			this.colTiketsDocType.HeaderText = "Тип документа";
			this.colTiketsDocType.Name = "colTiketsDocType";
			this.colTiketsResultConclusion.HeaderText = "Принят";
			this.colTiketsResultConclusion.Name = "colTiketsResultConclusion";
			this.colTiketsComment.HeaderText = "Комментарий";
			this.colTiketsComment.Name = "colTiketsComment";
			this.colTiketsOperName.HeaderText = "Операция";
			this.colTiketsOperName.Name = "colTiketsOperName";
			this.colTiketsFName.HeaderText = "Файл";
			this.colTiketsFName.Name = "colTiketsFName";
			this.colActsId.HeaderText = "Ид";
			this.colActsId.Name = "colActsId";
			this.colActsId.Visible = false;
			this.colActsNumber.HeaderText = "Номер";
			this.colActsNumber.Name = "colActsNumber";
			this.colActsDate.HeaderText = "Дата";
			this.colActsDate.Name = "colActsDate";
			this.colActsIsAccepted.HeaderText = "Отказ";
			this.colActsIsAccepted.Name = "colActsIsAccepted";
			this.colActsNote.HeaderText = "Комментарий";
			this.colActsNote.Name = "colActsNote";
			this.colActsNote.Width = 250;
			this.colActsStatus.HeaderText = "Принят ЕГАИС";
			this.colActsStatus.Name = "colActsStatus";
			this.colActsFname.HeaderText = "Файл";
			this.colActsFname.Name = "colActsFname";
			this.colActsTransportId.HeaderText = "Транспортный Ид";
			this.colActsTransportId.Name = "colActsTransportId";
			// 
			// btnLinkExtTtn
			// 
			this.btnLinkExtTtn.Name = "btnLinkExtTtn";
			this.btnLinkExtTtn.Size = new System.Drawing.Size(160, 23);
			this.btnLinkExtTtn.Margin = new System.Windows.Forms.Padding(3);
			this.btnLinkExtTtn.Text = "Связать с накладной УС";
			this.btnLinkExtTtn.UseVisualStyleBackColor = true;
			this.btnLinkExtTtn.Click += new System.EventHandler(this.btnLinkExtTtn_Click);
			this.colMarkCode.HeaderText = "Марка";
			this.colMarkCode.Name = "colMarkCode";
			this.colMarkCode.Width = 250;
			this.colMarkCode.Width = 450;
			this.colMarkBoxNumber.HeaderText = "Коробка";
			this.colMarkBoxNumber.Name = "colMarkBoxNumber";
			this.colMarkScanned.HeaderText = "Отсканирована";
			this.colMarkScanned.Name = "colMarkScanned";
			this.colMarkIsTtn.HeaderText = "Из ТТН";
			this.colMarkIsTtn.Name = "colMarkIsTtn";
			// 
			// cbOwnership
			// 
			this.cbOwnership.Name = "cbOwnership";
			this.cbOwnership.AutoSize = true;
			this.cbOwnership.Text = "Переход права собственности";
			this.cbOwnership.UseVisualStyleBackColor = true;
			this.cbOwnership.CheckedChanged += new System.EventHandler(this.cbOwnership_CheckedChanged);
			// 
			// tabPageRoute
			// 
			this.tabPageRoute.Controls.Add(this.tableRoute);
			this.tabPageRoute.Controls.Add(this.flowLayoutPanel5);
			this.tabPageRoute.Name = "tabPageRoute";
			this.tabPageRoute.Text = "Транспортные накладные";
			this.tabPageRoute.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel5
			// 
			this.flowLayoutPanel5.Controls.Add(this.btnRouteCreate);
			this.flowLayoutPanel5.Controls.Add(this.btnEdit);
			this.flowLayoutPanel5.Controls.Add(this.btnRouteSend);
			this.flowLayoutPanel5.Controls.Add(this.btnRouteCancel);
			this.flowLayoutPanel5.Name = "flowLayoutPanel5";
			this.flowLayoutPanel5.AutoSize = true;
			this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// btnRouteCreate
			// 
			this.btnRouteCreate.Name = "btnRouteCreate";
			this.btnRouteCreate.AutoSize = true;
			this.btnRouteCreate.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnRouteCreate.Text = "Создать";
			this.btnRouteCreate.UseVisualStyleBackColor = true;
			this.btnRouteCreate.Click += new System.EventHandler(this.btnRouteCreate_Click);
			// 
			// btnRouteCancel
			// 
			this.btnRouteCancel.Name = "btnRouteCancel";
			this.btnRouteCancel.AutoSize = true;
			this.btnRouteCancel.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnRouteCancel.Text = "Отменить";
			this.btnRouteCancel.UseVisualStyleBackColor = true;
			this.btnRouteCancel.Click += new System.EventHandler(this.btnRouteCancel_Click);
			// 
			// tableRoute
			// 
			this.tableRoute.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colRouteId,
			this.colRouteNumber,
			this.colRouteDate,
			this.colRouteOwnership,
			this.colRouteRegId,
			this.colRouteParentRouteId,
			this.colRouteStatus,
			this.colRouteQuantity,
			this.colRouteTransportId,
			this.colRouteFName,
			this.colRouteError});
			this.tableRoute.Name = "tableRoute";
			this.tableRoute.AllowUserToAddRows = false;
			this.tableRoute.AllowUserToDeleteRows = false;
			this.tableRoute.AllowUserToOrderColumns = true;
			this.tableRoute.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableRoute.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableRoute.MultiSelect = true;
			this.tableRoute.RowHeadersWidth = 25;
			this.tableRoute.ReadOnly = true;
			this.tableRoute.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.tableRoute.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableRoute_CellContentClick);
			this.tableRoute.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableRoute_CellDoubleClick);
			// 
			// btnRouteSend
			// 
			this.btnRouteSend.Name = "btnRouteSend";
			this.btnRouteSend.AutoSize = true;
			this.btnRouteSend.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnRouteSend.Text = "Отправить";
			this.btnRouteSend.UseVisualStyleBackColor = true;
			this.btnRouteSend.Click += new System.EventHandler(this.btnRouteSend_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.AutoSize = true;
			this.btnEdit.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnEdit.Text = "Изменить";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			this.colRouteId.HeaderText = "Ид";
			this.colRouteId.Name = "colRouteId";
			this.colRouteId.Visible = false;
			this.colRouteNumber.HeaderText = "Номер";
			this.colRouteNumber.Name = "colRouteNumber";
			this.colRouteDate.HeaderText = "Дата";
			this.colRouteDate.Name = "colRouteDate";
			this.colRouteOwnership.HeaderText = "Переход собственности";
			this.colRouteOwnership.Name = "colRouteOwnership";
			this.colRouteOwnership.TrueValue = ((short)(1));
			this.colRouteOwnership.FalseValue = ((short)(0));
			this.colRouteRegId.HeaderText = "Рег. номер";
			this.colRouteRegId.Name = "colRouteRegId";
			this.colRouteParentRouteId.HeaderText = "Родительский маршрут";
			this.colRouteParentRouteId.Name = "colRouteParentRouteId";
			this.colRouteStatus.HeaderText = "Статус";
			this.colRouteStatus.Name = "colRouteStatus";
			this.colRouteQuantity.HeaderText = "Количество";
			this.colRouteQuantity.Name = "colRouteQuantity";
			this.colRouteTransportId.HeaderText = "Транспортный Ид";
			this.colRouteTransportId.Name = "colRouteTransportId";
			this.colRouteFName.HeaderText = "Файл";
			this.colRouteFName.Name = "colRouteFName";
			this.colRouteError.HeaderText = "Ошибка";
			this.colRouteError.Name = "colRouteError";
			this.colTtnId.HeaderText = "Ид";
			this.colTtnId.Name = "colTtnId";
			this.colTtnIdentity.HeaderText = "Идентификатор";
			this.colTtnIdentity.Name = "colTtnIdentity";
			this.colTtnNumber.HeaderText = "Номер";
			this.colTtnNumber.Name = "colTtnNumber";
			this.colTtnDate.HeaderText = "Дата";
			this.colTtnDate.Name = "colTtnDate";
			this.colTtnType.HeaderText = "Тип";
			this.colTtnType.Name = "colTtnType";
			this.colTtnUnitType.HeaderText = "Упаковка";
			this.colTtnUnitType.Name = "colTtnUnitType";
			this.colTtnShippingDate.HeaderText = "Дата отгрузки";
			this.colTtnShippingDate.Name = "colTtnShippingDate";
			this.colTtnShipperId.HeaderText = "Код отправителя";
			this.colTtnShipperId.Name = "colTtnShipperId";
			this.colTtnShipperId.Visible = false;
			this.colTtnShipper.HeaderText = "Отправитель";
			this.colTtnShipper.Name = "colTtnShipper";
			this.colTtnShipper.Width = 250;
			this.colTtnConsigneeId.HeaderText = "Код получателя";
			this.colTtnConsigneeId.Name = "colTtnConsigneeId";
			this.colTtnConsigneeId.Visible = false;
			this.colTtnConsignee.HeaderText = "Получатель";
			this.colTtnConsignee.Name = "colTtnConsignee";
			this.colTtnConsignee.Width = 250;
			this.colTtnTotalSum.HeaderText = "Сумма";
			this.colTtnTotalSum.Name = "colTtnTotalSum";
			this.colTtnBase.HeaderText = "Основание";
			this.colTtnBase.Name = "colTtnBase";
			this.colTtnNote.HeaderText = "Примечание";
			this.colTtnNote.Name = "colTtnNote";
			this.colTtnActNumber.HeaderText = "Номер акта";
			this.colTtnActNumber.Name = "colTtnActNumber";
			this.colTtnStatus.HeaderText = "Код статуса акта";
			this.colTtnStatus.Name = "colTtnStatus";
			this.colTtnStatus.Visible = false;
			this.colTtnStatusView.HeaderText = "Статус акта";
			this.colTtnStatusView.Name = "colTtnStatusView";
			this.colTtnDocType.HeaderText = "Код направления";
			this.colTtnDocType.Name = "colTtnDocType";
			this.colTtnDocType.Visible = false;
			this.colTtnStatusTtn.HeaderText = "Код статуса ТТН";
			this.colTtnStatusTtn.Name = "colTtnStatusTtn";
			this.colTtnStatusTtn.Visible = false;
			this.colTtnStatusTtnView.HeaderText = "Статус ТТН";
			this.colTtnStatusTtnView.Name = "colTtnStatusTtnView";
			this.colTtnDocTypeView.HeaderText = "Направление";
			this.colTtnDocTypeView.Name = "colTtnDocTypeView";
			this.colTtnInformBReg.HeaderText = "Рег. номер ТТН";
			this.colTtnInformBReg.Name = "colTtnInformBReg";
			this.colTtnTransportId.HeaderText = "Транспортный Ид";
			this.colTtnTransportId.Name = "colTtnTransportId";
			this.colTtnFName.HeaderText = "Файл";
			this.colTtnFName.Name = "colTtnFName";
			this.colTtnVarField1.HeaderText = "Поле 1";
			this.colTtnVarField1.Name = "colTtnVarField1";
			this.colTtnVarField1.Visible = false;
			this.colTtnVarField2.HeaderText = "Поле 2";
			this.colTtnVarField2.Name = "colTtnVarField2";
			this.colTtnVarField2.Visible = false;
			this.colTtnVarField3.HeaderText = "Поле 3";
			this.colTtnVarField3.Name = "colTtnVarField3";
			this.colTtnVarField3.Visible = false;
			this.colTtnXsdVersion.HeaderText = "Версия xsd";
			this.colTtnXsdVersion.Name = "colTtnXsdVersion";
			this.colTtnExtWI.HeaderText = "Накладная УС";
			this.colTtnExtWI.Name = "colTtnExtWI";
			this.colTtnIsMarkScan.HeaderText = "Помарочное сканирование";
			this.colTtnIsMarkScan.Name = "colTtnIsMarkScan";
			this.colTtnIsMarkScan.Visible = false;
			this.colTtnComment.HeaderText = "Комментарий";
			this.colTtnComment.Name = "colTtnComment";
			this.colTtnDateStatusChange.HeaderText = "Дата смены статуса";
			this.colTtnDateStatusChange.Name = "colTtnDateStatusChange";
			this.colTtnOwnership.HeaderText = "Переход собственности";
			this.colTtnOwnership.Name = "colTtnOwnership";
			this.colTtnOwnership.Visible = false;
			this.colTtnRouteId.HeaderText = "Маршрут";
			this.colTtnRouteId.Name = "colTtnRouteId";
			this.colTtnExtType.HeaderText = "Тип документа УС";
			this.colTtnExtType.Name = "colTtnExtType";
			this.colTtnExtType.Visible = false;
			this.ColTtnSpecId.HeaderText = "№";
			this.ColTtnSpecId.Name = "ColTtnSpecId";
			this.ColTtnSpecId.ReadOnly = true;
			this.ColTtnSpecAlcCode.HeaderText = "Алкокод";
			this.ColTtnSpecAlcCode.Name = "ColTtnSpecAlcCode";
			this.ColTtnSpecAlcCode.ReadOnly = true;
			this.ColTtnSpecName.HeaderText = "Наименование";
			this.ColTtnSpecName.Name = "ColTtnSpecName";
			this.ColTtnSpecName.Width = 250;
			this.ColTtnSpecName.ReadOnly = true;
			this.ColTtnSpecQuantityFact.HeaderText = "Кол-во факт";
			this.ColTtnSpecQuantityFact.Name = "ColTtnSpecQuantityFact";
			this.ColTtnSpecQuantityFact.ReadOnly = false;
			this.ColTtnSpecQuantity.HeaderText = "Кол-во по документу";
			this.ColTtnSpecQuantity.Name = "ColTtnSpecQuantity";
			this.ColTtnSpecQuantity.ReadOnly = true;
			this.ColTtnSpecPrice.HeaderText = "Цена";
			this.ColTtnSpecPrice.Name = "ColTtnSpecPrice";
			this.ColTtnSpecPrice.ReadOnly = false;
			this.ColTtnSpecCapacity.HeaderText = "Ёмкость";
			this.ColTtnSpecCapacity.Name = "ColTtnSpecCapacity";
			this.ColTtnSpecCapacity.ReadOnly = true;
			this.ColTtnSpecProductVCode.HeaderText = "Код вида";
			this.ColTtnSpecProductVCode.Name = "ColTtnSpecProductVCode";
			this.ColTtnSpecProductVCode.ReadOnly = true;
			this.ColTtnSpecBottlingDate.HeaderText = "Дата розлива";
			this.ColTtnSpecBottlingDate.Name = "ColTtnSpecBottlingDate";
			this.ColTtnSpecBottlingDate.ReadOnly = true;
			this.ColTtnSpecPackId.HeaderText = "Упаковка";
			this.ColTtnSpecPackId.Name = "ColTtnSpecPackId";
			this.ColTtnSpecPackId.ReadOnly = false;
			this.ColTtnSpecParty.HeaderText = "Партия";
			this.ColTtnSpecParty.Name = "ColTtnSpecParty";
			this.ColTtnSpecParty.ReadOnly = false;
			this.ColTtnSpecARegId.HeaderText = "Справка А (РФУ1)";
			this.ColTtnSpecARegId.Name = "ColTtnSpecARegId";
			this.ColTtnSpecARegId.ReadOnly = false;
			this.ColTtnSpecBRegId.HeaderText = "Справка Б (РФУ2)";
			this.ColTtnSpecBRegId.Name = "ColTtnSpecBRegId";
			this.ColTtnSpecBRegId.ReadOnly = false;
			this.ColTtnSpecInformBRegId.HeaderText = "РФУ2 регистрации";
			this.ColTtnSpecInformBRegId.Name = "ColTtnSpecInformBRegId";
			this.ColTtnSpecInformBRegId.ReadOnly = true;
			this.colTtnSpecChoiseForm2.HeaderText = "Выбор справки";
			this.colTtnSpecChoiseForm2.Name = "colTtnSpecChoiseForm2";
			this.colTtnSpecChoiseForm2.ReadOnly = true;
			this.ColTtnSpecProducer.HeaderText = "Производитель";
			this.ColTtnSpecProducer.Name = "ColTtnSpecProducer";
			this.ColTtnSpecProducer.ReadOnly = true;
			this.ColTtnSpecProducerId.HeaderText = "Код производителя";
			this.ColTtnSpecProducerId.Name = "ColTtnSpecProducerId";
			this.ColTtnSpecProducerId.Visible = false;
			this.ColTtnSpecProducerId.ReadOnly = true;
			this.ColTtnSpecProducerInnKpp.HeaderText = "ИНН/КПП производителя";
			this.ColTtnSpecProducerInnKpp.Name = "ColTtnSpecProducerInnKpp";
			this.ColTtnSpecProducerInnKpp.ReadOnly = true;
			this.ColTtnSpecImpoter.HeaderText = "Импортёр";
			this.ColTtnSpecImpoter.Name = "ColTtnSpecImpoter";
			this.ColTtnSpecImpoter.ReadOnly = true;
			this.ColTtnSpecImpId.HeaderText = "Код импортёра";
			this.ColTtnSpecImpId.Name = "ColTtnSpecImpId";
			this.ColTtnSpecImpId.Visible = false;
			this.ColTtnSpecImpId.ReadOnly = true;
			this.ColTtnSpecImpInnKpp.HeaderText = "ИНН/КПП импортёра";
			this.ColTtnSpecImpInnKpp.Name = "ColTtnSpecImpInnKpp";
			this.ColTtnSpecImpInnKpp.ReadOnly = true;
			this.colTtnSpecFromF1ImpId.HeaderText = "Код импортёра РФУ1";
			this.colTtnSpecFromF1ImpId.Name = "colTtnSpecFromF1ImpId";
			this.colTtnSpecFromF1ImpId.Visible = false;
			this.colTtnSpecFromF1ImpId.ReadOnly = true;
			this.colTtnSpecFromF1Imp.HeaderText = "Импортёр РФУ1";
			this.colTtnSpecFromF1Imp.Name = "colTtnSpecFromF1Imp";
			this.colTtnSpecFromF1Imp.ReadOnly = true;
			this.colTtnSpecFromF1ImpInnKpp.HeaderText = "ИНН/КПП импортёра РФУ1";
			this.colTtnSpecFromF1ImpInnKpp.Name = "colTtnSpecFromF1ImpInnKpp";
			this.colTtnSpecFromF1ImpInnKpp.ReadOnly = true;
			this.ColTtnSpecSum.HeaderText = "Сумма";
			this.ColTtnSpecSum.Name = "ColTtnSpecSum";
			this.ColTtnSpecSum.ReadOnly = true;
			this.ColTtnSpecArticle.HeaderText = "Артикул";
			this.ColTtnSpecArticle.Name = "ColTtnSpecArticle";
			this.ColTtnSpecArticle.ReadOnly = false;
			this.ColTtnSpecArticleBtn.HeaderText = "Выбор артикула";
			this.ColTtnSpecArticleBtn.Name = "ColTtnSpecArticleBtn";
			this.ColTtnSpecArticleBtn.ReadOnly = true;
			this.colTTNSpecHistoryF2.HeaderText = "История РФУ2";
			this.colTTNSpecHistoryF2.Name = "colTTNSpecHistoryF2";
			this.colTTNSpecHistoryF2.ReadOnly = true;
			this.colTtnSpecLinkArticle.HeaderText = "Связать артикул";
			this.colTtnSpecLinkArticle.Name = "colTtnSpecLinkArticle";
			this.colTtnSpecLinkArticle.ReadOnly = true;
			this.colTtnSpecExtTtnItem.HeaderText = "Строка УС";
			this.colTtnSpecExtTtnItem.Name = "colTtnSpecExtTtnItem";
			this.colTtnSpecExtTtnItem.ReadOnly = true;
			this.colTTNSpecWBSenderNum.HeaderText = "ТТН поставщика";
			this.colTTNSpecWBSenderNum.Name = "colTTNSpecWBSenderNum";
			this.colTTNSpecWBSenderNum.ReadOnly = true;
			this.colTTNSpecProducerAddress.HeaderText = "Адрес импортёра РФУ1";
			this.colTTNSpecProducerAddress.Name = "colTTNSpecProducerAddress";
			this.colTTNSpecProducerAddress.ReadOnly = true;
			this.colTtnSpecAlcExpDay.HeaderText = "Срок годности, дней";
			this.colTtnSpecAlcExpDay.Name = "colTtnSpecAlcExpDay";
			this.colTtnSpecAlcExpDay.Visible = false;
			this.colTtnSpecAlcExpDay.ReadOnly = true;
			this.colTtnSpecRestQuan.HeaderText = "Остаток";
			this.colTtnSpecRestQuan.Name = "colTtnSpecRestQuan";
			this.colTtnSpecRestQuan.ReadOnly = true;
			// 
			// label29
			// 
			this.label29.Name = "label29";
			this.label29.AutoSize = true;
			this.label29.Margin = new System.Windows.Forms.Padding(10, 8, 3, 0);
			this.label29.Text = "Найти марку";
			// 
			// tbFindMark
			// 
			this.tbFindMark.Name = "tbFindMark";
			this.tbFindMark.Size = new System.Drawing.Size(330, 20);
			this.tbFindMark.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.tbFindMark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFindMark_KeyDown);
			// 
			// btnFindMark
			// 
			this.btnFindMark.Name = "btnFindMark";
			this.btnFindMark.AutoSize = true;
			this.btnFindMark.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnFindMark.Text = "Найти";
			this.btnFindMark.UseVisualStyleBackColor = true;
			this.btnFindMark.Click += new System.EventHandler(this.btnFindMark_Click);
			// 
			// PanelTtn
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControlMain);
			this.Name = "PanelTtn";
			this.Size = new System.Drawing.Size(1024, 640);
			((System.ComponentModel.ISupportInitialize)(this.tableTTN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableTTNSpec)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableWayBillTikets)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableWayBillActs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableRequestRepealWB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableMarks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableExtTtn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableRoute)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.flowLayoutPanel5.ResumeLayout(false);
			this.flowLayoutPanel5.PerformLayout();
			this.tabPageRoute.ResumeLayout(false);
			this.tabPageRoute.PerformLayout();
			this.flowLayoutPanel4.ResumeLayout(false);
			this.flowLayoutPanel4.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.splitContainerExtTTN.Panel1.ResumeLayout(false);
			this.splitContainerExtTTN.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerExtTTN)).EndInit();
			this.splitContainerExtTTN.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.panelWIMark.ResumeLayout(false);
			this.panelWIMark.PerformLayout();
			this.panelMarkBtn.ResumeLayout(false);
			this.panelMarkBtn.PerformLayout();
			this.splitContainerSpec.Panel1.ResumeLayout(false);
			this.splitContainerSpec.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerSpec)).EndInit();
			this.splitContainerSpec.ResumeLayout(false);
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tabPageCardProperty.ResumeLayout(false);
			this.tabPageCardProperty.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.tabPageActs.ResumeLayout(false);
			this.tabPageActs.PerformLayout();
			this.tabPageTikets.ResumeLayout(false);
			this.tabPageTikets.PerformLayout();
			this.tabControlBottom.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tabPageShipper.ResumeLayout(false);
			this.tabPageShipper.PerformLayout();
			this.tabPageConsignee.ResumeLayout(false);
			this.tabPageConsignee.PerformLayout();
			this.panelButtonsAddDel.ResumeLayout(false);
			this.panelButtonsAddDel.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tabPageTransport.ResumeLayout(false);
			this.tabPageTransport.PerformLayout();
			this.tabPageMain.ResumeLayout(false);
			this.tabPageMain.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.flowLayoutPanel3.ResumeLayout(false);
			this.flowLayoutPanel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabControlMain.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
