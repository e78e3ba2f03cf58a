/*
 * Lists stored queries from ExtQuery and shows the hidden query text of the selected row in an
 * editable box. That text can be saved back or run against the linked database of the current UTM,
 * with the result shown in the lower grid. The loading flag is set while code fills the grid or
 * text box, so SelectionChanged and TextChanged ignore those fills. isModify marks unsaved edits
 * and is cleared whenever text is shown from the database or saved. The Refresh button rereads the
 * list only after Closing() allows it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using libMain;
using libMain.Database;
using talveRia.Panel;
using talveRia.Utils;

namespace EGAIS.Panels.ExtDb
{
    /// <summary>
    /// Queries to the linked database (ExtQuery): list with description and parameters, editing the text of
    /// the selected query and running it in the current UTM's linked database. Parameter values are entered
    /// separated by «;» in the query's parameter order.
    /// </summary>
    public class PanelExtQuery : MainPanelClass
    {
        private bool loading;

        private IContainer components;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private DataGridView tableExtQuery;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewTextBoxColumn colParams;
        private DataGridViewTextBoxColumn colQuery;
        private TextBox tbQuery;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnRefresh;
        private Button btnSave;
        private Label label1;
        private TextBox tbParams;
        private Button btnRun;
        private DataGridView tableResult;

        public PanelExtQuery()
        {
            InitializeComponent();
        }

        public override string GetTip()
        {
            return "Запросы в связанную БД";
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
            FillTable();
        }

        private void FillTable()
        {
            // Without the flag, the fill would fire SelectionChanged as the selection moves;
            // instead ShowQuery runs once after the fill.
            loading = true;
            DbFunc.GetTable(tableExtQuery, "select Id, Description, Params, Query from ExtQuery order by Id");
            loading = false;
            ShowQuery();
        }

        private void ShowQuery()
        {
            loading = true;
            tbQuery.Text = tableExtQuery.CurrentRow == null ? string.Empty : tableExtQuery.CurrentRow.Cells[colQuery.Index].Value + string.Empty;
            loading = false;
            isModify = false;
        }

        private void tableExtQuery_SelectionChanged(object sender, EventArgs e)
        {
            if (loading) return;
            ShowQuery();
            // Old results are cleared so they are not shown under a different query.
            tableResult.Rows.Clear();
        }

        private void tbQuery_TextChanged(object sender, EventArgs e)
        {
            if (!loading) isModify = true;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // When Closing() returns false, FillTable is skipped and the edited text stays on
            // screen.
            if (!Closing()) return;
            FillTable();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (tableExtQuery.CurrentRow == null) return;
            if (DbFunc.ExecuteNonQuery("update ExtQuery set Query=@query where Id=@id", new SqlParameter("@query", tbQuery.Text.Trim()),
                new SqlParameter("@id", tableExtQuery.CurrentRow.Cells[colId.Index].Value)) == -2)
            {
                Messages.Error(this, Properties.Resources.ErrorSaveDoc);
                return;
            }
            // The hidden cell is updated too, so returning to this row shows the saved text
            // without rereading the list.
            tableExtQuery.CurrentRow.Cells[colQuery.Index].Value = tbQuery.Text.Trim();
            isModify = false;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbQuery.Text.Trim()))
            {
                Messages.Error(this, "Пустой запрос в связанную БД");
                return;
            }
            var values = new Dictionary<string, object>();
            if (tbParams.Text.Trim().Length > 0)
            {
                foreach (var v in tbParams.Text.Split(';'))
                {
                    // Values are named p1, p2 and so on in input order: "10; abc" gives p1="10"
                    // and p2="abc". An empty piece, as in "a;;b", still takes its number, with an
                    // empty value.
                    values.Add("p" + (values.Count + 1), v.Trim());
                }
            }
            Cursor = Cursors.WaitCursor;
            var res = ExternalDb.GetExtTable(tableResult, tbQuery.Text.Trim(), ExternalDb.GetParameters(values, Requisites.Utm));
            Cursor = Cursors.Default;
            if (!res.Result)
            {
                Messages.Error(this, res.Mess);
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
            components = new Container();
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            tableExtQuery = new DataGridView();
            colId = new DataGridViewTextBoxColumn();
            colDescription = new DataGridViewTextBoxColumn();
            colParams = new DataGridViewTextBoxColumn();
            colQuery = new DataGridViewTextBoxColumn();
            tbQuery = new TextBox();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnRefresh = new Button();
            btnSave = new Button();
            label1 = new Label();
            tbParams = new TextBox();
            btnRun = new Button();
            tableResult = new DataGridView();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((ISupportInitialize)tableExtQuery).BeginInit();
            ((ISupportInitialize)tableResult).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(tableExtQuery);
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer1.Size = new System.Drawing.Size(725, 414);
            splitContainer1.SplitterDistance = 150;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(tbQuery);
            splitContainer2.Panel1.Controls.Add(flowLayoutPanel1);
            splitContainer2.Panel2.Controls.Add(tableResult);
            splitContainer2.Size = new System.Drawing.Size(725, 260);
            splitContainer2.SplitterDistance = 120;
            // 
            // tableExtQuery
            // 
            tableExtQuery.AllowUserToAddRows = false;
            tableExtQuery.AllowUserToDeleteRows = false;
            tableExtQuery.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableExtQuery.Columns.AddRange(new DataGridViewColumn[] { colId, colDescription, colParams, colQuery });
            tableExtQuery.Dock = DockStyle.Fill;
            tableExtQuery.MultiSelect = false;
            tableExtQuery.Name = "tableExtQuery";
            tableExtQuery.ReadOnly = true;
            tableExtQuery.RowHeadersWidth = 25;
            tableExtQuery.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableExtQuery.SelectionChanged += new EventHandler(tableExtQuery_SelectionChanged);
            // 
            // colId
            // 
            colId.HeaderText = "№";
            colId.Name = "colId";
            colId.Width = 40;
            // 
            // colDescription
            // 
            colDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colDescription.HeaderText = "Описание";
            colDescription.Name = "colDescription";
            // 
            // colParams
            // 
            colParams.HeaderText = "Параметры";
            colParams.Name = "colParams";
            colParams.Width = 200;
            // 
            // colQuery
            // 
            colQuery.Name = "colQuery";
            colQuery.Visible = false;
            // 
            // tbQuery
            // 
            tbQuery.Dock = DockStyle.Fill;
            tbQuery.Multiline = true;
            tbQuery.Name = "tbQuery";
            tbQuery.ScrollBars = ScrollBars.Vertical;
            tbQuery.TextChanged += new EventHandler(tbQuery_TextChanged);
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.Controls.Add(btnRefresh);
            flowLayoutPanel1.Controls.Add(btnSave);
            flowLayoutPanel1.Controls.Add(label1);
            flowLayoutPanel1.Controls.Add(tbParams);
            flowLayoutPanel1.Controls.Add(btnRun);
            flowLayoutPanel1.Dock = DockStyle.Bottom;
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnRefresh
            // 
            btnRefresh.AutoSize = true;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Text = "Перечитать";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            // 
            // btnSave
            // 
            btnSave.AutoSize = true;
            btnSave.Name = "btnSave";
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Name = "label1";
            label1.Padding = new Padding(0, 6, 0, 0);
            label1.Text = "Значения параметров (через ;):";
            // 
            // tbParams
            // 
            tbParams.Name = "tbParams";
            tbParams.Size = new System.Drawing.Size(200, 20);
            // 
            // btnRun
            // 
            btnRun.AutoSize = true;
            btnRun.Name = "btnRun";
            btnRun.Text = "Выполнить";
            btnRun.UseVisualStyleBackColor = true;
            btnRun.Click += new EventHandler(btnRun_Click);
            // 
            // tableResult
            // 
            tableResult.AllowUserToAddRows = false;
            tableResult.AllowUserToDeleteRows = false;
            tableResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableResult.Dock = DockStyle.Fill;
            tableResult.Name = "tableResult";
            tableResult.ReadOnly = true;
            tableResult.RowHeadersWidth = 25;
            // 
            // PanelExtQuery
            // 
            Controls.Add(splitContainer1);
            Name = "PanelExtQuery";
            Size = new System.Drawing.Size(725, 414);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel1.PerformLayout();
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)tableExtQuery).EndInit();
            ((ISupportInitialize)tableResult).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
