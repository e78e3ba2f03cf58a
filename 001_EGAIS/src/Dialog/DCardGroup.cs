/*
 * Dialog for picking an article: the left tree holds groups under a root node "Все", and selecting
 * a node loads that group's cards into the grid on the right through an external query. The
 * constructor builds the tree, and selecting the root there triggers the grid refresh, which for
 * the root just empties the grid. The search box hides grid rows whose article and name both lack
 * the typed text. The dialog closes with OK from the button or a row double click, and the caller
 * then reads the chosen row through GetSelectedRows and GetValue, with EnumColumns giving the
 * column indexes.
 */
using EGAIS.Utils;
using libMain;
using libMain.Database;
using talveRia.Enums;
using talveRia.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static libMain.Database.ExternalDb;

namespace EGAIS.Dialog
{
    public class DCardGroup : JDialog
    {
        /// <summary>
        /// Owns the tooltip, so Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;
        private ToolTip toolTip1;
        private SplitContainer splitContainer1;
        private TreeView treeCard;
        private Panel panelFind;
        private TextBox tbFilter;
        private Button btnFind;
        private GfDataGridView tableExt;

        /// <summary>
        /// Columns of the card table (ExtQuery CardFromGroup): article, name
        /// </summary>
        public static class EnumColumns
        {
            public const int Артикул = 0;
            public const int Наименование = 1;
        }

        public DCardGroup()
        {
            InitializeComponent();

            // Must run after InitializeComponent, since it fills treeCard and its selection fires
            // treeCard_AfterSelect.
            FillTree();
        }

        private void FillTree()
        {
            treeCard.Nodes.Clear();

            var tNode = new TreeNode("Все");
            tNode.Expand();

            // When the query text is empty an error is shown, but the steps below still run with
            // that text.
            var sqlQuery = DbFunc.GetExtSQL(EnumExtQueryType.ClassCard);

            if (string.IsNullOrEmpty(sqlQuery))
            {
                Messages.Error(this, Properties.Resources.ErrorGetExtQuery);
            }

            GetTreeCard(tNode, sqlQuery);

            treeCard.Nodes.Add(tNode);
            // Selecting the root raises AfterSelect, so FillTableCard runs once here and clears
            // the grid.
            treeCard.SelectedNode = tNode;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Filters only on two or more characters after trimming; for example " a " trims to
            // "a", so every row is shown again.
            string s = tbFilter.Text.Trim();
            if (s.Length > 1)
            {
                // Clears the current cell first so that no row being hidden holds it.
                tableExt.CurrentCell = null;
                foreach (DataGridViewRow r in tableExt.Rows)
                {
                    bool b = false;
                    // Checks only the first two columns, EnumColumns.Артикул and Наименование,
                    // case-insensitively in the current culture; null cells never match.
                    for (var j = 0; j < 2; j++)
                    {
                        if (r.Cells[j].Value != null && r.Cells[j].Value.ToString().IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            b = true;
                            break;
                        }
                    }
                    r.Visible = b;
                }
            }
            else
            {
                foreach (DataGridViewRow r in tableExt.Rows)
                {
                    r.Visible = true;
                }
            }
            Cursor = Cursors.Default;
        }

