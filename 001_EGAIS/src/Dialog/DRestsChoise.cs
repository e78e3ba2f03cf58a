/*
 * Shows a modal list of rest snapshots received for the current UTM, one row per snapshot with its
 * id, local date and count of spec positions. The constructor picks the header and spec tables
 * from isShop and loads the grid once. After ShowDialog returns OK, from the OK button or a double
 * click on a data row, the caller reads the chosen row with GetId and GetDate.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using EGAIS.Utils;
using libMain;
using libMain.Database;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Picks received rests of the current UTM: register 1 (ReplyRests) or, for the shop floor, register 2 (RestsShop).
    /// </summary>
    public class DRestsChoise : JDialog
    {
        private System.ComponentModel.IContainer components;
        private GfDataGridView tableRests;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colCount;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;

        /// <param name="isShop">Shop floor rests (register 2)</param>
        public DRestsChoise(bool isShop)
        {
            InitializeComponent();
            // The left join with count(s.BaseId) keeps a snapshot with no spec rows and shows 0
            // positions for it. The date is shifted by the server's UTC offset in hours minus 3:
            // on a server at UTC+5, a stored 10:00 is shown as 12:00.
            string table = isShop ? "RestsShop" : "ReplyRests";
            string spec = isShop ? "RestsShopSpec" : "ReplyRestsSpec";
            Text = isShop ? "Остатки торгового зала (Регистр 2)" : "Остатки склада (Регистр 1)";
            // The EGAIS reply date is Moscow time, shown as local, as in the rests panels.
            DbFunc.GetTable(tableRests, "select r.id, dateadd(hh,(datediff(hh, getutcdate(), getdate())-3),r.RestsDate), count(s.BaseId) from " + table + " r " +
                "left join " + spec + " s on s.BaseId=r.id where r.utmid=@utmId group by r.id, r.RestsDate order by r.id desc",
                new[] { new SqlParameter("@utmId", Requisites.UtmId) });
        }

        /// <summary>
        /// Id of the selected rests; 0 - none selected
        /// </summary>
        public int GetId()
        {
            // Convert.ToInt32 turns the id cell into an int.
            return tableRests.CurrentRow == null ? 0 : Convert.ToInt32(tableRests.CurrentRow.Cells[colId.Index].Value);
        }

        /// <summary>
        /// Date of the selected rests (local time) as text
        /// </summary>
        public string GetDate()
        {
            // Appending string.Empty turns a null cell into an empty string instead of null.
            return tableRests.CurrentRow == null ? string.Empty : tableRests.CurrentRow.Cells[colDate.Index].Value + string.Empty;
        }

        private void tableRests_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, so only a data row closes the dialog with OK.
            if (e.RowIndex >= 0) DialogResult = DialogResult.OK;
        }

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
            tableRests = new GfDataGridView();
            colId = new DataGridViewTextBoxColumn { Name = "colId", HeaderText = "Ид" };
            colDate = new DataGridViewTextBoxColumn { Name = "colDate", HeaderText = "Дата остатков(местное)", Width = 150 };
            colCount = new DataGridViewTextBoxColumn { Name = "colCount", HeaderText = "Позиций" };
            tableLayoutPanel1 = new TableLayoutPanel();
            btnOk = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)tableRests).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            tableRests.AllowUserToAddRows = false;
            tableRests.AllowUserToDeleteRows = false;
            tableRests.ReadOnly = true;
            tableRests.MultiSelect = false;
            tableRests.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableRests.RowHeadersWidth = 25;
            tableRests.Columns.AddRange(new DataGridViewColumn[] { colId, colDate, colCount });
            tableRests.Dock = DockStyle.Fill;
            tableRests.Name = "tableRestsChoise";
            tableRests.CellDoubleClick += tableRests_CellDoubleClick;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(btnOk, 0, 0);
            tableLayoutPanel1.Controls.Add(btnCancel, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Bottom;
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(420, 30);
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Anchor = AnchorStyles.Right;
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Text = "OK";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Left;
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Отмена";
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(420, 300);
            Controls.Add(tableRests);
            Controls.Add(tableLayoutPanel1);
            Name = "DRestsChoise";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)tableRests).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
