namespace EGAIS.Panels
{
    partial class PanelChecks
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbFilter = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableChecks = new EGAIS.Utils.GfDataGridView();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colINN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKassa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShift = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSign = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFName = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tableCheckItems = new EGAIS.Utils.GfDataGridView();
            this.colSpecPDF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecEAN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecAlcCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecAlcVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecProductVCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSpecAdd = new System.Windows.Forms.Button();
            this.btnSpecDel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableChecks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableCheckItems)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnSend);
            this.panel1.Controls.Add(this.btnDel);
            this.panel1.Controls.Add(this.btnNew);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(930, 53);
            this.panel1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tbFilter);
            this.panel3.Controls.Add(this.btnSearch);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 27);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(930, 26);
            this.panel3.TabIndex = 6;
            // 
            // tbFilter
            // 
            this.tbFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFilter.Location = new System.Drawing.Point(0, 0);
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(855, 20);
            this.tbFilter.TabIndex = 3;
            this.tbFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFilter_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearch.Location = new System.Drawing.Point(855, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 26);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "Поиск";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFilter_KeyDown);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(84, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "Изменить";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(327, 3);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 4;
            this.btnSend.Text = "Отправить";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(165, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "Удалить";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(3, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "Новый";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(246, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Перечитать";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitContainer1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(930, 434);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Чеки:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 16);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableCheckItems);
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(924, 415);
            this.splitContainer1.SplitterDistance = 205;
            this.splitContainer1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableChecks);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(924, 205);
            this.panel2.TabIndex = 1;
            // 
            // tableChecks
            // 
            this.tableChecks.AllowUserToAddRows = false;
            this.tableChecks.AllowUserToDeleteRows = false;
            this.tableChecks.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableChecks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableChecks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableChecks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colINN,
            this.colKPP,
            this.colAddress,
            this.colName,
            this.colKassa,
            this.colShift,
            this.colNumber,
            this.colDate,
            this.colType,
            this.colUrl,
            this.colSign,
            this.colComment,
            this.colFName});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableChecks.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableChecks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableChecks.Location = new System.Drawing.Point(0, 0);
            this.tableChecks.Name = "tableChecks";
            this.tableChecks.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableChecks.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.tableChecks.RowHeadersWidth = 25;
            this.tableChecks.Size = new System.Drawing.Size(924, 205);
            this.tableChecks.TabIndex = 4;
            this.tableChecks.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableChecks_CellContentClick);
            this.tableChecks.SelectionChanged += new System.EventHandler(this.tableRestsMain_SelectionChanged);
            // 
            // colId
            // 
            this.colId.HeaderText = "Ид";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Visible = false;
            // 
            // colINN
            // 
            this.colINN.HeaderText = "ИНН";
            this.colINN.Name = "colINN";
            this.colINN.ReadOnly = true;
            // 
            // colKPP
            // 
            this.colKPP.HeaderText = "КПП";
            this.colKPP.Name = "colKPP";
            this.colKPP.ReadOnly = true;
            // 
            // colAddress
            // 
            this.colAddress.HeaderText = "Адрес";
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.HeaderText = "Наименование";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colKassa
            // 
            this.colKassa.HeaderText = "Касса";
            this.colKassa.Name = "colKassa";
            this.colKassa.ReadOnly = true;
            // 
            // colShift
            // 
            this.colShift.HeaderText = "Смена";
            this.colShift.Name = "colShift";
            this.colShift.ReadOnly = true;
            // 
            // colNumber
            // 
            this.colNumber.HeaderText = "Чек";
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            // 
            // colDate
            // 
            this.colDate.HeaderText = "Дата/время";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            // 
            // colType
            // 
            this.colType.HeaderText = "Продажа";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            // 
            // colUrl
            // 
            this.colUrl.HeaderText = "Ссылка";
            this.colUrl.Name = "colUrl";
            this.colUrl.ReadOnly = true;
            // 
            // colSign
            // 
            this.colSign.HeaderText = "Подпись";
            this.colSign.Name = "colSign";
            this.colSign.ReadOnly = true;
            // 
            // colComment
            // 
            this.colComment.HeaderText = "Комментарий";
            this.colComment.Name = "colComment";
            this.colComment.ReadOnly = true;
            // 
            // colFName
            // 
            this.colFName.HeaderText = "Файл";
            this.colFName.Name = "colFName";
            this.colFName.ReadOnly = true;
            // 
            // tableCheckItems
            // 
            this.tableCheckItems.AllowUserToAddRows = false;
            this.tableCheckItems.AllowUserToDeleteRows = false;
            this.tableCheckItems.AllowUserToOrderColumns = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableCheckItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.tableCheckItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableCheckItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSpecPDF,
            this.colSpecPrice,
            this.colSpecEAN,
            this.colSpecAlcCode,
            this.colSpecName,
            this.colSpecCapacity,
            this.colSpecAlcVolume,
            this.colSpecProductVCode});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableCheckItems.DefaultCellStyle = dataGridViewCellStyle5;
            this.tableCheckItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableCheckItems.Location = new System.Drawing.Point(0, 34);
            this.tableCheckItems.Name = "tableCheckItems";
            this.tableCheckItems.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableCheckItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.tableCheckItems.RowHeadersWidth = 25;
            this.tableCheckItems.Size = new System.Drawing.Size(924, 172);
            this.tableCheckItems.TabIndex = 3;
            this.tableCheckItems.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableCheckItems_CellDoubleClick);
            this.tableCheckItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableCheckItems_CellEndEdit);
            this.tableCheckItems.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.tableCheckItems_CellValidating);
            this.tableCheckItems.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableCheckItems_CellValueChanged);
            // 
            // colSpecPDF
            // 
            this.colSpecPDF.HeaderText = "PDF471";
            this.colSpecPDF.Name = "colSpecPDF";
            this.colSpecPDF.ReadOnly = true;
            // 
            // colSpecPrice
            // 
            dataGridViewCellStyle7.Format = "F";
            this.colSpecPrice.DefaultCellStyle = dataGridViewCellStyle7;
            this.colSpecPrice.HeaderText = "Цена";
            this.colSpecPrice.Name = "colSpecPrice";
            this.colSpecPrice.ReadOnly = true;
            // 
            // colSpecEAN
            // 
            this.colSpecEAN.HeaderText = "Штрихкод EAN";
            this.colSpecEAN.Name = "colSpecEAN";
            this.colSpecEAN.ReadOnly = true;
            // 
            // colSpecAlcCode
            // 
            this.colSpecAlcCode.HeaderText = "Алккод";
            this.colSpecAlcCode.Name = "colSpecAlcCode";
            this.colSpecAlcCode.ReadOnly = true;
            // 
            // colSpecName
            // 
            this.colSpecName.HeaderText = "Наименование";
            this.colSpecName.Name = "colSpecName";
            this.colSpecName.ReadOnly = true;
            // 
            // colSpecCapacity
            // 
            this.colSpecCapacity.HeaderText = "Ёмкость";
            this.colSpecCapacity.Name = "colSpecCapacity";
            this.colSpecCapacity.ReadOnly = true;
            // 
            // colSpecAlcVolume
            // 
            this.colSpecAlcVolume.HeaderText = "Спирт";
            this.colSpecAlcVolume.Name = "colSpecAlcVolume";
            this.colSpecAlcVolume.ReadOnly = true;
            // 
            // colSpecProductVCode
            // 
            this.colSpecProductVCode.HeaderText = "КАП";
            this.colSpecProductVCode.Name = "colSpecProductVCode";
            this.colSpecProductVCode.ReadOnly = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnSpecAdd);
            this.flowLayoutPanel1.Controls.Add(this.btnSpecDel);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(924, 34);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // btnSpecAdd
            // 
            this.btnSpecAdd.Location = new System.Drawing.Point(3, 3);
            this.btnSpecAdd.Name = "btnSpecAdd";
            this.btnSpecAdd.Size = new System.Drawing.Size(75, 23);
            this.btnSpecAdd.TabIndex = 4;
            this.btnSpecAdd.Text = "Добавить";
            this.btnSpecAdd.UseVisualStyleBackColor = true;
            this.btnSpecAdd.Click += new System.EventHandler(this.btnSpecAdd_Click);
            // 
            // btnSpecDel
            // 
            this.btnSpecDel.Location = new System.Drawing.Point(84, 3);
            this.btnSpecDel.Name = "btnSpecDel";
            this.btnSpecDel.Size = new System.Drawing.Size(75, 23);
            this.btnSpecDel.TabIndex = 5;
            this.btnSpecDel.Text = "Удалить";
            this.btnSpecDel.UseVisualStyleBackColor = true;
            this.btnSpecDel.Click += new System.EventHandler(this.btnSpecDel_Click);
            // 
            // PanelChecks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "PanelChecks";
            this.Size = new System.Drawing.Size(930, 487);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableChecks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableCheckItems)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private EGAIS.Utils.GfDataGridView tableCheckItems;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnSpecAdd;
        private System.Windows.Forms.Button btnSpecDel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecPDF;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecEAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecAlcCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecCapacity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecAlcVolume;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecProductVCode;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private EGAIS.Utils.GfDataGridView tableChecks;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colINN;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKPP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKassa;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShift;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSign;
        private System.Windows.Forms.DataGridViewTextBoxColumn colComment;
        private System.Windows.Forms.DataGridViewButtonColumn colFName;
        private System.Windows.Forms.TextBox tbFilter;
        private System.Windows.Forms.Button btnSearch;
    }
}
