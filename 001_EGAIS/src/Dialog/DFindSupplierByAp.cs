/*
 * Lets the user choose a contractor from Clients by searching on FSRAR id, short or full name, or
 * INN. When an alcohol code is given, the list is limited to clients that appear as shippers in
 * FormAB for that code. OK without a current row shows a warning and keeps the dialog open.
 * GetClientRegId returns the choice.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using EGAIS.Utils;
using libMain.Database;
using talveRia.MoreClass;
using talveRia.Utils;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Picks a contractor: search by FSRAR id, name or INN; with an alcohol code, only suppliers
    /// of that product (shippers of its forms B).
    /// </summary>
    public class DFindSupplierByAp : JDialog
    {
        private readonly string alcCode;
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel panelFind;
        private TextBox tbFilter;
        private Button btnFind;
        private GfDataGridView tableClients;
        private DataGridViewTextBoxColumn colClientRegId;
        private DataGridViewTextBoxColumn colShortName;
        private DataGridViewTextBoxColumn colInn;
        private DataGridViewTextBoxColumn colKpp;
        private DataGridViewTextBoxColumn colAddress;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;

        public DFindSupplierByAp(string alcCode)
        {
            InitializeComponent();
            // The code is stored before FillTable, which adds the shipper restriction only when it
            // is non-empty.
            this.alcCode = alcCode;
            if (!string.IsNullOrEmpty(alcCode)) Text += " продукции " + alcCode;
            FillTable();
        }

        private void FillTable()
        {
            // An empty search becomes "%%", which matches every client with a non-null id, name or
            // INN. Rows where all four are null never appear.
            string sql = "select c.ClientRegId, coalesce(c.ShortName, c.FullName), c.INN, c.KPP, c.Description from Clients c where (c.ClientRegId like @filter or c.ShortName like @filter " +
                         "or c.FullName like @filter or c.INN like @filter)";
            // @alcCode is always sent, with null replaced by an empty string, even when this
            // clause is not added.
            if (!string.IsNullOrEmpty(alcCode)) sql += " and c.ClientRegId in (select ClientIdShipper from FormAB where AlcCode=@alcCode)";
            // Sorting is by ShortName while the name column falls back to FullName, so clients
            // without a short name sort by null.
            DbFunc.GetTable(tableClients, sql + " order by c.ShortName",
                new[] { new SqlParameter("@filter", "%" + tbFilter.Text.Trim() + "%"), new SqlParameter("@alcCode", alcCode ?? string.Empty) });
        }

        /// <summary>
        /// FSRAR id (Id) and name of the selected contractor; null if nothing is selected
        /// </summary>
        public IdName<string> GetClientRegId()
        {
            if (tableClients.CurrentRow == null) return null;
            // Null cells become "", so the caller gets an empty id rather than null when a value
            // is missing.
            return new IdName<string>(tableClients.CurrentRow.Cells[colClientRegId.Index].Value + string.Empty, tableClients.CurrentRow.Cells[colShortName.Index].Value + string.Empty);
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            FillTable();
        }

        private void tbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                FillTable();
                e.SuppressKeyPress = true;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With a current row the handler does nothing, and the button's DialogResult OK closes
            // the form.
            if (tableClients.CurrentRow != null) return;
            Messages.Warning(this, "Выберите контрагента");
            DialogResult = DialogResult.None;
        }

        private void tableClients_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, which is ignored.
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
            panelFind = new FlowLayoutPanel();
            tbFilter = new TextBox();
            btnFind = new Button();
            tableClients = new GfDataGridView();
            colClientRegId = new DataGridViewTextBoxColumn { Name = "colClientRegId", HeaderText = "Код ФСРАР", Width = 100 };
            colShortName = new DataGridViewTextBoxColumn { Name = "colShortName", HeaderText = "Наименование", Width = 250 };
            colInn = new DataGridViewTextBoxColumn { Name = "colInn", HeaderText = "ИНН" };
            colKpp = new DataGridViewTextBoxColumn { Name = "colKpp", HeaderText = "КПП" };
            colAddress = new DataGridViewTextBoxColumn { Name = "colAddress", HeaderText = "Адрес", Width = 300 };
            tableLayoutPanel1 = new TableLayoutPanel();
            btnOk = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)tableClients).BeginInit();
            panelFind.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            panelFind.Controls.Add(tbFilter);
            panelFind.Controls.Add(btnFind);
            panelFind.Dock = DockStyle.Top;
            panelFind.Size = new System.Drawing.Size(700, 30);
            tbFilter.Size = new System.Drawing.Size(250, 20);
            tbFilter.KeyDown += tbFilter_KeyDown;
            btnFind.Size = new System.Drawing.Size(75, 23);
            btnFind.Text = "Найти";
            btnFind.Click += btnFind_Click;
            tableClients.AllowUserToAddRows = false;
            tableClients.AllowUserToDeleteRows = false;
            tableClients.ReadOnly = true;
            tableClients.MultiSelect = false;
            tableClients.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableClients.RowHeadersWidth = 25;
            tableClients.Columns.AddRange(new DataGridViewColumn[] { colClientRegId, colShortName, colInn, colKpp, colAddress });
            tableClients.Dock = DockStyle.Fill;
            tableClients.Name = "tableClients";
            tableClients.CellDoubleClick += tableClients_CellDoubleClick;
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
            btnOk.Click += btnOk_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Left;
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Отмена";
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(700, 400);
            Controls.Add(tableClients);
            Controls.Add(panelFind);
            Controls.Add(tableLayoutPanel1);
            Name = "DFindSupplierByAp";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Выбор контрагента";
            ((System.ComponentModel.ISupportInitialize)tableClients).EndInit();
            panelFind.ResumeLayout(false);
            panelFind.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
