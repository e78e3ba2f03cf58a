/*
 * Runs the inventory panel: page 0 lists the inventories of the current UTM, and page 1 shows one
 * document's positions (InventSpec) and their marks (InventMark). Almost every edit is written to
 * the database at once through DbFunc, and then the grid is reloaded or one row is refreshed; only
 * the header date and note wait for Save. currentAct holds the open document's id and type and
 * feeds most queries, so btnOpen_Click, btnNew_Click or miCopy_Click must set it first.
 * CheckStatusDoc re-reads the status before edits and locks the controls once it is no longer 0.
 * Mark inputs create positions as needed and set RealQuantity to the mark count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EGAIS.Dialog;
using libMain.Database;
using talveRia;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;
using libMain;
using libMain.QueriesToUtm;
using EGAIS.Properties;
using EGAIS.Utils;

namespace EGAIS.Panels
{
    /// <summary>
    /// Overrides the MainPanelClass members for tab type, tip, closing, init, refresh, find, menu
    /// and barcode control; everything else is private UI logic for the two pages.
    /// </summary>
    public class PanelInventory : MainPanelClass
    {
        /// <summary>
        /// Dirty flag for the header fields only (date and note), raised by their change events and
        /// by the counting-process mark import. Other position and mark edits go to the database at
        /// once and do not set it. CheckModify reads it to offer saving.
        /// </summary>
        bool isModify;
        /// <summary>
        /// Re-entrancy guard. While it is true, FillTable returns at once and
        /// tableActs_SelectionChanged ignores selection changes, so a grid reload or a programmatic
        /// row move does not run the linked-acts query for each intermediate row.
        /// </summary>
        bool notUpdateTiket;
        /// <summary>
        /// Built in Init and returned by GetMenu; it stays null until Init has run.
        /// </summary>
        ToolStripItem[] menuItems;
        /// <summary>
        /// The document shown on the spec page. Id keys the InventSpec, InventMark and Invent
        /// queries; Type is 0 for a full inventory and 1 for a partial one, matching the cbType
        /// item order and tableActs_RowsAdded. Id 0 means no document, which SelectRowInTable
        /// treats as nothing to select.
        /// </summary>
        DocIdNumberType currentAct = new DocIdNumberType();
        /// <summary>
        /// Holds only the two date filters. FillTable removes them and adds them again from the
        /// date pickers on every reload, storing each date as text that is parsed back when the
        /// query is built.
        /// </summary>
        readonly Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();
        /// <summary>
        /// Menu items are kept as fields so that SetStatusControl and btnClose_Click can enable or
        /// disable them together with the document's editability; Init wires their handlers.
        /// </summary>
        readonly ToolStripMenuItem miDivString = new ToolStripMenuItem("Разделить строки");
        readonly ToolStripMenuItem miJoinString = new ToolStripMenuItem("Объединить строки");
        readonly ToolStripMenuItem miLoadFromFile = new ToolStripMenuItem("Загрузить марки из файла");
        readonly ToolStripMenuItem miReloadRests = new ToolStripMenuItem("Обновить плановые остатки");
        readonly ToolStripMenuItem miArticleFromSM = new ToolStripMenuItem("Добавить товар из СМ+");
        readonly ToolStripMenuItem miMarkLoadPdfFromUs = new ToolStripMenuItem("марки из процесса подсчёта учётной системы");
        /// <summary>
        /// Snapshot of the RealQuantity cell taken in tableActSpec_CellBeginEdit.
        /// tableActSpec_CellValueChanged compares the database value with it to detect that another
        /// user changed the row during the edit.
        /// </summary>
        float realQuantity;

        /// <summary>
        /// Alccodes that AddMark has already requested from the UTM during this panel's life. A
        /// batch import with many marks of one unknown product therefore sends one query, not one
        /// per mark. The list is not cleared anywhere in this class.
        /// </summary>
        readonly List<string> queryAlcCodes = new List<string>();

        /// <summary>
        /// tabControlMain page 0 is the document list and page 1 the open document; handlers test
        /// SelectedIndex == 0 to tell whether a document is open.
        /// </summary>
        private HackedTabControl tabControlMain;
        private TabPage tabPageDocs;
        private SplitContainer splitContainer2;
        private Button btnAccept;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnNew;
        private Button btnOpen;
        private Button btnRefresh;
        private Button btnDelAct;
        private TabPage tabPageActSpec;
        private SplitContainer splitContainer1;
        private Panel panel3;
        private FlowLayoutPanel panelButtonsAddDel;
        private Button btnAdd;
        private Button btnDel;
        private Panel panel4;
        private GfDataGridView tableInventMarks;
        private FlowLayoutPanel flowLayoutPanel4;
        private Button btnAddMark;
        private Button btnDelMark;
        private Panel panel2;
        private Label label3;
        private Label label2;
        private TextBox tbNote;
        private DateTimePicker dateTimeAct;
        private FlowLayoutPanel flowLayoutPanel2;
        private Button btnSave;
        private Button btnClose;
        private GfDataGridView tableInvent;
        private GfDataGridView tableInventSpec;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel5;
        private Label label24;
        private DateTimePicker dateTimeFrom;
        private Label label25;
        private DateTimePicker dateTimeTo;
        private RichTextBox richTbDescription;
        private Label label5;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GfDataGridView tableInventActs;
        private DataGridViewTextBoxColumn colActId;
        private DataGridViewTextBoxColumn colActNumber;
        private DataGridViewTextBoxColumn colActDate;
        private DataGridViewTextBoxColumn colActDocType;
        private DataGridViewTextBoxColumn colActNote;
        private Button btnExport;
        private Label label1;
        private ComboBox cbType;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colNote;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colStatusView;
        private DataGridViewTextBoxColumn colDocTypeId;
        private DataGridViewTextBoxColumn colDocType;
        private DataGridViewTextBoxColumn colActChargeOnId;
        private DataGridViewTextBoxColumn colActWriteOffId;
        private DataGridViewTextBoxColumn colRestId;
        private DataGridViewTextBoxColumn colRestDate;
        private DataGridViewTextBoxColumn colTypeAp;
        private DataGridViewTextBoxColumn colMarkCode;
        private DataGridViewTextBoxColumn colMarkBar;
        private Label label6;
        private TextBox tbRestEgaisDate;
        private DataGridViewTextBoxColumn colSpecItem;
        private DataGridViewTextBoxColumn colSpecAlcCode;
        private DataGridViewTextBoxColumn colSpecName;
        private DataGridViewTextBoxColumn colSpecQuantity;
        private DataGridViewTextBoxColumn colSpecRealQuantity;
        private DataGridViewTextBoxColumn colSpecDiff;
        private DataGridViewTextBoxColumn colSpecProductVCode;
        private DataGridViewTextBoxColumn colSpecCapacity;
        private DataGridViewTextBoxColumn colSpecProducerImpId;
        private DataGridViewTextBoxColumn colSpecProducerImp;
        private DataGridViewTextBoxColumn colSpecProducerInnKpp;
        private DataGridViewTextBoxColumn colSpecArticle;
        private DataGridViewButtonColumn colSpecChoiseArticle;

        public PanelInventory()
        {
            InitializeComponent();
            // The tab strip is shrunk to one pixel high, so users cannot switch pages by clicking
            // tabs; pages change only through SelectTab and SelectedIndex in code.
            tabControlMain.ItemSize = new Size(0, 1);
        }

        public override EnumTabType GetTabType()
        {
            return EnumTabType.InventoryR2;
        }

        public override int GetDocId()
        {
            return -1;
        }

        /// <summary>
        /// Reloads the list of inventories for the current UTM, restricted to DocType 0 and 1,
        /// newest id first. It keeps the user's column sort across the reload and ends by running
        /// the selection handler once, so the linked-acts grid and the accept button match the
        /// resulting current row.
        /// </summary>
        private void FillTable()
        {
            if (notUpdateTiket)
                return;
            // The rests date is shifted by the server's local offset from UTC minus three hours,
            // so a stored value is treated as UTC+3 and shown in server local time: on a server at
            // UTC+5 the datediff is 5, so 2 hours are added. The empty-string columns keep the
            // select aligned with colStatusView and colDocType, which tableActs_RowsAdded fills.
            var query =
                "SELECT i.id, i.date, i.note, i.status, '', i.DocType, '', i.ActChargeOnId, i.ActWriteOffId, i.RestId, dateadd(hh,(datediff(hh, getutcdate(), getdate())-3),r.restsdate) , i.TypeAp from Invent i " +
                "left join RestsShop r on i.RestId=r.id " +
                "where i.UtmId=" + Requisites.UtmId + " and i.DocType in (0,1)";
            // The current sort is captured before GetTable replaces the rows, so it can be applied
            // again afterwards.
            var col = tableInvent.SortedColumn;
            var sort = tableInvent.SortOrder;
            var q = query;
            var pars = new List<SqlParameter>();

            // An unchecked date picker drops its filter; Remove before Add keeps Dictionary.Add
            // from throwing on an existing key.
            filter.Remove(EnumFilter.ByDateFrom);
            if (dateTimeFrom.Checked)
                filter.Add(EnumFilter.ByDateFrom, dateTimeFrom.Value.Date.ToString());

            filter.Remove(EnumFilter.ByDateTo);
            if (dateTimeTo.Checked)
                filter.Add(EnumFilter.ByDateTo, dateTimeTo.Value.Date.ToString());

            // Both bounds are inclusive and compare the Date column with date-only values whose
            // time part is cleared. Each bound has its own parameter name, so both can apply
            // together.
            foreach (var f in filter)
            {
                DateTime dt;
                switch (f.Key)
                {
                    case EnumFilter.ByDateFrom:
                        if (DateTime.TryParse(f.Value, out dt))
                        {
                            q += " and Date>=@date";
                            pars.Add(new SqlParameter("@date", dt.Date));
                        }
                        break;
                    case EnumFilter.ByDateTo:
                        if (DateTime.TryParse(f.Value, out dt))
                        {
                            q += " and Date<=@dateTo";
                            pars.Add(new SqlParameter("@dateTo", dt.Date));
                        }
                        break;
                }
            }
            q += " order by id desc";

            // Raising the guard makes the SelectionChanged events fired during the reload return
            // early; the explicit call at the end of the method then runs the handler once.
            notUpdateTiket = true;
            DbFunc.GetTable(tableInvent, q, pars.ToArray());
            notUpdateTiket = false;
            // The captured sort is applied again only if one existed; SortOrder.None means the
            // grid was not sorted.
            if (col != null && sort != System.Windows.Forms.SortOrder.None)
                tableInvent.Sort(col, sort == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
            tableActs_SelectionChanged(null, null);
        }

        public override string GetTip()
        {
            return "Инвентаризация Рег2";
        }

        /// <summary>
        /// Returns false, which cancels closing, when the user cancels the save prompt or saving
        /// fails.
        /// </summary>
        public override bool Closing()
        {
            return CheckModify();
        }

        /// <summary>
        /// Must run once before GetMenu, because it subscribes the handlers and a second call would
        /// attach them twice. Items that edit the open document start disabled, and
        /// SetStatusControl enables them when an editable document opens. The copy item and the
        /// load-goods item are not disabled; they check their own conditions when clicked.
        /// </summary>
        public override void Init()
        {
            FillTable();
            miDivString.Click += miDivString_Click;
            miDivString.Enabled = false;
            miJoinString.Click += miJoinString_Click;
            miJoinString.Enabled = false;
            miLoadFromFile.Click += miLoadFromFile_Click;
            miLoadFromFile.Enabled = false;
            miReloadRests.Click += miReloadRests_Click;
            miReloadRests.Enabled = false;
            miArticleFromSM.Click += miArticleFromSM_Click;
            miArticleFromSM.Enabled = false;
            miMarkLoadPdfFromUs.Click += miMarkLoadPdfFromUs_Click;
            miMarkLoadPdfFromUs.Enabled = false;

            var miCopy = new ToolStripMenuItem("Создать копию документа");
            miCopy.Click += miCopy_Click;

            var mi = new ToolStripMenuItem("Импорт");
            // The three import sources are grouped under one submenu, and they remain the same
            // field instances that SetStatusControl toggles.
            mi.DropDownItems.AddRange(new ToolStripItem[] { miLoadFromFile, miMarkLoadPdfFromUs, miArticleFromSM });

            var miLoadGoodsFromSM = new ToolStripMenuItem("Загрузить остатки из учётной системы");
            miLoadGoodsFromSM.Click += miLoadGoodFromSM_Click;

            menuItems = new ToolStripItem[] { miCopy, miDivString, miJoinString, mi, miReloadRests, miLoadGoodsFromSM };
        }

        /// <summary>
        /// Copies the selected list document into a new one through DbFunc.CopyInvent, allowed only
        /// when its status parses to OperationAccepted. On success the copy becomes currentAct, the
        /// list is reloaded, the copy's row is selected and the list page is shown.
        /// </summary>
        private void miCopy_Click(object sender, EventArgs e)
        {
            if (tableInvent.CurrentRow == null)
                return;
            if (Messages.Question(this, Resources.QuestionCopyDoc) == DialogResult.No)
                return;
            EnumStatusDocument status;
            if (!Enum.TryParse(tableInvent.CurrentRow.Cells[colStatus.Index].Value.ToString(), out status))
            {
                Messages.Error(this, "Ошибка каста статуса документа");
                return;
            }
            if (status != EnumStatusDocument.OperationAccepted)
            {
                Messages.Warning(this, "Недопустимый статус документа");
                return;
            }
            // The id is parsed straight into currentAct.Id and passed to CopyInvent; if parsing
            // fails, TryParse leaves the Id at 0.
            int.TryParse(tableInvent.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id);
            var copyAct = DbFunc.CopyInvent(currentAct.Id);
            if (copyAct == null)
            {
                Messages.Error(this, Resources.ErrorSaveDoc);
                return;
            }
            currentAct = copyAct;
            FillTable();
            SelectRowInTable();
            tabControlMain.SelectedIndex = 0;
        }

        /// <summary>
        /// Imports marks from a counting process of the accounting system. The user picks a process
        /// from a list built by one external query, a second external query returns that process's
        /// marks, and each mark goes through AddMark. It runs only on the document page with an
        /// editable document. Rejected codes and AddMark errors are gathered into one text and
        /// shown in a DLog window after the spec grid has been reloaded once.
        /// </summary>
        private void miMarkLoadPdfFromUs_Click(object sender, EventArgs e)
        {
            if (!btnAddMark.Enabled || tabControlMain.SelectedIndex == 0 || !CheckStatusDoc())
                return;

            var d = new DExtTable();
            var sql = DbFunc.GetExtSQL(EnumExtQueryType.GetListProccessCountingAlc);
            var p = new Dictionary<string, object>();
            // The fsrarid parameter is added only when the configured SQL text contains a '?' or
            // ':' character, which is taken as a sign that the text expects a parameter.
            if (sql.Count(x => x == '?' || x == ':') > 0)
                p.Add("fsrarid", Requisites.FsrarId);
            d.UpdateTable(sql, p);
            if (d.ShowDialog() != DialogResult.OK)
                return;

            var parameters = new Dictionary<string, object>();
            // The first column of the chosen row identifies the process for the marks query.
            parameters.Add("id", d.GetValue(0));

            var list = ExternalDb.GetListArrays(DbFunc.GetExtSQL(EnumExtQueryType.GetMarksFromProccessCountingAlc), ExternalDb.GetParameters(parameters, Requisites.Utm));
            if (list == null)
            {
                Messages.Error(this, "Ошибка получения списка марок");
                return;
            }
            Cursor = Cursors.WaitCursor;
            var err = string.Empty;
            foreach (var objs in list)
            {
                // Empty rows are skipped. The first column is converted to text, with null giving
                // an empty string, and then trimmed.
                if (objs == null || objs.Length == 0)
                    continue;
                string code = (objs[0]?.ToString() + string.Empty).Trim();
                if (!UtilsMore.CheckMarkCode(code))
                {
                    err = err + code + " - неверный код\n";
                    continue;
                }
                var error = AddMark(code, string.Empty);
                if (!string.IsNullOrEmpty(error))
                {
                    err = err + code + " - " + error + "\n";
                }
                // The header is marked as modified for each valid code, even when AddMark reported
                // an error for it.
                isModify = true;
            }
            FillTableSpec();
            Cursor = Cursors.Default;
            if (!string.IsNullOrEmpty(err))
            {
                new DLog(err).Show();
            }
        }

        /// <summary>
        /// Adds counted quantities from an accounting-system document. It works only for an open,
        /// editable document whose list row has TypeAp 2, the type created when the marks question
        /// in btnNew_Click is answered No. The InputDialog serves as a plain text prompt, and its
        /// GetPassword value is the document number.
        /// </summary>
        private void miLoadGoodFromSM_Click(object sender, EventArgs e)
        {
            if (!btnSave.Enabled || tabControlMain.SelectedIndex == 0 || tableInvent.CurrentRow == null || !tableInvent.CurrentRow.Cells[colTypeAp.Index].Value.ToString().Equals("2"))
                return;
            var d = new InputDialog("№ документа", false);
            if (d.ShowDialog() == DialogResult.OK)
            {
                LoadGoodFromSm(d.GetPassword().Trim());
                FillTableSpec();
            }
        }

        /// <summary>
        /// Reads (article, count) rows from the external query and adds each count to RealQuantity
        /// of the InventSpec rows with that article in the current document. Counts accumulate:
        /// RealQuantity 3 plus a count of 2 becomes 5, and loading the same document twice adds it
        /// twice. Zero matched rows or more than one are reported in a DLog. Any exception, such as
        /// a count that decimal.Parse rejects, ends the loop and is logged and shown; earlier
        /// updates stay in place.
        /// </summary>
        private void LoadGoodFromSm(string id)
        {
            try
            {
                var pars = new Dictionary<string, object>();
                pars.Add("docid", id);
                using (var dbCommand = ExternalDb.GetDb().CreateCommand())
                {
                    dbCommand.Parameters.AddRange(ExternalDb.GetParameters(pars, Requisites.Utm));
                    dbCommand.CommandText = DbFunc.GetExtSQL(EnumExtQueryType.LoadGoodFromSm);
                    // When query logging is on, the SQL text and the document number are written
                    // to the log.
                    if (Requisites.ExtQueryToLog)
                    {
                        Log.Add(dbCommand.CommandText + "/docid=" + id);
                    }
                    using (var r = dbCommand.ExecuteReader())
                    {
                        var err = string.Empty;
                        while (r.Read())
                        {
                            string code = r.GetValue(0)?.ToString() + string.Empty;
                            decimal count = decimal.Parse(r.GetValue(1)?.ToString() + string.Empty);
                            string sql = "update InventSpec set RealQuantity=RealQuantity+@quantity where Article=@article and BaseId=" + currentAct.Id;
                            SqlParameter[] parameters = new[]
                            {
                                new SqlParameter("@article", code),
                                new SqlParameter("@quantity", count)
                            };
                            var result = DbFunc.ExecuteNonQuery(sql, parameters);
                            // The result is read as a row count here. 0 means the article is not
                            // in the document; more than 1 means several positions share the
                            // article and all of them were increased.
                            if (result == 0)
                            {
                                err = err + "Артикул " + code + " кол-во " + count + " не найден в инвентаризации\r\n";
                            }
                            else if (result > 1)
                            {
                                err = err + "Внимание! Изменено количество у нескольких артикулов " + code +  " в инвентаризации\r\n";
                            }
                        }
                        if (!string.IsNullOrEmpty(err))
                        {
                            new DLog(err).Show();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Add(exception.Message, exception.StackTrace);
                Messages.Error(this, exception.Message);
            }
        }

        /// <summary>
        /// Adds positions by article. For each article chosen in DCardGroup, every linked alccode
        /// in ApLinks that is not yet in the document is inserted with zero planned and counted
        /// quantity. Articles with no link at all are listed in a DLog at the end. An insert
        /// failure, signalled by -2, stops the loop.
        /// </summary>
        private void miArticleFromSM_Click(object sender, EventArgs e)
        {
            var d = new DCardGroup();
            if (d.ShowDialog() == DialogResult.OK)
            {
                var selected = d.GetSelectedRows();
                Cursor = Cursors.WaitCursor;
                string error = string.Empty;
                foreach (var id in selected)
                {
                    // New items are numbered from MAX(item)+1 plus ROW_NUMBER ordered by alccode:
                    // with a MAX of 7 and three new alccodes, the rows get items 8, 9 and 10.
                    var item = DbFunc.GetObject("select coalesce(MAX(item), 0) + 1 from InventSpec where BaseId=" + currentAct.Id);
                    if (DbFunc.ExecuteNonQuery("insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article) select " + currentAct.Id + ", " + item + "-1+(ROW_NUMBER() OVER(ORDER BY l.alccode)) AS Row, l.alccode, 0, 0, l.Article from ApLinks l where l.Article=@article and l.AlcCode not in (select AlcCode from InventSpec where BaseId=" + currentAct.Id + ")",
                            new[] { new SqlParameter("@article", d.GetValue(id, 0) + string.Empty) }) == -2)
                    {
                        Messages.Error(this, Resources.ErrorRunScript);
                        return;
                    }
                    // The link check runs after the insert, so an article with links whose
                    // alccodes were all already present is not reported.
                    if (DbFunc.GetObject("select 1 from ApLinks where Article=@article", new[] { new SqlParameter("@article", d.GetValue(id, 0) + string.Empty) }) == null)
                    {
                        error = error + d.GetValue(id, 0) + " " + d.GetValue(id, 1) + "\n";
                    }
                }
                FillTableSpec();
                Cursor = Cursors.Default;
                if (!string.IsNullOrEmpty(error))
                {
                    var log = new DLog("Нет привязки для артикулов:\n" + error);
                    log.Show();
                }
            }
        }

        /// <summary>
        /// Replaces the planned quantities of an editable document with a chosen rests snapshot
        /// through UpdateInventoryRestsShop, passing whether the document is full (Type 0). An id
        /// of 0 from the dialog means no snapshot was picked. The snapshot date and id go into
        /// tbRestEgaisDate; later position inserts use the id in Tag to look up planned quantities.
        /// </summary>
        private void miReloadRests_Click(object sender, EventArgs e)
        {
            if (!CheckStatusDoc())
                return;
            if (Messages.Question(this, "Обновить плановый остаток?") == DialogResult.No)
                return;
            var d = new DRestsChoise(true);
            if (d.ShowDialog() == DialogResult.OK)
            {
                var id = d.GetId();
                if (id == 0)
                {
                    Messages.Error(this, "Не выбраны данные об остатках");
                    return;
                }
                var result = DbFunc.UpdateInventoryRestsShop(currentAct.Id, id, currentAct.Type == 0);
                if (!result.Result)
                {
                    Messages.Error(this, "Ошибка заполнения документа остатками\n" + result.Mess);
                    return;
                }
                tbRestEgaisDate.Text = d.GetDate();
                tbRestEgaisDate.Tag = d.GetId();
                FillTableSpec();
            }
        }

        /// <summary>
        /// Loads marks from one or more text files, one mark per line, optionally followed by a
        /// space and a barcode. Each line is checked with CheckMarkCode and then added through
        /// AddMark. For each file, rejected lines are written to a report named WarningMarkCode_
        /// plus the file name plus .txt, which is then opened. The spec grid is reloaded once after
        /// all files.
        /// </summary>
        private void miLoadFromFile_Click(object sender, EventArgs e)
        {
            var d = new OpenFileDialog();
            d.Multiselect = true;
            if (d.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            // The process's current directory is set to the configured folder, or to the
            // application folder when none is set, before the files are read.
            if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            else
                Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
            foreach (var path in d.FileNames)
            {
                var rows = File.ReadAllLines(path);
                bool err = false;
                using (var stringWriter = new StringWriter())
                {
                    // The status is checked again for each file. A document locked in the meantime
                    // stops the import before that file, and marks from earlier files stay.
                    if (!CheckStatusDoc())
                    {
                        Cursor = Cursors.Default;
                        Messages.Error(this, "Документ запрещён для редактирования");
                        return;
                    }
                    foreach (string s in rows)
                    {
                        var code = s.Trim();
                        string bar = string.Empty;
                        // A line "X Y" yields mark code X and barcode Y. Only the first two
                        // space-separated parts are used, and a barcode longer than 20 characters
                        // keeps its first 20.
                        var indexOf = code.IndexOf(' ');
                        if (indexOf != -1)
                        {
                            var substring = code.Split(' ');
                            code = code.Substring(0, indexOf);
                            if (substring.Length < 2)
                            {
                                continue;
                            }

                            bar = substring[1].Trim();
                            if (bar.Length > 20)
                                bar = bar.Substring(0, 20);
                        }

                        if (!UtilsMore.CheckMarkCode(code))
                        {
                            err = true;
                            stringWriter.WriteLine(code + " - неверный код");
                            continue;
                        }

                        var error = AddMark(code, bar);
                        if (!string.IsNullOrEmpty(error))
                        {
                            err = true;
                            stringWriter.WriteLine(code + " - " + error);
                        }
                    }
                    stringWriter.Flush();
                    if (err)
                    {
                        // d.FileName is the first selected file, so every report lands in that
                        // file's folder, even when the files come from several folders.
                        var pathAnswer = Path.GetDirectoryName(d.FileName);
                        if (pathAnswer != null && !pathAnswer.EndsWith("\\"))
                            pathAnswer += "\\";
                        pathAnswer = pathAnswer + "WarningMarkCode_" + Path.GetFileName(path) + ".txt";
                        using (var stream = new StreamWriter(pathAnswer, false))
                        {
                            stream.Write(stringWriter.ToString());
                        }
                        UtilsMore.OpenFile(pathAnswer);
                    }
                }
            }
            FillTableSpec();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Adds one mark to the current document and returns an empty string on success or an error
        /// text otherwise. It rejects marks already in the document and marks that are 150
        /// characters long or listed in RestsReg3 for this UTM. It decodes the alccode, asks the
        /// UTM once about an unknown product and creates the position if the document lacks that
        /// alccode. It then stores the mark under the position's item and sets RealQuantity to that
        /// item's mark count.
        /// </summary>
        string AddMark(string code, string bar)
        {
            //читаем алккод
            var result = string.Empty;
            var mark = MarkContains(code);
            if (!string.IsNullOrEmpty(mark))
            {
                return "имеется в документе";
            }
            var sql = "select 1 from RestsReg3 where MarkCode=@code and UtmId=" + Requisites.UtmId;
            if (code.Length == 150 || DbFunc.GetObject(sql, new[] { new SqlParameter("@code", code) }) != null)
            {
                return "марка числится на регистре 3";
            }

            var alcCode = Base36.DecodeAlcCode(code);
            // A failed UTM query does not stop the add. Its message is kept in result and returned
            // after the mark has been stored, so callers report it while the mark remains.
            if (DbFunc.GetAp(alcCode) == null && !queryAlcCodes.Contains(alcCode))
            {
                var resultFunc = QueryToUtm.QueryAP(new[] { new Parameter { Name = "КОД", Value = alcCode } }, Requisites.FsrarId);
                if (!resultFunc.Result)
                {
                    result = Resources.ErrorSendedQuery + resultFunc.Mess;
                }
                queryAlcCodes.Add(alcCode);
            }

            // The position is looked up in the database rather than in the grid, so the method
            // works without the spec grid being loaded or in step.
            sql = "select item from InventSpec where baseid=" + currentAct.Id + " and alccode=@alcCode";
            var item = DbFunc.GetObject(sql, new[] { new SqlParameter("@alcCode", alcCode) });
            if (item == null)
            {
                sql = "select coalesce(MAX(item), 0) + 1 from InventSpec where BaseId=" + currentAct.Id;
                item = DbFunc.GetObject(sql);

                // The main link comes first (IsMain desc), and any other link serves when there is
                // none; with no link at all, the article is stored as an empty string.
                sql = "select Article from ApLinks where AlcCode=@alcCode order by IsMain desc";
                var o = DbFunc.GetObject(sql, new[] { new SqlParameter("@alcCode", alcCode) });

                // Planned quantity defaults to 0 and comes from the chosen rests snapshot when
                // tbRestEgaisDate.Tag holds its id. The value is placed into the SQL text, so a
                // decimal comma becomes a dot: 12,5 becomes 12.5.
                string quantity = "0";
                if (!string.IsNullOrEmpty(tbRestEgaisDate.Tag?.ToString() + string.Empty))
                {
                    sql = "select Quantity from RestsShopSpec where BaseId=" + Convert.ToInt32(tbRestEgaisDate.Tag) + " and AlcCode=@alcCode";
                    var objectQ = DbFunc.GetObject(sql, new[] { new SqlParameter("@alcCode", alcCode) });
                    if (!string.IsNullOrEmpty(objectQ?.ToString() + string.Empty))
                    {
                        quantity = objectQ.ToString().Replace(',', '.');
                    }
                }

                sql = "insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article) " +
                      "values(" + currentAct.Id + ", " + item + ", @alcCode, " + quantity + ", 0, @article)";
                var res = DbFunc.ExecuteNonQuery(sql, new[] { new SqlParameter("@alcCode", alcCode), new SqlParameter("@article", o + string.Empty) });
                if (res == -2)
                {
                    return "Ошибка выполнения запроса добавление алкокода в базу данных";
                }
            }

            sql = "insert into InventMark(BaseId, PosId, MarkCode, AlcCode, BarCode) " +
                  "values(" + currentAct.Id + "," + item + ", @code, @alcCode, @barCode)";
            if (DbFunc.ExecuteNonQuery(sql, new[] { new SqlParameter("@code", code), new SqlParameter("@alcCode", alcCode), new SqlParameter("@barCode", bar + string.Empty) }) == -2)
            {
                return "Ошибка выполнения запроса добавление марки в базу данных";
            }
            // RealQuantity is recomputed from the mark count, not incremented, so a position with
            // three marks shows 3 whatever its earlier value.
            sql = "update InventSpec set RealQuantity=(select COUNT(1) from InventMark where BaseId=" + currentAct.Id + " and PosId=" + item + ") " +
                  "where BaseId=" + currentAct.Id + " and Item=" + item;
            if (DbFunc.ExecuteNonQuery(sql) == -2)
            {
                return "Ошибка обновления фактического количества";
            }
            return result;
        }

        /// <summary>
        /// Merges two or more selected spec rows into one. Their planned and counted quantities are
        /// summed into a kept row, and the other rows are deleted from the grid and the database.
        /// </summary>
        private void miJoinString_Click(object sender, EventArgs e)
        {
            if (tableInventSpec.SelectedRows.Count < 2)
                return;
            if (Messages.Question(this, "Объединить строки?") == DialogResult.No)
                return;
            DataGridViewRow forEditRow = null;
            object alcCode = null;
            // The loop compares each visited row's alccode with the previous row's and stops at
            // the first row whose item has marks in InventMark. That row is kept, so its marks
            // stay attached to a surviving position. When no row has marks, the first selected row
            // is kept.
            foreach (DataGridViewRow row in tableInventSpec.SelectedRows)
            {
                if (alcCode != null && !alcCode.Equals(row.Cells[colSpecAlcCode.Index].Value))
                {
                    Messages.Warning(this, "Выделенные строки должны содержать одинаковые алккоды");
                    return;
                }
                alcCode = row.Cells[colSpecAlcCode.Index].Value;
                if (DbFunc.GetObject("select top 1 posid from InventMark where AlcCode=@alcCode and posid=" + row.Cells[colSpecItem.Index].Value + " and BaseId=" + currentAct.Id,
                        new[] { new SqlParameter("@alcCode", alcCode + string.Empty) }) != null)
                {
                    forEditRow = row;
                    break;
                }
            }
            if (forEditRow == null)
                forEditRow = tableInventSpec.SelectedRows[0];
            // Sums are taken over all selected rows: rows with quantities (2, 1) and (3, 4) give
            // the kept row planned 5, counted 5 and difference 0. Values are parsed as float with
            // the current culture.
            var quantity = float.Parse(forEditRow.Cells[colSpecQuantity.Index].Value.ToString());
            var realQuantity = float.Parse(forEditRow.Cells[colSpecRealQuantity.Index].Value.ToString());
            for (var i = 0; i < tableInventSpec.SelectedRows.Count; i++)
            {
                if (tableInventSpec.SelectedRows[i].Index != forEditRow.Index)
                {
                    quantity += float.Parse(tableInventSpec.SelectedRows[i].Cells[colSpecQuantity.Index].Value.ToString());
                    realQuantity += float.Parse(tableInventSpec.SelectedRows[i].Cells[colSpecRealQuantity.Index].Value.ToString());
                }
            }
            foreach (DataGridViewRow row in tableInventSpec.SelectedRows)
            {
                if (row.Index != forEditRow.Index)
                {
                    tableInventSpec.Rows.RemoveAt(row.Index);
                    if (DbFunc.ExecuteNonQuery("delete from InventSpec where baseid=" + currentAct.Id + " and item=" + row.Cells[colSpecItem.Index].Value) == -2)
                    {
                        Messages.Error(this, Resources.ErrorRunScript);
                        return;
                    }
                }
            }
            // The kept row is updated after the others are deleted. A failed delete returns before
            // this update, so the rows already deleted stay gone and the kept row is unchanged.
            if (DbFunc.ExecuteNonQuery("update InventSpec set Quantity=@quantity, realquantity=@realQuantity where baseid=" + currentAct.Id + " and item=" + forEditRow.Cells[colSpecItem.Index].Value,
                    new[] { new SqlParameter("@quantity", quantity), new SqlParameter("@realQuantity", realQuantity) }) == -2)
            {
                Messages.Error(this, Resources.ErrorRunScript);
                return;
            }
            // The grid cells are set directly instead of reloading the grid.
            forEditRow.Cells[colSpecQuantity.Index].Value = quantity;
            forEditRow.Cells[colSpecRealQuantity.Index].Value = realQuantity;
            forEditRow.Cells[colSpecDiff.Index].Value = realQuantity - quantity;
        }

        /// <summary>
        /// Splits part of the current row's counted quantity into a new position with the same
        /// alccode, zero planned quantity and an empty article. The amount must be at least 0 and
        /// less than the row's current count: with a count of 10 and an input of 4, the original
        /// row keeps 6 and the new row gets 4.
        /// </summary>
        private void miDivString_Click(object sender, EventArgs e)
        {
            if (tableInventSpec.CurrentRow != null)
            {
                var rowEdit = tableInventSpec.CurrentRow;
                var d = new InputDialog("Разделяемое фактическое кол-во", false);
                if (d.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                float val;
                if (!float.TryParse(d.GetPassword(), out val) || val < 0 || val >= float.Parse((rowEdit.Cells[colSpecRealQuantity.Index].Value?.ToString()) ?? ""))
                {
                    Messages.Error(this, Resources.NoCorrectEnter);
                    return;
                }

                var item = DbFunc.GetObject("select coalesce(MAX(item), 0) + 1 from InventSpec where BaseId=" + currentAct.Id);
                string sql = "insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article) " +
                             "values(" + currentAct.Id + ", " + item + ", @alcCode, 0, @realQuantity, '')";
                if (DbFunc.ExecuteNonQuery(sql, new[] { new SqlParameter("@alcCode", tableInventSpec.CurrentRow.Cells[colSpecAlcCode.Index].Value + string.Empty), new SqlParameter("@realQuantity", val) }) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
                // The amount is put into the SQL text, so a decimal comma becomes a dot.
                sql = "update InventSpec set RealQuantity=RealQuantity-" + val.ToString().Replace(',', '.') + " where BaseId=" + currentAct.Id + " and Item=" + tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value;
                if (DbFunc.ExecuteNonQuery(sql) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
                // Refreshes the original row in place. The select joins Ap as an inner join, so
                // only alccodes known in Ap return a row.
                sql = "select s.item, s.AlcCode, a.FullName, s.Quantity, s.RealQuantity, s.RealQuantity-s.Quantity, a.ProductVCode from InventSpec s, Ap a where s.AlcCode=a.AlcCode and BaseId=" + currentAct.Id + " and item=" + tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value;
                DbFunc.UpdateTableRow(tableInventSpec.CurrentRow, sql);
                sql = "select s.item, s.AlcCode, a.FullName, s.Quantity, s.RealQuantity, s.RealQuantity-s.Quantity, a.ProductVCode, a.Capacity, coalesce(c.FullName, a.ClientRegIdProducer), c.Inn+'/'+c.KPP, coalesce(c1.FullName, a.ClientRegIdImp), c1.Inn+'/'+c1.KPP from InventSpec s, Ap a left join Clients c ON a.ClientRegIdProducer=c.ClientRegId left join Clients c1 on a.ClientRegIdImp=c1.ClientRegId " +
                      "where s.AlcCode=a.AlcCode and BaseId=" + currentAct.Id + " and item=" + item;
                // -1 means no row was read back. The database changes stay, and the method returns
                // without selecting anything.
                int index = DbFunc.AddTableRow(tableInventSpec, sql);
                if (index == -1) return;
                tableInventSpec.CurrentCell = tableInventSpec.Rows[index].Cells[colSpecItem.Index];
                foreach (DataGridViewRow selectedRow in tableInventSpec.SelectedRows)
                    selectedRow.Selected = false;
                tableInventSpec.Rows[index].Selected = true;
            }
        }

        /// <summary>
        /// With noCloseDoc the list is reloaded only while it is visible, leaving an open document
        /// untouched. Otherwise the panel returns to the list page and reloads it, without asking
        /// about unsaved header changes.
        /// </summary>
        public override void UpdatePanel(bool noCloseDoc = false)
        {
            if (noCloseDoc)
            {
                if (tabControlMain.SelectedIndex == 0)
                    FillTable();
            }
            else
            {
                tabControlMain.SelectTab(0);
                FillTable();
            }
        }

        public override void Find(Dictionary<EnumFilter, string> filter)
        {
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
        /// Remembers the current list row's id in currentAct.Id, so the same document is selected
        /// again after the reload.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (tableInvent.CurrentRow != null)
            {
                int.TryParse(tableInvent.CurrentRow.Cells[colId.Index].Value.ToString(), out currentAct.Id);
            }
            FillTable();
            SelectRowInTable();
        }

        /// <summary>
        /// Stores the splitter position between spec and marks in the settings on every call. If
        /// the header was modified, it then asks Yes/No/Cancel: Cancel returns false, Yes returns
        /// the outcome of Save, and No returns true and drops the header edits.
        /// </summary>
        private bool CheckModify()
        {
            Settings.Default.SplitterAct = splitContainer1.SplitterDistance;
            Settings.Default.Save();
            if (isModify)
            {
                var result = Messages.QuestionYNC(this, Resources.QuestionSaveDoc);
                if (result == DialogResult.Cancel)
                    return false;
                if (result == DialogResult.Yes)
                {
                    return Save();
                }
            }
            return true;
        }

        /// <summary>
        /// Makes current the list row whose id equals currentAct.Id. The guard stops the selection
        /// handler from firing while the cell moves, and the handler is then called once for the
        /// chosen row. An Id of 0, or an id not in the list, leaves the selection as it is.
        /// </summary>
        private void SelectRowInTable()
        {
            if (currentAct.Id == 0)
                return;
            var index = tableInvent.IndexOf(colId.Index, currentAct.Id.ToString());
            if (index != -1)
            {
                notUpdateTiket = true;
                tableInvent.CurrentCell = tableInvent.Rows[index].Cells[colDate.Index];
                notUpdateTiket = false;
                tableActs_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Leaves the document page. Unless the user cancels the save prompt, the list is reloaded,
        /// the closed document's row is selected and the editing menu items are disabled. isModify
        /// is cleared, so after a No answer the prompt does not appear again.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (!CheckModify()) return;
            FillTable();
            tabControlMain.SelectTab(0);
            isModify = false;
            SelectRowInTable();
            miDivString.Enabled = false;
            miJoinString.Enabled = false;
            miLoadFromFile.Enabled = false;
            miMarkLoadPdfFromUs.Enabled = false;
            miReloadRests.Enabled = false;
            miArticleFromSM.Enabled = false;
        }

        /// <summary>
        /// Writes only the header date and note of currentAct. A document that is no longer open
        /// returns true so that closing proceeds; by then CheckStatusDoc has already warned the
        /// user and locked the controls.
        /// </summary>
        private bool Save()
        {
            if (!CheckStatusDoc()) return true;
            var invent = new Inventory
            {
                Date = dateTimeAct.Value,
                Note = tbNote.Text
            };
            var result = DbFunc.SaveInventory(invent, currentAct.Id);
            if (!result.Result)
            {
                Messages.Error(this, Resources.ErrorSaveDoc + "\n" + result.Mess);
                return false;
            }
            isModify = false;
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Creates a document from DNewInvent. A partial document (DocType 1) skips the rests
        /// dialog through the short-circuit in the condition. A full document needs a rests
        /// snapshot and a marks answer: Cancel aborts, No sets TypeAp 2 and Yes sets TypeAp 1. For
        /// a full document, the saved row is deleted again when no snapshot id is returned or
        /// filling from rests fails, so no unfilled full document remains.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            var d = new DNewInvent();
            if (d.ShowDialog() == DialogResult.OK)
            {
                // Tag is cleared first, so a partial document, which gets no snapshot, finds no
                // planned quantities when positions are added.
                tbRestEgaisDate.Tag = null;
                var invent = new Inventory { Date = d.GetDate(), Note = d.GetNote(), DocType = d.GetDocType() };
                var folowResult = new DRestsChoise(true);
                if (invent.DocType == 1 || folowResult.ShowDialog() == DialogResult.OK)
                {
                    // For a full document isMark ends as Yes or No and is passed to
                    // FillInventoryRestsShop; partial documents never reach that call.
                    var isMark = DialogResult.OK;
                    if (invent.DocType == 0)
                    {
                        var rd = new DIsMark();
                        isMark = rd.ShowDialog();
                        if (isMark == DialogResult.Cancel)
                            return;
                        if (isMark == DialogResult.No)
                            invent.TypeAp = 2;
                        else if (isMark == DialogResult.Yes)
                            invent.TypeAp = 1;
                    }
                    // Status 0 marks an open document. The check looks only for open full
                    // inventories (DocType 0) with the new document's TypeAp on this UTM,
                    // whichever type is being created.
                    if (DbFunc.GetObject("select 1 from Invent where [status]=0 and DocType=0 and TypeAp=" + invent.TypeAp + " and utmid=" + Requisites.UtmId) != null)
                    {
                        Messages.Warning(this, "В базе имеется незавершённая ПОЛНАЯ инвентаризация");
                        FillTable();
                        return;
                    }
                    var result = DbFunc.SaveInventory(invent);
                    if (!result.Result)
                    {
                        Messages.Error(this, result.Mess);
                        return;
                    }
                    // result.Obj is cast to DocIdNumberType to get the new id; the type comes from
                    // the dialog.
                    currentAct.Id = ((DocIdNumberType) result.Obj).Id;
                    currentAct.Type = d.GetDocType();
                    if (invent.DocType == 0)
                    {
                        var id = folowResult.GetId();
                        if (id == 0)
                        {
                            DbFunc.DelInventory(currentAct.Id);
                            Messages.Error(this, "Не выбраны данные об остатках");
                            return;
                        }
                        result = DbFunc.FillInventoryRestsShop(currentAct.Id, id, isMark);
                        if (!result.Result)
                        {
                            DbFunc.DelInventory(currentAct.Id);
                            Messages.Error(this, "Ошибка заполнения документа остатками\n" + result.Mess);
                            return;
                        }
                        tbRestEgaisDate.Text = folowResult.GetDate();
                        tbRestEgaisDate.Tag = folowResult.GetId();
                    }

                    // Setting the header controls raises their change events, which set isModify;
                    // the flag is cleared at the end, so a fresh document is not reported as
                    // modified.
                    tbNote.Text = d.GetNote();
                    dateTimeAct.Value = d.GetDate();
                    cbType.SelectedIndex = d.GetDocType();
                    FillTableSpec();
                    tableInventMarks.Rows.Clear();
                    SetStatusControl(true);
                    tabControlMain.SelectTab(1);
                    isModify = false;
                }
            }
        }

        /// <summary>
        /// Adds positions. For a full document the user first chooses: Yes goes to mark scanning,
        /// No to product search and Cancel does nothing; a partial document goes straight to
        /// product search. DFindAp repeats while it returns OK and its keep-open flag is set. A
        /// product already in the grid is only selected. A new one is inserted with its planned
        /// quantity taken from the rests snapshot.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var resultQuestion = DialogResult.No;
            if (currentAct.Type == 0)
            {
                resultQuestion = Messages.QuestionYNC(this, "Добавление крепкого алкоголя?");
            }
            if (resultQuestion == DialogResult.Yes)
            {
                btnAddMark_Click(null, null);
            }
            else if (resultQuestion == DialogResult.No)
            {
                var f = new DFindAp(false, (currentAct.Type == 0));
                var exi = true;
                while (exi && f.ShowDialog() == DialogResult.OK)
                {
                    if (!CheckStatusDoc()) return;
                    exi = f.GetNoClose();
                    var selectedRows = f.GetSelectedRows();
                    var index = -1;
                    // index is reset for each selected product, so the row selected afterwards
                    // belongs to the last product; if that product had no alccode, nothing is
                    // selected.
                    foreach (var s in selectedRows)
                    {
                        index = -1;
                        var alcCode = f.GetAlcCode(s);
                        if (alcCode != null)
                        {
                            var ap = DbFunc.GetAp(alcCode.Id);
                            if (ap == null)
                            {
                                Messages.Error(this, "Ошибка получения данных об АП " + alcCode.Id);
                                return;
                            }
                            if (tableInventSpec.CurrentRow != null && tableInventSpec.CurrentRow.Cells[colSpecAlcCode.Index].Value.ToString().Equals(alcCode.Id))
                            {
                                index = tableInventSpec.CurrentRow.Index;
                            }
                            if (index == -1)
                                index = tableInventSpec.IndexOf(colSpecAlcCode.Index, alcCode.Id);
                            if (index == -1)
                            {
                                var sql = "select item from InventSpec where baseid=" + currentAct.Id + " and alccode=@alcCode";
                                var item = DbFunc.GetObject(sql, new[] { new SqlParameter("@alcCode", alcCode.Id) });
                                if (item == null)
                                {
                                    sql = "select coalesce(MAX(item), 0) + 1 from InventSpec where BaseId=" + currentAct.Id;
                                    item = DbFunc.GetObject(sql);

                                    // Unlike AddMark, only the main link (IsMain=1) is used here;
                                    // when there is none, the article is empty.
                                    sql = "select Article from ApLinks where AlcCode=@alcCode and IsMain=1";
                                    var o = DbFunc.GetObject(sql, new[] { new SqlParameter("@alcCode", alcCode.Id) });

                                    string quantity = "0";
                                    if (!string.IsNullOrEmpty(tbRestEgaisDate.Tag?.ToString() + string.Empty))
                                    {
                                        sql = "select Quantity from RestsShopSpec where BaseId=" + Convert.ToInt32(tbRestEgaisDate.Tag) + " and AlcCode=@alcCode";
                                        var objectQ = DbFunc.GetObject(sql, new[] { new SqlParameter("@alcCode", alcCode.Id) });
                                        if (!string.IsNullOrEmpty(objectQ?.ToString() + string.Empty))
                                        {
                                            quantity = objectQ.ToString().Replace(',', '.');
                                        }
                                    }

                                    sql = "insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article) " +
                                          "values(" + currentAct.Id + ", " + item + ", @alcCode, " + quantity + ", 0, @article)";
                                    if (DbFunc.ExecuteNonQuery(sql, new[] { new SqlParameter("@alcCode", alcCode.Id), new SqlParameter("@article", o + string.Empty) }) == -2)
                                    {
                                        Messages.Error(this, Resources.ErrorRunScript);
                                        return;
                                    }
                                }

                                // Only products whose code is in ProductVCodeBeer.Codes get a
                                // counted unit here; other products get their count from marks or
                                // imports.
                                if (ProductVCodeBeer.Codes.Contains(ap.ProductVCode))
                                {
                                    sql = "update InventSpec set RealQuantity=RealQuantity+1 where BaseId=" + currentAct.Id + " and Item=" + item;
                                    if (DbFunc.ExecuteNonQuery(sql) == -2)
                                    {
                                        Messages.Error(this, Resources.ErrorRunScript);
                                        return;
                                    }
                                }

                                sql = "select s.item, s.AlcCode, a.FullName, s.Quantity, s.RealQuantity, s.RealQuantity-s.Quantity, a.ProductVCode, a.Capacity, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.FullName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), c.Inn+'/'+c.KPP, s.article " +
                                     "from InventSpec s, Ap a left join Clients c on coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=c.ClientRegId where s.AlcCode=a.AlcCode and BaseId=" + currentAct.Id + " and item=" + item;
                                index = DbFunc.AddTableRow(tableInventSpec, sql);
                            }
                        }
                    }
                    if (index != -1)
                    {
                        tableInventSpec.CurrentCell = tableInventSpec.Rows[index].Cells[colSpecItem.Index];
                        foreach (DataGridViewRow selectedRow in tableInventSpec.SelectedRows)
                            selectedRow.Selected = false;
                        tableInventSpec.Rows[index].Selected = true;
                    }
                }
                f.Dispose();
            }
        }

        /// <summary>
        /// Opens the current list row on the document page, loading the header fields, currentAct
        /// (id and type), the rests snapshot, the positions and the marks. The document is editable
        /// only when its status cell is "0". TypeAp 2 hides the marks pane by moving the splitter
        /// to the full height. Otherwise the pane is shown with the saved splitter distance, or 150
        /// pixels above the bottom when none is saved.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (tableInvent.CurrentRow != null)
            {
                tbNote.Text = tableInvent.CurrentRow.Cells[colNote.Index].Value.ToString();
                DateTime dt;
                if (DateTime.TryParse(tableInvent.CurrentRow.Cells[colDate.Index].Value.ToString(), out dt))
                {
                    dateTimeAct.Value = dt;
                }
                currentAct = new DocIdNumberType();
                int.TryParse(tableInvent.CurrentRow.Cells[colId.Index].Value.ToString(), out currentAct.Id);
                currentAct.Type = int.Parse(tableInvent.CurrentRow.Cells[colDocTypeId.Index].Value.ToString());
                cbType.SelectedIndex = currentAct.Type;

                tbRestEgaisDate.Text = tableInvent.CurrentRow.Cells[colRestDate.Index].Value?.ToString() + string.Empty;
                // Tag holds the RestId cell value, which may be DBNull. Its ToString is empty, so
                // later lookups treat it as no snapshot.
                tbRestEgaisDate.Tag = tableInvent.CurrentRow.Cells[colRestId.Index].Value;

                FillTableSpec();
                // The flag is cleared after the header controls are filled, because their change
                // events set it.
                isModify = false;
                var change = tableInvent.CurrentRow.Cells[colStatus.Index].Value.ToString().Equals("0");
                SetStatusControl(change);

                tabControlMain.SelectTab(1);
                if (tableInvent.CurrentRow.Cells[colTypeAp.Index].Value.ToString().Equals("2"))
                {
                    splitContainer1.Panel2.Visible = false;
                    splitContainer1.SplitterDistance = splitContainer1.Height;
                }
                else
                {
                    splitContainer1.Panel2.Visible = true;
                    splitContainer1.SplitterDistance = Settings.Default.SplitterAct != 0 ? Settings.Default.SplitterAct : splitContainer1.Height - 150;
                }
            }
        }

        /// <summary>
        /// Reloads all positions of currentAct. Left joins keep positions whose alccode is missing
        /// from Ap or Clients. The producer columns take the importer when present and the producer
        /// otherwise, both as id and as name. The trailing empty string fills the article-choice
        /// button column. The marks grid is then reloaded for the current position.
        /// </summary>
        private void FillTableSpec()
        {
            string query =
                "select i.Item, i.AlcCode, a.FullName, i.Quantity, i.RealQuantity, i.RealQuantity-i.Quantity, a.ProductVCode, a.Capacity, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.FullName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), c.Inn+'/'+c.KPP/*, coalesce(c1.FullName, a.ClientRegIdImp), c1.Inn+'/'+c1.KPP*/, i.Article, '' from InventSpec i left join Ap a on i.AlcCode=a.AlcCode left join Clients c ON coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=c.ClientRegId /*left join Clients c1 on a.ClientRegIdImp=c1.ClientRegId*/ where i.BaseId=" + currentAct.Id;
            DbFunc.GetTable(tableInventSpec, query);
            FillTableMarkCode();
        }

        /// <summary>
        /// Applies editability. When true, the add, delete, save, import and split/join controls
        /// are enabled. When false, they are disabled. Adding by article is
        /// allowed only for partial documents.
        /// </summary>
        void SetStatusControl(bool status)
        {
            btnAdd.Enabled = status;
            btnDel.Enabled = status;
            btnAddMark.Enabled = status;
            btnDelMark.Enabled = status;
            dateTimeAct.Enabled = status;
            tbNote.ReadOnly = !status;
            btnSave.Enabled = status;
            // Split and join are enabled together with the editing controls.
            miDivString.Enabled = status;
            miJoinString.Enabled = status;
            miLoadFromFile.Enabled = status;
            miMarkLoadPdfFromUs.Enabled = status;
            miReloadRests.Enabled = status;
            miArticleFromSM.Enabled = status && (currentAct.Type == 1);
        }

        /// <summary>
        /// Deletes positions together with their marks, marks first. With no selected rows the
        /// current row is used, and a full document refuses a row whose planned quantity is above
        /// zero. With a selection, such rows are skipped and the summary reports the count: five
        /// selected rows, two of them with planned stock, give 3 of 5 deleted. A database error
        /// stops the deletion at once.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (!CheckStatusDoc())
                return;
            if (tableInventSpec.SelectedRows.Count == 0 && tableInventSpec.CurrentRow == null) return;
            if (Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No) return;
            if (tableInventSpec.SelectedRows.Count == 0)
            {
                if (currentAct.Type == 0 && float.Parse(tableInventSpec.CurrentRow.Cells[colSpecQuantity.Index].Value.ToString()) > 0)
                {
                    Messages.Warning(this, "Запрещено удалять позиции с плановым остатком больше нуля");
                    return;
                }
                if (DbFunc.ExecuteNonQuery("delete from InventMark where baseid=" + currentAct.Id + " and posid=" + tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
                if (DbFunc.ExecuteNonQuery("delete from InventSpec where baseid=" + currentAct.Id + " and Item=" + tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
                tableInventSpec.Rows.RemoveAt(tableInventSpec.CurrentRow.Index);
            }
            else
            {
                var del = 0;
                var all = tableInventSpec.SelectedRows.Count;
                foreach (DataGridViewRow r in tableInventSpec.SelectedRows)
                {
                    if (currentAct.Type == 0 && float.Parse(r.Cells[colSpecQuantity.Index].Value.ToString()) > 0)
                        continue;
                    if (DbFunc.ExecuteNonQuery("delete from InventMark where baseid=" + currentAct.Id + " and posid=" + r.Cells[colSpecItem.Index].Value) == -2)
                    {
                        Messages.Error(this, Resources.ErrorRunScript);
                        return;
                    }
                    if (DbFunc.ExecuteNonQuery("delete from InventSpec where baseid=" + currentAct.Id + " and item=" + r.Cells[colSpecItem.Index].Value) == -2)
                    {
                        Messages.Error(this, Resources.ErrorRunScript);
                        return;
                    }
                    ++del;
                    tableInventSpec.Rows.RemoveAt(r.Index);
                }
                Messages.Information(this, "Удалено " + del + " из " + all + " строк");
            }
        }

        /// <summary>
        /// Only the counted-quantity column is validated. The text must parse as a float of 0 or
        /// more; otherwise the edit stays open and an error is shown.
        /// </summary>
        private void tableActSpec_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != colSpecRealQuantity.Index) return;
            if (e.RowIndex < 0)
                return;
            float val;
            if (!float.TryParse(e.FormattedValue.ToString(), out val) || val < 0)
            {
                e.Cancel = true;
                Messages.Error(this, Resources.NoCorrectEnter);
            }
        }

        /// <summary>
        /// Returns the PosId of the position that holds the mark in the current document, or an
        /// empty string when the mark is absent, since null?.ToString() plus an empty string yields
        /// "".
        /// </summary>
        string MarkContains(string code)
        {
            return DbFunc.GetObject("select posid from InventMark where BaseId=" + currentAct.Id + " and MarkCode=@code", new[] { new SqlParameter("@code", code + string.Empty) })?.ToString() + string.Empty;
        }

        /// <summary>
        /// Re-reads the status from the database on each call, so a document accepted or changed
        /// elsewhere is caught before an edit. Status 0 means open. Any other status, or a missing
        /// row, locks all editing controls and shows a warning.
        /// </summary>
        bool CheckStatusDoc()
        {
            if (DbFunc.GetObject("select 1 from Invent where [status]=0 and id=" + currentAct.Id) == null)
            {
                SetStatusControl(false);
                Messages.Warning(this, "Документ запрещён для редактирования");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Scans marks one at a time in DNewMark until the dialog is closed or its keep-open box is
        /// cleared. A duplicate code moves the grids to the existing mark, and a 150-character code
        /// or a RestsReg3 entry is refused. An unknown product is queried from the UTM on every
        /// scan, and a failed query ends the whole loop. The mark is then stored under the matching
        /// position, which is created if needed, and RealQuantity is reset to the mark count.
        /// </summary>
        private void btnAddMark_Click(object sender, EventArgs e)
        {
            var d = new DNewMark();
            bool isExit = true;
            while (isExit && d.ShowDialog() == DialogResult.OK)
            {
                if (!CheckStatusDoc())
                    return;
                isExit = d.GetNoCloseChecked();
                var code = d.GetMarkCode();
                var mark = MarkContains(code);
                if (!string.IsNullOrEmpty(mark))
                {
                    // The search is by item number in the grid, so the jump happens only when the
                    // position is loaded in the spec grid.
                    var indexItem = tableInventSpec.IndexOf(colSpecItem.Index, mark);
                    if (indexItem != -1)
                    {
                        tableInventSpec.CurrentCell = tableInventSpec.Rows[indexItem].Cells[colSpecItem.Index];
                        indexItem = tableInventMarks.IndexOf(colMarkCode.Index, code);
                        if (indexItem != -1)
                        {
                            tableInventMarks.CurrentCell = tableInventMarks.Rows[indexItem].Cells[colMarkCode.Index];
                        }
                    }
                    Messages.Warning(this, "Эта марка уже есть в документе");
                    d.ClearCode();
                    continue;
                }
                var sql = "select 1 from RestsReg3 where MarkCode=@code and UtmId=" + Requisites.UtmId;
                if (code.Length == 150 || DbFunc.GetObject(sql, new[] { new SqlParameter("@code", code) }) != null)
                {
                    // Unlike in the duplicate case, the code field is not cleared here.
                    Messages.Warning(this, "Марка числится на регистре 3");
                    continue;
                }

                var alcCode = Base36.DecodeAlcCode(code);
                if (DbFunc.GetAp(alcCode) == null)
                {
                    Cursor = Cursors.WaitCursor;
                    var resultFunc = QueryToUtm.QueryAP(new[] { new Parameter { Name = "КОД", Value = alcCode } }, Requisites.FsrarId);
                    Cursor = Cursors.Default;
                    if (resultFunc.Result)
                    {
                        Messages.Information(this, "АП с кодом " + alcCode + " не найдена в базе.\n" + Resources.QuerySended);
                    }
                    else
                    {
                        Messages.Warning(this, "АП с кодом " + alcCode + " не найдена в базе.\n" + Resources.ErrorSendedQuery + resultFunc.Mess);
                        return;
                    }
                }

                // The current row is tried first, then the grid is searched by alccode. Only when
                // neither finds the alccode is the database consulted and a position possibly
                // created.
                var index = -1;
                if (tableInventSpec.CurrentRow != null && tableInventSpec.CurrentRow.Cells[colSpecAlcCode.Index].Value.ToString().Equals(alcCode))
                {
                    index = tableInventSpec.CurrentRow.Index;
                }
                if (index == -1)
                    index = tableInventSpec.IndexOf(colSpecAlcCode.Index, alcCode);
                if (index == -1)
                {
                    sql = "select item from InventSpec where baseid=" + currentAct.Id + " and alccode=@alcCode";
                    var item = DbFunc.GetObject(sql, new[] { new SqlParameter("@alcCode", alcCode) });
                    if (item == null)
                    {
                        sql = "select coalesce(MAX(item), 0) + 1 from InventSpec where BaseId=" + currentAct.Id;
                        item = DbFunc.GetObject(sql);

                        sql = "select Article from ApLinks where AlcCode=@alcCode order by IsMain desc";
                        var o = DbFunc.GetObject(sql, new[] { new SqlParameter("@alcCode", alcCode) });

                        string quantity = "0";
                        if (!string.IsNullOrEmpty(tbRestEgaisDate.Tag?.ToString() + string.Empty))
                        {
                            sql = "select Quantity from RestsShopSpec where BaseId=" + Convert.ToInt32(tbRestEgaisDate.Tag) + " and AlcCode=@alcCode";
                            var objectQ = DbFunc.GetObject(sql, new[] { new SqlParameter("@alcCode", alcCode) });
                            if (!string.IsNullOrEmpty(objectQ?.ToString() + string.Empty))
                            {
                                quantity = objectQ.ToString().Replace(',', '.');
                            }
                        }

                        sql = "insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article) " +
                              "values(" + currentAct.Id + ", " + item + ", @alcCode, " + quantity + ", 0, @article)";
                        if (DbFunc.ExecuteNonQuery(sql, new[] { new SqlParameter("@alcCode", alcCode), new SqlParameter("@article", o + string.Empty) }) == -2)
                        {
                            Messages.Error(this, Resources.ErrorRunScript);
                            return;
                        }
                    }

                    sql = "insert into InventMark(BaseId, PosId, MarkCode, AlcCode, BarCode) " +
                          "values(" + currentAct.Id + "," + item + ", @code, @alcCode, @barCode)";
                    if (DbFunc.ExecuteNonQuery(sql, new[] { new SqlParameter("@code", code), new SqlParameter("@alcCode", alcCode), new SqlParameter("@barCode", d.GetBarCode() + string.Empty) }) == -2)
                    {
                        Messages.Error(this, Resources.ErrorRunScript);
                        return;
                    }
                    sql =
                        "update InventSpec set RealQuantity=(select COUNT(1) from InventMark where BaseId=" + currentAct.Id + " and PosId=" + item + ") " +
                        "where BaseId=" + currentAct.Id + " and Item=" + item;
                    if (DbFunc.ExecuteNonQuery(sql) == -2)
                    {
                        Messages.Error(this, Resources.ErrorRunScript);
                        return;
                    }

                    sql = "select s.item, s.AlcCode, a.FullName, s.Quantity, s.RealQuantity, s.RealQuantity-s.Quantity, a.ProductVCode, a.Capacity, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.FullName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), c.Inn+'/'+c.KPP, s.Article, '' " +
                        "from InventSpec s left join Ap a on s.AlcCode=a.AlcCode left join Clients c on coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=c.ClientRegId where s.BaseId=" + currentAct.Id + " and s.item=" + item;
                    // The new position is appended to the grid and made current; -1 means the row
                    // could not be read back, and the scan ends.
                    index = DbFunc.AddTableRow(tableInventSpec, sql);
                    if (index == -1) return;
                    tableInventSpec.CurrentCell = tableInventSpec.Rows[index].Cells[colSpecItem.Index];
                }
                else
                {
                    // The position is already in the grid, so the mark goes under that row's item
                    // and only that row is refreshed; the explicit selection-handler call reloads
                    // the marks grid.
                    sql =
                        "insert into InventMark(BaseId, PosId, MarkCode, AlcCode, BarCode) " +
                        "values(" + currentAct.Id + "," + tableInventSpec.Rows[index].Cells[colSpecItem.Index].Value + ", @code, @alcCode, @barCode)";
                    if (DbFunc.ExecuteNonQuery(sql, new[] { new SqlParameter("@code", code), new SqlParameter("@alcCode", alcCode), new SqlParameter("@barCode", d.GetBarCode() + string.Empty) }) == -2)
                    {
                        Messages.Error(this, Resources.ErrorRunScript);
                        return;
                    }
                    sql =
                        "update InventSpec set RealQuantity=(select COUNT(1) from InventMark where BaseId=" + currentAct.Id + " and PosId=" + tableInventSpec.Rows[index].Cells[colSpecItem.Index].Value + ") " +
                        "where BaseId=" + currentAct.Id + " and Item=" + tableInventSpec.Rows[index].Cells[colSpecItem.Index].Value;
                    if (DbFunc.ExecuteNonQuery(sql) == -2)
                    {
                        Messages.Error(this, Resources.ErrorRunScript);
                        return;
                    }
                    sql = "select s.item, s.AlcCode, a.FullName, s.Quantity, s.RealQuantity, s.RealQuantity-s.Quantity, a.ProductVCode, a.Capacity, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.FullName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), c.Inn+'/'+c.KPP, s.article, '' from InventSpec s, Ap a left join Clients c on " +
                          "coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=c.ClientRegId where s.AlcCode=a.AlcCode and BaseId=" + currentAct.Id + " and item=" +
                          tableInventSpec.Rows[index].Cells[colSpecItem.Index].Value;
                    DbFunc.UpdateTableRow(tableInventSpec.Rows[index], sql);
                    tableInventSpec.CurrentCell = tableInventSpec.Rows[index].Cells[colSpecItem.Index];
                    tableActSpec_SelectionChanged(null, null);
                }
                // After storing, the mark is looked up in this UTM's write-off acts that match the
                // fixed type, write-off type and status values in the query. A match only shows a
                // warning with the act id.
                sql = "select w.id from ActBalansShop w, ActBalansShopMark wm where wm.BaseId=w.Id and w.[Type]=1 and w.TypeWriteOff=8 and w.[Status]=5 and w.utmid=" + Requisites.UtmId + " and wm.MarkCode=@code";
                var o2 = DbFunc.GetObject(sql, new[] { new SqlParameter("@code", code) });
                if (o2 != null)
                {
                    Messages.Warning(this, "Данная акцизная марка была реализована в акте списания ИД=" + o2);
                }
                d.ClearCode();
            }
        }

        /// <summary>
        /// Shows the marks of the current position, or clears the grid when there is no current
        /// position.
        /// </summary>
        void FillTableMarkCode()
        {
            if (tableInventSpec.CurrentRow != null)
            {
                var query = "select MarkCode, BarCode from InventMark where PosId=" + tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value + " and BaseId=" + currentAct.Id;
                DbFunc.GetTable(tableInventMarks, query);
            }
            else
            {
                tableInventMarks.Rows.Clear();
            }
        }

        /// <summary>
        /// Reloads the marks, moves the highlight colour to the current row by resetting every row
        /// that still carries it, and refreshes the product description.
        /// </summary>
        private void tableActSpec_SelectionChanged(object sender, EventArgs e)
        {
            if (tableInventSpec.CurrentRow == null)
                return;
            FillTableMarkCode();
            foreach (DataGridViewRow row in tableInventSpec.Rows)
            {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    row.DefaultCellStyle.BackColor = Color.Empty;
            }
            tableInventSpec.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            FillProductProperty();
        }

        /// <summary>
        /// When the alccode is not in Ap, the description keeps its previous text.
        /// </summary>
        private void FillProductProperty()
        {
            if (tableInventSpec.CurrentRow == null)
                return;
            var ap = DbFunc.GetAp(tableInventSpec.CurrentRow.Cells[colSpecAlcCode.Index].Value.ToString());
            if (ap != null)
            {
                richTbDescription.Text = "Ёмкость: " + ap.Capacity +
                                     "\nСодержание спирта: " + ap.AlcVolume +
                                     "\nКод алк. продукции: " + ap.ProductVCode;
            }
        }

        /// <summary>
        /// Sets RealQuantity of the given item to its mark count and refreshes the current grid row
        /// from the database, so the caller must first make that item's row current. The inner join
        /// on Ap means an alccode absent from Ap returns no row for the refresh.
        /// </summary>
        private void UpdateSpecRow(string item)
        {
            string sql;
            sql = "update InventSpec set RealQuantity=(select count(1) from InventMark where BaseId=" + currentAct.Id + " and PosId=" + item + ") where BaseId=" + currentAct.Id + " and item=" + item;
            if (DbFunc.ExecuteNonQuery(sql) == -2)
            {
                Messages.Error(this, Resources.ErrorRunScript);
                return;
            }
            sql = "select s.item, s.AlcCode, a.FullName, s.Quantity, s.RealQuantity, s.RealQuantity-s.Quantity, a.ProductVCode, a.Capacity, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.FullName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), c.Inn+'/'+c.KPP, s.Article, '' from InventSpec s, Ap a left join Clients c on " +
                  "coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=c.ClientRegId where s.AlcCode=a.AlcCode and BaseId=" + currentAct.Id + " and item=" + item;
            DbFunc.UpdateTableRow(tableInventSpec.CurrentRow, sql);
        }

        /// <summary>
        /// Unless every mark row is selected, marks are removed by scanning: each code is located
        /// through MarkContains, the grids move to it, the mark is deleted and its position is
        /// recounted. When all rows are selected, which includes an empty marks grid, the user
        /// confirms and every mark of the current position is deleted.
        /// </summary>
        private void btnDelMark_Click(object sender, EventArgs e)
        {
            if (!CheckStatusDoc()) return;
            if (tableInventSpec.CurrentRow == null) return;
            if (tableInventMarks.SelectedRows.Count != tableInventMarks.RowCount)
            {
                var d = new DNewMark(true, true, " для удаления");
                bool isExit = true;
                while (isExit && d.ShowDialog() == DialogResult.OK)
                {
                    if (!CheckStatusDoc()) return;
                    isExit = d.GetNoCloseChecked();
                    var code = d.GetMarkCode();
                    var mark = MarkContains(code);
                    if (!string.IsNullOrEmpty(mark))
                    {
                        var indexItem = tableInventSpec.IndexOf(colSpecItem.Index, mark);
                        if (indexItem != -1)
                        {
                            tableInventSpec.CurrentCell = tableInventSpec.Rows[indexItem].Cells[colSpecItem.Index];
                            tableActSpec_SelectionChanged(null, null);
                            indexItem = tableInventMarks.IndexOf(colMarkCode.Index, code);
                            if (indexItem != -1)
                            {
                                tableInventMarks.CurrentCell = tableInventMarks.Rows[indexItem].Cells[colMarkCode.Index];
                                var row = tableInventMarks.Rows[indexItem];

                                // The delete is keyed by mark code and document, not by position.
                                if (DbFunc.ExecuteNonQuery("delete from InventMark where MarkCode=@code and BaseId=" + currentAct.Id, new[] { new SqlParameter("@code", code) }) == -2)
                                {
                                    Messages.Error(this, Resources.ErrorRunScript);
                                    return;
                                }
                                tableInventMarks.Rows.RemoveAt(row.Index);
                                UpdateSpecRow(mark);
                                d.ClearCode();
                                continue;
                            }
                        }
                    }
                    Messages.Warning(this, "Марка не найдена в документе");
                    d.ClearCode();
                }
            }
            else if (Messages.Question(this, "Удалить выделенные марки?") == DialogResult.Yes)
            {
                if (DbFunc.ExecuteNonQuery("delete from InventMark where PosId=" + tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value + " and BaseId=" + currentAct.Id) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
                tableInventMarks.Rows.Clear();
                UpdateSpecRow(tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value.ToString());
            }
        }

        /// <summary>
        /// The event also fires when code sets the text, which is why btnOpen_Click and
        /// btnNew_Click clear isModify after filling the header.
        /// </summary>
        private void tbNote_TextChanged(object sender, EventArgs e)
        {
            isModify = true;
        }

        private void dateTimeAct_ValueChanged(object sender, EventArgs e)
        {
            isModify = true;
        }

        /// <summary>
        /// Saves edits from the spec grid. For counted quantities of codes in
        /// ProductVCodeBeer.Codes, it first compares the database with the value captured at edit
        /// start. If they differ, the cell takes the database value and nothing is written: a
        /// snapshot of 5 against another user's saved 7 resets the cell to 7. Otherwise the new
        /// value is stored and the difference recomputed. Article changes, typed or set by the
        /// choice button, are written straight to InventSpec.
        /// </summary>
        private void tableActSpec_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            if (e.ColumnIndex == colSpecRealQuantity.Index)
            {
                if (ProductVCodeBeer.Codes.Contains(tableInventSpec.Rows[e.RowIndex].Cells[colSpecProductVCode.Index].Value?.ToString()))
                {
                    string sqlC = "select RealQuantity from InventSpec where RealQuantity!=@rquan and BaseId=" + currentAct.Id + " and Item=" + tableInventSpec.Rows[e.RowIndex].Cells[colSpecItem.Index].Value;
                    SqlParameter[] parsC = new[] { new SqlParameter("@rquan", realQuantity) };
                    var result = DbFunc.GetObject(sqlC, parsC);
                    if (result != null)
                    {
                        // Set only when it differs: Mono raises CellValueChanged for an equal value too, which looped here.
                        if (!Equals(tableInventSpec.Rows[e.RowIndex].Cells[colSpecRealQuantity.Index].Value, result))
                            tableInventSpec.Rows[e.RowIndex].Cells[colSpecRealQuantity.Index].Value = result;
                        Messages.Warning(this, "Ваши данные не сохранены, т.к. фактическое количество было изменено другим пользователем\n" +
                                               "Данные в таблице обновлены, проверьте фактическое количество");
                        return;
                    }
                    string sql = "update InventSpec set RealQuantity=@rquan where baseid=" + currentAct.Id + " and item=" + tableInventSpec.Rows[e.RowIndex].Cells[colSpecItem.Index].Value;
                    var newQuantity = float.Parse(tableInventSpec.Rows[e.RowIndex].Cells[colSpecRealQuantity.Index].Value.ToString());
                    SqlParameter[] pars = new[] { new SqlParameter("@rquan", newQuantity) };
                    if (DbFunc.ExecuteNonQuery(sql, pars) == -2)
                    {
                        Messages.Error(this, Resources.ErrorRunScript);
                        return;
                    }
                    // The difference is counted minus planned: counted 6 and planned 4 give 2.
                    tableInventSpec.Rows[e.RowIndex].Cells[colSpecDiff.Index].Value = float.Parse(tableInventSpec.Rows[e.RowIndex].Cells[colSpecRealQuantity.Index].Value.ToString()) -
                        float.Parse(tableInventSpec.Rows[e.RowIndex].Cells[colSpecQuantity.Index].Value.ToString());
                }
            }
            else if (e.ColumnIndex == colSpecArticle.Index)
            {
                if (DbFunc.ExecuteNonQuery("update InventSpec set article=@article where baseid=" + currentAct.Id + " and Item=" + tableInventSpec.Rows[e.RowIndex].Cells[colSpecItem.Index].Value,
                        new[] { new SqlParameter("@article", tableInventSpec.Rows[e.RowIndex].Cells[colSpecArticle.Index].Value + string.Empty) }) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
            }
        }

        /// <summary>
        /// Completes the inventory selected in the list. The row must have a rests snapshot and the
        /// user must confirm; DbFunc.AcceptInventort does the work, after which the list reloads
        /// and the row is selected again. btnAccept is enabled only for rows with NoStatus.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (tableInvent.CurrentRow == null)
                return;
            if (string.IsNullOrEmpty(tableInvent.CurrentRow.Cells[colRestId.Index].Value?.ToString() + string.Empty))
            {
                Messages.Warning(this, "Невозможно завершить инвентаризация без заполнения планового остатка");
                return;
            }
            if (Messages.Question(this, "Завершить инвентаризацию?\nУбедитесь что весь товар посчитан!!!") == DialogResult.No)
                return;
            if (!int.TryParse(tableInvent.CurrentRow.Cells[colId.Index].Value.ToString(), out currentAct.Id))
            {
                Messages.Error(this, "Ошибка каста ID документа");
                return;
            }
            var result = DbFunc.AcceptInventort(currentAct.Id);
            if (!result.Result)
            {
                Messages.Error(this, "Ошибка проведения документа " + result.Mess);
                return;
            }
            FillTable();
            SelectRowInTable();
        }


        /// <summary>
        /// Deletes the selected list document after confirmation. A password is required when the
        /// UTM setting demands one, or when the status is neither NoStatus nor OperationReject. A
        /// wrong password or a cancelled prompt returns silently, and so does an unparsable status.
        /// The list reloads after any attempt to delete.
        /// </summary>
        private void btnDelAct_Click(object sender, EventArgs e)
        {
            if (tableInvent.CurrentRow == null)
                return;
            if (Messages.Question(this, Resources.QuestionDelDoc) != DialogResult.Yes)
            {
                return;
            }
            EnumStatusDocument status;
            if (!Enum.TryParse(tableInvent.CurrentRow.Cells[colStatus.Index].Value.ToString(), out status))
            {
                return;
            }
            if (Requisites.Utm.DelWithPass || (status != EnumStatusDocument.NoStatus && status != EnumStatusDocument.OperationReject))
            {
                var d = new InputDialog("Введите пароль", true);
                if (d.ShowDialog() == DialogResult.OK)
                {
                    if (d.GetPassword() != Requisites.Pass) return;
                }
                else
                    return;
            }
            int id;
            if (int.TryParse(tableInvent.CurrentRow.Cells[colId.Index].Value.ToString(), out id))
            {
                var result = DbFunc.DelInventory(id);
                if (!result.Result)
                {
                    Messages.Error(this, Resources.ErrorDelDoc + result.Mess);
                }
            }
            FillTable();

        }

        /// <summary>
        /// Fills the display columns of each added list row: the status description from
        /// EnumStatusDocument, and the type text from DocTypeId, where "0" is full and any other
        /// value partial. With UseColorTTN the id cell is coloured orange for NoStatus and green
        /// for OperationAccepted. If the status does not parse, the out variable holds the enum's
        /// default value and the colouring uses that value.
        /// </summary>
        private void tableActs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            EnumStatusDocument status;
            if (Enum.TryParse(tableInvent.Rows[e.RowIndex].Cells[colStatus.Index].Value.ToString(), out status))
            {
                tableInvent.Rows[e.RowIndex].Cells[colStatusView.Index].Value = UtilEnums<EnumStatusDocument>.GetDescription(status.ToString());
            }
            if (tableInvent.Rows[e.RowIndex].Cells[colDocTypeId.Index].Value.ToString().Equals("0"))
            {
                tableInvent.Rows[e.RowIndex].Cells[colDocType.Index].Value = "Полная";
            }
            else
            {
                tableInvent.Rows[e.RowIndex].Cells[colDocType.Index].Value = "Частичная";
            }
            if (Requisites.UseColorTTN)
            {
                if (status == EnumStatusDocument.NoStatus)
                {
                    tableInvent.Rows[e.RowIndex].Cells[colId.Index].Style.BackColor = Color.Orange;
                }
                else if (status == EnumStatusDocument.OperationAccepted)
                {
                    tableInvent.Rows[e.RowIndex].Cells[colId.Index].Style.BackColor = Color.MediumSeaGreen;
                }
            }
        }

        /// <summary>
        /// Guards edits of the counted quantity, refusing them when the document's controls are
        /// locked or the product code is not in ProductVCodeBeer.Codes. For an editable document
        /// the status is re-read from the database, and the current value is saved in realQuantity
        /// for the concurrency check in tableActSpec_CellValueChanged. Other editable columns, such
        /// as the article, pass through.
        /// </summary>
        private void tableActSpec_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!btnSave.Enabled && e.ColumnIndex == colSpecRealQuantity.Index)
            {
                e.Cancel = true;
                return;
            }
            if (e.ColumnIndex == colSpecRealQuantity.Index)
            {
                if (!ProductVCodeBeer.Codes.Contains(tableInventSpec.Rows[e.RowIndex].Cells[colSpecProductVCode.Index].Value?.ToString()))
                {
                    e.Cancel = true;
                }
            }
            if (btnSave.Enabled && e.ColumnIndex == colSpecRealQuantity.Index)
            {
                if (!CheckStatusDoc())
                {
                    e.Cancel = true;
                    return;
                }
                realQuantity = float.Parse(tableInventSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }

        }

        /// <summary>
        /// Clears the linked-acts grid. Unless the reload guard is set, it then highlights the
        /// current list row, enables completion only for NoStatus and loads the row's charge-on and
        /// write-off acts by id. An empty id cell becomes 0, so the SQL stays well-formed; union
        /// returns one row when both ids point to the same act.
        /// </summary>
        private void tableActs_SelectionChanged(object sender, EventArgs e)
        {
            tableInventActs.Rows.Clear();
            if (tableInvent.CurrentRow == null)
                return;
            if (notUpdateTiket)
                return;
            foreach (DataGridViewRow row in tableInvent.Rows)
            {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    row.DefaultCellStyle.BackColor = Color.Empty;
            }
            tableInvent.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            EnumStatusDocument status;
            Enum.TryParse(tableInvent.CurrentRow.Cells[colStatus.Index].Value.ToString(), out status);
            btnAccept.Enabled = status == EnumStatusDocument.NoStatus;
            string sql =
                "select id, Number, ActDate, [type], note from ActBalansShop where id=" +
                (string.IsNullOrEmpty(tableInvent.CurrentRow.Cells[colActChargeOnId.Index].Value?.ToString() ?? "") ? 0 : tableInvent.CurrentRow.Cells[colActChargeOnId.Index].Value) +
                " union select id, Number, ActDate, [type], note from ActBalansShop where id=" +
                (string.IsNullOrEmpty(tableInvent.CurrentRow.Cells[colActWriteOffId.Index].Value?.ToString() ?? "") ? 0 : tableInvent.CurrentRow.Cells[colActWriteOffId.Index].Value);
            DbFunc.GetTable(tableInventActs, sql);
        }

        /// <summary>
        /// A double-click on the alccode or name opens the product tab filtered by alccode. On the
        /// producer columns it opens the counterparty tab by the hidden id column, which holds the
        /// importer id when present and the producer id otherwise.
        /// </summary>
        private void tableActSpec_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            if (e.ColumnIndex == colSpecAlcCode.Index || e.ColumnIndex == colSpecName.Index)
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>
                {
                    {EnumFilter.ByAlcCode, tableInventSpec.Rows[e.RowIndex].Cells[colSpecAlcCode.Index].Value.ToString()}
                }, EnumTabType.Ap);
            }
            else if (e.ColumnIndex == colSpecProducerImp.Index || e.ColumnIndex == colSpecProducerInnKpp.Index)
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>
                {
                    {EnumFilter.ByRegId, tableInventSpec.Rows[e.RowIndex].Cells[colSpecProducerImpId.Index].Value.ToString()}
                }, EnumTabType.Kontragent);
            }
        }

        /// <summary>
        /// A double-click on the rests-date column opens that rests snapshot; on any other cell it
        /// opens the document, as the Open button does.
        /// </summary>
        private void tableActs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null || e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
            if (e.ColumnIndex == colRestDate.Index)
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>
                {
                    {EnumFilter.ById, tableInvent.Rows[e.RowIndex].Cells[colRestId.Index].Value.ToString()}
                }, EnumTabType.RestsShop);
            }
            else
            {
                btnOpen_Click(sender, null);
            }
        }

        /// <summary>
        /// Assigning the chosen article to the cell raises CellValueChanged, whose article branch
        /// writes the article to the database.
        /// </summary>
        private void tableInventSpec_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == colSpecChoiseArticle.Index)
            {
                var d = new DFindApLinks(tableInventSpec.Rows[e.RowIndex].Cells[colSpecAlcCode.Index].Value.ToString());
                if (d.ShowDialog() == DialogResult.OK)
                {
                    tableInventSpec.Rows[e.RowIndex].Cells[colSpecArticle.Index].Value = d.GetArticle();
                }
                d.Dispose();
            }
        }

        /// <summary>
        /// Replaces the numeric act type with its EnumActCharge description; values that do not
        /// parse stay as they are.
        /// </summary>
        private void tableInventActs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            EnumActCharge status;
            if (Enum.TryParse(tableInventActs.Rows[e.RowIndex].Cells[colActDocType.Index].Value.ToString(), out status))
            {
                tableInventActs.Rows[e.RowIndex].Cells[colActDocType.Index].Value = UtilEnums<EnumActCharge>.GetDescription(status.ToString());
            }
        }

        /// <summary>
        /// Opens the double-clicked act in its own tab by its id.
        /// </summary>
        private void tableInventActs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex >= 0)
            MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>
            {
                {EnumFilter.ById, tableInventActs.Rows[e.RowIndex].Cells[colActId.Index].Value.ToString()}
            }, EnumTabType.ActShop);
        }

        /// <summary>
        /// Typing a printable character in the alccode or name column opens a FindSpec search popup
        /// seeded with that character. The column argument is the position in the columns array (0
        /// for alccode, 1 for name), not the grid index. The popup is placed at the main form's
        /// location plus the button panel's offset, and 175 pixels lower.
        /// </summary>
        private void tableInventSpec_KeyPress(object sender, KeyPressEventArgs e)
        {
            var columns = new[] {colSpecAlcCode.Index, colSpecName.Index};
            if (tableInventSpec.CurrentCell == null || !columns.Contains(tableInventSpec.CurrentCell.ColumnIndex))
                return;
            if (char.IsControl(e.KeyChar)) return;
            var column = 0;
            if (tableInventSpec.CurrentCell.ColumnIndex == colSpecName.Index)
                column = 1;
            var p = MainForm.OnGetLocation();
            var f = new FindSpec(p.X + panelButtonsAddDel.Location.X, p.Y + panelButtonsAddDel.Location.Y + 175, e.KeyChar,
                                      tableInventSpec, columns, column);
            f.Show();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (tableInvent.CurrentRow == null)
                return;
            var id = int.Parse(tableInvent.CurrentRow.Cells[colId.Index].Value.ToString());
            Cursor = Cursors.WaitCursor;
            try
            {
                using (var command = DbFunc.GetDb().CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "xxp_export_inv2";
                    command.Parameters.AddWithValue("id", id);
                    command.Parameters.AddRange(new[]
                    {
                        new SqlParameter
                        {
                            ParameterName = "@comment",
                            SqlDbType = SqlDbType.NVarChar,
                            Size = 2000,
                            Direction = ParameterDirection.Output
                        }
                    });
                    command.ExecuteNonQuery();
                    var que = command.Parameters["@comment"].Value;
                    if (que != null && !string.IsNullOrEmpty(que.ToString()))
                    {
                        Messages.Warning(this, que.ToString());
                    }
                    else
                    {
                        Messages.Warning(this, "Экспорт завершён");
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Add(exception.Message, exception.StackTrace);
                Messages.Error(this, exception.Message);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds the two-page layout and wires the grid and button events; btnAccept's Click goes
        /// to btnSend_Click. The column order of tableInvent and tableInventSpec matches the SELECT
        /// lists in FillTable and FillTableSpec, where empty strings sit at the positions of the
        /// display-only columns, so those queries and these columns must change together.
        /// </summary>
        private void InitializeComponent()
        {
            var headerStyleInvent = new DataGridViewCellStyle();
            var cellStyleInvent = new DataGridViewCellStyle();
            var rowHeaderStyleInvent = new DataGridViewCellStyle();
            var dateStyleInvent = new DataGridViewCellStyle();
            var headerStyleActs = new DataGridViewCellStyle();
            var cellStyleActs = new DataGridViewCellStyle();
            var dateStyleActs = new DataGridViewCellStyle();
            var headerStyleSpec = new DataGridViewCellStyle();
            var cellStyleSpec = new DataGridViewCellStyle();
            var rowHeaderStyleSpec = new DataGridViewCellStyle();
            var headerStyleMarks = new DataGridViewCellStyle();
            var cellStyleMarks = new DataGridViewCellStyle();
            var rowHeaderStyleMarks = new DataGridViewCellStyle();
            var quantityStyle = new DataGridViewCellStyle();
            var realQuantityStyle = new DataGridViewCellStyle();
            this.tabControlMain = new HackedTabControl();
            this.tabPageDocs = new TabPage();
            this.splitContainer2 = new SplitContainer();
            this.tableInvent = new GfDataGridView();
            this.colId = new DataGridViewTextBoxColumn();
            this.colDate = new DataGridViewTextBoxColumn();
            this.colNote = new DataGridViewTextBoxColumn();
            this.colStatus = new DataGridViewTextBoxColumn();
            this.colStatusView = new DataGridViewTextBoxColumn();
            this.colDocTypeId = new DataGridViewTextBoxColumn();
            this.colDocType = new DataGridViewTextBoxColumn();
            this.colActChargeOnId = new DataGridViewTextBoxColumn();
            this.colActWriteOffId = new DataGridViewTextBoxColumn();
            this.colRestId = new DataGridViewTextBoxColumn();
            this.colRestDate = new DataGridViewTextBoxColumn();
            this.colTypeAp = new DataGridViewTextBoxColumn();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tableInventActs = new GfDataGridView();
            this.colActId = new DataGridViewTextBoxColumn();
            this.colActNumber = new DataGridViewTextBoxColumn();
            this.colActDate = new DataGridViewTextBoxColumn();
            this.colActDocType = new DataGridViewTextBoxColumn();
            this.colActNote = new DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox1 = new GroupBox();
            this.btnAccept = new Button();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnNew = new Button();
            this.btnOpen = new Button();
            this.btnRefresh = new Button();
            this.btnDelAct = new Button();
            this.btnExport = new Button();
            this.flowLayoutPanel5 = new FlowLayoutPanel();
            this.label24 = new Label();
            this.dateTimeFrom = new DateTimePicker();
            this.label25 = new Label();
            this.dateTimeTo = new DateTimePicker();
            this.tabPageActSpec = new TabPage();
            this.splitContainer1 = new SplitContainer();
            this.panel3 = new Panel();
            this.tableInventSpec = new GfDataGridView();
            this.panelButtonsAddDel = new FlowLayoutPanel();
            this.btnAdd = new Button();
            this.btnDel = new Button();
            this.panel4 = new Panel();
            this.tableInventMarks = new GfDataGridView();
            this.colMarkCode = new DataGridViewTextBoxColumn();
            this.colMarkBar = new DataGridViewTextBoxColumn();
            this.flowLayoutPanel4 = new FlowLayoutPanel();
            this.btnAddMark = new Button();
            this.btnDelMark = new Button();
            this.panel2 = new Panel();
            this.label6 = new Label();
            this.tbRestEgaisDate = new TextBox();
            this.label5 = new Label();
            this.richTbDescription = new RichTextBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.cbType = new ComboBox();
            this.label2 = new Label();
            this.tbNote = new TextBox();
            this.dateTimeAct = new DateTimePicker();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.colSpecItem = new DataGridViewTextBoxColumn();
            this.colSpecAlcCode = new DataGridViewTextBoxColumn();
            this.colSpecName = new DataGridViewTextBoxColumn();
            this.colSpecQuantity = new DataGridViewTextBoxColumn();
            this.colSpecRealQuantity = new DataGridViewTextBoxColumn();
            this.colSpecDiff = new DataGridViewTextBoxColumn();
            this.colSpecProductVCode = new DataGridViewTextBoxColumn();
            this.colSpecCapacity = new DataGridViewTextBoxColumn();
            this.colSpecProducerImpId = new DataGridViewTextBoxColumn();
            this.colSpecProducerImp = new DataGridViewTextBoxColumn();
            this.colSpecProducerInnKpp = new DataGridViewTextBoxColumn();
            this.colSpecArticle = new DataGridViewTextBoxColumn();
            this.colSpecChoiseArticle = new DataGridViewButtonColumn();
            this.tabControlMain.SuspendLayout();
            this.tabPageDocs.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((ISupportInitialize)(this.tableInvent)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((ISupportInitialize)(this.tableInventActs)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.tabPageActSpec.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.tableInventSpec)).BeginInit();
            this.panelButtonsAddDel.SuspendLayout();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)(this.tableInventMarks)).BeginInit();
            this.flowLayoutPanel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Appearance = TabAppearance.FlatButtons;
            this.tabControlMain.Controls.Add(this.tabPageDocs);
            this.tabControlMain.Controls.Add(this.tabPageActSpec);
            this.tabControlMain.Dock = DockStyle.Fill;
            this.tabControlMain.ItemSize = new Size(20, 20);
            this.tabControlMain.Location = new Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new Size(943, 420);
            this.tabControlMain.SizeMode = TabSizeMode.Fixed;
            this.tabControlMain.TabIndex = 7;
            // 
            // tabPageDocs
            // 
            this.tabPageDocs.Controls.Add(this.splitContainer2);
            this.tabPageDocs.Controls.Add(this.tableLayoutPanel1);
            this.tabPageDocs.Location = new Point(4, 24);
            this.tabPageDocs.Name = "tabPageDocs";
            this.tabPageDocs.Padding = new Padding(3);
            this.tabPageDocs.Size = new Size(935, 392);
            this.tabPageDocs.TabIndex = 0;
            this.tabPageDocs.Text = "tabPage1";
            this.tabPageDocs.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(3, 79);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tableInvent);
            this.splitContainer2.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer2.Size = new Size(929, 310);
            this.splitContainer2.SplitterDistance = 200;
            this.splitContainer2.TabIndex = 6;
            // 
            // tableInvent
            // 
            this.tableInvent.AllowUserToAddRows = false;
            this.tableInvent.AllowUserToDeleteRows = false;
            this.tableInvent.AllowUserToOrderColumns = true;
            headerStyleInvent.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyleInvent.BackColor = SystemColors.Control;
            headerStyleInvent.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            headerStyleInvent.ForeColor = SystemColors.WindowText;
            headerStyleInvent.SelectionBackColor = SystemColors.Highlight;
            headerStyleInvent.SelectionForeColor = SystemColors.HighlightText;
            headerStyleInvent.WrapMode = DataGridViewTriState.True;
            this.tableInvent.ColumnHeadersDefaultCellStyle = headerStyleInvent;
            this.tableInvent.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableInvent.Columns.AddRange(new DataGridViewColumn[] {
                this.colId,
                this.colDate,
                this.colNote,
                this.colStatus,
                this.colStatusView,
                this.colDocTypeId,
                this.colDocType,
                this.colActChargeOnId,
                this.colActWriteOffId,
                this.colRestId,
                this.colRestDate,
                this.colTypeAp});
            cellStyleInvent.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyleInvent.BackColor = SystemColors.Window;
            cellStyleInvent.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            cellStyleInvent.ForeColor = SystemColors.ControlText;
            cellStyleInvent.SelectionBackColor = SystemColors.Highlight;
            cellStyleInvent.SelectionForeColor = SystemColors.HighlightText;
            cellStyleInvent.WrapMode = DataGridViewTriState.False;
            this.tableInvent.DefaultCellStyle = cellStyleInvent;
            this.tableInvent.Dock = DockStyle.Fill;
            this.tableInvent.Location = new Point(0, 0);
            this.tableInvent.Name = "tableInvent";
            this.tableInvent.ReadOnly = true;
            rowHeaderStyleInvent.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyleInvent.BackColor = SystemColors.Control;
            rowHeaderStyleInvent.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            rowHeaderStyleInvent.ForeColor = SystemColors.WindowText;
            rowHeaderStyleInvent.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyleInvent.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyleInvent.WrapMode = DataGridViewTriState.True;
            this.tableInvent.RowHeadersDefaultCellStyle = rowHeaderStyleInvent;
            this.tableInvent.RowHeadersWidth = 25;
            this.tableInvent.Size = new Size(929, 200);
            this.tableInvent.TabIndex = 5;
            this.tableInvent.CellDoubleClick += new DataGridViewCellEventHandler(this.tableActs_CellDoubleClick);
            this.tableInvent.RowsAdded += new DataGridViewRowsAddedEventHandler(this.tableActs_RowsAdded);
            this.tableInvent.SelectionChanged += new EventHandler(this.tableActs_SelectionChanged);
            // 
            // colId
            // 
            this.colId.HeaderText = "Ид";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            // 
            // colDate
            // 
            dateStyleInvent.Format = "dd.MM.yyyy";
            this.colDate.DefaultCellStyle = dateStyleInvent;
            this.colDate.HeaderText = "Дата";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            // 
            // colNote
            // 
            this.colNote.HeaderText = "Примечание";
            this.colNote.Name = "colNote";
            this.colNote.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "СтатусId";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Visible = false;
            // 
            // colStatusView
            // 
            this.colStatusView.HeaderText = "Статус";
            this.colStatusView.Name = "colStatusView";
            this.colStatusView.ReadOnly = true;
            // 
            // colDocTypeId
            // 
            this.colDocTypeId.HeaderText = "DocTypeId";
            this.colDocTypeId.Name = "colDocTypeId";
            this.colDocTypeId.ReadOnly = true;
            this.colDocTypeId.Visible = false;
            // 
            // colDocType
            // 
            this.colDocType.HeaderText = "Тип документа";
            this.colDocType.Name = "colDocType";
            this.colDocType.ReadOnly = true;
            // 
            // colActChargeOnId
            // 
            this.colActChargeOnId.HeaderText = "ActChargeOnId";
            this.colActChargeOnId.Name = "colActChargeOnId";
            this.colActChargeOnId.ReadOnly = true;
            this.colActChargeOnId.Visible = false;
            // 
            // colActWriteOffId
            // 
            this.colActWriteOffId.HeaderText = "ActWriteOffId";
            this.colActWriteOffId.Name = "colActWriteOffId";
            this.colActWriteOffId.ReadOnly = true;
            this.colActWriteOffId.Visible = false;
            // 
            // colRestId
            // 
            this.colRestId.HeaderText = "colRestId";
            this.colRestId.Name = "colRestId";
            this.colRestId.ReadOnly = true;
            this.colRestId.Visible = false;
            // 
            // colRestDate
            // 
            this.colRestDate.HeaderText = "Дата остатков(местное)";
            this.colRestDate.Name = "colRestDate";
            this.colRestDate.ReadOnly = true;
            // 
            // colTypeAp
            // 
            this.colTypeAp.HeaderText = "colTypeAp";
            this.colTypeAp.Name = "colTypeAp";
            this.colTypeAp.ReadOnly = true;
            this.colTypeAp.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(929, 106);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tableInventActs);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(921, 80);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Акты постановки/списания";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tableInventActs
            // 
            this.tableInventActs.AllowUserToAddRows = false;
            this.tableInventActs.AllowUserToDeleteRows = false;
            this.tableInventActs.AllowUserToOrderColumns = true;
            headerStyleActs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyleActs.BackColor = SystemColors.Control;
            headerStyleActs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            headerStyleActs.ForeColor = SystemColors.WindowText;
            headerStyleActs.SelectionBackColor = SystemColors.Highlight;
            headerStyleActs.SelectionForeColor = SystemColors.HighlightText;
            headerStyleActs.WrapMode = DataGridViewTriState.True;
            this.tableInventActs.ColumnHeadersDefaultCellStyle = headerStyleActs;
            this.tableInventActs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableInventActs.Columns.AddRange(new DataGridViewColumn[] {
                this.colActId,
                this.colActNumber,
                this.colActDate,
                this.colActDocType,
                this.colActNote});
            cellStyleActs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyleActs.BackColor = SystemColors.Window;
            cellStyleActs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            cellStyleActs.ForeColor = SystemColors.ControlText;
            cellStyleActs.SelectionBackColor = SystemColors.Highlight;
            cellStyleActs.SelectionForeColor = SystemColors.HighlightText;
            cellStyleActs.WrapMode = DataGridViewTriState.False;
            this.tableInventActs.DefaultCellStyle = cellStyleActs;
            this.tableInventActs.Dock = DockStyle.Fill;
            this.tableInventActs.Location = new Point(3, 3);
            this.tableInventActs.Name = "tableInventActs";
            this.tableInventActs.ReadOnly = true;
            this.tableInventActs.RowHeadersWidth = 25;
            this.tableInventActs.Size = new Size(915, 74);
            this.tableInventActs.TabIndex = 4;
            this.tableInventActs.CellDoubleClick += new DataGridViewCellEventHandler(this.tableInventActs_CellDoubleClick);
            this.tableInventActs.RowsAdded += new DataGridViewRowsAddedEventHandler(this.tableInventActs_RowsAdded);
            // 
            // colActId
            // 
            this.colActId.HeaderText = "Ид";
            this.colActId.Name = "colActId";
            this.colActId.ReadOnly = true;
            this.colActId.Visible = false;
            // 
            // colActNumber
            // 
            this.colActNumber.HeaderText = "Номер";
            this.colActNumber.Name = "colActNumber";
            this.colActNumber.ReadOnly = true;
            // 
            // colActDate
            // 
            dateStyleActs.Format = "dd.MM.yyyy";
            this.colActDate.DefaultCellStyle = dateStyleActs;
            this.colActDate.HeaderText = "Дата";
            this.colActDate.Name = "colActDate";
            this.colActDate.ReadOnly = true;
            // 
            // colActDocType
            // 
            this.colActDocType.HeaderText = "Тип документа";
            this.colActDocType.Name = "colActDocType";
            this.colActDocType.ReadOnly = true;
            // 
            // colActNote
            // 
            this.colActNote.HeaderText = "Примечание";
            this.colActNote.Name = "colActNote";
            this.colActNote.ReadOnly = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
            this.tableLayoutPanel1.Size = new Size(929, 76);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnAccept);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(782, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(144, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Операции с актом";
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new Point(6, 19);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new Size(132, 39);
            this.btnAccept.TabIndex = 3;
            this.btnAccept.Text = "Завершить инвентаризацию";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new EventHandler(this.btnSend_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel5, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(773, 70);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnNew);
            this.flowLayoutPanel1.Controls.Add(this.btnOpen);
            this.flowLayoutPanel1.Controls.Add(this.btnRefresh);
            this.flowLayoutPanel1.Controls.Add(this.btnDelAct);
            this.flowLayoutPanel1.Controls.Add(this.btnExport);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(767, 29);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // btnNew
            // 
            this.btnNew.Location = new Point(3, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "Новый";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new Point(84, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(75, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "Открыть";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new Point(165, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(75, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Перечитать";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // btnDelAct
            // 
            this.btnDelAct.Location = new Point(246, 3);
            this.btnDelAct.Name = "btnDelAct";
            this.btnDelAct.Size = new Size(75, 23);
            this.btnDelAct.TabIndex = 4;
            this.btnDelAct.Text = "Удалить";
            this.btnDelAct.UseVisualStyleBackColor = true;
            this.btnDelAct.Click += new EventHandler(this.btnDelAct_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new Point(327, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(75, 23);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "Экспорт";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.label24);
            this.flowLayoutPanel5.Controls.Add(this.dateTimeFrom);
            this.flowLayoutPanel5.Controls.Add(this.label25);
            this.flowLayoutPanel5.Controls.Add(this.dateTimeTo);
            this.flowLayoutPanel5.Dock = DockStyle.Fill;
            this.flowLayoutPanel5.Location = new Point(3, 38);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new Size(767, 29);
            this.flowLayoutPanel5.TabIndex = 6;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new Point(3, 7);
            this.label24.Margin = new Padding(3, 7, 3, 0);
            this.label24.Name = "label24";
            this.label24.Size = new Size(13, 13);
            this.label24.TabIndex = 80;
            this.label24.Text = "с";
            // 
            // dateTimeFrom
            // 
            this.dateTimeFrom.Checked = false;
            this.dateTimeFrom.CustomFormat = "";
            this.dateTimeFrom.Format = DateTimePickerFormat.Short;
            this.dateTimeFrom.Location = new Point(22, 3);
            this.dateTimeFrom.Name = "dateTimeFrom";
            this.dateTimeFrom.ShowCheckBox = true;
            this.dateTimeFrom.Size = new Size(99, 20);
            this.dateTimeFrom.TabIndex = 79;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new Point(127, 7);
            this.label25.Margin = new Padding(3, 7, 3, 0);
            this.label25.Name = "label25";
            this.label25.Size = new Size(19, 13);
            this.label25.TabIndex = 82;
            this.label25.Text = "по";
            // 
            // dateTimeTo
            // 
            this.dateTimeTo.Checked = false;
            this.dateTimeTo.CustomFormat = "";
            this.dateTimeTo.Format = DateTimePickerFormat.Short;
            this.dateTimeTo.Location = new Point(152, 3);
            this.dateTimeTo.Name = "dateTimeTo";
            this.dateTimeTo.ShowCheckBox = true;
            this.dateTimeTo.Size = new Size(100, 20);
            this.dateTimeTo.TabIndex = 81;
            // 
            // tabPageActSpec
            // 
            this.tabPageActSpec.Controls.Add(this.splitContainer1);
            this.tabPageActSpec.Controls.Add(this.panel2);
            this.tabPageActSpec.Location = new Point(4, 24);
            this.tabPageActSpec.Name = "tabPageActSpec";
            this.tabPageActSpec.Padding = new Padding(3);
            this.tabPageActSpec.Size = new Size(935, 392);
            this.tabPageActSpec.TabIndex = 1;
            this.tabPageActSpec.Text = "tabPage2";
            this.tabPageActSpec.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(3, 114);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.panel3);
            this.splitContainer1.Panel1.Controls.Add(this.panelButtonsAddDel);
            this.splitContainer1.Panel2.Controls.Add(this.panel4);
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel4);
            this.splitContainer1.Size = new Size(929, 275);
            this.splitContainer1.SplitterDistance = 141;
            this.splitContainer1.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tableInventSpec);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 33);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(929, 108);
            this.panel3.TabIndex = 10;
            // 
            // tableInventSpec
            // 
            this.tableInventSpec.AllowUserToAddRows = false;
            this.tableInventSpec.AllowUserToDeleteRows = false;
            this.tableInventSpec.AllowUserToOrderColumns = true;
            headerStyleSpec.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyleSpec.BackColor = SystemColors.Control;
            headerStyleSpec.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            headerStyleSpec.ForeColor = SystemColors.WindowText;
            headerStyleSpec.SelectionBackColor = SystemColors.Highlight;
            headerStyleSpec.SelectionForeColor = SystemColors.HighlightText;
            headerStyleSpec.WrapMode = DataGridViewTriState.True;
            this.tableInventSpec.ColumnHeadersDefaultCellStyle = headerStyleSpec;
            this.tableInventSpec.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableInventSpec.Columns.AddRange(new DataGridViewColumn[] {
                this.colSpecItem,
                this.colSpecAlcCode,
                this.colSpecName,
                this.colSpecQuantity,
                this.colSpecRealQuantity,
                this.colSpecDiff,
                this.colSpecProductVCode,
                this.colSpecCapacity,
                this.colSpecProducerImpId,
                this.colSpecProducerImp,
                this.colSpecProducerInnKpp,
                this.colSpecArticle,
                this.colSpecChoiseArticle});
            cellStyleSpec.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyleSpec.BackColor = SystemColors.Window;
            cellStyleSpec.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            cellStyleSpec.ForeColor = SystemColors.ControlText;
            cellStyleSpec.SelectionBackColor = SystemColors.Highlight;
            cellStyleSpec.SelectionForeColor = SystemColors.HighlightText;
            cellStyleSpec.WrapMode = DataGridViewTriState.False;
            this.tableInventSpec.DefaultCellStyle = cellStyleSpec;
            this.tableInventSpec.Dock = DockStyle.Fill;
            this.tableInventSpec.Location = new Point(0, 0);
            this.tableInventSpec.Name = "tableInventSpec";
            rowHeaderStyleSpec.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyleSpec.BackColor = SystemColors.Control;
            rowHeaderStyleSpec.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            rowHeaderStyleSpec.ForeColor = SystemColors.WindowText;
            rowHeaderStyleSpec.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyleSpec.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyleSpec.WrapMode = DataGridViewTriState.True;
            this.tableInventSpec.RowHeadersDefaultCellStyle = rowHeaderStyleSpec;
            this.tableInventSpec.RowHeadersWidth = 25;
            this.tableInventSpec.Size = new Size(929, 108);
            this.tableInventSpec.TabIndex = 6;
            this.tableInventSpec.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.tableActSpec_CellBeginEdit);
            this.tableInventSpec.CellContentClick += new DataGridViewCellEventHandler(this.tableInventSpec_CellContentClick);
            this.tableInventSpec.CellDoubleClick += new DataGridViewCellEventHandler(this.tableActSpec_CellDoubleClick);
            this.tableInventSpec.CellValidating += new DataGridViewCellValidatingEventHandler(this.tableActSpec_CellValidating);
            this.tableInventSpec.CellValueChanged += new DataGridViewCellEventHandler(this.tableActSpec_CellValueChanged);
            this.tableInventSpec.SelectionChanged += new EventHandler(this.tableActSpec_SelectionChanged);
            this.tableInventSpec.KeyPress += new KeyPressEventHandler(this.tableInventSpec_KeyPress);
            // 
            // panelButtonsAddDel
            // 
            this.panelButtonsAddDel.Controls.Add(this.btnAdd);
            this.panelButtonsAddDel.Controls.Add(this.btnDel);
            this.panelButtonsAddDel.Dock = DockStyle.Top;
            this.panelButtonsAddDel.Location = new Point(0, 0);
            this.panelButtonsAddDel.Name = "panelButtonsAddDel";
            this.panelButtonsAddDel.Size = new Size(929, 33);
            this.panelButtonsAddDel.TabIndex = 9;
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.Location = new Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Добавить";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new Point(84, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(75, 23);
            this.btnDel.TabIndex = 1;
            this.btnDel.Text = "Удалить";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tableInventMarks);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(0, 34);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(929, 96);
            this.panel4.TabIndex = 8;
            // 
            // tableInventMarks
            // 
            this.tableInventMarks.AllowUserToAddRows = false;
            this.tableInventMarks.AllowUserToDeleteRows = false;
            this.tableInventMarks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            headerStyleMarks.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyleMarks.BackColor = SystemColors.Control;
            headerStyleMarks.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            headerStyleMarks.ForeColor = SystemColors.WindowText;
            headerStyleMarks.SelectionBackColor = SystemColors.Highlight;
            headerStyleMarks.SelectionForeColor = SystemColors.HighlightText;
            headerStyleMarks.WrapMode = DataGridViewTriState.True;
            this.tableInventMarks.ColumnHeadersDefaultCellStyle = headerStyleMarks;
            this.tableInventMarks.ColumnHeadersHeight = 21;
            this.tableInventMarks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableInventMarks.Columns.AddRange(new DataGridViewColumn[] {
                this.colMarkCode,
                this.colMarkBar});
            cellStyleMarks.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyleMarks.BackColor = SystemColors.Window;
            cellStyleMarks.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            cellStyleMarks.ForeColor = SystemColors.ControlText;
            cellStyleMarks.SelectionBackColor = SystemColors.Highlight;
            cellStyleMarks.SelectionForeColor = SystemColors.HighlightText;
            cellStyleMarks.WrapMode = DataGridViewTriState.False;
            this.tableInventMarks.DefaultCellStyle = cellStyleMarks;
            this.tableInventMarks.Dock = DockStyle.Fill;
            this.tableInventMarks.Location = new Point(0, 0);
            this.tableInventMarks.Name = "tableInventMarks";
            this.tableInventMarks.ReadOnly = true;
            rowHeaderStyleMarks.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyleMarks.BackColor = SystemColors.Control;
            rowHeaderStyleMarks.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            rowHeaderStyleMarks.ForeColor = SystemColors.WindowText;
            rowHeaderStyleMarks.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyleMarks.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyleMarks.WrapMode = DataGridViewTriState.True;
            this.tableInventMarks.RowHeadersDefaultCellStyle = rowHeaderStyleMarks;
            this.tableInventMarks.RowHeadersWidth = 25;
            this.tableInventMarks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.tableInventMarks.Size = new Size(929, 96);
            this.tableInventMarks.TabIndex = 6;
            // 
            // colMarkCode
            // 
            this.colMarkCode.HeaderText = "Коды марок";
            this.colMarkCode.Name = "colMarkCode";
            this.colMarkCode.ReadOnly = true;
            // 
            // colMarkBar
            // 
            this.colMarkBar.HeaderText = "ШК";
            this.colMarkBar.Name = "colMarkBar";
            this.colMarkBar.ReadOnly = true;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.btnAddMark);
            this.flowLayoutPanel4.Controls.Add(this.btnDelMark);
            this.flowLayoutPanel4.Dock = DockStyle.Top;
            this.flowLayoutPanel4.Location = new Point(0, 0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new Size(929, 34);
            this.flowLayoutPanel4.TabIndex = 7;
            // 
            // btnAddMark
            // 
            this.btnAddMark.Location = new Point(3, 3);
            this.btnAddMark.Name = "btnAddMark";
            this.btnAddMark.Size = new Size(75, 23);
            this.btnAddMark.TabIndex = 0;
            this.btnAddMark.Text = "Добавить";
            this.btnAddMark.UseVisualStyleBackColor = true;
            this.btnAddMark.Click += new EventHandler(this.btnAddMark_Click);
            // 
            // btnDelMark
            // 
            this.btnDelMark.Location = new Point(84, 3);
            this.btnDelMark.Name = "btnDelMark";
            this.btnDelMark.Size = new Size(75, 23);
            this.btnDelMark.TabIndex = 1;
            this.btnDelMark.Text = "Удалить";
            this.btnDelMark.UseVisualStyleBackColor = true;
            this.btnDelMark.Click += new EventHandler(this.btnDelMark_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.tbRestEgaisDate);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.richTbDescription);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.cbType);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.tbNote);
            this.panel2.Controls.Add(this.dateTimeAct);
            this.panel2.Controls.Add(this.flowLayoutPanel2);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(929, 111);
            this.panel2.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(3, 88);
            this.label6.Name = "label6";
            this.label6.Size = new Size(92, 13);
            this.label6.TabIndex = 54;
            this.label6.Text = "Остатки на дату:";
            // 
            // tbRestEgaisDate
            // 
            this.tbRestEgaisDate.Location = new Point(110, 85);
            this.tbRestEgaisDate.Name = "tbRestEgaisDate";
            this.tbRestEgaisDate.ReadOnly = true;
            this.tbRestEgaisDate.Size = new Size(152, 20);
            this.tbRestEgaisDate.TabIndex = 53;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(568, 2);
            this.label5.Name = "label5";
            this.label5.Size = new Size(98, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "Описание товара:";
            // 
            // richTbDescription
            // 
            this.richTbDescription.Location = new Point(571, 21);
            this.richTbDescription.Name = "richTbDescription";
            this.richTbDescription.ReadOnly = true;
            this.richTbDescription.Size = new Size(333, 77);
            this.richTbDescription.TabIndex = 30;
            this.richTbDescription.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(342, 34);
            this.label1.Name = "label1";
            this.label1.Size = new Size(86, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Тип документа:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 62);
            this.label3.Name = "label3";
            this.label3.Size = new Size(73, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Примечание:";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.Enabled = false;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
                "Полная",
                "Частичная"});
            this.cbType.Location = new Point(444, 31);
            this.cbType.Name = "cbType";
            this.cbType.Size = new Size(121, 21);
            this.cbType.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 39);
            this.label2.Name = "label2";
            this.label2.Size = new Size(93, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Дата документа:";
            // 
            // tbNote
            // 
            this.tbNote.Location = new Point(110, 59);
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new Size(455, 20);
            this.tbNote.TabIndex = 23;
            this.tbNote.TextChanged += new EventHandler(this.tbNote_TextChanged);
            // 
            // dateTimeAct
            // 
            this.dateTimeAct.CustomFormat = "";
            this.dateTimeAct.Format = DateTimePickerFormat.Short;
            this.dateTimeAct.Location = new Point(110, 33);
            this.dateTimeAct.Name = "dateTimeAct";
            this.dateTimeAct.Size = new Size(100, 20);
            this.dateTimeAct.TabIndex = 22;
            this.dateTimeAct.ValueChanged += new EventHandler(this.dateTimeAct_ValueChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnSave);
            this.flowLayoutPanel2.Controls.Add(this.btnClose);
            this.flowLayoutPanel2.Location = new Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(565, 30);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(84, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // colSpecItem
            // 
            this.colSpecItem.HeaderText = "Ид";
            this.colSpecItem.Name = "colSpecItem";
            this.colSpecItem.ReadOnly = true;
            // 
            // colSpecAlcCode
            // 
            this.colSpecAlcCode.HeaderText = "Алккод";
            this.colSpecAlcCode.Name = "colSpecAlcCode";
            this.colSpecAlcCode.ReadOnly = true;
            // 
            // colSpecName
            // 
            this.colSpecName.HeaderText = "Наименование";
            this.colSpecName.Name = "colSpecName";
            this.colSpecName.ReadOnly = true;
            // 
            // colSpecQuantity
            // 
            quantityStyle.Format = "F";
            this.colSpecQuantity.DefaultCellStyle = quantityStyle;
            this.colSpecQuantity.HeaderText = "Количество";
            this.colSpecQuantity.Name = "colSpecQuantity";
            this.colSpecQuantity.ReadOnly = true;
            // 
            // colSpecRealQuantity
            // 
            realQuantityStyle.Format = "F";
            this.colSpecRealQuantity.DefaultCellStyle = realQuantityStyle;
            this.colSpecRealQuantity.HeaderText = "Факт. кол-во";
            this.colSpecRealQuantity.Name = "colSpecRealQuantity";
            // 
            // colSpecDiff
            // 
            this.colSpecDiff.HeaderText = "Разница";
            this.colSpecDiff.Name = "colSpecDiff";
            this.colSpecDiff.ReadOnly = true;
            // 
            // colSpecProductVCode
            // 
            this.colSpecProductVCode.HeaderText = "КАП";
            this.colSpecProductVCode.Name = "colSpecProductVCode";
            this.colSpecProductVCode.ReadOnly = true;
            // 
            // colSpecCapacity
            // 
            this.colSpecCapacity.HeaderText = "Ёмкость";
            this.colSpecCapacity.Name = "colSpecCapacity";
            this.colSpecCapacity.ReadOnly = true;
            // 
            // colSpecProducerImpId
            // 
            this.colSpecProducerImpId.HeaderText = "colSpecProducerImpId";
            this.colSpecProducerImpId.Name = "colSpecProducerImpId";
            this.colSpecProducerImpId.Visible = false;
            // 
            // colSpecProducerImp
            // 
            this.colSpecProducerImp.HeaderText = "Производитель/Импортёр";
            this.colSpecProducerImp.Name = "colSpecProducerImp";
            this.colSpecProducerImp.ReadOnly = true;
            // 
            // colSpecProducerInnKpp
            // 
            this.colSpecProducerInnKpp.HeaderText = "ИНН/КПП производитель/импортёр";
            this.colSpecProducerInnKpp.Name = "colSpecProducerInnKpp";
            this.colSpecProducerInnKpp.ReadOnly = true;
            // 
            // colSpecArticle
            // 
            this.colSpecArticle.HeaderText = "Артикул";
            this.colSpecArticle.Name = "colSpecArticle";
            // 
            // colSpecChoiseArticle
            // 
            this.colSpecChoiseArticle.HeaderText = "Выбор артикула";
            this.colSpecChoiseArticle.Name = "colSpecChoiseArticle";
            // 
            // PanelInventory
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Name = "PanelInventory";
            this.Size = new Size(943, 420);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageDocs.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)(this.tableInvent)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((ISupportInitialize)(this.tableInventActs)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.tabPageActSpec.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((ISupportInitialize)(this.tableInventSpec)).EndInit();
            this.panelButtonsAddDel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((ISupportInitialize)(this.tableInventMarks)).EndInit();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
