/*
 * Manages documents that move alcohol stock between register 1 and register 2, the sales floor,
 * stored as TransferToFromShop headers with TransferToFromShopSpec positions and
 * TransferToFromShopMark codes. The panel has two tabs with hidden headers. Tab 0 lists documents
 * through FillTableReps, filtered by status, type and dates. Tab 1 edits the one document held in
 * currentAct, whose Id and Type shape nearly every query. Position and mark edits are written to
 * the database as they happen, while Save writes only the header, so isModify tracks header edits
 * alone. The notUpdateTiket flag mutes reloads while grids are filled from code, and sending wraps
 * the document in a Documents envelope for QueryToUtm.SendTransfer.
 */
using EGAIS.Dialog;
using libMain;
using libMain.Database;
using libMain.QueriesToUtm;
using libMain.WorkThreads;
using talveRia;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EGAIS.Panels {
    /// <summary>
    /// A tab panel hosted by the main form, which calls the overrides below: Init once the panel is
    /// set up, GetMenu for its context menu, Find and UpdatePanel to reload, and Closing before the
    /// tab is removed.
    /// </summary>
    public class PanelTransferToFromShop : MainPanelClass {

        /// <summary>
        /// Set by the header text, date and type change handlers and by the bulk mark imports.
        /// Cleared by a successful Save and after a document is opened or created. CheckModify
        /// reads it to decide whether to ask about saving.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// Reentrancy guard. While true, FillTableReps returns at once and
        /// tableActs_SelectionChanged only clears the ticket grid. It is raised around each
        /// programmatic change of the list selection so that the change does not trigger a reload
        /// or a ticket query part-way through.
        /// </summary>
        private bool notUpdateTiket;
        /// <summary>
        /// Built by Init and handed out unchanged by GetMenu, so it stays null until Init has run.
        /// </summary>
        private ToolStripItem[] menuItems;
        /// <summary>
        /// True only between CellBeginEdit and CellEndEdit. CellValidating checks for a duplicate
        /// Form2 only while it is set, so moving off a cell without editing it skips that check.
        /// </summary>
        private bool isEdit;
        /// <summary>
        /// Alc codes for which a product query has already been sent to the UTM from this panel.
        /// AddMark checks it so that an unknown product is queried only once. Later marks of the
        /// same code are still added, with only the alc code known.
        /// </summary>
        private List<string> queryAlcCodes = new List<string>();
        private IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnNew;
        private Button btnOpen;
        private Button btnRefresh;
        private Button btnSend;
        /// <summary>
        /// Its tab headers are shrunk to nothing in the constructor, so the only way to switch
        /// between the list (index 0) and the editor (index 1) is a SelectTab call in code.
        /// </summary>
        private HackedTabControl tabControlMain;
        private TabPage tabPageDocs;
        private TabPage tabPageActSpec;
        private FlowLayoutPanel flowLayoutPanel2;
        private Button btnSave;
        private Button btnClose;
        private Panel panel2;
        private TextBox tbNote;
        private DateTimePicker dateTimeRep;
        private Label label1;
        private TextBox tbNumber;
        private Label label3;
        private Label label2;
        private Button btnDelAct;
        private SplitContainer splitContainer2;
        private TabControl tabControl2;
        private TabPage tabPageTikets;
        private Utils.GfDataGridView tableTransfer;
        private Utils.GfDataGridView tableTransferTikets;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel5;
        private ComboBox cbStatusTTN;
        private ComboBox cbDocType;
        private Label label24;
        private DateTimePicker dateTimeFrom;
        private Label label25;
        private DateTimePicker dateTimeTo;
        private RichTextBox richTbDescription;
        private Label label5;
        private Label label9;
        private ComboBox cbType;
        private Utils.GfDataGridView tableTransferSpec;
        private DataGridViewTextBoxColumn colRepIdentity;
        private DataGridViewTextBoxColumn colRepNumber;
        private DataGridViewTextBoxColumn colRepDate;
        private DataGridViewTextBoxColumn colRepNote;
        /// <summary>
        /// A hidden column that holds the raw document type: 0 for transfers into the sales floor,
        /// 1 for transfers out of it. The visible colRepType text is derived from it in
        /// tableActs_RowsAdded.
        /// </summary>
        private DataGridViewTextBoxColumn colRepTypeId;
        private DataGridViewTextBoxColumn colRepType;
        private DataGridViewTextBoxColumn colRegId;
        /// <summary>
        /// A hidden column that holds the numeric EnumStatusDocument value. The string "0" is
        /// compared against it throughout the file to tell whether a document is still editable and
        /// unsent.
        /// </summary>
        private DataGridViewTextBoxColumn colRepStatus;
        private DataGridViewTextBoxColumn colRepStatusView;
        private DataGridViewTextBoxColumn colRepTransportId;
        private DataGridViewButtonColumn colRepFName;
        private DataGridViewTextBoxColumn colRepBaseTTNId;
        private DataGridViewTextBoxColumn colRepBaseTTN;
        private DataGridViewTextBoxColumn colTiketsId;
        private DataGridViewTextBoxColumn colTiketsIdentity;
        private DataGridViewTextBoxColumn colTiketsDate;
        private DataGridViewTextBoxColumn colTiketsDocId;
        private DataGridViewTextBoxColumn colTiketsTransportId;
        private DataGridViewTextBoxColumn colTiketsRegId;
        private DataGridViewTextBoxColumn colTiketsDocType;
        private DataGridViewCheckBoxColumn colTiketsResultConclusion;
        private DataGridViewButtonColumn colTiketsComment;
        private DataGridViewTextBoxColumn colTiketsOperName;
        private DataGridViewButtonColumn colTicketFName;
        private SplitContainer splitContainerTables;
        /// <summary>
        /// Lists the mark codes of the current position only. tableActSpec_SelectionChanged reloads
        /// it through FillTableMarkCode each time the current position changes.
        /// </summary>
        private DataGridView tableMarks;
        private DataGridViewTextBoxColumn colMarkCode;
        private FlowLayoutPanel flowLayoutPanel4;
        private Button btnAddMark;
        private Button btnDelMark;
        private DataGridViewTextBoxColumn colSpecIdentity;
        private DataGridViewTextBoxColumn colSpecAlcCode;
        private DataGridViewTextBoxColumn colSpecName;
        private DataGridViewTextBoxColumn colSpecQuantity;
        private DataGridViewTextBoxColumn colSpecForm2;
        private DataGridViewButtonColumn colSpecForm2Choise;
        private DataGridViewTextBoxColumn colSpecRest;
        private DataGridViewTextBoxColumn colSpecShipperId;
        private DataGridViewTextBoxColumn colSpecShipper;
        private DataGridViewTextBoxColumn colSpecCapacity;
        private DataGridViewTextBoxColumn colSpecBottlingDate;
        private DataGridViewTextBoxColumn colSpecProductVCode;
        private DataGridViewTextBoxColumn colSpecTtnDate;
        private FlowLayoutPanel panelButtonsAddDel;
        private Button btnAdd;
        private Button btnDel;

        /// <summary>
        /// Chains to the parameterless constructor first, then replaces the filter. The new filter,
        /// for example a ById entry naming one document, takes effect at the next FillTableReps,
        /// normally the one run by Init.
        /// </summary>
        public PanelTransferToFromShop(Dictionary<EnumFilter, string> f) : this() => filter = f;

        /// <summary>
        /// The document being edited or last selected. tableActs_SelectionChanged overwrites its Id
        /// and Type whenever the list selection moves, so it follows the list even when tab 0 is
        /// shown. An Id of 0 means no document, and SelectRowInTable then does nothing.
        /// </summary>
        private talveRia.MoreClass.DocIdNumberType currentAct = new talveRia.MoreClass.DocIdNumberType();
        /// <summary>
        /// Extra list filters from the constructor or Find. FillTableReps rebuilds the date keys
        /// from the pickers on every call. Other keys, such as ById, stay until Find supplies a new
        /// dictionary.
        /// </summary>
        private Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();
        /// <summary>
        /// Kept as a field because tableActs_SelectionChanged enables it only for a type 0 document
        /// whose status is OperationAccepted.
        /// </summary>
        private readonly ToolStripMenuItem miFromShop = new ToolStripMenuItem("Вернуть на регистр 1");
        /// <summary>
        /// Kept as a field so SetStatusControl can enable it for editable type 0 documents and
        /// btnClose_Click can disable it again.
        /// </summary>
        private readonly ToolStripMenuItem miFillPassiveRest = new ToolStripMenuItem("Заполнить отрицательными остатками регистра2");

        public PanelTransferToFromShop () {
            InitializeComponent ();
            // A 0×1 item size, together with the fixed-size flat-button style, makes the tab strip
            // invisible.
            tabControlMain.ItemSize = new Size(0, 1);
            // The order of these entries is significant: FillTableReps reads SelectedIndex as 0
            // for all, 1 for accepted, 2 for rejected, 3 for still being edited and 4 for waiting
            // for confirmation. The colours match those painted in tableActs_RowsAdded.
            cbStatusTTN.Items.AddRange(new[] {
                new talveRia.MoreClass.ColorTTNStatus (Color.White, "Все"),
                new talveRia.MoreClass.ColorTTNStatus (Color.MediumSeaGreen, "Проведённые"),
                new talveRia.MoreClass.ColorTTNStatus (Color.OrangeRed, "Отклонённые"),
                new talveRia.MoreClass.ColorTTNStatus (Color.Orange, "Редактируется"),
                new talveRia.MoreClass.ColorTTNStatus (Color.LightSteelBlue, "Ожидает подтверждение")
            });
            // Setting SelectedIndex raises the combo boxes' change handlers, which call
            // FillTableReps. The flag makes those calls return at once, so the first load happens
            // in Init.
            notUpdateTiket = true;
            cbStatusTTN.SelectedIndex = 0;
            cbDocType.SelectedIndex = 0;
            notUpdateTiket = false;

            // Restores the date filter that FillTableReps saved in the settings, where
            // DateTime.MinValue means no filter. The empty catch swallows any failure, such as a
            // stored date outside the picker's allowed range, and leaves that picker as it was.
            try {
                if (Properties.Settings.Default.FilterStartDateTran != DateTime.MinValue) {
                    dateTimeFrom.Value = Properties.Settings.Default.FilterStartDateTran;
                    dateTimeFrom.Checked = true;
                }
                if (Properties.Settings.Default.FilterEndDateTran != DateTime.MinValue) {
                    dateTimeTo.Value = Properties.Settings.Default.FilterEndDateTran;
                    dateTimeTo.Checked = true;
                }
            } catch { }
        }

        public override EnumTabType GetTabType() => EnumTabType.Transfer;

        /// <summary>
        /// Returns -1 when no list row is current. Otherwise it parses the Id cell, which throws if
        /// the cell is not numeric.
        /// </summary>
        public override int GetDocId() => tableTransfer.CurrentRow == null ? -1 : int.Parse(tableTransfer.CurrentRow.Cells[colRepIdentity.Index].Value.ToString());

        /// <summary>
        /// Rebuilds the document list from the database for this UTM, applying the status, type,
        /// date and filter-dictionary conditions. It keeps the user's column sort and the current
        /// document selection, then refreshes the ticket grid for whichever row ends up current.
        /// </summary>
        private void FillTableReps() {
            if (notUpdateTiket) return;
            // The selected columns must match the grid's 13 columns in order. The two ''
            // placeholders fill colRepType and colRepStatusView, which tableActs_RowsAdded then
            // writes. The last column shows the base waybill number, or the raw BaseWB id when no
            // WayBill row matches.
            string qwe = "select a.id, " +
                         "a.Number, " +
                         "a.Date, " +
                         "a.Note, " +
                         "a.Type, " +
                         "'', " +
                         "a.regid, " +
                         "a.Status, " +
                         "'', " +
                         "a.TransportId, " +
                         "a.FName, " +
                         "a.BaseWB, " +
                         "coalesce(w.Number, convert(nvarchar, a.basewb)) " +
                         "from TransferToFromShop a " +
                         "left join WayBill w ON a.BaseWB=w.id " +
                         "where a.UtmId=" + Requisites.UtmId;
            string whereStatus = null;
            // Maps the status combo index to a status condition; index 0 adds none. For example,
            // index 2 keeps documents whose status is either ResultRejected or OperationReject.
            switch (cbStatusTTN.SelectedIndex) {
                case 1:
                    whereStatus = " and a.status=" + (int)EnumStatusDocument.OperationAccepted;
                    break;
                case 2:
                    whereStatus = " and (a.status=" + (int)EnumStatusDocument.ResultRejected + " or a.status=" + (int)EnumStatusDocument.OperationReject + ")";
                    break;

                case 3:
                    whereStatus = " and a.Status=" + (int)EnumStatusDocument.NoStatus;
                    break;

                case 4:
                    whereStatus = " and (a.status=" + (int)EnumStatusDocument.Sended + " or a.status=" + (int)EnumStatusDocument.ResultAccepted + ")";
                    break;
            }
            if (!string.IsNullOrEmpty(whereStatus)) qwe += whereStatus;

            // Sorting is captured before the grid is refilled and reapplied afterwards, so the
            // user's chosen sort survives a reload.
            var col = tableTransfer.SortedColumn;
            var sort = tableTransfer.SortOrder;
            // Combo index 1 selects Type 0 (into the sales floor) and index 2 selects Type 1 (out
            // of it). Index 0 adds no condition.
            if (cbDocType.SelectedIndex > 0) qwe += " and a.Type=" + (cbDocType.SelectedIndex - 1);

            List<SqlParameter> parameters = new List<SqlParameter>();

            // The saved dates are reset first and written back only for checked pickers, so
            // unchecking a picker also clears its saved value. Closing persists these settings.
            Properties.Settings.Default.FilterStartDateTran = DateTime.MinValue;
            Properties.Settings.Default.FilterEndDateTran = DateTime.MinValue;
            // The old key is removed before Add because Dictionary.Add throws on a duplicate key.
            filter.Remove(EnumFilter.ByDateFrom);
            if (dateTimeFrom.Checked) {
                filter.Add(EnumFilter.ByDateFrom, dateTimeFrom.Value.Date.ToString());
                Properties.Settings.Default.FilterStartDateTran = dateTimeFrom.Value.Date;
            }
            filter.Remove(EnumFilter.ByDateTo);
            if (dateTimeTo.Checked) {
                filter.Add(EnumFilter.ByDateTo, dateTimeTo.Value.Date.ToString());
                Properties.Settings.Default.FilterEndDateTran = dateTimeTo.Value.Date;
            }

            // The date values round-trip through ToString and TryParse in the current culture. An
            // unparsable entry simply adds no condition, and a ById entry is passed as a string
            // parameter.
            foreach (var pair in filter) {
                switch (pair.Key) {
                    case EnumFilter.ByDateFrom:
                        if (DateTime.TryParse(pair.Value, out DateTime tmpDate)) {
                            qwe += " and a.Date>=@date";
                            parameters.Add(new SqlParameter("@date", tmpDate.Date));
                        }
                        break;
                    case EnumFilter.ByDateTo:
                        if (DateTime.TryParse(pair.Value, out DateTime tmpDateTo)) {
                            qwe += " and a.Date<=@dateTo";
                            parameters.Add(new SqlParameter("@dateTo", tmpDateTo.Date));
                        }
                        break;
                    case EnumFilter.ById:
                        qwe += " and a.id=@docId";
                        parameters.Add(new SqlParameter("@docId", pair.Value));
                        break;
                }
            }

            // Newest documents come first unless a user sort is reapplied below.
            qwe += " order by a.id desc";
            // SelectRowInTable raises and clears the flag on its own, so it is already false when
            // the next line runs. The final direct call refreshes currentAct and the tickets for
            // whichever row is current once the reload is finished.
            notUpdateTiket = true;
            DbFunc.GetTable(tableTransfer, qwe, parameters.ToArray());
            if (col != null && sort != System.Windows.Forms.SortOrder.None) tableTransfer.Sort(col, sort == System.Windows.Forms.SortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
            SelectRowInTable();
            notUpdateTiket = false;
            tableActs_SelectionChanged(null, null);
        }

        public override string GetTip() => "Перемещение между регистрами";

        /// <summary>
        /// Saves user settings such as the date filter, then returns false only when the user
        /// cancels the save prompt or the save fails.
        /// </summary>
        public override bool Closing() {
            Properties.Settings.Default.Save();
            return CheckModify();
        }

        /// <summary>
        /// Loads the list and builds the context menu. Most items are local objects; only
        /// miFromShop and miFillPassiveRest are fields, so their enabled state can change with the
        /// selection and the document state.
        /// </summary>
        public override void Init() {
            FillTableReps();
            ToolStripMenuItem miCopyDoc = new ToolStripMenuItem("Создать копию документа");
            miCopyDoc.Click += miCopyDoc_Click;
            miFromShop.Click += miFromShop_Click;
            ToolStripMenuItem miTransferRestToTrade = new ToolStripMenuItem("Передать весь остаток в регистр 2 (Регистр 1->2)");
            miTransferRestToTrade.Click += miRestToShop_Click;
            ToolStripMenuItem miTransferRestFromTrade = new ToolStripMenuItem("Передать весь остаток из регистр 2 (Регистр 2->1)");
            miTransferRestFromTrade.Click += miRestFromShop_Click;
            miFillPassiveRest.Enabled = false;
            miFillPassiveRest.Click += miFillPassiveRest_Click;
            ToolStripMenuItem miMakeDocSend = new ToolStripMenuItem("Провести документ");
            miMakeDocSend.Click += miChangeStatus_Click;
            ToolStripMenuItem miFillByF2 = new ToolStripMenuItem("Автоматический подбор справок 2(РФУ2)");
            miFillByF2.Click += miAutoFillForm2_Click;

            ToolStripMenuItem miLoadPdf417 = new ToolStripMenuItem("марок из файла");
            miLoadPdf417.Click += miLoadPDF417FromFile_Click;
            ToolStripMenuItem miImportFromUs = new ToolStripMenuItem("строк из учётной системы");
            miImportFromUs.Click += miImportFromUs_Click;
            ToolStripMenuItem miImportFromProcess = new ToolStripMenuItem("строк процесса подсчёта марок");
            miImportFromProcess.Click += miImportFromProcess_Click;
            ToolStripMenuItem miLoadRfu2ByBottlingDate = new ToolStripMenuItem("РФУ2 из учётной системы по дате розлива");
            miLoadRfu2ByBottlingDate.Click += miLoadRfu2ByBottlingDate_Click;
            ToolStripMenuItem miImport = new ToolStripMenuItem("Импорт");
            miImport.DropDownItems.AddRange(new ToolStripItem[] { miLoadPdf417, miImportFromUs, miLoadRfu2ByBottlingDate, miImportFromProcess });

            ToolStripMenuItem miExportToReg3 = new ToolStripMenuItem("в акт фиксации (регистр 3)");
            miExportToReg3.Click += miExportToActFixBar_Click;
            ToolStripMenuItem miExportMarkToFile = new ToolStripMenuItem("марок в файла");
            miExportMarkToFile.Click += miExportMarkToFile_Click;
            ToolStripMenuItem miExport = new ToolStripMenuItem("Экспорт");
            miExport.DropDownItems.AddRange(new ToolStripItem[] { miExportToReg3, miExportMarkToFile });

            // The order here is the on-screen menu order. The separator sets apart the two bulk
            // items that create a new document filled with a whole register's rest.
            menuItems = new ToolStripItem[] { miCopyDoc, miFromShop, miMakeDocSend, miFillPassiveRest, miFillByF2, miImport, miExport, new ToolStripSeparator(), miTransferRestToTrade, miTransferRestFromTrade };
        }

        /// <summary>
        /// Adds every mark recorded by the chosen mark-counting processes (ProcessMarkSpec rows) to
        /// the open document. It runs only on tab 1, with mark entry enabled and the document still
        /// at status 0 in the database. Invalid codes and AddMark refusals are collected into one
        /// log shown at the end.
        /// </summary>
        private void miImportFromProcess_Click(object sender, EventArgs e) {
            if (!btnAddMark.Enabled || tabControlMain.SelectedIndex == 0 || !CheckStatusDoc()) return;
            DProcessMark d = new DProcessMark();
            if (d.ShowDialog() == DialogResult.OK) {
                Cursor = Cursors.WaitCursor;
                string messages = string.Empty;
                foreach (var y in d.GetSelectedRows()) {
                    var markCodes = DbFunc.GetObjects("select MarkCode from ProcessMarkSpec where BaseId=@baseId", new[] { new SqlParameter("@baseId", d.GetValue(y) ?? (object)DBNull.Value) });
                    foreach (var x in markCodes) {
                        // Empty rows are skipped. Codes are trimmed before validation, because
                        // AddMark rejects any code whose length is not exactly 68.
                        if (x == null || x.Length == 0) continue;
                        string markCode = (x[0]?.ToString() + string.Empty).Trim();
                        if (!UtilsMore.CheckMarkCode(markCode)) {
                            messages += markCode + " - неверный код" + "\n";
                            continue;
                        }
                        string result = AddMark(markCode);
                        if (!string.IsNullOrEmpty(result))
                            messages += markCode + " - " + result + "\n";
                        // isModify is set for every code that reached AddMark, including refused
                        // ones.
                        isModify = true;
                    }
                }
                // The position grid is reloaded once after all marks have been added, not after
                // each one.
                FillTableSpec();
                Cursor = Cursors.Default;
                if (!string.IsNullOrEmpty(messages)) {
                    new DLog(messages).Show();
                }
            }
        }

        /// <summary>
        /// Writes the document's scanned marks to a text file named after the document number
        /// through DbFunc.TransferMarkToFile. It runs only from tab 1, and a failure shows the
        /// message that the call returned.
        /// </summary>
        private void miExportMarkToFile_Click(object sender, EventArgs e) {
            if (tabControlMain.SelectedIndex != 1) return;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "Экспорт отсканированных марок в файл";
            saveFileDialog1.FileName = UtilsMore.CheckFileName(tbNumber.Text + ".txt");
            saveFileDialog1.Filter = "txt files (*.txt)|*.txt";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;

            // File dialogs can move the process working directory, so it is set back to the
            // configured folder, or to the application folder when none is configured.
            if (string.IsNullOrEmpty(Properties.Settings.Default.CurrentDir)) Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            else Directory.SetCurrentDirectory(Properties.Settings.Default.CurrentDir);

            Cursor = Cursors.WaitCursor;
            var result = DbFunc.TransferMarkToFile(saveFileDialog1.FileName, currentAct.Id);
            Cursor = Cursors.Default;
            if (result.Result) {
                Messages.Information(this, "Успешно");
            }
            else {
                Messages.Error(this, result.Mess);
            }
        }

        /// <summary>
        /// Applies only to type 1 documents. Each position that has a bottling date but no Form2
        /// gets Form2 values from an external query returning (Form2, incoming quantity) rows, and
        /// a position larger than one Form2's quantity is split. Example: quantity 10 with results
        /// (A,4), (B,3), (C,5) gives A×4, then a new row B×3, then a new row C×3. If the results
        /// run out, the last split row keeps an empty Form2.
        /// </summary>
        private void miLoadRfu2ByBottlingDate_Click(object sender, EventArgs e) {
            if (tabControlMain.SelectedIndex == 0 || !CheckStatusDoc() || currentAct.Type == 0 || Messages.Question(this, "Подобрать РФУ2 из учётной системы по дате розлива?") == DialogResult.No) return;
            var query = DbFunc.GetExtSQL(EnumExtQueryType.GetRfu2ByBottlingDate);
            // Taken once: the grid is not reloaded during the run, so the rows split off are
            // counted on from here.
            int lastIndexSpec = UtilsDataGrid.GetMaxValueDataGrid(tableTransferSpec, colSpecIdentity.Index) + 1;
            // Only the rows in the grid at the start are visited. Rows inserted by a split exist
            // only in the database until FillTableSpec runs at the end.
            foreach (DataGridViewRow y in tableTransferSpec.Rows) {
                // Rows without a bottling date, and rows that already have a Form2, are left
                // untouched.
                if (string.IsNullOrEmpty(y.Cells[colSpecBottlingDate.Index].Value?.ToString() + string.Empty)) continue;
                if (!string.IsNullOrEmpty(y.Cells[colSpecForm2.Index].Value?.ToString() + string.Empty)) continue;

                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("fsrarid", Requisites.FsrarId);
                parameters.Add("alccode", y.Cells[colSpecAlcCode.Index].Value);
                // DateTime.Parse throws if the bottling-date cell holds text that is not a date.
                parameters.Add("bottlingDate", DateTime.Parse(y.Cells[colSpecBottlingDate.Index].Value.ToString()).Date);

                var x = ExternalDb.GetListArrays(query, ExternalDb.GetParameters(parameters, Requisites.Utm));
                // A null result means the external query failed. The whole run stops there,
                // without reloading the grid, and changes already written stay in the database.
                if (x == null) {
                    Messages.Error(this, Properties.Resources.ErrorRunScript);
                    return;
                }
                int j = 0;
                int quantity = int.Parse(y.Cells[colSpecQuantity.Index].Value.ToString());
                object idSpec = y.Cells[colSpecIdentity.Index].Value;
                // Walks the result rows in order. Each iteration first gives the current row the
                // next Form2, then either splits off the remainder or ends the loop.
                for (; j < x.Count; j++) {
                    // Each result row must supply at least two fields: the Form2 and its integer
                    // incoming quantity.
                    if (x[j].Length < 2) {
                        Messages.Error(this, "Связанный запрос должен возвращать 2 поля: РФУ2 и количество прихода");
                        return;
                    }
                    if (!int.TryParse(x[j][1].ToString(), out int quantityF2)) {
                        Messages.Error(this, "Количество прихода по РФУ2 должно быть целым числом " + x[j][1]);
                        return;
                    }
                    // Writes the current Form2 to the row being filled: the original position at
                    // first, then each newly inserted remainder row.
                    string qwery = "update TransferToFromShopSpec set InformF2=@informF2 where BaseId=" + currentAct.Id + " and [Identity]=@identity";
                    if (DbFunc.ExecuteNonQuery(qwery, new[] { new SqlParameter("@informF2", x[j][0]?.ToString() + string.Empty), new SqlParameter("@identity", idSpec ?? DBNull.Value) }) == -2) {
                        Messages.Error(this, Properties.Resources.ErrorRunScript);
                        return;
                    }
                    // When the row needs more than this Form2 holds, the row is capped at that
                    // Form2's quantity and a new row carries the remainder, with an empty Form2
                    // and the same alc code and bottling date.
                    if (quantity > quantityF2) {
                        qwery = "update TransferToFromShopSpec set Quantity=" + quantityF2 + " where BaseId=" + currentAct.Id + " and [Identity]=@identity";
                        if (DbFunc.ExecuteNonQuery(qwery, new SqlParameter("@identity", idSpec ?? DBNull.Value)) == -2) {
                            Messages.Error(this, Properties.Resources.ErrorRunScript);
                            return;
                        }
                        quantity -= quantityF2;
                        idSpec = lastIndexSpec++;
                        qwery = "insert into TransferToFromShopSpec(baseid, [Identity], ProductCode, Quantity, InformF2, bottlingDate) values(" + currentAct.Id + ", " + idSpec + ", @alcCode, " + quantity + ", '', " + "@bottlingDate)";
                        SqlParameter[] pa = {
                            new SqlParameter("@alcCode", y.Cells[colSpecAlcCode.Index].Value?.ToString() + string.Empty),
                            new SqlParameter("@bottlingDate", y.Cells[colSpecBottlingDate.Index].Value)
                        };
                        if (DbFunc.ExecuteNonQuery(qwery, pa) == -2) {
                            Messages.Error(this, Properties.Resources.ErrorRunScript);
                            return;
                        }
                    } else {
                        // Setting j to x.Count ends the loop once the current Form2 covers the
                        // rest of the quantity.
                        j = x.Count;
                    }
                }
            }
            FillTableSpec();
        }

        /// <summary>
        /// Lets the user pick a counting process from the external accounting system and adds all
        /// of its marks to the open type 1 document through AddMark. Invalid codes and refusals are
        /// collected into one log.
        /// </summary>
        private void miImportFromUs_Click(object sender, EventArgs e) {
            if (!btnAddMark.Enabled || tabControlMain.SelectedIndex == 0 || !CheckStatusDoc() || currentAct.Type == 0)
                return;
            DExtTable d = new DExtTable();
            string query = DbFunc.GetExtSQL(EnumExtQueryType.GetListProccessCountingMark);
            Dictionary<string, object> pars = new Dictionary<string, object>();
            // The fsrarid parameter is supplied only when the query text contains a '?' or ':'
            // character anywhere, which is taken as a sign that it has placeholders.
            if (query.Count(x => x == '?' || x == ':') > 0)
                pars.Add("fsrarid", Requisites.FsrarId);
            d.UpdateTable(query, pars);
            if (d.ShowDialog() != DialogResult.OK) return;

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The first column of the chosen row is used as the process id for the query that
            // fetches its marks.
            parameters.Add("id", d.GetValue(0));
            var listMarks = ExternalDb.GetListArrays(DbFunc.GetExtSQL(EnumExtQueryType.GetMarksFromProccessCountingMark), ExternalDb.GetParameters(parameters, Requisites.Utm));
            // A null list means the fetch failed, and nothing is added. An empty list adds nothing
            // but still reloads the grid.
            if (listMarks == null) {
                Messages.Error(this, "Ошибка получения списка марок");
                return;
            }
            Cursor = Cursors.WaitCursor;
            string messages = string.Empty;
            foreach (var x in listMarks) {
                if (x == null || x.Length == 0) continue;
                string markCode = (x[0]?.ToString() + string.Empty).Trim();
                if (!UtilsMore.CheckMarkCode(markCode)) {
                    messages += markCode + " - неверный код" + "\n";
                    continue;
                }
                string result = AddMark(markCode);
                if (!string.IsNullOrEmpty(result))
                    messages += markCode + " - " + result + "\n";
                isModify = true;
            }
            FillTableSpec();
            Cursor = Cursors.Default;
            if (!string.IsNullOrEmpty(messages)) {
                new DLog(messages).Show();
                return;
            }
        }

        /// <summary>
        /// Exports a type 1 document into a register 3 fixation act and opens that act in a new
        /// tab. Export is refused while the document is still editable: on tab 1 that means Save is
        /// enabled, and on tab 0 that means the row's status is 0. Type 0 documents return without
        /// a message.
        /// </summary>
        private void miExportToActFixBar_Click(object sender, EventArgs e) {
            if ((tabControlMain.SelectedIndex == 1 && currentAct.Type == 1 && btnSave.Enabled) || (tabControlMain.SelectedIndex == 0 && tableTransfer.CurrentRow != null && tableTransfer.CurrentRow.Cells[colRepStatus.Index].Value.ToString().Equals("0") && currentAct.Type == 1)) {
                Messages.Warning(this, "Перед экспортом в акт фиксации, документ перемещения должен быть отправлен");
                return;
            }
            if (currentAct.Type == 0 || Messages.Question(this, "Экспортировать документ в акт фиксации (регистр 3)?") == DialogResult.No) return;
            var result = DbFunc.ExportTransToActFixBar(currentAct.Id);
            if (!result.Result) {
                Messages.Error(this, result.Mess);
                return;
            }
            // result.Obj carries the id of the new act, which becomes the ById filter of the new
            // ActR3 tab.
            MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ById, result.Obj.ToString() } }, EnumTabType.ActR3);
        }

        /// <summary>
        /// Returns the PosId of the position that already holds this mark in the current document,
        /// or an empty string when none does. The null-safe ToString plus string.Empty turns a
        /// missing row into "".
        /// </summary>
        private string MarkContains(string code) => DbFunc.GetObject("select posid from TransferToFromShopMark where BaseId=" + currentAct.Id + " and MarkCode=@code", new[] { new SqlParameter("@code", code ?? string.Empty) })?.ToString() + string.Empty;

        /// <summary>
        /// Loads marks from one or more text files, one code per line, into the open type 1
        /// document. Refused codes are written to a warning file next to the selected files, which
        /// is then opened, and finally the header is saved and the positions reloaded.
        /// </summary>
        private void miLoadPDF417FromFile_Click(object sender, EventArgs e) {
            OpenFileDialog of = new OpenFileDialog
            {
                Multiselect = true
            };
            // Thanks to short-circuit evaluation, the file dialog opens only after the tab, type
            // and editable-state checks have passed.
            if (tabControlMain.SelectedIndex == 0 || currentAct.Type == 0 || btnSave.Enabled == false || of.ShowDialog() != DialogResult.OK) return;
            Cursor = Cursors.WaitCursor;
            if (string.IsNullOrEmpty(Properties.Settings.Default.CurrentDir)) Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            else Directory.SetCurrentDirectory(Properties.Settings.Default.CurrentDir);

            foreach (string fileName in of.FileNames) {
                string[] str = File.ReadAllLines(fileName);
                bool isWarning = false;
                using (var messg = new StringWriter()) {
                    foreach (string s in str) {
                        string code = s.Trim();
                        DateTime bottlingDate = DateTime.MinValue;
                        // A line containing a space keeps only the text before it, and any date
                        // after it is ignored. Otherwise a tab-separated second field is parsed as
                        // the bottling date, for example code<TAB>date. When no date parses,
                        // bottlingDate stays MinValue, which AddMark treats as no date.
                        int indx = code.IndexOf(' ');
                        if (indx != -1) {
                            code = code.Substring(0, indx);
                        }
                        else {
                            string[] ss = code.Split('\t');
                            if (ss.Length > 1) {
                                code = ss[0];
                                DateTime.TryParse(ss[1], out bottlingDate);
                            }
                        }
                        if (!UtilsMore.CheckMarkCode(code)) {
                            isWarning = true;
                            messg.WriteLine(code + " - неверный код");
                            continue;
                        }
                        string result = AddMark(code, bottlingDate);
                        if (!string.IsNullOrEmpty(result)) {
                            isWarning = true;
                            messg.WriteLine(code + " - " + result);
                        }
                    }
                    messg.Flush();
                    if (isWarning) {
                        // of.FileName is the first selected file, so warning files for every file
                        // in the selection land in that file's folder, each named after its own
                        // source file.
                        string dir = Path.GetDirectoryName(of.FileName);
                        if (dir != null && !dir.EndsWith(@"\")) dir += @"\";
                        string pathww = dir + "WarningMarkCode_" + Path.GetFileName(fileName) + ".txt";
                        using (StreamWriter writer = new StreamWriter(pathww, false)) {
                            writer.Write(messg);
                        }
                        UtilsMore.OpenFile(pathww);
                    }
                }
            }
            // Saving writes only the header. The marks were already inserted one by one by
            // AddMark, so the position grid is reloaded only when the save succeeds.
            if (Save()) {
                FillTableSpec();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Adds one mark to the open document and returns null on success or a message saying why
        /// it was refused. It checks, in order: code length, duplicates, register 3 presence (type
        /// 1 only) and earlier write-off. It then decodes the alc code, finds or creates the
        /// matching position, inserts the mark and recounts that position. The bottling date is
        /// used only when choosing and creating a position.
        /// </summary>
        private string AddMark(string code, DateTime bottlingDate = default) {
            // Only 68-character codes are accepted; any other length is refused with this message.
            if (code.Length != 68) return "Перемещать можно марки старого образца";
            if (!string.IsNullOrEmpty(MarkContains(code))) return "Марка уже имеется в документе";

            // For type 1 documents, a mark that is still held on register 3 is refused.
            if (currentAct.Type == 1 && DbFunc.GetObject("select MarkCode from RestsReg3 where UtmId=" + Requisites.UtmId + " and MarkCode=@code", new[] { new SqlParameter("@code", code) }) != null)
                return "Марка числится на регистре 3";

            // Looks for the mark in any status 4, type 1 act of either kind. The newest match
            // supplies the "number from date" text shown in the refusal.
            string query = "select a.Number+' от '+CONVERT(nvarchar, a.ActDate, 104), a.id from ActChargeOn a, MarkCode m where " +
                           "a.id=m.baseid and m.MarkCode=@code and a.[Status]=4 and a.[Type]=1 and a.utmid=" + Requisites.UtmId + " union " +
                           "select a.Number+' от '+CONVERT(nvarchar, a.ActDate, 104), a.id from ActBalansShop a, ActBalansShopMark m where " +
                           "a.id=m.baseid and m.MarkCode=@code and a.[Status]=4 and a.[Type]=1 and a.utmid=" + Requisites.UtmId + " " +
                           "order by a.id desc";
            var isMark = DbFunc.GetObject(query, new[] { new SqlParameter("@code", code) });
            if (isMark != null) return "Данная марка была ранее списана в акте №" + isMark;

            // The alc code comes from the mark itself. An unknown product is queried from the UTM
            // once per alc code, and the mark is still added with only the code known.
            string alcCode = Base36.DecodeAlcCode(code);
            ProductInfo ap = DbFunc.GetAp(alcCode);
            if (ap == null) {
                ap = new ProductInfo();
                ap.AlcCode = alcCode;
                if (!queryAlcCodes.Contains(alcCode)) {
                    var result = QueryToUtm.QueryAP(new[] { new talveRia.xsdV2.Parameter { Name = "КОД", Value = alcCode } }, Requisites.FsrarId);
                    if (!result.Result) {
                        return "АП с кодом " + alcCode + " не найдена в базе.\n" + Properties.Resources.ErrorSendedQuery + "\n" + result.Mess;
                    }
                    queryAlcCodes.Add(alcCode);
                }
            }

            int index = -1;
            object infoF2 = null;
            // Finds the Form2 under which this mark arrived, from scanned marks of incoming
            // waybills (DocType 0) of this UTM, taking the highest InformBRegId. A position
            // already holding that Form2 is then reused.
            query = "select ts.InformBRegId " +
                    "from WayBillMark wm, WayBill w, DocSpec s, TTNInformBReg t, TTNInformBRegContent ts " +
                    "where w.id=wm.BaseId and w.DocType=0 and wm.BaseId=s.DocId and wm.BaseId=t.BaseId " +
                    "and t.Id=ts.BaseId and s.[Identity]=ts.[Identity] and s.[Identity]=wm.PosId " +
                    "and w.utmid=" + Requisites.UtmId + " and wm.IsScanned=1 and wm.MarkCode=@code " +
                    "order by ts.InformBRegId desc";
            infoF2 = DbFunc.GetObject(query, new[] { new SqlParameter("@code", code) });
            if (infoF2 != null) index = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecForm2.Index, infoF2.ToString());

            // Without a Form2 match, the first row with the same alc code is chosen if it has no
            // Form2 and the same bottling date. Example: a row without a date accepts a mark
            // without a date, while a dated row accepts only a mark with the same date.
            if (index == -1) {
                index = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecAlcCode.Index, alcCode);
                while (index != -1 && (!string.IsNullOrEmpty(tableTransferSpec.Rows[index].Cells[colSpecForm2.Index].Value?.ToString() + string.Empty) ||
                    (string.IsNullOrEmpty(tableTransferSpec.Rows[index].Cells[colSpecBottlingDate.Index].Value?.ToString() + string.Empty) && bottlingDate > DateTime.MinValue) ||
                    (DateTime.TryParse(tableTransferSpec.Rows[index].Cells[colSpecBottlingDate.Index].Value?.ToString() + string.Empty, out DateTime tmpDT) && !tmpDT.Date.Equals(bottlingDate.Date)))) {
                    index = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecAlcCode.Index, alcCode, index + 1);
                }
            }

            int lastIndexSpec;
            if (index == -1) {
                // A new position has no marks yet, so the mark grid is cleared before the row is
                // added.
                tableMarks.Rows.Clear();
                lastIndexSpec = UtilsDataGrid.GetMaxValueDataGrid(tableTransferSpec, colSpecIdentity.Index) + 1;
                // The values fill the grid columns in order: identity, alc code, name, quantity 1,
                // Form2, the empty choice button, rest, shipper id, shipper, capacity and bottling
                // date. The quantity is corrected by UpdateSpecRow once the mark is stored.
                index = tableTransferSpec.Rows.Add(new object[] { lastIndexSpec, ap.AlcCode, ap.FullName, 1, infoF2, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, bottlingDate > DateTime.MinValue ? bottlingDate : (object)string.Empty });
                // The identity of the new position is the grid's highest identity plus one. It is
                // mirrored into TransferToFromShopSpec so that the mark's PosId matches it.
                query = "insert into TransferToFromShopSpec(baseid, [Identity], ProductCode, Quantity, InformF2, bottlingDate) values(" +
                        currentAct.Id + ", " + lastIndexSpec + ", @alcCode, " + 1 + ", @informF2, " + "@bottlingDate)";
                SqlParameter[] pa = {
                    new SqlParameter("@alcCode", ap.AlcCode + string.Empty),
                    new SqlParameter("@informF2", infoF2?.ToString() + string.Empty),
                    new SqlParameter("@bottlingDate", bottlingDate > DateTime.MinValue ? bottlingDate : (object)DBNull.Value)
                };
                if (DbFunc.ExecuteNonQuery(query, pa) == -2)
                    return Properties.Resources.ErrorRunScript;
                // Making the row current raises SelectionChanged, which reloads the mark grid and
                // the product description for it.
                tableTransferSpec.CurrentCell = tableTransferSpec.Rows[index].Cells[colSpecIdentity.Index];
            }
            else {
                // For a reused position, the mark is linked through that row's identity.
                lastIndexSpec = int.Parse(tableTransferSpec.Rows[index].Cells[colSpecIdentity.Index].Value.ToString());
                tableTransferSpec.CurrentCell = tableTransferSpec.Rows[index].Cells[colSpecIdentity.Index];
            }
            // PosId ties the mark to its position. Later quantity recounts and deletions rely on
            // this link.
            query = "insert into TransferToFromShopMark(BaseId, PosId, MarkCode) values(" + currentAct.Id + "," + lastIndexSpec + ", @code)";
            if (DbFunc.ExecuteNonQuery(query, new[] { new SqlParameter("@code", code) }) == -2)
                return Properties.Resources.ErrorRunScript;
            // Called again after the insert so the mark grid shows the new mark.
            tableActSpec_SelectionChanged(null, null);
            UpdateSpecRow(index);

            return null;
        }

        /// <summary>
        /// Sets a position's stored Quantity to the number of its marks, then refreshes that one
        /// grid row from the database. The select has the first 11 columns of FillTableSpec, and
        /// here a missing rest stays empty instead of 0. A failed update shows an error and skips
        /// the refresh.
        /// </summary>
        private void UpdateSpecRow(int index) {
            object identity = tableTransferSpec.Rows[index].Cells[colSpecIdentity.Index].Value ?? DBNull.Value;
            string query = "update TransferToFromShopSpec set Quantity=(select COUNT(1) from TransferToFromShopMark where BaseId=" + currentAct.Id + " and PosId=@identity) where BaseId=" + currentAct.Id + " and [Identity]=@identity";

            if (DbFunc.ExecuteNonQuery(query, new SqlParameter("@identity", identity)) == -2) {
                Messages.Error(this, Properties.Resources.ErrorRunScript);
                return;
            }
            query = "select a.[identity], a.ProductCode, b.fullname, a.Quantity, a.InformF2, '', r.Quantity, f2.ClientIdShipper, c.ShortName, b.Capacity, a.bottlingDate from TransferToFromShopSpec a left join Ap b on a.ProductCode=b.AlcCode left join FormAB f2 on f2.InformRegId=a.InformF2 left join Clients c on c.ClientRegId=f2.ClientIdShipper";
            // Type 1 takes the register 2 rest per alc code from RestsShopTmp. Type 0 takes the
            // register 1 rest from RestsTmp, matched on both alc code and Form2.
            if (currentAct.Type == 1) query += " left join RestsShopTmp r on a.ProductCode=r.AlcCode and r.utmid=" + Requisites.UtmId;
            else query += " left join RestsTmp r on a.ProductCode=r.AlcCode and r.utmid=" + Requisites.UtmId + " and r.F2RegId=a.InformF2";
            query += " where a.BaseId=" + currentAct.Id + " and a.[Identity]=@identity";

            DbFunc.UpdateTableRow(tableTransferSpec.Rows[index], query, new[] { new SqlParameter("@identity", identity) });
        }

        /// <summary>
        /// For an editable type 1 document without scanned marks, this replaces every position's
        /// Form2 with automatically chosen values, splitting positions whose quantity exceeds one
        /// Form2. Example: quantity 10 with candidates (A,4), (B,8) gives A×4 and a new row B×6.
        /// With only (A,4), the row keeps A with its full 10 and a shortage is logged.
        /// </summary>
        private void miAutoFillForm2_Click(object sender, EventArgs e) {
            if (tabControlMain.SelectedIndex == 1 && currentAct.Type == 1 && btnSave.Enabled) {
                // Positions built from marks are not redistributed; any stored mark stops the
                // operation.
                if (DbFunc.GetObject("select 1 from TransferToFromShopMark where BaseId=" + currentAct.Id) != null) {
                    Messages.Warning(this, "В документе содержатся отсканированные марки, продолжение операции невозможно");
                    return;
                }
                if (Messages.Question(this, "ВНИМАНИЕ!!!\nПроставленные справки РФУ2 обнулятся и заполнятся автоматическим подбором. Продолжить выполнение?") == DialogResult.No) return;
                // The header is saved before positions are rewritten. A failed save stops the run.
                if (!Save()) {
                    Messages.Error(this, "Ошибка сохранения документа");
                    return;
                }
                // This is the current highest identity; each inserted remainder row takes the next
                // number through ++lastIndexSpec.
                int lastIndexSpec = UtilsDataGrid.GetMaxValueDataGrid(tableTransferSpec, colSpecIdentity.Index);
                foreach (DataGridViewRow y in tableTransferSpec.Rows) {
                    object alcCode = y.Cells[colSpecAlcCode.Index].Value;
                    string alcCodeValue = alcCode?.ToString() + string.Empty;
                    // Candidate Form2 values are those already used by accepted (Status 5) type 0
                    // transfers of the same product, with their quantity from the incoming
                    // waybill's RealQuantity or from FormAB. They are ordered by Form2,
                    // descending.
                    string query = "select ff.InformF2, coalesce(ds.RealQuantity, 0) from (select distinct ts.InformF2 from TransferToFromShopSpec ts inner join TransferToFromShop th on ts.BaseId = th.id where th.utmid=" + Requisites.UtmId + " and ts.ProductCode =@alcCode and th.Status=5 and th.Type=0) ff left join TTNInformBReg ib inner join TTNInformBRegContent ibs on ibs.BaseId = ib.Id inner join WayBill wb on wb.id=ib.baseid and wb.DocType=0 and wb.Status=5 inner join docspec ds on ds.DocId=ib.BaseId and ds.[Identity]=ibs.[Identity] on ibs.InformBRegId = ff.InformF2 left join formab f2 on ff.InformF2 = f2.InformRegId " +
                                   "union " +
                                   "select ts.InformF2, coalesce(f2.Quantity, 0) from (select distinct ts.InformF2 from TransferToFromShopSpec ts inner join TransferToFromShop th on ts.BaseId = th.id where th.utmid=" + Requisites.UtmId + " and ts.ProductCode =@alcCode and th.Status=5 and th.Type=0) ts inner join FormAB f2 ON ts.InformF2=f2.InformRegId " +
                                   "union " +
                                   "select ts.InformF2, coalesce(f2.Quantity, 0) from (select distinct ts.InformF2 from TransferToFromShopSpec ts inner join TransferToFromShop th on ts.BaseId = th.id where th.utmid=" + Requisites.UtmId + " and ts.ProductCode =@alcCode and th.Status=5 and th.[Type]=0) ts inner join FormAB f2 ON f2.InformRegId=ts.InformF2 " +
                                   "order by ff.InformF2 desc";
                    object[][] infoF2 = DbFunc.GetObjects(query, new[] { new SqlParameter("@alcCode", alcCodeValue) });
                    // When no earlier transfer used this product, the fallback is every FormAB for
                    // the product addressed to this FSRAR id, with the waybill quantity or the
                    // form's own quantity.
                    if (infoF2 == null || infoF2.Length == 0) {
                        query = "select f2.InformRegId, coalesce(ds.RealQuantity, f2.Quantity) from FormAB f2 left join TTNInformBRegContent ibc on ibc.InformBRegId=f2.InformRegId left join TTNInformBReg ib on ib.Id=ibc.BaseId and ib.utmid=" + Requisites.UtmId + " left join DocSpec ds on ds.DocId=ib.BaseId and ibc.[Identity]=ds.[Identity] left join WayBill wb on wb.id=ib.baseid and wb.DocType=0 and wb.Status=5 where f2.AlcCode=@alcCode and f2.ClientIdConsignee=@fsrarId order by InformRegId desc";
                        infoF2 = DbFunc.GetObjects(query, new[] { new SqlParameter("@alcCode", alcCodeValue), new SqlParameter("@fsrarId", Requisites.FsrarId + string.Empty) });
                    }
                    // Positions with no candidates are left unchanged.
                    if (infoF2 == null || infoF2.Length == 0) continue;
                    int i = 0;
                    decimal qua = decimal.Parse(y.Cells[colSpecQuantity.Index].Value.ToString());
                    int idSpec = int.Parse(y.Cells[colSpecIdentity.Index].Value.ToString());
                    // Consumes the candidates in order until the position's quantity is covered.
                    // Each step assigns the current candidate to the row being filled, which may
                    // be a remainder row inserted in an earlier step.
                    for (; qua > 0; ) {
                        query = "update TransferToFromShopSpec set InformF2=@informF2 where [Identity]=" + idSpec + " and BaseId=" + currentAct.Id;
                        if (DbFunc.ExecuteNonQuery(query, new SqlParameter("@informF2", infoF2[i][0]?.ToString() + string.Empty)) == -2) {
                            Messages.Error(this, "Ошибка выполнения запроса");
                            return;
                        }
                        if (decimal.TryParse(infoF2[i][1]?.ToString() + string.Empty, out decimal currQua)) {
                            // The candidate holds less than is still needed, so the row is capped
                            // at the candidate's quantity and the remainder moves to the next
                            // candidate.
                            if (currQua < qua) {
                                query = "update TransferToFromShopSpec set Quantity=@quantity where [Identity]=" + idSpec + " and BaseId=" + currentAct.Id;
                                if (DbFunc.ExecuteNonQuery(query, new SqlParameter("@quantity", currQua)) == -2) {
                                    Messages.Error(this, "Ошибка выполнения запроса");
                                    return;
                                }
                                qua -= currQua;
                                ++i;
                                // No candidates are left. The row is restored to the full
                                // remainder (qua + currQua) under the last Form2, the shortage is
                                // logged and the loop ends.
                                if (infoF2.Length == i) {
                                    query = "update TransferToFromShopSpec set Quantity=@quantity where [Identity]=" + idSpec + " and BaseId=" + currentAct.Id;
                                    if (DbFunc.ExecuteNonQuery(query, new SqlParameter("@quantity", qua + currQua)) == -2) {
                                        Messages.Error(this, "Ошибка выполнения запроса");
                                        return;
                                    }
                                    Log.Add("Не хватает количества алкокод " + alcCode);
                                    qua = 0;
                                    continue;
                                }
                                // The remainder gets a new row with an empty Form2, which the next
                                // iteration fills.
                                query = "insert into TransferToFromShopSpec(BaseId, [Identity], ProductCode, Quantity, InformF2) values(" + currentAct.Id + ", " + (++lastIndexSpec) + ", @alcCode, @quantity, '')";
                                SqlParameter[] pars = {
                                    new SqlParameter("@alcCode", alcCodeValue),
                                    new SqlParameter("@quantity", qua),
                                };
                                if (DbFunc.ExecuteNonQuery(query, pars) == -2) {
                                    Messages.Error(this, "Ошибка выполнения запроса");
                                    return;
                                }
                                idSpec = lastIndexSpec;
                            }
                            else {
                                // This candidate covers the rest, so the position is complete.
                                qua = 0;
                            }
                        }
                        else {
                            Messages.Error(this, "Ошибка преобразования в число");
                            return;
                        }
                    }
                }
                FillTableSpec();
            }
        }

        /// <summary>
        /// Marks an unsent type 0 document from a ticket file chosen by the user. The file must
        /// hold a TransferToShop ticket whose TransportId and DocType are not already in Tickets.
        /// Its TransportId is stored on the document, the file is parsed like a received document,
        /// and the list is reloaded.
        /// </summary>
        private void miChangeStatus_Click(object sender, EventArgs e) {
            // Works only on a list row whose status is 0 and whose type is not 1.
            if (tableTransfer.CurrentRow == null || !tableTransfer.CurrentRow.Cells[colRepStatus.Index].Value.ToString().Equals("0") || tableTransfer.CurrentRow.Cells[colRepTypeId.Index].Value.ToString().Equals("1")) return;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Выберите файл тикета для документа";
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                if (string.IsNullOrEmpty(Properties.Settings.Default.CurrentDir)) Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                else Directory.SetCurrentDirectory(Properties.Settings.Default.CurrentDir);

                // A null parse result is reported as an empty file. A document that is not a
                // ticket is ignored without a message.
                var decodeFile = ParseXml<Documents>.Parse(openFileDialog.FileName);
                if (decodeFile == null) {
                    Messages.Warning(this, "Пустой файл " + openFileDialog.FileName);
                    return;
                }
                if (decodeFile.Document.ItemElementName == ItemChoiceType.Ticket) {
                    TicketType ticket = (TicketType)decodeFile.Document.Item;
                    // A ticket of another DocType and a ticket that is already stored both end
                    // with the same warning.
                    if (!ticket.DocType.Equals("TransferToShop") || DbFunc.GetObject("select 1 from Tickets where TransportId=@transportId and DocType=@docType", new[] { new SqlParameter("@transportId", ticket.TransportId + string.Empty), new SqlParameter("@docType", ticket.DocType + string.Empty) }) != null) {
                        Messages.Warning(this, "Тикет имеется в базе");
                        return;
                    }
                    // The TransportId is written before parsing, and it stays on the document even
                    // if parsing then fails.
                    DbFunc.ExecuteNonQuery("update TransferToFromShop set TransportId=@transportId where id=@id", new[] { new SqlParameter("@transportId", ticket.TransportId + string.Empty), new SqlParameter("@id", tableTransfer.CurrentRow.Cells[colRepIdentity.Index].Value ?? DBNull.Value) });
                    var result = QueryToUtmThread.ParseDocument(openFileDialog.FileName, "Загружен из файла", Requisites.UtmId);
                    if (!result.Result) {
                        Messages.Error(this, result.Mess);
                    }
                    FillTableReps();
                }
            }
        }

        /// <summary>
        /// Fills an empty editable type 0 document with negative register 2 rests through
        /// DbFunc.FillTransportPassiveRestsShop. It first checks how old the latest RestsShop
        /// snapshot is and offers to request fresh rests from EGAIS instead.
        /// </summary>
        private void miFillPassiveRest_Click(object sender, EventArgs e) {
            // The snapshot time is shifted by the server's UTC offset minus 3 hours. For example,
            // on a server at UTC+5 it moves forward 2 hours before being compared with the local
            // time.
            object dateRestsShop = DbFunc.GetObject("select dateadd(hh,(datediff(hh, getutcdate(), getdate())-3),r.restsdate) from RestsShop r where r.id in (select max(id) from RestsShop where UtmId=" + Requisites.UtmId + ")");
            // A missing, unparsable or more than one day old snapshot triggers the question.
            // Answering Yes sends the query and ends the command, while No carries on with the
            // stored rests.
            if (dateRestsShop == null || !DateTime.TryParse(dateRestsShop.ToString(), out DateTime dateTime) || dateTime < DateTime.Now.AddDays(-1)) {
                if (Messages.Question(this, "ВНИМАНИЕ! Остатки, имеющиеся в базе неактуальные!\nРекомендуется запросить остатки. Запросить остатки в ЕГАИС?") == DialogResult.Yes) {
                    Cursor = Cursors.WaitCursor;
                    var resultSendQuery = QueryToUtm.SendQueryRestsShop(Requisites.FsrarId);
                    Cursor = Cursors.Default;
                    if (resultSendQuery.Result) Messages.Information(this, Properties.Resources.QuerySended);
                    else Messages.Error(this, Properties.Resources.ErrorSendedQuery + resultSendQuery.Mess);
                    return;
                }
            }
            // Only an empty document may be filled, so existing positions are never mixed with the
            // generated ones.
            if (tableTransferSpec.RowCount > 0) {
                Messages.Warning(this, "Документ не должен содержать спецификацию");
                return;
            }
            var result = DbFunc.FillTransportPassiveRestsShop(currentAct.Id);
            if (result.Result) FillTableSpec();
            else Messages.Error(this, result.Mess);
        }

        private void miRestFromShop_Click(object sender, EventArgs e) {
            // Any DIsMark result other than Cancel is passed unchanged to
            // DbFunc.CreateRestFromShop along with the new document id.
            DialogResult result = new DIsMark().ShowDialog();
            if (result == DialogResult.Cancel) return;
            // The dialog is opened with type 1, so the document moves stock from register 2 back
            // to register 1.
            DNewTransfer d = new DNewTransfer(1);

            if (d.ShowDialog() == DialogResult.OK) {
                TransferToShopTypeHeader header = d.GetHeader();
                // The document is created in the database before its positions are filled. If
                // filling fails, the new empty document remains and the panel stays on the list.
                var newAct = DbFunc.CreateNewTransfer(header, d.GetDocType());

                if (newAct == null) {
                    Messages.Error(this, Properties.Resources.ErrorSaveDoc);
                    return;
                }
                currentAct = newAct;
                tbNote.Text = header.Note;
                tbNumber.Text = currentAct.Number;
                dateTimeRep.Value = header.TransferDate;
                cbType.SelectedIndex = d.GetDocType();
                // Setting the header controls fires their change handlers, which set isModify, so
                // it is cleared after they have been filled.
                isModify = false;

                talveRia.MoreClass.ResultFunc createResult = DbFunc.CreateRestFromShop(currentAct.Id, result);
                if (!createResult.Result) {
                    Messages.Error(this, "Ошибка заполнения спецификации документа\n" + createResult.Mess);
                    return;
                }
                FillTableSpec();
                SetStatusControl(true);
                tabControlMain.SelectTab(1);
                isModify = false;
            }
        }

        private void miRestToShop_Click(object sender, EventArgs e) {
            DialogResult result = new DIsMark().ShowDialog();
            if (result == DialogResult.Cancel) return;
            // Mirrors miRestFromShop_Click with type 0, filling the new document with the whole
            // register 1 rest through DbFunc.CreateRestToShop.
            DNewTransfer d = new DNewTransfer(0);

            if (d.ShowDialog() == DialogResult.OK) {
                TransferToShopTypeHeader header = d.GetHeader();
                var newAct = DbFunc.CreateNewTransfer(header, d.GetDocType());

                if (newAct == null) {
                    Messages.Error(this, Properties.Resources.ErrorSaveDoc);
                    return;
                }
                currentAct = newAct;
                tbNote.Text = header.Note;
                tbNumber.Text = currentAct.Number;
                dateTimeRep.Value = header.TransferDate;
                cbType.SelectedIndex = d.GetDocType();
                isModify = false;

                talveRia.MoreClass.ResultFunc createResult = DbFunc.CreateRestToShop(currentAct.Id, result);
                if (!createResult.Result) {
                    Messages.Error(this, "Ошибка заполнения спецификации документа\n" + createResult.Mess);
                    return;
                }
                FillTableSpec();
                SetStatusControl(true);
                tabControlMain.SelectTab(1);
                isModify = false;
            }
        }

        /// <summary>
        /// Creates a return-to-register-1 document from the selected accepted type 0 document
        /// through DbFunc.ExportFromShop, then reloads the list and selects the new document.
        /// </summary>
        private void miFromShop_Click(object sender, EventArgs e) {
            if (tableTransfer.CurrentRow == null) return;
            // The selected row's id is stored first because ExportFromShop receives it as the
            // source document.
            currentAct.Id = int.Parse(tableTransfer.CurrentRow.Cells[colRepIdentity.Index].Value.ToString());

            DNewTransfer d = new DNewTransfer(1);

            if (d.ShowDialog() == DialogResult.OK) {
                TransferToShopTypeHeader header = d.GetHeader();
                var newAct = DbFunc.ExportFromShop(header, currentAct.Id);

                if (newAct == null) {
                    Messages.Error(this, Properties.Resources.ErrorSaveDoc);
                    return;
                }
                currentAct = newAct;
                FillTableReps();
                SelectRowInTable();
            }
        }

        /// <summary>
        /// Copies the selected document through DbFunc.CopyTransfer after confirmation. result.Obj
        /// is the new document's DocIdNumberType, which then becomes currentAct so the reload
        /// selects the copy.
        /// </summary>
        private void miCopyDoc_Click(object sender, EventArgs e) {
            if (tableTransfer.CurrentRow == null) return;
            if (Messages.Question(this, Properties.Resources.QuestionCopyDoc) == DialogResult.No) return;

            // On a parse failure, out writes 0 into currentAct.Id before the error is shown.
            if (!int.TryParse(tableTransfer.CurrentRow.Cells[colRepIdentity.Index].Value.ToString(), out currentAct.Id)) {
                Messages.Error(this, "Ошибка каста ID документа");
                return;
            }
            var result = DbFunc.CopyTransfer(currentAct.Id);
            if (!result.Result) {
                Messages.Error(this, Properties.Resources.ErrorSaveDoc + result.Mess);
                return;
            }
            currentAct = (talveRia.MoreClass.DocIdNumberType)result.Obj;
            FillTableReps();
            SelectRowInTable();
        }

        /// <summary>
        /// With noCloseDoc, an open document is left alone and the list is reloaded only if it is
        /// showing. Otherwise the panel returns to the list, without a save prompt, and reloads it.
        /// </summary>
        public override void UpdatePanel(bool noCloseDoc = false) {
            if (noCloseDoc) {
                if (tabControlMain.SelectedIndex == 0) FillTableReps();
                return;
            }
            tabControlMain.SelectTab(0);
            FillTableReps();
        }

        /// <summary>
        /// The new filter is applied only after CheckModify allows leaving the document; cancelling
        /// keeps both the open document and the old filter.
        /// </summary>
        public override void Find(Dictionary<EnumFilter, string> filter) {
            if (CheckModify()) {
                tabControlMain.SelectTab(0);
                this.filter = filter;
                FillTableReps();
            }
        }

        public override ToolStripItem[] GetMenu() => menuItems;

        public override Control GetBarcodeControl() => null;

        private void btnRefresh_Click(object sender, EventArgs e) {
            // Remembers the current row's id so SelectRowInTable can select it again after the
            // reload. If the id fails to parse, Id becomes 0 and nothing is reselected.
            if (tableTransfer.CurrentRow != null) int.TryParse(tableTransfer.CurrentRow.Cells[colRepIdentity.Index].Value.ToString(), out currentAct.Id);
            FillTableReps();
            SelectRowInTable();
        }

        /// <summary>
        /// Returns true when the caller may go ahead: nothing was changed, the user chose not to
        /// save, or the user chose to save and it succeeded. Cancel, or a failed save, returns
        /// false.
        /// </summary>
        private bool CheckModify() {
            if (isModify) {
                DialogResult result = Messages.QuestionYNC(this, Properties.Resources.QuestionSaveDoc);
                if (result == DialogResult.Cancel) return false;
                if (result == DialogResult.Yes) return Save();
            }
            return true;
        }

        /// <summary>
        /// Selects the list row whose id equals currentAct.Id, if present. The flag keeps the
        /// CurrentCell change from running the selection handler part-way through, and the handler
        /// is then called once explicitly.
        /// </summary>
        private void SelectRowInTable() {
            if (currentAct.Id == 0) return;
            int index = UtilsDataGrid.IndexOf(tableTransfer, colRepIdentity.Index, currentAct.Id.ToString());
            if (index != -1) {
                notUpdateTiket = true;
                tableTransfer.CurrentCell = tableTransfer.Rows[index].Cells[colRepNumber.Index];
                notUpdateTiket = false;
                tableActs_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Returns to the list after CheckModify. The list is reloaded first, so SelectRowInTable
        /// can then select the document that was open.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) {
            if (CheckModify()) {
                FillTableReps();
                tabControlMain.SelectTab(0);
                isModify = false;
                miFillPassiveRest.Enabled = false;
                SelectRowInTable();
            }
        }

        private void btnSave_Click(object sender, EventArgs e) {
            Save();
        }

        /// <summary>
        /// Writes only the header (date, note and trimmed number) through DbFunc.SaveTransfer,
        /// because positions and marks are stored as they are edited. On failure it shows the
        /// message and leaves isModify set.
        /// </summary>
        private bool Save() {
            var type = new TransferToShopType {
                Header = new TransferToShopTypeHeader {
                    TransferDate = dateTimeRep.Value,
                    Note = tbNote.Text,
                    TransferNumber = tbNumber.Text.Trim()
                }
            };
            var result = DbFunc.SaveTransfer(type, currentAct.Id);
            if (result.Result) {
                isModify = false;
                return true;
            }
            Messages.Error(this, result.Mess);
            return false;
        }

        /// <summary>
        /// Creates the document in the database as soon as the dialog is confirmed. The type comes
        /// from the dialog, and the position grid is cleared rather than reloaded because the new
        /// document has no rows.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e) {
            DNewTransfer d = new DNewTransfer();

            if (d.ShowDialog() == DialogResult.OK) {
                TransferToShopTypeHeader header = d.GetHeader();
                var newAct = DbFunc.CreateNewTransfer(header, d.GetDocType());

                if (newAct == null) {
                    Messages.Error(this, Properties.Resources.ErrorSaveDoc);
                    return;
                }
                currentAct = newAct;
                tbNote.Text = header.Note;
                tbNumber.Text = currentAct.Number;
                dateTimeRep.Value = header.TransferDate;
                cbType.SelectedIndex = d.GetDocType();
                tableTransferSpec.Rows.Clear();
                SetStatusControl(true);
                tabControlMain.SelectTab(1);
                isModify = false;
            }
        }

        /// <summary>
        /// Adds positions chosen in a product dialog; the dialog reopens while its no-close option
        /// is set. Type 0 takes register 1 batches with their Form2, and type 1 takes register 2
        /// products without a Form2. Each row goes into the grid and into TransferToFromShopSpec.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            if (currentAct.Type == 0) {
                DFindAp d = new DFindAp(true, false);
                bool bNoclose = true;
                while (bNoclose && d.ShowDialog() == DialogResult.OK) {
                    bNoclose = d.GetNoClose();
                    var selectedRows = d.GetSelectedRows();
                    int index = -1;
                    foreach (var x in selectedRows) {
                        // A Form2 already in the document, or one whose register 3 marks are 150
                        // characters long, stops processing the remaining selected rows. The
                        // dialog loop still continues.
                        index = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecForm2.Index, d.GetFormB(x));
                        if (index != -1) {
                            Messages.Warning(this, "Выбранная форма 2 уже имеется в документе");
                            break;
                        }
                        string query = "select top 1 len(MarkCode) from RestsReg3 where BRegId=@bRegId and utmid=" + Requisites.UtmId;
                        object isMax = DbFunc.GetObject(query, new[] { new SqlParameter("@bRegId", d.GetFormB(x) + string.Empty) });
                        // Any register 3 row for this Form2 means part of the batch is on register
                        // 3, so the user must confirm; answering No also stops the remaining
                        // selected rows.
                        if (isMax != null) {
                            if (isMax.ToString().Equals("150")) {
                                Messages.Warning(this, "Запрет перемещения в регистр2 партии с новыми марками");
                                break;
                            }
                            if (Messages.Question(this, "ВНИМАНИЕ!!! Выбранная справка числится на остатках в регистре3\nВы действительно хотите продолжить?") == DialogResult.No) break;
                        }
                        int lastIndexSpec = UtilsDataGrid.GetMaxValueDataGrid(tableTransferSpec, colSpecIdentity.Index) + 1;
                        // The rest column is filled with the chosen quantity. The shipper columns
                        // stay empty until the grid is reloaded from the database.
                        index = tableTransferSpec.Rows.Add(new object[] { lastIndexSpec, d.GetAlcCode(x).Id, d.GetAlcCode(x).Name, d.GetQuantity(x), d.GetFormB(x), string.Empty, d.GetQuantity(x), null, null, d.GetCapacity(x) });
                        query = "insert into TransferToFromShopSpec(baseid, [Identity], ProductCode, Quantity, InformF2) values(" + currentAct.Id + ", " + lastIndexSpec + ", @alcCode, @quan, @informF2)";
                        SqlParameter[] pars = {
                            new SqlParameter("quan", d.GetQuantity(x)),
                            new SqlParameter("@alcCode", d.GetAlcCode(x).Id + string.Empty),
                            new SqlParameter("@informF2", d.GetFormB(x) + string.Empty)
                        };
                        // A failed insert is reported, but the row already added to the grid stays
                        // there.
                        if (DbFunc.ExecuteNonQuery(query, pars) == -2) {
                            Messages.Error(this, Properties.Resources.ErrorRunScript);
                        }
                    }
                    // The last row added becomes current and selected, which also refreshes its
                    // marks and description.
                    if (tableTransferSpec.RowCount > 0 && index >= 0) {
                        tableTransferSpec.CurrentCell = tableTransferSpec.Rows[index].Cells[colSpecIdentity.Index];
                        if (tableTransferSpec.CurrentRow != null) tableTransferSpec.CurrentRow.Selected = true;
                    }
                }
                d.Dispose();
            }
            else {
                DFindApShop d = new DFindApShop(true, false);
                bool bNoclose = true;
                while (bNoclose && d.ShowDialog() == DialogResult.OK) {
                    bNoclose = d.GetNoClose();
                    var selectedRows = d.GetSelectedRows();
                    int index = -1;
                    foreach (var x in selectedRows) {
                        int lastIndexSpec = UtilsDataGrid.GetMaxValueDataGrid(tableTransferSpec, colSpecIdentity.Index) + 1;
                        // For type 1, the capacity comes from the dialog's fourth column and the
                        // Form2 stays empty.
                        index = tableTransferSpec.Rows.Add(new object[] { lastIndexSpec, d.GetAlcCode(x).Id, d.GetAlcCode(x).Name, d.GetQuantity(x), string.Empty, string.Empty, d.GetQuantity(x), null, null, d.GetValue(x, 3) });
                        if (DbFunc.ExecuteNonQuery("insert into TransferToFromShopSpec(baseid, [Identity], ProductCode, Quantity, InformF2) values(" + currentAct.Id + ", " + lastIndexSpec + ", @alcCode, @quan, '')", new SqlParameter("@alcCode", d.GetAlcCode(x).Id + string.Empty), new SqlParameter("@quan", d.GetQuantity(x))) == -2) {
                            Messages.Error(this, Properties.Resources.ErrorRunScript);
                        }
                    }
                    if (index >= 0) {
                        tableTransferSpec.CurrentCell = tableTransferSpec.Rows[index].Cells[colSpecIdentity.Index];
                        if (tableTransferSpec.CurrentRow != null) tableTransferSpec.CurrentRow.Selected = true;
                    }
                }
                d.Dispose();
            }
        }

        /// <summary>
        /// Copies the selected list row's header into the editor, rebuilds currentAct from the row,
        /// loads its positions and opens tab 1. Editing is enabled only for status 0.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e) {
            if (tableTransfer.CurrentRow == null) return;
            tbNote.Text = tableTransfer.CurrentRow.Cells[colRepNote.Index].Value.ToString();
            tbNumber.Text = tableTransfer.CurrentRow.Cells[colRepNumber.Index].Value.ToString();
            // The editor's type combo index equals the type id: 0 is into the sales floor and 1 is
            // out of it.
            cbType.SelectedIndex = Convert.ToInt32(tableTransfer.CurrentRow.Cells[colRepTypeId.Index].Value.ToString());

            if (DateTime.TryParse(tableTransfer.CurrentRow.Cells[colRepDate.Index].Value.ToString(), out DateTime tmpData))
                dateTimeRep.Value = tmpData;
            // Filling the header controls above raised their change handlers, so isModify is reset
            // only after all of them have been set.
            isModify = false;
            currentAct = new talveRia.MoreClass.DocIdNumberType();
            int.TryParse(tableTransfer.CurrentRow.Cells[colRepIdentity.Index].Value.ToString(), out currentAct.Id);
            currentAct.Number = tbNumber.Text;
            int.TryParse(tableTransfer.CurrentRow.Cells[colRepTypeId.Index].Value.ToString(), out currentAct.Type);

            FillTableSpec();
            bool status = tableTransfer.CurrentRow.Cells[colRepStatus.Index].Value.ToString().Equals("0");
            SetStatusControl(status);
            // The rest column shows register 1 for type 0 and register 2 for type 1, matching the
            // rest tables used in FillTableSpec.
            colSpecRest.HeaderText = currentAct.Type == 0 ? "Остаток регистр 1" : "Остаток регистр 2";
            tabControlMain.SelectTab(1);
        }

        /// <summary>
        /// Reloads all positions of currentAct, keeping the user's sort. The select fills the 13
        /// grid columns in order, with '' for the Form2 choice button. A missing rest is shown as
        /// 0.
        /// </summary>
        private void FillTableSpec() {
            var qwery = "select a.[identity], a.ProductCode, b.fullname, a.Quantity, a.InformF2, '', coalesce(r.Quantity,0), f2.ClientIdShipper, c.ShortName, b.Capacity, a.bottlingDate, b.ProductVCode, f2.TTNDate from TransferToFromShopSpec a left join Ap b on a.ProductCode=b.AlcCode left join FormAB f2 on f2.InformRegId=a.InformF2 left join Clients c on c.ClientRegId=f2.ClientIdShipper";
            // Type 1 joins the register 2 rest by alc code. Type 0 joins the register 1 rest by
            // alc code and Form2, so a type 0 row without a Form2 gets a rest of 0.
            if (currentAct.Type == 1) qwery += " left join RestsShopTmp r on a.ProductCode=r.AlcCode and r.utmid=" + Requisites.UtmId;
            else qwery += " left join RestsTmp r on a.ProductCode=r.AlcCode and r.utmid=" + Requisites.UtmId + " and r.F2RegId=a.InformF2";
            qwery += " where a.BaseId=" + currentAct.Id;
            var col = tableTransferSpec.SortedColumn;
            var sort = tableTransferSpec.SortOrder;
            DbFunc.GetTable(tableTransferSpec, qwery);
            if (col != null && sort != System.Windows.Forms.SortOrder.None) tableTransferSpec.Sort(col, sort == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
        }

        /// <summary>
        /// Switches the editor between editable and read-only. Mark entry buttons are not switched
        /// here; they depend on CheckStatusDoc, which calls this method with false when it finds
        /// the document locked.
        /// </summary>
        private void SetStatusControl(bool status) {
            colSpecQuantity.ReadOnly = !status;
            colSpecForm2.ReadOnly = !status;
            colSpecForm2Choise.Visible = status;
            miFillPassiveRest.Enabled = status && currentAct.Type == 0;
            btnAdd.Enabled = status;
            btnDel.Enabled = status;
            dateTimeRep.Enabled = status;

            tbNote.ReadOnly = !status;
            tbNumber.ReadOnly = !status;
            btnSave.Enabled = status;
        }

        /// <summary>
        /// Deletes the selected positions, or the current one when none is selected, together with
        /// their marks, from the database and then from the grid. Afterwards the mark grid is
        /// reloaded for the new current row, or with "0" when no row is current.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e) {
            if (!CheckStatusDoc()) return;
            if (tableTransferSpec.SelectedRows.Count == 0 && tableTransferSpec.CurrentRow == null) return;

            if (Messages.Question(this, Properties.Resources.QuestionDelPosition) == DialogResult.No) return;

            // With no selected rows, only the current row is removed.
            if (tableTransferSpec.SelectedRows.Count == 0 && tableTransferSpec.CurrentRow != null) {
                object currentIdentity = tableTransferSpec.CurrentRow.Cells[colSpecIdentity.Index].Value ?? DBNull.Value;
                DbFunc.ExecuteNonQuery("delete from TransferToFromShopSpec where BaseId=" + currentAct.Id + " and [Identity]=@identity", new SqlParameter("@identity", currentIdentity));
                DbFunc.ExecuteNonQuery("delete from TransferToFromShopMark where BaseId=" + currentAct.Id + " and PosId=@identity", new SqlParameter("@identity", currentIdentity));
                tableTransferSpec.Rows.RemoveAt(tableTransferSpec.CurrentRow.Index);
            }
            else {
                foreach (DataGridViewRow y in tableTransferSpec.SelectedRows) {
                    object rowIdentity = y.Cells[colSpecIdentity.Index].Value ?? DBNull.Value;
                    DbFunc.ExecuteNonQuery("delete from TransferToFromShopSpec where BaseId=" + currentAct.Id + " and [Identity]=@identity", new SqlParameter("@identity", rowIdentity));
                    DbFunc.ExecuteNonQuery("delete from TransferToFromShopMark where BaseId=" + currentAct.Id + " and PosId=@identity", new SqlParameter("@identity", rowIdentity));
                    tableTransferSpec.Rows.RemoveAt(y.Index);
                }
            }
            if (tableTransferSpec.CurrentRow == null) FillTableMarkCode("0");
            else FillTableMarkCode(tableTransferSpec.CurrentRow.Cells[colSpecIdentity.Index].Value.ToString());
        }

        private void tableActSpec_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            if (e.ColumnIndex == colSpecQuantity.Index) {
                // Quantity must parse as a float and be zero or more; otherwise the edit is
                // cancelled and stays open.
                if (!float.TryParse(e.FormattedValue.ToString(), out var tmpQ) || tmpQ < 0) {
                    e.Cancel = true;
                    Messages.Error(this, Properties.Resources.NoCorrectEnter);
                }
            }
            else if (e.ColumnIndex == colSpecForm2.Index) {
                // Finds the first row with the same Form2. If that is the edited row itself, it
                // searches on from the next row, so only another row holding the value counts as a
                // duplicate.
                if (isEdit == true && !string.IsNullOrEmpty(e.FormattedValue.ToString())) {
                    int ind = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecForm2.Index, e.FormattedValue.ToString());
                    if (ind == e.RowIndex) ind = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecForm2.Index, e.FormattedValue.ToString(), ind + 1);
                    if (ind != -1) {
                        e.Cancel = true;
                        Messages.Warning(this, "Введённая форма 2 уже имеется в документе");
                    }
                }
            }
        }

        /// <summary>
        /// Highlights only the current position by clearing the highlight colour from every other
        /// row, then shows its product description and its marks.
        /// </summary>
        private void tableActSpec_SelectionChanged(object sender, EventArgs e) {
            if (tableTransferSpec.CurrentRow == null) return;
            foreach (DataGridViewRow row in tableTransferSpec.Rows) {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow)) row.DefaultCellStyle.BackColor = Color.Empty;
            }
            tableTransferSpec.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            FillProductProperty();
            FillTableMarkCode(tableTransferSpec.CurrentRow.Cells[colSpecIdentity.Index].Value.ToString());
        }

        /// <summary>
        /// An empty result simply leaves the mark grid empty.
        /// </summary>
        private void FillTableMarkCode(string posId) {
            string qwery = "select MarkCode from TransferToFromShopMark where PosId=@posId and BaseId=" + currentAct.Id;
            DbFunc.GetTable(tableMarks, qwery, new[] { new SqlParameter("@posId", posId ?? (object)DBNull.Value) });
        }

        /// <summary>
        /// When the product is not found, the previous description text stays in place.
        /// </summary>
        private void FillProductProperty() {
            if (tableTransferSpec.CurrentRow == null) return;
            var ap = DbFunc.GetAp(tableTransferSpec.CurrentRow.Cells[colSpecAlcCode.Index].Value.ToString());
            if (ap != null) {
                richTbDescription.Text = "Ёмкость: " + ap.Capacity + "\n" + "Содержание спирта: " + ap.AlcVolume + "\n" + "Код алк. продукции: " + ap.ProductVCode;
            }
        }

        private void tbNote_TextChanged(object sender, EventArgs e) {
            isModify = true;
        }

        private void dateTimeAct_ValueChanged(object sender, EventArgs e) {
            isModify = true;
        }

        /// <summary>
        /// Sends the selected list document to EGAIS after confirmation. Only status 0 documents
        /// may be sent, and type 0 documents need a second confirmation. On success the list
        /// reloads with the document still selected.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e) {
            if (tableTransfer.CurrentRow == null) return;
            if (Messages.Question(this, Properties.Resources.QuestionSendDocToEgais) == DialogResult.No) return;
            if (!tableTransfer.CurrentRow.Cells[colRepStatus.Index].Value.ToString().Equals("0")) {
                Messages.Warning(this, Properties.Resources.ResendDocBan);
                return;
            }
            // currentAct is refreshed from the row because GetTransferToShop and
            // GetTransferFromShop read the document by currentAct.Id.
            int.TryParse(tableTransfer.CurrentRow.Cells[colRepIdentity.Index].Value.ToString(), out currentAct.Id);
            int.TryParse(tableTransfer.CurrentRow.Cells[colRepTypeId.Index].Value.ToString(), out currentAct.Type);

            if (currentAct.Type == 0) {
                if (Messages.Question(this, "ФСРАР ввели запрет на перемещение в регистр 2.\r\nПродолжить отправку документа?") == DialogResult.No) {
                    return;
                }
            }

            // Type 0 builds a TransferToShop document and type 1 builds a TransferFromShop
            // document. A null result means the builder has already refused, so only the generic
            // not-sent warning follows.
            var q = currentAct.Type == 0 ? GetTransferToShop() : GetTransferFromShop();
            if (q != null) {
                Cursor = Cursors.WaitCursor;
                var query = QueryToUtm.SendTransfer(q, currentAct.Id);
                Cursor = Cursors.Default;

                if (query.Result) {
                    FillTableReps();
                    SelectRowInTable();
                    Messages.Information(this, Properties.Resources.DocSended);
                }
                else Messages.Error(this, Properties.Resources.DocNotSended + query.Mess);
            }
            else {
                Messages.Warning(this, Properties.Resources.DocNotSended);
            }
        }

        /// <summary>
        /// Loads the document through DbFunc.GetTransferToShop and wraps it in a Documents envelope
        /// owned by this FSRAR id, with version 1.0. It returns null after showing a message when
        /// loading fails, the content is empty or the date is too old.
        /// </summary>
        private Documents GetTransferToShop() {
            var queryRes = DbFunc.GetTransferToShop(currentAct.Id);
            if (queryRes.Result) {
                TransferToShopType doc = (TransferToShopType)queryRes.Obj;
                if (doc == null || doc.Content.Length == 0) {
                    Messages.Error(this, Properties.Resources.EmptyDoc);
                    return null;
                }
                // Documents dated more than 3 days before today are refused. For example, on day D
                // a date of D−3 passes and D−4 is refused; the time of day is ignored.
                if (doc.Header.TransferDate.Date < DateTime.Now.Date.AddDays(-3)) {
                    Messages.Warning(this, "Дата документа меньше текущей даты более, чем на 3 дня");
                    return null;
                }
                Documents d = new Documents {
                    Owner = new SenderInfo { FSRAR_ID = Requisites.FsrarId },
                    Version = "1.0",
                    Document = new DocBody {
                        Item = doc,
                        ItemElementName = ItemChoiceType.TransferToShop
                    }
                };
                return d;
            }
            Messages.Error(this, queryRes.Mess);
            return null;
        }

        /// <summary>
        /// Same flow as GetTransferToShop, for type 1 documents, using TransferFromShop as the
        /// envelope item.
        /// </summary>
        private Documents GetTransferFromShop() {
            var queryRes = DbFunc.GetTransferFromShop(currentAct.Id);
            if (queryRes.Result) {
                TransferFromShopType doc = (TransferFromShopType)queryRes.Obj;
                if (doc == null || doc.Content.Length == 0) {
                    Messages.Error(this, Properties.Resources.EmptyDoc);
                    return null;
                }
                if (doc.Header.TransferDate.Date < DateTime.Now.Date.AddDays(-3)) {
                    Messages.Warning(this, "Дата документа меньше текущей даты более, чем на 3 дня");
                    return null;
                }
                Documents d = new Documents {
                    Owner = new SenderInfo { FSRAR_ID = Requisites.FsrarId },
                    Version = "1.0",
                    Document = new DocBody {
                        Item = doc,
                        ItemElementName = ItemChoiceType.TransferFromShop
                    }
                };
                return d;
            }
            Messages.Error(this, queryRes.Mess);
            return null;
        }

        /// <summary>
        /// Deletes the selected document after confirmation. A password is needed when the UTM
        /// setting requires one, or when the status is anything other than editable or rejected.
        /// </summary>
        private void btnDelAct_Click(object sender, EventArgs e) {
            if (tableTransfer.CurrentRow == null) return;
            if (Messages.Question(this, Properties.Resources.QuestionDelDoc) == DialogResult.Yes) {
                // If the stored status is not a valid EnumStatusDocument, the delete stops without
                // a message.
                if (!Enum.TryParse(tableTransfer.CurrentRow.Cells[colRepStatus.Index].Value.ToString(), out EnumStatusDocument status)) return;

                if (Requisites.Utm.DelWithPass || (status != EnumStatusDocument.NoStatus && status != EnumStatusDocument.ResultRejected && status != EnumStatusDocument.OperationReject)) {
                    InputDialog input = new InputDialog("Введите пароль", true);
                    if (input.ShowDialog() == DialogResult.OK) {
                        // A wrong password, or cancelling the password dialog, ends the command
                        // without a message.
                        if (!input.GetPassword().Equals(Requisites.Pass)) return;
                    }
                    else
                        return;
                }
                // DelTransfer runs only when the id parses. Its failure is reported, and the list
                // reloads in either case.
                if (int.TryParse(tableTransfer.CurrentRow.Cells[colRepIdentity.Index].Value.ToString(), out int id) && !DbFunc.DelTransfer(id))
                    Messages.Error(this, Properties.Resources.ErrorDelDoc);
                FillTableReps();
            }
        }

        /// <summary>
        /// Fills the two display columns left blank by FillTableReps: the status text from the enum
        /// description and the type text from the hidden type id. When Requisites.UseColorTTN is
        /// on, it colours the id cell with the same colours as the status filter.
        /// </summary>
        private void tableActs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            if (Enum.TryParse(tableTransfer.Rows[e.RowIndex].Cells[colRepStatus.Name].Value.ToString(), out EnumStatusDocument status))
                tableTransfer.Rows[e.RowIndex].Cells[colRepStatusView.Name].Value = UtilEnums<EnumStatusDocument>.GetDescription(status.ToString());

            if (tableTransfer.Rows[e.RowIndex].Cells[colRepTypeId.Index].Value.ToString().Equals("0"))
                tableTransfer.Rows[e.RowIndex].Cells[colRepType.Index].Value = "В торговый зал";
            else
                tableTransfer.Rows[e.RowIndex].Cells[colRepType.Index].Value = "Из торгового зала";

            if (Requisites.UseColorTTN) {
                if (status == EnumStatusDocument.NoStatus) tableTransfer.Rows[e.RowIndex].Cells[colRepIdentity.Index].Style.BackColor = Color.Orange;
                else if (status == EnumStatusDocument.Sended || status == EnumStatusDocument.ResultAccepted) tableTransfer.Rows[e.RowIndex].Cells[colRepIdentity.Index].Style.BackColor = Color.LightSteelBlue;
                else if (status == EnumStatusDocument.OperationAccepted) tableTransfer.Rows[e.RowIndex].Cells[colRepIdentity.Index].Style.BackColor = Color.MediumSeaGreen;
                else if (status == EnumStatusDocument.OperationReject || status == EnumStatusDocument.ResultRejected) tableTransfer.Rows[e.RowIndex].Cells[colRepIdentity.Index].Style.BackColor = Color.OrangeRed;
            }
        }

        private void tableActs_SelectionChanged(object sender, EventArgs e) {
            // Tickets are cleared before the guard check, so they stay empty while the list is
            // being rebuilt.
            tableTransferTikets.Rows.Clear();
            if (tableTransfer.CurrentRow == null || notUpdateTiket) return;
            foreach (DataGridViewRow row in tableTransfer.Rows) {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow)) row.DefaultCellStyle.BackColor = Color.Empty;
            }
            tableTransfer.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;

            // Selecting a list row also rewrites currentAct's Type and Id, so later menu commands
            // act on the selected document.
            currentAct.Type = int.Parse(tableTransfer.CurrentRow.Cells[colRepTypeId.Index].Value.ToString());
            currentAct.Id = int.Parse(tableTransfer.CurrentRow.Cells[colRepIdentity.Index].Value.ToString());

            // Shows tickets of both transfer directions linked to this document and this UTM,
            // oldest first. Conclusion and comment fall back to the operation result and operation
            // comment.
            string qwery = "select t.id, t.[identity], t.TicketDate, t.DocId, t.TransportId, t.RegID, t.DocType, coalesce(t.ResultConclusion, t.OperationResult), coalesce(t.ResultComment, t.OperationComment), t.OperationName, fname from Tickets t where t.DocType in ('TRANSFERFROMSHOP', 'TRANSFERTOSHOP') and t.UtmId=" + Requisites.UtmId + " and t.BaseID=" + currentAct.Id + " order by TicketDate";
            DbFunc.GetTable(tableTransferTikets, qwery);

            Enum.TryParse(tableTransfer.CurrentRow.Cells[colRepStatus.Index].Value.ToString(), out EnumStatusDocument st);
            // Only a document still at NoStatus can be sent.
            btnSend.Enabled = st == EnumStatusDocument.NoStatus;
            // Returning to register 1 is offered only for accepted type 0 documents.
            if (currentAct.Type != 0 || st != EnumStatusDocument.OperationAccepted) {
                miFromShop.Enabled = false;
                return;
            }
            miFromShop.Enabled = true;
        }

        private void tableActs_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e == null || e.RowIndex == -1 || e.ColumnIndex == -1) return;
            // Double-clicking TransportId opens the query tab filtered by it, and double-clicking
            // the base waybill opens that waybill. Any other cell opens the document in the
            // editor.
            if (e.ColumnIndex == colRepTransportId.Index) {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByTransportId, tableTransfer.Rows[e.RowIndex].Cells[colRepTransportId.Index].Value.ToString() } }, EnumTabType.Query);
                return;
            }
            if (e.ColumnIndex == colRepBaseTTN.Index) {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ById, tableTransfer.Rows[e.RowIndex].Cells[colRepBaseTTNId.Index].Value.ToString() } }, EnumTabType.WayBill);
                return;
            }
            btnOpen_Click(sender, e);
        }

        /// <summary>
        /// Clicking the file button opens the stored XML path through UtilsMore.OpenFile.
        /// </summary>
        private void tableActs_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex != -1 && e.ColumnIndex == colRepFName.Index)
                UtilsMore.OpenFile(tableTransfer.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
        }

        private void cbDocType_SelectedIndexChanged(object sender, EventArgs e) {
            FillTableReps();
        }

        /// <summary>
        /// Owner-draws each status entry as a 20×20 colour swatch at the left, with the name drawn
        /// 20 pixels to the right.
        /// </summary>
        private void cbStatusTTN_DrawItem(object sender, DrawItemEventArgs e) {
            if (e.Index < 0) return;
            Graphics g = e.Graphics;
            Rectangle rect = e.Bounds;
            talveRia.MoreClass.ColorTTNStatus item = (talveRia.MoreClass.ColorTTNStatus)cbStatusTTN.Items[e.Index];
            Font font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            Brush brush = new SolidBrush(item.Color);
            g.DrawString(item.ItemName, font, Brushes.Black, rect.X + 20, rect.Top);
            g.FillRectangle(brush, rect.X, rect.Y, 20, 20);
        }

        private void cbStatusTTN_SelectedIndexChanged(object sender, EventArgs e) {
            FillTableReps();
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e) {
            isModify = true;
        }

        /// <summary>
        /// Writes edited cells straight to TransferToFromShopSpec. A non-empty Form2 from a batch
        /// whose register 3 marks are 150 characters long is cleared instead of stored. For type 0
        /// documents the user must confirm each non-empty Form2, and declining clears it. An
        /// emptied Form2 writes nothing.
        /// </summary>
        private void tableTransferSpec_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex == -1) return;

            if (e.ColumnIndex == colSpecForm2.Index) {
                string currForm2 = tableTransferSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString() + string.Empty;
                if (!string.IsNullOrEmpty(currForm2)) {
                    object isMax = DbFunc.GetObject("select top 1 len(MarkCode) from RestsReg3 where BRegId=@bRegId and utmid=" + Requisites.UtmId, new[] { new SqlParameter("@bRegId", currForm2) });
                    if (isMax != null && isMax.ToString().Equals("150")) {
                        Messages.Warning(this, "Запрет перемещения партии с новыми марками");
                        // Clearing the cell raises this handler again with an empty value, which
                        // returns without writing.
                        tableTransferSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }
                    if (currentAct.Type == 0 && Messages.Question(this, "ВНИМАНИЕ!!! Выбранная справка числится на остатках в регистре3\nВы действительно хотите продолжить?") == DialogResult.No) {
                        tableTransferSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }

                    if (DbFunc.ExecuteNonQuery("update TransferToFromShopSpec set InformF2=@informF2 where [Identity]=@identity and BaseId=" + currentAct.Id, new[] { new SqlParameter("@informF2", tableTransferSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString() + string.Empty), new SqlParameter("@identity", tableTransferSpec.Rows[e.RowIndex].Cells[colSpecIdentity.Index].Value ?? DBNull.Value) }) == -2) {
                        Messages.Error(this, Properties.Resources.ErrorRunScript);
                        return;
                    }
                }
            }
            else if (e.ColumnIndex == colSpecQuantity.Index) {
                // The quantity is sent as text with a decimal comma replaced by a dot.
                if (DbFunc.ExecuteNonQuery("update TransferToFromShopSpec set Quantity=@quantity where [Identity]=@identity and BaseId=" + currentAct.Id, new[] { new SqlParameter("@quantity", tableTransferSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace(',', '.')), new SqlParameter("@identity", tableTransferSpec.Rows[e.RowIndex].Cells[colSpecIdentity.Index].Value ?? DBNull.Value) }) == -2) {
                    Messages.Error(this, Properties.Resources.ErrorRunScript);
                }
            }
        }

        /// <summary>
        /// Double-clicking a filled Form2 opens the Form2 tab for it. Double-clicking the alc code
        /// or the name opens the product tab.
        /// </summary>
        private void tableTransferSpec_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e == null || e.RowIndex == -1 || e.ColumnIndex == -1) return;
            if (e.ColumnIndex == colSpecForm2.Index) {
                if (!string.IsNullOrEmpty(tableTransferSpec.Rows[e.RowIndex].Cells[colSpecForm2.Index].Value?.ToString() + string.Empty)) {
                    MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, tableTransferSpec.Rows[e.RowIndex].Cells[colSpecForm2.Index].Value.ToString() } }, EnumTabType.Form2);
                    return;
                }
            }
            if (e.ColumnIndex == colSpecAlcCode.Index || e.ColumnIndex == colSpecName.Index) {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByAlcCode, tableTransferSpec.Rows[e.RowIndex].Cells[colSpecAlcCode.Index].Value.ToString() } }, EnumTabType.Ap);
            }
        }

        /// <summary>
        /// The choice button opens a list of Form2 values for the row's product while the document
        /// is editable. Picking one that another row already holds is refused; otherwise the cell
        /// is set, and CellValueChanged stores it.
        /// </summary>
        private void tableTransferSpec_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (btnSave.Enabled && e.RowIndex != -1 && e.ColumnIndex == colSpecForm2Choise.Index) {
                // Single quotes are doubled because the alc code is written into the SQL text
                // below.
                string alccode = (tableTransferSpec.Rows[e.RowIndex].Cells[colSpecAlcCode.Index].Value?.ToString() + string.Empty).Replace("'", "''");
                if (currentAct.Type == 1) {
                    // For type 1, candidates come from Form2 values used in accepted type 0
                    // transfers, joined with incoming waybills, inventory acts or production
                    // reports. The second result column is the Form2 that is picked.
                    string query = "select ds.RegId Справка1, ff.InformF2 Справка2, f2.TTNDate ДатаТТН, f2.TTNNumber НомерТТН, coalesce(cl.FullName, f2.ClientIdShipper) Поставщик, coalesce(f2.realbottlingdate,f1.realbottlingdate, f1.BottlingDate) ДатаРозлива, ds.RealQuantity Количество from (select distinct ts.InformF2 from TransferToFromShopSpec ts inner join TransferToFromShop th on ts.BaseId = th.id where th.utmid=" + Requisites.UtmId + " and ts.ProductCode ='" + alccode + "' and th.Status=5 and th.Type=0) ff left join TTNInformBRegContent ibs on ibs.InformBRegId = ff.InformF2 " +
                                   "inner join TTNInformBReg ib on ibs.BaseId = ib.Id inner join docspec ds on ds.DocId=ib.BaseId and ds.[Identity]=ibs.[Identity] left join form1 f1 on ds.RegId=f1.InformRegId left join formab f2 on ff.InformF2 = f2.InformRegId " +
                                   "left join Clients cl ON f2.ClientIdShipper=cl.ClientRegId " +
                                   "union " +
                                   "select ais.InformARegId, ts.InformF2, f2.TTNDate, f2.TTNNumber, coalesce(cl.FullName, f2.ClientIdShipper), coalesce(f2.realbottlingdate,f1.realbottlingdate, f1.BottlingDate), acs.Quantity " +
                                   "from (select distinct ts.InformF2 from TransferToFromShopSpec ts inner join TransferToFromShop th on ts.BaseId = th.id where th.utmid=" + Requisites.UtmId + " and ts.ProductCode ='" + alccode + "' and th.Status=5 and th.Type=0) ts " +
                                   "inner join ActInventoryInformBRegSpec ais ON ais.InformBBRegId=ts.InformF2 inner join ActInventoryInformBReg ai on ais.BaseId=ai.Id inner join ActChargeSpec acs on acs.BaseId=ai.BaseId and acs.[Identity]=ais.[Identity] " +
                                   "left join FormAB f2 ON ts.InformF2=f2.InformRegId " +
                                   "left join Clients cl ON f2.ClientIdShipper=cl.ClientRegId " +
                                   "left join Form1 f1 ON ais.InformARegId=f1.InformRegId " +
                                   "union " +
                                   "select rfs.InformF1RegId, ts.InformF2, ph.Date, ph.Number, cl.FullName, ph.ProducedDate, phs.Quantity " +
                                   "from (select distinct ts.InformF2 from TransferToFromShopSpec ts inner join TransferToFromShop th on ts.BaseId = th.id where th.utmid=" + Requisites.UtmId + " and ts.ProductCode ='" + alccode + "' and th.Status=5 and th.[Type]=0) ts " +
                                   "inner join RepInformF1RegSpec rfs ON rfs.InformF2RegId=ts.InformF2 inner join RepInformF1Reg rfh on rfh.id=rfs.baseid inner join RepProduced ph on rfh.baseid=ph.[identity] inner join RepProducedSpec phs on phs.BaseId=ph.[Identity] and rfs.[Identity]=phs.[Identity] inner join Clients cl ON ph.Producer=cl.ClientRegId " +
                                   "order by ff.InformF2 desc";
                    DUniversnalTable d = new DUniversnalTable(this, query, false);
                    // When no earlier transfer used the product, the list falls back to all FormAB
                    // records for this product sent to this FSRAR id.
                    if (d.GetRowCount() == 0) {
                        query = "select ds.RegId Справка1, f2.InformRegId Справка2, f2.TTNDate ДатаТТН, f2.TTNNumber НомерТТН, coalesce(cl.FullName, f2.ClientIdShipper) Поставщик, coalesce(f2.realbottlingdate,f1.realbottlingdate, f1.BottlingDate) ДатаРозлива, ds.RealQuantity Количество " +
                                "from FormAB f2 left join Clients cl on f2.ClientIdShipper=cl.ClientRegId left join TTNInformBRegContent ibc on ibc.InformBRegId=f2.InformRegId left join TTNInformBReg ib on ib.Id=ibc.BaseId and ib.utmid=" + Requisites.UtmId + " left join DocSpec ds on ds.DocId=ib.BaseId and ibc.[Identity]=ds.[Identity] left join Form1 f1 on f1.InformRegId=ds.RegId where f2.AlcCode='" + alccode + "' and f2.ClientIdConsignee='" + (Requisites.FsrarId + string.Empty).Replace("'", "''") + "' order by f2.InformRegId desc";
                        d.UpdateTable(query);
                    }
                    // The last fallback lists the Form2 values of accepted incoming waybills for
                    // this product.
                    if (d.GetRowCount() == 0) {
                        query = "select ds.RegId Справка1, ibs.InformBRegId Справка2, f2.TTNDate ДатаТТН, f2.TTNNumber НомерТТН, coalesce(cl.FullName, f2.ClientIdShipper) Поставщик, coalesce(f2.realbottlingdate,f1.realbottlingdate, f1.BottlingDate) ДатаРозлива, ds.RealQuantity Количество " +
                                "from WayBill w inner join TTNInformBReg ib on w.id=ib.baseid inner join TTNInformBRegContent ibs on ibs.BaseId = ib.Id inner join docspec ds on ds.DocId=ib.BaseId and ds.[Identity]=ibs.[Identity] left join form1 f1 on ds.RegId=f1.InformRegId left join formab f2 on ibs.InformBRegId = f2.InformRegId left join Clients cl ON f2.ClientIdShipper=cl.ClientRegId where ib.utmid=" + Requisites.UtmId + " and ds.alccode ='" + alccode + "' and w.Status=5 and w.DocType=0 order by ibs.InformBRegId desc";
                        d.UpdateTable(query);
                    }
                    var result = d.ShowDialog();
                    if (result == DialogResult.OK) {
                        int index = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecForm2.Index, d.GetValue(1));
                        // The row being edited does not count as a duplicate; the search skips
                        // past it.
                        if (index == e.RowIndex) index = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecForm2.Index, d.GetValue(1), index + 1);
                        if (index != -1) {
                            Messages.Error(this, "Выбранная справка имеется в документе в позиции №" + tableTransferSpec.Rows[index].Cells[colSpecIdentity.Index].Value?.ToString());
                            return;
                        }
                        tableTransferSpec.Rows[e.RowIndex].Cells[colSpecForm2.Index].Value = d.GetValue(1);
                    }
                    return;
                }
                else {
                    // For type 0, candidates are the register 1 rests of this product, so the
                    // chosen entry's quantity can also fill the rest column.
                    string query = "select r.F1RegId Справка1, r.F2RegId Справка2, f2.TTNDate ДатаТТН, f2.TTNNumber НомерТТН, coalesce(cl.FullName, f2.ClientIdShipper) Поставщик, coalesce(f2.realbottlingdate,f1.realbottlingdate, f1.BottlingDate) ДатаРозлива, r.Quantity Количество " +
                        "from RestsTmp r left join Form1 f1 ON r.F1RegId=f1.InformRegId left join FormAB f2 ON r.F2RegId=f2.InformRegId left join Clients cl ON cl.ClientRegId=f2.ClientIdShipper where r.utmid=" + Requisites.UtmId + " and r.AlcCode='" + alccode + "' order by r.F2RegId desc";
                    DUniversnalTable d = new DUniversnalTable(this, query, false);
                    if (d.ShowDialog() == DialogResult.OK) {
                        int index = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecForm2.Index, d.GetValue(1));
                        if (index == e.RowIndex) index = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecForm2.Index, d.GetValue(1), index + 1);
                        if (index != -1) {
                            Messages.Error(this, "Выбранная справка имеется в документе в позиции №" + tableTransferSpec.Rows[index].Cells[colSpecIdentity.Index].Value?.ToString());
                            return;
                        }
                        tableTransferSpec.Rows[e.RowIndex].Cells[colSpecForm2.Index].Value = d.GetValue(1);
                        tableTransferSpec.Rows[e.RowIndex].Cells[colSpecRest.Index].Value = d.GetValue(6);
                    }
                }
            }
        }

        private void tableTransferTikets_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex != -1 && e.ColumnIndex == colTicketFName.Index) {
                UtilsMore.OpenFile(tableTransferTikets.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                return;
            }
            if (e.RowIndex != -1 && e.ColumnIndex == colTiketsComment.Index) {
                new DLog(tableTransferTikets.Rows[e.RowIndex].Cells[colTiketsComment.Index].Value.ToString()).ShowDialog();
                return;
            }
        }

        private void tbNumber_TextChanged(object sender, EventArgs e) {
            isModify = true;
        }

        /// <summary>
        /// Typing a printable character in the alc code or name column opens the FindSpec search
        /// popup near the button panel. fun is 1 when the name column has focus and 0 for the alc
        /// code.
        /// </summary>
        private void tableTransferSpec_KeyPress(object sender, KeyPressEventArgs e) {
            int[] colsIndex = { colSpecAlcCode.Index, colSpecName.Index };
            if (tableTransferSpec.CurrentCell == null || (tableTransferSpec.CurrentCell.ColumnIndex != colSpecAlcCode.Index && tableTransferSpec.CurrentCell.ColumnIndex != colSpecName.Index)) return;
            if (char.IsControl(e.KeyChar)) return;
            int fun = 0;
            if (tableTransferSpec.CurrentCell.ColumnIndex == colSpecName.Index) fun = 1;
            Point location = MainForm.OnGetLocation();
            var newF = new FindSpec(location.X + panelButtonsAddDel.Location.X, location.Y + panelButtonsAddDel.Location.Y + 75, e.KeyChar, tableTransferSpec, colsIndex, fun);
            newF.Show();
        }

        /// <summary>
        /// Reads the status from the database rather than the grid. When the document is no longer
        /// at status 0, it locks the editor and warns the user.
        /// </summary>
        private bool CheckStatusDoc() {
            if (DbFunc.GetObject("select 1 from TransferToFromShop where [status]=0 and id=" + currentAct.Id) == null) {
                SetStatusControl(false);
                Messages.Warning(this, "Документ запрещён для редактирования");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds scanned or typed marks one at a time while the dialog's no-close option is set. The
        /// status is checked again before each mark, and each refusal is shown as a warning.
        /// </summary>
        private void btnAddMark_Click(object sender, EventArgs e) {
            DNewMark d = new DNewMark(true, false, null);

            bool bNoClose = true;
            while (bNoClose && d.ShowDialog() == DialogResult.OK) {
                if (!CheckStatusDoc()) return;
                bNoClose = d.GetNoCloseChecked();
                string code = d.GetMarkCode();
                string result = AddMark(code);
                if (!string.IsNullOrEmpty(result))
                    Messages.Warning(this, result);
                d.ClearCode();
            }
        }

        /// <summary>
        /// Unless every mark of the current position is selected, codes are asked for one by one.
        /// Each one is removed from whichever position holds it, and that position is deleted when
        /// its recounted quantity drops to 0. When all marks are selected, which includes a
        /// position without marks, the whole position is deleted.
        /// </summary>
        private void btnDelMark_Click(object sender, EventArgs e) {
            if (!CheckStatusDoc()) return;
            if (tableTransferSpec.CurrentRow == null) return;

            if (tableMarks.SelectedRows.Count != tableMarks.RowCount) {
                DNewMark d = new DNewMark(true, false, " для удаления");

                bool bNoClose = true;
                while (bNoClose && d.ShowDialog() == DialogResult.OK) {
                    if (!CheckStatusDoc()) return;
                    bNoClose = d.GetNoCloseChecked();
                    string code = d.GetMarkCode();
                    // MarkContains returns the PosId of the position that holds the code, which is
                    // matched against the identity column below.
                    string SpecAlcCode = MarkContains(code);

                    if (!string.IsNullOrEmpty(SpecAlcCode)) {
                        int index = UtilsDataGrid.IndexOf(tableTransferSpec, colSpecIdentity.Index, SpecAlcCode);
                        if (index != -1) {
                            tableTransferSpec.CurrentCell = tableTransferSpec.Rows[index].Cells[colSpecIdentity.Index];
                            // Making the position current reloads the mark grid so the code can be
                            // found in it.
                            tableActSpec_SelectionChanged(null, null);
                            int indx = UtilsDataGrid.IndexOf(tableMarks, colMarkCode.Index, code);
                            if (indx != -1) {
                                tableMarks.CurrentCell = tableMarks.Rows[indx].Cells[colMarkCode.Index];
                                var row = tableMarks.Rows[indx];
                                if (DbFunc.ExecuteNonQuery("delete from TransferToFromShopMark where MarkCode=@code and BaseId=" + currentAct.Id, new[] { new SqlParameter("@code", code ?? string.Empty) }) == -2) {
                                    Messages.Error(this, Properties.Resources.ErrorRunScript);
                                    return;
                                }
                                tableMarks.Rows.RemoveAt(row.Index);

                                // The quantity is recounted from the remaining marks before the
                                // zero check below.
                                UpdateSpecRow(index);
                                if (float.Parse(tableTransferSpec.Rows[index].Cells[colSpecQuantity.Index].Value.ToString()) <= 0) {
                                    DbFunc.ExecuteNonQuery("delete from TransferToFromShopSpec where BaseId=" + currentAct.Id + " and [Identity]=@identity", new SqlParameter("@identity", tableTransferSpec.Rows[index].Cells[colSpecIdentity.Index].Value ?? DBNull.Value));
                                    tableTransferSpec.Rows.RemoveAt(index);
                                }
                                d.ClearCode();
                                continue;
                            }
                        }
                    }
                    // Reached when the code is in no position, or when its position or row is
                    // missing from the grids.
                    Messages.Warning(this, "Марка не найдена в документе");
                    d.ClearCode();
                }
            }
            else if (Messages.Question(this, "Удалить выделенные марки?") == DialogResult.Yes) {
                // Removes all marks of the current position, then the position itself.
                object markIdentity = tableTransferSpec.CurrentRow.Cells[colSpecIdentity.Index].Value ?? DBNull.Value;
                if (DbFunc.ExecuteNonQuery("delete from TransferToFromShopMark where PosId=@identity and BaseId=" + currentAct.Id, new SqlParameter("@identity", markIdentity)) == -2) {
                    Messages.Error(this, Properties.Resources.ErrorRunScript);
                    return;
                }
                DbFunc.ExecuteNonQuery("delete from TransferToFromShopSpec where BaseId=" + currentAct.Id + " and [Identity]=@identity", new SqlParameter("@identity", markIdentity));
                tableMarks.Rows.Clear();
                tableTransferSpec.Rows.RemoveAt(tableTransferSpec.CurrentRow.Index);
            }
        }

        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e) {
            // The mark panel is shown only for type 1 documents, with 135 pixels kept for it. For
            // type 0 the splitter is moved to the bottom and the panel is hidden.
            if (tabControlMain.SelectedIndex == 1) {
                if (currentAct.Type == 1) {
                    splitContainerTables.Panel2.Visible = true;
                    splitContainerTables.SplitterDistance = splitContainerTables.Height - 135;
                }
                else {
                    splitContainerTables.Panel2.Visible = false;
                    splitContainerTables.SplitterDistance = splitContainerTables.Height;
                }
            }
        }

        private void tableTransferSpec_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            isEdit = true;
            // Editing is refused once the database shows the document is no longer editable.
            if (!CheckStatusDoc()) {
                e.Cancel = true;
                return;
            }
            // Quantity is locked while the position has marks, because UpdateSpecRow derives it
            // from the mark count.
            if (e.ColumnIndex == colSpecQuantity.Index && tableMarks.RowCount > 0) e.Cancel = true;
        }

        private void tableTransferSpec_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            isEdit = false;
        }

        #region Component Designer generated code

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Releases the components container when disposing, then lets the base class release
            // the rest.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent() {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            this.tabControlMain = new talveRia.Utils.HackedTabControl();
            this.tabPageDocs = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tableTransfer = new EGAIS.Utils.GfDataGridView();
            this.colRepIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRepNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRepDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRepNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRepTypeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRepType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRepStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRepStatusView = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRepTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRepFName = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colRepBaseTTNId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRepBaseTTN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPageTikets = new System.Windows.Forms.TabPage();
            this.tableTransferTikets = new EGAIS.Utils.GfDataGridView();
            this.colTiketsId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTiketsIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTiketsDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTiketsDocId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTiketsTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTiketsRegId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTiketsDocType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTiketsResultConclusion = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colTiketsComment = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colTiketsOperName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTicketFName = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnDelAct = new System.Windows.Forms.Button();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbStatusTTN = new System.Windows.Forms.ComboBox();
            this.cbDocType = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.dateTimeFrom = new System.Windows.Forms.DateTimePicker();
            this.label25 = new System.Windows.Forms.Label();
            this.dateTimeTo = new System.Windows.Forms.DateTimePicker();
            this.tabPageActSpec = new System.Windows.Forms.TabPage();
            this.splitContainerTables = new System.Windows.Forms.SplitContainer();
            this.tableTransferSpec = new EGAIS.Utils.GfDataGridView();
            this.panelButtonsAddDel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.tableMarks = new System.Windows.Forms.DataGridView();
            this.colMarkCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddMark = new System.Windows.Forms.Button();
            this.btnDelMark = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.richTbDescription = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.dateTimeRep = new System.Windows.Forms.DateTimePicker();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.colSpecIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecAlcCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecForm2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecForm2Choise = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colSpecRest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecShipperId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecShipper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecBottlingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecProductVCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecTtnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlMain.SuspendLayout();
            this.tabPageDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableTransfer)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPageTikets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableTransferTikets)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.tabPageActSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTables)).BeginInit();
            this.splitContainerTables.Panel1.SuspendLayout();
            this.splitContainerTables.Panel2.SuspendLayout();
            this.splitContainerTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableTransferSpec)).BeginInit();
            this.panelButtonsAddDel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableMarks)).BeginInit();
            this.flowLayoutPanel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlMain.Controls.Add(this.tabPageDocs);
            this.tabControlMain.Controls.Add(this.tabPageActSpec);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.ItemSize = new System.Drawing.Size(20, 20);
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(943, 420);
            this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlMain.TabIndex = 7;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabPageDocs
            // 
            this.tabPageDocs.Controls.Add(this.splitContainer2);
            this.tabPageDocs.Controls.Add(this.tableLayoutPanel1);
            this.tabPageDocs.Location = new System.Drawing.Point(4, 24);
            this.tabPageDocs.Name = "tabPageDocs";
            this.tabPageDocs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDocs.Size = new System.Drawing.Size(935, 392);
            this.tabPageDocs.TabIndex = 0;
            this.tabPageDocs.Text = "tabPage1";
            this.tabPageDocs.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 79);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tableTransfer);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tabControl2);
            this.splitContainer2.Size = new System.Drawing.Size(929, 310);
            this.splitContainer2.SplitterDistance = 174;
            this.splitContainer2.TabIndex = 6;
            // 
            // tableTransfer
            // 
            this.tableTransfer.AllowUserToAddRows = false;
            this.tableTransfer.AllowUserToDeleteRows = false;
            this.tableTransfer.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableTransfer.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableTransfer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableTransfer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRepIdentity,
            this.colRepNumber,
            this.colRepDate,
            this.colRepNote,
            this.colRepTypeId,
            this.colRepType,
            this.colRegId,
            this.colRepStatus,
            this.colRepStatusView,
            this.colRepTransportId,
            this.colRepFName,
            this.colRepBaseTTNId,
            this.colRepBaseTTN});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableTransfer.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableTransfer.Location = new System.Drawing.Point(0, 0);
            this.tableTransfer.Name = "tableTransfer";
            this.tableTransfer.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableTransfer.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.tableTransfer.RowHeadersWidth = 25;
            this.tableTransfer.Size = new System.Drawing.Size(929, 174);
            this.tableTransfer.TabIndex = 5;
            this.tableTransfer.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableActs_CellContentClick);
            this.tableTransfer.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableActs_CellDoubleClick);
            this.tableTransfer.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableActs_RowsAdded);
            this.tableTransfer.SelectionChanged += new System.EventHandler(this.tableActs_SelectionChanged);
            // 
            // colRepIdentity
            // 
            this.colRepIdentity.HeaderText = "ИД";
            this.colRepIdentity.Name = "colRepIdentity";
            this.colRepIdentity.ReadOnly = true;
            // 
            // colRepNumber
            // 
            this.colRepNumber.HeaderText = "Номер";
            this.colRepNumber.Name = "colRepNumber";
            this.colRepNumber.ReadOnly = true;
            // 
            // colRepDate
            // 
            dataGridViewCellStyle4.Format = "dd.MM.yyyy";
            this.colRepDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.colRepDate.HeaderText = "Дата";
            this.colRepDate.Name = "colRepDate";
            this.colRepDate.ReadOnly = true;
            // 
            // colRepNote
            // 
            this.colRepNote.HeaderText = "Примечание";
            this.colRepNote.Name = "colRepNote";
            this.colRepNote.ReadOnly = true;
            // 
            // colRepTypeId
            // 
            this.colRepTypeId.HeaderText = "TypeId";
            this.colRepTypeId.Name = "colRepTypeId";
            this.colRepTypeId.ReadOnly = true;
            this.colRepTypeId.Visible = false;
            // 
            // colRepType
            // 
            this.colRepType.HeaderText = "Тип";
            this.colRepType.Name = "colRepType";
            this.colRepType.ReadOnly = true;
            // 
            // colRegId
            // 
            this.colRegId.HeaderText = "Регистрационный номер";
            this.colRegId.Name = "colRegId";
            this.colRegId.ReadOnly = true;
            // 
            // colRepStatus
            // 
            this.colRepStatus.HeaderText = "StatusId";
            this.colRepStatus.Name = "colRepStatus";
            this.colRepStatus.ReadOnly = true;
            this.colRepStatus.Visible = false;
            // 
            // colRepStatusView
            // 
            this.colRepStatusView.HeaderText = "Статус";
            this.colRepStatusView.Name = "colRepStatusView";
            this.colRepStatusView.ReadOnly = true;
            // 
            // colRepTransportId
            // 
            this.colRepTransportId.HeaderText = "TransportId";
            this.colRepTransportId.Name = "colRepTransportId";
            this.colRepTransportId.ReadOnly = true;
            // 
            // colRepFName
            // 
            this.colRepFName.HeaderText = "Файл XML";
            this.colRepFName.Name = "colRepFName";
            this.colRepFName.ReadOnly = true;
            this.colRepFName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colRepFName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colRepBaseTTNId
            // 
            this.colRepBaseTTNId.HeaderText = "colRepBaseTTNId";
            this.colRepBaseTTNId.Name = "colRepBaseTTNId";
            this.colRepBaseTTNId.ReadOnly = true;
            this.colRepBaseTTNId.Visible = false;
            // 
            // colRepBaseTTN
            // 
            this.colRepBaseTTN.HeaderText = "Основание ТТН";
            this.colRepBaseTTN.Name = "colRepBaseTTN";
            this.colRepBaseTTN.ReadOnly = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPageTikets);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(929, 132);
            this.tabControl2.TabIndex = 1;
            // 
            // tabPageTikets
            // 
            this.tabPageTikets.Controls.Add(this.tableTransferTikets);
            this.tabPageTikets.Location = new System.Drawing.Point(4, 22);
            this.tabPageTikets.Name = "tabPageTikets";
            this.tabPageTikets.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTikets.Size = new System.Drawing.Size(921, 106);
            this.tabPageTikets.TabIndex = 0;
            this.tabPageTikets.Text = "Тикеты";
            this.tabPageTikets.UseVisualStyleBackColor = true;
            // 
            // tableTransferTikets
            // 
            this.tableTransferTikets.AllowUserToAddRows = false;
            this.tableTransferTikets.AllowUserToDeleteRows = false;
            this.tableTransferTikets.AllowUserToOrderColumns = true;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableTransferTikets.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.tableTransferTikets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableTransferTikets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTiketsId,
            this.colTiketsIdentity,
            this.colTiketsDate,
            this.colTiketsDocId,
            this.colTiketsTransportId,
            this.colTiketsRegId,
            this.colTiketsDocType,
            this.colTiketsResultConclusion,
            this.colTiketsComment,
            this.colTiketsOperName,
            this.colTicketFName});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableTransferTikets.DefaultCellStyle = dataGridViewCellStyle6;
            this.tableTransferTikets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableTransferTikets.Location = new System.Drawing.Point(3, 3);
            this.tableTransferTikets.Name = "tableTransferTikets";
            this.tableTransferTikets.ReadOnly = true;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableTransferTikets.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.tableTransferTikets.RowHeadersWidth = 25;
            this.tableTransferTikets.Size = new System.Drawing.Size(915, 100);
            this.tableTransferTikets.TabIndex = 3;
            this.tableTransferTikets.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTransferTikets_CellContentClick);
            // 
            // colTiketsId
            // 
            this.colTiketsId.HeaderText = "Ид";
            this.colTiketsId.Name = "colTiketsId";
            this.colTiketsId.ReadOnly = true;
            this.colTiketsId.Visible = false;
            // 
            // colTiketsIdentity
            // 
            this.colTiketsIdentity.HeaderText = "Идентификатор";
            this.colTiketsIdentity.Name = "colTiketsIdentity";
            this.colTiketsIdentity.ReadOnly = true;
            // 
            // colTiketsDate
            // 
            this.colTiketsDate.HeaderText = "Дата";
            this.colTiketsDate.Name = "colTiketsDate";
            this.colTiketsDate.ReadOnly = true;
            // 
            // colTiketsDocId
            // 
            this.colTiketsDocId.HeaderText = "DocId";
            this.colTiketsDocId.Name = "colTiketsDocId";
            this.colTiketsDocId.ReadOnly = true;
            // 
            // colTiketsTransportId
            // 
            this.colTiketsTransportId.HeaderText = "TransportId";
            this.colTiketsTransportId.Name = "colTiketsTransportId";
            this.colTiketsTransportId.ReadOnly = true;
            // 
            // colTiketsRegId
            // 
            this.colTiketsRegId.HeaderText = "RegId";
            this.colTiketsRegId.Name = "colTiketsRegId";
            this.colTiketsRegId.ReadOnly = true;
            // 
            // colTiketsDocType
            // 
            this.colTiketsDocType.HeaderText = "Тип документа";
            this.colTiketsDocType.Name = "colTiketsDocType";
            this.colTiketsDocType.ReadOnly = true;
            // 
            // colTiketsResultConclusion
            // 
            this.colTiketsResultConclusion.HeaderText = "Результат";
            this.colTiketsResultConclusion.Name = "colTiketsResultConclusion";
            this.colTiketsResultConclusion.ReadOnly = true;
            this.colTiketsResultConclusion.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTiketsResultConclusion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colTiketsComment
            // 
            this.colTiketsComment.DefaultCellStyle = dataGridViewCellStyle8;
            this.colTiketsComment.HeaderText = "Комментарий";
            this.colTiketsComment.Name = "colTiketsComment";
            this.colTiketsComment.ReadOnly = true;
            this.colTiketsComment.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTiketsComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colTiketsOperName
            // 
            this.colTiketsOperName.HeaderText = "Имя операции";
            this.colTiketsOperName.Name = "colTiketsOperName";
            this.colTiketsOperName.ReadOnly = true;
            // 
            // colTicketFName
            // 
            this.colTicketFName.HeaderText = "Файл XML";
            this.colTicketFName.Name = "colTicketFName";
            this.colTicketFName.ReadOnly = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(929, 76);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSend);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(782, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(144, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Действия";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(6, 19);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(132, 23);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "Отправить документ";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel5, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(773, 70);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnNew);
            this.flowLayoutPanel1.Controls.Add(this.btnOpen);
            this.flowLayoutPanel1.Controls.Add(this.btnRefresh);
            this.flowLayoutPanel1.Controls.Add(this.btnDelAct);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(767, 29);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(3, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "Новый";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(84, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "Открыть";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(165, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Перечитать";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnDelAct
            // 
            this.btnDelAct.Location = new System.Drawing.Point(246, 3);
            this.btnDelAct.Name = "btnDelAct";
            this.btnDelAct.Size = new System.Drawing.Size(75, 23);
            this.btnDelAct.TabIndex = 4;
            this.btnDelAct.Text = "Удалить";
            this.btnDelAct.UseVisualStyleBackColor = true;
            this.btnDelAct.Click += new System.EventHandler(this.btnDelAct_Click);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.cbStatusTTN);
            this.flowLayoutPanel5.Controls.Add(this.cbDocType);
            this.flowLayoutPanel5.Controls.Add(this.label24);
            this.flowLayoutPanel5.Controls.Add(this.dateTimeFrom);
            this.flowLayoutPanel5.Controls.Add(this.label25);
            this.flowLayoutPanel5.Controls.Add(this.dateTimeTo);
            this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(3, 38);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(767, 29);
            this.flowLayoutPanel5.TabIndex = 6;
            // 
            // cbStatusTTN
            // 
            this.cbStatusTTN.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbStatusTTN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatusTTN.FormattingEnabled = true;
            this.cbStatusTTN.Location = new System.Drawing.Point(3, 3);
            this.cbStatusTTN.Name = "cbStatusTTN";
            this.cbStatusTTN.Size = new System.Drawing.Size(168, 21);
            this.cbStatusTTN.TabIndex = 77;
            this.cbStatusTTN.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbStatusTTN_DrawItem);
            this.cbStatusTTN.SelectedIndexChanged += new System.EventHandler(this.cbStatusTTN_SelectedIndexChanged);
            // 
            // cbDocType
            // 
            this.cbDocType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDocType.FormattingEnabled = true;
            this.cbDocType.Items.AddRange(new object[] {
            "Все",
            "В торговый зал",
            "Из торгового зала"});
            this.cbDocType.Location = new System.Drawing.Point(177, 3);
            this.cbDocType.Name = "cbDocType";
            this.cbDocType.Size = new System.Drawing.Size(121, 21);
            this.cbDocType.TabIndex = 78;
            this.cbDocType.SelectedIndexChanged += new System.EventHandler(this.cbDocType_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(304, 7);
            this.label24.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(13, 13);
            this.label24.TabIndex = 80;
            this.label24.Text = "с";
            // 
            // dateTimeFrom
            // 
            this.dateTimeFrom.Checked = false;
            this.dateTimeFrom.CustomFormat = "";
            this.dateTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeFrom.Location = new System.Drawing.Point(323, 3);
            this.dateTimeFrom.Name = "dateTimeFrom";
            this.dateTimeFrom.ShowCheckBox = true;
            this.dateTimeFrom.Size = new System.Drawing.Size(99, 20);
            this.dateTimeFrom.TabIndex = 79;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(428, 7);
            this.label25.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(19, 13);
            this.label25.TabIndex = 82;
            this.label25.Text = "по";
            // 
            // dateTimeTo
            // 
            this.dateTimeTo.Checked = false;
            this.dateTimeTo.CustomFormat = "";
            this.dateTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeTo.Location = new System.Drawing.Point(453, 3);
            this.dateTimeTo.Name = "dateTimeTo";
            this.dateTimeTo.ShowCheckBox = true;
            this.dateTimeTo.Size = new System.Drawing.Size(100, 20);
            this.dateTimeTo.TabIndex = 81;
            // 
            // tabPageActSpec
            // 
            this.tabPageActSpec.Controls.Add(this.splitContainerTables);
            this.tabPageActSpec.Controls.Add(this.panel2);
            this.tabPageActSpec.Location = new System.Drawing.Point(4, 24);
            this.tabPageActSpec.Name = "tabPageActSpec";
            this.tabPageActSpec.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageActSpec.Size = new System.Drawing.Size(935, 392);
            this.tabPageActSpec.TabIndex = 1;
            this.tabPageActSpec.Text = "tabPage2";
            this.tabPageActSpec.UseVisualStyleBackColor = true;
            // 
            // splitContainerTables
            // 
            this.splitContainerTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTables.Location = new System.Drawing.Point(3, 118);
            this.splitContainerTables.Name = "splitContainerTables";
            this.splitContainerTables.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTables.Panel1
            // 
            this.splitContainerTables.Panel1.Controls.Add(this.tableTransferSpec);
            this.splitContainerTables.Panel1.Controls.Add(this.panelButtonsAddDel);
            // 
            // splitContainerTables.Panel2
            // 
            this.splitContainerTables.Panel2.Controls.Add(this.tableMarks);
            this.splitContainerTables.Panel2.Controls.Add(this.flowLayoutPanel4);
            this.splitContainerTables.Size = new System.Drawing.Size(929, 271);
            this.splitContainerTables.SplitterDistance = 135;
            this.splitContainerTables.TabIndex = 12;
            // 
            // tableTransferSpec
            // 
            this.tableTransferSpec.AllowUserToAddRows = false;
            this.tableTransferSpec.AllowUserToDeleteRows = false;
            this.tableTransferSpec.AllowUserToOrderColumns = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableTransferSpec.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.tableTransferSpec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableTransferSpec.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSpecIdentity,
            this.colSpecAlcCode,
            this.colSpecName,
            this.colSpecQuantity,
            this.colSpecForm2,
            this.colSpecForm2Choise,
            this.colSpecRest,
            this.colSpecShipperId,
            this.colSpecShipper,
            this.colSpecCapacity,
            this.colSpecBottlingDate,
            this.colSpecProductVCode,
            this.colSpecTtnDate});
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableTransferSpec.DefaultCellStyle = dataGridViewCellStyle10;
            this.tableTransferSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableTransferSpec.Location = new System.Drawing.Point(0, 33);
            this.tableTransferSpec.Name = "tableTransferSpec";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableTransferSpec.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.tableTransferSpec.RowHeadersWidth = 25;
            this.tableTransferSpec.Size = new System.Drawing.Size(929, 102);
            this.tableTransferSpec.TabIndex = 10;
            this.tableTransferSpec.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.tableTransferSpec_CellBeginEdit);
            this.tableTransferSpec.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTransferSpec_CellContentClick);
            this.tableTransferSpec.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTransferSpec_CellDoubleClick);
            this.tableTransferSpec.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTransferSpec_CellEndEdit);
            this.tableTransferSpec.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.tableActSpec_CellValidating);
            this.tableTransferSpec.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTransferSpec_CellValueChanged);
            this.tableTransferSpec.SelectionChanged += new System.EventHandler(this.tableActSpec_SelectionChanged);
            this.tableTransferSpec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tableTransferSpec_KeyPress);
            // 
            // panelButtonsAddDel
            // 
            this.panelButtonsAddDel.Controls.Add(this.btnAdd);
            this.panelButtonsAddDel.Controls.Add(this.btnDel);
            this.panelButtonsAddDel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsAddDel.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsAddDel.Name = "panelButtonsAddDel";
            this.panelButtonsAddDel.Size = new System.Drawing.Size(929, 33);
            this.panelButtonsAddDel.TabIndex = 11;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Добавить";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(84, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 1;
            this.btnDel.Text = "Удалить";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // tableMarks
            // 
            this.tableMarks.AllowUserToAddRows = false;
            this.tableMarks.AllowUserToDeleteRows = false;
            this.tableMarks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableMarks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.tableMarks.ColumnHeadersHeight = 21;
            this.tableMarks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableMarks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMarkCode});
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableMarks.DefaultCellStyle = dataGridViewCellStyle13;
            this.tableMarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMarks.Location = new System.Drawing.Point(0, 34);
            this.tableMarks.Name = "tableMarks";
            this.tableMarks.ReadOnly = true;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableMarks.RowHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.tableMarks.RowHeadersWidth = 25;
            this.tableMarks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableMarks.Size = new System.Drawing.Size(929, 98);
            this.tableMarks.TabIndex = 8;
            // 
            // colMarkCode
            // 
            this.colMarkCode.HeaderText = "Коды марок";
            this.colMarkCode.Name = "colMarkCode";
            this.colMarkCode.ReadOnly = true;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.btnAddMark);
            this.flowLayoutPanel4.Controls.Add(this.btnDelMark);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(929, 34);
            this.flowLayoutPanel4.TabIndex = 9;
            // 
            // btnAddMark
            // 
            this.btnAddMark.Location = new System.Drawing.Point(3, 3);
            this.btnAddMark.Name = "btnAddMark";
            this.btnAddMark.Size = new System.Drawing.Size(75, 23);
            this.btnAddMark.TabIndex = 0;
            this.btnAddMark.Text = "Добавить";
            this.btnAddMark.UseVisualStyleBackColor = true;
            this.btnAddMark.Click += new System.EventHandler(this.btnAddMark_Click);
            // 
            // btnDelMark
            // 
            this.btnDelMark.Location = new System.Drawing.Point(84, 3);
            this.btnDelMark.Name = "btnDelMark";
            this.btnDelMark.Size = new System.Drawing.Size(75, 23);
            this.btnDelMark.TabIndex = 1;
            this.btnDelMark.Text = "Удалить";
            this.btnDelMark.UseVisualStyleBackColor = true;
            this.btnDelMark.Click += new System.EventHandler(this.btnDelMark_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.cbType);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.richTbDescription);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.tbNumber);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.tbNote);
            this.panel2.Controls.Add(this.dateTimeRep);
            this.panel2.Controls.Add(this.flowLayoutPanel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(929, 115);
            this.panel2.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(239, 39);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 13);
            this.label9.TabIndex = 47;
            this.label9.Text = "Тип документа:";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Enabled = false;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
            "В торговый зал",
            "Из торгового зала"});
            this.cbType.Location = new System.Drawing.Point(355, 36);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(210, 21);
            this.cbType.TabIndex = 46;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(568, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "Описание товара:";
            // 
            // richTbDescription
            // 
            this.richTbDescription.Location = new System.Drawing.Point(571, 36);
            this.richTbDescription.Name = "richTbDescription";
            this.richTbDescription.ReadOnly = true;
            this.richTbDescription.Size = new System.Drawing.Size(333, 68);
            this.richTbDescription.TabIndex = 30;
            this.richTbDescription.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Номер документа:";
            // 
            // tbNumber
            // 
            this.tbNumber.Location = new System.Drawing.Point(110, 36);
            this.tbNumber.Name = "tbNumber";
            this.tbNumber.ReadOnly = true;
            this.tbNumber.Size = new System.Drawing.Size(100, 20);
            this.tbNumber.TabIndex = 26;
            this.tbNumber.TextChanged += new System.EventHandler(this.tbNumber_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Примечание:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Дата документа:";
            // 
            // tbNote
            // 
            this.tbNote.Location = new System.Drawing.Point(110, 88);
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(455, 20);
            this.tbNote.TabIndex = 23;
            this.tbNote.TextChanged += new System.EventHandler(this.tbNote_TextChanged);
            // 
            // dateTimeRep
            // 
            this.dateTimeRep.CustomFormat = "";
            this.dateTimeRep.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeRep.Location = new System.Drawing.Point(110, 62);
            this.dateTimeRep.Name = "dateTimeRep";
            this.dateTimeRep.Size = new System.Drawing.Size(100, 20);
            this.dateTimeRep.TabIndex = 22;
            this.dateTimeRep.ValueChanged += new System.EventHandler(this.dateTimeAct_ValueChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnSave);
            this.flowLayoutPanel2.Controls.Add(this.btnClose);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(565, 30);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(84, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // colSpecIdentity
            // 
            this.colSpecIdentity.HeaderText = "Ид";
            this.colSpecIdentity.Name = "colSpecIdentity";
            this.colSpecIdentity.ReadOnly = true;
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
            this.colSpecQuantity.HeaderText = "Кол-во";
            this.colSpecQuantity.Name = "colSpecQuantity";
            // 
            // colSpecForm2
            // 
            this.colSpecForm2.HeaderText = "Справка 2";
            this.colSpecForm2.Name = "colSpecForm2";
            this.colSpecForm2.ReadOnly = true;
            // 
            // colSpecForm2Choise
            // 
            this.colSpecForm2Choise.HeaderText = "Выбор справки";
            this.colSpecForm2Choise.Name = "colSpecForm2Choise";
            // 
            // colSpecRest
            // 
            this.colSpecRest.HeaderText = "Остаток";
            this.colSpecRest.Name = "colSpecRest";
            this.colSpecRest.ReadOnly = true;
            // 
            // colSpecShipperId
            // 
            this.colSpecShipperId.HeaderText = "colSpecShipperId";
            this.colSpecShipperId.Name = "colSpecShipperId";
            this.colSpecShipperId.Visible = false;
            // 
            // colSpecShipper
            // 
            this.colSpecShipper.HeaderText = "Поставщик";
            this.colSpecShipper.Name = "colSpecShipper";
            this.colSpecShipper.ReadOnly = true;
            // 
            // colSpecCapacity
            // 
            this.colSpecCapacity.HeaderText = "Ёмкость";
            this.colSpecCapacity.Name = "colSpecCapacity";
            this.colSpecCapacity.ReadOnly = true;
            // 
            // colSpecBottlingDate
            // 
            dataGridViewCellStyle15.Format = "dd.MM.yyyy";
            this.colSpecBottlingDate.DefaultCellStyle = dataGridViewCellStyle15;
            this.colSpecBottlingDate.HeaderText = "Дата розлива";
            this.colSpecBottlingDate.Name = "colSpecBottlingDate";
            this.colSpecBottlingDate.ReadOnly = true;
            // 
            // colSpecProductVCode
            // 
            this.colSpecProductVCode.HeaderText = "КАП";
            this.colSpecProductVCode.Name = "colSpecProductVCode";
            this.colSpecProductVCode.ReadOnly = true;
            // 
            // colSpecTtnDate
            // 
            dataGridViewCellStyle16.Format = "dd.MM.yyyy";
            this.colSpecTtnDate.DefaultCellStyle = dataGridViewCellStyle16;
            this.colSpecTtnDate.HeaderText = "Дата ТТН";
            this.colSpecTtnDate.Name = "colSpecTtnDate";
            this.colSpecTtnDate.ReadOnly = true;
            // 
            // PanelTransferToFromShop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Name = "PanelTransferToFromShop";
            this.Size = new System.Drawing.Size(943, 420);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageDocs.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableTransfer)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabPageTikets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableTransferTikets)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.tabPageActSpec.ResumeLayout(false);
            this.splitContainerTables.Panel1.ResumeLayout(false);
            this.splitContainerTables.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTables)).EndInit();
            this.splitContainerTables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableTransferSpec)).EndInit();
            this.panelButtonsAddDel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableMarks)).EndInit();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        #endregion

    }
}
