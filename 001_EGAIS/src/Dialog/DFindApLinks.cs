/*
 * Lists accounting articles from ApLinks for a given alcohol code and lets the user pick one. With
 * an empty search box the table shows that code's links, with the main link first. Typing text and
 * pressing Find or Enter searches articles and names across all codes instead. The caller reads
 * the choice with GetArticle after OK or a double-click.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using EGAIS.Utils;
using libMain.Database;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Picks an accounting system article linked to the alcohol code (ApLinks); search covers all links.
    /// </summary>
    public class DFindApLinks : JDialog
    {
        private readonly string alcCode;
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel panelFind;
        private TextBox tbFilter;
        private Button btnFind;
        private GfDataGridView tableLinks;
        private DataGridViewTextBoxColumn colArticle;
        private DataGridViewTextBoxColumn colGoodName;
        private DataGridViewTextBoxColumn colAlcCode;
        private DataGridViewCheckBoxColumn colIsMain;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;

        public DFindApLinks(string alcCode)
        {
            InitializeComponent();
            // The code must be stored before FillTable runs, because FillTable reads it for the
            // unfiltered query.
            this.alcCode = alcCode;
            Text += " " + alcCode;
            FillTable();
        }

        /// <summary>
        /// No search text: links of the alcohol code; with text: links whose article or name contains it
        /// </summary>
        private void FillTable()
        {
            string filter = tbFilter.Text.Trim();
            if (filter.Length == 0)
            {
                // A null code is sent as an empty string. Sorting by IsMain desc puts the main
                // link at the top.
                DbFunc.GetTable(tableLinks, "select Article, GoodName, AlcCode, IsMain from ApLinks where AlcCode=@alcCode order by IsMain desc, Article",
                    new[] { new SqlParameter("@alcCode", alcCode ?? string.Empty) });
            }
            else
            {
                // The text is wrapped in % on both sides, so "12" matches any article or name
                // containing 12. The alcohol code is not used here.
                DbFunc.GetTable(tableLinks, "select Article, GoodName, AlcCode, IsMain from ApLinks where Article like @filter or GoodName like @filter order by Article",
                    new[] { new SqlParameter("@filter", "%" + filter + "%") });
            }
        }

        /// <summary>
        /// Article of the selected row; null if nothing is selected
        /// </summary>
        public object GetArticle()
        {
            // The raw cell value is returned, so the caller must convert it itself.
            return tableLinks.CurrentRow?.Cells[colArticle.Index].Value;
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
                // SuppressKeyPress stops the Enter key from being processed further by the text
                // box.
                e.SuppressKeyPress = true;
            }
        }

        private void tableLinks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, so double-clicking a header does not close the
            // dialog.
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
            tableLinks = new GfDataGridView();
            colArticle = new DataGridViewTextBoxColumn { Name = "colArticle", HeaderText = "Артикул" };
            colGoodName = new DataGridViewTextBoxColumn { Name = "colGoodName", HeaderText = "Наименование", Width = 250 };
            colAlcCode = new DataGridViewTextBoxColumn { Name = "colAlcCode", HeaderText = "Алкокод", Width = 150 };
            colIsMain = new DataGridViewCheckBoxColumn { Name = "colIsMain", HeaderText = "Основной" };
            tableLayoutPanel1 = new TableLayoutPanel();
            btnOk = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)tableLinks).BeginInit();
            panelFind.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            panelFind.Controls.Add(tbFilter);
            panelFind.Controls.Add(btnFind);
            panelFind.Dock = DockStyle.Top;
            panelFind.Size = new System.Drawing.Size(600, 30);
            tbFilter.Size = new System.Drawing.Size(250, 20);
            tbFilter.KeyDown += tbFilter_KeyDown;
            btnFind.Size = new System.Drawing.Size(75, 23);
            btnFind.Text = "Найти";
            btnFind.Click += btnFind_Click;
            tableLinks.AllowUserToAddRows = false;
            tableLinks.AllowUserToDeleteRows = false;
            tableLinks.ReadOnly = true;
            tableLinks.MultiSelect = false;
            tableLinks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableLinks.RowHeadersWidth = 25;
            tableLinks.Columns.AddRange(new DataGridViewColumn[] { colArticle, colGoodName, colAlcCode, colIsMain });
            tableLinks.Dock = DockStyle.Fill;
            tableLinks.Name = "tableApLinks";
            tableLinks.CellDoubleClick += tableLinks_CellDoubleClick;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(btnOk, 0, 0);
            tableLayoutPanel1.Controls.Add(btnCancel, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Bottom;
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(600, 30);
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Anchor = AnchorStyles.Right;
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Text = "OK";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Left;
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Отмена";
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(600, 350);
            Controls.Add(tableLinks);
            Controls.Add(panelFind);
            Controls.Add(tableLayoutPanel1);
            Name = "DFindApLinks";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Связанные артикулы";
            ((System.ComponentModel.ISupportInitialize)tableLinks).EndInit();
            panelFind.ResumeLayout(false);
            panelFind.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
