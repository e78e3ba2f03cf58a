/*
 * Lists the keg-tap connection documents of the current organisation and edits one of them. The
 * first tab holds the document grid, filtered by the status combo, the date pickers and the filter
 * dictionary. The second tab holds the header fields and the marks with their shelf life in days.
 * Opening or creating a document sets curId, and every query on marks is keyed on it. Marks come
 * from dialogs or an import and all pass through AddMark. Sending and status checks load an
 * external library by reflection (CheckAssembly, then CheckAuth), then store the returned identity
 * and status in the ConnectTap row. isModify tracks unsaved header edits, and noUpdate stops
 * FillTableDoc from running during bulk work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EGAIS.Dialog;
using EGAIS.Properties;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.MoreClass.CRPT;
using talveRia.Panel;
using talveRia.Utils;
using libReport;

namespace EGAIS.Panels {
    public partial class PanelConnectTap : MainPanelClass {
        /// <summary>
        /// Extra menu items handed out by GetMenu; they are built in Init, so before Init runs
        /// GetMenu returns null.
        /// </summary>
        private ToolStripItem[] menuItems;
        /// <summary>
        /// Search criteria for the document grid. Find replaces the whole dictionary and btnRefresh
        /// clears it. FillTableDoc rewrites the two date keys on every call from the date pickers.
        /// </summary>
        private Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();
        /// <summary>
        /// Set by the TextChanged and ValueChanged handlers of the header fields. Cleared after a
        /// successful save and after a document is loaded. CheckModify reads it to decide whether
        /// to ask about saving.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// Id of the document shown on the second tab and of the row FillTableDoc selects again
        /// after a reload; every mark insert, delete, update and select concatenates it into its
        /// SQL.
        /// </summary>
        private int curId;
        /// <summary>
        /// Numeric status of the opened document, read from the grid row; only the EDIT value makes
        /// the document editable.
        /// </summary>
        private int curState;
        /// <summary>
        /// While true, FillTableDoc returns at once, so combo changes and bulk imports do not
        /// reload the document grid.
        /// </summary>
        private bool noUpdate;
        /// <summary>
        /// CheckAssembly caches the loaded library, its helper instance and type here. Closing sets
        /// assembly back to null, so the next CheckAssembly call loads everything again.
        /// </summary>
        private Assembly assembly;
        private object instance;
        private Type type;

        public PanelConnectTap() {
            InitializeComponent();
            // The order of these entries is the SelectedIndex order 0..3 that the switch in
            // FillTableDoc maps to status conditions, and the colours match those set in
            // tableXC_RowsAdded.
            cbStatusTTN.Items.AddRange(new object[] {
                new ColorTTNStatus(Color.White, "Все"),
                new ColorTTNStatus(Color.MediumSeaGreen, "Обработанные"),
                new ColorTTNStatus(Color.LightSteelBlue, "В процессе"),
                new ColorTTNStatus(Color.Orange, "Редактируются")
            });
            // Setting SelectedIndex raises SelectedIndexChanged, which calls FillTableDoc; the
            // flag keeps that from querying before Init runs.
            noUpdate = true;
            cbStatusTTN.SelectedIndex = 0;
            noUpdate = false;
            // A fixed tab height of 1 pixel with flat buttons keeps the tab strip from showing, so
            // the panel switches between the list and the document only through SelectTab calls.
            tabControlMain.ItemSize = new Size(0, 1);
        }

        public override EnumTabType GetTabType() {
            return EnumTabType.ConnectTap;
        }

        /// <summary>
        /// Returns -1 when the grid has no current row; otherwise it parses the id cell of that
        /// row.
        /// </summary>
        public override int GetDocId() {
            return tableConnectTap.CurrentRow == null ? -1 : int.Parse(tableConnectTap.CurrentRow.Cells[colId.Index].Value.ToString());
        }

        public override string GetTip() {
            return "Подключение кега";
        }

        /// <summary>
        /// Builds the list query from the organisation id, the status combo and the filter
        /// dictionary, loads it into the grid, then restores the user's sort and the row with
        /// curId.
        /// </summary>
        private void FillTableDoc() {
            if (noUpdate) {
                return;
            }
            // The nine selected columns must keep the grid's column order. The literal 'статус'
            // only fills the colStatusView position, and tableXC_RowsAdded overwrites it with the
            // status description.
            var sql = "select id, "
                      + "DocDate, "
                      + "Kpp, "
                      + "FiasId, "
                      + "[Identity], "
                      + "Status, "
                      + "'статус', "
                      + "comment, "
                      + "Error "
                      + "from ConnectTap d where d.OrgId=" + Requisites.UtmId;
            // The sort column and direction are read before the reload and applied again
            // afterwards, so the user's chosen ordering carries over to the new rows.
            var sortedColumn = tableConnectTap.SortedColumn;
            var sortOrder = tableConnectTap.SortOrder;
            // Index 1 keeps ACCEPTED and CHECKED_OK, index 2 keeps SENDED and IN_PROGRESS, and
            // index 3 keeps EDIT; index 0 ("Все") adds no status condition.
            switch (cbStatusTTN.SelectedIndex) {
            case 1:
                sql += " and d.Status in (" + ((int) EnumStatusCrptDoc.ACCEPTED) + "," + ((int) EnumStatusCrptDoc.CHECKED_OK) + ")";
                break;
            case 2:
                sql += " and d.Status in (" + ((int) EnumStatusCrptDoc.SENDED) + "," + ((int) EnumStatusCrptDoc.IN_PROGRESS) + ")";
                break;
            case 3:
                sql += " and d.Status=" + ((int) EnumStatusCrptDoc.EDIT);
                break;
            }
            // The date key is removed first and added back only while the picker's checkbox is
            // ticked. Unticking a picker therefore drops that bound, and the Add call cannot hit a
            // duplicate key.
            filter.Remove(EnumFilter.ByDateFrom);
            if (dateTimeFrom.Checked) {
                filter.Add(EnumFilter.ByDateFrom, dateTimeFrom.Value.Date.ToString());
            }
            filter.Remove(EnumFilter.ByDateTo);
            if (dateTimeTo.Checked) {
                filter.Add(EnumFilter.ByDateTo, dateTimeTo.Value.Date.ToString());
            }
            var pList = new List<SqlParameter>();
            // Each dictionary entry appends one condition with its own named parameter. A date
            // that DateTime.TryParse cannot read adds no condition at all.
            foreach (var pair in filter) {
                switch (pair.Key) {
                    case EnumFilter.ById:
                        sql += " and d.id=@id";
                        pList.Add(new SqlParameter("@id", pair.Value ?? string.Empty));
                        break;
                    case EnumFilter.ByDateFrom:
                        DateTime dt;
                        if (DateTime.TryParse(pair.Value, out dt)) {
                            sql += " and d.DocDate>=@date";
                            pList.Add(new SqlParameter("@date", dt.Date));
                        }
                        break;
                    case EnumFilter.ByDateTo:
                        if (DateTime.TryParse(pair.Value, out dt)) {
                            sql += " and d.DocDate<=@dateTo";
                            pList.Add(new SqlParameter("@dateTo", dt.Date));
                        }
                        break;
                }
            }
            // The default order is newest id first; a sort chosen by the user is applied over it
            // below.
            sql += " order by d.[id] desc";
            DbFunc.GetTable(tableConnectTap, sql, pList.ToArray());
            if (sortedColumn != null && sortOrder != System.Windows.Forms.SortOrder.None) {
                tableConnectTap.Sort(sortedColumn, sortOrder == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
            }
            // If the row with curId is absent after the reload, for example because it was deleted
            // or filtered out, the current cell stays where the reload left it.
            var i = UtilsDataGrid.IndexOf(tableConnectTap, colId.Index, curId.ToString());
            if (i != -1) {
                tableConnectTap.CurrentCell = tableConnectTap.Rows[i].Cells[colId.Index];
            }
        }

        /// <summary>
        /// Drops the cached library and saves settings. It returns false only when the user agrees
        /// to save and SaveDocument fails.
        /// </summary>
        public override bool Closing() {
            assembly = null;
            Settings.Default.Save();
            return CheckModify();
        }

        /// <summary>
        /// Loads the document grid and builds the panel's menu, which here holds just the import
        /// item.
        /// </summary>
        public override void Init() {
            FillTableDoc();
            var miImportFromProcess = new ToolStripMenuItem("Импорт из процесса подсчёта марок");
            miImportFromProcess.Click += miImportFromProcess_Click;
            var miCheckStatusDoc = new ToolStripMenuItem("Обновить состояние документа");
            miCheckStatusDoc.Click += miCheckStatusDoc_Click;
            menuItems = new[] {
                miImportFromProcess
            };
            isModify = false;
        }

        private void miImportFromProcess_Click(object sender, EventArgs e) {
            // Import runs only on the document tab, only while mark adding is enabled, and only
            // while the database still reports the document as EDIT.
            if (!btnSpecAdd.Enabled || tabControlMain.SelectedIndex == 0 || !CheckStatusDoc()) {
                return;
            }
            var d = new DProcessMark();
            if (d.ShowDialog() == DialogResult.OK) {
                // The status is checked again after the dialog closes, because the document may
                // have left EDIT while the dialog was open.
                if (!CheckStatusDoc()) {
                    return;
                }
                Cursor = Cursors.WaitCursor;
                noUpdate = true;
                var msg = string.Empty;
                foreach (var i in d.GetSelectedRows()) {
                    var id = d.GetValue(i);
                    // Reads the mark codes of each selected counting process; a null or empty
                    // result row is skipped.
                    var data = (object[][]) DbFunc.GetObjects("select MarkCode from ProcessMarkSpec where BaseId=" + id, null);
                    foreach (var x in data) {
                        if (x == null || x.Length == 0) {
                            continue;
                        }
                        // A null cell becomes an empty string before trimming. AddMark then
                        // rejects it as an invalid code.
                        var code = (x[0]?.ToString() + string.Empty).Trim();
                        // AddMark returns null on success or an error text; each failure adds a
                        // line "code - error" to the log shown at the end.
                        var s = AddMark(code);
                        if (!string.IsNullOrEmpty(s)) {
                            msg += code + " - " + s + "\n";
                        }
                        isModify = true;
                    }
                }
                noUpdate = false;
                // Reloads the marks grid from the database once the loop is done, so it shows
                // every mark that was stored.
                FillTableSpec();
                Cursor = Cursors.Default;
                if (!string.IsNullOrEmpty(msg)) {
                    new DLog(msg).Show();
                }
            }
        }

        /// <summary>
        /// With noCloseDoc the list is refreshed only if it is the visible tab, so an open document
        /// stays open. Without it the panel goes back to the list first.
        /// </summary>
        public override void UpdatePanel(bool noCloseDoc = false) {
            if (noCloseDoc) {
                if (tabControlMain.SelectedIndex == 0) {
                    FillTableDoc();
                }
            } else {
                tabControlMain.SelectTab(0);
                FillTableDoc();
            }
        }

        /// <summary>
        /// The incoming criteria replace the current filter entirely. The date keys are then added
        /// back from the pickers inside FillTableDoc.
        /// </summary>
        public override void Find(Dictionary<EnumFilter, string> f) {
            tabControlMain.SelectTab(0);
            filter = f;
            FillTableDoc();
        }

        public override ToolStripItem[] GetMenu() {
            return menuItems;
        }

        /// <summary>
        /// This panel offers no control for barcode input.
        /// </summary>
        public override Control GetBarcodeControl() {
            return null;
        }

        /// <summary>
        /// Remembers the current row's id so it is selected again, and clears all criteria,
        /// including those set by Find.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e) {
            if (tableConnectTap.CurrentRow != null) {
                curId = int.Parse(tableConnectTap.CurrentRow.Cells[colId.Index].Value.ToString());
            }
            filter.Clear();
            FillTableDoc();
        }

        /// <summary>
        /// The numeric status text is parsed into the enum and its description is shown in the
        /// visible status column. The id cell is coloured orange for EDIT, green for
        /// ACCEPTED/CHECKED_OK, orange-red for the three error states and steel blue for any other
        /// status.
        /// </summary>
        private void tableXC_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            if (Enum.TryParse(tableConnectTap.Rows[e.RowIndex].Cells[colStatus.Index].Value.ToString(), out EnumStatusCrptDoc state)) {
                tableConnectTap.Rows[e.RowIndex].Cells[colStatusView.Index].Value =
                    UtilEnums<EnumStatusCrptDoc>.GetDescription(state.ToString());
            }
            switch (state) {
                case EnumStatusCrptDoc.EDIT:
                    tableConnectTap.Rows[e.RowIndex].Cells[colId.Index].Style.BackColor = Color.Orange;
                    break;
                case EnumStatusCrptDoc.ACCEPTED:
                case EnumStatusCrptDoc.CHECKED_OK:
                    tableConnectTap.Rows[e.RowIndex].Cells[colId.Index].Style.BackColor = Color.MediumSeaGreen;
                    break;
                case EnumStatusCrptDoc.CHECKED_NOT_OK:
                case EnumStatusCrptDoc.PROCESSING_ERROR:
                case EnumStatusCrptDoc.PARSE_ERROR:
                    tableConnectTap.Rows[e.RowIndex].Cells[colId.Index].Style.BackColor = Color.OrangeRed;
                    break;
                default:
                    tableConnectTap.Rows[e.RowIndex].Cells[colId.Index].Style.BackColor = Color.LightSteelBlue;
                    break;
            }
        }

        /// <summary>
        /// Creates the document through the dialog and DbFunc.SaveConnectTap; an id above 0 means
        /// success. The new document is then opened as editable on the second tab.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e) {
            var d = new DNewConnectTap();
            if (d.ShowDialog() == DialogResult.OK) {
                var id = DbFunc.SaveConnectTap(d.GetDate(), d.GetComment(), d.GetKpp(), d.GetFiasId());
                if (id > 0) {
                    curId = id;
                    dateTimeDoc.Value = d.GetDate();
                    tbComment.Text = d.GetComment();
                    richtbError.Text = string.Empty;
                    tbKpp.Text = d.GetKpp();
                    tbFiasId.Text = d.GetFiasId();
                    SetEditableDocSpec(true);
                    FillTableSpec();
                    FillTotalTTNSpec();
                    tabControlMain.SelectTab(1);
                    // Filling the fields above fires their TextChanged and ValueChanged handlers,
                    // which set isModify, so it is cleared after them.
                    isModify = false;
                } else {
                    Messages.Error(this, "Ошибка сохранения документа");
                }
            }
        }

        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e) {
            // Once the document tab shows a document with a KPP, the FIAS id field becomes
            // read-only. This runs after SetEditableDocSpec, because btnOpen_Click and
            // btnNew_Click call SelectTab last.
            if (tabControlMain.SelectedIndex == 1 && !string.IsNullOrEmpty(tbKpp.Text)) {
                tbFiasId.ReadOnly = true;
            }
        }

        /// <summary>
        /// Loads the header fields from the selected grid row, not from the database. Editing is
        /// allowed only when the row's status is EDIT. The marks and their count are then loaded,
        /// and the document tab is shown.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e) {
            if (tableConnectTap.CurrentRow == null) {
                return;
            }
            curId = int.Parse(tableConnectTap.CurrentRow.Cells[colId.Index].Value.ToString());
            curState = int.Parse(tableConnectTap.CurrentRow.Cells[colStatus.Index].Value.ToString());
            dateTimeDoc.Value = DateTime.Parse(tableConnectTap.CurrentRow.Cells[colDate.Index].Value.ToString() ?? string.Empty);
            tbKpp.Text = tableConnectTap.CurrentRow.Cells[colKpp.Index].Value.ToString() ?? string.Empty;
            tbFiasId.Text = tableConnectTap.CurrentRow.Cells[colFiasId.Index].Value.ToString() ?? string.Empty;
            tbComment.Text = tableConnectTap.CurrentRow.Cells[colComment.Index].Value.ToString() ?? string.Empty;
            richtbError.Text = tableConnectTap.CurrentRow.Cells[colError.Index].Value.ToString() ?? string.Empty;
            SetEditableDocSpec(curState == (int) EnumStatusCrptDoc.EDIT);
            FillTableSpec();
            FillTotalTTNSpec();
            tabControlMain.SelectTab(1);
            // Cleared last for the same reason as in btnNew_Click: setting the fields raised the
            // change handlers.
            isModify = false;
        }

        /// <summary>
        /// The third column is the expiry date, computed as the document date plus ExpDay days; a
        /// document dated the 10th with ExpDay 16 shows the 26th.
        /// </summary>
        private void FillTableSpec() {
            var sql = "select s.Mark, s.ExpDay, dateadd(dd, s.ExpDay, c.DocDate) from ConnectTap c, ConnectTapSpec s where c.id=s.BaseId and s.BaseId=" + curId;
            var sortedColumn = tableConnectTapSpec.SortedColumn;
            var sortOrder = tableConnectTapSpec.SortOrder;
            noUpdate = true;
            DbFunc.GetTable(tableConnectTapSpec, sql, null);
            noUpdate = false;
            if (sortedColumn != null && sortOrder != System.Windows.Forms.SortOrder.None) {
                tableConnectTapSpec.Sort(sortedColumn, sortOrder == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
            }
        }

        /// <summary>
        /// Writes the date, comment and FIAS id back to the ConnectTap row. DbFunc.ExecuteNonQuery
        /// returning -2 is treated as failure and leaves isModify set.
        /// </summary>
        private bool SaveDocument() {
            var sql = "update ConnectTap set DocDate=@date, Comment=@Comment, FiasId=@FiasId where id=" + curId;
            var pList = new[] {
                new SqlParameter("@date", dateTimeDoc.Value),
                new SqlParameter("@Comment", tbComment.Text),
                new SqlParameter("@FiasId", tbFiasId.Text)
            };
            var n = DbFunc.ExecuteNonQuery(sql, pList);
            if (n == -2) {
                Messages.Error(this, Resources.ErrorRunScript);
                return false;
            }
            isModify = false;
            return true;
        }

        /// <summary>
        /// Asks only when there are unsaved changes. Answering No discards the flag, and the result
        /// is false only when the user chose to save and the save failed.
        /// </summary>
        private bool CheckModify() {
            if (isModify) {
                if (Messages.Question(this, "Сохранить документ?") == DialogResult.Yes) {
                    if (!SaveDocument()) {
                        return false;
                    }
                }
                isModify = false;
            }
            return true;
        }

        /// <summary>
        /// Goes back to the list only when CheckModify allows it, so a failed save keeps the
        /// document open.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) {
            if (CheckModify()) {
                tabControlMain.SelectTab(0);
                FillTableDoc();
            }
        }

        private void tabControlSpecMore_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void FillTotalTTNSpec() {
            tbTotalPositionCount.Text = tableConnectTapSpec.RowCount.ToString();
        }

        /// <summary>
        /// Owner-draw for the status filter: a 20x20 square in the entry's colour, with its name
        /// drawn 20 pixels to the right. A negative index has nothing to draw.
        /// </summary>
        private void cbStatusTTN_DrawItem(object sender, DrawItemEventArgs e) {
            if (e.Index < 0) {
                return;
            }
            var g = e.Graphics;
            var r = e.Bounds;
            var item = (ColorTTNStatus) cbStatusTTN.Items[e.Index];
            var font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            var brush = new SolidBrush(item.Color);
            g.DrawString(item.ItemName, font, Brushes.Black, r.X + 20, r.Top);
            g.FillRectangle(brush, r.X, r.Y, 20, 20);
        }

        private void cbStatusTTN_SelectedIndexChanged(object sender, EventArgs e) {
            FillTableDoc();
        }

        /// <summary>
        /// With no selected rows it deletes the current row; otherwise it deletes every selected
        /// row. A document not in EDIT status needs the password from Requisites.Pass, and a cancel
        /// or a wrong password stops at once.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e) {
            if (tableConnectTap.SelectedRows.Count == 0 && tableConnectTap.CurrentRow == null) {
                return;
            }
            if (Messages.Question(this, "Удалить выделенные документы?") == DialogResult.No) {
                return;
            }
            var hasUnsend = false;
            if (tableConnectTap.SelectedRows.Count == 0 && tableConnectTap.CurrentRow != null) {
                if (!tableConnectTap.CurrentRow.Cells[colStatus.Index].Value.ToString().Equals(((int) EnumStatusCrptDoc.EDIT).ToString())) {
                    var d = new InputDialog("Введите пароль", true);
                    if (d.ShowDialog() == DialogResult.OK) {
                        if (!d.GetPassword().Equals(Requisites.Pass)) {
                            return;
                        }
                    } else {
                        return;
                    }
                }
                DbFunc.ExecuteNonQuery("delete from ConnectTap where id=" + tableConnectTap.CurrentRow.Cells[colId.Index].Value, null);
            } else {
                // In the multi-row path the password is asked at most once. After the first
                // correct entry, hasUnsend is true and later non-EDIT rows are deleted without
                // asking. Rows already deleted before a refusal stay deleted.
                foreach (DataGridViewRow row in tableConnectTap.SelectedRows) {
                    if (!hasUnsend) {
                        if (!row.Cells[colStatus.Index].Value.ToString().Equals(((int) EnumStatusCrptDoc.EDIT).ToString())) {
                            var d = new InputDialog("Введите пароль", true);
                            if (d.ShowDialog() == DialogResult.OK) {
                                if (!d.GetPassword().Equals(Requisites.Pass)) {
                                    return;
                                }
                                hasUnsend = true;
                            } else {
                                return;
                            }
                        }
                    }
                    DbFunc.ExecuteNonQuery("delete from ConnectTap where id=" + row.Cells[colId.Index].Value, null);
                }
            }
            FillTableDoc();
        }

        /// <summary>
        /// Marks the current marks row with Requisites.ColorSelectedRow and resets any row that
        /// still carries that colour, so only one row is highlighted.
        /// </summary>
        private void tableSpec_SelectionChanged(object sender, EventArgs e) {
            if (tableConnectTapSpec.CurrentRow != null) {
                foreach (DataGridViewRow tmpRow in tableConnectTapSpec.Rows) {
                    if (tmpRow.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow)) {
                        tmpRow.DefaultCellStyle.BackColor = Color.Empty;
                    }
                }
                tableConnectTapSpec.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            }
        }

        private void btnSave_Click(object sender, EventArgs e) {
            SaveDocument();
        }

        private void dateTimeDoc_ValueChanged(object sender, EventArgs e) {
            isModify = true;
        }

        /// <summary>
        /// Turns editing of the header and the marks on or off. colSpecExpDay's ReadOnly controls
        /// whether shelf-life days can be edited in the grid.
        /// </summary>
        private void SetEditableDocSpec(bool status) {
            btnSpecAdd.Enabled = status;
            btnSpecDel.Enabled = status;
            btnSave.Enabled = status;
            dateTimeDoc.Enabled = status;
            tbKpp.ReadOnly = !status;
            tbFiasId.ReadOnly = !status;
            tbComment.ReadOnly = !status;
            colSpecExpDay.ReadOnly = !status;
        }

        /// <summary>
        /// Reads the status from the database rather than curState, so a document sent in the
        /// meantime is caught. On failure it also switches the editing controls off.
        /// </summary>
        private bool CheckStatusDoc() {
            if (DbFunc.GetObject("select 1 from ConnectTap where [Status]=" + ((int) EnumStatusCrptDoc.EDIT) + " and id=" + curId, null) == null) {
                SetEditableDocSpec(false);
                Messages.Warning(this, "Документ запрещён для редактирования");
                return false;
            }
            return true;
        }

        private void tbComment_TextChanged(object sender, EventArgs e) {
            isModify = true;
        }

        /// <summary>
        /// Keeps reopening the mark dialog while its "keep open" option is ticked. Each pass checks
        /// the status again, deletes the mark from the database, removes its grid row, and clears
        /// the dialog's code.
        /// </summary>
        private void btnSpecDel_Click(object sender, EventArgs e) {
            var d = new DNewMark(true, true, " для удаления");
            var b = true;
            while (b && d.ShowDialog() == DialogResult.OK) {
                if (!CheckStatusDoc()) {
                    return;
                }
                b = d.GetNoCloseChecked();
                var code = d.GetMarkCode();
                // A mark not in this document only raises a warning, and the loop goes on.
                if (MarkContains(code) != null) {
                    var sql = "delete from ConnectTapSpec where Mark=@Mark and BaseId=" + curId;
                    var pList = new[] {
                        new SqlParameter("@Mark", code)
                    };
                    if (DbFunc.ExecuteNonQuery(sql, pList) == -2) {
                        Messages.Error(this, Resources.ErrorRunScript);
                    } else {
                        var i = UtilsDataGrid.IndexOf(tableConnectTapSpec, colSpecBarcode.Index, code);
                        if (i != -1) {
                            tableConnectTapSpec.Rows.RemoveAt(i);
                        }
                    }
                } else {
                    Messages.Warning(this, "Марка не найдена в документе");
                }
                d.ClearCode();
            }
        }

        /// <summary>
        /// Same dialog loop as deletion. Each scanned code goes through AddMark, and an error text
        /// is shown together with the code.
        /// </summary>
        private void btnSpecAdd_Click(object sender, EventArgs e) {
            var d = new DNewMark(true, true);
            var b = true;
            while (b && d.ShowDialog() == DialogResult.OK) {
                if (!CheckStatusDoc()) {
                    return;
                }
                b = d.GetNoCloseChecked();
                var code = d.GetMarkCode();
                var error = AddMark(code);
                if (!string.IsNullOrEmpty(error)) {
                    Messages.Warning(this, code + " " + error);
                }
                d.ClearCode();
            }
        }

        /// <summary>
        /// Returns a non-null object when the mark already exists in the current document, and null
        /// otherwise.
        /// </summary>
        private object MarkContains(string code) {
            var sql = "select 1 from ConnectTapSpec where BaseId=" + curId + " and Mark=@mark";
            var pList = new[] {
                new SqlParameter("@mark", code)
            };
            return DbFunc.GetObject(sql, pList);
        }

        /// <summary>
        /// Returns null on success or the error text. A code that is blank or shorter than 14
        /// characters is rejected, so a 13-character code never reaches the database.
        /// </summary>
        private string AddMark(string code) {
            if (string.IsNullOrWhiteSpace(code) || code.Length < 14) {
                return "Неверный код марки";
            }
            if (MarkContains(code) == null) {
                // A new mark always starts with 16 days of shelf life, the same value put into the
                // grid row below.
                var sql = "insert into ConnectTapSpec(BaseId, Mark, ExpDay) values(" + curId + ", @mark, 16)";
                var pList = new[] {
                    new SqlParameter("@mark", code)
                };
                if (DbFunc.ExecuteNonQuery(sql, pList) == -2) {
                    return Resources.ErrorRunScript;
                }
                var ri = tableConnectTapSpec.Rows.Add(code, 16);
                tableConnectTapSpec.CurrentCell = tableConnectTapSpec.Rows[ri].Cells[colSpecBarcode.Index];
                // The new row has only the code and the days, so UpdateSpecRow fetches the
                // computed expiry date from the database.
                UpdateSpecRow(ri);
                return null;
            }
            // For a duplicate, the existing row becomes current so the user can see it, and a
            // message is returned instead of inserting.
            var info = UtilsDataGrid.IndexOf(tableConnectTapSpec, colSpecBarcode.Index, code);
            if (info != -1) {
                tableConnectTapSpec.CurrentCell = tableConnectTapSpec.Rows[info].Cells[colSpecBarcode.Index];
            }
            return "Марка имеется в документе";
        }

        /// <summary>
        /// Runs the FillTableSpec query narrowed to one mark and refreshes that grid row with it,
        /// including the recomputed expiry date.
        /// </summary>
        private void UpdateSpecRow(int i) {
            var sql = "select s.Mark, s.ExpDay, dateadd(dd, s.ExpDay, c.DocDate) from ConnectTap c, ConnectTapSpec s where c.id=s.BaseId and s.BaseId=" + curId + " and Mark=@mark";
            var pList = new[] {
                new SqlParameter("@mark", tableConnectTapSpec.Rows[i].Cells[colSpecBarcode.Index].Value.ToString())
            };
            DbFunc.UpdateTableRow(tableConnectTapSpec.Rows[i], sql, pList);
        }

        private void tableVivod_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            btnOpen_Click(sender, e);
        }

        /// <summary>
        /// Shelf-life days must be a positive integer. Input such as "0" or "abc" cancels the edit
        /// and shows an error.
        /// </summary>
        private void tableVivodSpec_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            if (e.RowIndex == -1) {
                return;
            }
            if (e.ColumnIndex == colSpecExpDay.Index) {
                if (!int.TryParse(e.FormattedValue.ToString(), out int n) || n <= 0) {
                    e.Cancel = true;
                    Messages.Error(this, Resources.NoCorrectEnter);
                }
            }
        }

        /// <summary>
        /// Writes the new days to the database, then refreshes the row so its expiry date follows;
        /// changing 16 to 20 moves the expiry 4 days later.
        /// </summary>
        private void tableVivodSpec_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex == -1) {
                return;
            }
            if (e.ColumnIndex == colSpecExpDay.Index) {
                if (int.TryParse(tableConnectTapSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out int d)) {
                    var sql = "update ConnectTapSpec set ExpDay=" + d + " where Mark=@mark and BaseId=" + curId;
                    var pList = new[] {
                        new SqlParameter("@mark", tableConnectTapSpec.Rows[e.RowIndex].Cells[colSpecBarcode.Index].Value.ToString())
                    };
                    if (DbFunc.ExecuteNonQuery(sql, pList) == -2) {
                        Messages.Error(this, Resources.ErrorRunScript);
                    }
                }
                UpdateSpecRow(e.RowIndex);
            }
        }

        /// <summary>
        /// Loads the helper library once and caches its instance and type for all later reflective
        /// calls. The file check uses a relative name, which resolves against the process's current
        /// directory.
        /// </summary>
        private bool CheckAssembly() {
            if (assembly != null) {
                return true;
            }
            if (!File.Exists("libCRPT.dll")) {
                Messages.Warning(this, "не найден файл libCRPT.dll");
                return false;
            }
            assembly = Assembly.Load("libCRPT");
            instance = assembly.CreateInstance("libCRPT.MarkirovkaHelper");
            type = assembly.GetType("libCRPT.MarkirovkaHelper");
            if (instance == null || type == null) {
                Messages.Error(this, "Ошибка получения Instance или Type внешней библиотеки");
                return false;
            }
            // The address of Chestny ZNAK comes from the appSetting CrptUrl (on this machine, the stand-in stubs/Crpt).
            var crptUrl = System.Configuration.ConfigurationManager.AppSettings["CrptUrl"];
            if (!string.IsNullOrEmpty(crptUrl)) {
                // When the setting is present, it overwrites the library's static UrlMark field. A
                // trailing slash is trimmed first, so "…/" and "…" give the same value.
                assembly.GetType("libCRPT.MarkUrl")?.GetField("UrlMark")?.SetValue(null, crptUrl.TrimEnd('/'));
            }
            return true;
        }

        /// <summary>
        /// Only a document in SENDED or IN_PROGRESS status has an identity to query; for any other
        /// status, or an unknown id, the lookup is null.
        /// </summary>
        private void miCheckStatusDoc_Click(object sender, EventArgs e) {
            if (tableConnectTap.CurrentRow == null) {
                return;
            }
            var identity = DbFunc.GetObject("select [Identity] from ConnectTap where Status in (" + ((int) EnumStatusCrptDoc.SENDED) + "," + ((int) EnumStatusCrptDoc.IN_PROGRESS) + ") and id=" + tableConnectTap.CurrentRow.Cells[colId.Index].Value, null);
            if (identity == null) {
                Messages.Error(this, "Неверный статус документа");
                return;
            }
            if (!CheckAssembly() || !CheckAuth()) {
                return;
            }
            var m = type.GetMethod("CheckStatusDocument");
            if (m == null) {
                Messages.Error(this, "Ошибка получения метода CheckStatusDocument");
                return;
            }
            // The helper is called with the stored token and the identity. A ResultFunc with
            // Result true carries a JResponse in Obj.
            var result = m.Invoke(instance, new object[] {
                Requisites.Utm.CrptToken, identity.ToString()
            });
            if (result != null && result.GetType() == typeof(ResultFunc)) {
                var res = (ResultFunc) result;
                if (res.Result) {
                    var r = (JResponse) res.Obj;
                    // The download description is cut to its first 2000 characters before it is
                    // stored in the Error column.
                    if (!string.IsNullOrEmpty(r.downloadDesc) && r.downloadDesc.Length > 2000) {
                        r.downloadDesc = r.downloadDesc.Substring(0, 2000);
                    }
                    // The status returned by the service replaces the stored one as its integer
                    // value. The document grid is then reloaded so the new colour and description
                    // show.
                    var updSql = "update ConnectTap set Error=@error, [Status]=" + ((int) r.status) + " where id=" + tableConnectTap.CurrentRow.Cells[colId.Index].Value;
                    var updList = new[] {
                        new SqlParameter("@error", r.downloadDesc ?? string.Empty)
                    };
                    DbFunc.ExecuteNonQuery(updSql, updList);
                    FillTableDoc();
                    Messages.Information(this, "Состояние документа обновлено");
                } else {
                    Messages.Error(this, res.Mess);
                }
            }
        }

        /// <summary>
        /// Checks that the current document can be sent, asks for confirmation, and runs SendDoc
        /// under a wait cursor.
        /// </summary>
        private void BtnSend_Click(object sender, EventArgs e) {
            if (tableConnectTap.CurrentRow == null) {
                return;
            }
            var id = int.Parse(tableConnectTap.CurrentRow.Cells[colId.Index].Value.ToString());
            // The status is re-read from the database, so only a document still being edited is sent, and only once.
            if (DbFunc.GetObject("select 1 from ConnectTap where [Status]=" + ((int) EnumStatusCrptDoc.EDIT) + " and id=" + id, null) == null) {
                Messages.Warning(this, "Отправить можно только редактируемый документ");
                return;
            }
            // An empty document is refused before any call to the external library is made.
            if (DbFunc.GetObject("select count(1) from ConnectTapSpec where BaseId=" + id, null) is int n && n == 0) {
                Messages.Warning(this, "В документе нет марок");
                return;
            }
            if (Messages.Question(this, "Подписать и отправить документ в Честный знак?") == DialogResult.No) {
                return;
            }
            Cursor = Cursors.WaitCursor;
            var res = SendDoc(id);
            Cursor = Cursors.Default;
            // A null result means the library or the sign-in already showed its own message.
            if (res == null) {
                return;
            }
            if (res.Result) {
                // Setting curId makes the reloaded list select the document that was just sent.
                curId = id;
                FillTableDoc();
                Messages.Information(this, "Документ отправлен");
            } else {
                Messages.Error(this, "Документ не отправлен\n" + res.Mess);
            }
        }

        /// <summary>
        /// Signs in, creates the CONNECT_TAP document in Chestny ZNAK from the ConnectTap row and its marks, and keeps
        /// the id it gets in [Identity] with the status SENDED; miCheckStatusDoc_Click later reads its state. Null when
        /// the library or the sign-in failed (the message is already shown).
        /// </summary>
        private ResultFunc SendDoc(int id) {
            if (!CheckAssembly() || !CheckAuth()) {
                return null;
            }
            var m = type.GetMethod("SendDocConnectTap");
            if (m == null) {
                return new ResultFunc("Ошибка получения метода SendDocConnectTap");
            }
            var pList = new[] {
                new SqlParameter("@id", id)
            };
            // The header row supplies date, KPP and FIAS id in that order. Each mark row supplies
            // the code and its computed expiry date.
            var doc = DbFunc.GetObjects("select DocDate, Kpp, FiasId from ConnectTap where id=@id", pList);
            var marks = DbFunc.GetObjects("select s.Mark, dateadd(dd, s.ExpDay, c.DocDate) from ConnectTap c, ConnectTapSpec s where c.id=s.BaseId and s.BaseId=@id", pList);
            // An empty marks array still passes this check; only a failed query (null) stops the
            // send.
            if (doc == null || doc.Length == 0 || marks == null) {
                return new ResultFunc(Resources.ErrorRunScript);
            }
            // The document body: the place of the tap (KPP or the FIAS id of its address), the connection date and each
            // keg's mark with its expiry date (connection date plus ExpDay).
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(new {
                kpp = doc[0][1] as string,
                fiasId = doc[0][2] as string,
                connectDate = ((DateTime) doc[0][0]).ToString("yyyy-MM-dd"),
                codes = Array.ConvertAll(marks, x => new {
                    cis = x[0].ToString(),
                    expirationDate = ((DateTime) x[1]).ToString("yyyy-MM-dd")
                })
            });
            // The arguments go in the order the helper method takes them: the JSON body, then the
            // token.
            var result = m.Invoke(instance, new object[] {
                json, Requisites.Utm.CrptToken
            }) as ResultFunc;
            if (result == null || !result.Result) {
                return result ?? new ResultFunc("Ошибка вызова SendDocConnectTap");
            }
            var updSql = "update ConnectTap set [Identity]=@identity, Error='', [Status]=" + ((int) EnumStatusCrptDoc.SENDED) + " where id=@id";
            var updList = new[] {
                new SqlParameter("@identity", (result.Obj + string.Empty).Trim().Trim('"')),
                new SqlParameter("@id", id)
            };
            // The send counts as successful only if the update of the local row also succeeds.
            return DbFunc.ExecuteNonQuery(updSql, updList) == -2 ? new ResultFunc(Resources.ErrorRunScript) : result;
        }

        /// <summary>
        /// Gets a new token when none is held or the current one is more than 10 hours old; a token
        /// taken at 08:00 is renewed on the first call after 18:00.
        /// </summary>
        private bool CheckAuth() {
            if (string.IsNullOrEmpty(Requisites.Utm.CrptToken) || Requisites.Utm.CrptTokenStart.AddHours(10) < DateTime.Now) {
                var ma = type.GetMethod("CheckConnectAndAuth");
                if (ma == null) {
                    Messages.Error(this, "Ошибка получения метода CheckConnectAndAuth");
                    return false;
                }
                var r = ma.Invoke(instance, null);
                if (r != null && r.GetType() == typeof(ResultFunc)) {
                    var result = (ResultFunc) r;
                    if (result.Result) {
                        // The new token is kept both in the Utms row and in Requisites.Utm in
                        // memory, with its start time, so later calls reuse it.
                        var sql = "update Utms set CrptToken=@token, CrptTokenStart=getdate() where Id=" + Requisites.UtmId;
                        var pList = new[] {
                            new SqlParameter("@Token", result.Obj)
                        };
                        DbFunc.ExecuteNonQuery(sql, pList);
                        Requisites.Utm.CrptToken = result.Obj.ToString();
                        Requisites.Utm.CrptTokenStart = DateTime.Now;
                    } else {
                        Messages.Error(this, result.Mess);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Clicking a cell in the error button column opens the stored error text in a log dialog.
        /// </summary>
        private void tableVivod_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex == -1) {
                return;
            }
            if (e.ColumnIndex == colError.Index) {
                new DLog(tableConnectTap.Rows[e.RowIndex].Cells[colError.Index].Value.ToString()).ShowDialog();
            }
        }

        private void tbKpp_TextChanged(object sender, EventArgs e) {
            isModify = true;
        }

        private void tbFiasId_TextChanged(object sender, EventArgs e) {
            isModify = true;
        }

        /// <summary>
        /// Prints the current mark with the CrptMark report template, passing the mark code as the
        /// report parameter "mark".
        /// </summary>
        private void btnPrintMark_Click(object sender, EventArgs e) {
            if (tableConnectTapSpec.CurrentRow == null) {
                return;
            }
            var k = new ReportFR("reports/CrptMark.frx", string.Empty, 0);
            k.SetParameter("mark", tableConnectTapSpec.CurrentRow.Cells[colSpecBarcode.Index].Value);
            var res = k.Show();
            if (!res.Result) {
                Messages.Error(this, "Ошибка формирования отчёта\n" + res.Mess);
            }
        }
    }
}
