/*
 * Runs a user-editable query against the linked database for a chosen year and quarter and writes
 * the returned rows as lines of a turnover declaration for the current UTM. Init fills in the
 * default period and the stored query text. btnRun_Click saves the query text back to ExtQuery,
 * runs it and shows the rows in tableResult. btnLoad_Click then reads tableResult cell by cell, by
 * column position, into Declaration and DeclarationSpec. Init must run before a load, because it
 * gives cbForm its first selection and that text is parsed as the form number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using libMain;
using libMain.Database;
using talveRia.Enums;
using talveRia.Panel;
using talveRia.Utils;

namespace EGAIS.Panels
{
    /// <summary>
    /// Loads a turnover declaration from RetailDeclaration data of the linked database. The query (ExtQuery
    /// RetailDeclaration, parameters: year, quarter) returns the declaration lines; «Загрузить» writes them to
    /// the current UTM's declaration for the chosen year, quarter, form and correction number (Declaration,
    /// DeclarationSpec), replacing the lines of one already loaded.
    /// </summary>
    public class PanelImpFromRetailDec : MainPanelClass
    {
        /// <summary>
        /// Query fields in order are the DeclarationSpec columns
        /// </summary>
        private static readonly string[] SpecColumns = { "ProductVCode", "ProducerRegId", "GoodStart", "WIProducer", "WISupplier", "WIImport",
            "WIBuyer", "WIOther", "WIMove", "WIAll", "Sale", "WOOther", "WOReturn", "WOMove", "WOAll" };

        private IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label1;
        private NumericUpDown numericYear;
        private Label label2;
        private NumericUpDown numericQuarter;
        private Label label3;
        private ComboBox cbForm;
        private Label label4;
        private NumericUpDown numericCorrect;
        private Button btnRun;
        private Button btnLoad;
        private Label lblResult;
        private SplitContainer splitContainer1;
        private TextBox tbQuery;
        private Label lblFields;
        private DataGridView tableResult;

        public PanelImpFromRetailDec()
        {
            InitializeComponent();
        }

        public override string GetTip()
        {
            return "Загрузка из RetailDeclaration";
        }

        public override bool Closing()
        {
            return true;
        }

        public override void Init()
        {
            // the previous quarter by default
            var date = DateTime.Today.AddMonths(-3);
            // Three months back always falls in the previous quarter. A day in February gives
            // November of the year before, and (11 - 1) / 3 + 1 = 4.
            numericYear.Value = date.Year;
            numericQuarter.Value = (date.Month - 1) / 3 + 1;
            cbForm.SelectedIndex = 0;
            // Loads the stored text of the RetailDeclaration query into the editor.
            tbQuery.Text = DbFunc.GetExtSQL(EnumExtQueryType.RetailDeclaration);
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            var query = tbQuery.Text.Trim();
            if (query.Length == 0)
            {
                Messages.Error(this, Properties.Resources.ErrorGetExtQuery);
                return;
            }
            // the query text is kept in ExtQuery with the other linked database queries
            var p = new[] { new SqlParameter("@id", (int)EnumExtQueryType.RetailDeclaration), new SqlParameter("@query", query) };
            // The update runs first and the insert only when no row was updated, so the query row
            // is created on first use and overwritten after that.
            if (DbFunc.ExecuteNonQuery("update ExtQuery set Query=@query where Id=@id", p) == 0)
            {
                DbFunc.ExecuteNonQuery("insert into ExtQuery(Id, Query, Description) values(@id, @query, @description)", p[0], p[1],
                    new SqlParameter("@description", "Декларация из RetailDeclaration. Параметры: год, квартал. Поля: как в DeclarationSpec, ProductVCode ... WOAll"));
            }
            var values = new Dictionary<string, object>();
            // Parameters are counted by the '?' and ':' characters in the query text. One such
            // character passes the year, two or more pass the year and the quarter, and none
            // passes neither.
            int count = query.Count(x => x == '?' || x == ':');
            if (count > 0) values.Add("year", (int)numericYear.Value);
            if (count > 1) values.Add("quarter", (int)numericQuarter.Value);
            Cursor = Cursors.WaitCursor;
            var res = ExternalDb.GetExtTable(tableResult, query, ExternalDb.GetParameters(values, Requisites.Utm));
            Cursor = Cursors.Default;
            // On success the label shows the row count. On failure the label is cleared and the
            // error message is shown.
            lblResult.Text = res.Result ? "Строк: " + tableResult.RowCount : string.Empty;
            if (!res.Result)
            {
                Messages.Error(this, res.Mess);
            }
        }

        private static decimal ToDecimal(object value)
        {
            // A missing value loads as 0.
            if (value == null || value == DBNull.Value) return 0;
            if (value is string s)
            {
                // Text accepts either a comma or a dot as the decimal separator, so " 12,5 "
                // becomes 12.5. Text that is not a number throws FormatException, which
                // btnLoad_Click catches for each row.
                return decimal.Parse(s.Trim().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
            }
            return Convert.ToDecimal(value);
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (tableResult.RowCount == 0) return;
            // The query must return at least the 15 DeclarationSpec fields. Extra columns are
            // ignored because cells are read by position.
            if (tableResult.ColumnCount < SpecColumns.Length)
            {
                Messages.Error(this, "Запрос должен возвращать " + SpecColumns.Length + " полей: " + string.Join(", ", SpecColumns));
                return;
            }
            // The same five values identify the declaration header in the lookup and fill it in
            // the insert.
            var head = new[] { new SqlParameter("@year", (short)numericYear.Value), new SqlParameter("@quarter", (short)numericQuarter.Value),
                new SqlParameter("@form", short.Parse(cbForm.Text)), new SqlParameter("@correct", (short)numericCorrect.Value),
                new SqlParameter("@utmId", Requisites.UtmId) };
            const string find = "select Id from Declaration where Year=@year and Quarter=@quarter and Form=@form and CorrectNumber=@correct and UtmId=@utmId";
            var id = DbFunc.GetObject(find, head);
            // An existing header keeps its Id and loses its lines, after confirmation. A new
            // header is inserted and then found again with the same lookup to get its Id.
            if (id != null)
            {
                if (Messages.Question(this, "Декларация за этот период уже загружена. Заменить её строки?") == DialogResult.No) return;
                DbFunc.ExecuteNonQuery("delete from DeclarationSpec where BaseId=@id", new SqlParameter("@id", id));
            }
            else
            {
                DbFunc.ExecuteNonQuery("insert into Declaration(Year, Quarter, CorrectNumber, Form, UtmId) values(@year, @quarter, @correct, @form, @utmId)", head);
                id = DbFunc.GetObject(find, head);
                if (id == null)
                {
                    Messages.Error(this, Properties.Resources.ErrorSaveDoc);
                    return;
                }
            }
            // Builds insert into DeclarationSpec(BaseId, ProductVCode, ..., WOAll) values(@id,
            // @ProductVCode, ..., @WOAll), so the parameter names follow SpecColumns.
            string insert = "insert into DeclarationSpec(BaseId, " + string.Join(", ", SpecColumns) + ") values(@id, @" + string.Join(", @", SpecColumns) + ")";
            int loaded = 0;
            foreach (DataGridViewRow row in tableResult.Rows)
            {
                var p = new List<SqlParameter> { new SqlParameter("@id", id) };
                try
                {
                    for (int i = 0; i < SpecColumns.Length; i++)
                    {
                        // The first two fields are codes and are stored as trimmed text. All the
                        // others go through ToDecimal.
                        p.Add(new SqlParameter("@" + SpecColumns[i], i < 2 ? (object)(row.Cells[i].Value + string.Empty).Trim() : ToDecimal(row.Cells[i].Value)));
                    }
                }
                catch (FormatException)
                {
                    // Row numbers are shown counting from 1. Loading stops at the first bad or
                    // failed row. Lines already inserted stay in the table, and loaded counts
                    // them.
                    Messages.Error(this, "Строка " + (row.Index + 1) + ": " + Properties.Resources.NoCorrectEnter);
                    break;
                }
                if (DbFunc.ExecuteNonQuery(insert, p.ToArray()) == -2)
                {
                    Messages.Error(this, "Строка " + (row.Index + 1) + ": " + Properties.Resources.ErrorSaveDoc);
                    break;
                }
                loaded++;
            }
            lblResult.Text = "Загружено строк: " + loaded;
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
        /// Control ranges: year 2000–2100, quarter 1–4, correction 0–99, and form 11 or 12 with no
        /// item selected until Init runs. The split is added before the top panel, so the panel
        /// docks first and the split fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            flowLayoutPanel1 = new FlowLayoutPanel();
            label1 = new Label();
            numericYear = new NumericUpDown();
            label2 = new Label();
            numericQuarter = new NumericUpDown();
            label3 = new Label();
            cbForm = new ComboBox();
            label4 = new Label();
            numericCorrect = new NumericUpDown();
            btnRun = new Button();
            btnLoad = new Button();
            lblResult = new Label();
            splitContainer1 = new SplitContainer();
            tbQuery = new TextBox();
            lblFields = new Label();
            tableResult = new DataGridView();
            flowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)numericYear).BeginInit();
            ((ISupportInitialize)numericQuarter).BeginInit();
            ((ISupportInitialize)numericCorrect).BeginInit();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)tableResult).BeginInit();
            SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.Controls.AddRange(new Control[] { label1, numericYear, label2, numericQuarter, label3, cbForm, label4, numericCorrect, btnRun, btnLoad, lblResult });
            flowLayoutPanel1.Dock = DockStyle.Top;
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Padding = new Padding(0, 6, 0, 0);
            label1.Text = "Год";
            // 
            // numericYear
            // 
            numericYear.Maximum = 2100;
            numericYear.Minimum = 2000;
            numericYear.Name = "numericYear";
            numericYear.Size = new System.Drawing.Size(60, 20);
            numericYear.Value = 2000;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Padding = new Padding(0, 6, 0, 0);
            label2.Text = "Квартал";
            // 
            // numericQuarter
            // 
            numericQuarter.Maximum = 4;
            numericQuarter.Minimum = 1;
            numericQuarter.Name = "numericQuarter";
            numericQuarter.Size = new System.Drawing.Size(40, 20);
            numericQuarter.Value = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Padding = new Padding(0, 6, 0, 0);
            label3.Text = "Форма";
            // 
            // cbForm
            // 
            cbForm.DropDownStyle = ComboBoxStyle.DropDownList;
            cbForm.Items.AddRange(new object[] { "11", "12" });
            cbForm.Name = "cbForm";
            cbForm.Size = new System.Drawing.Size(50, 21);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Padding = new Padding(0, 6, 0, 0);
            label4.Text = "Корректировка №";
            // 
            // numericCorrect
            // 
            numericCorrect.Maximum = 99;
            numericCorrect.Name = "numericCorrect";
            numericCorrect.Size = new System.Drawing.Size(40, 20);
            // 
            // btnRun
            // 
            btnRun.AutoSize = true;
            btnRun.Name = "btnRun";
            btnRun.Text = "Выполнить";
            btnRun.UseVisualStyleBackColor = true;
            btnRun.Click += new EventHandler(btnRun_Click);
            // 
            // btnLoad
            // 
            btnLoad.AutoSize = true;
            btnLoad.Name = "btnLoad";
            btnLoad.Text = "Загрузить в декларацию";
            btnLoad.UseVisualStyleBackColor = true;
            btnLoad.Click += new EventHandler(btnLoad_Click);
            // 
            // lblResult
            // 
            lblResult.AutoSize = true;
            lblResult.Name = "lblResult";
            lblResult.Padding = new Padding(0, 6, 0, 0);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(tbQuery);
            splitContainer1.Panel1.Controls.Add(lblFields);
            splitContainer1.Panel2.Controls.Add(tableResult);
            splitContainer1.Size = new System.Drawing.Size(725, 380);
            splitContainer1.SplitterDistance = 110;
            // 
            // tbQuery
            // 
            tbQuery.Dock = DockStyle.Fill;
            tbQuery.Multiline = true;
            tbQuery.Name = "tbQuery";
            tbQuery.ScrollBars = ScrollBars.Vertical;
            // 
            // lblFields
            // 
            lblFields.AutoSize = true;
            lblFields.Dock = DockStyle.Top;
            lblFields.Name = "lblFields";
            lblFields.Text = "Запрос в связанную БД (параметры: год, квартал). Поля: " + string.Join(", ", SpecColumns);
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
            // PanelImpFromRetailDec
            // 
            Controls.Add(splitContainer1);
            Controls.Add(flowLayoutPanel1);
            Name = "PanelImpFromRetailDec";
            Size = new System.Drawing.Size(725, 414);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ((ISupportInitialize)numericYear).EndInit();
            ((ISupportInitialize)numericQuarter).EndInit();
            ((ISupportInitialize)numericCorrect).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)tableResult).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
