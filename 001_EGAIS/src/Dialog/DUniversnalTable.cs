/*
 * Runs a SQL text on the main database through DbFunc.GetDataSet and fills a read-only grid whose
 * columns are built from the first result table. The caller reads values of the current row after
 * the dialog closes. The constructor loads once; UpdateTable can be called again to rebuild the
 * grid for a new query.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EGAIS.Utils;
using libMain.Database;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Picks a row of a query result from the main database: columns and headers come from the field names.
    /// </summary>
    public class DUniversnalTable : JDialog
    {
        private System.ComponentModel.IContainer components;
        private GfDataGridView table;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;

        public DUniversnalTable(IWin32Window owner, string sql, bool multiSelect)
        {
            InitializeComponent();
            table.MultiSelect = multiSelect;
            // The dialog is centered over the owner only when the owner is a control that sits on
            // a form; otherwise the CenterScreen set in InitializeComponent stays.
            if (owner is Control control && control.FindForm() != null)
            {
                StartPosition = FormStartPosition.CenterParent;
            }
            UpdateTable(sql);
        }

        /// <summary>
        /// Reloads the table from the query
        /// </summary>
        public void UpdateTable(string sql)
        {
            var ds = DbFunc.GetDataSet(sql, "table");
            // Rows are cleared before columns, and both are rebuilt on each call, so the grid
            // takes the shape of whatever the new query returns. With no result table it stays
            // empty.
            table.Rows.Clear();
            table.Columns.Clear();
            if (ds.Tables.Count == 0) return;
            foreach (DataColumn c in ds.Tables[0].Columns)
            {
                // Columns are named col0, col1 and so on by ordinal, so GetValue indexes follow
                // the query's field order; each header shows the field name.
                table.Columns.Add("col" + c.Ordinal, c.ColumnName);
            }
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                table.Rows.Add(r.ItemArray);
            }
        }

        public void SetTitle(string title)
        {
            Text = title;
        }

        public void SetMultiSelect(bool multiSelect)
        {
            table.MultiSelect = multiSelect;
        }

        public void SetAutoSizeColumnsModeFill()
        {
            table.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        public int GetRowCount()
        {
            // Users cannot add rows, so this counts only rows loaded from the query.
            return table.RowCount;
        }

        /// <summary>
        /// Value of column col in the current row; null if there is no row or col is out of range
        /// </summary>
        public string GetValue(int col)
        {
            if (table.CurrentRow == null || col >= table.ColumnCount) return null;
            // Only the current row is read, even in multi-select mode; a null cell comes back as
            // an empty string.
            return table.CurrentRow.Cells[col].Value + string.Empty;
        }

        private void table_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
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
            table = new GfDataGridView();
            tableLayoutPanel1 = new TableLayoutPanel();
            btnOk = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)table).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            table.AllowUserToAddRows = false;
            table.AllowUserToDeleteRows = false;
            table.ReadOnly = true;
            table.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            table.RowHeadersWidth = 25;
            table.Dock = DockStyle.Fill;
            table.Name = "tableUniversal";
            table.CellDoubleClick += table_CellDoubleClick;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(btnOk, 0, 0);
            tableLayoutPanel1.Controls.Add(btnCancel, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Bottom;
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(700, 30);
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
            ClientSize = new System.Drawing.Size(700, 400);
            Controls.Add(table);
            Controls.Add(tableLayoutPanel1);
            Name = "DUniversnalTable";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Выбор";
            ((System.ComponentModel.ISupportInitialize)table).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
