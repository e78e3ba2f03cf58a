/*
 * Shows the change history of one product code in a read-only grid and highlights in red every
 * value that differs from the current record. The constructor builds the grid and then loads it in
 * one query. The query joins the stored change rows with the live row, which is stamped with the
 * current server time so it sorts first. SelectColorChangeCells takes row 0 as the baseline,
 * relabels its date cell, and compares every row against it column by column. Pressing Escape in
 * the grid closes the dialog.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using EGAIS.Utils;
using libMain.Database;
using talveRia.xsdV2;

namespace EGAIS.Dialog
{
	public class DHistoryAp: JDialog
	{
		#region Properties
		#endregion

		#region Constructor
		/// <summary>
		/// InitializeComponent must run first, because filling and colouring read the grid and its
		/// column indexes. The code is used both as the query filter and as the only input.
		/// </summary>
		public DHistoryAp(string alccode)
		{
			InitializeComponent();
			FillTableListAp(alccode);
		}

		/// <summary>
		/// Заполняем таблицу списка ап
		/// </summary>
		/// <param name="filter">Код ап</param>
		private void FillTableListAp(string filter) {
			// Stored rows keep their own Change date, while the live row gets GETDATE().
			// Descending order therefore places the live row above any change row dated before
			// now.
			var sqlString = "SELECT AlcCode,FullName,Capacity,AlcVolume,ProductVCode,ClientRegIdImp, ClientRegIdProducer,Change FROM ApChanges where alccode=@filter union all select AlcCode,FullName,Capacity,AlcVolume,ProductVCode,ClientRegIdImp, ClientRegIdProducer,GETDATE() from ap where AlcCode=@filter order by change desc";
			// A null code is replaced by an empty string, so the parameter always carries a value.
			DbFunc.GetTable(tableHistoryAp, sqlString, new[] { new SqlParameter("@filter", (object)filter ?? "") });
			SelectColorChangeCells();
		}

        /// <summary>
        /// Выделение красным ячеек с изменением
        /// </summary>
        private void SelectColorChangeCells()
        {
            // Capacity and alcohol volume are parsed to decimals rather than compared as text.
            // Decimal equality ignores scale, so "0.5" and "0.50" count as equal and are not
            // flagged.
            var baseCapacity = ParseNullableDecimal(tableHistoryAp.Rows[0].Cells[colListApCapacity.Index].Value);
            var baseAlcVolume = ParseNullableDecimal(tableHistoryAp.Rows[0].Cells[colListApAlcVolume.Index].Value);
            var apInfo = new ProductInfo()
            {
                FullName = tableHistoryAp.Rows[0].Cells[colListApFullName.Index].Value?.ToString() ?? "",
                ProductVCode = tableHistoryAp.Rows[0].Cells[colListApProductVCode.Index].Value?.ToString() ?? "",
                Importer = new OrgInfo() {ClientRegId = tableHistoryAp.Rows[0].Cells[colListApImporter.Index].Value?.ToString() ?? ""},
                Producer = new OrgInfo() {ClientRegId = tableHistoryAp.Rows[0].Cells[colListApProducer.Index].Value?.ToString() ?? "" }
            };

            // The date cell of the baseline row is replaced after the baseline is read. The change
            // column is never compared, so this label cannot turn anything red.
            tableHistoryAp.Rows[0].Cells[colListApChange.Index].Value = "Текущие данные";

            // Row 0 is compared with itself and stays uncoloured. A null cell reads as "", so null
            // and empty text count as equal.
            foreach (DataGridViewRow row in tableHistoryAp.Rows)
            {
                if (!apInfo.FullName.Equals(row.Cells[colListApFullName.Index].Value?.ToString() ?? "")) { row.Cells[colListApFullName.Index].Style.BackColor = Color.Red; }
                if (!Nullable.Equals(baseCapacity, ParseNullableDecimal(row.Cells[colListApCapacity.Index].Value))) { row.Cells[colListApCapacity.Index].Style.BackColor = Color.Red; }
                if (!Nullable.Equals(baseAlcVolume, ParseNullableDecimal(row.Cells[colListApAlcVolume.Index].Value))) { row.Cells[colListApAlcVolume.Index].Style.BackColor = Color.Red; }
                if (!apInfo.ProductVCode.Equals(row.Cells[colListApProductVCode.Index].Value?.ToString() ?? "")) { row.Cells[colListApProductVCode.Index].Style.BackColor = Color.Red; }
                if (!apInfo.Importer.ClientRegId.Equals(row.Cells[colListApImporter.Index].Value?.ToString() ?? "")) { row.Cells[colListApImporter.Index].Style.BackColor = Color.Red; }
                if (!apInfo.Producer.ClientRegId.Equals(row.Cells[colListApProducer.Index].Value?.ToString() ?? "")) { row.Cells[colListApProducer.Index].Style.BackColor = Color.Red; }
            }      
        }

		/// <summary>
		/// Null or empty text gives null, so two blank cells compare equal through Nullable.Equals.
		/// Other text goes to decimal.Parse under the current culture.
		/// </summary>
		private static decimal? ParseNullableDecimal(object value)
		{
			var text = value?.ToString() ?? "";
			return text.Length == 0 ? (decimal?)null : decimal.Parse(text);
		}

		private void tableHistoryAp_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableHistoryAp = new EGAIS.Utils.GfDataGridView();
            this.colListApAlcCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApFullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApAlcVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApProductVCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApProducer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApImporter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApChange = new System.Windows.Forms.DataGridViewTextBoxColumn();

            ((System.ComponentModel.ISupportInitialize)(this.tableHistoryAp)).BeginInit();
			this.SuspendLayout();
			// 
			// tableHistoryAp
			// 
			this.tableHistoryAp.AllowUserToAddRows = false;
			this.tableHistoryAp.AllowUserToDeleteRows = false;
			this.tableHistoryAp.AllowUserToOrderColumns = true;
			this.tableHistoryAp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableHistoryAp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colListApAlcCode,
            this.colListApFullName,
            this.colListApCapacity,
            this.colListApAlcVolume,
            this.colListApProductVCode,
            this.colListApImporter,
            this.colListApProducer,
            this.colListApChange});
			this.tableHistoryAp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableHistoryAp.Location = new System.Drawing.Point(0, 0);
			this.tableHistoryAp.Name = "tableHistoryAp";
			this.tableHistoryAp.ReadOnly = true;
			this.tableHistoryAp.RowHeadersWidth = 25;
			this.tableHistoryAp.Size = new System.Drawing.Size(829, 308);
			this.tableHistoryAp.TabIndex = 3;
			this.tableHistoryAp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tableHistoryAp_KeyDown);
            // 
            // colListApAlcCode
            // 
            this.colListApAlcCode.HeaderText = "Код";
            this.colListApAlcCode.Name = "colListApAlcCode";
            this.colListApAlcCode.ReadOnly = true;
            this.colListApAlcCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colListApFullName
            // 
            this.colListApFullName.HeaderText = "Полное название";
            this.colListApFullName.Name = "colListApFullName";
            this.colListApFullName.ReadOnly = true;
            this.colListApFullName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colListApCapacity
            // 
            this.colListApCapacity.HeaderText = "Ёмкость";
            this.colListApCapacity.Name = "colListApCapacity";
            this.colListApCapacity.ReadOnly = true;
            this.colListApCapacity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colListApAlcVolume
            // 
            this.colListApAlcVolume.HeaderText = "Спирт";
            this.colListApAlcVolume.Name = "colListApAlcVolume";
            this.colListApAlcVolume.ReadOnly = true;
            this.colListApAlcVolume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colListApProductVCode
            // 
            this.colListApProductVCode.HeaderText = "ProductVCode";
            this.colListApProductVCode.Name = "colListApProductVCode";
            this.colListApProductVCode.ReadOnly = true;
            this.colListApProductVCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colListApProducer
            // 
            this.colListApProducer.HeaderText = "Производитель";
            this.colListApProducer.Name = "colListApProducer";
            this.colListApProducer.ReadOnly = true;
            this.colListApProducer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colListApImporter
            // 
            this.colListApImporter.HeaderText = "Импортер";
            this.colListApImporter.Name = "colListApImporter";
            this.colListApImporter.ReadOnly = true;
            this.colListApImporter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colListApChange
            // 
            this.colListApChange.HeaderText = "Дата изменения";
            this.colListApChange.Name = "colListApChange";
            this.colListApChange.ReadOnly = true;
            this.colListApChange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // HistoryAp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(829, 308);
			this.Controls.Add(this.tableHistoryAp);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HistoryAp";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "История изменения номенклатуры";
			((System.ComponentModel.ISupportInitialize)(this.tableHistoryAp)).EndInit();
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components = null;
		private GfDataGridView tableHistoryAp;
        private DataGridViewTextBoxColumn colListApAlcCode;
        private DataGridViewTextBoxColumn colListApFullName;
        private DataGridViewTextBoxColumn colListApCapacity;
        private DataGridViewTextBoxColumn colListApAlcVolume;
        private DataGridViewTextBoxColumn colListApProductVCode;
        private DataGridViewTextBoxColumn colListApProducer;
        private DataGridViewTextBoxColumn colListApImporter;
        private DataGridViewTextBoxColumn colListApChange;
        #endregion
    }
}
