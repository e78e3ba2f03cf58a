namespace EGAIS.Panels
{
    using EGAIS.Utils;

    partial class PanelR3Peresort
    {
        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle buttonStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableMessPeresort = new EGAIS.Utils.GfDataGridView();
            this.colPerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPerIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPerDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPerDocId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPerTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPerRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPerType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPerResult = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPerComment = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colPerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPerFName = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colPerBaseId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)this.tableMessPeresort).BeginInit();
            this.SuspendLayout();
            // 
            // tableMessPeresort
            // 
            this.tableMessPeresort.AllowUserToAddRows = false;
            this.tableMessPeresort.AllowUserToDeleteRows = false;
            this.tableMessPeresort.AllowUserToOrderColumns = true;
            this.tableMessPeresort.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableMessPeresort.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPerId,
            this.colPerIdentity,
            this.colPerDate,
            this.colPerDocId,
            this.colPerTransportId,
            this.colPerRegId,
            this.colPerType,
            this.colPerResult,
            this.colPerComment,
            this.colPerName,
            this.colPerFName,
            this.colPerBaseId});
            this.tableMessPeresort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMessPeresort.Location = new System.Drawing.Point(0, 0);
            this.tableMessPeresort.Name = "tableMessPeresort";
            this.tableMessPeresort.ReadOnly = true;
            this.tableMessPeresort.RowHeadersWidth = 25;
            this.tableMessPeresort.Size = new System.Drawing.Size(943, 420);
            this.tableMessPeresort.TabIndex = 4;
            this.tableMessPeresort.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableMessPeresort_CellContentClick);
            this.tableMessPeresort.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableMessPeresort_RowsAdded);
            // 
            // colPerId
            // 
            this.colPerId.HeaderText = "Ид";
            this.colPerId.Name = "colPerId";
            this.colPerId.ReadOnly = true;
            this.colPerId.Visible = false;
            // 
            // colPerIdentity
            // 
            this.colPerIdentity.HeaderText = "Идентификатор";
            this.colPerIdentity.Name = "colPerIdentity";
            this.colPerIdentity.ReadOnly = true;
            // 
            // colPerDate
            // 
            this.colPerDate.HeaderText = "Дата";
            this.colPerDate.Name = "colPerDate";
            this.colPerDate.ReadOnly = true;
            // 
            // colPerDocId
            // 
            this.colPerDocId.HeaderText = "DocId";
            this.colPerDocId.Name = "colPerDocId";
            this.colPerDocId.ReadOnly = true;
            // 
            // colPerTransportId
            // 
            this.colPerTransportId.HeaderText = "TransportId";
            this.colPerTransportId.Name = "colPerTransportId";
            this.colPerTransportId.ReadOnly = true;
            // 
            // colPerRegId
            // 
            this.colPerRegId.HeaderText = "RegId";
            this.colPerRegId.Name = "colPerRegId";
            this.colPerRegId.ReadOnly = true;
            // 
            // colPerType
            // 
            this.colPerType.HeaderText = "Тип документа";
            this.colPerType.Name = "colPerType";
            this.colPerType.ReadOnly = true;
            // 
            // colPerResult
            // 
            this.colPerResult.HeaderText = "Результат";
            this.colPerResult.Name = "colPerResult";
            this.colPerResult.ReadOnly = true;
            this.colPerResult.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPerResult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colPerComment
            // 
            this.colPerComment.DefaultCellStyle = buttonStyle;
            this.colPerComment.HeaderText = "Комментарий";
            this.colPerComment.Name = "colPerComment";
            this.colPerComment.ReadOnly = true;
            this.colPerComment.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPerComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colPerName
            // 
            this.colPerName.HeaderText = "Имя операции";
            this.colPerName.Name = "colPerName";
            this.colPerName.ReadOnly = true;
            // 
            // colPerFName
            // 
            this.colPerFName.HeaderText = "Файл XML";
            this.colPerFName.Name = "colPerFName";
            this.colPerFName.ReadOnly = true;
            // 
            // colPerBaseId
            // 
            this.colPerBaseId.HeaderText = "colPerBaseId";
            this.colPerBaseId.Name = "colPerBaseId";
            this.colPerBaseId.ReadOnly = true;
            this.colPerBaseId.Visible = false;
            // 
            // PanelR3Peresort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMessPeresort);
            this.Name = "PanelR3Peresort";
            this.Size = new System.Drawing.Size(943, 420);
            ((System.ComponentModel.ISupportInitialize)(this.tableMessPeresort)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
