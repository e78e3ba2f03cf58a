using EGAIS.Utils;
using talveRia.Panel;

namespace EGAIS.Panels
{
	partial class PanelForm1
	{
		/// <summary> 
		/// Обязательная переменная конструктора.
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

		#region Код, автоматически созданный в конструкторе компонентов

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
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tableForm1 = new EGAIS.Utils.GfDataGridView();
			this.colFormABId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABTTNNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABTTNDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABProducerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABProducer = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABShipperInnKpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABAlcCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABAPName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABBottlingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABEgaisDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABEgaisNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABMarkType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colGtdNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colGtdDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABRealBottlingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABGTD = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABDateEntry = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFormABCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableMarkF1 = new System.Windows.Forms.DataGridView();
			this.colMarkIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMarkLast = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMarkRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMarkStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tableForm1Files = new EGAIS.Utils.GfDataGridView();
			this.colFileId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFileComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFilePrint = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colFileFName = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colFilePosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnFDel = new System.Windows.Forms.Button();
			this.btnFAdd = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panelFind = new System.Windows.Forms.Panel();
			this.tbFilter = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableForm1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableMarkF1)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableForm1Files)).BeginInit();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panelFind.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 55);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tableForm1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.panel1);
			this.splitContainer1.Size = new System.Drawing.Size(1004, 445);
			this.splitContainer1.SplitterDistance = 219;
			this.splitContainer1.TabIndex = 5;
			// 
			// tableForm1
			// 
			this.tableForm1.AllowUserToAddRows = false;
			this.tableForm1.AllowUserToDeleteRows = false;
			this.tableForm1.AllowUserToOrderColumns = true;
			this.tableForm1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableForm1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFormABId,
            this.colFormABIdentity,
            this.colFormABTTNNumber,
            this.colFormABTTNDate,
            this.colFormABProducerId,
            this.colFormABProducer,
            this.colFormABShipperInnKpp,
            this.colFormABAlcCode,
            this.colFormABAPName,
            this.colFormABQuantity,
            this.colFormABBottlingDate,
            this.colFormABEgaisDate,
            this.colFormABEgaisNumber,
            this.colFormABMarkType,
            this.colGtdNumber,
            this.colGtdDate,
            this.colFormABRealBottlingDate,
            this.colFormABGTD,
            this.colFormABDateEntry,
            this.colFormABCapacity});
			this.tableForm1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableForm1.Location = new System.Drawing.Point(0, 0);
			this.tableForm1.Name = "tableForm1";
			this.tableForm1.RowHeadersWidth = 25;
			this.tableForm1.Size = new System.Drawing.Size(1004, 219);
			this.tableForm1.TabIndex = 2;
			this.tableForm1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableFormAB_CellDoubleClick);
			this.tableForm1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.tableFormAB_CellValidating);
			this.tableForm1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableFormAB_CellValueChanged);
			this.tableForm1.SelectionChanged += new System.EventHandler(this.tableFormAB_SelectionChanged);
			this.tableForm1.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.tableFormAB_SortCompare);
			// 
			// colFormABId
			// 
			this.colFormABId.HeaderText = "Ид";
			this.colFormABId.Name = "colFormABId";
			this.colFormABId.ReadOnly = true;
			this.colFormABId.Visible = false;
			// 
			// colFormABIdentity
			// 
			this.colFormABIdentity.HeaderText = "Идентификатор";
			this.colFormABIdentity.Name = "colFormABIdentity";
			this.colFormABIdentity.ReadOnly = true;
			// 
			// colFormABTTNNumber
			// 
			this.colFormABTTNNumber.HeaderText = "Номер документа";
			this.colFormABTTNNumber.Name = "colFormABTTNNumber";
			this.colFormABTTNNumber.ReadOnly = true;
			// 
			// colFormABTTNDate
			// 
			dataGridViewCellStyle1.Format = "dd.MM.yyyy";
			this.colFormABTTNDate.DefaultCellStyle = dataGridViewCellStyle1;
			this.colFormABTTNDate.HeaderText = "Дата документа";
			this.colFormABTTNDate.Name = "colFormABTTNDate";
			this.colFormABTTNDate.ReadOnly = true;
			// 
			// colFormABProducerId
			// 
			this.colFormABProducerId.HeaderText = "ShipperId";
			this.colFormABProducerId.Name = "colFormABProducerId";
			this.colFormABProducerId.ReadOnly = true;
			this.colFormABProducerId.Visible = false;
			// 
			// colFormABProducer
			// 
			this.colFormABProducer.HeaderText = "Производитель/Импортёр";
			this.colFormABProducer.Name = "colFormABProducer";
			this.colFormABProducer.ReadOnly = true;
			// 
			// colFormABShipperInnKpp
			// 
			this.colFormABShipperInnKpp.HeaderText = "ИНН/КПП";
			this.colFormABShipperInnKpp.Name = "colFormABShipperInnKpp";
			this.colFormABShipperInnKpp.ReadOnly = true;
			// 
			// colFormABAlcCode
			// 
			this.colFormABAlcCode.HeaderText = "Алкокод";
			this.colFormABAlcCode.Name = "colFormABAlcCode";
			this.colFormABAlcCode.ReadOnly = true;
			// 
			// colFormABAPName
			// 
			this.colFormABAPName.HeaderText = "Наименование";
			this.colFormABAPName.Name = "colFormABAPName";
			this.colFormABAPName.ReadOnly = true;
			// 
			// colFormABQuantity
			// 
			this.colFormABQuantity.HeaderText = "Кол-во";
			this.colFormABQuantity.Name = "colFormABQuantity";
			this.colFormABQuantity.ReadOnly = true;
			// 
			// colFormABBottlingDate
			// 
			dataGridViewCellStyle2.Format = "dd.MM.yyyy";
			this.colFormABBottlingDate.DefaultCellStyle = dataGridViewCellStyle2;
			this.colFormABBottlingDate.HeaderText = "Дата розлива";
			this.colFormABBottlingDate.Name = "colFormABBottlingDate";
			this.colFormABBottlingDate.ReadOnly = true;
			// 
			// colFormABEgaisDate
			// 
			dataGridViewCellStyle3.Format = "dd.MM.yyyy";
			this.colFormABEgaisDate.DefaultCellStyle = dataGridViewCellStyle3;
			this.colFormABEgaisDate.HeaderText = "Дата фиск. Егаис";
			this.colFormABEgaisDate.Name = "colFormABEgaisDate";
			this.colFormABEgaisDate.ReadOnly = true;
			// 
			// colFormABEgaisNumber
			// 
			this.colFormABEgaisNumber.HeaderText = "Номер Егаис";
			this.colFormABEgaisNumber.Name = "colFormABEgaisNumber";
			this.colFormABEgaisNumber.ReadOnly = true;
			// 
			// colFormABMarkType
			// 
			this.colFormABMarkType.HeaderText = "Тип марки";
			this.colFormABMarkType.Name = "colFormABMarkType";
			this.colFormABMarkType.ReadOnly = true;
			// 
			// colGtdNumber
			// 
			this.colGtdNumber.HeaderText = "Номер ГТД";
			this.colGtdNumber.Name = "colGtdNumber";
			// 
			// colGtdDate
			// 
			this.colGtdDate.HeaderText = "Дата ГТД";
			this.colGtdDate.Name = "colGtdDate";
			// 
			// colFormABRealBottlingDate
			// 
			dataGridViewCellStyle4.Format = "dd.MM.yyyy";
			this.colFormABRealBottlingDate.DefaultCellStyle = dataGridViewCellStyle4;
			this.colFormABRealBottlingDate.HeaderText = "Реальная дата розлива";
			this.colFormABRealBottlingDate.Name = "colFormABRealBottlingDate";
			// 
			// colFormABGTD
			// 
			this.colFormABGTD.HeaderText = "ГТД";
			this.colFormABGTD.Name = "colFormABGTD";
			// 
			// colFormABDateEntry
			// 
			dataGridViewCellStyle5.Format = "dd.MM.yyyy";
			this.colFormABDateEntry.DefaultCellStyle = dataGridViewCellStyle5;
			this.colFormABDateEntry.HeaderText = "Дата ввоза";
			this.colFormABDateEntry.Name = "colFormABDateEntry";
			// 
			// colFormABCapacity
			// 
			this.colFormABCapacity.HeaderText = "Ёмкость";
			this.colFormABCapacity.Name = "colFormABCapacity";
			this.colFormABCapacity.ReadOnly = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.splitContainer2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1004, 222);
			this.panel1.TabIndex = 0;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
			this.splitContainer2.Size = new System.Drawing.Size(1004, 222);
			this.splitContainer2.SplitterDistance = 270;
			this.splitContainer2.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableMarkF1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(270, 222);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Марки";
			// 
			// tableMarkF1
			// 
			this.tableMarkF1.AllowUserToAddRows = false;
			this.tableMarkF1.AllowUserToDeleteRows = false;
			this.tableMarkF1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.tableMarkF1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableMarkF1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMarkIdentity,
            this.colMarkLast,
            this.colMarkRank,
            this.colMarkStart});
			this.tableMarkF1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableMarkF1.Location = new System.Drawing.Point(3, 16);
			this.tableMarkF1.Name = "tableMarkF1";
			this.tableMarkF1.ReadOnly = true;
			this.tableMarkF1.RowHeadersWidth = 25;
			this.tableMarkF1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.tableMarkF1.Size = new System.Drawing.Size(264, 203);
			this.tableMarkF1.TabIndex = 3;
			// 
			// colMarkIdentity
			// 
			this.colMarkIdentity.HeaderText = "Ид";
			this.colMarkIdentity.Name = "colMarkIdentity";
			this.colMarkIdentity.ReadOnly = true;
			// 
			// colMarkLast
			// 
			this.colMarkLast.HeaderText = "Last";
			this.colMarkLast.Name = "colMarkLast";
			this.colMarkLast.ReadOnly = true;
			// 
			// colMarkRank
			// 
			this.colMarkRank.HeaderText = "Rank";
			this.colMarkRank.Name = "colMarkRank";
			this.colMarkRank.ReadOnly = true;
			// 
			// colMarkStart
			// 
			this.colMarkStart.HeaderText = "Start";
			this.colMarkStart.Name = "colMarkStart";
			this.colMarkStart.ReadOnly = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tableForm1Files);
			this.groupBox2.Controls.Add(this.panel3);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(730, 222);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Прикреплённые файлы";
			// 
			// tableForm1Files
			// 
			this.tableForm1Files.AllowUserToAddRows = false;
			this.tableForm1Files.AllowUserToDeleteRows = false;
			this.tableForm1Files.AllowUserToOrderColumns = true;
			this.tableForm1Files.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableForm1Files.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFileId,
            this.colFileComment,
            this.colFilePrint,
            this.colFileFName,
            this.colFilePosition});
			this.tableForm1Files.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableForm1Files.Location = new System.Drawing.Point(3, 16);
			this.tableForm1Files.Name = "tableForm1Files";
			this.tableForm1Files.RowHeadersWidth = 25;
			this.tableForm1Files.Size = new System.Drawing.Size(690, 203);
			this.tableForm1Files.TabIndex = 4;
			this.tableForm1Files.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableForm1Files_CellContentClick);
			this.tableForm1Files.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.tableForm1Files_CellValidating);
			this.tableForm1Files.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableForm1Files_CellValueChanged);
			// 
			// colFileId
			// 
			this.colFileId.HeaderText = "Id";
			this.colFileId.Name = "colFileId";
			this.colFileId.Visible = false;
			// 
			// colFileComment
			// 
			this.colFileComment.HeaderText = "Комментарий";
			this.colFileComment.Name = "colFileComment";
			this.colFileComment.Width = 118;
			// 
			// colFilePrint
			// 
			this.colFilePrint.HeaderText = "Автопечать";
			this.colFilePrint.Name = "colFilePrint";
			this.colFilePrint.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colFilePrint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.colFilePrint.Visible = false;
			this.colFilePrint.Width = 119;
			// 
			// colFileFName
			// 
			this.colFileFName.HeaderText = "Файл";
			this.colFileFName.Name = "colFileFName";
			this.colFileFName.ReadOnly = true;
			this.colFileFName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colFileFName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.colFileFName.Width = 118;
			// 
			// colFilePosition
			// 
			this.colFilePosition.HeaderText = "Позиция при печати";
			this.colFilePosition.Name = "colFilePosition";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnFDel);
			this.panel3.Controls.Add(this.btnFAdd);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(693, 16);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(34, 203);
			this.panel3.TabIndex = 0;
			// 
			// btnFDel
			// 
			this.btnFDel.Location = new System.Drawing.Point(6, 32);
			this.btnFDel.Name = "btnFDel";
			this.btnFDel.Size = new System.Drawing.Size(23, 23);
			this.btnFDel.TabIndex = 1;
			this.btnFDel.Text = "-";
			this.btnFDel.UseVisualStyleBackColor = true;
			this.btnFDel.Click += new System.EventHandler(this.btnFDel_Click);
			// 
			// btnFAdd
			// 
			this.btnFAdd.Location = new System.Drawing.Point(6, 3);
			this.btnFAdd.Name = "btnFAdd";
			this.btnFAdd.Size = new System.Drawing.Size(23, 23);
			this.btnFAdd.TabIndex = 0;
			this.btnFAdd.Text = "+";
			this.btnFAdd.UseVisualStyleBackColor = true;
			this.btnFAdd.Click += new System.EventHandler(this.btnFAdd_Click);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.panelFind);
			this.panel4.Controls.Add(this.btnRefresh);
			this.panel4.Controls.Add(this.btnDel);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(1004, 55);
			this.panel4.TabIndex = 2;
			// 
			// panelFind
			// 
			this.panelFind.Controls.Add(this.tbFilter);
			this.panelFind.Controls.Add(this.btnSearch);
			this.panelFind.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelFind.Location = new System.Drawing.Point(0, 29);
			this.panelFind.Name = "panelFind";
			this.panelFind.Size = new System.Drawing.Size(1004, 26);
			this.panelFind.TabIndex = 6;
			// 
			// tbFilter
			// 
			this.tbFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbFilter.Location = new System.Drawing.Point(0, 0);
			this.tbFilter.Name = "tbFilter";
			this.tbFilter.Size = new System.Drawing.Size(929, 20);
			this.tbFilter.TabIndex = 0;
			this.tbFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFilter_KeyDown);
			// 
			// btnSearch
			// 
			this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSearch.Location = new System.Drawing.Point(929, 0);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 26);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "Поиск";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(6, 3);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(75, 23);
			this.btnRefresh.TabIndex = 2;
			this.btnRefresh.Text = "Перечитать";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(87, 3);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(75, 23);
			this.btnDel.TabIndex = 3;
			this.btnDel.Text = "Удалить";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click_1);
			// 
			// PanelForm1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel4);
			this.Name = "PanelForm1";
			this.Size = new System.Drawing.Size(1004, 500);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableForm1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableMarkF1)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableForm1Files)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panelFind.ResumeLayout(false);
			this.panelFind.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainer1;
		private GfDataGridView tableForm1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DataGridView tableMarkF1;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMarkIdentity;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMarkLast;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMarkRank;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMarkStart;
		private System.Windows.Forms.GroupBox groupBox2;
		private GfDataGridView tableForm1Files;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFileId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFileComment;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colFilePrint;
		private System.Windows.Forms.DataGridViewButtonColumn colFileFName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFilePosition;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button btnFDel;
		private System.Windows.Forms.Button btnFAdd;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panelFind;
		private System.Windows.Forms.TextBox tbFilter;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABIdentity;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABTTNNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABTTNDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABProducerId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABProducer;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABShipperInnKpp;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABAlcCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABAPName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABQuantity;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABBottlingDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABEgaisDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABEgaisNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABMarkType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGtdNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGtdDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABRealBottlingDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABGTD;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABDateEntry;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFormABCapacity;
	}
}
