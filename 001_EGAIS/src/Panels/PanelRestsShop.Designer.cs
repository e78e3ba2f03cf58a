namespace EGAIS.Panels {
    partial class PanelRestsShop {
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

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDelRests = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnQueryRests = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableRestsShop = new EGAIS.Utils.GfDataGridView();
            this.colRestsMainId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRestsMainDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRestsMainMyDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDenyDelete = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.rTbApLinks = new System.Windows.Forms.RichTextBox();
            this.tableRestsShopSpec = new EGAIS.Utils.GfDataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbFilter = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPosCount = new System.Windows.Forms.TextBox();
            this.colRestsSpecAlcCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRestsSpecName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRestsSpecQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecProductVCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecProducerImpId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecProducerImp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecProdImpInnKpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecLinkArticle = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSpecQuanTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecDelta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableRestsShop)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableRestsShopSpec)).BeginInit();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDelRests);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.btnQueryRests);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(944, 32);
            this.panel1.TabIndex = 0;
            // 
            // btnDelRests
            // 
            this.btnDelRests.Location = new System.Drawing.Point(218, 3);
            this.btnDelRests.Name = "btnDelRests";
            this.btnDelRests.Size = new System.Drawing.Size(170, 23);
            this.btnDelRests.TabIndex = 0;
            this.btnDelRests.Text = "Удалить данные об остатках";
            this.btnDelRests.UseVisualStyleBackColor = true;
            this.btnDelRests.Click += new System.EventHandler(this.btnDelRests_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(137, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Перечитать";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnQueryRests
            // 
            this.btnQueryRests.Location = new System.Drawing.Point(3, 3);
            this.btnQueryRests.Name = "btnQueryRests";
            this.btnQueryRests.Size = new System.Drawing.Size(128, 23);
            this.btnQueryRests.TabIndex = 0;
            this.btnQueryRests.Text = "Запросить остатки";
            this.btnQueryRests.UseVisualStyleBackColor = true;
            this.btnQueryRests.Click += new System.EventHandler(this.btnQueryRests_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitContainer1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(944, 493);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Остатки (регистр2):";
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
            this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableRestsShopSpec);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Size = new System.Drawing.Size(938, 474);
            this.splitContainer1.SplitterDistance = 237;
            this.splitContainer1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableRestsShop);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(746, 237);
            this.panel2.TabIndex = 1;
            // 
            // tableRestsShop
            // 
            this.tableRestsShop.AllowUserToAddRows = false;
            this.tableRestsShop.AllowUserToDeleteRows = false;
            this.tableRestsShop.AllowUserToOrderColumns = true;
            this.tableRestsShop.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRestsMainId,
            this.colRestsMainDate,
            this.colRestsMainMyDate,
            this.colDenyDelete});
            this.tableRestsShop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableRestsShop.Location = new System.Drawing.Point(0, 0);
            this.tableRestsShop.Name = "tableRestsShop";
            this.tableRestsShop.ReadOnly = true;
            this.tableRestsShop.RowHeadersWidth = 25;
            this.tableRestsShop.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableRestsShop.Size = new System.Drawing.Size(746, 237);
            this.tableRestsShop.TabIndex = 4;
            this.tableRestsShop.SelectionChanged += new System.EventHandler(this.tableRestsMain_SelectionChanged);
            // 
            // colRestsMainId
            // 
            this.colRestsMainId.HeaderText = "Ид";
            this.colRestsMainId.Name = "colRestsMainId";
            this.colRestsMainId.ReadOnly = true;
            this.colRestsMainId.Visible = false;
            // 
            // colRestsMainDate
            // 
            this.colRestsMainDate.HeaderText = "Дата/Время (МСК)";
            this.colRestsMainDate.Name = "colRestsMainDate";
            this.colRestsMainDate.ReadOnly = true;
            // 
            // colRestsMainMyDate
            // 
            this.colRestsMainMyDate.HeaderText = "Дата/Время (местное)";
            this.colRestsMainMyDate.Name = "colRestsMainMyDate";
            this.colRestsMainMyDate.ReadOnly = true;
            // 
            // colDenyDelete
            // 
            this.colDenyDelete.HeaderText = "Запрет удаления";
            this.colDenyDelete.Name = "colDenyDelete";
            this.colDenyDelete.ReadOnly = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.rTbApLinks);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(746, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(192, 237);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Связанные артикулы:";
            // 
            // rTbApLinks
            // 
            this.rTbApLinks.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rTbApLinks.Location = new System.Drawing.Point(0, 82);
            this.rTbApLinks.Name = "rTbApLinks";
            this.rTbApLinks.ReadOnly = true;
            this.rTbApLinks.Size = new System.Drawing.Size(192, 155);
            this.rTbApLinks.TabIndex = 4;
            this.rTbApLinks.Text = "";
            // 
            // tableRestsShopSpec
            // 
            this.tableRestsShopSpec.AllowUserToAddRows = false;
            this.tableRestsShopSpec.AllowUserToDeleteRows = false;
            this.tableRestsShopSpec.AllowUserToOrderColumns = true;
            this.tableRestsShopSpec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableRestsShopSpec.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRestsSpecAlcCode,
            this.colRestsSpecName,
            this.colRestsSpecQuantity,
            this.colSpecProductVCode,
            this.colSpecCapacity,
            this.colSpecProducerImpId,
            this.colSpecProducerImp,
            this.colSpecProdImpInnKpp,
            this.colSpecLinkArticle,
            this.colSpecQuanTemp,
            this.colSpecDelta});
            this.tableRestsShopSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableRestsShopSpec.Location = new System.Drawing.Point(0, 49);
            this.tableRestsShopSpec.Name = "tableRestsShopSpec";
            this.tableRestsShopSpec.ReadOnly = true;
            this.tableRestsShopSpec.RowHeadersWidth = 25;
            this.tableRestsShopSpec.Size = new System.Drawing.Size(938, 184);
            this.tableRestsShopSpec.TabIndex = 3;
            this.tableRestsShopSpec.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableRestsSpec_CellDoubleClick);
            this.tableRestsShopSpec.SelectionChanged += new System.EventHandler(this.tableRestsShopSpec_SelectionChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tbFilter);
            this.panel3.Controls.Add(this.btnSearch);
            this.panel3.Controls.Add(this.tableLayoutPanel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(938, 49);
            this.panel3.TabIndex = 4;
            // 
            // tbFilter
            // 
            this.tbFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFilter.Location = new System.Drawing.Point(0, 0);
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(863, 20);
            this.tbFilter.TabIndex = 0;
            this.tbFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFilter_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearch.Location = new System.Drawing.Point(863, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Поиск";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbPosCount, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 23);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(938, 26);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(741, 7);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Отобрано";
            // 
            // tbPosCount
            // 
            this.tbPosCount.Location = new System.Drawing.Point(831, 3);
            this.tbPosCount.Name = "tbPosCount";
            this.tbPosCount.ReadOnly = true;
            this.tbPosCount.Size = new System.Drawing.Size(100, 20);
            this.tbPosCount.TabIndex = 1;
            // 
            // colRestsSpecAlcCode
            // 
            this.colRestsSpecAlcCode.HeaderText = "Алкокод";
            this.colRestsSpecAlcCode.Name = "colRestsSpecAlcCode";
            this.colRestsSpecAlcCode.ReadOnly = true;
            // 
            // colRestsSpecName
            // 
            this.colRestsSpecName.HeaderText = "Наименование";
            this.colRestsSpecName.Name = "colRestsSpecName";
            this.colRestsSpecName.ReadOnly = true;
            // 
            // colRestsSpecQuantity
            // 
            this.colRestsSpecQuantity.HeaderText = "Кол-во";
            this.colRestsSpecQuantity.Name = "colRestsSpecQuantity";
            this.colRestsSpecQuantity.ReadOnly = true;
            // 
            // colSpecProductVCode
            // 
            this.colSpecProductVCode.HeaderText = "КАП";
            this.colSpecProductVCode.Name = "colSpecProductVCode";
            this.colSpecProductVCode.ReadOnly = true;
            // 
            // colSpecCapacity
            // 
            this.colSpecCapacity.HeaderText = "Ёмкость";
            this.colSpecCapacity.Name = "colSpecCapacity";
            this.colSpecCapacity.ReadOnly = true;
            // 
            // colSpecProducerImpId
            // 
            this.colSpecProducerImpId.HeaderText = "colSpecProducerImpId";
            this.colSpecProducerImpId.Name = "colSpecProducerImpId";
            this.colSpecProducerImpId.ReadOnly = true;
            this.colSpecProducerImpId.Visible = false;
            // 
            // colSpecProducerImp
            // 
            this.colSpecProducerImp.HeaderText = "Производитель/Импортёр";
            this.colSpecProducerImp.Name = "colSpecProducerImp";
            this.colSpecProducerImp.ReadOnly = true;
            // 
            // colSpecProdImpInnKpp
            // 
            this.colSpecProdImpInnKpp.HeaderText = "ИНН/КПП производителя/импортёра";
            this.colSpecProdImpInnKpp.Name = "colSpecProdImpInnKpp";
            this.colSpecProdImpInnKpp.ReadOnly = true;
            // 
            // colSpecLinkArticle
            // 
            this.colSpecLinkArticle.HeaderText = "Связанные артикулы";
            this.colSpecLinkArticle.Name = "colSpecLinkArticle";
            this.colSpecLinkArticle.ReadOnly = true;
            this.colSpecLinkArticle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colSpecLinkArticle.Visible = false;
            // 
            // colSpecQuanTemp
            // 
            this.colSpecQuanTemp.HeaderText = "Расчётный остаток";
            this.colSpecQuanTemp.Name = "colSpecQuanTemp";
            this.colSpecQuanTemp.ReadOnly = true;
            // 
            // colSpecDelta
            // 
            this.colSpecDelta.HeaderText = "Разница остатков";
            this.colSpecDelta.Name = "colSpecDelta";
            this.colSpecDelta.ReadOnly = true;
            // 
            // PanelRestsShop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "PanelRestsShop";
            this.Size = new System.Drawing.Size(944, 525);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableRestsShop)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableRestsShopSpec)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnQueryRests;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel2;
        private EGAIS.Utils.GfDataGridView tableRestsShop;
        private System.Windows.Forms.Panel flowLayoutPanel1;
        private System.Windows.Forms.Button btnDelRests;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox tbFilter;
        private EGAIS.Utils.GfDataGridView tableRestsShopSpec;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.RichTextBox rTbApLinks;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestsMainId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestsMainDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestsMainMyDate;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colDenyDelete;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbPosCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestsSpecAlcCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestsSpecName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestsSpecQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecProductVCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecCapacity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecProducerImpId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecProducerImp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecProdImpInnKpp;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSpecLinkArticle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecQuanTemp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecDelta;
    }
}
