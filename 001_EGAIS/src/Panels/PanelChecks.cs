/*
 * Lists the checks of the current UTM in the upper grid and the mark lines of the selected check
 * in the lower grid, and lets the user create, edit, delete, fill, export and send checks.
 * Selecting a check reloads its lines and unlocks editing only when its url cell is empty, which
 * the code treats as an unsent check. Lines are added one at a time through a DNewMark dialog loop
 * or in bulk from text files; each is written to CheckItems before the grid shows it. SendCheck
 * turns the selected row and its lines into a Cheque XML file, posts it to Requisites.UtmAddress,
 * and on a unique reply stores url, sign and file name. The currentId field carries a check id
 * across table reloads so SelectRowInTable can select the same check again.
 */
using EGAIS.Dialog;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using talveRia;
using talveRia.Dialog;
using talveRia.MoreClass;
using talveRia.Utils;
using talveRia.xsdV2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using EGAIS.Properties;

namespace EGAIS.Panels
{
    public partial class PanelChecks : talveRia.Panel.MainPanelClass
    {
        /// <summary>
        /// Menu entry for bulk mark import, returned by GetMenu; its Click handler is attached in
        /// Init, so the item does nothing until Init has run.
        /// </summary>
        private readonly ToolStripMenuItem miLoadPdf417FromFile = new ToolStripMenuItem("Загрузить марки из файла");
        /// <summary>
        /// Id of the check to select again after the table is reloaded; set by refresh, new, send
        /// and edit and read by SelectRowInTable. It starts at 0, so a SelectRowInTable call before
        /// any assignment searches for id "0".
        /// </summary>
        int currentId;
        /// <summary>
        /// Built in Init; GetMenu returns null if it is called before Init.
        /// </summary>
        private ToolStripItem[] menuItems;

        /// <summary>
        /// InitializeComponent must run first, because SetKeyDown walks the control tree it
        /// creates; controls added later do not get the shortcut handler.
        /// </summary>
        public PanelChecks()
        {
            InitializeComponent();
            // The panel and every nested control get ActionKeyDown, so the shortcuts work
            // whichever control has focus.
            KeyDown += ActionKeyDown;
            SetKeyDown(Controls);
        }

        public override talveRia.Enums.EnumTabType GetTabType()
        {
            return talveRia.Enums.EnumTabType.Check;
        }

        /// <summary>
        /// Returns the fixed value -1 whichever check is selected.
        /// </summary>
        public override int GetDocId()
        {
            return -1;
        }

        /// <summary>
        /// Установить перехват на нажатие клавиш на всех контроллах
        /// </summary>
        private void SetKeyDown(Control.ControlCollection controls)
        {
            // Depth-first walk: each control gets the handler and then its own children are
            // visited, down to controls with no children.
            foreach (Control c in controls)
            {
                c.KeyDown += ActionKeyDown;
                SetKeyDown(c.Controls);
            }
        }

        public override string GetTip()
        {
            return "Чеки";
        }

        /// <summary>
        /// Always allows the panel to close, with no prompt.
        /// </summary>
        public override bool Closing()
        {
            return true;
        }

        /// <summary>
        /// Checks are loaded before the menu is wired. Each call adds another Click subscription to
        /// the same menu item, so one click would then run the import once per call.
        /// </summary>
        public override void Init()
        {
            FillTableChecks();

            miLoadPdf417FromFile.Click += miLoadPdf417FromFile_Click;

            menuItems = new ToolStripItem[] {miLoadPdf417FromFile};
        }

