/*
 * Shows the change history of one counterparty in a read-only grid and marks changed values in
 * red, in the same way as the product history dialog. One query returns the stored ClientChanges
 * rows plus the live Clients row, which is stamped with GETDATE() and sorted first. Values from
 * row 0 are copied into an OrgInfoEx with an address and a separate licence string, forming the
 * baseline. Every row is then compared with it field by field, and Escape closes the window.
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
	public class DHistoryKontragent: JDialog
	{
		#region Properties
		#endregion

		#region Constructor
		/// <summary>
		/// The value passed as alccode is matched against ClientRegId, not a product code. The grid
		/// must exist before FillTableListAp runs, because it reads column indexes.
		/// </summary>
		public DHistoryKontragent(string alccode)
		{
			InitializeComponent();
			FillTableListAp(alccode);
		}
		#endregion

		/// <summary>
		/// Заполняем таблицу истории контрагента
		/// </summary>
		/// <param name="filter">Ид контрагента</param>
		private void FillTableListAp(string filter) {
			// Both branches select the same eleven columns in the same order, which UNION ALL
			// requires. The live row's GETDATE() value places it ahead of change rows dated
			// earlier.
			var sqlString = "SELECT [ClientRegId],[INN],[KPP],[FullName],[Country],[RegionCode],[RNN],[UNP],[State],[Change], IsLicense FROM [ClientChanges] where ClientRegId=@filter union all select [ClientRegId],[INN],[KPP],[FullName],[Country],[RegionCode],[RNN],[UNP],[State],GETDATE(), IsLicense from Clients where ClientRegId=@filter order by change desc";
			// A null identifier becomes an empty string so the parameter is always set.
			DbFunc.GetTable(tableHistoryClients, sqlString, new[] { new SqlParameter("@filter", (object)filter ?? "") });
			SelectColorChangeCells();
		}

	    /// <summary>
	    /// Выделение красным ячеек с изменением
	    /// </summary>
	    private void SelectColorChangeCells()
	    {
	        // OrgInfoEx serves here only as a holder for the baseline strings. Every field falls
	        // back to "" so the later Equals calls never start from null.
	        var cInfo = new OrgInfoEx()
	        {
	            FullName = tableHistoryClients.Rows[0].Cells[colFullName.Index].Value?.ToString() ?? "",
	            INN = tableHistoryClients.Rows[0].Cells[colInn.Index].Value?.ToString() ?? "",
	            KPP = tableHistoryClients.Rows[0].Cells[colKpp.Index].Value?.ToString() ?? "",
	            RNN = tableHistoryClients.Rows[0].Cells[colRnn.Index].Value?.ToString() ?? "",
	            UNP = tableHistoryClients.Rows[0].Cells[colUnp.Index].Value?.ToString() ?? "",
	            State = tableHistoryClients.Rows[0].Cells[colStatus.Index].Value?.ToString() ?? ""
	        };
	        // The licence flag is kept as a plain string, so it is compared by its text form
	        // rather than as a boolean.
	        var licenseOrg = tableHistoryClients.Rows[0].Cells[colIsLicense.Index].Value?.ToString() ?? "";
	        // Country and region go into a separate address object. They are compared through it
	        // below.
	        cInfo.address = new OrgAddressType()
	        {
	            Country = tableHistoryClients.Rows[0].Cells[colCountry.Index].Value?.ToString() ?? "",
	            RegionCode = tableHistoryClients.Rows[0].Cells[colRegionCode.Index].Value?.ToString() ?? ""
	        };

	        // The baseline date is overwritten with a label. The date and ClientRegId columns are
	        // the two that are never compared; ClientRegId is fixed by the filter anyway.
	        tableHistoryClients.Rows[0].Cells[colChangeDate.Index].Value = "Текущие данные";

	        // Nine columns are checked per row, each as trimmed-of-nothing text equality: "0"
	        // versus "00" in KPP would be flagged. Row 0 matches itself and stays uncoloured.
	        foreach (DataGridViewRow row in tableHistoryClients.Rows)
	        {
	            if (!cInfo.FullName.Equals(row.Cells[colFullName.Index].Value?.ToString() ?? "")) { row.Cells[colFullName.Index].Style.BackColor = Color.Red; }
	            if (!cInfo.INN.Equals(row.Cells[colInn.Index].Value?.ToString() ?? "")) { row.Cells[colInn.Index].Style.BackColor = Color.Red; }
	            if (!cInfo.KPP.Equals(row.Cells[colKpp.Index].Value?.ToString() ?? "")) { row.Cells[colKpp.Index].Style.BackColor = Color.Red; }
	            if (!cInfo.RNN.Equals(row.Cells[colRnn.Index].Value?.ToString() ?? "")) { row.Cells[colRnn.Index].Style.BackColor = Color.Red; }
	            if (!cInfo.UNP.Equals(row.Cells[colUnp.Index].Value?.ToString() ?? "")) { row.Cells[colUnp.Index].Style.BackColor = Color.Red; }
	            if (!cInfo.State.Equals(row.Cells[colStatus.Index].Value?.ToString() ?? "")) { row.Cells[colStatus.Index].Style.BackColor = Color.Red; }
	            if (!cInfo.address.Country.Equals(row.Cells[colCountry.Index].Value?.ToString() ?? "")) { row.Cells[colCountry.Index].Style.BackColor = Color.Red; }
	            if (!cInfo.address.RegionCode.Equals(row.Cells[colRegionCode.Index].Value?.ToString() ?? "")) { row.Cells[colRegionCode.Index].Style.BackColor = Color.Red; }
                if (!licenseOrg.Equals(row.Cells[colIsLicense.Index].Value?.ToString() ?? "")) { row.Cells[colIsLicense.Index].Style.BackColor = Color.Red; }
            }
        }

		/// <summary>
		/// Escape closes the dialog only while the grid has keyboard focus, since the handler is
		/// attached to the grid.
		/// </summary>
		private void tableHistoryClients_KeyDown(object sender, KeyEventArgs e)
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
			this.tableHistoryClients = new EGAIS.Utils.GfDataGridView();
			this.colClientRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colInn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colKpp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCountry = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRegionCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRnn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colUnp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colChangeDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIsLicense = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.tableHistoryClients)).BeginInit();
			this.SuspendLayout();
			// 
			// tableHistoryClients
			// 
			this.tableHistoryClients.AllowUserToAddRows = false;
			this.tableHistoryClients.AllowUserToDeleteRows = false;
			this.tableHistoryClients.AllowUserToOrderColumns = true;
			this.tableHistoryClients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableHistoryClients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colClientRegId,
            this.colInn,
            this.colKpp,
            this.colFullName,
            this.colCountry,
            this.colRegionCode,
            this.colRnn,
            this.colUnp,
            this.colStatus,
            this.colChangeDate,
            this.colIsLicense});
			this.tableHistoryClients.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableHistoryClients.Location = new System.Drawing.Point(0, 0);
			this.tableHistoryClients.Name = "tableHistoryClients";
			this.tableHistoryClients.ReadOnly = true;
			this.tableHistoryClients.RowHeadersWidth = 25;
			this.tableHistoryClients.Size = new System.Drawing.Size(742, 308);
			this.tableHistoryClients.TabIndex = 3;
			this.tableHistoryClients.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tableHistoryClients_KeyDown);
			// 
			// colClientRegId
			// 
			this.colClientRegId.HeaderText = "Ид";
			this.colClientRegId.Name = "colClientRegId";
			this.colClientRegId.ReadOnly = true;
			// 
			// colInn
			// 
			this.colInn.HeaderText = "ИНН";
			this.colInn.Name = "colInn";
			this.colInn.ReadOnly = true;
			// 
			// colKpp
			// 
			this.colKpp.HeaderText = "КПП";
			this.colKpp.Name = "colKpp";
			this.colKpp.ReadOnly = true;
			// 
			// colFullName
			// 
			this.colFullName.HeaderText = "Наименование";
			this.colFullName.Name = "colFullName";
			this.colFullName.ReadOnly = true;

			// 
			// colCountry
			// 
			this.colCountry.HeaderText = "Страна";
			this.colCountry.Name = "colCountry";
			this.colCountry.ReadOnly = true;
			// 
			// colRegionCode
			// 
			this.colRegionCode.HeaderText = "Код региона";
			this.colRegionCode.Name = "colRegionCode";
			this.colRegionCode.ReadOnly = true;
			// 
			// colRnn
			// 
			this.colRnn.HeaderText = "РНН";
			this.colRnn.Name = "colRnn";
			this.colRnn.ReadOnly = true;
			// 
			// colUnp
			// 
			this.colUnp.HeaderText = "УНП";
			this.colUnp.Name = "colUnp";
			this.colUnp.ReadOnly = true;
			// 
			// colStatus
			// 
			this.colStatus.HeaderText = "Статус";
			this.colStatus.Name = "colStatus";
			this.colStatus.ReadOnly = true;
			// 
			// colChangeDate
			// 
			this.colChangeDate.HeaderText = "Дата изменения";
			this.colChangeDate.Name = "colChangeDate";
			this.colChangeDate.ReadOnly = true;
            // 
            // colIsLicense
            // 
            this.colIsLicense.HeaderText = "Наличие лицензии";
            this.colIsLicense.Name = "colIsLicense";
            this.colIsLicense.ReadOnly = true;
            // 
            // DHistoryKontragent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(742, 308);
			this.Controls.Add(this.tableHistoryClients);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DHistoryKontragent";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "История изменения контрагентов";
			((System.ComponentModel.ISupportInitialize)(this.tableHistoryClients)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// No component is added to this container in the shown code, so it stays null and Dispose
		/// skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private GfDataGridView tableHistoryClients;
		private DataGridViewTextBoxColumn colClientRegId;
		private DataGridViewTextBoxColumn colInn;
		private DataGridViewTextBoxColumn colKpp;
		private DataGridViewTextBoxColumn colFullName;
		private DataGridViewTextBoxColumn colCountry;
		private DataGridViewTextBoxColumn colRegionCode;
		private DataGridViewTextBoxColumn colRnn;
		private DataGridViewTextBoxColumn colUnp;
		private DataGridViewTextBoxColumn colStatus;
		private DataGridViewTextBoxColumn colChangeDate;
        private DataGridViewTextBoxColumn colIsLicense;
    }
}
