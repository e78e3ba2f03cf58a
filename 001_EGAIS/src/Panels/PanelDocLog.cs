/*
 * Shows the log of automatic operations for the current UTM, newest first, with an optional
 * errors-only filter. FillTable runs on UpdatePanel, on the refresh button and whenever the
 * checkbox changes. A double-click opens the row's result and description in a DLog window.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using libMain;
using libMain.Database;
using talveRia.Dialog;
using talveRia.Panel;

namespace EGAIS.Panels
{
    /// <summary>
    /// Log of automatic operations of the current UTM (DocToSendLog), newest first; can show errors only.
    /// A double-click shows the full description.
    /// </summary>
    public class PanelDocLog : MainPanelClass
    {
        private IContainer components;
        private DataGridView tableLog;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colOperation;
        private DataGridViewCheckBoxColumn colIsError;
        private DataGridViewTextBoxColumn colError;
        private DataGridViewTextBoxColumn colDescription;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnRefresh;
        private CheckBox cbOnlyError;

        public PanelDocLog()
        {
            InitializeComponent();
        }

        public override string GetTip()
        {
            return "Журнал автоопераций";
        }

        public override bool Closing()
        {
            return true;
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
            FillTable();
        }

        private void FillTable()
        {
            // Loads at most 1000 rows. The errors-only filter is added to the SQL text when the
            // box is checked, and id breaks ties between equal dates.
            DbFunc.GetTable(tableLog, "select top 1000 Date, Operation, isError, Error, Description from DocToSendLog where UtmId=@utmId" +
                (cbOnlyError.Checked ? " and isError=1" : string.Empty) + " order by Date desc, id desc",
                new[] { new SqlParameter("@utmId", Requisites.UtmId) });
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            FillTable();
        }

        private void tableLog_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            var row = tableLog.Rows[e.RowIndex];
            // Shows the result and then the description on a new line.
            new DLog(row.Cells[colError.Index].Value + "\n" + row.Cells[colDescription.Index].Value).Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cbOnlyError.CheckedChanged is wired to the refresh handler, so toggling it reloads at
        /// once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var dateStyle = new DataGridViewCellStyle();
            tableLog = new DataGridView();
            colDate = new DataGridViewTextBoxColumn();
            colOperation = new DataGridViewTextBoxColumn();
            colIsError = new DataGridViewCheckBoxColumn();
            colError = new DataGridViewTextBoxColumn();
            colDescription = new DataGridViewTextBoxColumn();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnRefresh = new Button();
            cbOnlyError = new CheckBox();
            ((ISupportInitialize)tableLog).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLog
            // 
            tableLog.AllowUserToAddRows = false;
            tableLog.AllowUserToDeleteRows = false;
            tableLog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLog.Columns.AddRange(new DataGridViewColumn[] { colDate, colOperation, colIsError, colError, colDescription });
            tableLog.Dock = DockStyle.Fill;
            tableLog.Name = "tableLog";
            tableLog.ReadOnly = true;
            tableLog.RowHeadersWidth = 25;
            tableLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableLog.CellDoubleClick += new DataGridViewCellEventHandler(tableLog_CellDoubleClick);
            // 
            // colDate
            // 
            dateStyle.Format = "dd.MM.yyyy HH:mm:ss";
            colDate.DefaultCellStyle = dateStyle;
            colDate.HeaderText = "Дата";
            colDate.Name = "colDate";
            colDate.Width = 120;
            // 
            // colOperation
            // 
            colOperation.HeaderText = "Операция";
            colOperation.Name = "colOperation";
            colOperation.Width = 200;
            // 
            // colIsError
            // 
            colIsError.HeaderText = "Ошибка";
            colIsError.Name = "colIsError";
            colIsError.Width = 60;
            // 
            // colError
            // 
            colError.HeaderText = "Результат";
            colError.Name = "colError";
            colError.Width = 200;
            // 
            // colDescription
            // 
            colDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colDescription.HeaderText = "Описание";
            colDescription.Name = "colDescription";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.Controls.Add(btnRefresh);
            flowLayoutPanel1.Controls.Add(cbOnlyError);
            flowLayoutPanel1.Dock = DockStyle.Top;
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
            // cbOnlyError
            // 
            cbOnlyError.AutoSize = true;
            cbOnlyError.Name = "cbOnlyError";
            cbOnlyError.Padding = new Padding(0, 4, 0, 0);
            cbOnlyError.Text = "Только ошибки";
            cbOnlyError.UseVisualStyleBackColor = true;
            cbOnlyError.CheckedChanged += new EventHandler(btnRefresh_Click);
            // 
            // PanelDocLog
            // 
            Controls.Add(tableLog);
            Controls.Add(flowLayoutPanel1);
            Name = "PanelDocLog";
            Size = new System.Drawing.Size(725, 414);
            ((ISupportInitialize)tableLog).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
