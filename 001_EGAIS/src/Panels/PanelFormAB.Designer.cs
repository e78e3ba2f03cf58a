namespace EGAIS.Panels
{
    partial class PanelFormAB
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tableFormAB = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableMark = new System.Windows.Forms.DataGridView();
            this.colMarkIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMarkLast = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMarkRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMarkStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Panel1Top = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.panelFind = new System.Windows.Forms.Panel();
            this.tbFilter = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.colFormABId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABTTNNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABTTNDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABShipperId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABShipper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABShipperInnKpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABConsigneeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABConsignee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABConsigneeInnKpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABAlcCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABAPName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABShippingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABMarkType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABProducer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABProducerInnKpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABRealBottlingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormABArticle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableFormAB)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableMark)).BeginInit();
            this.Panel1Top.SuspendLayout();
            this.panelFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel2);
            this.groupBox3.Controls.Add(this.Panel1Top);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(731, 444);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 71);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(725, 370);
            this.panel2.TabIndex = 7;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel5);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(725, 370);
            this.splitContainer1.SplitterDistance = 183;
            this.splitContainer1.TabIndex = 5;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tableFormAB);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(725, 183);
            this.panel5.TabIndex = 5;
            // 
            // tableFormAB
            // 
            this.tableFormAB.AllowUserToAddRows = false;
            this.tableFormAB.AllowUserToDeleteRows = false;
            this.tableFormAB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableFormAB.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFormABId,
            this.colFormABIdentity,
            this.colFormABTTNNumber,
            this.colFormABTTNDate,
            this.colFormABShipperId,
            this.colFormABShipper,
            this.colFormABShipperInnKpp,
            this.colFormABConsigneeId,
            this.colFormABConsignee,
            this.colFormABConsigneeInnKpp,
            this.colFormABAlcCode,
            this.colFormABAPName,
            this.colFormABQuantity,
            this.colFormABShippingDate,
            this.colFormABMarkType,
            this.colFormABProducer,
            this.colFormABProducerInnKpp,
            this.colFormABRealBottlingDate,
            this.colFormABArticle});
            this.tableFormAB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableFormAB.Location = new System.Drawing.Point(0, 0);
            this.tableFormAB.Name = "tableFormAB";
            this.tableFormAB.RowHeadersWidth = 25;
            this.tableFormAB.Size = new System.Drawing.Size(725, 183);
            this.tableFormAB.TabIndex = 2;
            this.tableFormAB.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableFormAB_CellDoubleClick);
            this.tableFormAB.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.tableFormAB_CellValidating);
            this.tableFormAB.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableFormAB_CellValueChanged);
            this.tableFormAB.SelectionChanged += new System.EventHandler(this.tableFormAB_SelectionChanged);
            this.tableFormAB.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.tableFormAB_SortCompare);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(725, 183);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableMark);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(725, 183);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Марки";
            // 
            // tableMark
            // 
            this.tableMark.AllowUserToAddRows = false;
            this.tableMark.AllowUserToDeleteRows = false;
            this.tableMark.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.tableMark.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableMark.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMarkIdentity,
            this.colMarkLast,
            this.colMarkRank,
            this.colMarkStart});
            this.tableMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMark.Location = new System.Drawing.Point(3, 16);
            this.tableMark.Name = "tableMark";
            this.tableMark.ReadOnly = true;
            this.tableMark.RowHeadersWidth = 25;
            this.tableMark.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableMark.Size = new System.Drawing.Size(719, 164);
            this.tableMark.TabIndex = 3;
            // 
            // colMarkIdentity
            // 
            this.colMarkIdentity.HeaderText = "Идентификатор";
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
            // Panel1Top
            // 
            this.Panel1Top.Controls.Add(this.btnRefresh);
            this.Panel1Top.Controls.Add(this.btnDel);
            this.Panel1Top.Controls.Add(this.panelFind);
            this.Panel1Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1Top.Location = new System.Drawing.Point(3, 16);
            this.Panel1Top.Name = "Panel1Top";
            this.Panel1Top.Size = new System.Drawing.Size(725, 55);
            this.Panel1Top.TabIndex = 6;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(3, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "Перечитать";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(84, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 1;
            this.btnDel.Text = "Удалить";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // panelFind
            // 
            this.panelFind.Controls.Add(this.tbFilter);
            this.panelFind.Controls.Add(this.btnSearch);
            this.panelFind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFind.Location = new System.Drawing.Point(0, 29);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(725, 26);
            this.panelFind.TabIndex = 7;
            // 
            // tbFilter
            // 
            this.tbFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFilter.Location = new System.Drawing.Point(0, 0);
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(650, 20);
            this.tbFilter.TabIndex = 0;
            this.tbFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFilter_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearch.Location = new System.Drawing.Point(650, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 26);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Поиск";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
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
            this.colFormABTTNNumber.HeaderText = "Номер ТТН";
            this.colFormABTTNNumber.Name = "colFormABTTNNumber";
            this.colFormABTTNNumber.ReadOnly = true;
            // 
            // colFormABTTNDate
            // 
            dataGridViewCellStyle1.Format = "dd.MM.yyyy";
            this.colFormABTTNDate.DefaultCellStyle = dataGridViewCellStyle1;
            this.colFormABTTNDate.HeaderText = "Дата ТТН";
            this.colFormABTTNDate.Name = "colFormABTTNDate";
            this.colFormABTTNDate.ReadOnly = true;
            // 
            // colFormABShipperId
            // 
            this.colFormABShipperId.HeaderText = "ShipperId";
            this.colFormABShipperId.Name = "colFormABShipperId";
            this.colFormABShipperId.ReadOnly = true;
            this.colFormABShipperId.Visible = false;
            // 
            // colFormABShipper
            // 
            this.colFormABShipper.HeaderText = "Отправитель";
            this.colFormABShipper.Name = "colFormABShipper";
            this.colFormABShipper.ReadOnly = true;
            // 
            // colFormABShipperInnKpp
            // 
            this.colFormABShipperInnKpp.HeaderText = "ИНН/КПП отправителя";
            this.colFormABShipperInnKpp.Name = "colFormABShipperInnKpp";
            this.colFormABShipperInnKpp.ReadOnly = true;
            // 
            // colFormABConsigneeId
            // 
            this.colFormABConsigneeId.HeaderText = "ConsigneeId";
            this.colFormABConsigneeId.Name = "colFormABConsigneeId";
            this.colFormABConsigneeId.ReadOnly = true;
            this.colFormABConsigneeId.Visible = false;
            // 
            // colFormABConsignee
            // 
            this.colFormABConsignee.HeaderText = "Получатель";
            this.colFormABConsignee.Name = "colFormABConsignee";
            this.colFormABConsignee.ReadOnly = true;
            // 
            // colFormABConsigneeInnKpp
            // 
            this.colFormABConsigneeInnKpp.HeaderText = "ИНН/КПП получателя";
            this.colFormABConsigneeInnKpp.Name = "colFormABConsigneeInnKpp";
            this.colFormABConsigneeInnKpp.ReadOnly = true;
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
            // colFormABShippingDate
            // 
            dataGridViewCellStyle2.Format = "dd.MM.yyyy";
            this.colFormABShippingDate.DefaultCellStyle = dataGridViewCellStyle2;
            this.colFormABShippingDate.HeaderText = "Дата отгрузки";
            this.colFormABShippingDate.Name = "colFormABShippingDate";
            this.colFormABShippingDate.ReadOnly = true;
            // 
            // colFormABMarkType
            // 
            this.colFormABMarkType.HeaderText = "Тип марки";
            this.colFormABMarkType.Name = "colFormABMarkType";
            this.colFormABMarkType.ReadOnly = true;
            // 
            // colFormABProducer
            // 
            this.colFormABProducer.HeaderText = "Производитель";
            this.colFormABProducer.Name = "colFormABProducer";
            this.colFormABProducer.ReadOnly = true;
            // 
            // colFormABProducerInnKpp
            // 
            this.colFormABProducerInnKpp.HeaderText = "ИНН/КПП производителя";
            this.colFormABProducerInnKpp.Name = "colFormABProducerInnKpp";
            this.colFormABProducerInnKpp.ReadOnly = true;
            // 
            // colFormABRealBottlingDate
            // 
            dataGridViewCellStyle3.Format = "dd.MM.yyyy";
            this.colFormABRealBottlingDate.DefaultCellStyle = dataGridViewCellStyle3;
            this.colFormABRealBottlingDate.HeaderText = "Реальная дата розлива";
            this.colFormABRealBottlingDate.Name = "colFormABRealBottlingDate";
            // 
            // colFormABArticle
            // 
            this.colFormABArticle.HeaderText = "Артикул";
            this.colFormABArticle.Name = "colFormABArticle";
            // 
            // PanelFormAB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Name = "PanelFormAB";
            this.Size = new System.Drawing.Size(731, 444);
            this.groupBox3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableFormAB)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableMark)).EndInit();
            this.Panel1Top.ResumeLayout(false);
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.DataGridView tableFormAB;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView tableMark;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMarkIdentity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMarkLast;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMarkRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMarkStart;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel Panel1Top;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Panel panelFind;
        private System.Windows.Forms.TextBox tbFilter;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABIdentity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABTTNNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABTTNDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABShipperId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABShipper;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABShipperInnKpp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABConsigneeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABConsignee;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABConsigneeInnKpp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABAlcCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABAPName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABShippingDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABMarkType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABProducer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABProducerInnKpp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABRealBottlingDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormABArticle;

    }
}
