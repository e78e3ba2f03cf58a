/*
 * Shows, edits and sends register-3 barcode fixation and unfixation acts as a WinForms panel with
 * two tabs whose headers are hidden. The first tab is a filtered list of acts with their tickets,
 * and the second is an editor for one act's positions and mark codes. FillTable builds the list
 * query from the status combo, the type combo, the date pickers and the shared filter dictionary;
 * selecting a row loads its tickets and enables or disables Send. Opening or creating an act sets
 * currentAct, and every position and mark query keys on its Id through BaseId. Positions and marks
 * are written to the database as soon as they are added or removed, while Save writes only the
 * header fields. The notUpdateTiket flag stops reloads while grids or combos are being filled from
 * code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EGAIS.Dialog;
using EGAIS.Properties;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using libMain.QueriesToUtm;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;
using SortOrder = System.Windows.Forms.SortOrder;

namespace EGAIS.Panels
{
    public class PanelR3Acts : MainPanelClass
    {
        /// <summary>
        /// Set by edits to the number, note or date and by adding positions; cleared after a save,
        /// open, new or close. CheckModify asks to save only while this is true.
        /// </summary>
        bool isModify;
        /// <summary>
        /// Guard flag: while it is true, FillTable returns at once and tableActs_SelectionChanged
        /// skips the ticket load. It is set around combo initialisation, the list reload and
        /// programmatic row selection.
        /// </summary>
        bool notUpdateTiket;
        /// <summary>
        /// Stays null until Init runs, so GetMenu returns null before that.
        /// </summary>
        ToolStripItem[] menuItems = null;
        /// <summary>
        /// Page 0 is the act list and page 1 is the act editor; several handlers branch on
        /// SelectedIndex, and switching happens only through SelectTab because the headers are
        /// shrunk in the constructor.
        /// </summary>
        HackedTabControl tabControlAct;
        TabPage tabPageDocs;
        SplitContainer splitContainer2;
        TabControl tabControl2;
        TabPage tabPageTikets;
        Button btnSend;
        FlowLayoutPanel flowLayoutPanel1;
        Button btnNew;
        Button btnOpen;
        Button btnRefresh;
        Button btnDelAct;
        TabPage tabPageActSpec;
        SplitContainer splitContainer1;
        Panel panel3;
        FlowLayoutPanel flowLayoutPanel3;
        Button btnDel;
        Panel panel4;
        DataGridView tableMarks;
        DataGridViewTextBoxColumn colMarkCode;
        FlowLayoutPanel flowLayoutPanel4;
        Button btnAddMark;
        Button btnDelMark;
        Panel panel2;
        Label label1;
        TextBox tbNumber;
        Label label3;
        Label label2;
        TextBox tbNote;
        DateTimePicker dateTimeAct;
        FlowLayoutPanel flowLayoutPanel2;
        Button btnSave;
        Button btnClose;
        GfDataGridView tableActShop;
        GfDataGridView tableActShopSpec;
        GfDataGridView tableTikets;
        TableLayoutPanel tableLayoutPanel1;
        GroupBox groupBox1;
        TableLayoutPanel tableLayoutPanel2;
        FlowLayoutPanel flowLayoutPanel5;
        ComboBox cbStatusTTN;
        ComboBox cbDocType;
        Label label24;
        DateTimePicker dateTimeFrom;
        Label label25;
        DateTimePicker dateTimeTo;
        Label lActType;
        DataGridViewTextBoxColumn colTiketsId;
        DataGridViewTextBoxColumn colTiketsIdentity;
        DataGridViewTextBoxColumn colTiketsDate;
        DataGridViewTextBoxColumn colTiketsDocId;
        DataGridViewTextBoxColumn colTiketsTransportId;
        DataGridViewTextBoxColumn colTiketsRegId;
        DataGridViewTextBoxColumn colTiketsDocType;
        DataGridViewCheckBoxColumn colTiketsResultConclusion;
        DataGridViewButtonColumn colTiketsComment;
        DataGridViewTextBoxColumn colTiketsOperName;
        DataGridViewButtonColumn colTiketsFName;
        DataGridViewTextBoxColumn colActId;
        DataGridViewTextBoxColumn colActNumber;
        DataGridViewTextBoxColumn colActDate;
        DataGridViewTextBoxColumn colActNote;
        DataGridViewTextBoxColumn colActType;
        DataGridViewTextBoxColumn colActStatus;
        DataGridViewTextBoxColumn colActRegId;
        DataGridViewTextBoxColumn colActTypeView;
        DataGridViewTextBoxColumn colActStatusView;
        DataGridViewTextBoxColumn colActTransportId;
        DataGridViewButtonColumn colActFName;
        Label label4;
        TextBox tbFindMark;
        Button btnFindMark;
        Button btnAdd;
        DataGridViewTextBoxColumn colActSpecNumber;
        DataGridViewTextBoxColumn colActSpecAlcCode;
        DataGridViewTextBoxColumn colActSpecName;
        DataGridViewTextBoxColumn colActSpecInformBRegId;
        DataGridViewButtonColumn colActSpecBRegIdChoise;
        DataGridViewTextBoxColumn colActSpecQuantity;
        DataGridViewTextBoxColumn colActSpecRest;
        DataGridViewTextBoxColumn colActSpecProdVCode;
        /// <summary>
        /// The act currently opened or acted on. Its Id is concatenated into every position and
        /// mark SQL, and Id 0 makes SelectRowInTable do nothing. List handlers such as copy and
        /// send overwrite Id from the selected list row.
        /// </summary>
        DocIdNumberType currentAct = new DocIdNumberType();
        /// <summary>
        /// Shared filter conditions. Find and the other constructor replace this reference with the
        /// caller's dictionary, and FillTable removes and re-adds the date keys in it, so the
        /// caller's dictionary is changed too.
        /// </summary>
        Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();
        /// <summary>
        /// The default constructor runs first and builds the controls, so the caller's filter is
        /// stored only afterwards. No query runs until Init or another refresh calls FillTable.
        /// </summary>
        public PanelR3Acts(Dictionary<EnumFilter, string> f) : this() { filter = f; }

        public PanelR3Acts()
        {
            InitializeComponent();
            // With FlatButtons and fixed size mode, a 0 by 1 item size collapses the tab headers
            // so the user cannot switch pages; this replaces the designer's 20 by 20 value.
            tabControlAct.ItemSize = new Size(0, 1);
            // The order matters: FillTable maps index 1 to accepted, 2 to rejected, 3 to NoAct and
            // 4 to sent or accepted. The swatch colours match the colours tableActs_RowsAdded
            // paints on list rows with the same statuses.
            var colorItems = new[]
                                 {
                                     new ColorTTNStatus(Color.White, "Все"),
                                     new ColorTTNStatus(Color.MediumSeaGreen, "Проведённые"),
                                     new ColorTTNStatus(Color.OrangeRed, "Отклонённые"),
                                     new ColorTTNStatus(Color.Orange, "Редактируется"),
                                     new ColorTTNStatus(Color.LightSteelBlue, "Ожидает подтверждение")
                                 };
            cbStatusTTN.Items.AddRange(colorItems);
            // Setting SelectedIndex fires the SelectedIndexChanged handlers, which call FillTable;
            // the flag makes those calls return before any query runs during construction.
            notUpdateTiket = true;
            cbStatusTTN.SelectedIndex = 0;
            cbDocType.SelectedIndex = 0;
            notUpdateTiket = false;
        }

        public override EnumTabType GetTabType()
        {
            return EnumTabType.ActR3;
        }

        public override int GetDocId()
        {
            return -1;
        }

        void FillTable()
        {
            if (notUpdateTiket) return;
            // The eleven selected columns follow the grid's column order. The two empty literals
            // fill colActTypeView and colActStatusView, which tableActs_RowsAdded then fills with
            // readable text.
            string query = "SELECT id, number, actdate, note, type, status, regid, '', '', TransportId, fname from ActBarcode where UtmId=" + Requisites.UtmId;
            string queryStatus = null;
            switch (cbStatusTTN.SelectedIndex)
            {
                // Index 0 ("all") and any unexpected index add no status condition.
                default:
                    break;
                case 1:
                    queryStatus = " and status=" + (int)EnumStatusActCharge.ActOperationAccepted;
                    break;
                case 2:
                    queryStatus = " and (status=" + (int)EnumStatusActCharge.ActReject + " or status=" + (int)EnumStatusActCharge.ActOperationReject + ")";
                    break;
                case 3:
                    queryStatus = " and Status=" + (int)EnumStatusActCharge.NoAct;
                    break;
                case 4:
                    queryStatus = " and (status=" + (int)EnumStatusActCharge.ActSended + " or status=" + (int)EnumStatusActCharge.ActAccepted + ")";
                    break;
            }
            // The reload resets sorting, so the sorted column and direction are captured here and
            // reapplied after the load.
            var sortColumn = tableActShop.SortedColumn;
            var sortOrder = tableActShop.SortOrder;
            if (!string.IsNullOrEmpty(queryStatus)) query += queryStatus;
            switch (cbDocType.SelectedIndex)
            {
                case 1:
                    query += " and Type=" + (int)EnumActBarcode.On;
                    break;
                case 2:
                    query += " and Type=" + (int)EnumActBarcode.Off;
                    break;
            }

            var param = new List<SqlParameter>();

            // Date keys are removed first and added back only for checked pickers, so unchecking a
            // picker drops its condition. Because Find unchecks both pickers, any date keys a
            // caller passes through Find are removed here before the loop runs.
            filter.Remove(EnumFilter.ByDateFrom);
            if (dateTimeFrom.Checked) filter.Add(EnumFilter.ByDateFrom, dateTimeFrom.Value.Date.ToString());
            filter.Remove(EnumFilter.ByDateTo);
            if (dateTimeTo.Checked) filter.Add(EnumFilter.ByDateTo, dateTimeTo.Value.Date.ToString());
            // Only the two date keys and ById add conditions; any other key in the dictionary is
            // ignored. Dates are stored as strings and parsed back here, and an unparsable value
            // adds nothing.
            foreach (KeyValuePair<EnumFilter, string> flt in filter)
            {
                DateTime date;
                switch (flt.Key)
                {
                    case EnumFilter.ByDateFrom:
                        if (DateTime.TryParse(flt.Value, out date))
                        {
                            query += " and ActDate>=@date";
                            param.Add(new SqlParameter("@date", date.Date));
                        }
                        break;
                    case EnumFilter.ByDateTo:
                        if (DateTime.TryParse(flt.Value, out date))
                        {
                            query += " and ActDate<=@dateTo";
                            param.Add(new SqlParameter("@dateTo", date.Date));
                        }
                        break;
                    case EnumFilter.ById:
                        query += " and id=@id";
                        param.Add(new SqlParameter("@id", flt.Value + string.Empty));
                        break;
                }
            }
            notUpdateTiket = true;
            DbFunc.GetTable(tableActShop, query + " order by id desc", param.ToArray());
            notUpdateTiket = false;
            if (sortColumn != null && sortOrder != SortOrder.None) tableActShop.Sort(sortColumn, sortOrder == SortOrder.Ascending ? 
                                                                                                       ListSortDirection.Ascending : ListSortDirection.Descending);
            // Refreshes the ticket grid and the Send button for whatever row is current after the
            // reload; with no current row it only clears the tickets.
            tableActs_SelectionChanged(null, null);
        }

        public override string GetTip()
        {
            return "Акты (Регистр 3)";
        }

        public override bool Closing()
        {
            return CheckModify();
        }

        /// <summary>
        /// Loads the list first and then builds the two context menu items returned by GetMenu.
        /// </summary>
        public override void Init()
        {
            FillTable();
            var miCopyAct = new ToolStripMenuItem("Создать копию акта");
            miCopyAct.Click += miCopyAct_Click;
            var miLoadGS1FromFile = new ToolStripMenuItem("Загрузить марки из файла");
            miLoadGS1FromFile.Click += miLoadPDF417FromFile_Click;
            menuItems = new ToolStripItem[] { miCopyAct, miLoadGS1FromFile };
        }

        /// <summary>
        /// Copies the selected act into a new one through DbFunc.CopyActR3. Acts whose status is
        /// ActAccepted, ActOperationAccepted or ActSended are refused, and a status that does not
        /// parse stops with an error. On success currentAct.Id takes the new id so the list
        /// reselects the copy.
        /// </summary>
        private void miCopyAct_Click(object sender, EventArgs e)
        {
            if (tableActShop.CurrentRow == null) return;
            if (Messages.Question(this, Resources.QuestionCopyDoc) == DialogResult.No) return;
            EnumStatusActCharge status;
            if (!Enum.TryParse(tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString(), out status))
            {
                Messages.Error(this, "Ошибка каста статуса документа");
                return;
            }
            if (status == EnumStatusActCharge.ActAccepted || status == EnumStatusActCharge.ActOperationAccepted ||
                    status == EnumStatusActCharge.ActSended)
            {
                Messages.Warning(this, "Недопустимый статус документа");
                return;
            }
            // Writes the source act id into currentAct.Id before copying, replacing whatever act
            // the editor last held.
            int.TryParse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id);
            var newAct = DbFunc.CopyActR3(currentAct.Id);
            if (newAct == null)
            {
                Messages.Error(this, Resources.ErrorCopyDoc);
                return;
            }
            currentAct.Id = newAct.Id;
            FillTable();
            SelectRowInTable();
        }

        void miLoadPDF417FromFile_Click(object sender, EventArgs e)
        {
            var dw = new OpenFileDialog { Multiselect = true };
            // The || chain short-circuits, so the file dialog is shown only when the tab and Save
            // checks pass.
            if (tabControlAct.SelectedIndex == 0 || !btnSave.Enabled ||
                dw.ShowDialog() != DialogResult.OK) return;
            Cursor = Cursors.WaitCursor;
            // Sets the process-wide current directory to the saved setting, or to the application
            // folder when the setting is empty; it stays changed after this handler returns.
            if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            else Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
            foreach (var fname in dw.FileNames)
            {
                bool hasErrors = false;
                var codes = File.ReadAllLines(fname);
                using (var ss = new StringWriter())
                {
                    foreach (string line in codes)
                    {
                        var code = line.Trim();
                        // For example, the line "CODE123 extra" becomes "CODE123"; a line without
                        // spaces is kept whole after trimming.
                        int spaceIndex = code.IndexOf(' ');
                        if (spaceIndex != -1) code = code.Substring(0, spaceIndex);
                        if (!UtilsMore.CheckMarkCode(code))
                        {
                            hasErrors = true;
                            ss.WriteLine(code + " - неверный код");
                        }
                        else
                        {
                            var error = AddMark(code);
                            if (!string.IsNullOrEmpty(error))
                            {
                                hasErrors = true;
                                ss.WriteLine(code + " - " + error);
                            }
                        }
                    }
                    // The report is built in memory and written only when at least one line
                    // failed, so a clean file leaves no report.
                    ss.Flush();
                    if (hasErrors)
                    {
                        // dw.FileName is the first selected file, so every report goes to that
                        // file's folder, with a trailing backslash added when missing.
                        string fpath = Path.GetDirectoryName(dw.FileName);
                        if (fpath != null && !fpath.EndsWith("\\")) fpath += "\\";
                        var fileName = fpath + "WarningMarkCode_" + Path.GetFileName(fname) + ".txt";
                        using (var sw = new StreamWriter(fileName, false))
                        {
                            sw.Write(ss.ToString());
                        }
                        UtilsMore.OpenFile(fileName);
                    }
                }
            }
            // The wait cursor is reset here only on normal completion.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// With noCloseDoc the list is reloaded only when the list tab is showing, and the editor
        /// is left untouched. Otherwise the panel returns to the list, drops all filter conditions
        /// and reloads, without asking about unsaved header edits.
        /// </summary>
        public override void UpdatePanel(bool noCloseDoc = false)
        {
            if (noCloseDoc)
            {
                if (tabControlAct.SelectedIndex == 0) FillTable();
                return;
            }
            tabControlAct.SelectTab(0);
            filter.Clear();
            FillTable();
        }

        /// <summary>
        /// Replaces the filter with the caller's dictionary and unchecks both date pickers, so only
        /// the caller's non-date conditions apply.
        /// </summary>
        public override void Find(Dictionary<EnumFilter, string> f)
        {
            filter = f;
            dateTimeFrom.Checked = dateTimeTo.Checked = false;
            FillTable();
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
        /// Remembers the selected act id, drops every filter condition (including ById from Find),
        /// reloads and reselects that act if it is still listed.
        /// </summary>
        void btnRefresh_Click(object sender, EventArgs e)
        {
            if (tableActShop.CurrentRow != null) int.TryParse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id);
            filter.Clear();
            FillTable();
            SelectRowInTable();
        }

        /// <summary>
        /// Returns true when the caller may go on. With unsaved header edits it asks Yes/No/Cancel:
        /// Cancel returns false, Yes returns the result of Save, and No returns true and discards
        /// the edits.
        /// </summary>
        bool CheckModify()
        {
            if (isModify)
            {
                var dialogResult = Messages.QuestionYNC(this, Resources.QuestionSaveDoc);
                if (dialogResult == DialogResult.Cancel) return false;
                if (dialogResult == DialogResult.Yes) return Save();
            }
            return true;
        }

        /// <summary>
        /// Finds the list row whose id text equals currentAct.Id. The guard around setting
        /// CurrentCell prevents an event-driven ticket load, and exactly one refresh follows. If
        /// the act is filtered out, nothing changes.
        /// </summary>
        void SelectRowInTable()
        {
            if (currentAct.Id == 0) return;
            var row = UtilsDataGrid.IndexOf(tableActShop, colActId.Index, currentAct.Id.ToString());
            if (row != -1)
            {
                notUpdateTiket = true;
                tableActShop.CurrentCell = tableActShop.Rows[row].Cells[colActNumber.Index];
                notUpdateTiket = false;
                tableActs_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Clears the mark search box and, when CheckModify allows it, reloads the list, returns to
        /// it and reselects the act that was open. When CheckModify returns false, the editor stays
        /// open.
        /// </summary>
        void btnClose_Click(object sender, EventArgs e)
        {
            tbFindMark.Text = string.Empty;
            if (CheckModify())
            {
                FillTable();
                tabControlAct.SelectTab(0);
                isModify = false;
                SelectRowInTable();
            }
        }

        /// <summary>
        /// Saves only the header: date, trimmed number and trimmed note, in an ActFixBarCode header
        /// for either act type. Positions and marks are already stored as they change. On failure
        /// the error and res.Mess are shown, isModify stays true and false is returned.
        /// </summary>
        bool Save()
        {
            var actFixBarCode = new ActFixBarCode();
            actFixBarCode.Header = new ActFixBarCodeHeader();
            actFixBarCode.Header.ActDate = dateTimeAct.Value;
            actFixBarCode.Header.Number = tbNumber.Text.Trim();
            actFixBarCode.Header.Note = tbNote.Text.Trim();
            var res = DbFunc.SaveActBarcode(actFixBarCode, currentAct.Id);
            if (!res.Result)
            {
                Messages.Error(this, Resources.ErrorSaveDoc + "\n" + res.Mess);
                return false;
            }
            isModify = false;
            return true;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Creates an act from the NewActShop dialog, fills the editor header from the dialog and
        /// the new record, empties both grids, makes the editor editable and switches to it. If
        /// creation fails, the editor is not opened.
        /// </summary>
        void btnNew_Click(object sender, EventArgs e)
        {
            NewActShop df = new NewActShop(true);
            if (df.ShowDialog() == DialogResult.OK)
            {
                var newAct = DbFunc.CreateNewActBarcode(df.GetDate(), df.GetNote(), df.GetActType(), df.GetNumber());
                if (newAct == null)
                {
                    Messages.Error(this, Resources.ErrorSaveDoc);
                    return;
                }
                currentAct = newAct;
                tbNote.Text = df.GetNote();
                tbNumber.Text = currentAct.Number;
                dateTimeAct.Value = df.GetDate();
                lActType.Text = currentAct.Type == (int) EnumActBarcode.On ? "Акт фиксации" : "Акт отмены фиксации";
                tableActShopSpec.Rows.Clear();
                tableMarks.Rows.Clear();
                SetStatusControl(true);
                tabControlAct.SelectTab(1);
                // Assigning the text boxes and the date above fires their change handlers, which
                // set isModify, so it is cleared after them.
                isModify = false;
            }
        }
        /// <summary>
        /// Opens the selected list row in the editor. currentAct is rebuilt from the row's id,
        /// number, type and status, the positions are loaded, and the editor is editable only when
        /// the status cell reads "0". If the date cell does not parse, the picker keeps its
        /// previous value.
        /// </summary>
        void btnOpen_Click(object sender, EventArgs e)
        {
            if (tableActShop.CurrentRow != null)
            {
                tbNote.Text = tableActShop.CurrentRow.Cells[colActNote.Index].Value.ToString();
                tbNumber.Text = tableActShop.CurrentRow.Cells[colActNumber.Index].Value.ToString();
                DateTime date;
                if (DateTime.TryParse(tableActShop.CurrentRow.Cells[colActDate.Index].Value.ToString(), out date)) dateTimeAct.Value = date;
                currentAct = new DocIdNumberType();
                int.TryParse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id);
                currentAct.Number = tbNumber.Text;
                int.TryParse(tableActShop.CurrentRow.Cells[colActType.Index].Value.ToString(), out currentAct.Type);
                int.TryParse(tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString(), out currentAct.Status);
                lActType.Text = currentAct.Type == (int) EnumActBarcode.On ? "Акт фиксации" : "Акт отмены фиксации";
                FillTableSpec();
                // Cleared after the header fields are set, because their TextChanged and
                // ValueChanged handlers set the flag.
                isModify = false;
                var bStatus = tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString().Equals("0");
                SetStatusControl(bStatus);
                tabControlAct.SelectTab(1);
            }
        }

        /// <summary>
        /// Loads the current act's positions. The columns map in order to number, alc code, product
        /// name, form 2 id, an empty value for the button column, mark count, register-1 rest and
        /// product code. The mark count comes from grouping ActBarcodeMark by PosId and is null for
        /// a position with no marks. The rest matches RestsTmp on alc code, UTM and form 2 id, with
        /// 0 when nothing matches.
        /// </summary>
        void FillTableSpec()
        {
            string sql1Fix =
                "select a.[Identity], a.AlcCode, b.FullName, a.Inform2RegId, '', m.quan, coalesce(r.Quantity,0), b.ProductVCode from ActBarcodeSpec a left join Ap b ON b.AlcCode=a.AlcCode left join " +
                "(select PosId, count(1) quan from ActBarcodeMark where BaseId=" + currentAct.Id +
                " group by PosId) m ON m.PosId=a.[Identity] " +
                "left join RestsTmp r on a.AlcCode=r.AlcCode and r.utmid=" + Requisites.UtmId + " and r.F2RegId=a.Inform2RegId " +
                "where a.BaseId=" + currentAct.Id;
            DbFunc.GetTable(tableActShopSpec, sql1Fix, null);
        }

        /// <summary>
        /// Switches the editor between editable and read-only. The form 2 chooser checks
        /// colActSpecInformBRegId.ReadOnly, and file import checks btnSave.Enabled, so both follow
        /// this switch.
        /// </summary>
        void SetStatusControl(bool status)
        {
            colActSpecInformBRegId.ReadOnly = !status;
            btnDel.Enabled = status;
            btnAddMark.Enabled = status;
            btnDelMark.Enabled = status;
            dateTimeAct.Enabled = status;
            tbNote.ReadOnly = !status;
            tbNumber.ReadOnly = !status;
            btnSave.Enabled = status;
        }

        /// <summary>
        /// Deletes positions together with their marks, marks first. With no full-row selection
        /// only the current row is removed; otherwise every selected row is removed. The final call
        /// reloads the marks pane for whichever row becomes current.
        /// </summary>
        void btnDel_Click(object sender, EventArgs e)
        {
            if (tableActShopSpec.SelectedRows.Count == 0 && tableActShopSpec.CurrentRow == null) return;
            if (Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No) return;
            if (tableActShopSpec.SelectedRows.Count == 0)
            {
                DbFunc.ExecuteNonQuery("delete from ActBarcodeMark where BaseId=" + currentAct.Id + " and PosId=" +
                                       tableActShopSpec.CurrentRow.Cells[colActSpecNumber.Index].Value, null);
                DbFunc.ExecuteNonQuery("delete from ActBarcodeSpec where BaseId=" + currentAct.Id + " and [Identity]=" +
                                       tableActShopSpec.CurrentRow.Cells[colActSpecNumber.Index].Value, null);
                tableActShopSpec.Rows.RemoveAt(tableActShopSpec.CurrentRow.Index);
            }
            else
            {
                foreach (DataGridViewRow row in tableActShopSpec.SelectedRows)
                {
                    DbFunc.ExecuteNonQuery("delete from ActBarcodeMark where BaseId=" + currentAct.Id + " and PosId=" +
                                           row.Cells[colActSpecNumber.Index].Value, null);
                    DbFunc.ExecuteNonQuery("delete from ActBarcodeSpec where BaseId=" + currentAct.Id + " and [Identity]=" +
                                           row.Cells[colActSpecNumber.Index].Value, null);
                    tableActShopSpec.Rows.RemoveAt(row.Index);
                }
            }
            tableActSpec_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Returns the PosId that holds this mark in the current act as a string. Appending
        /// string.Empty turns a missing result into "", which callers test with IsNullOrEmpty.
        /// </summary>
        string MarkContains(string code)
        {
            return DbFunc.GetObject("select posid from ActBarcodeMark where BaseId=" + currentAct.Id + " and MarkCode=@code",
                new SqlParameter[] { new SqlParameter("@code", code + string.Empty) }) + string.Empty;
        }

        /// <summary>
        /// Adds one mark to the current act and returns null on success or a message. Duplicates in
        /// the act are rejected, and for fixation acts so are marks already listed in RestsReg3.
        /// The target position is the current row when its product code is in
        /// ProductVCodeBeer.Codes. Otherwise, for a 68-character code, a position matched or
        /// created by alc code and form 2 id is used, and any other code goes to the current row.
        /// The mark is then inserted and the row quantity is updated.
        /// </summary>
        string AddMark(string codePdf417)
        {
            if (!string.IsNullOrEmpty(MarkContains(codePdf417))) return "Эта марка уже есть в документе";
            if (currentAct.Type == (int)EnumActBarcode.On && DbFunc.GetObject("select MarkCode from RestsReg3 where UtmId=" + Requisites.UtmId + " and MarkCode=@code",
                    new SqlParameter[] { new SqlParameter("@code", codePdf417 + string.Empty) }) != null) return "Марка числится на регистре 3";
            int rowIndex;
            // This test comes before the length check, so even a 68-character code goes to the
            // current row when that row's product code is in the set.
            if (tableActShopSpec.CurrentRow != null && ProductVCodeBeer.Codes.Contains(tableActShopSpec.CurrentRow.Cells[colActSpecProdVCode.Index].Value + string.Empty))
                rowIndex = tableActShopSpec.CurrentRow.Index;
            else if (codePdf417.Length == 68)
            {
                // The alc code is derived from the mark itself, so the matching position can be
                // found or created without the user picking a row.
                string alcCode = Base36.DecodeAlcCode(codePdf417);
                // Looks up the form 2 id from scanned marks on waybills of this UTM with the given
                // DocType and Status. When there are several matches, the descending order puts
                // the highest InformBRegId first. object1 stays null when nothing matches.
                var object1 = DbFunc.GetObject(
                        "select ts.InformBRegId from WayBillMark wm, WayBill w, DocSpec s, TTNInformBReg t, TTNInformBRegContent ts where w.id=wm.BaseId and w.DocType=0 and w.[Status]=5 and wm.BaseId=s.DocId and wm.BaseId=t.BaseId and t.Id=ts.BaseId and s.[Identity]=ts.[Identity] and s.[Identity]=wm.PosId and w.utmid=" + Requisites.UtmId + " and wm.IsScanned=1 and wm.MarkCode=@code order by ts.InformBRegId desc", 
                        new SqlParameter[] { new SqlParameter("@code", codePdf417) });
                rowIndex = -1;
                // The current row is chosen first when both its form 2 id and its alc code equal
                // the ones found for the mark.
                if (tableActShopSpec.CurrentRow != null && tableActShopSpec.CurrentRow.Cells[colActSpecInformBRegId.Index].Value != null && tableActShopSpec.CurrentRow.Cells[colActSpecAlcCode.Index].Value != null)
                    if (tableActShopSpec.CurrentRow.Cells[colActSpecInformBRegId.Index].Value.ToString().Equals(object1 + string.Empty) && tableActShopSpec.CurrentRow.Cells[colActSpecAlcCode.Index].Value.ToString().Equals(alcCode))
                        rowIndex = tableActShopSpec.CurrentRow.Index;
                if (rowIndex == -1)
                {
                    if (!string.IsNullOrEmpty(object1 + string.Empty))
                    {
                        // IndexOf returns the first row with that form 2 id; if that row has a
                        // different alc code the search gives up and a new position is created,
                        // even when a later row would match.
                        rowIndex = UtilsDataGrid.IndexOf(tableActShopSpec, colActSpecInformBRegId.Index, object1 + string.Empty);
                        if (rowIndex != -1 && !tableActShopSpec.Rows[rowIndex].Cells[colActSpecAlcCode.Index].Value.ToString().Equals(alcCode)) rowIndex = -1;
                    }
                }
                if (rowIndex == -1)
                {
                    // An alc code missing from the local Ap table triggers an AP query to UTM. If
                    // the query is sent, the position is created with just the alc code, so its
                    // name is blank; if sending fails, the message is returned and nothing is
                    // added.
                    ProductInfo product = DbFunc.GetAp(alcCode);
                    if (product == null)
                    {
                        if (rowIndex == -1)
                        {
                            Cursor = Cursors.WaitCursor;
                            var res = QueryToUtm.QueryAP(new Parameter[] { new Parameter { Name = "КОД", Value = alcCode } }, Requisites.FsrarId);
                            Cursor = Cursors.Default;
                            if (!res.Result)
                                return "АП с кодом " + alcCode + " не найдена в базе.\n" + Resources.ErrorSendedQuery + res.Mess;
                        }
                        product = new ProductInfo { AlcCode = alcCode };
                    }
                    // The new position has no marks yet, so the marks grid is cleared to make the
                    // count at the end equal 1.
                    tableMarks.Rows.Clear();
                    // The new number is the largest value in column 0 plus one; for existing
                    // numbers 1, 2 and 5 the new position gets 6.
                    int identity = UtilsDataGrid.GetMaxValueDataGrid(tableActShopSpec, 0) + 1;
                    rowIndex = tableActShopSpec.Rows.Add(identity, product.AlcCode, product.FullName, object1 ?? string.Empty, null, 1);
                    DbFunc.ExecuteNonQuery("insert into ActBarcodeSpec(BaseId, [Identity], AlcCode, Inform2RegId) values(" + currentAct.Id + ", " + identity + ", @alcCode, @regId)",
                        new SqlParameter[] { new SqlParameter("@alcCode", product.AlcCode + string.Empty), new SqlParameter("@regId", object1 + string.Empty) });
                    // Selecting the new row and running the selection handler makes it the
                    // highlighted current row with its (empty) marks shown.
                    tableActShopSpec.CurrentCell = tableActShopSpec.Rows[rowIndex].Cells[colActSpecNumber.Index];
                    tableActSpec_SelectionChanged(null, null);
                }
                else
                {
                    // Reloading the existing row's marks makes the marks grid show that position,
                    // so the final count includes its earlier marks.
                    tableActShopSpec.CurrentCell = tableActShopSpec.Rows[rowIndex].Cells[colActSpecAlcCode.Index];
                    tableActSpec_SelectionChanged(null, null);
                }
            }
            else
            {
                if (tableActShopSpec.CurrentRow == null) return "Выделите строку, в которую нужно добавить марку";
                rowIndex = tableActShopSpec.CurrentRow.Index;
            }
            // A return value of -2 is treated as failure; the grids are then left unchanged.
            if (DbFunc.ExecuteNonQuery("insert into ActBarcodeMark(BaseId, PosId, MarkCode) values(" + currentAct.Id +
                                       ", " + tableActShopSpec.Rows[rowIndex].Cells[colActSpecNumber.Index].Value +
                                       ", @code)", new SqlParameter[] { new SqlParameter("@code", codePdf417) }) == -2)
                return Resources.ErrorRunScript;
            // In every branch rowIndex is the current row whose marks tableMarks shows, so the
            // grid's row count after appending is the position's new mark count, for example 3
            // existing marks plus this one gives 4.
            tableMarks.Rows.Add(codePdf417);
            tableActShopSpec.Rows[rowIndex].Cells[colActSpecQuantity.Index].Value = tableMarks.RowCount;
            return null;
        }

        /// <summary>
        /// Repeats the scan dialog while its "don't close" box stays checked, adding each code
        /// through AddMark and warning on any error before clearing the code for the next scan.
        /// </summary>
        void btnAddMark_Click(object sender, EventArgs e)
        {
            var dNewMark = new DNewMark(true, false, null);
            bool noClose = true;
            while (noClose && dNewMark.ShowDialog() == DialogResult.OK)
            {
                noClose = dNewMark.GetNoCloseChecked();
                string sGcp = dNewMark.GetMarkCode();
                var error = AddMark(sGcp);
                if (!string.IsNullOrEmpty(error)) Messages.Warning(this, error);
                dNewMark.ClearCode();
            }
        }

        /// <summary>
        /// Loads the mark codes of one position of the current act into tableMarks.
        /// </summary>
        void FillTableMarkCode(string posId)
        {
            string sql1Fix = "select MarkCode from ActBarcodeMark where PosId=" + posId + " and BaseId=" + currentAct.Id;
            DbFunc.GetTable(tableMarks, sql1Fix, null);
        }

        /// <summary>
        /// Moves the highlight colour to the current position row and loads its marks; with no
        /// current row the marks grid is just emptied.
        /// </summary>
        void tableActSpec_SelectionChanged(object sender, EventArgs e)
        {
            if (tableActShopSpec.CurrentRow == null)
            {
                tableMarks.Rows.Clear();
                return;
            }
            foreach (DataGridViewRow row in tableActShopSpec.Rows)
            {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow)) row.DefaultCellStyle.BackColor = Color.Empty;
            }
            tableActShopSpec.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            FillTableMarkCode(tableActShopSpec.CurrentRow.Cells[colActSpecNumber.Index].Value.ToString());
        }

        /// <summary>
        /// Has two modes. When not every mark row is selected, a scan dialog removes one mark per
        /// code: it finds the mark's position, selects it, deletes the mark, updates the quantity,
        /// and drops the position once its last mark is gone. When all mark rows are selected
        /// (which includes an empty marks grid, 0 of 0), it asks and then deletes the whole current
        /// position with its marks.
        /// </summary>
        void btnDelMark_Click(object sender, EventArgs e)
        {
            if (tableActShopSpec.CurrentRow == null) return;
            if (tableMarks.SelectedRows.Count != tableMarks.RowCount)
            {
                var dNewMark = new DNewMark(true, false, " для удаления");
                bool noClose = true;
                while (noClose && dNewMark.ShowDialog() == DialogResult.OK)
                {
                    noClose = dNewMark.GetNoCloseChecked();
                    string markCode = dNewMark.GetMarkCode();
                    string posId = MarkContains(markCode);
                    if (!string.IsNullOrEmpty(posId))
                    {
                        // The position is found by number, made current and its marks reloaded, so
                        // the mark can be located in tableMarks and the count stays correct.
                        int specRow = UtilsDataGrid.IndexOf(tableActShopSpec, colActSpecNumber.Index, posId);
                        if (specRow != -1)
                        {
                            tableActShopSpec.CurrentCell = tableActShopSpec.Rows[specRow].Cells[colActSpecNumber.Index];
                            tableActSpec_SelectionChanged(null, null);
                            int markRow = UtilsDataGrid.IndexOf(tableMarks, colMarkCode.Index, markCode);
                            if (markRow != -1)
                            {
                                tableMarks.CurrentCell = tableMarks.Rows[markRow].Cells[colMarkCode.Index];
                                var row = tableMarks.Rows[markRow];
                                if (DbFunc.ExecuteNonQuery("delete from ActBarcodeMark where MarkCode=@code and BaseId=" + currentAct.Id,
                                        new SqlParameter[] { new SqlParameter("@code", markCode + string.Empty) }) == -2)
                                {
                                    Messages.Error(this, Resources.ErrorRunScript);
                                    return;
                                }
                                tableMarks.Rows.RemoveAt(row.Index);
                                // The quantity is the marks grid count after removal, for example
                                // 3 marks become 2.
                                tableActShopSpec.Rows[specRow].Cells[colActSpecQuantity.Index].Value = tableMarks.RowCount;
                                if (tableMarks.RowCount == 0)
                                {
                                    DbFunc.ExecuteNonQuery("delete from ActBarcodeSpec where BaseId=" + currentAct.Id + " and [Identity]=" +
                                                           tableActShopSpec.Rows[specRow].Cells[colActSpecNumber.Index].Value, null);
                                    tableActShopSpec.Rows.RemoveAt(specRow);
                                }
                                dNewMark.ClearCode();
                                // Skips the "not found" warning after a successful removal and
                                // reopens the dialog when "don't close" is still checked.
                                continue;
                            }
                        }
                    }
                    // Reached when the code is not in the act, or its position or mark row is not
                    // in the grids.
                    Messages.Warning(this, "Марка не найдена в документе");
                    dNewMark.ClearCode();
                }
                return;
            }
            if (Messages.Question(this, "Удалить выделенные марки?") == DialogResult.Yes)
            {
                DbFunc.ExecuteNonQuery("delete from ActBarcodeMark where PosId=" + tableActShopSpec.CurrentRow.Cells[colActSpecNumber.Index].Value +
                                       " and BaseId=" + currentAct.Id, null);
                DbFunc.ExecuteNonQuery("delete from ActBarcodeSpec where BaseId=" + currentAct.Id + " and [Identity]=" +
                                       tableActShopSpec.CurrentRow.Cells[colActSpecNumber.Index].Value, null);
                tableActShopSpec.Rows.RemoveAt(tableActShopSpec.CurrentRow.Index);
            }
        }

        void tbNote_TextChanged(object sender, EventArgs e)
        {
            isModify = true;
        }

        void dateTimeAct_ValueChanged(object sender, EventArgs e)
        {
            isModify = true;
        }

        /// <summary>
        /// Sends the selected list act to UTM. Only status text "0" may be sent, and the
        /// confirmation comes before that check. currentAct takes the row's id and type, and a
        /// fixation or unfixation document is built. On success the list is reloaded and the act
        /// reselected.
        /// </summary>
        void btnSend_Click(object sender, EventArgs e)
        {
            if (tableActShop.CurrentRow == null) return;
            if (Messages.Question(this, Resources.QuestionSendDocToEgais) == DialogResult.No) return;
            if (!tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString().Equals("0"))
            {
                Messages.Warning(this, Resources.ResendDocBan);
                return;
            }
            int.TryParse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id);
            int.TryParse(tableActShop.CurrentRow.Cells[colActType.Index].Value.ToString(), out currentAct.Type);
            // The On type builds a fixation document; every other type builds an unfixation
            // document.
            Documents doc = currentAct.Type == (int)EnumActBarcode.On ? GetActFix() : GetActUnFix();
            if (doc != null)
            {
                Cursor = Cursors.WaitCursor;
                var res = QueryToUtm.SendActBarcode(doc, currentAct.Id);
                Cursor = Cursors.Default;
                if (res.Result)
                {
                    Messages.Information(this, Resources.DocSended);
                    FillTable();
                    SelectRowInTable();
                    return;
                }
                Messages.Error(this, Resources.DocNotSended + res.Mess);
                return;
            }
            // Reached when building the document failed; the builder has already shown its own
            // error, so this warning is a second message.
            Messages.Warning(this, Resources.DocNotSended);
        }

        /// <summary>
        /// Wraps the stored unfixation act in a Documents envelope with this organisation's FSRAR
        /// id as owner and version "1.0". A load error or an act with no content shows a message
        /// and returns null.
        /// </summary>
        Documents GetActUnFix()
        {
            var res = DbFunc.GetActUnFixBarcode(currentAct.Id);
            if (!res.Result)
            {
                Messages.Error(this, res.Mess);
                return null;
            }
            var act = (ActUnFixBarCode)res.Obj;
            if (act == null || act.Content.Length == 0)
            {
                Messages.Error(this, Resources.EmptyDoc);
                return null;
            }
            var doc = new Documents();
            doc.Owner = new SenderInfo { FSRAR_ID = Requisites.FsrarId };
            doc.Version = "1.0";
            doc.Document = new DocBody();
            doc.Document.Item = act;
            doc.Document.ItemElementName = ItemChoiceType.ActUnFixBarCode;
            return doc;
        }

        /// <summary>
        /// Builds the fixation version of the envelope; it matches GetActUnFix except for the
        /// loader, the cast and the element choice.
        /// </summary>
        Documents GetActFix()
        {
            var res = DbFunc.GetActFixBarcode(currentAct.Id);
            if (!res.Result)
            {
                Messages.Error(this, res.Mess);
                return null;
            }
            var act = (ActFixBarCode)res.Obj;
            if (act == null || act.Content.Length == 0)
            {
                Messages.Error(this, Resources.EmptyDoc);
                return null;
            }
            var doc = new Documents();
            doc.Owner = new SenderInfo { FSRAR_ID = Requisites.FsrarId };
            doc.Version = "1.0";
            doc.Document = new DocBody();
            doc.Document.Item = act;
            doc.Document.ItemElementName = ItemChoiceType.ActFixBarCode;
            return doc;
        }

        /// <summary>
        /// Deletes the selected act after confirmation. A password is needed when the UTM requires
        /// one for deletes, or when the status is anything other than NoAct, ActOperationReject or
        /// ActReject; for example, an ActSended act always asks. A status that does not parse
        /// cancels silently, and the list is reloaded whether or not the delete ran.
        /// </summary>
        void btnDelAct_Click(object sender, EventArgs e)
        {
            if (tableActShop.CurrentRow == null) return;
            if (Messages.Question(this, Resources.QuestionDelDoc) != DialogResult.Yes) return;
            EnumStatusActCharge status;
            if (!Enum.TryParse(tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString(), out status)) return;
            bool needPass = Requisites.Utm.DelWithPass ||
                            (status != EnumStatusActCharge.NoAct && status != EnumStatusActCharge.ActOperationReject && status != EnumStatusActCharge.ActReject);
            if (needPass)
            {
                var inputDialog = new InputDialog("Введите пароль", true, null);
                // A cancelled dialog and a wrong password both end the handler without a message.
                if (inputDialog.ShowDialog() != DialogResult.OK || !inputDialog.GetPassword().Equals(Requisites.Pass)) return;
            }
            int id;
            if (int.TryParse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString(), out id) && !DbFunc.DelActBarcode(id))
                Messages.Error(this, Resources.ErrorDelDoc);
            FillTable();
        }

        /// <summary>
        /// Fills the readable type and status columns from the enum descriptions of the parsed
        /// values. When Requisites.UseColorTTN is set, it paints the id cell with the same colours
        /// used in the status filter combo.
        /// </summary>
        void tableActs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            EnumStatusActCharge status;
            if (Enum.TryParse(tableActShop.Rows[e.RowIndex].Cells[colActStatus.Name].Value.ToString(), out status))
                tableActShop.Rows[e.RowIndex].Cells[colActStatusView.Name].Value = UtilEnums<EnumStatusActCharge>.GetDescription(status.ToString());
            EnumActCharge actType;
            if (Enum.TryParse(tableActShop.Rows[e.RowIndex].Cells[colActType.Name].Value.ToString(), out actType))
                tableActShop.Rows[e.RowIndex].Cells[colActTypeView.Name].Value = UtilEnums<EnumActBarcode>.GetDescription(actType.ToString());
            if (!Requisites.UseColorTTN) return;
            var cellStyle = tableActShop.Rows[e.RowIndex].Cells[colActId.Index].Style;
            if (status == EnumStatusActCharge.NoAct)
                cellStyle.BackColor = Color.Orange;
            else if (status == EnumStatusActCharge.ActSended || status == EnumStatusActCharge.ActAccepted)
                cellStyle.BackColor = Color.LightSteelBlue;
            else if (status == EnumStatusActCharge.ActOperationAccepted)
                cellStyle.BackColor = Color.MediumSeaGreen;
            else if (status == EnumStatusActCharge.ActReject || status == EnumStatusActCharge.ActOperationReject)
                cellStyle.BackColor = Color.OrangeRed;
        }

        /// <summary>
        /// Clears the tickets first, even when guarded. It loads tickets only when the act has a
        /// TransportId, selecting both act document types for this act and UTM by date and showing
        /// operation results where ticket results are null. Send is enabled only for NoAct. While
        /// guarded, the Send button keeps its previous state.
        /// </summary>
        void tableActs_SelectionChanged(object sender, EventArgs e)
        {
            tableTikets.Rows.Clear();
            if (tableActShop.CurrentRow == null || notUpdateTiket) return;
            foreach (DataGridViewRow row in tableActShop.Rows)
            {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow)) row.DefaultCellStyle.BackColor = Color.Empty;
            }
            tableActShop.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            if (!string.IsNullOrEmpty(tableActShop.CurrentRow.Cells[colActTransportId.Index].Value + string.Empty))
            {
                string query = "select t.id, t.[identity], t.TicketDate, t.DocId, t.TransportId, t.RegID, t.DocType, coalesce(t.ResultConclusion, t.OperationResult), coalesce(t.ResultComment, t.OperationComment), t.OperationName, t.fname from Tickets t " +
                               "where t.DocType in ('ActFixBarCode', 'ActUnFixBarCode') and t.BaseId=" + tableActShop.CurrentRow.Cells[colActId.Index].Value +
                               " and t.UtmId=" + Requisites.UtmId + " order by TicketDate";
                DbFunc.GetTable(tableTikets, query, null);
            }
            EnumStatusActCharge status;
            Enum.TryParse(tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString(), out status);
            btnSend.Enabled = status == EnumStatusActCharge.NoAct;
        }

        void tableActs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have row or column index -1 and are ignored.
            if (e == null || e.RowIndex == -1 || e.ColumnIndex == -1) return;
            // A double click on TransportId opens a query tab filtered by that id instead of
            // opening the act.
            if (e.ColumnIndex == colActTransportId.Index)
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByTransportId, tableActShop.Rows[e.RowIndex].Cells[colActTransportId.Index].Value.ToString() } }, EnumTabType.Query);
                return;
            }
            btnOpen_Click(sender, e);
        }

        /// <summary>
        /// The file column's button opens the path stored in the cell.
        /// </summary>
        void tableActs_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex == colActFName.Index)
                UtilsMore.OpenFile(tableActShop.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
        }

        void cbDocType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillTable();
        }

        /// <summary>
        /// Draws each status item as a 20-pixel colour swatch with its name to the right; the combo
        /// is owner-drawn, so without this handler the items would not show.
        /// </summary>
        void cbStatusTTN_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            Graphics graphics = e.Graphics;
            Rectangle rect = e.Bounds;
            var item = (ColorTTNStatus)cbStatusTTN.Items[e.Index];
            var font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular);
            Brush brush = new SolidBrush(item.Color);
            graphics.DrawString(item.ItemName, font, Brushes.Black, rect.X + 20, rect.Top);
            graphics.FillRectangle(brush, rect.X, rect.Y, 20, 20);
        }

        void cbStatusTTN_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillTable();
        }

        void tbNumber_TextChanged(object sender, EventArgs e)
        {
            isModify = true;
        }

        /// <summary>
        /// The file button opens the ticket's XML file, and the comment button shows the comment
        /// text in a log dialog.
        /// </summary>
        void tableTikets_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            if (e.ColumnIndex == colTiketsFName.Index)
            {
                UtilsMore.OpenFile(tableTikets.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                return;
            }
            if (e.ColumnIndex == colTiketsComment.Index)
                new DLog(tableTikets.Rows[e.RowIndex].Cells[colTiketsComment.Index].Value.ToString()).ShowDialog();
        }

        /// <summary>
        /// Opens a picker of form 2 records for the row's alc code, with optional joins to
        /// supplier, ticket content limited to this organisation as receiver, waybill spec and form
        /// 1. It does nothing while the act is read-only. Column 1 of the chosen row, the form 2
        /// id, goes into the cell, and tableActShopSpec_CellValueChanged then stores it.
        /// </summary>
        void tableActShopSpec_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || colActSpecInformBRegId.ReadOnly || e.ColumnIndex != colActSpecBRegIdChoise.Index) return;
            string query = "select ds.RegId Справка1, f2.InformRegId Справка2, f2.TTNDate ДатаТТН, f2.TTNNumber НомерТТН, coalesce(cl.FullName, f2.ClientIdShipper) Поставщик, " +
                           "coalesce(f2.realbottlingdate,f1.realbottlingdate, f1.BottlingDate) ДатаРозлива, ds.RealQuantity Количество from FormAB f2 " +
                           "left join Clients cl on f2.ClientIdShipper=cl.ClientRegId left join TTNInformBRegContent ibc on ibc.InformBRegId=f2.InformRegId " +
                           "left join TTNInformBReg ib on ib.Id=ibc.BaseId and ib.ClientRegIdReceiver='" + Requisites.FsrarId + "' " +
                           "left join DocSpec ds on ds.DocId=ib.BaseId and ibc.[Identity]=ds.[Identity] left join Form1 f1 on f1.InformRegId=ds.RegId " +
                           "where f2.AlcCode='" + tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecAlcCode.Index].Value + "'";
            var dialog = new DUniversnalTable(this, query, false);
            dialog.SetTitle("Выбор справки для " + tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecAlcCode.Index].Value);
            if (dialog.ShowDialog() == DialogResult.OK)
                tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecInformBRegId.Index].Value = dialog.GetValue(1);
        }

        /// <summary>
        /// Typing a printable character in the alc code or name column opens a FindSpec search
        /// popup, placed relative to the main form, that searches those two columns. column is 0
        /// for alc code and 1 for name, its index in columns.
        /// </summary>
        void tableActShopSpec_KeyPress(object sender, KeyPressEventArgs e)
        {
            int[] columns = { colActSpecAlcCode.Index, colActSpecName.Index };
            if (tableActShopSpec.CurrentCell == null || tableActShopSpec.CurrentCell.ColumnIndex != colActSpecAlcCode.Index && tableActShopSpec.CurrentCell.ColumnIndex != colActSpecName.Index) return;
            if (char.IsControl(e.KeyChar)) return;
            int column = 0;
            if (tableActShopSpec.CurrentCell.ColumnIndex == colActSpecName.Index) column = 1;
            Point location = MainForm.OnGetLocation();
            var findSpec = new FindSpec(location.X + flowLayoutPanel3.Location.X, location.Y + flowLayoutPanel3.Location.Y + 210, e.KeyChar, tableActShopSpec, columns, column);
            findSpec.Show();
        }

        /// <summary>
        /// Searches only codes of length 68 or 150. It selects the position holding the mark and
        /// then the mark itself, and selects the search text so the next scan replaces it.
        /// </summary>
        void btnFindMark_Click(object sender, EventArgs e)
        {
            string code = tbFindMark.Text.Trim();
            if (code.Length != 68 && code.Length != 150) return;
            string posId = MarkContains(code);
            // An empty posId from MarkContains matches no row, so a missing mark changes nothing.
            int row = UtilsDataGrid.IndexOf(tableActShopSpec, colActSpecNumber.Index, posId);
            if (row != -1)
            {
                tableActShopSpec.CurrentCell = tableActShopSpec.Rows[row].Cells[colActSpecNumber.Index];
                tableActSpec_SelectionChanged(sender, e);
                row = UtilsDataGrid.IndexOf(tableMarks, colMarkCode.Index, code);
                if (row != -1) tableMarks.CurrentCell = tableMarks.Rows[row].Cells[colMarkCode.Index];
            }
            tbFindMark.SelectAll();
        }

        void tbFindMark_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the button.
            if (e.KeyData == Keys.Return) btnFindMark_Click(sender, e);
        }

        /// <summary>
        /// Writes an edited form 2 id to ActBarcodeSpec at once for that position of the current
        /// act, so the value is not part of Save.
        /// </summary>
        void tableActShopSpec_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == colActSpecInformBRegId.Index)
                DbFunc.ExecuteNonQuery("update ActBarcodeSpec set Inform2RegId=@regId where [Identity]=" + tableActShopSpec[colActSpecNumber.Index, e.RowIndex].Value +
                                       " and BaseId=" + currentAct.Id,
                                       new SqlParameter[] { new SqlParameter("@regId", tableActShopSpec[colActSpecInformBRegId.Index, e.RowIndex].Value + string.Empty) });
        }

        /// <summary>
        /// Double-clicking the alc code or name opens the product in an Ap tab; double-clicking the
        /// form 2 id opens a Form2 tab for it.
        /// </summary>
        void tableActShopSpec_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            if (e.ColumnIndex == colActSpecAlcCode.Index || e.ColumnIndex == colActSpecName.Index)
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByAlcCode, tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecAlcCode.Index].Value.ToString() } }, EnumTabType.Ap);
                return;
            }
            if (e.ColumnIndex == colActSpecInformBRegId.Index)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, tableActShopSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() } }, EnumTabType.Form2);
        }

        /// <summary>
        /// Adds positions for the products chosen in the AP search dialog, repeating while "don't
        /// close" stays checked. Each position is stored at once with an empty form 2 id, and the
        /// last added row is selected. The dialog is disposed after the loop.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {
            var dFindAp = new DFindAp(false, false);
            bool noClose = true;
            while (noClose && dFindAp.ShowDialog() == DialogResult.OK)
            {
                noClose = dFindAp.GetNoClose();
                int[] selectedRows = dFindAp.GetSelectedRows();
                int rowIndex = 0;
                foreach (int selected in selectedRows)
                {
                    IdName<string> ap = dFindAp.GetAlcCode(selected);
                    // Recomputed for each product, so with an existing maximum of 4 and three
                    // products selected the new numbers are 5, 6 and 7.
                    int identity = UtilsDataGrid.GetMaxValueDataGrid(tableActShopSpec, colActSpecNumber.Index) + 1;
                    rowIndex = tableActShopSpec.Rows.Add(identity, ap.Id, ap.Name, string.Empty, string.Empty, 0, 0, dFindAp.GetProductVCode(selected));
                    if (DbFunc.ExecuteNonQuery("insert into ActBarcodeSpec(BaseId, [identity], alccode, Inform2RegId) values(" + currentAct.Id + "," + identity + ", @alcCode, '')",
                            new SqlParameter[] { new SqlParameter("@alcCode", ap.Id + string.Empty) }) == -2)
                        Messages.Error(this, Resources.ErrorRunScript);
                }
                tableActShopSpec.CurrentCell = tableActShopSpec.Rows[rowIndex].Cells[colActSpecNumber.Index];
                if (tableActShopSpec.CurrentRow != null) tableActShopSpec.CurrentRow.Selected = true;
                // Positions are already stored, yet this still sets the flag, so closing asks
                // about saving the header.
                isModify = true;
            }
            dFindAp.Dispose();
        }

        /// <summary>
        /// Designer layout and event wiring. The grid column order here matches the column order of
        /// the SELECTs in FillTable, FillTableSpec and the ticket query. tableActShopSpec itself is
        /// not read-only, which leaves the form 2 column editable until SetStatusControl locks it.
        /// </summary>
        void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new DataGridViewCellStyle();
            var dataGridViewCellStyle5 = new DataGridViewCellStyle();
            var dataGridViewCellStyle6 = new DataGridViewCellStyle();
            var dataGridViewCellStyle7 = new DataGridViewCellStyle();
            var dataGridViewCellStyle8 = new DataGridViewCellStyle();
            var dataGridViewCellStyle9 = new DataGridViewCellStyle();
            var dataGridViewCellStyle10 = new DataGridViewCellStyle();
            var dataGridViewCellStyle11 = new DataGridViewCellStyle();
            tabControlAct = new HackedTabControl();
            tabPageDocs = new TabPage();
            splitContainer2 = new SplitContainer();
            tableActShop = new GfDataGridView();
            colActId = new DataGridViewTextBoxColumn();
            colActNumber = new DataGridViewTextBoxColumn();
            colActDate = new DataGridViewTextBoxColumn();
            colActNote = new DataGridViewTextBoxColumn();
            colActType = new DataGridViewTextBoxColumn();
            colActStatus = new DataGridViewTextBoxColumn();
            colActRegId = new DataGridViewTextBoxColumn();
            colActTypeView = new DataGridViewTextBoxColumn();
            colActStatusView = new DataGridViewTextBoxColumn();
            colActTransportId = new DataGridViewTextBoxColumn();
            colActFName = new DataGridViewButtonColumn();
            tabControl2 = new TabControl();
            tabPageTikets = new TabPage();
            tableTikets = new GfDataGridView();
            colTiketsId = new DataGridViewTextBoxColumn();
            colTiketsIdentity = new DataGridViewTextBoxColumn();
            colTiketsDate = new DataGridViewTextBoxColumn();
            colTiketsDocId = new DataGridViewTextBoxColumn();
            colTiketsTransportId = new DataGridViewTextBoxColumn();
            colTiketsRegId = new DataGridViewTextBoxColumn();
            colTiketsDocType = new DataGridViewTextBoxColumn();
            colTiketsResultConclusion = new DataGridViewCheckBoxColumn();
            colTiketsComment = new DataGridViewButtonColumn();
            colTiketsOperName = new DataGridViewTextBoxColumn();
            colTiketsFName = new DataGridViewButtonColumn();
            tableLayoutPanel1 = new TableLayoutPanel();
            groupBox1 = new GroupBox();
            btnSend = new Button();
            tableLayoutPanel2 = new TableLayoutPanel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnNew = new Button();
            btnOpen = new Button();
            btnRefresh = new Button();
            btnDelAct = new Button();
            flowLayoutPanel5 = new FlowLayoutPanel();
            cbStatusTTN = new ComboBox();
            cbDocType = new ComboBox();
            label24 = new Label();
            dateTimeFrom = new DateTimePicker();
            label25 = new Label();
            dateTimeTo = new DateTimePicker();
            tabPageActSpec = new TabPage();
            splitContainer1 = new SplitContainer();
            panel3 = new Panel();
            tableActShopSpec = new GfDataGridView();
            flowLayoutPanel3 = new FlowLayoutPanel();
            btnAdd = new Button();
            btnDel = new Button();
            panel4 = new Panel();
            tableMarks = new DataGridView();
            colMarkCode = new DataGridViewTextBoxColumn();
            flowLayoutPanel4 = new FlowLayoutPanel();
            btnAddMark = new Button();
            btnDelMark = new Button();
            label4 = new Label();
            tbFindMark = new TextBox();
            btnFindMark = new Button();
            panel2 = new Panel();
            lActType = new Label();
            label1 = new Label();
            tbNumber = new TextBox();
            label3 = new Label();
            label2 = new Label();
            tbNote = new TextBox();
            dateTimeAct = new DateTimePicker();
            flowLayoutPanel2 = new FlowLayoutPanel();
            btnSave = new Button();
            btnClose = new Button();
            colActSpecNumber = new DataGridViewTextBoxColumn();
            colActSpecAlcCode = new DataGridViewTextBoxColumn();
            colActSpecName = new DataGridViewTextBoxColumn();
            colActSpecInformBRegId = new DataGridViewTextBoxColumn();
            colActSpecBRegIdChoise = new DataGridViewButtonColumn();
            colActSpecQuantity = new DataGridViewTextBoxColumn();
            colActSpecRest = new DataGridViewTextBoxColumn();
            colActSpecProdVCode = new DataGridViewTextBoxColumn();
            tabControlAct.SuspendLayout();
            tabPageDocs.SuspendLayout();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((ISupportInitialize)tableActShop).BeginInit();
            tabControl2.SuspendLayout();
            tabPageTikets.SuspendLayout();
            ((ISupportInitialize)tableTikets).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel5.SuspendLayout();
            tabPageActSpec.SuspendLayout();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panel3.SuspendLayout();
            ((ISupportInitialize)tableActShopSpec).BeginInit();
            flowLayoutPanel3.SuspendLayout();
            panel4.SuspendLayout();
            ((ISupportInitialize)tableMarks).BeginInit();
            flowLayoutPanel4.SuspendLayout();
            panel2.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // tabControlAct
            tabControlAct.Appearance = TabAppearance.FlatButtons;
            tabControlAct.Controls.Add(tabPageDocs);
            tabControlAct.Controls.Add(tabPageActSpec);
            tabControlAct.Dock = DockStyle.Fill;
            tabControlAct.ItemSize = new Size(20, 20);
            tabControlAct.Location = new Point(0, 0);
            tabControlAct.Name = "tabControlAct";
            tabControlAct.SelectedIndex = 0;
            tabControlAct.Size = new Size(943, 420);
            tabControlAct.SizeMode = TabSizeMode.Fixed;
            tabControlAct.TabIndex = 7;
            // tabPageDocs
            tabPageDocs.Controls.Add(splitContainer2);
            tabPageDocs.Controls.Add(tableLayoutPanel1);
            tabPageDocs.Location = new Point(4, 24);
            tabPageDocs.Name = "tabPageDocs";
            tabPageDocs.Padding = new Padding(3);
            tabPageDocs.Size = new Size(935, 392);
            tabPageDocs.TabIndex = 0;
            tabPageDocs.Text = "tabPage1";
            tabPageDocs.UseVisualStyleBackColor = true;
            // splitContainer2
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(3, 79);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(tableActShop);
            splitContainer2.Panel2.Controls.Add(tabControl2);
            splitContainer2.Size = new Size(929, 310);
            splitContainer2.SplitterDistance = 173;
            splitContainer2.TabIndex = 6;
            // tableActShop
            tableActShop.AllowUserToAddRows = false;
            tableActShop.AllowUserToDeleteRows = false;
            tableActShop.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            tableActShop.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            tableActShop.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableActShop.Columns.AddRange(new DataGridViewColumn[] { colActId, colActNumber, colActDate, colActNote, colActType, colActStatus, colActRegId, colActTypeView, colActStatusView, colActTransportId, colActFName });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            tableActShop.DefaultCellStyle = dataGridViewCellStyle2;
            tableActShop.Dock = DockStyle.Fill;
            tableActShop.Location = new Point(0, 0);
            tableActShop.Name = "tableActShop";
            tableActShop.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            tableActShop.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            tableActShop.RowHeadersWidth = 25;
            tableActShop.Size = new Size(929, 173);
            tableActShop.TabIndex = 5;
            tableActShop.CellContentClick += tableActs_CellContentClick;
            tableActShop.CellDoubleClick += tableActs_CellDoubleClick;
            tableActShop.RowsAdded += tableActs_RowsAdded;
            tableActShop.SelectionChanged += tableActs_SelectionChanged;
            // colActId
            colActId.HeaderText = "ИД";
            colActId.Name = "colActId";
            colActId.ReadOnly = true;
            // colActNumber
            colActNumber.HeaderText = "Номер";
            colActNumber.Name = "colActNumber";
            colActNumber.ReadOnly = true;
            // colActDate
            dataGridViewCellStyle4.Format = "dd.MM.yyyy";
            colActDate.DefaultCellStyle = dataGridViewCellStyle4;
            colActDate.HeaderText = "Дата";
            colActDate.Name = "colActDate";
            colActDate.ReadOnly = true;
            // colActNote
            colActNote.HeaderText = "Примечание";
            colActNote.Name = "colActNote";
            colActNote.ReadOnly = true;
            // colActType
            colActType.HeaderText = "DocType";
            colActType.Name = "colActType";
            colActType.ReadOnly = true;
            colActType.Visible = false;
            // colActStatus
            colActStatus.HeaderText = "СтатусId";
            colActStatus.Name = "colActStatus";
            colActStatus.ReadOnly = true;
            colActStatus.Visible = false;
            // colActRegId
            colActRegId.HeaderText = "Рег. номер";
            colActRegId.Name = "colActRegId";
            colActRegId.ReadOnly = true;
            // colActTypeView
            colActTypeView.HeaderText = "Тип документа";
            colActTypeView.Name = "colActTypeView";
            colActTypeView.ReadOnly = true;
            // colActStatusView
            colActStatusView.HeaderText = "Статус";
            colActStatusView.Name = "colActStatusView";
            colActStatusView.ReadOnly = true;
            // colActTransportId
            colActTransportId.HeaderText = "TransportId";
            colActTransportId.Name = "colActTransportId";
            colActTransportId.ReadOnly = true;
            // colActFName
            colActFName.HeaderText = "Файл XML";
            colActFName.Name = "colActFName";
            colActFName.ReadOnly = true;
            colActFName.SortMode = DataGridViewColumnSortMode.Automatic;
            // tabControl2
            tabControl2.Controls.Add(tabPageTikets);
            tabControl2.Dock = DockStyle.Fill;
            tabControl2.Location = new Point(0, 0);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new Size(929, 133);
            tabControl2.TabIndex = 1;
            // tabPageTikets
            tabPageTikets.Controls.Add(tableTikets);
            tabPageTikets.Location = new Point(4, 22);
            tabPageTikets.Name = "tabPageTikets";
            tabPageTikets.Padding = new Padding(3);
            tabPageTikets.Size = new Size(921, 107);
            tabPageTikets.TabIndex = 0;
            tabPageTikets.Text = "Тикеты";
            tabPageTikets.UseVisualStyleBackColor = true;
            // tableTikets
            tableTikets.AllowUserToAddRows = false;
            tableTikets.AllowUserToDeleteRows = false;
            tableTikets.AllowUserToOrderColumns = true;
            tableTikets.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableTikets.Columns.AddRange(new DataGridViewColumn[] { colTiketsId, colTiketsIdentity, colTiketsDate, colTiketsDocId, colTiketsTransportId, colTiketsRegId, colTiketsDocType, colTiketsResultConclusion, colTiketsComment, colTiketsOperName, colTiketsFName });
            tableTikets.Dock = DockStyle.Fill;
            tableTikets.Location = new Point(3, 3);
            tableTikets.Name = "tableTikets";
            tableTikets.ReadOnly = true;
            tableTikets.RowHeadersWidth = 25;
            tableTikets.Size = new Size(915, 101);
            tableTikets.TabIndex = 3;
            tableTikets.CellContentClick += tableTikets_CellContentClick;
            // colTiketsId
            colTiketsId.HeaderText = "Ид";
            colTiketsId.Name = "colTiketsId";
            colTiketsId.ReadOnly = true;
            colTiketsId.Visible = false;
            // colTiketsIdentity
            colTiketsIdentity.HeaderText = "Идентификатор";
            colTiketsIdentity.Name = "colTiketsIdentity";
            colTiketsIdentity.ReadOnly = true;
            colTiketsIdentity.Width = 80;
            // colTiketsDate
            colTiketsDate.HeaderText = "Дата";
            colTiketsDate.Name = "colTiketsDate";
            colTiketsDate.ReadOnly = true;
            // colTiketsDocId
            colTiketsDocId.HeaderText = "DocId";
            colTiketsDocId.Name = "colTiketsDocId";
            colTiketsDocId.ReadOnly = true;
            // colTiketsTransportId
            colTiketsTransportId.HeaderText = "TransportId";
            colTiketsTransportId.Name = "colTiketsTransportId";
            colTiketsTransportId.ReadOnly = true;
            // colTiketsRegId
            colTiketsRegId.HeaderText = "RegId";
            colTiketsRegId.Name = "colTiketsRegId";
            colTiketsRegId.ReadOnly = true;
            // colTiketsDocType
            colTiketsDocType.HeaderText = "Тип документа";
            colTiketsDocType.Name = "colTiketsDocType";
            colTiketsDocType.ReadOnly = true;
            // colTiketsResultConclusion
            colTiketsResultConclusion.HeaderText = "Результат";
            colTiketsResultConclusion.Name = "colTiketsResultConclusion";
            colTiketsResultConclusion.ReadOnly = true;
            colTiketsResultConclusion.Resizable = DataGridViewTriState.True;
            colTiketsResultConclusion.SortMode = DataGridViewColumnSortMode.Automatic;
            // colTiketsComment
            colTiketsComment.DefaultCellStyle = dataGridViewCellStyle5;
            colTiketsComment.HeaderText = "Комментарий";
            colTiketsComment.Name = "colTiketsComment";
            colTiketsComment.ReadOnly = true;
            colTiketsComment.Resizable = DataGridViewTriState.True;
            colTiketsComment.SortMode = DataGridViewColumnSortMode.Automatic;
            // colTiketsOperName
            colTiketsOperName.HeaderText = "Имя операции";
            colTiketsOperName.Name = "colTiketsOperName";
            colTiketsOperName.ReadOnly = true;
            // colTiketsFName
            colTiketsFName.HeaderText = "Файл XML";
            colTiketsFName.Name = "colTiketsFName";
            colTiketsFName.ReadOnly = true;
            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150f));
            tableLayoutPanel1.Controls.Add(groupBox1, 1, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new Point(3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76f));
            tableLayoutPanel1.Size = new Size(929, 76);
            tableLayoutPanel1.TabIndex = 7;
            // groupBox1
            groupBox1.Controls.Add(btnSend);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(782, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(144, 70);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Операции с актом";
            // btnSend
            btnSend.Location = new Point(6, 19);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(132, 23);
            btnSend.TabIndex = 3;
            btnSend.Text = "Отправить акт";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // tableLayoutPanel2
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.Controls.Add(flowLayoutPanel1, 0, 0);
            tableLayoutPanel2.Controls.Add(flowLayoutPanel5, 0, 1);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            tableLayoutPanel2.Size = new Size(773, 70);
            tableLayoutPanel2.TabIndex = 1;
            // flowLayoutPanel1
            flowLayoutPanel1.Controls.Add(btnNew);
            flowLayoutPanel1.Controls.Add(btnOpen);
            flowLayoutPanel1.Controls.Add(btnRefresh);
            flowLayoutPanel1.Controls.Add(btnDelAct);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Location = new Point(3, 3);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(767, 29);
            flowLayoutPanel1.TabIndex = 5;
            // btnNew
            btnNew.Location = new Point(3, 3);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(75, 23);
            btnNew.TabIndex = 0;
            btnNew.Text = "Новый";
            btnNew.UseVisualStyleBackColor = true;
            btnNew.Click += btnNew_Click;
            // btnOpen
            btnOpen.Location = new Point(84, 3);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(75, 23);
            btnOpen.TabIndex = 1;
            btnOpen.Text = "Открыть";
            btnOpen.UseVisualStyleBackColor = true;
            btnOpen.Click += btnOpen_Click;
            // btnRefresh
            btnRefresh.Location = new Point(165, 3);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(75, 23);
            btnRefresh.TabIndex = 2;
            btnRefresh.Text = "Перечитать";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += btnRefresh_Click;
            // btnDelAct
            btnDelAct.Location = new Point(246, 3);
            btnDelAct.Name = "btnDelAct";
            btnDelAct.Size = new Size(75, 23);
            btnDelAct.TabIndex = 4;
            btnDelAct.Text = "Удалить";
            btnDelAct.UseVisualStyleBackColor = true;
            btnDelAct.Click += btnDelAct_Click;
            // flowLayoutPanel5
            flowLayoutPanel5.Controls.Add(cbStatusTTN);
            flowLayoutPanel5.Controls.Add(cbDocType);
            flowLayoutPanel5.Controls.Add(label24);
            flowLayoutPanel5.Controls.Add(dateTimeFrom);
            flowLayoutPanel5.Controls.Add(label25);
            flowLayoutPanel5.Controls.Add(dateTimeTo);
            flowLayoutPanel5.Dock = DockStyle.Fill;
            flowLayoutPanel5.Location = new Point(3, 38);
            flowLayoutPanel5.Name = "flowLayoutPanel5";
            flowLayoutPanel5.Size = new Size(767, 29);
            flowLayoutPanel5.TabIndex = 6;
            // cbStatusTTN
            cbStatusTTN.DrawMode = DrawMode.OwnerDrawFixed;
            cbStatusTTN.DropDownStyle = ComboBoxStyle.DropDownList;
            cbStatusTTN.FormattingEnabled = true;
            cbStatusTTN.Location = new Point(3, 3);
            cbStatusTTN.Name = "cbStatusTTN";
            cbStatusTTN.Size = new Size(168, 21);
            cbStatusTTN.TabIndex = 77;
            cbStatusTTN.DrawItem += cbStatusTTN_DrawItem;
            cbStatusTTN.SelectedIndexChanged += cbStatusTTN_SelectedIndexChanged;
            // cbDocType
            cbDocType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDocType.FormattingEnabled = true;
            cbDocType.Items.AddRange(new object[] { "Все", "Акт фиксации", "Акт отмены фиксации" });
            cbDocType.Location = new Point(177, 3);
            cbDocType.Name = "cbDocType";
            cbDocType.Size = new Size(121, 21);
            cbDocType.TabIndex = 78;
            cbDocType.SelectedIndexChanged += cbDocType_SelectedIndexChanged;
            // label24
            label24.AutoSize = true;
            label24.Location = new Point(304, 7);
            label24.Margin = new Padding(3, 7, 3, 0);
            label24.Name = "label24";
            label24.Size = new Size(13, 13);
            label24.TabIndex = 80;
            label24.Text = "с";
            // dateTimeFrom
            dateTimeFrom.Checked = false;
            dateTimeFrom.CustomFormat = "";
            dateTimeFrom.Format = DateTimePickerFormat.Short;
            dateTimeFrom.Location = new Point(323, 3);
            dateTimeFrom.Name = "dateTimeFrom";
            dateTimeFrom.ShowCheckBox = true;
            dateTimeFrom.Size = new Size(99, 20);
            dateTimeFrom.TabIndex = 79;
            // label25
            label25.AutoSize = true;
            label25.Location = new Point(428, 7);
            label25.Margin = new Padding(3, 7, 3, 0);
            label25.Name = "label25";
            label25.Size = new Size(19, 13);
            label25.TabIndex = 82;
            label25.Text = "по";
            // dateTimeTo
            dateTimeTo.Checked = false;
            dateTimeTo.CustomFormat = "";
            dateTimeTo.Format = DateTimePickerFormat.Short;
            dateTimeTo.Location = new Point(453, 3);
            dateTimeTo.Name = "dateTimeTo";
            dateTimeTo.ShowCheckBox = true;
            dateTimeTo.Size = new Size(100, 20);
            dateTimeTo.TabIndex = 81;
            // tabPageActSpec
            tabPageActSpec.Controls.Add(splitContainer1);
            tabPageActSpec.Controls.Add(panel2);
            tabPageActSpec.Location = new Point(4, 24);
            tabPageActSpec.Name = "tabPageActSpec";
            tabPageActSpec.Padding = new Padding(3);
            tabPageActSpec.Size = new Size(935, 392);
            tabPageActSpec.TabIndex = 1;
            tabPageActSpec.Text = "tabPage2";
            tabPageActSpec.UseVisualStyleBackColor = true;
            // splitContainer1
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(3, 119);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(panel3);
            splitContainer1.Panel1.Controls.Add(flowLayoutPanel3);
            splitContainer1.Panel2.Controls.Add(panel4);
            splitContainer1.Panel2.Controls.Add(flowLayoutPanel4);
            splitContainer1.Size = new Size(929, 270);
            splitContainer1.SplitterDistance = 139;
            splitContainer1.TabIndex = 3;
            // panel3
            panel3.Controls.Add(tableActShopSpec);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(0, 33);
            panel3.Name = "panel3";
            panel3.Size = new Size(929, 106);
            panel3.TabIndex = 10;
            // tableActShopSpec
            tableActShopSpec.AllowUserToAddRows = false;
            tableActShopSpec.AllowUserToDeleteRows = false;
            tableActShopSpec.AllowUserToOrderColumns = true;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            tableActShopSpec.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            tableActShopSpec.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableActShopSpec.Columns.AddRange(new DataGridViewColumn[] { colActSpecNumber, colActSpecAlcCode, colActSpecName, colActSpecInformBRegId, colActSpecBRegIdChoise, colActSpecQuantity, colActSpecRest, colActSpecProdVCode });
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Window;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle7.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            tableActShopSpec.DefaultCellStyle = dataGridViewCellStyle7;
            tableActShopSpec.Dock = DockStyle.Fill;
            tableActShopSpec.Location = new Point(0, 0);
            tableActShopSpec.Name = "tableActShopSpec";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = SystemColors.Control;
            dataGridViewCellStyle8.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle8.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            tableActShopSpec.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            tableActShopSpec.RowHeadersWidth = 25;
            tableActShopSpec.Size = new Size(929, 106);
            tableActShopSpec.TabIndex = 6;
            tableActShopSpec.CellContentClick += tableActShopSpec_CellContentClick;
            tableActShopSpec.CellDoubleClick += tableActShopSpec_CellDoubleClick;
            tableActShopSpec.CellValueChanged += tableActShopSpec_CellValueChanged;
            tableActShopSpec.SelectionChanged += tableActSpec_SelectionChanged;
            tableActShopSpec.KeyPress += tableActShopSpec_KeyPress;
            // flowLayoutPanel3
            flowLayoutPanel3.Controls.Add(btnAdd);
            flowLayoutPanel3.Controls.Add(btnDel);
            flowLayoutPanel3.Dock = DockStyle.Top;
            flowLayoutPanel3.Location = new Point(0, 0);
            flowLayoutPanel3.Name = "flowLayoutPanel3";
            flowLayoutPanel3.Size = new Size(929, 33);
            flowLayoutPanel3.TabIndex = 9;
            // btnAdd
            btnAdd.Location = new Point(3, 3);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 2;
            btnAdd.Text = "Добавить";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // btnDel
            btnDel.Location = new Point(84, 3);
            btnDel.Name = "btnDel";
            btnDel.Size = new Size(75, 23);
            btnDel.TabIndex = 1;
            btnDel.Text = "Удалить";
            btnDel.UseVisualStyleBackColor = true;
            btnDel.Click += btnDel_Click;
            // panel4
            panel4.Controls.Add(tableMarks);
            panel4.Dock = DockStyle.Fill;
            panel4.Location = new Point(0, 34);
            panel4.Name = "panel4";
            panel4.Size = new Size(929, 93);
            panel4.TabIndex = 8;
            // tableMarks
            tableMarks.AllowUserToAddRows = false;
            tableMarks.AllowUserToDeleteRows = false;
            tableMarks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = SystemColors.Control;
            dataGridViewCellStyle9.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            tableMarks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            tableMarks.ColumnHeadersHeight = 21;
            tableMarks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            tableMarks.Columns.AddRange(new DataGridViewColumn[] { colMarkCode });
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = SystemColors.Window;
            dataGridViewCellStyle10.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle10.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.False;
            tableMarks.DefaultCellStyle = dataGridViewCellStyle10;
            tableMarks.Dock = DockStyle.Fill;
            tableMarks.Location = new Point(0, 0);
            tableMarks.Name = "tableMarks";
            tableMarks.ReadOnly = true;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = SystemColors.Control;
            dataGridViewCellStyle11.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle11.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.True;
            tableMarks.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            tableMarks.RowHeadersWidth = 25;
            tableMarks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableMarks.Size = new Size(929, 93);
            tableMarks.TabIndex = 6;
            // colMarkCode
            colMarkCode.HeaderText = "Коды марок";
            colMarkCode.Name = "colMarkCode";
            colMarkCode.ReadOnly = true;
            // flowLayoutPanel4
            flowLayoutPanel4.Controls.Add(btnAddMark);
            flowLayoutPanel4.Controls.Add(btnDelMark);
            flowLayoutPanel4.Controls.Add(label4);
            flowLayoutPanel4.Controls.Add(tbFindMark);
            flowLayoutPanel4.Controls.Add(btnFindMark);
            flowLayoutPanel4.Dock = DockStyle.Top;
            flowLayoutPanel4.Location = new Point(0, 0);
            flowLayoutPanel4.Name = "flowLayoutPanel4";
            flowLayoutPanel4.Size = new Size(929, 34);
            flowLayoutPanel4.TabIndex = 7;
            // btnAddMark
            btnAddMark.Location = new Point(3, 3);
            btnAddMark.Name = "btnAddMark";
            btnAddMark.Size = new Size(75, 23);
            btnAddMark.TabIndex = 0;
            btnAddMark.Text = "Добавить";
            btnAddMark.UseVisualStyleBackColor = true;
            btnAddMark.Click += btnAddMark_Click;
            // btnDelMark
            btnDelMark.Location = new Point(84, 3);
            btnDelMark.Name = "btnDelMark";
            btnDelMark.Size = new Size(75, 23);
            btnDelMark.TabIndex = 1;
            btnDelMark.Text = "Удалить";
            btnDelMark.UseVisualStyleBackColor = true;
            btnDelMark.Click += btnDelMark_Click;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(172, 7);
            label4.Margin = new Padding(10, 7, 3, 0);
            label4.Name = "label4";
            label4.Size = new Size(77, 13);
            label4.TabIndex = 2;
            label4.Text = "Поиск марки:";
            // tbFindMark
            tbFindMark.Location = new Point(255, 3);
            tbFindMark.Name = "tbFindMark";
            tbFindMark.Size = new Size(558, 20);
            tbFindMark.TabIndex = 3;
            tbFindMark.KeyDown += tbFindMark_KeyDown;
            // btnFindMark
            btnFindMark.Location = new Point(819, 3);
            btnFindMark.Name = "btnFindMark";
            btnFindMark.Size = new Size(75, 23);
            btnFindMark.TabIndex = 4;
            btnFindMark.Text = "Поиск";
            btnFindMark.UseVisualStyleBackColor = true;
            btnFindMark.Click += btnFindMark_Click;
            // panel2
            panel2.Controls.Add(lActType);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(tbNumber);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(label2);
            panel2.Controls.Add(tbNote);
            panel2.Controls.Add(dateTimeAct);
            panel2.Controls.Add(flowLayoutPanel2);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(3, 3);
            panel2.Name = "panel2";
            panel2.Size = new Size(929, 116);
            panel2.TabIndex = 2;
            // lActType
            lActType.AutoSize = true;
            lActType.Location = new Point(216, 39);
            lActType.Name = "lActType";
            lActType.Size = new Size(134, 13);
            lActType.TabIndex = 28;
            lActType.Text = "Акты (отмены фиксации)";
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(3, 39);
            label1.Name = "label1";
            label1.Size = new Size(101, 13);
            label1.TabIndex = 27;
            label1.Text = "Номер документа:";
            // tbNumber
            tbNumber.Location = new Point(110, 36);
            tbNumber.Name = "tbNumber";
            tbNumber.ReadOnly = true;
            tbNumber.Size = new Size(100, 20);
            tbNumber.TabIndex = 26;
            tbNumber.TextChanged += tbNumber_TextChanged;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(3, 91);
            label3.Name = "label3";
            label3.Size = new Size(73, 13);
            label3.TabIndex = 25;
            label3.Text = "Примечание:";
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(3, 68);
            label2.Name = "label2";
            label2.Size = new Size(93, 13);
            label2.TabIndex = 24;
            label2.Text = "Дата документа:";
            // tbNote
            tbNote.Location = new Point(110, 88);
            tbNote.Name = "tbNote";
            tbNote.Size = new Size(455, 20);
            tbNote.TabIndex = 23;
            tbNote.TextChanged += tbNote_TextChanged;
            // dateTimeAct
            dateTimeAct.CustomFormat = "";
            dateTimeAct.Format = DateTimePickerFormat.Short;
            dateTimeAct.Location = new Point(110, 62);
            dateTimeAct.Name = "dateTimeAct";
            dateTimeAct.Size = new Size(100, 20);
            dateTimeAct.TabIndex = 22;
            dateTimeAct.ValueChanged += dateTimeAct_ValueChanged;
            // flowLayoutPanel2
            flowLayoutPanel2.Controls.Add(btnSave);
            flowLayoutPanel2.Controls.Add(btnClose);
            flowLayoutPanel2.Location = new Point(0, 0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new Size(565, 30);
            flowLayoutPanel2.TabIndex = 0;
            // btnSave
            btnSave.Location = new Point(3, 3);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 0;
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // btnClose
            btnClose.Location = new Point(84, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "Закрыть";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // colActSpecNumber
            colActSpecNumber.HeaderText = "Номер";
            colActSpecNumber.Name = "colActSpecNumber";
            colActSpecNumber.ReadOnly = true;
            // colActSpecAlcCode
            colActSpecAlcCode.HeaderText = "Код АП";
            colActSpecAlcCode.Name = "colActSpecAlcCode";
            colActSpecAlcCode.ReadOnly = true;
            // colActSpecName
            colActSpecName.HeaderText = "Наименование";
            colActSpecName.Name = "colActSpecName";
            colActSpecName.ReadOnly = true;
            // colActSpecInformBRegId
            colActSpecInformBRegId.HeaderText = "Форма 2";
            colActSpecInformBRegId.Name = "colActSpecInformBRegId";
            // colActSpecBRegIdChoise
            colActSpecBRegIdChoise.HeaderText = "Выбор формы 2";
            colActSpecBRegIdChoise.Name = "colActSpecBRegIdChoise";
            // colActSpecQuantity
            colActSpecQuantity.HeaderText = "Количество";
            colActSpecQuantity.Name = "colActSpecQuantity";
            colActSpecQuantity.ReadOnly = true;
            // colActSpecRest
            colActSpecRest.HeaderText = "Остаток рег1";
            colActSpecRest.Name = "colActSpecRest";
            colActSpecRest.ReadOnly = true;
            // colActSpecProdVCode
            colActSpecProdVCode.HeaderText = "colActSpecProdVCode";
            colActSpecProdVCode.Name = "colActSpecProdVCode";
            colActSpecProdVCode.Visible = false;
            // PanelR3Acts
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControlAct);
            Name = "PanelR3Acts";
            Size = new Size(943, 420);
            tabControlAct.ResumeLayout(false);
            tabPageDocs.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)tableActShop).EndInit();
            tabControl2.ResumeLayout(false);
            tabPageTikets.ResumeLayout(false);
            ((ISupportInitialize)tableTikets).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel5.ResumeLayout(false);
            flowLayoutPanel5.PerformLayout();
            tabPageActSpec.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((ISupportInitialize)tableActShopSpec).EndInit();
            flowLayoutPanel3.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ((ISupportInitialize)tableMarks).EndInit();
            flowLayoutPanel4.ResumeLayout(false);
            flowLayoutPanel4.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