        /// <summary>
        /// Bulk import of marks from one or more text files into the selected check. Codes that
        /// fail validation, are already in the check, or (for sale checks with CheckDoublePDF417
        /// on) have a nonzero net sale count are written to a per-file warning report instead of
        /// being inserted.
        /// </summary>
        void miLoadPdf417FromFile_Click(object sender, EventArgs e)
        {
            // Lines are attached to the current row's id, so with no selected check there is
            // nothing to import into.
            if (tableChecks.CurrentRow == null)
                return;

            OpenFileDialog ofd = new OpenFileDialog {Multiselect = true};
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            Cursor = Cursors.WaitCursor;
            // Changes the process-wide current directory to the saved setting, or to the
            // application folder when the setting is empty; relative paths resolved later in the
            // process depend on this.
            if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            else
                Directory.SetCurrentDirectory(Settings.Default.CurrentDir);

            try
            {
                foreach (var fileName in ofd.FileNames)
                {
                    // The whole file is read into memory before any line is processed.
                    var text = File.ReadAllLines(fileName);
                    bool isWarningMarkCode = false;
                    // One StringWriter per input file, so each file gets its own report of
                    // rejected codes.
                    using (var swWarningMarkCode = new StringWriter())
                    {
                        foreach (var s in text)
                        {
                            // Each line is trimmed and cut at its first space, so "CODE 12"
                            // becomes "CODE"; lines left empty are skipped without a warning.
                            var f = s.Trim();
                            int p = f.IndexOf(' ');
                            if (p != -1)
                                f = f.Substring(0, p).Trim();
                            if (string.IsNullOrEmpty(f))
                                continue;
                            if (!UtilsMore.CheckMarkCode(f))
                            {
                                isWarningMarkCode = true;
                                swWarningMarkCode.WriteLine(f + " - неверный код");
                                continue;
                            }
                            // The duplicate test queries the database, not the grid; because every
                            // accepted code is inserted before the next line is read, a code
                            // repeated within the same file is also caught and reported as already
                            // in the check.
                            if (DbFunc.GetObject("select 1 from CheckItems where BaseId=" + tableChecks.CurrentRow.Cells[colId.Index].Value + " and barcode=@barcode",
                                                 new[] { new SqlParameter("@barcode", f) }) != null)
                            {
                                isWarningMarkCode = true;
                                swWarningMarkCode.WriteLine(f + " - имеется в чеке");
                                continue;
                            }
                            // The decoded alccode is written into the insert below as a literal.
                            var alcCode = Base36.DecodeAlcCode(f);
                            // Net count over signed checks (sign > '') of this UTM holding the
                            // barcode: each check of type 1 adds 1, any other type subtracts 1.
                            // Sold once and returned once gives 0 and passes; sold once gives 1
                            // and is rejected. The test runs only when the selected check's type
                            // cell is true.
                            if (Requisites.CheckDoublePDF417 && tableChecks.CurrentRow.Cells[colType.Index].Value.Equals(true) &&
                                !DbFunc.GetObject("select coalesce(sum(case h.type when 1 then 1 else -1 end), 0) from checks h inner join CheckItems t on h.id=t.BaseId where utmid=" +
                                                  Requisites.UtmId + " and  h.sign>'' and t.barcode=@barcode", new[] { new SqlParameter("@barcode", f) }).ToString().Equals("0"))
                            {
                                isWarningMarkCode = true;
                                swWarningMarkCode.WriteLine(f + " - акцизная марка уже была ранее продана");
                                continue;
                            }
                            // Lines go in with price 0 and an empty EAN; SendCheck refuses prices
                            // below 2, so a price has to be entered before sending. A -2 result
                            // restores the cursor and abandons this and all remaining files, and
                            // warnings gathered so far for this file are not written.
                            if (DbFunc.ExecuteNonQuery("insert into CheckItems(BaseId, Price, barcode, ean, AlcCode)values(" + tableChecks.CurrentRow.Cells[colId.Index].Value +
                                                       ", 0, @barcode, '', '" + alcCode + "')", new[] { new SqlParameter("@barcode", f) }) == -2)
                            {
                                Cursor = Cursors.Default;
                                Messages.Error(this, Resources.ErrorRunScript);
                                return;
                            }
                        }
                        // The lines grid is reloaded after each file so the inserted rows become
                        // visible.
                        FillTableCheckItems(tableChecks.CurrentRow.Cells[colId.Index].Value.ToString());
                        swWarningMarkCode.Flush();
                        if (isWarningMarkCode)
                        {
                            // The report goes into the folder of ofd.FileName, the first selected
                            // file, named "WarningMarkCode_" plus the input file name plus ".txt";
                            // for a.txt that gives WarningMarkCode_a.txt.txt.
                            string fileMarkCode = Path.GetDirectoryName(ofd.FileName);
                            if (fileMarkCode != null && !fileMarkCode.EndsWith(@"\"))
                                fileMarkCode = fileMarkCode + @"\";
                            fileMarkCode = fileMarkCode + "WarningMarkCode_" + Path.GetFileName(fileName) + ".txt";
                            // The report is overwritten rather than appended, then opened with
                            // UtilsMore.OpenFile.
                            using (var sw = new StreamWriter(fileMarkCode, false))
                                sw.Write(swWarningMarkCode.ToString());
                            UtilsMore.OpenFile(fileMarkCode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole import, including files not yet read; it is logged
                // and shown, and the cursor is reset below.
                Log.Add(ex.Message, ex.StackTrace);
                Messages.Error(this, ex.Message);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reloads without a filter and without reselecting the previous check; the noCloseDoc flag
        /// is not used.
        /// </summary>
        public override void UpdatePanel(bool noCloseDoc = false)
        {
            FillTableChecks();
        }

        public override void Find(Dictionary<talveRia.Enums.EnumFilter, string> filter)
        {
        }

        public override ToolStripItem[] GetMenu()
        {
            // Focus moves to the checks grid each time the menu is requested.
            tableChecks.Focus();
            return menuItems;
        }

        public override Control GetBarcodeControl()
        {
            return null;
        }

        /// <summary>
        /// Заполнить таблицу чеков
        /// </summary>
         void FillTableChecks(string filter = null)
        {
            // The lines grid is emptied first so lines of the previously selected check do not
            // remain when the reload leaves no row selected.
            tableCheckItems.Rows.Clear();
            // The user's sort is captured here and reapplied after the reload, because the query
            // itself always orders by id descending.
            var oldSortingColumn = tableChecks.SortedColumn;
            var oldSortingOrder = tableChecks.SortOrder;
            // Selects checks of the current UTM with Version=3, joined to Utms and left-joined to
            // Clients by fsrarid; a missing kpp is replaced by the literal '999999999'. The select
            // list has fourteen entries in the same order as tableChecks' columns (id through
            // fname), so the two must be kept in step.
            string sql = "SELECT c.[id],cl.[inn],coalesce(cl.[kpp], '999999999'),cl.[Description],cl.ShortName, c.[kassa],c.[shift],c.[number],c.[datetime],c.[Type],"
                         + "c.[url], c.[sign], c.Comment, c.fname FROM [Checks] c, Utms u left join Clients cl on cl.ClientRegId=u.fsrarid where c.UtmId="
                         + Requisites.UtmId + " and c.utmid=u.Id and c.Version=3";
            SqlParameter[] parameters = null;
            // With a filter, only checks owning at least one line whose barcode contains the text
            // anywhere are kept; "ABC" matches any barcode with ABC inside it. The text is passed
            // as a parameter.
            if (!string.IsNullOrEmpty(filter))
            {
                sql += " and c.id in (select baseid from CheckItems where barcode like '%' + @filter + '%')";
                parameters = new[] { new SqlParameter("@filter", filter) };
            }
            sql += " order by id desc";
            DbFunc.GetTable(tableChecks, sql, parameters);
            // The old sort is reapplied only when a column was actually sorted; SortOrder.None
            // leaves the query's id order.
            if (oldSortingColumn != null && oldSortingOrder != System.Windows.Forms.SortOrder.None)
                tableChecks.Sort(oldSortingColumn, oldSortingOrder == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
        }

        /// <summary>
        /// Заполнить таблицу чеков
        /// </summary>
        /// <param name="id">Ид чека</param>
         void FillTableCheckItems(string id)
        {
            // Loads the lines of the check whose id is given as a string. The left join to ap
            // keeps lines whose alccode has no product row, with empty name, capacity, volume and
            // code. The eight selected values follow the order of tableCheckItems' columns.
            string sql =
                "select c.barcode, c.Price, c.ean, c.alccode, a.fullname, a.Capacity, a.AlcVolume, a.ProductVCode from CheckItems c" +
                " left join ap a ON a.alccode=c.alccode where c.baseid=" + id;
            // Sort state is kept across the reload the same way as in FillTableChecks.
            var oldSortingColumn = tableCheckItems.SortedColumn;
            var oldSortingOrder = tableCheckItems.SortOrder;
            DbFunc.GetTable(tableCheckItems, sql);
            if (oldSortingColumn != null && oldSortingOrder != System.Windows.Forms.SortOrder.None)
                tableCheckItems.Sort(oldSortingColumn, oldSortingOrder == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
        }

        /// <summary>
        /// Remembers the current check id, reloads, then reselects it; if that check is gone,
        /// SelectRowInTable leaves the selection as the reload left it.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (tableChecks.CurrentRow != null)
                currentId = int.Parse(tableChecks.CurrentRow.Cells[colId.Index].Value.ToString());
            FillTableChecks();
            SelectRowInTable();
        }

        /// <summary>
        /// Runs whenever the checks selection changes and is also called directly by
        /// SelectRowInTable with null arguments.
        /// </summary>
        void tableRestsMain_SelectionChanged(object sender, EventArgs e)
        {
            // With no current row the line buttons are disabled and the lines grid is emptied.
            if (tableChecks.CurrentRow == null)
            {
                btnSpecAdd.Enabled = false;
                btnSpecDel.Enabled = false;
                tableCheckItems.Rows.Clear();
                return;
            }
            // Every row painted with ColorSelectedRow is reset before the current row is painted,
            // so only one row carries the highlight at a time.
            foreach (DataGridViewRow r in tableChecks.Rows)
                if (r.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    r.DefaultCellStyle.BackColor = Color.Empty;
            tableChecks.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            FillTableCheckItems(tableChecks.CurrentRow.Cells[colId.Index].Value.ToString());
            // Appending string.Empty turns a null cell value into "", so a check with no url
            // counts as editable.
            var canWork = string.IsNullOrEmpty(tableChecks.CurrentRow.Cells[colUrl.Index].Value + string.Empty);
            btnSend.Enabled = canWork;
            btnEdit.Enabled = canWork;
            // The grid becomes editable only for unsent checks; the PDF, alccode and name columns
            // are then set read-only again after the grid-level change.
            tableCheckItems.ReadOnly = !canWork;
            colSpecName.ReadOnly = true;
            colSpecAlcCode.ReadOnly = true;
            colSpecPDF.ReadOnly = true;
            btnSpecAdd.Enabled = canWork;
            btnSpecDel.Enabled = canWork;
            miLoadPdf417FromFile.Enabled = canWork;
            // For a sent check the same button exports instead of edits; btnEdit_Click branches on
            // the same url test.
            btnEdit.Text = canWork ? "Изменить" : "Экспорт";
        }

       
        /// <summary>
        /// Creates a check. With AutoTitleCheck set the dialog is never shown and GetCheck is read
        /// from it as constructed. An empty kassa is replaced by Requisites.CashNumber.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            var c = new Dialog.DCheck(true);
            if (Requisites.AutoTitleCheck || c.ShowDialog() == DialogResult.OK)
            {
                var check = c.GetCheck();
                if (string.IsNullOrEmpty(check.Kassa))
                    check.Kassa = Requisites.CashNumber;
                // Shift 0 means pick one: reuse the shift of a check at the same kassa on the same
                // calendar day, compared as dd.mm.yyyy text (style 104); if none exists, take the
                // kassa's highest shift plus one, so a kassa with shifts 1 to 4 and no check that
                // day gets 5.
                if (check.Shift == 0)
                {
                    var selectCommand = "select shift from Checks where CONVERT(nchar(10),[datetime],104)='" + check.Date.ToString("dd.MM.yyyy") + "' and kassa=@kassa";
                    object shift = DbFunc.GetObject(selectCommand, new[] { new SqlParameter("@kassa", check.Kassa) });
                    if (shift == null)
                    {
                        selectCommand = "select coalesce(max(shift), 0)+1 from checks where kassa=@kassa";
                        var o = DbFunc.GetObject(selectCommand, new[] { new SqlParameter("@kassa", check.Kassa) });
                        check.Shift = int.Parse(o.ToString());
                    }
                    else
                        check.Shift = int.Parse(shift.ToString());
                }
                // Number 0 means the next number in that kassa and shift: with numbers 1 to 7
                // already present the new check gets 8; in an empty shift it gets 1.
                if (check.Number == 0)
                {
                    var selectCommand = "select coalesce(max(number), 0)+1 from checks where kassa=@kassa and shift=" + check.Shift;
                    check.Number = int.Parse(DbFunc.GetObject(selectCommand, new[] { new SqlParameter("@kassa", check.Kassa) }).ToString());
                }
                try
                {
                    // Insert and SELECT @@Identity run on the same command, hence the same
                    // connection session; @@Identity gives the last identity value generated in
                    // that session.
                    using (SqlCommand cmd = DbFunc.GetDb().CreateCommand())
                    {
                        cmd.CommandText = "insert into checks([kassa],[shift],[number],[datetime],[type],utmid,comment) values(@kassa,@shift,@number, @date, @type, " + Requisites.UtmId + ",@comment)";
                        cmd.Parameters.AddRange(new[]
                        {
                            new SqlParameter("@kassa", check.Kassa),
                            new SqlParameter("@shift", check.Shift),
                            new SqlParameter("@number", check.Number),
                            new SqlParameter("@date", check.Date),
                            new SqlParameter("@type", check.IsSale),
                            new SqlParameter("@comment", check.Comment)
                        });
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "SELECT @@Identity";
                        object id = cmd.ExecuteScalar();
                        // When no identity comes back, the table is not reloaded and no mark
                        // dialog opens.
                        if (id != DBNull.Value)
                        {
                            var newId = Convert.ToInt32(id);
                            tableCheckItems.Rows.Clear();
                            FillTableChecks();
                            currentId = newId;
                            SelectRowInTable();
                            // The mark dialog opens only after SelectRowInTable, because
                            // btnSpecAdd_Click needs a current row and btnSend enabled, both set
                            // by the selection handler.
                            btnSpecAdd_Click(sender, e);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Add(ex.Message, ex.StackTrace);
                    Messages.Error(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Finds the row whose hidden id cell equals currentId as text; -1 leaves the selection
        /// unchanged.
        /// </summary>
        void SelectRowInTable()
        {
            var i = UtilsDataGrid.IndexOf(tableChecks, colId.Index, currentId.ToString());
            if (i == -1)
                return;
            // The current cell is put in the INN column because colId is hidden and cannot hold
            // the current cell.
            tableChecks.CurrentCell = tableChecks.Rows[i].Cells[colINN.Index];
            // Called directly so the lines grid and buttons refresh even when the
            // selection-changed event does not fire, for example when the row was already current.
            tableRestsMain_SelectionChanged(null, null);
        }

        /// <summary>
        /// Deletes the current check, or all selected rows when there are any. A password is asked
        /// when Utm.DelWithPass is on or a check has already been sent; cancelling or a wrong
        /// password ends the method without any message.
        /// </summary>
        void btnDel_Click(object sender, EventArgs e)
        {
            if (tableChecks.SelectedRows.Count == 0 && tableChecks.CurrentRow == null)
                return;
            if (Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No)
                return;
            string sql = "delete from Checks where id in (";
            if (tableChecks.SelectedRows.Count == 0)
            {
                if (Requisites.Utm.DelWithPass || !string.IsNullOrEmpty(tableChecks.CurrentRow.Cells[colUrl.Index].Value + string.Empty))
                {
                    var ip = new InputDialog("Введите пароль");
                    if (ip.ShowDialog() == DialogResult.OK)
                    {
                        if (!ip.GetPassword().Equals(Requisites.Pass))
                            return;
                    }
                    else
                        return;
                }
                // The id list is built with a trailing comma, "(5,7," for example, which is
                // trimmed below to "(5,7)".
                sql += tableChecks.CurrentRow.Cells[colId.Index].Value + ",";
            }
            else
            {
                // In multi-row mode the password is asked at most once: after the first row that
                // needs it is confirmed, the remaining rows are added without asking again.
                bool outMess = false;
                foreach (DataGridViewRow dgvr in tableChecks.SelectedRows)
                {
                    if (!outMess)
                        if (Requisites.Utm.DelWithPass || !string.IsNullOrEmpty(dgvr.Cells[colUrl.Index].Value + string.Empty))
                        {
                            var ip = new InputDialog("Введите пароль");
                            if (ip.ShowDialog() != DialogResult.OK || !ip.GetPassword().Equals(Requisites.Pass))
                                return;
                            outMess = true;
                        }
                    sql += dgvr.Cells[colId.Index].Value + ",";
                }
            }
            sql = sql.Substring(0, sql.Length - 1) + ")";
            // The table is reloaded whether or not the delete reported -2.
            if (DbFunc.ExecuteNonQuery(sql) == -2)
                Messages.Error(this, Resources.ErrorRunScript);
            FillTableChecks();
        }

        /// <summary>
        /// Price edits must parse as decimal after dots are turned into commas, so "12.50" is tried
        /// as "12,50"; whether that parses depends on the current culture. On failure the cell
        /// stays in edit mode and an error is shown.
        /// </summary>
        private void tableCheckItems_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            decimal d;
            if (e.ColumnIndex == colSpecPrice.Index && !decimal.TryParse(e.FormattedValue.ToString().Replace('.', ','), out d))
            {
                e.Cancel = true;
                Messages.Error(this, Resources.NoCorrectEnter);
            }
        }
        
       /// <summary>
       /// Adds one mark to the selected check. Nothing happens for a sent check (btnSend disabled)
       /// or with no current row. The dialog is shown again after each rejected mark, until one
       /// mark is stored or the user cancels.
       /// </summary>
       void btnSpecAdd_Click(object sender, EventArgs e)
        {
            if (!btnSend.Enabled || tableChecks.CurrentRow == null)
                return;
            var dnm = new DNewMark(true);
            var go = true;
            while (go)
            {
                if (dnm.ShowDialog() != DialogResult.OK)
                    break;
                string markCode = dnm.GetMarkCode();
                bool exists = false;
                // Duplicates are checked against the lines in the grid only; on a match the
                // dialog's code is cleared and it is shown again.
                foreach (DataGridViewRow row in tableCheckItems.Rows)
                    if (row.Cells[colSpecPDF.Index].Value.Equals(markCode))
                    {
                        Messages.Error(this, "Эта марка уже есть в документе");
                        exists = true;
                        dnm.ClearCode();
                        break;
                    }
                if (exists)
                    continue;
                string alccode;
                // Marks of length 68 get their alccode decoded directly; other marks are looked up
                // through DbFunc.GetAlcodeFromMark.
                if (markCode.Length == 68)
                    alccode = Base36.DecodeAlcCode(markCode);
                else
                {
                    if (tableChecks.CurrentRow.Cells[colType.Index].Value.Equals(true))
                    {
                        alccode = DbFunc.GetAlcodeFromMark(markCode, Requisites.UtmId, false);

                    }
                    else
                    { //возврат чека
                        // For a check whose type cell is not true, an empty lookup falls back to a
                        // scanned mark on a DocType 0 waybill of this UTM, taking the alccode of
                        // the matching DocSpec position.
                        alccode = DbFunc.GetAlcodeFromMark(markCode, Requisites.UtmId, false);
                        if (string.IsNullOrEmpty(alccode))
                        {
                            alccode = DbFunc.GetObject("select s.AlcCode from WayBillMark wm, WayBill w, DocSpec s where w.id=wm.BaseId and w.DocType=0 and wm.BaseId=s.DocId " +
                                "and s.[Identity]=wm.PosId and w.utmid=" + Requisites.UtmId + " and wm.IsScanned=1 and wm.MarkCode=@markCode",
                                new[] { new SqlParameter("@markCode", markCode) }) + string.Empty;
                        }
                    }
                    // No alccode found: error shown and the dialog asked again.
                    if (string.IsNullOrEmpty(alccode))
                    {
                        Messages.Error(this, "Данная акцизная марка не числится на остатках в регистре 3");
                        continue;
                    }
                }
                if (Requisites.CheckDoublePDF417)
                {
                    // Net count for the barcode over all checks of this UTM, with no sign filter
                    // unlike the file import: type 1 adds 1, other types subtract 1. The result is
                    // compared as text.
                    var res = DbFunc.GetObject("select coalesce(sum(case h.type when 1 then 1 else -1 end), 0) from checks h inner join CheckItems t on h.id=t.BaseId where utmid=" + 
                                Requisites.UtmId + " and t.barcode=@markCode", new[] { new SqlParameter("@markCode", markCode) });
                    // A sale is refused when the count is above 0, a return when it is below 1.
                    // Sold once gives "1": a new sale is refused, a return passes. Here the method
                    // returns and the dialog closes instead of asking again.
                    if ((tableChecks.CurrentRow.Cells[colType.Index].Value.Equals(true) && res.ToString().CompareTo("0") > 0) ||
                            (tableChecks.CurrentRow.Cells[colType.Index].Value.Equals(false) && res.ToString().CompareTo("1") < 0))
                    {
                        if (tableChecks.CurrentRow.Cells[colType.Index].Value.Equals(true))
                            Messages.Warning(this, "Данная акцизная марка уже была ранее продана");
                        else
                            Messages.Warning(this, "Данная акцизная марка не продавалась");
                        return;
                    }
                }

                // Price comes from ap (0 when the column is null), or 1 when GetObject yields
                // null. The comma is turned into a dot for the SQL literal, so 123,45 is written
                // as 123.45.
                object cena = DbFunc.GetObject("select coalesce(price,0) from ap where alccode='" + alccode + "'") ?? (object)1;
                if (DbFunc.ExecuteNonQuery("insert into CheckItems(BaseId, Price, barcode, ean, AlcCode)values(" + tableChecks.CurrentRow.Cells[colId.Index].Value +
                                           ", " + cena.ToString().Replace(',', '.') + ", @markCode, '', '" + alccode + "')",
                                           new[] { new SqlParameter("@markCode", markCode) }) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
                var ap = DbFunc.GetAp(alccode);
                if (ap == null)
                    ap = new ProductInfo();
                // The new line is appended to the grid directly instead of reloading; the array
                // order follows the lines grid's columns.
                int i = tableCheckItems.Rows.Add(new[] { markCode, cena, string.Empty, alccode, ap.FullName, ap.Capacity, ap.AlcVolume, ap.ProductVCode });
                try
                {
                    // A price of 0 or 1 opens the price cell for editing. Exceptions from moving
                    // the current cell or starting the edit are swallowed and the line stays
                    // stored.
                    tableCheckItems.CurrentCell = tableCheckItems.Rows[i].Cells[colSpecPrice.Index];
                    decimal price;
                    if (decimal.TryParse(cena.ToString(), out price))
                        if (price == decimal.Zero || price == decimal.One) //Если цена не установлена, то включим редактирование, чтобы установить цену
                            tableCheckItems.BeginEdit(true);
                }
                catch
                { }
                // Ends the loop after one stored mark; tableCheckItems_CellEndEdit may start the
                // next add once a price is entered on the last row.
                go = false;
            }
        }

        void btnSpecDel_Click(object sender, EventArgs e)
        {
            // Only unsent checks with a selected line, after confirmation.
            if (!btnSend.Enabled || tableCheckItems.CurrentRow == null || tableChecks.CurrentRow == null || Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No)
                return;
            // The line is removed by check id and barcode; the grid row is removed only when the
            // delete does not report -2.
            if (DbFunc.ExecuteNonQuery("delete from CheckItems where Baseid=" + tableChecks.CurrentRow.Cells[colId.Index].Value +
                                       " and BarCode=@barcode",
                                       new[] { new SqlParameter("@barcode", tableCheckItems.CurrentRow.Cells[colSpecPDF.Index].Value + string.Empty) }) == -2)
                Messages.Error(this, Resources.ErrorRunScript);
            else
                tableCheckItems.Rows.RemoveAt(tableCheckItems.CurrentRow.Index);
        }

        /// <summary>
        /// Builds, saves and sends the Cheque XML for the current row and returns true only when
        /// the reply is stored. Reads the grid's current row and the lines grid, so callers must
        /// select the check and load its lines first.
        /// </summary>
        bool SendCheck()
        {
            if (tableChecks.CurrentRow == null)
                return false;
            currentId = int.Parse(tableChecks.CurrentRow.Cells[colId.Index].Value.ToString());
            var isSale = tableChecks.CurrentRow.Cells[colType.Index].Value.Equals(true);
            var xmlDocument = new XmlDocument();
            var xmldecl = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDocument.AppendChild(xmldecl);
            //Header
            var xeCheque = xmlDocument.CreateElement("Cheque");
            xmlDocument.AppendChild(xeCheque);
            var attr = xmlDocument.CreateAttribute("inn");
            attr.Value = tableChecks.CurrentRow.Cells[colINN.Index].Value.ToString();
            xeCheque.Attributes.Append(attr);
            attr = xmlDocument.CreateAttribute("kpp");
            attr.Value = tableChecks.CurrentRow.Cells[colKPP.Index].Value.ToString();
            xeCheque.Attributes.Append(attr);
            attr = xmlDocument.CreateAttribute("address");
            attr.Value = tableChecks.CurrentRow.Cells[colAddress.Index].Value.ToString();
            // The address is cut to its first 128 characters; shorter values pass unchanged.
            if (attr.Value.Length > 128)
                attr.Value = attr.Value.Substring(0, 128);
            xeCheque.Attributes.Append(attr);
            attr = xmlDocument.CreateAttribute("name");
            attr.Value = tableChecks.CurrentRow.Cells[colName.Index].Value.ToString();
            xeCheque.Attributes.Append(attr);
            attr = xmlDocument.CreateAttribute("kassa");
            attr.Value = tableChecks.CurrentRow.Cells[colKassa.Index].Value.ToString();
            xeCheque.Attributes.Append(attr);
            attr = xmlDocument.CreateAttribute("shift");
            attr.Value = tableChecks.CurrentRow.Cells[colShift.Index].Value.ToString();
            xeCheque.Attributes.Append(attr);
            attr = xmlDocument.CreateAttribute("number");
            attr.Value = tableChecks.CurrentRow.Cells[colNumber.Index].Value.ToString();
            xeCheque.Attributes.Append(attr);
            // With DenySendCheckDate on, only the day of year is compared with today; the year is
            // not checked.
            DateTime dt = DateTime.Parse(tableChecks.CurrentRow.Cells[colDate.Index].Value.ToString());
            if (Requisites.Utm.DenySendCheckDate)
                if (dt.DayOfYear != DateTime.Now.DayOfYear)
                {
                    Messages.Warning(this, "Дата чека отличается от текущей, чек не отправлен");
                    return false;
                }
            attr = xmlDocument.CreateAttribute("datetime");
            // Ten digits with no separators: day, month, two-digit year, hours, minutes.
            attr.Value = dt.ToString("ddMMyyHHmm");
            xeCheque.Attributes.Append(attr);
            foreach (DataGridViewRow row in tableCheckItems.Rows)
            {
                var xeBottle = xmlDocument.CreateElement("Bottle");
                decimal price;
                // A price that parses but is below 2 selects the row and stops the send; a price
                // that does not parse leaves out the price attribute.
                if (decimal.TryParse(row.Cells[colSpecPrice.Index].Value.ToString(), out price))
                {
                    if (price < 2)
                    {
                        row.Selected = true;
                        Messages.Warning(this, "Проверьте цену"); return false;
                    }
                    // Returns carry a minus sign and two decimals with a dot, so 150.5 becomes
                    // "-150.50".
                    xeBottle.SetAttribute("price", (isSale ? "" : "-") + price.ToString("F").Replace(',', '.'));
                }
                // A line with no alccode gets one decoded from its mark and stored in CheckItems;
                // the XML itself does not include alccodes.
                if (string.IsNullOrEmpty(row.Cells[colSpecAlcCode.Index].Value + string.Empty))
                {
                    var pdf = row.Cells[colSpecPDF.Index].Value.ToString();
                    var alccode = Base36.DecodeAlcCode(pdf);
                    DbFunc.ExecuteNonQuery("update CheckItems set AlcCode=@alccode where BaseId=" + tableChecks.CurrentRow.Cells[colId.Index].Value +
                                                " and barcode=@barcode",
                                                new[]
                                                {
                                                    new SqlParameter("@alccode", alccode + string.Empty),
                                                    new SqlParameter("@barcode", pdf)
                                                });
                }
                xeBottle.SetAttribute("barcode", row.Cells[colSpecPDF.Index].Value.ToString());
                if (!string.IsNullOrEmpty(row.Cells[colSpecEAN.Index].Value + string.Empty))
                    xeBottle.SetAttribute("ean", row.Cells[colSpecEAN.Index].Value.ToString().Trim());
                xeCheque.AppendChild(xeBottle);
            }

            // The file name comes from the check's own date and time to the second, not from the
            // current time.
            string fileName = "Check" + dt.ToString("ddMMyyyyHHmmss") + ".xml";
            xmlDocument.Save(Requisites.FOut + fileName);
            // attr at this point holds the datetime attribute, so its value is what is passed to
            // NewRequestClient.
            int queryId = DbFunc.NewRequestClient("Check", attr.Value);

            ResultFunc resultFunc;
            // UseCurl picks UtilCurl.CurlRun with a multipart form field, otherwise
            // UtilCurl.PutFile; both write the reply to FIn plus ReplyFrom plus the same file
            // name.
            if (Requisites.UseCurl)
                resultFunc = UtilCurl.CurlRun(" -F \"xml_file=@" + Requisites.FOut + fileName + "\" " + Requisites.UtmAddress + "xml/", Requisites.FIn + Resources.ReplyFrom + fileName);
            else
                resultFunc = UtilCurl.PutFile(Requisites.UtmAddress + "xml/", Requisites.FOut + fileName, Requisites.FIn + Resources.ReplyFrom + fileName);
            // The request's result code is recorded as 0 on success and 1 on failure before the
            // failure is reported.
            DbFunc.UpdateResultCode(resultFunc.Result ? 0 : 1, queryId, Requisites.FOut + fileName);
            if (!resultFunc.Result)
            {
                Messages.Error(this, Resources.ErrorSendedQuery + resultFunc.Mess);
                return false;
            }
            // The reply file is parsed; the send counts as successful only with a non-empty Url
            // and UpdateUrlSign returning true.
            var request =
                ParseXml<bool>.GetReturnQueryClient(Requisites.FIn + Resources.ReplyFrom + fileName);
            if (!string.IsNullOrEmpty(request.Url) && DbFunc.UpdateUrlSign(request, queryId))
            {
                var sqlCmd = "select 1 from checks where sign=@sign and utmid="+Requisites.UtmId;
                var parameters = new[]
                                    {
                                        new SqlParameter("@url", request.Url),
                                        new SqlParameter("@sign", request.Sign_ReplyId)
                                    };
                // A sign already stored on another check of this UTM makes the send fail and
                // nothing is written to the check.
                if (DbFunc.GetObject(sqlCmd, parameters) == null)
                {
                    sqlCmd = "update Checks set url=@url, sign=@sign, FName=@fname where id=" + currentId;
                    parameters = new[]
                    {
                        new SqlParameter("@url", request.Url),
                        new SqlParameter("@sign", request.Sign_ReplyId),
                        new SqlParameter("@fname", Requisites.FOut + fileName)
                    };
                    DbFunc.ExecuteNonQuery(sqlCmd, parameters);
                    // For a sale, the check's marks are removed from RestsReg3 of this UTM after
                    // url and sign are saved.
                    if (isSale)
                    {
                        sqlCmd = "delete from RestsReg3 where MarkCode in (select barcode from CheckItems where BaseId=" + currentId + ") and UtmId=" + Requisites.UtmId;
                        DbFunc.ExecuteNonQuery(sqlCmd);
                    }
                    return true;
                }
                Log.Add("Чек " + currentId + " не прошёл контроль уникальности " + request.Sign_ReplyId);
                Messages.Warning(this, "Чек не прошёл контроль уникальности " + request.Sign_ReplyId);
                return false;
            }
            Messages.Error(this, "Ответ на запрос " + fileName + " не получен!\n" + request.Sign_ReplyId);
            return false;
        }
       
        /// <summary>
        /// With SendAllChecks on, Yes sends every unsent check, No falls through to sending the
        /// selected one, Cancel does nothing.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (Requisites.SendAllChecks)
            {
                var res = Messages.QuestionYNC(this, "Отправить все неотправленные чеки?\nДа - все неотправленные / Нет - выделенный");
                if (res == DialogResult.Cancel)
                    return;
                if (res == DialogResult.Yes)
                {
                    var delChecks = 0;
                    var sendChecks = 0;
                    // After sorting by date descending, the loop runs from the last row up, so
                    // checks go out oldest first.
                    tableChecks.Sort(colDate, ListSortDirection.Descending);
                    for (int i = tableChecks.RowCount - 1; i >= 0; i--)
                    {
                        if (string.IsNullOrEmpty(tableChecks.Rows[i].Cells[colUrl.Index].Value + string.Empty))
                        {
                            // SendCheck reads the current row and the lines grid, so each check is
                            // made current and its lines are loaded before sending; a row that is
                            // already current keeps the lines already shown.
                            if (tableChecks.CurrentRow != null && tableChecks.CurrentRow.Index != i)
                            {
                                tableChecks.CurrentCell = tableChecks.Rows[i].Cells[colINN.Index];
                                FillTableCheckItems(tableChecks.Rows[i].Cells[colId.Index].Value.ToString());
                            }
                            // Checks with no lines are deleted instead of sent and counted
                            // separately.
                            if (tableCheckItems.RowCount == 0)
                            {
                                DbFunc.ExecuteNonQuery("delete from Checks where id =" + tableChecks.Rows[i].Cells[colId.Index].Value);
                                delChecks++;
                            }
                            else
                            {
                                // The first failed send stops the loop; checks sent before it stay
                                // sent and are counted in the message.
                                if (!SendCheck())
                                    break;
                                sendChecks++;
                            }
                        }
                    }
                    string mess = "Отправлено " + sendChecks + " чеков";
                    if (delChecks > 0)
                        mess += "\nУдалено " + delChecks + " пустых чеков";
                    Messages.Information(this, mess);
                    FillTableChecks();
                    SelectRowInTable();
                    return;
                }
            }
            // Nothing happens without a current row, for a check already sent, or when the user
            // answers No.
            if (tableChecks.CurrentRow == null ||
                (!string.IsNullOrEmpty(tableChecks.CurrentRow.Cells[colUrl.Index].Value + string.Empty) || Messages.Question(this, "Отправить чек?") == DialogResult.No)) return;
            // An empty check is deleted rather than sent.
            if (tableCheckItems.RowCount == 0)
            {
                DbFunc.ExecuteNonQuery("delete from Checks where id =" + tableChecks.CurrentRow.Cells[colId.Index].Value);
                Messages.Error(this, Resources.EmptyDoc + "\nЧек удалён");
                return;
            }
            if (SendCheck())
            {
                Messages.Information(this, Resources.DocSended);
                FillTableChecks();
                SelectRowInTable();
            }
        }

       private void btnEdit_Click(object sender, EventArgs e)
        {
            if (tableChecks.CurrentRow == null)
                return;
            currentId = int.Parse(tableChecks.CurrentRow.Cells[colId.Index].Value.ToString());
            if (!string.IsNullOrEmpty(tableChecks.CurrentRow.Cells[colUrl.Index].Value+string.Empty))
            {
                var id = int.Parse(tableChecks.CurrentRow.Cells[colId.Index].Value.ToString());
                Cursor = Cursors.WaitCursor;
                try
                {
                    using (SqlCommand command = DbFunc.GetDb().CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "xxp_export_check";
                        command.Parameters.AddWithValue("id", id);
                        command.Parameters.AddRange(new[]
                        {
                            new SqlParameter {ParameterName = "@comment", SqlDbType = SqlDbType.NVarChar, Size = 2000, Direction = ParameterDirection.Output},
                        });
                        command.ExecuteNonQuery();
                        var r = command.Parameters["@comment"].Value;
                        if (r != null && !string.IsNullOrEmpty(r.ToString()))
                            Messages.Warning(this, r.ToString());
                        else
                            Messages.Warning(this, "Экспорт завершён");
                    }
                }
                catch (Exception ex)
                {
                    Log.Add(ex.Message, ex.StackTrace);
                    Messages.Error(this, ex.Message);
                }
                Cursor = Cursors.Default;
            }
            else
            {
                var c = new Dialog.DCheck(DbFunc.GetCheck(tableChecks.CurrentRow.Cells[colId.Index].Value.ToString()));
                if (c.ShowDialog() == DialogResult.OK)
                {
                    var check = c.GetCheck();
                    if (check.Shift == 0)
                    {
                        // The date is compared as dd.mm.yyyy text on the server. The edited check
                        // counts too, so keeping its kassa and day makes it find a shift on that
                        // day, often its own.
                        var selectCommand = "select shift from Checks where CONVERT(nchar(10),[datetime],104)=CONVERT(nchar(10),@date,104) and kassa=@kassa";
                        var parameters = new[] { new SqlParameter("@date", check.Date), new SqlParameter("@kassa", check.Kassa) };
                        object shift = DbFunc.GetObject(selectCommand, parameters);
                        if (shift == null)
                        {
                            selectCommand = "select coalesce(max(shift), 0)+1 from checks where kassa=@kassa";
                            var o = DbFunc.GetObject(selectCommand, new[] { new SqlParameter("@kassa", check.Kassa) });
                            check.Shift = int.Parse(o.ToString());
                        }
                        else
                            check.Shift = int.Parse(shift.ToString());
                    }
                    if (check.Number == 0)
                    {
                        var selectCommand = "select coalesce(max(number), 0)+1 from checks where kassa=@kassa and shift=" + check.Shift;
                        check.Number = int.Parse(DbFunc.GetObject(selectCommand, new[] { new SqlParameter("@kassa", check.Kassa) }).ToString());
                    }
                    var sqlCmd = "update checks set [kassa]=@kassa,[shift]=" + check.Shift + ",[number]=" + check.Number + ",[datetime]=@date,[type]=@type," +
                             " comment=@comment where id=" + tableChecks.CurrentRow.Cells[colId.Index].Value;
                    var par = new[]
                    {
                        new SqlParameter("@kassa", check.Kassa),
                        new SqlParameter("@date", check.Date),
                        new SqlParameter("@type", check.IsSale),
                        new SqlParameter("@comment", check.Comment)
                    };
                    // On success the table is reloaded and the edited check selected again through
                    // currentId.
                    if (DbFunc.ExecuteNonQuery(sqlCmd, par) == -2)
                        Messages.Error(this, Resources.ErrorSaveDoc);
                    else
                    {
                        FillTableChecks();
                        SelectRowInTable();
                    }
                }
            }
        }

        /// <summary>
        /// A valid price typed into the last line opens the mark dialog again, so entering prices
        /// chains into adding the next mark.
        /// </summary>
        private void tableCheckItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            decimal price;
            if (e.ColumnIndex == colSpecPrice.Index && e.RowIndex == tableCheckItems.RowCount-1 && decimal.TryParse(tableCheckItems[e.ColumnIndex, e.RowIndex].Value.ToString().Replace('.', ','), out price))
                btnSpecAdd_Click(sender, null); //добавим еще одну строку
        }


        /// <summary>
        /// Insert creates a check, numpad minus deletes a line, numpad plus adds a line and F12
        /// sends; handlers get null event arguments.
        /// </summary>
        private void ActionKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert: //Новый чек
                    btnNew_Click(sender, null);
                    break;
                case Keys.Subtract:
                    btnSpecDel_Click(sender, null);
                    break;
                case Keys.Add:
                    btnSpecAdd_Click(sender, null);
                    break;
                case Keys.F12: //Отправить чек на сервер
                    btnSend_Click(sender, null);
                    break;
            }
        }

        /// <summary>
        /// Any change to price or EAN writes both values of that line back to CheckItems, matched
        /// by barcode and the current check's id. Header-row events (index -1) are ignored.
        /// </summary>
        private void tableCheckItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (tableChecks.CurrentRow == null || e.RowIndex == -1)
                return;
            if (e.ColumnIndex == colSpecEAN.Index || e.ColumnIndex == colSpecPrice.Index)
            {
                var sqlCmd = "update CheckItems set Price=@price, ean=@ean where barcode=@barcode" +
                             " and BaseId=" + tableChecks.CurrentRow.Cells[colId.Index].Value;
                // The price is parsed as float after dots are turned into commas, so "12.50" is
                // read as "12,50".
                var parameters = new[]
                {
                    new SqlParameter("@price",
                                     float.Parse(
                                         tableCheckItems.Rows[e.RowIndex].Cells[colSpecPrice.Index].Value.ToString().
                                             Replace('.', ','))),
                    new SqlParameter("@ean",
                                     tableCheckItems.Rows[e.RowIndex].Cells[colSpecEAN.Index].Value + string.Empty),
                    new SqlParameter("@barcode",
                                     tableCheckItems.Rows[e.RowIndex].Cells[colSpecPDF.Index].Value + string.Empty)
                };
                if (DbFunc.ExecuteNonQuery(sqlCmd, parameters) == -2)
                    Messages.Error(this, Resources.ErrorRunScript);
            }
        }

        private void tableChecks_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking the file cell opens the path stored for that check, the file name saved by
            // SendCheck.
            if (e.RowIndex != -1 && e.ColumnIndex == colFName.Index)
                UtilsMore.OpenFile(tableChecks.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
        }

        private void tableCheckItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            // Double-clicking the alccode or name cell opens a product tab filtered by that line's
            // alccode.
            if (e.ColumnIndex == colSpecAlcCode.Index || e.ColumnIndex == colSpecName.Index)
                MainForm.ExecCreateNewTab(new Dictionary<talveRia.Enums.EnumFilter, string>
                    {
                        {talveRia.Enums.EnumFilter.ByAlcCode,tableCheckItems.Rows[e.RowIndex].Cells[colSpecAlcCode.Index].Value.ToString()}
                    }, talveRia.Enums.EnumTabType.Ap);

        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The length test runs before trimming: "A" is ignored, while " A" has two characters
            // and searches for "A".
            if (tbFilter.Text.Length > 1)
                FillTableChecks(tbFilter.Text.Trim());
        }

        private void tbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the filter box, or on the search button, runs the search.
            if (e.KeyData == Keys.Return)
                btnSearch_Click(sender, null);
        }
    }
}
