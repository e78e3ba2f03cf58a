/*
 * Read-only dialog listing TTNHistoryF2RegSpec rows for one identity, reached from the given base
 * id through TTNInformBReg and TTNHistoryF2Reg and ordered by lev. The query runs once, from the
 * constructor.
 */
using EGAIS.Utils;
using libMain.Database;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace EGAIS.Dialog
{
    public class DTTNHistoryF2 : JDialog
    {
        private System.ComponentModel.IContainer components;
        private GfDataGridView tableTTNHistoryF2;
        private DataGridViewTextBoxColumn colLev;
        private DataGridViewTextBoxColumn colForm2;
        private DataGridViewTextBoxColumn colParentForm2;
        private DataGridViewTextBoxColumn colShipper;
        private DataGridViewTextBoxColumn colConsignee;
        private DataGridViewTextBoxColumn colWbRegId;
        private DataGridViewTextBoxColumn colCount;

        public DTTNHistoryF2(int baseId, string identity)
        {
            InitializeComponent();

            FillTableListAp(baseId, identity);
        }

        private void FillTableListAp(int baseId, string identity)
        {
            // Shipper and consignee show the client ShortName when a Clients row has that
            // ClientRegId, otherwise the raw id; the seven selected values match the seven
            // designer columns in order.
            var q =
                "select hs.lev, hs.Form2, hs.parentForm2, coalesce(c1.ShortName, hs.Shipper), coalesce(c2.ShortName, hs.Consignee), hs.WBRegId, hs.amount";
                q += " from TTNHistoryF2RegSpec hs left join Clients c1 ON c1.ClientRegId=hs.Shipper left join Clients c2 ON c2.ClientRegId=hs.Consignee, TTNHistoryF2Reg h, TTNInformBReg ib where hs.BaseId=h.Id and hs.[Identity]=@identity and h.BaseId=ib.Id and ib.BaseId=@baseId order by lev";

            var parameters = new[]
            {
                new SqlParameter("@identity", identity),
                new SqlParameter("@baseId", baseId),
            };
            DbFunc.GetTable(tableTTNHistoryF2, q, parameters);
        }

        private void tableHistoryAp_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc closes the dialog.
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; colCount shows its values with three decimals through the F3 format.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle countCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableTTNHistoryF2 = new EGAIS.Utils.GfDataGridView();
            this.colLev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colForm2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParentForm2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShipper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConsignee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWbRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tableTTNHistoryF2)).BeginInit();
            this.SuspendLayout();
            this.tableTTNHistoryF2.AllowUserToAddRows = false;
            this.tableTTNHistoryF2.AllowUserToDeleteRows = false;
            this.tableTTNHistoryF2.AllowUserToOrderColumns = true;
            this.tableTTNHistoryF2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableTTNHistoryF2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLev,
            this.colForm2,
            this.colParentForm2,
            this.colShipper,
            this.colConsignee,
            this.colWbRegId,
            this.colCount});
            this.tableTTNHistoryF2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableTTNHistoryF2.Location = new System.Drawing.Point(0, 0);
            this.tableTTNHistoryF2.Name = "tableTTNHistoryF2";
            this.tableTTNHistoryF2.ReadOnly = true;
            this.tableTTNHistoryF2.RowHeadersWidth = 25;
            this.tableTTNHistoryF2.Size = new System.Drawing.Size(829, 308);
            this.tableTTNHistoryF2.TabIndex = 3;
            this.tableTTNHistoryF2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tableHistoryAp_KeyDown);
            this.colLev.HeaderText = "Уровень";
            this.colLev.Name = "colLev";
            this.colLev.ReadOnly = true;
            this.colForm2.HeaderText = "Справка 2";
            this.colForm2.Name = "colForm2";
            this.colForm2.ReadOnly = true;
            this.colParentForm2.HeaderText = "Родительская справка 2";
            this.colParentForm2.Name = "colParentForm2";
            this.colParentForm2.ReadOnly = true;
            this.colShipper.HeaderText = "Грузоотправитель";
            this.colShipper.Name = "colShipper";
            this.colShipper.ReadOnly = true;
            this.colConsignee.HeaderText = "Грузополучатель";
            this.colConsignee.Name = "colConsignee";
            this.colConsignee.ReadOnly = true;
            this.colWbRegId.HeaderText = "Регистрация движения";
            this.colWbRegId.Name = "colWbRegId";
            this.colWbRegId.ReadOnly = true;
            countCellStyle.Format = "F3";
            this.colCount.DefaultCellStyle = countCellStyle;
            this.colCount.HeaderText = "Количество";
            this.colCount.Name = "colCount";
            this.colCount.ReadOnly = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 308);
            this.Controls.Add(this.tableTTNHistoryF2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DTTNHistoryF2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Квитанция о регистрации справок 2 для ТТН";
            ((System.ComponentModel.ISupportInitialize)(this.tableTTNHistoryF2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