        private void tbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter runs the same search; btnFind_Click never reads the null event args.
                btnFind_Click(sender, null);
            }
        }

        private void tableExt_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Swallows grid formatting and parsing errors instead of letting the grid raise them.
            e.ThrowException = false;
        }

        public int[] GetSelectedRows()
        {
            // Indexes come in the order of the SelectedRows collection; with no selection the
            // array is empty.
            var selRows = new int[tableExt.SelectedRows.Count];
            var k = 0;
            foreach (DataGridViewRow r in tableExt.SelectedRows)
            {
                selRows[k++] = r.Index;
            }
            return selRows;
        }

        public string GetValue(int row, int col)
        {
            // Out-of-range indexes give null; a null cell value becomes an empty string through
            // the concatenation.
            if ((tableExt.ColumnCount <= col) || (tableExt.RowCount <= row))
            {
                return null;
            }
            return (tableExt.Rows[row].Cells[col].Value + "");
        }

        public string GetValue(int colNum)
        {
            // Reads from the current row and returns null when there is none or the column is out
            // of range.
            if ((tableExt.CurrentRow == null) || (tableExt.ColumnCount <= colNum))
            {
                return null;
            }
            return (tableExt.CurrentRow.Cells[colNum].Value + "");
        }

        private void treeCard_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FillTableCard();
        }

        private void FillTableCard()
        {
            var nodeText = treeCard.SelectedNode.Text;
            // The root node empties the grid instead of running a query.
            if (nodeText != "Все")
            {
                var extQuery = DbFunc.GetExtSQL(EnumExtQueryType.CardFromGroup);

                if (string.IsNullOrEmpty(extQuery))
                {
                    Messages.Error(this, Properties.Resources.ErrorGetExtQuery);
                    return;
                }

                // The group code is the node text before its first space; for example, "15 Wine"
                // gives "15".
                var parameters = new Dictionary<String, Object>
                {
                    { "g", nodeText.Substring(0, nodeText.IndexOf(' ')) }
                };
                Cursor = Cursors.WaitCursor;
                // GetExtTable fills tableExt from the query; the cursor is restored before a false
                // Result shows its Mess as an error.
                var r = GetExtTable(tableExt, extQuery, GetParameters(parameters, Requisites.Utm));
                Cursor = Cursors.Default;
                if (!r.Result)
                {
                    Messages.Error(this, r.Mess);
                }
            }
            else
            {
                tableExt.Rows.Clear();
            }
        }

        private void tableExt_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click closes the dialog with OK, like btnOk, with the clicked row current
            // for the caller.
            DialogResult = DialogResult.OK;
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
        /// Designer layout: btnOk and btnCancel carry their DialogResult, and btnCancel is also the
        /// CancelButton, so Esc cancels; the grid is read-only with full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeCard = new System.Windows.Forms.TreeView();
            this.tableExt = new EGAIS.Utils.GfDataGridView();
            this.panelFind = new System.Windows.Forms.Panel();
            this.tbFilter = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableExt)).BeginInit();
            this.panelFind.SuspendLayout();
            this.SuspendLayout();
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 393);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(670, 30);
            this.tableLayoutPanel1.TabIndex = 20;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Location = new System.Drawing.Point(257, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(338, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeCard);
            this.splitContainer1.Panel2.Controls.Add(this.tableExt);
            this.splitContainer1.Panel2.Controls.Add(this.panelFind);
            this.splitContainer1.Size = new System.Drawing.Size(670, 393);
            this.splitContainer1.SplitterDistance = 223;
            this.splitContainer1.SplitterIncrement = 5;
            this.splitContainer1.TabIndex = 21;
            this.treeCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCard.HideSelection = false;
            this.treeCard.Location = new System.Drawing.Point(0, 0);
            this.treeCard.Name = "treeCard";
            this.treeCard.Size = new System.Drawing.Size(223, 393);
            this.treeCard.TabIndex = 1;
            this.treeCard.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeCard_AfterSelect);
            this.tableExt.AllowUserToAddRows = false;
            this.tableExt.AllowUserToDeleteRows = false;
            this.tableExt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableExt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableExt.Location = new System.Drawing.Point(0, 24);
            this.tableExt.Name = "tableExt";
            this.tableExt.ReadOnly = true;
            this.tableExt.RowHeadersWidth = 25;
            this.tableExt.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableExt.Size = new System.Drawing.Size(443, 369);
            this.tableExt.TabIndex = 4;
            this.tableExt.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableExt_CellDoubleClick);
            this.tableExt.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.tableExt_DataError);
            this.panelFind.Controls.Add(this.tbFilter);
            this.panelFind.Controls.Add(this.btnFind);
            this.panelFind.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFind.Location = new System.Drawing.Point(0, 0);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(443, 24);
            this.panelFind.TabIndex = 2;
            this.tbFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFilter.Location = new System.Drawing.Point(0, 0);
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(368, 20);
            this.tbFilter.TabIndex = 0;
            this.tbFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFilter_KeyDown);
            this.btnFind.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFind.Location = new System.Drawing.Point(368, 0);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 24);
            this.btnFind.TabIndex = 1;
            this.btnFind.Text = "Поиск";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(670, 423);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DCardGroup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Выбор артикула";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableExt)).EndInit();
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
