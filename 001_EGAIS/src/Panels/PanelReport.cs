/*
 * Lists the rows of the Reports table (name and template file) in a read-only grid and builds the
 * selected report on request. UpdatePanel loads the grid, and the refresh button reloads it. The
 * run button, or a double-click on a data row, passes the template path under the reports folder
 * and the DbConnectionString connection string to ReportFR, and shows its message if building
 * fails.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using libMain.Database;
using libReport;
using talveRia.Panel;
using talveRia.Utils;

namespace EGAIS.Panels
{
    /// <summary>
    /// Report list (Reports: name and .frx template from the reports folder). «Сформировать» or a double-click
    /// builds the selected report from the main database.
    /// </summary>
    public class PanelReport : MainPanelClass
    {
        private IContainer components;
        private DataGridView tableReports;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colFileName;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnRefresh;
        private Button btnRun;

        public PanelReport()
        {
            InitializeComponent();
        }

        public override string GetTip()
        {
            return "Отчёты";
        }

        public override bool Closing()
        {
            return true;
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
            DbFunc.GetTable(tableReports, "select Name, FileName from Reports order by Name");
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            UpdatePanel();
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            if (tableReports.CurrentRow == null || !UtilsMore.CheckFilesReport()) return;
            // The template path is relative to the working directory, as reports\<FileName>. A
            // null cell becomes an empty string through the concatenation, so Path.Combine gives
            // just "reports".
            var report = new ReportFR(Path.Combine("reports", tableReports.CurrentRow.Cells[colFileName.Index].Value + string.Empty),
                ConfigurationManager.ConnectionStrings["DbConnectionString"].ConnectionString);
            // Show returns a result object whose Result flag reports success and whose Mess text
            // explains a failure.
            var res = report.Show();
            if (!res.Result)
            {
                Messages.Error(this, "Ошибка формирования отчёта\n" + res.Mess);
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
            tableReports = new DataGridView();
            colName = new DataGridViewTextBoxColumn();
            colFileName = new DataGridViewTextBoxColumn();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnRefresh = new Button();
            btnRun = new Button();
            ((ISupportInitialize)tableReports).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableReports
            // 
            tableReports.AllowUserToAddRows = false;
            tableReports.AllowUserToDeleteRows = false;
            tableReports.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            tableReports.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableReports.Columns.AddRange(new DataGridViewColumn[] { colName, colFileName });
            tableReports.Dock = DockStyle.Fill;
            tableReports.MultiSelect = false;
            tableReports.Name = "tableReports";
            tableReports.ReadOnly = true;
            tableReports.RowHeadersWidth = 25;
            tableReports.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableReports.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnRun_Click(s, e); };
            // 
            // colName
            // 
            colName.HeaderText = "Отчёт";
            colName.Name = "colName";
            colName.FillWeight = 70;
            // 
            // colFileName
            // 
            colFileName.HeaderText = "Шаблон";
            colFileName.Name = "colFileName";
            colFileName.FillWeight = 30;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.Controls.Add(btnRefresh);
            flowLayoutPanel1.Controls.Add(btnRun);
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
            // btnRun
            // 
            btnRun.AutoSize = true;
            btnRun.Name = "btnRun";
            btnRun.Text = "Сформировать";
            btnRun.UseVisualStyleBackColor = true;
            btnRun.Click += new EventHandler(btnRun_Click);
            // 
            // PanelReport
            // 
            Controls.Add(tableReports);
            Controls.Add(flowLayoutPanel1);
            Name = "PanelReport";
            Size = new System.Drawing.Size(725, 414);
            ((ISupportInitialize)tableReports).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
