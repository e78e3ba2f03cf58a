namespace EGAIS.Dialog {
	partial class DEditUtm {
		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Код, автоматически созданный конструктором форм Windows

		/// <summary>
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.cbAutoQueryFormAB = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbUTMDelete = new System.Windows.Forms.CheckBox();
			this.cbQueryUtm = new System.Windows.Forms.CheckBox();
			this.numericUpPeriodQuery = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbAddressUtm = new System.Windows.Forms.TextBox();
			this.tbFsrarId = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tbComment = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.numericNumber = new System.Windows.Forms.NumericUpDown();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.cbActShopDefRealiz = new System.Windows.Forms.CheckBox();
			this.cbCheckPriceWriteShopRealiz = new System.Windows.Forms.CheckBox();
			this.cbIsActXsd4 = new System.Windows.Forms.CheckBox();
			this.numericDelRestsByDay = new System.Windows.Forms.NumericUpDown();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.cbHoreca = new System.Windows.Forms.CheckBox();
			this.cbGroup = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.btnTest = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.cbRunExtFuncSetLabel = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cbConnectionType = new System.Windows.Forms.ComboBox();
			this.btnTestConnect = new System.Windows.Forms.Button();
			this.tbExternalDb = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cbDenySendActOffQuantityMoreGood = new System.Windows.Forms.CheckBox();
			this.cbDenyAddDoubleAMToActOff = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.numericLimTimeTo = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.numericLimTimeFrom = new System.Windows.Forms.NumericUpDown();
			this.cbLimTimeCheck = new System.Windows.Forms.CheckBox();
			this.cbDenySendCheckDate = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.cbCheckBottlingDate = new System.Windows.Forms.CheckBox();
			this.cbCheckProductVCode = new System.Windows.Forms.CheckBox();
			this.cbDenySendOldTTN = new System.Windows.Forms.CheckBox();
			this.cbLinkToExtTtn = new System.Windows.Forms.CheckBox();
			this.cbIsMarkScan = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tabPageSched = new System.Windows.Forms.TabPage();
			this.tableSchedule = new EGAIS.Utils.GfDataGridView();
			this.colSchedTypeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSchedType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSchedPeriodDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSchedPerioName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSchedFromTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSchedToTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSchedLastStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpPeriodQuery)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericDelRestsByDay)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericLimTimeTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericLimTimeFrom)).BeginInit();
			this.groupBox5.SuspendLayout();
			this.tabPageSched.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableSchedule)).BeginInit();
			this.SuspendLayout();
			// 
			// cbAutoQueryFormAB
			// 
			this.cbAutoQueryFormAB.AutoSize = true;
			this.cbAutoQueryFormAB.Location = new System.Drawing.Point(12, 204);
			this.cbAutoQueryFormAB.Name = "cbAutoQueryFormAB";
			this.cbAutoQueryFormAB.Size = new System.Drawing.Size(143, 17);
			this.cbAutoQueryFormAB.TabIndex = 7;
			this.cbAutoQueryFormAB.Text = "Запрашивать РФУ 1/2";
			this.toolTip1.SetToolTip(this.cbAutoQueryFormAB, "Справка 1 и справка 2");
			this.cbAutoQueryFormAB.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbUTMDelete);
			this.groupBox1.Controls.Add(this.cbQueryUtm);
			this.groupBox1.Controls.Add(this.numericUpPeriodQuery);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(6, 109);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(316, 89);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Опрос УТМ";
			// 
			// cbUTMDelete
			// 
			this.cbUTMDelete.AutoSize = true;
			this.cbUTMDelete.Enabled = false;
			this.cbUTMDelete.Location = new System.Drawing.Point(6, 63);
			this.cbUTMDelete.Name = "cbUTMDelete";
			this.cbUTMDelete.Size = new System.Drawing.Size(235, 17);
			this.cbUTMDelete.TabIndex = 6;
			this.cbUTMDelete.Text = "Удалять ссылки полученных документов";
			this.cbUTMDelete.UseVisualStyleBackColor = true;
			// 
			// cbQueryUtm
			// 
			this.cbQueryUtm.AutoSize = true;
			this.cbQueryUtm.Location = new System.Drawing.Point(6, 19);
			this.cbQueryUtm.Name = "cbQueryUtm";
			this.cbQueryUtm.Size = new System.Drawing.Size(179, 17);
			this.cbQueryUtm.TabIndex = 4;
			this.cbQueryUtm.Text = "Опрашивать УТМ СЕРВИСОМ";
			this.cbQueryUtm.UseVisualStyleBackColor = true;
			this.cbQueryUtm.CheckedChanged += new System.EventHandler(this.cbQueryUtm_CheckedChanged);
			// 
			// numericUpPeriodQuery
			// 
			this.numericUpPeriodQuery.Enabled = false;
			this.numericUpPeriodQuery.Location = new System.Drawing.Point(137, 37);
			this.numericUpPeriodQuery.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.numericUpPeriodQuery.Name = "numericUpPeriodQuery";
			this.numericUpPeriodQuery.Size = new System.Drawing.Size(99, 20);
			this.numericUpPeriodQuery.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 39);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(111, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Период опроса УТМ";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(236, 39);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 13);
			this.label3.TabIndex = 24;
			this.label3.Text = "сек(0 = 10мин)";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 83);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 13);
			this.label2.TabIndex = 23;
			this.label2.Text = "Адрес УТМ";
			// 
			// tbAddressUtm
			// 
			this.tbAddressUtm.Location = new System.Drawing.Point(77, 80);
			this.tbAddressUtm.Name = "tbAddressUtm";
			this.tbAddressUtm.Size = new System.Drawing.Size(181, 20);
			this.tbAddressUtm.TabIndex = 3;
			this.tbAddressUtm.Text = "http://localhost:8080/";
			this.toolTip1.SetToolTip(this.tbAddressUtm, "http://localhost:8080/");
			// 
			// tbFsrarId
			// 
			this.tbFsrarId.Location = new System.Drawing.Point(117, 57);
			this.tbFsrarId.Name = "tbFsrarId";
			this.tbFsrarId.Size = new System.Drawing.Size(205, 20);
			this.tbFsrarId.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 13);
			this.label1.TabIndex = 22;
			this.label1.Text = "ФСРАРИД";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.btnOk, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 401);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(338, 30);
			this.tableLayoutPanel1.TabIndex = 20;
			// 
			// btnOk
			// 
			this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOk.Location = new System.Drawing.Point(91, 3);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 24);
			this.btnOk.TabIndex = 10;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(172, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// tbComment
			// 
			this.tbComment.Location = new System.Drawing.Point(117, 31);
			this.tbComment.Name = "tbComment";
			this.tbComment.Size = new System.Drawing.Size(205, 20);
			this.tbComment.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 34);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "Комментарий";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(106, 13);
			this.label6.TabIndex = 11;
			this.label6.Text = "Порядковый номер";
			// 
			// numericNumber
			// 
			this.numericNumber.Location = new System.Drawing.Point(117, 6);
			this.numericNumber.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.numericNumber.Name = "numericNumber";
			this.numericNumber.Size = new System.Drawing.Size(50, 20);
			this.numericNumber.TabIndex = 9;
			// 
			// cbActShopDefRealiz
			// 
			this.cbActShopDefRealiz.AutoSize = true;
			this.cbActShopDefRealiz.Location = new System.Drawing.Point(6, 65);
			this.cbActShopDefRealiz.Name = "cbActShopDefRealiz";
			this.cbActShopDefRealiz.Size = new System.Drawing.Size(254, 17);
			this.cbActShopDefRealiz.TabIndex = 84;
			this.cbActShopDefRealiz.Text = "По-умолчанию операция Реализация в актах";
			this.toolTip1.SetToolTip(this.cbActShopDefRealiz, "При создании нового акта, сразу выходит тип акта Списание и операция Реализация");
			this.cbActShopDefRealiz.UseVisualStyleBackColor = true;
			// 
			// cbCheckPriceWriteShopRealiz
			// 
			this.cbCheckPriceWriteShopRealiz.AutoSize = true;
			this.cbCheckPriceWriteShopRealiz.Location = new System.Drawing.Point(6, 88);
			this.cbCheckPriceWriteShopRealiz.Name = "cbCheckPriceWriteShopRealiz";
			this.cbCheckPriceWriteShopRealiz.Size = new System.Drawing.Size(320, 17);
			this.cbCheckPriceWriteShopRealiz.TabIndex = 85;
			this.cbCheckPriceWriteShopRealiz.Text = "Проверка цены при отправке акта списания(Реализация)";
			this.toolTip1.SetToolTip(this.cbCheckPriceWriteShopRealiz, "Если цена = 0, запрет отправки акта списания(реализация) Рег2");
			this.cbCheckPriceWriteShopRealiz.UseVisualStyleBackColor = true;
			// 
			// cbIsActXsd4
			// 
			this.cbIsActXsd4.AutoSize = true;
			this.cbIsActXsd4.Location = new System.Drawing.Point(6, 111);
			this.cbIsActXsd4.Name = "cbIsActXsd4";
			this.cbIsActXsd4.Size = new System.Drawing.Size(143, 17);
			this.cbIsActXsd4.TabIndex = 86;
			this.cbIsActXsd4.Text = "Акт списания версия 4";
			this.toolTip1.SetToolTip(this.cbIsActXsd4, "Если цена = 0, запрет отправки акта списания(реализация) Рег2");
			this.cbIsActXsd4.UseVisualStyleBackColor = true;
			// 
			// numericDelRestsByDay
			// 
			this.numericDelRestsByDay.Location = new System.Drawing.Point(148, 373);
			this.numericDelRestsByDay.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
			this.numericDelRestsByDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericDelRestsByDay.Name = "numericDelRestsByDay";
			this.numericDelRestsByDay.Size = new System.Drawing.Size(47, 20);
			this.numericDelRestsByDay.TabIndex = 78;
			this.numericDelRestsByDay.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPageSched);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(338, 401);
			this.tabControl1.TabIndex = 27;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.cbHoreca);
			this.tabPage1.Controls.Add(this.cbGroup);
			this.tabPage1.Controls.Add(this.label13);
			this.tabPage1.Controls.Add(this.btnTest);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.tbAddressUtm);
			this.tabPage1.Controls.Add(this.tbFsrarId);
			this.tabPage1.Controls.Add(this.numericNumber);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.tbComment);
			this.tabPage1.Controls.Add(this.cbAutoQueryFormAB);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(330, 375);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "ЕГАИС";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// cbGroup
			// 
			this.cbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGroup.FormattingEnabled = true;
			this.cbGroup.Items.AddRange(new object[] {
            "OLE DB",
            "ODBC"});
			this.cbGroup.Location = new System.Drawing.Point(217, 5);
			this.cbGroup.Name = "cbGroup";
			this.cbGroup.Size = new System.Drawing.Size(110, 21);
			this.cbGroup.TabIndex = 31;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(173, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(45, 13);
			this.label13.TabIndex = 30;
			this.label13.Text = "Группа:";
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(264, 78);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(58, 23);
			this.btnTest.TabIndex = 28;
			this.btnTest.Text = "Тест";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox6);
			this.tabPage2.Controls.Add(this.label9);
			this.tabPage2.Controls.Add(this.cbConnectionType);
			this.tabPage2.Controls.Add(this.btnTestConnect);
			this.tabPage2.Controls.Add(this.tbExternalDb);
			this.tabPage2.Controls.Add(this.label10);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(330, 375);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Связанная БД";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.cbRunExtFuncSetLabel);
			this.groupBox6.Location = new System.Drawing.Point(6, 110);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(318, 46);
			this.groupBox6.TabIndex = 88;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Связанные ТТН";
			// 
			// cbRunExtFuncSetLabel
			// 
			this.cbRunExtFuncSetLabel.AutoSize = true;
			this.cbRunExtFuncSetLabel.Location = new System.Drawing.Point(6, 19);
			this.cbRunExtFuncSetLabel.Name = "cbRunExtFuncSetLabel";
			this.cbRunExtFuncSetLabel.Size = new System.Drawing.Size(216, 17);
			this.cbRunExtFuncSetLabel.TabIndex = 2;
			this.cbRunExtFuncSetLabel.Text = "Запуск функции EgaisHelper_SetLabel";
			this.cbRunExtFuncSetLabel.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(3, 67);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(99, 13);
			this.label9.TabIndex = 9;
			this.label9.Text = "Тип подключения:";
			// 
			// cbConnectionType
			// 
			this.cbConnectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbConnectionType.FormattingEnabled = true;
			this.cbConnectionType.Items.AddRange(new object[] {
            "OLE DB",
            "ODBC"});
			this.cbConnectionType.Location = new System.Drawing.Point(6, 83);
			this.cbConnectionType.Name = "cbConnectionType";
			this.cbConnectionType.Size = new System.Drawing.Size(121, 21);
			this.cbConnectionType.TabIndex = 8;
			// 
			// btnTestConnect
			// 
			this.btnTestConnect.Location = new System.Drawing.Point(192, 81);
			this.btnTestConnect.Name = "btnTestConnect";
			this.btnTestConnect.Size = new System.Drawing.Size(123, 23);
			this.btnTestConnect.TabIndex = 7;
			this.btnTestConnect.Text = "Тест подключения";
			this.btnTestConnect.UseVisualStyleBackColor = true;
			this.btnTestConnect.Click += new System.EventHandler(this.btnTestConnect_Click);
			// 
			// tbExternalDb
			// 
			this.tbExternalDb.Location = new System.Drawing.Point(6, 19);
			this.tbExternalDb.Multiline = true;
			this.tbExternalDb.Name = "tbExternalDb";
			this.tbExternalDb.Size = new System.Drawing.Size(309, 45);
			this.tbExternalDb.TabIndex = 6;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(3, 3);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(116, 13);
			this.label10.TabIndex = 5;
			this.label10.Text = "Строка подключения:";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox4);
			this.tabPage3.Controls.Add(this.groupBox2);
			this.tabPage3.Controls.Add(this.groupBox5);
			this.tabPage3.Controls.Add(this.label11);
			this.tabPage3.Controls.Add(this.label12);
			this.tabPage3.Controls.Add(this.numericDelRestsByDay);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(330, 375);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Интерфейс";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cbIsActXsd4);
			this.groupBox4.Controls.Add(this.cbDenySendActOffQuantityMoreGood);
			this.groupBox4.Controls.Add(this.cbCheckPriceWriteShopRealiz);
			this.groupBox4.Controls.Add(this.cbDenyAddDoubleAMToActOff);
			this.groupBox4.Controls.Add(this.cbActShopDefRealiz);
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox4.Location = new System.Drawing.Point(3, 235);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(324, 134);
			this.groupBox4.TabIndex = 86;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Акты постановки/списания";
			// 
			// cbDenySendActOffQuantityMoreGood
			// 
			this.cbDenySendActOffQuantityMoreGood.AutoSize = true;
			this.cbDenySendActOffQuantityMoreGood.Location = new System.Drawing.Point(6, 19);
			this.cbDenySendActOffQuantityMoreGood.Name = "cbDenySendActOffQuantityMoreGood";
			this.cbDenySendActOffQuantityMoreGood.Size = new System.Drawing.Size(283, 17);
			this.cbDenySendActOffQuantityMoreGood.TabIndex = 82;
			this.cbDenySendActOffQuantityMoreGood.Text = "Запрет отправки акта списания (кол-во > остатка)";
			this.cbDenySendActOffQuantityMoreGood.UseVisualStyleBackColor = true;
			// 
			// cbDenyAddDoubleAMToActOff
			// 
			this.cbDenyAddDoubleAMToActOff.AutoSize = true;
			this.cbDenyAddDoubleAMToActOff.Location = new System.Drawing.Point(6, 42);
			this.cbDenyAddDoubleAMToActOff.Name = "cbDenyAddDoubleAMToActOff";
			this.cbDenyAddDoubleAMToActOff.Size = new System.Drawing.Size(297, 17);
			this.cbDenyAddDoubleAMToActOff.TabIndex = 83;
			this.cbDenyAddDoubleAMToActOff.Text = "Проверка на дубль АМ в акте списания (реализация)";
			this.cbDenyAddDoubleAMToActOff.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.numericLimTimeTo);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.numericLimTimeFrom);
			this.groupBox2.Controls.Add(this.cbLimTimeCheck);
			this.groupBox2.Controls.Add(this.cbDenySendCheckDate);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(3, 143);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(324, 92);
			this.groupBox2.TabIndex = 25;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Разделы/Отправка чеков";
			// 
			// numericLimTimeTo
			// 
			this.numericLimTimeTo.Enabled = false;
			this.numericLimTimeTo.Location = new System.Drawing.Point(95, 37);
			this.numericLimTimeTo.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
			this.numericLimTimeTo.Name = "numericLimTimeTo";
			this.numericLimTimeTo.Size = new System.Drawing.Size(40, 20);
			this.numericLimTimeTo.TabIndex = 27;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(70, 39);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(19, 13);
			this.label8.TabIndex = 28;
			this.label8.Text = "по";
			// 
			// numericLimTimeFrom
			// 
			this.numericLimTimeFrom.Enabled = false;
			this.numericLimTimeFrom.Location = new System.Drawing.Point(25, 37);
			this.numericLimTimeFrom.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
			this.numericLimTimeFrom.Name = "numericLimTimeFrom";
			this.numericLimTimeFrom.Size = new System.Drawing.Size(40, 20);
			this.numericLimTimeFrom.TabIndex = 25;
			// 
			// cbLimTimeCheck
			// 
			this.cbLimTimeCheck.AutoSize = true;
			this.cbLimTimeCheck.Location = new System.Drawing.Point(6, 19);
			this.cbLimTimeCheck.Name = "cbLimTimeCheck";
			this.cbLimTimeCheck.Size = new System.Drawing.Size(180, 17);
			this.cbLimTimeCheck.TabIndex = 0;
			this.cbLimTimeCheck.Text = "Ограничение времени продаж";
			this.cbLimTimeCheck.UseVisualStyleBackColor = true;
			this.cbLimTimeCheck.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// cbDenySendCheckDate
			// 
			this.cbDenySendCheckDate.AutoSize = true;
			this.cbDenySendCheckDate.Location = new System.Drawing.Point(6, 63);
			this.cbDenySendCheckDate.Name = "cbDenySendCheckDate";
			this.cbDenySendCheckDate.Size = new System.Drawing.Size(279, 17);
			this.cbDenySendCheckDate.TabIndex = 81;
			this.cbDenySendCheckDate.Text = "Запрет отправки чека датой отличной от текущей";
			this.cbDenySendCheckDate.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 39);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(13, 13);
			this.label7.TabIndex = 26;
			this.label7.Text = "с";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.cbCheckBottlingDate);
			this.groupBox5.Controls.Add(this.cbCheckProductVCode);
			this.groupBox5.Controls.Add(this.cbDenySendOldTTN);
			this.groupBox5.Controls.Add(this.cbLinkToExtTtn);
			this.groupBox5.Controls.Add(this.cbIsMarkScan);
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox5.Location = new System.Drawing.Point(3, 3);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(324, 140);
			this.groupBox5.TabIndex = 87;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Разделы/ТТН";
			// 
			// cbCheckBottlingDate
			// 
			this.cbCheckBottlingDate.AutoSize = true;
			this.cbCheckBottlingDate.Location = new System.Drawing.Point(6, 111);
			this.cbCheckBottlingDate.Name = "cbCheckBottlingDate";
			this.cbCheckBottlingDate.Size = new System.Drawing.Size(243, 17);
			this.cbCheckBottlingDate.TabIndex = 5;
			this.cbCheckBottlingDate.Text = "Проверять срок годности по дате розлива";
			this.cbCheckBottlingDate.UseVisualStyleBackColor = true;
			// 
			// cbCheckProductVCode
			// 
			this.cbCheckProductVCode.AutoSize = true;
			this.cbCheckProductVCode.Location = new System.Drawing.Point(6, 65);
			this.cbCheckProductVCode.Name = "cbCheckProductVCode";
			this.cbCheckProductVCode.Size = new System.Drawing.Size(270, 17);
			this.cbCheckProductVCode.TabIndex = 4;
			this.cbCheckProductVCode.Text = "Проверка соответствия КАП со связанной ТТН";
			this.cbCheckProductVCode.UseVisualStyleBackColor = true;
			// 
			// cbDenySendOldTTN
			// 
			this.cbDenySendOldTTN.AutoSize = true;
			this.cbDenySendOldTTN.Location = new System.Drawing.Point(6, 88);
			this.cbDenySendOldTTN.Name = "cbDenySendOldTTN";
			this.cbDenySendOldTTN.Size = new System.Drawing.Size(251, 17);
			this.cbDenySendOldTTN.TabIndex = 2;
			this.cbDenySendOldTTN.Text = "Запрет отправки ТТН старше текущей даты";
			this.cbDenySendOldTTN.UseVisualStyleBackColor = true;
			// 
			// cbLinkToExtTtn
			// 
			this.cbLinkToExtTtn.AutoSize = true;
			this.cbLinkToExtTtn.Location = new System.Drawing.Point(6, 42);
			this.cbLinkToExtTtn.Name = "cbLinkToExtTtn";
			this.cbLinkToExtTtn.Size = new System.Drawing.Size(268, 17);
			this.cbLinkToExtTtn.TabIndex = 1;
			this.cbLinkToExtTtn.Text = "Обязательная установка связи с внешней ТТН";
			this.cbLinkToExtTtn.UseVisualStyleBackColor = true;
			// 
			// cbIsMarkScan
			// 
			this.cbIsMarkScan.AutoSize = true;
			this.cbIsMarkScan.Location = new System.Drawing.Point(6, 19);
			this.cbIsMarkScan.Name = "cbIsMarkScan";
			this.cbIsMarkScan.Size = new System.Drawing.Size(236, 17);
			this.cbIsMarkScan.TabIndex = 0;
			this.cbIsMarkScan.Text = "Приём ТТН помарочным сканированием";
			this.cbIsMarkScan.UseVisualStyleBackColor = true;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(201, 375);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(31, 13);
			this.label11.TabIndex = 80;
			this.label11.Text = "дней";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(9, 375);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(133, 13);
			this.label12.TabIndex = 79;
			this.label12.Text = "Удалять остатки старше";
			// 
			// tabPageSched
			// 
			this.tabPageSched.Controls.Add(this.tableSchedule);
			this.tabPageSched.Location = new System.Drawing.Point(4, 22);
			this.tabPageSched.Name = "tabPageSched";
			this.tabPageSched.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSched.Size = new System.Drawing.Size(330, 375);
			this.tabPageSched.TabIndex = 3;
			this.tabPageSched.Text = "Задания";
			this.tabPageSched.UseVisualStyleBackColor = true;
			// 
			// tableSchedule
			// 
			this.tableSchedule.AllowUserToAddRows = false;
			this.tableSchedule.AllowUserToDeleteRows = false;
			this.tableSchedule.AllowUserToOrderColumns = true;
			this.tableSchedule.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableSchedule.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSchedTypeId,
            this.colSchedType,
            this.colSchedPeriodDay,
            this.colSchedPerioName,
            this.colSchedFromTime,
            this.colSchedToTime,
            this.colSchedLastStart});
			this.tableSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableSchedule.Location = new System.Drawing.Point(3, 3);
			this.tableSchedule.Name = "tableSchedule";
			this.tableSchedule.RowHeadersWidth = 25;
			this.tableSchedule.Size = new System.Drawing.Size(324, 369);
			this.tableSchedule.TabIndex = 6;
			this.tableSchedule.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.tableSchedule_CellBeginEdit);
			this.tableSchedule.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.tableSchedule_CellValidating);
			this.tableSchedule.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableSchedule_CellValueChanged);
			this.tableSchedule.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableSchedule_RowsAdded);
			// 
			// colSchedTypeId
			// 
			this.colSchedTypeId.HeaderText = "colSchedTypeId";
			this.colSchedTypeId.Name = "colSchedTypeId";
			this.colSchedTypeId.Visible = false;
			// 
			// colSchedType
			// 
			this.colSchedType.HeaderText = "Тип";
			this.colSchedType.Name = "colSchedType";
			this.colSchedType.ReadOnly = true;
			// 
			// colSchedPeriodDay
			// 
			this.colSchedPeriodDay.HeaderText = "Каждые";
			this.colSchedPeriodDay.Name = "colSchedPeriodDay";
			// 
			// colSchedPerioName
			// 
			this.colSchedPerioName.HeaderText = "Период";
			this.colSchedPerioName.Name = "colSchedPerioName";
			this.colSchedPerioName.ReadOnly = true;
			// 
			// colSchedFromTime
			// 
			dataGridViewCellStyle1.Format = "HH:mm";
			this.colSchedFromTime.DefaultCellStyle = dataGridViewCellStyle1;
			this.colSchedFromTime.HeaderText = "Время старта";
			this.colSchedFromTime.Name = "colSchedFromTime";
			// 
			// colSchedToTime
			// 
			dataGridViewCellStyle2.Format = "HH:mm";
			this.colSchedToTime.DefaultCellStyle = dataGridViewCellStyle2;
			this.colSchedToTime.HeaderText = "Время окончания";
			this.colSchedToTime.Name = "colSchedToTime";
			// 
			// colSchedLastStart
			// 
			this.colSchedLastStart.HeaderText = "Последний запуск";
			this.colSchedLastStart.Name = "colSchedLastStart";
			this.colSchedLastStart.ReadOnly = true;
			// 
			// cbHoreca
			// 
			this.cbHoreca.AutoSize = true;
			this.cbHoreca.Location = new System.Drawing.Point(12, 227);
			this.cbHoreca.Name = "cbHoreca";
			this.cbHoreca.Size = new System.Drawing.Size(67, 17);
			this.cbHoreca.TabIndex = 32;
			this.cbHoreca.Text = "HoReCa";
			this.toolTip1.SetToolTip(this.cbHoreca, "Отель, кафе или ресторан");
			this.cbHoreca.UseVisualStyleBackColor = true;
			// 
			// DEditUtm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(338, 461);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DEditUtm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Параметры";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpPeriodQuery)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericDelRestsByDay)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericLimTimeTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericLimTimeFrom)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.tabPageSched.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableSchedule)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbAddressUtm;
		private System.Windows.Forms.TextBox tbFsrarId;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpPeriodQuery;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox cbQueryUtm;
		private System.Windows.Forms.CheckBox cbUTMDelete;
		private System.Windows.Forms.CheckBox cbAutoQueryFormAB;
		private System.Windows.Forms.TextBox tbComment;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericNumber;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cbConnectionType;
		private System.Windows.Forms.Button btnTestConnect;
		private System.Windows.Forms.TextBox tbExternalDb;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.CheckBox cbIsMarkScan;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.NumericUpDown numericLimTimeTo;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown numericLimTimeFrom;
		private System.Windows.Forms.CheckBox cbLimTimeCheck;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TabPage tabPageSched;
		private EGAIS.Utils.GfDataGridView tableSchedule;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numericDelRestsByDay;
		private System.Windows.Forms.CheckBox cbDenySendCheckDate;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.CheckBox cbDenySendActOffQuantityMoreGood;
		private System.Windows.Forms.CheckBox cbDenyAddDoubleAMToActOff;
		private System.Windows.Forms.CheckBox cbActShopDefRealiz;
		private System.Windows.Forms.CheckBox cbCheckPriceWriteShopRealiz;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox cbLinkToExtTtn;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.CheckBox cbRunExtFuncSetLabel;
		private System.Windows.Forms.ComboBox cbGroup;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox cbDenySendOldTTN;
		private System.Windows.Forms.CheckBox cbCheckProductVCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSchedTypeId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSchedType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSchedPeriodDay;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSchedPerioName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSchedFromTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSchedToTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSchedLastStart;
		private System.Windows.Forms.CheckBox cbCheckBottlingDate;
		private System.Windows.Forms.CheckBox cbIsActXsd4;
		private System.Windows.Forms.CheckBox cbHoreca;
	}
}
