using System;
using System.Windows.Forms;
using EGAIS.Utils;
using libMain.Database;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Picks mark counting processes (ProcessMark): their marks (ProcessMarkSpec) go into the document.
    /// </summary>
    public class DProcessMark : JDialog
    {
        private System.ComponentModel.IContainer components;
        private GfDataGridView tableProcess;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colCount;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;

        public DProcessMark()
        {
            InitializeComponent();
            DbFunc.GetTable(tableProcess, "select p.id, p.ProcDate, count(s.MarkCode) from ProcessMark p left join ProcessMarkSpec s on s.BaseId=p.id " +
                "group by p.id, p.ProcDate order by p.id desc");
        }

        /// <summary>
        /// Indices of the selected rows
        /// </summary>
        public int[] GetSelectedRows()
        {
            var rows = new int[tableProcess.SelectedRows.Count];
            int i = 0;
            foreach (DataGridViewRow row in tableProcess.SelectedRows)
            {
                rows[i++] = row.Index;
            }
            return rows;
        }

        /// <summary>
        /// Id of the counting process in row
        /// </summary>
        public object GetValue(int row)
        {
            return row < tableProcess.RowCount ? tableProcess.Rows[row].Cells[colId.Index].Value : null;
        }

        private void tableProcess_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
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
            tableProcess = new GfDataGridView();
            colId = new DataGridViewTextBoxColumn { Name = "colId", HeaderText = "Ид" };
            colDate = new DataGridViewTextBoxColumn { Name = "colDate", HeaderText = "Дата подсчёта", Width = 150 };
            colCount = new DataGridViewTextBoxColumn { Name = "colCount", HeaderText = "Количество марок" };
            tableLayoutPanel1 = new TableLayoutPanel();
            btnOk = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)tableProcess).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            tableProcess.AllowUserToAddRows = false;
            tableProcess.AllowUserToDeleteRows = false;
            tableProcess.ReadOnly = true;
            tableProcess.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableProcess.RowHeadersWidth = 25;
            tableProcess.Columns.AddRange(new DataGridViewColumn[] { colId, colDate, colCount });
            tableProcess.Dock = DockStyle.Fill;
            tableProcess.Name = "tableProcess";
            tableProcess.CellDoubleClick += tableProcess_CellDoubleClick;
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
            Controls.Add(tableProcess);
            Controls.Add(tableLayoutPanel1);
            Name = "DProcessMark";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Процессы подсчёта марок";
            ((System.ComponentModel.ISupportInitialize)tableProcess).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
