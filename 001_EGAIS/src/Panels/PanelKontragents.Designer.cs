namespace EGAIS.Panels
{
    partial class PanelKontragents
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tableContragent = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMIHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableClientAddress = new System.Windows.Forms.DataGridView();
            this.colAddId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddCountry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddRegionCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddPlace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddStreet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddHome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddBuild = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddLiter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnDelAddress = new System.Windows.Forms.Button();
            this.btnAddAddress = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tbFilterKontragent = new System.Windows.Forms.TextBox();
            this.groupBoxQueryParams = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbXsd2 = new System.Windows.Forms.RadioButton();
            this.rbXsd1 = new System.Windows.Forms.RadioButton();
            this.btnQueryNotActual = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.cbQueryType = new System.Windows.Forms.ComboBox();
            this.btnQueryInn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbInn = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.colKontrId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentINN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentKPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentFullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentCountry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentRegionCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentIsProducers = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colKontragentIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentPlace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentStreet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentHouse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentBuilding = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentLiter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentActual = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colClientVersionWb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentOgrn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentContract = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentPost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentFio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentLicense = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKontragentIsLicense = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVersionWb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLicDateStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLicDateEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLicWho = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTypeOfActivityLic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableContragent)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableClientAddress)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBoxQueryParams.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(939, 436);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Контрагенты";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tableContragent);
            this.panel5.Controls.Add(this.panel2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 41);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(933, 392);
            this.panel5.TabIndex = 3;
            // 
            // tableContragent
            // 
            this.tableContragent.AllowUserToAddRows = false;
            this.tableContragent.AllowUserToDeleteRows = false;
            this.tableContragent.AllowUserToOrderColumns = true;
            this.tableContragent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableContragent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKontrId,
            this.colKontragentRegId,
            this.colKontragentINN,
            this.colKontragentKPP,
            this.colKontragentFullName,
            this.colKontragentShortName,
            this.colKontragentState,
            this.colKontragentCountry,
            this.colKontragentRegionCode,
            this.colKontragentDescription,
            this.colKontragentIsProducers,
            this.colKontragentIndex,
            this.colKontragentArea,
            this.colKontragentCity,
            this.colKontragentPlace,
            this.colKontragentStreet,
            this.colKontragentHouse,
            this.colKontragentBuilding,
            this.colKontragentLiter,
            this.colKontragentActual,
            this.colClientVersionWb,
            this.colKontragentOgrn,
            this.colKontragentContract,
            this.colKontragentPost,
            this.colKontragentFio,
            this.colKontragentLicense,
            this.colKontragentIsLicense,
            this.colVersionWb,
            this.colLicDateStart,
            this.colLicDateEnd,
            this.colLicWho,
            this.colAddress,
            this.colTypeOfActivityLic});
            this.tableContragent.ContextMenuStrip = this.contextMenuStrip1;
            this.tableContragent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableContragent.Location = new System.Drawing.Point(0, 0);
            this.tableContragent.Name = "tableContragent";
            this.tableContragent.RowHeadersWidth = 25;
            this.tableContragent.Size = new System.Drawing.Size(933, 250);
            this.tableContragent.TabIndex = 1;
            this.tableContragent.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableContragent_CellDoubleClick);
            this.tableContragent.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.tableContragent_CellValidating);
            this.tableContragent.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableContragent_CellValueChanged);
            this.tableContragent.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableContragent_RowsAdded);
            this.tableContragent.SelectionChanged += new System.EventHandler(this.tableContragent_SelectionChanged);
            this.tableContragent.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.tableContragent_SortCompare);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMIHistory});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(257, 26);
            // 
            // contextMIHistory
            // 
            this.contextMIHistory.Name = "contextMIHistory";
            this.contextMIHistory.Size = new System.Drawing.Size(256, 22);
            this.contextMIHistory.Text = "История изменения контрагенов";
            this.contextMIHistory.Click += new System.EventHandler(this.contextMIHistory_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableClientAddress);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 250);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(933, 142);
            this.panel2.TabIndex = 3;
            // 
            // tableClientAddress
            // 
            this.tableClientAddress.AllowUserToAddRows = false;
            this.tableClientAddress.AllowUserToDeleteRows = false;
            this.tableClientAddress.AllowUserToOrderColumns = true;
            this.tableClientAddress.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableClientAddress.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAddId,
            this.colAddCountry,
            this.colAddRegionCode,
            this.colAddDescription,
            this.colAddIndex,
            this.colAddArea,
            this.colAddCity,
            this.colAddPlace,
            this.colAddStreet,
            this.colAddHome,
            this.colAddBuild,
            this.colAddLiter});
            this.tableClientAddress.ContextMenuStrip = this.contextMenuStrip1;
            this.tableClientAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableClientAddress.Location = new System.Drawing.Point(0, 0);
            this.tableClientAddress.Name = "tableClientAddress";
            this.tableClientAddress.RowHeadersWidth = 25;
            this.tableClientAddress.Size = new System.Drawing.Size(846, 142);
            this.tableClientAddress.TabIndex = 2;
            // 
            // colAddId
            // 
            this.colAddId.HeaderText = "colAddId";
            this.colAddId.Name = "colAddId";
            this.colAddId.Visible = false;
            // 
            // colAddCountry
            // 
            this.colAddCountry.HeaderText = "Код страны";
            this.colAddCountry.Name = "colAddCountry";
            this.colAddCountry.ReadOnly = true;
            // 
            // colAddRegionCode
            // 
            this.colAddRegionCode.HeaderText = "Код региона";
            this.colAddRegionCode.Name = "colAddRegionCode";
            this.colAddRegionCode.ReadOnly = true;
            // 
            // colAddDescription
            // 
            this.colAddDescription.HeaderText = "Описание";
            this.colAddDescription.Name = "colAddDescription";
            this.colAddDescription.ReadOnly = true;
            this.colAddDescription.Width = 200;
            // 
            // colAddIndex
            // 
            this.colAddIndex.HeaderText = "Индекс";
            this.colAddIndex.Name = "colAddIndex";
            this.colAddIndex.ReadOnly = true;
            this.colAddIndex.Width = 49;
            // 
            // colAddArea
            // 
            this.colAddArea.HeaderText = "Область";
            this.colAddArea.Name = "colAddArea";
            this.colAddArea.ReadOnly = true;
            this.colAddArea.Width = 50;
            // 
            // colAddCity
            // 
            this.colAddCity.HeaderText = "Город";
            this.colAddCity.Name = "colAddCity";
            this.colAddCity.ReadOnly = true;
            this.colAddCity.Width = 49;
            // 
            // colAddPlace
            // 
            this.colAddPlace.HeaderText = "Place";
            this.colAddPlace.Name = "colAddPlace";
            this.colAddPlace.ReadOnly = true;
            this.colAddPlace.Visible = false;
            // 
            // colAddStreet
            // 
            this.colAddStreet.HeaderText = "Улица";
            this.colAddStreet.Name = "colAddStreet";
            this.colAddStreet.ReadOnly = true;
            this.colAddStreet.Width = 50;
            // 
            // colAddHome
            // 
            this.colAddHome.HeaderText = "Дом";
            this.colAddHome.Name = "colAddHome";
            this.colAddHome.ReadOnly = true;
            this.colAddHome.Width = 49;
            // 
            // colAddBuild
            // 
            this.colAddBuild.HeaderText = "Строение";
            this.colAddBuild.Name = "colAddBuild";
            this.colAddBuild.ReadOnly = true;
            this.colAddBuild.Width = 50;
            // 
            // colAddLiter
            // 
            this.colAddLiter.HeaderText = "Литер";
            this.colAddLiter.Name = "colAddLiter";
            this.colAddLiter.ReadOnly = true;
            this.colAddLiter.Width = 49;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnDelAddress);
            this.panel3.Controls.Add(this.btnAddAddress);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(846, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(87, 142);
            this.panel3.TabIndex = 3;
            // 
            // btnDelAddress
            // 
            this.btnDelAddress.Location = new System.Drawing.Point(6, 35);
            this.btnDelAddress.Name = "btnDelAddress";
            this.btnDelAddress.Size = new System.Drawing.Size(75, 23);
            this.btnDelAddress.TabIndex = 1;
            this.btnDelAddress.Text = "Удалить";
            this.btnDelAddress.UseVisualStyleBackColor = true;
            this.btnDelAddress.Click += new System.EventHandler(this.btnDelAddress_Click);
            // 
            // btnAddAddress
            // 
            this.btnAddAddress.Location = new System.Drawing.Point(6, 6);
            this.btnAddAddress.Name = "btnAddAddress";
            this.btnAddAddress.Size = new System.Drawing.Size(75, 23);
            this.btnAddAddress.TabIndex = 0;
            this.btnAddAddress.Text = "Добавить";
            this.btnAddAddress.UseVisualStyleBackColor = true;
            this.btnAddAddress.Click += new System.EventHandler(this.btnAddAddress_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tbFilterKontragent);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 16);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(933, 25);
            this.panel4.TabIndex = 2;
            // 
            // tbFilterKontragent
            // 
            this.tbFilterKontragent.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbFilterKontragent.Location = new System.Drawing.Point(0, 0);
            this.tbFilterKontragent.Name = "tbFilterKontragent";
            this.tbFilterKontragent.Size = new System.Drawing.Size(933, 20);
            this.tbFilterKontragent.TabIndex = 1;
            this.tbFilterKontragent.TextChanged += new System.EventHandler(this.tbFilterKontragent_TextChanged);
            // 
            // groupBoxQueryParams
            // 
            this.groupBoxQueryParams.Controls.Add(this.groupBox3);
            this.groupBoxQueryParams.Controls.Add(this.btnQueryNotActual);
            this.groupBoxQueryParams.Controls.Add(this.btnDel);
            this.groupBoxQueryParams.Controls.Add(this.btnRefresh);
            this.groupBoxQueryParams.Controls.Add(this.cbQueryType);
            this.groupBoxQueryParams.Controls.Add(this.btnQueryInn);
            this.groupBoxQueryParams.Controls.Add(this.label1);
            this.groupBoxQueryParams.Controls.Add(this.tbInn);
            this.groupBoxQueryParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxQueryParams.Location = new System.Drawing.Point(0, 0);
            this.groupBoxQueryParams.Name = "groupBoxQueryParams";
            this.groupBoxQueryParams.Size = new System.Drawing.Size(939, 60);
            this.groupBoxQueryParams.TabIndex = 3;
            this.groupBoxQueryParams.TabStop = false;
            this.groupBoxQueryParams.Text = "Контрагента/список алк. продукции";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbXsd2);
            this.groupBox3.Controls.Add(this.rbXsd1);
            this.groupBox3.Location = new System.Drawing.Point(795, 17);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(205, 40);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Версия запроса(xsd)";
            this.groupBox3.Visible = false;
            // 
            // rbXsd2
            // 
            this.rbXsd2.AutoSize = true;
            this.rbXsd2.Location = new System.Drawing.Point(110, 19);
            this.rbXsd2.Name = "rbXsd2";
            this.rbXsd2.Size = new System.Drawing.Size(71, 17);
            this.rbXsd2.TabIndex = 1;
            this.rbXsd2.TabStop = true;
            this.rbXsd2.Text = "Версия 2";
            this.rbXsd2.UseVisualStyleBackColor = true;
            // 
            // rbXsd1
            // 
            this.rbXsd1.AutoSize = true;
            this.rbXsd1.Checked = true;
            this.rbXsd1.Location = new System.Drawing.Point(6, 19);
            this.rbXsd1.Name = "rbXsd1";
            this.rbXsd1.Size = new System.Drawing.Size(71, 17);
            this.rbXsd1.TabIndex = 0;
            this.rbXsd1.TabStop = true;
            this.rbXsd1.Text = "Версия 1";
            this.rbXsd1.UseVisualStyleBackColor = true;
            // 
            // btnQueryNotActual
            // 
            this.btnQueryNotActual.Location = new System.Drawing.Point(670, 17);
            this.btnQueryNotActual.Name = "btnQueryNotActual";
            this.btnQueryNotActual.Size = new System.Drawing.Size(119, 23);
            this.btnQueryNotActual.TabIndex = 9;
            this.btnQueryNotActual.Text = "Запрос выделенных";
            this.toolTip1.SetToolTip(this.btnQueryNotActual, "Отправляет");
            this.btnQueryNotActual.UseVisualStyleBackColor = true;
            this.btnQueryNotActual.Click += new System.EventHandler(this.btnQueryNotActual_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(589, 17);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 8;
            this.btnDel.Text = "Удалить";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(478, 17);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(105, 23);
            this.btnRefresh.TabIndex = 7;
            this.btnRefresh.Text = "Перечитать";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cbQueryType
            // 
            this.cbQueryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQueryType.FormattingEnabled = true;
            this.cbQueryType.Items.AddRange(new object[] {
            "Контрагент по ИНН",
            "Контрагент по ФСРАРИД"});
            this.cbQueryType.Location = new System.Drawing.Point(173, 19);
            this.cbQueryType.Name = "cbQueryType";
            this.cbQueryType.Size = new System.Drawing.Size(175, 21);
            this.cbQueryType.TabIndex = 6;
            // 
            // btnQueryInn
            // 
            this.btnQueryInn.Location = new System.Drawing.Point(354, 17);
            this.btnQueryInn.Name = "btnQueryInn";
            this.btnQueryInn.Size = new System.Drawing.Size(118, 23);
            this.btnQueryInn.TabIndex = 5;
            this.btnQueryInn.Text = "Отправить запрос";
            this.btnQueryInn.UseVisualStyleBackColor = true;
            this.btnQueryInn.Click += new System.EventHandler(this.btnQueryInn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Запрос";
            // 
            // tbInn
            // 
            this.tbInn.Location = new System.Drawing.Point(56, 19);
            this.tbInn.Name = "tbInn";
            this.tbInn.Size = new System.Drawing.Size(111, 20);
            this.tbInn.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(939, 436);
            this.panel1.TabIndex = 4;
            // 
            // colKontrId
            // 
            this.colKontrId.HeaderText = "id";
            this.colKontrId.Name = "colKontrId";
            this.colKontrId.Visible = false;
            // 
            // colKontragentRegId
            // 
            this.colKontragentRegId.HeaderText = "Ид";
            this.colKontragentRegId.Name = "colKontragentRegId";
            this.colKontragentRegId.ReadOnly = true;
            // 
            // colKontragentINN
            // 
            this.colKontragentINN.HeaderText = "ИНН";
            this.colKontragentINN.Name = "colKontragentINN";
            this.colKontragentINN.ReadOnly = true;
            // 
            // colKontragentKPP
            // 
            this.colKontragentKPP.HeaderText = "КПП";
            this.colKontragentKPP.Name = "colKontragentKPP";
            this.colKontragentKPP.ReadOnly = true;
            // 
            // colKontragentFullName
            // 
            this.colKontragentFullName.HeaderText = "Полное наименование";
            this.colKontragentFullName.Name = "colKontragentFullName";
            this.colKontragentFullName.ReadOnly = true;
            // 
            // colKontragentShortName
            // 
            this.colKontragentShortName.HeaderText = "Наименование";
            this.colKontragentShortName.Name = "colKontragentShortName";
            this.colKontragentShortName.ReadOnly = true;
            // 
            // colKontragentState
            // 
            this.colKontragentState.HeaderText = "Статус";
            this.colKontragentState.Name = "colKontragentState";
            this.colKontragentState.ReadOnly = true;
            // 
            // colKontragentCountry
            // 
            this.colKontragentCountry.HeaderText = "Код страны";
            this.colKontragentCountry.Name = "colKontragentCountry";
            this.colKontragentCountry.ReadOnly = true;
            // 
            // colKontragentRegionCode
            // 
            this.colKontragentRegionCode.HeaderText = "Код региона";
            this.colKontragentRegionCode.Name = "colKontragentRegionCode";
            this.colKontragentRegionCode.ReadOnly = true;
            // 
            // colKontragentDescription
            // 
            this.colKontragentDescription.HeaderText = "Описание";
            this.colKontragentDescription.Name = "colKontragentDescription";
            this.colKontragentDescription.ReadOnly = true;
            // 
            // colKontragentIsProducers
            // 
            this.colKontragentIsProducers.HeaderText = "Производитель";
            this.colKontragentIsProducers.Name = "colKontragentIsProducers";
            this.colKontragentIsProducers.ReadOnly = true;
            this.colKontragentIsProducers.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colKontragentIsProducers.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colKontragentIndex
            // 
            this.colKontragentIndex.HeaderText = "Индекс";
            this.colKontragentIndex.Name = "colKontragentIndex";
            this.colKontragentIndex.ReadOnly = true;
            // 
            // colKontragentArea
            // 
            this.colKontragentArea.HeaderText = "Область";
            this.colKontragentArea.Name = "colKontragentArea";
            this.colKontragentArea.ReadOnly = true;
            // 
            // colKontragentCity
            // 
            this.colKontragentCity.HeaderText = "Город";
            this.colKontragentCity.Name = "colKontragentCity";
            this.colKontragentCity.ReadOnly = true;
            // 
            // colKontragentPlace
            // 
            this.colKontragentPlace.HeaderText = "Place";
            this.colKontragentPlace.Name = "colKontragentPlace";
            this.colKontragentPlace.ReadOnly = true;
            this.colKontragentPlace.Visible = false;
            // 
            // colKontragentStreet
            // 
            this.colKontragentStreet.HeaderText = "Улица";
            this.colKontragentStreet.Name = "colKontragentStreet";
            this.colKontragentStreet.ReadOnly = true;
            // 
            // colKontragentHouse
            // 
            this.colKontragentHouse.HeaderText = "Дом";
            this.colKontragentHouse.Name = "colKontragentHouse";
            this.colKontragentHouse.ReadOnly = true;
            // 
            // colKontragentBuilding
            // 
            this.colKontragentBuilding.HeaderText = "Строение";
            this.colKontragentBuilding.Name = "colKontragentBuilding";
            this.colKontragentBuilding.ReadOnly = true;
            // 
            // colKontragentLiter
            // 
            this.colKontragentLiter.HeaderText = "Литер";
            this.colKontragentLiter.Name = "colKontragentLiter";
            this.colKontragentLiter.ReadOnly = true;
            // 
            // colKontragentActual
            // 
            this.colKontragentActual.HeaderText = "colKontragentActual";
            this.colKontragentActual.Name = "colKontragentActual";
            this.colKontragentActual.ReadOnly = true;
            this.colKontragentActual.Visible = false;
            // 
            // colClientVersionWb
            // 
            this.colClientVersionWb.HeaderText = "Версия схемы ТТН";
            this.colClientVersionWb.Name = "colClientVersionWb";
            this.colClientVersionWb.ReadOnly = true;
            // 
            // colKontragentOgrn
            // 
            this.colKontragentOgrn.HeaderText = "ОГРН";
            this.colKontragentOgrn.Name = "colKontragentOgrn";
            // 
            // colKontragentContract
            // 
            this.colKontragentContract.HeaderText = "Договор";
            this.colKontragentContract.Name = "colKontragentContract";
            // 
            // colKontragentPost
            // 
            this.colKontragentPost.HeaderText = "Должность";
            this.colKontragentPost.Name = "colKontragentPost";
            // 
            // colKontragentFio
            // 
            this.colKontragentFio.HeaderText = "ФИО";
            this.colKontragentFio.Name = "colKontragentFio";
            // 
            // colKontragentLicense
            // 
            this.colKontragentLicense.HeaderText = "Серия и номер лицензии";
            this.colKontragentLicense.Name = "colKontragentLicense";
            // 
            // colKontragentIsLicense
            // 
            this.colKontragentIsLicense.HeaderText = "Наличие лицензии";
            this.colKontragentIsLicense.Name = "colKontragentIsLicense";
            // 
            // colVersionWb
            // 
            this.colVersionWb.HeaderText = "Версия XSD";
            this.colVersionWb.Name = "colVersionWb";
            this.colVersionWb.ReadOnly = true;
            // 
            // colLicDateStart
            // 
            dataGridViewCellStyle1.Format = "dd.MM.yyyy";
            this.colLicDateStart.DefaultCellStyle = dataGridViewCellStyle1;
            this.colLicDateStart.HeaderText = "Дата выдачи лицензии";
            this.colLicDateStart.Name = "colLicDateStart";
            // 
            // colLicDateEnd
            // 
            dataGridViewCellStyle2.Format = "dd.MM.yyyy";
            this.colLicDateEnd.DefaultCellStyle = dataGridViewCellStyle2;
            this.colLicDateEnd.HeaderText = "Дата окончания лицензии";
            this.colLicDateEnd.Name = "colLicDateEnd";
            // 
            // colLicWho
            // 
            this.colLicWho.HeaderText = "Кем выдана лицензия";
            this.colLicWho.Name = "colLicWho";
            // 
            // colAddress
            // 
            this.colAddress.HeaderText = "Адрес";
            this.colAddress.Name = "colAddress";
            // 
            // colTypeOfActivityLic
            // 
            this.colTypeOfActivityLic.HeaderText = "Вид деятельности, указанный в лицензии";
            this.colTypeOfActivityLic.Name = "colTypeOfActivityLic";
            // 
            // PanelKontragents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBoxQueryParams);
            this.Name = "PanelKontragents";
            this.Size = new System.Drawing.Size(939, 496);
            this.groupBox1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableContragent)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableClientAddress)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBoxQueryParams.ResumeLayout(false);
            this.groupBoxQueryParams.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripItem[] MenuItems;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBoxQueryParams;
        private System.Windows.Forms.ComboBox cbQueryType;
        private System.Windows.Forms.Button btnQueryInn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbInn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox tbFilterKontragent;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnQueryNotActual;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Collections.Generic.Dictionary<talveRia.Enums.EnumFilter, string> filter = new System.Collections.Generic.Dictionary<talveRia.Enums.EnumFilter, string>();
        private System.Windows.Forms.DataGridView tableContragent;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem contextMIHistory;
        private System.Windows.Forms.DataGridView tableClientAddress;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbXsd2;
        private System.Windows.Forms.RadioButton rbXsd1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnDelAddress;
        private System.Windows.Forms.Button btnAddAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddCountry;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddRegionCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddCity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddPlace;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddStreet;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddHome;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddBuild;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddLiter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontrId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentRegId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentINN;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentKPP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentFullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentCountry;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentRegionCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentDescription;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colKontragentIsProducers;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentCity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentPlace;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentStreet;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentHouse;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentBuilding;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentLiter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentActual;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClientVersionWb;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentOgrn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentContract;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentPost;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentFio;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentLicense;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKontragentIsLicense;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVersionWb;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLicDateStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLicDateEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLicWho;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTypeOfActivityLic;
    }
}
