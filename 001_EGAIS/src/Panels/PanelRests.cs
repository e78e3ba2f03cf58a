/*
 * Shows the rests replies of the current UTM in an upper grid and, for the selected reply, its
 * lines joined with product and client data in a lower grid. FillTableRests reloads the replies
 * while notRefreshSpec is set, restores the selection by curId, and then loads the lines once
 * through tableRests_SelectionChanged. The filter dictionary, set by the constructor or by Find,
 * narrows replies by ById and lines by ByRegIds, and the text box adds a code or name search.
 * Buttons query UTM, reload or delete a reply, a menu item prints it, and double-clicking a line
 * opens a related tab.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EGAIS.Properties;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using libMain.QueriesToUtm;
using libReport;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;

namespace EGAIS.Panels
{
    /// <summary>
    /// Register 1 (warehouse) rests of the current UTM: EGAIS rests replies (ReplyRests) and their lines
    /// (ReplyRestsSpec). Filter: ById - one reply, ByRegIds - lines of the forms A in the list "'a','b'".
    /// </summary>
    public class PanelRests : MainPanelClass
    {
        /// <summary>
        /// ById narrows the replies grid and ByRegIds narrows the lines grid. The refresh button
        /// clears both.
        /// </summary>
        private Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();
        /// <summary>
        /// Stays true while FillTableRests rebinds the replies grid, so SelectionChanged events
        /// raised by the rebind load no lines for intermediate rows.
        /// </summary>
        private bool notRefreshSpec;
        /// <summary>
        /// Id of the reply whose lines were last loaded. While it is 0, FillTableRests selects the
        /// first row instead.
        /// </summary>
        private int curId;
        /// <summary>
        /// Built in Init and returned by GetMenu, so GetMenu gives null before Init runs.
        /// </summary>
        private ToolStripItem[] menuItems;

        public PanelRests(Dictionary<EnumFilter, string> f)
            : this()
        {
            // The dictionary is kept by reference, so the Clear in btnRefresh_Click empties this
            // same object.
            filter = f;
        }

        public PanelRests()
        {
            InitializeComponent();
        }

        public override EnumTabType GetTabType()
        {
            return EnumTabType.Rests;
        }

        public override int GetDocId()
        {
            return -1;
        }

        public override string GetTip()
        {
            return "Остатки (Регистр 1)";
        }

        public override bool Closing()
        {
            return true;
        }

        public override void Init()
        {
            var itemPrintRest = new ToolStripMenuItem("Печать остатков");
            itemPrintRest.Click += miPrintRest_Click;
            menuItems = new ToolStripItem[] { itemPrintRest };
            // The menu is created before the first load, so GetMenu has the print item as soon as
            // Init returns.
            FillTableRests();
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
            FillTableRests();
        }

        public override void Find(Dictionary<EnumFilter, string> f)
        {
            // A filter from another panel replaces the earlier text search.
            filter = f;
            // With the search text cleared, the lines loaded next are narrowed only by the new
            // filter.
            tbFilter.Text = string.Empty;
            FillTableRests();
        }

        public override ToolStripItem[] GetMenu()
        {
            return menuItems;
        }

        public override Control GetBarcodeControl()
        {
            return null;
        }

        /// <summary>
        /// Replies to the rests query; the EGAIS date (Moscow time) is also shown as local
        /// </summary>
        private void FillTableRests()
        {
            notRefreshSpec = true;
            // The third column shifts RestsDate by the server's local-minus-UTC hours less 3. For
            // a server at UTC+5 that is 5 - 3 = +2, so 10:00 becomes 12:00. Because of the left
            // join, count(s.BaseId) is 0 for a reply with no lines.
            string sql = "select r.id, r.RestsDate, dateadd(hh,(datediff(hh, getutcdate(), getdate())-3),r.RestsDate), coalesce(r.DenyDelete, 0), count(s.BaseId) " +
                "from ReplyRests r left join ReplyRestsSpec s on s.BaseId=r.id where r.utmid=@utmId";
            var pars = new List<SqlParameter> { new SqlParameter("@utmId", Requisites.UtmId) };
            if (filter.ContainsKey(EnumFilter.ById))
            {
                sql += " and r.id=@id";
                // A non-numeric id is sent as 0 instead of throwing.
                pars.Add(new SqlParameter("@id", int.TryParse(filter[EnumFilter.ById], out int id) ? id : 0));
            }
            // The group by is required for the count of lines per reply. Descending id puts the
            // newest reply in row 0.
            sql += " group by r.id, r.RestsDate, r.DenyDelete order by r.id desc";
            DbFunc.GetTable(tableRests, sql, pars.ToArray());
            // The previous reply stays selected, else the last one received.
            int index = curId > 0 ? UtilsDataGrid.IndexOf(tableRests, colRestsId.Index, curId.ToString()) : -1;
            if (index == -1 && tableRests.RowCount > 0) index = 0;
            // Setting CurrentCell selects the row, but the flag still blocks the lines load this
            // triggers.
            if (index != -1) tableRests.CurrentCell = tableRests.Rows[index].Cells[colRestsDate.Index];
            notRefreshSpec = false;
            // Once the flag is cleared, the lines are loaded exactly once for the restored row, or
            // cleared if the grid is empty.
            tableRests_SelectionChanged(null, null);
        }

        /// <summary>
        /// Lines of reply id filtered by alcohol code/name (search text) and by forms A (ByRegIds)
        /// </summary>
        private void FillTableRestsSpec(int id)
        {
            string sql = "select s.AlcCode, a.FullName, s.Quantity, s.InformARegId, s.InformBRegId, a.ProductVCode, a.Capacity, " +
                "coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.ShortName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), c.INN+'/'+c.KPP " +
                "from ReplyRestsSpec s left join Ap a on a.AlcCode=s.AlcCode left join Clients c on c.ClientRegId=coalesce(a.ClientRegIdImp, a.ClientRegIdProducer) " +
                "where s.BaseId=@id";
            var pars = new List<SqlParameter> { new SqlParameter("@id", id) };
            string find = tbFilter.Text.Trim();
            // A one-character search is ignored, so searching starts at two characters.
            if (find.Length > 1)
            {
                sql += " and (s.AlcCode like @find or a.FullName like @find)";
                pars.Add(new SqlParameter("@find", "%" + find + "%"));
            }
            if (filter.ContainsKey(EnumFilter.ByRegIds))
            {
                // The text "'a', 'b'" is split at commas, and each item is trimmed of spaces and
                // single quotes, giving a and b. Empty items are dropped.
                var regIds = filter[EnumFilter.ByRegIds].Split(',').Select(r => r.Trim().Trim('\'')).Where(r => r.Length > 0).ToList();
                // Each value gets its own parameter (@regId0, @regId1, and so on). An empty list
                // yields in ('') so the SQL stays valid; it then matches only lines whose form A
                // is empty.
                sql += " and s.InformARegId in (" + (regIds.Count == 0 ? "''" : string.Join(", ", regIds.Select((r, i) => "@regId" + i))) + ")";
                pars.AddRange(regIds.Select((r, i) => new SqlParameter("@regId" + i, r)));
            }
            sql += " order by a.FullName, s.AlcCode";
            DbFunc.GetTable(tableRestsSpec, sql, pars.ToArray());
            // The grid allows no new-row entry, so RowCount equals the number of lines returned.
            labelCount.Text = "Позиций: " + tableRestsSpec.RowCount;
        }

        private void tableRests_SelectionChanged(object sender, EventArgs e)
        {
            if (notRefreshSpec) return;
            if (tableRests.CurrentRow == null)
            {
                tableRestsSpec.Rows.Clear();
                labelCount.Text = string.Empty;
                return;
            }
            // The id is remembered so the next FillTableRests can restore this selection.
            curId = Convert.ToInt32(tableRests.CurrentRow.Cells[colRestsId.Index].Value);
            FillTableRestsSpec(curId);
        }

        private void btnQueryRests_Click(object sender, EventArgs e)
        {
            // EGAIS accepts a rests query at most once an hour.
            if (!DbFunc.CheckLastQueryRests(ItemChoiceType.QueryRests_v2))
            {
                Messages.Warning(this, "Запрос остатков можно отправлять в ЕГАИС не чаще, чем раз в час");
                return;
            }
            // QueryRests runs synchronously on the UI thread, so the wait cursor covers the whole
            // send.
            Cursor = Cursors.WaitCursor;
            var res = QueryToUtm.QueryRests(Requisites.FsrarId);
            Cursor = Cursors.Default;
            if (res.Result)
                Messages.Information(this, Resources.QuerySended);
            else
                Messages.Error(this, Resources.ErrorSendedQuery + res.Mess);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Removing both ById and ByRegIds shows every reply of the UTM and unfiltered lines.
            filter.Clear();
            FillTableRests();
        }

        /// <summary>
        /// Deletes a reply; a protected one (it has an inventory) or any with DelWithPass needs the password
        /// </summary>
        private void btnDelRests_Click(object sender, EventArgs e)
        {
            if (tableRests.CurrentRow == null || Messages.Question(this, Resources.QuestionDelDoc) == DialogResult.No)
                return;
            if (Requisites.Utm.DelWithPass || Convert.ToBoolean(tableRests.CurrentRow.Cells[colRestsDenyDelete.Index].Value))
            {
                var inp = new InputDialog("Введите пароль", true);
                // The password must match Requisites.Pass exactly, using case-sensitive Equals. A
                // cancel or a mismatch aborts silently.
                if (inp.ShowDialog() != DialogResult.OK || !inp.GetPassword().Equals(Requisites.Pass))
                    return;
            }
            if (!DbFunc.DelRests(Convert.ToInt32(tableRests.CurrentRow.Cells[colRestsId.Index].Value)))
                Messages.Error(this, Resources.ErrorDelDoc);
            // The grid reloads whether or not the delete succeeded. After a successful delete
            // curId is no longer found, so the newest reply is selected.
            FillTableRests();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A mark code (68 characters) is replaced by its alcohol code.
            if (tbFilter.Text.Trim().Length == 68 && tbFilter.Text.IndexOf(' ') == -1)
            {
                // The text is selected afterwards so the next scan or typing replaces it.
                tbFilter.Text = Base36.DecodeAlcCode(tbFilter.Text.Trim());
                tbFilter.SelectAll();
            }
            // Only the lines grid is reloaded; the replies grid and its selection stay as they
            // are.
            tableRests_SelectionChanged(null, null);
        }

        private void tbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the button.
            if (e.KeyData == Keys.Enter) btnSearch_Click(sender, null);
        }

        private void miPrintRest_Click(object sender, EventArgs e)
        {
            if (!UtilsMore.CheckFilesReport() || tableRests.CurrentRow == null) return;
            // The template path is fixed. The local-time column is passed as DateReport, and
            // isShop is 0 for this warehouse register.
            var r = new ReportFR("reports/Rests.frx", ConfigurationManager.ConnectionStrings["DbConnectionString"].ConnectionString);
            r.SetParameter("baseid", tableRests.CurrentRow.Cells[colRestsId.Index].Value);
            r.SetParameter("DateReport", tableRests.CurrentRow.Cells[colRestsLocalDate.Index].Value);
            r.SetParameter("isShop", 0);
            var v = r.Show();
            if (!v.Result) Messages.Error(this, "Ошибка формирования отчёта\n" + v.Mess);
        }

        private void tableRestsSpec_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header row.
            if (e == null || e.RowIndex == -1) return;
            var row = tableRestsSpec.Rows[e.RowIndex];
            // The clicked column chooses the tab. Alcohol code or name opens Ap by code, the form
            // A and form B columns open Form1 and Form2 by reg id, and the producer opens
            // Kontragent using the hidden producer id. Other columns do nothing.
            if (e.ColumnIndex == colSpecAlcCode.Index || e.ColumnIndex == colSpecName.Index)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByAlcCode, row.Cells[colSpecAlcCode.Index].Value + string.Empty } }, EnumTabType.Ap);
            else if (e.ColumnIndex == colSpecFormA.Index)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, row.Cells[colSpecFormA.Index].Value + string.Empty } }, EnumTabType.Form1);
            else if (e.ColumnIndex == colSpecFormB.Index)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, row.Cells[colSpecFormB.Index].Value + string.Empty } }, EnumTabType.Form2);
            else if (e.ColumnIndex == colSpecProducer.Index)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, row.Cells[colSpecProducerId.Index].Value + string.Empty } }, EnumTabType.Kontragent);
        }

        #region Controls

        private FlowLayoutPanel panelButtons;
        private Button btnQueryRests;
        private Button btnRefresh;
        private Button btnDelRests;
        private Label labelFind;
        private TextBox tbFilter;
        private Button btnSearch;
        private Label labelCount;
        private SplitContainer splitContainer1;
        private GfDataGridView tableRests;
        private DataGridViewTextBoxColumn colRestsId;
        private DataGridViewTextBoxColumn colRestsDate;
        private DataGridViewTextBoxColumn colRestsLocalDate;
        private DataGridViewCheckBoxColumn colRestsDenyDelete;
        private DataGridViewTextBoxColumn colRestsCount;
        private GfDataGridView tableRestsSpec;
        private DataGridViewTextBoxColumn colSpecAlcCode;
        private DataGridViewTextBoxColumn colSpecName;
        private DataGridViewTextBoxColumn colSpecQuantity;
        private DataGridViewTextBoxColumn colSpecFormA;
        private DataGridViewTextBoxColumn colSpecFormB;
        private DataGridViewTextBoxColumn colSpecProductVCode;
        private DataGridViewTextBoxColumn colSpecCapacity;
        /// <summary>
        /// Hidden column that holds the producer or importer reg id. It is read on a double-click
        /// on the visible producer column.
        /// </summary>
        private DataGridViewTextBoxColumn colSpecProducerId;
        private DataGridViewTextBoxColumn colSpecProducer;
        private DataGridViewTextBoxColumn colSpecInnKpp;

        private void InitializeComponent()
        {
            panelButtons = new FlowLayoutPanel();
            btnQueryRests = new Button();
            btnRefresh = new Button();
            btnDelRests = new Button();
            labelFind = new Label();
            tbFilter = new TextBox();
            btnSearch = new Button();
            labelCount = new Label();
            splitContainer1 = new SplitContainer();
            tableRests = new GfDataGridView();
            tableRestsSpec = new GfDataGridView();
            colRestsId = Column("colRestsId", "Ид");
            colRestsDate = Column("colRestsDate", "Дата остатков(ЕГАИС)");
            colRestsLocalDate = Column("colRestsLocalDate", "Дата остатков(местное)");
            colRestsDenyDelete = new DataGridViewCheckBoxColumn { Name = "colRestsDenyDelete", HeaderText = "Запрет удаления", ReadOnly = true };
            colRestsCount = Column("colRestsCount", "Позиций");
            colSpecAlcCode = Column("colSpecAlcCode", "Алкокод");
            colSpecName = Column("colSpecName", "Наименование");
            colSpecName.Width = 300;
            colSpecQuantity = Column("colSpecQuantity", "Количество");
            colSpecFormA = Column("colSpecFormA", "Справка 1");
            colSpecFormB = Column("colSpecFormB", "Справка 2");
            colSpecProductVCode = Column("colSpecProductVCode", "Код вида");
            colSpecCapacity = Column("colSpecCapacity", "Ёмкость");
            colSpecProducerId = Column("colSpecProducerId", "Ид производителя");
            colSpecProducerId.Visible = false;
            colSpecProducer = Column("colSpecProducer", "Производитель/импортёр");
            colSpecInnKpp = Column("colSpecInnKpp", "ИНН/КПП");
            SuspendLayout();

            btnQueryRests.Text = "Запросить остатки";
            btnQueryRests.Click += btnQueryRests_Click;
            btnRefresh.Text = "Перечитать";
            btnRefresh.Click += btnRefresh_Click;
            btnDelRests.Text = "Удалить";
            btnDelRests.Click += btnDelRests_Click;
            labelFind.Text = "Алкокод/наименование:";
            labelFind.Margin = labelCount.Margin = new Padding(3, 8, 3, 0);
            labelFind.AutoSize = labelCount.AutoSize = true;
            tbFilter.Width = 250;
            tbFilter.KeyDown += tbFilter_KeyDown;
            btnSearch.Text = "Найти";
            btnSearch.Click += btnSearch_Click;
            foreach (var b in new[] { btnQueryRests, btnRefresh, btnDelRests, btnSearch })
            {
                b.AutoSize = true;
                b.UseVisualStyleBackColor = true;
            }
            panelButtons.Controls.AddRange(new Control[] { btnQueryRests, btnRefresh, btnDelRests, labelFind, tbFilter, btnSearch, labelCount });
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 31;

            InitGrid(tableRests, "tableReplyRests", colRestsId, colRestsDate, colRestsLocalDate, colRestsDenyDelete, colRestsCount);
            tableRests.MultiSelect = false;
            tableRests.SelectionChanged += tableRests_SelectionChanged;
            InitGrid(tableRestsSpec, "tableReplyRestsSpec", colSpecAlcCode, colSpecName, colSpecQuantity, colSpecFormA, colSpecFormB, colSpecProductVCode,
                colSpecCapacity, colSpecProducerId, colSpecProducer, colSpecInnKpp);
            tableRestsSpec.CellDoubleClick += tableRestsSpec_CellDoubleClick;

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Size = new Size(900, 520);
            splitContainer1.SplitterDistance = 330;
            splitContainer1.Panel1.Controls.Add(tableRests);
            splitContainer1.Panel2.Controls.Add(tableRestsSpec);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            Controls.Add(panelButtons);
            Name = "PanelRests";
            Size = new Size(900, 550);
            ResumeLayout(false);
        }

        /// <summary>
        /// Every text column is created read-only with the given name and header.
        /// </summary>
        private static DataGridViewTextBoxColumn Column(string name, string header)
        {
            return new DataGridViewTextBoxColumn { Name = name, HeaderText = header, ReadOnly = true };
        }

        /// <summary>
        /// Applies the shared read-only, full-row-select grid settings and adds the columns in the
        /// order given. That order must match the column order of the SQL select that fills the
        /// grid.
        /// </summary>
        private static void InitGrid(DataGridView grid, string name, params DataGridViewColumn[] columns)
        {
            grid.Name = name;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.ReadOnly = true;
            grid.RowHeadersWidth = 25;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Dock = DockStyle.Fill;
            grid.Columns.AddRange(columns);
        }

        #endregion
    }
}
