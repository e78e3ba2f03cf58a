/*
 * A WinForms panel for query documents about excise marks. One page lists the documents, filtered
 * by status. Under that list, a grid shows the tickets for the selected row. A second page edits
 * one document's marks. FillTableMain loads the list from QueryQrCode, and selecting a row loads
 * the matching Tickets by TransportId. Opening or creating a document fills the editor, where
 * marks are added through a dialog or from DataMatrix text files. SaveDoc writes the grid back,
 * and btnSend reloads the stored document and passes it to QueryToUtm. The handlers share
 * isModify, notUpdateTiket, currentAct and markCodes, and the guard flag must wrap programmatic
 * changes so event handlers do not reload data mid-update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EGAIS.Properties;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using libMain.QueriesToUtm;
using talveRia.xsdV2;
using talveRia;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;

namespace EGAIS.Panels
{
    public class PanelQueryQr : MainPanelClass
    {
        /// <summary>
        /// Set to true by edits to the note, number, date or marks. CheckModify reads it to decide
        /// whether to prompt for saving, and a successful SaveDoc clears it.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// Re-entrancy guard. While it is true, FillTableMain returns at once and
        /// tableActs_SelectionChanged clears the tickets grid without querying. Wrap every
        /// programmatic combo-box change, grid reload or current-cell change in it.
        /// </summary>
        private bool notUpdateTiket = false;
		/// <summary>
		/// Built once in Init and handed out by GetMenu. It stays null until Init runs.
		/// </summary>
		private ToolStripItem[] menuItems;
		/// <summary>
		/// The document being edited, or the one to reselect after a reload. SelectRowInTable
		/// treats an Id of 0 as nothing to reselect.
		/// </summary>
		private DocIdNumberType currentAct = new DocIdNumberType();

		/// <summary>
		/// Type of the last mark added through the dialog. It is passed to DQueryQr as the starting
		/// type for the next one, and starts at 0.
		/// </summary>
		private int markType;

		/// <summary>
		/// Kept as a field rather than a local in Init, because SetStatusControl and btnClose_Click
		/// toggle its Enabled state.
		/// </summary>
		private readonly ToolStripMenuItem miLoadFromFile = new ToolStripMenuItem("Загрузить DataMatrix из файла");
		/// <summary>
		/// Marks of the open document, used by IndexOfDataMatrix for duplicate checks. Open
		/// replaces it from the database, and add, load and delete keep it in step with the spec
		/// grid.
		/// </summary>
		private List<MarkType> markCodes = new List<MarkType>();

        public PanelQueryQr()
        {
            InitializeComponent();
            // Fixed-size tab headers of 0 by 1 keep the page headers out of sight, so pages change
            // only through SelectTab: 0 is the list and 1 is the editor.
            tabControlMain.ItemSize = new System.Drawing.Size(0, 1);
            // The item order must match the switch in FillTableMain: 0 all, 1 accepted, 2
            // rejected, 3 editing, 4 awaiting confirmation.
            cbStatusTTN.Items.AddRange(new object[]
            {
				new ColorTTNStatus(System.Drawing.Color.White, "Все"),
				new ColorTTNStatus(System.Drawing.Color.MediumSeaGreen, "Проведённые"),
				new ColorTTNStatus(System.Drawing.Color.OrangeRed, "Отклонённые"),
				new ColorTTNStatus(System.Drawing.Color.Orange, "Редактируется"),
				new ColorTTNStatus(System.Drawing.Color.LightSteelBlue, "Ожидает подтверждение")
            });
            // Setting SelectedIndex raises SelectedIndexChanged, which calls FillTableMain. The
            // flag makes that call return early, and Init does the first real load.
            notUpdateTiket = true;
            cbStatusTTN.SelectedIndex = 0;
            cbDocType.SelectedIndex = 0;
            notUpdateTiket = false;
        }

        public override EnumTabType GetTabType()
        {
            return EnumTabType.QueryBarcode;
        }

        /// <summary>
        /// Returns -1 with no current row. Otherwise it parses the id cell with int.Parse, which
        /// throws if the cell does not hold an integer.
        /// </summary>
        public override int GetDocId()
        {
            return tableQueryQr.CurrentRow == null
                ? -1
                : int.Parse(tableQueryQr.CurrentRow.Cells[colActId.Index].Value.ToString());
        }

        /// <summary>
        /// Builds the list query from the two filter combos, reloads the grid, reapplies the
        /// previous sort, and then refreshes tickets once. For example, with status index 2 the
        /// query gains " and (status=R1 or status=R2)" for the two rejected states.
        /// </summary>
        private void FillTableMain()
        {
            if (notUpdateTiket)
                return;
            // The ten selected expressions map in order onto the ten list columns. The constant
            // feeds colActTypeView, and the empty string becomes colStatus, which
            // tableQueryQr_RowsAdded fills from the status id.
            var sql = "SELECT id, QueryNumber, date, note, type, 'Запрос Qr кода', status, '', TransportId, fname from QueryQrCode where UtmId=" + Requisites.UtmId;
            string filterStatus = null;
            switch (cbStatusTTN.SelectedIndex)
		    {
                case 1:
                    filterStatus = " and status=" + ((int) EnumStatusDocument.OperationAccepted);
                    break;
                case 2:
                    filterStatus = " and (status=" + ((int)EnumStatusDocument.ResultRejected) + " or status=" + ((int)EnumStatusDocument.OperationReject) + ")";
                    break;
                case 3:
                    filterStatus = " and Status=" + ((int)EnumStatusDocument.NoStatus);
                    break;
                case 4:
                    filterStatus = " and (status=" + ((int)EnumStatusDocument.Sended) + " or status=" + ((int)EnumStatusDocument.ResultAccepted) + ")";
                    break;
            }
            if (!string.IsNullOrEmpty(filterStatus))
            {
                sql += filterStatus;
            }

            // Sort column and direction are captured before the reload and reapplied after it, so
            // a refresh keeps the user's ordering. SortOrder.None means no sort is restored.
            var tempCol = tableQueryQr.SortedColumn;
            var tempSortOrder = tableQueryQr.SortOrder;
            // cbDocType is hidden and set to index 0 in the constructor, so this type filter
            // applies only if its index is changed.
            switch (cbDocType.SelectedIndex)
            {
                case 1:
                    sql += " and Type=" + (int)EnumTypeActCharge.Query;
                    break;
                case 2:
                    sql += " and Type=" + (int)EnumTypeActCharge.Answer;
                    break;
            }
            // Suppresses the per-row selection events that the reload raises. The explicit
            // tableActs_SelectionChanged call below then loads tickets once for the final current
            // row.
            notUpdateTiket = true;
            DbFunc.GetTable(tableQueryQr, sql);
            notUpdateTiket = false;

            if (tempCol != null)
            {
                if (tempSortOrder != SortOrder.None)
                {
                    tableQueryQr.Sort(tempCol, tempSortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
                }
            }
            tableActs_SelectionChanged(null, null);
            // The spec grid belongs to the editor page. It is emptied on every list reload.
            tableQueryQrSpec.Rows.Clear();
        }

        public override string GetTip()
        {
            return "Запросы акцизных марок";
        }

        /// <summary>
        /// Returns false when the user cancels the save prompt or the save fails, which keeps the
        /// panel open.
        /// </summary>
        public override bool Closing()
        {
            return CheckModify();
        }

        /// <summary>
        /// Creates the context menu items and performs the first list load. miLoadFromFile starts
        /// disabled and is enabled only by SetStatusControl(true) for an editable document.
        /// </summary>
        public override void Init()
        {
            var miCopyDoc = new ToolStripMenuItem();
            miCopyDoc.Text = @"Создать копию документа";
            miCopyDoc.Click += miCopyDoc_Click;
            var miPrintPDF417 = new ToolStripMenuItem();
            miPrintPDF417.Text = @"Печать акцизных марок";
            miPrintPDF417.Click += miPrintPDF417_Click;

            miLoadFromFile.Click += miLoadFromFile_Click;
            miLoadFromFile.Enabled = false;

            menuItems = new ToolStripItem[]
            {
                miCopyDoc,
                miPrintPDF417,
                miLoadFromFile,
            };
            
	        FillTableMain();
        }

        /// <summary>
        /// Prints marks for the selected document only when report files are present, a row is
        /// current, and its status is OperationAccepted. Otherwise it returns silently. The
        /// document id goes to the report as "baseid".
        /// </summary>
        private void miPrintPDF417_Click(object sender, EventArgs e)
        {
            if (!UtilsMore.CheckFilesReport())
                return;
            if (tableQueryQr.CurrentRow == null)
                return;
            if (!tableQueryQr.CurrentRow.Cells[colStatusId.Index].Value.ToString().Equals(((int)EnumStatusDocument.OperationAccepted).ToString()))
                return;
            var report = new libReport.ReportFR("reports/PDF417.frx", System.Configuration.ConfigurationManager.ConnectionStrings["DbConnectionString"].ConnectionString, 0);
            report.SetParameter("baseid", tableQueryQr.CurrentRow.Cells[colActId.Index].Value);
            var res = report.Show();
            if (!res.Result)
                Messages.Error(this, "Ошибка формирования отчёта\n" + res.Mess);
        }

        private void miLoadFromFile_Click(object sender, EventArgs e)
        {
            var op = new OpenFileDialog()
            {
                Multiselect = true
            };

            if (op.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;

                // The relative log path resolves against this directory:
                // Settings.Default.CurrentDir when set, otherwise the application base directory.
                if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
                {
                    Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                }
                else
                {
                    Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
                }

                foreach (var fileName in op.FileNames)
                {
                    var lineMark = File.ReadAllLines(fileName);

                    var showLog = false;
                    // The log is opened with append false, so each load overwrites the previous
                    // log for a file of the same name, even when no line fails.
                    using (var stream = new StreamWriter("WarningDataMatrixCode_" + Path.GetFileName(fileName) + ".txt", false))
                    {
                        foreach (var line in lineMark)
                        {
                            // Trim drops surrounding whitespace, including stray carriage returns,
                            // so the length checks below see only the code.
                            var l = line.Trim();//Remove new line
                            if (!UtilsMore.CheckDataMatrix(l))
                            {
                                showLog = true;
                                stream.WriteLine(l + @" - неверный код");
                                continue;
                            }

                            var mark = new MarkType();
                            TypeEnum markType;
                            // The first three characters, prefixed with "Item", must name a
                            // TypeEnum member, and that member becomes the mark type.
                            if (Enum.TryParse("Item" + l.Substring(0, 3), out markType))
                            {
                                // Rank is characters 4–6 and the number starts at index 7. For a
                                // 15- or 33-character code the number is 8 characters long
                                // (indexes 7–14), otherwise it is 9. The character at index 3 is
                                // not used.
                                if (l.Length == 15 || l.Length == 33)
                                {
                                    mark.Number = l.Substring(7, 8);
                                }
                                else
                                {
                                    mark.Number = l.Substring(7, 9);
                                }
                                mark.Rank = l.Substring(4, 3);
                                mark.Type = markType;

                                // A mark with the same type, rank and number as one already in
                                // markCodes is skipped without a message.
                                if (IndexOfDataMatrix(mark) != -1)
                                    continue;

                                // The new row id is one above the largest id already in the grid.
                                var maxid = UtilsDataGrid.GetMaxValueDataGrid(tableQueryQrSpec, colSpecId.Index) + 1;
                                // Values follow the spec column order. The type goes into the
                                // hidden colSpecTypeId as an int, and tableQueryQrSpec_RowsAdded
                                // fills the visible type text.
                                tableQueryQrSpec.Rows.Add(maxid, mark.Rank, mark.Number, (int)mark.Type, string.Empty, string.Empty, string.Empty);
                            }
                            markCodes.Add(mark);
                        }
                        // Marks the document as changed even when no line in the file was valid.
                        isModify = true;
                    }
                    if (showLog)
                        UtilsMore.OpenFile("WarningDataMatrixCode_" + Path.GetFileName(fileName) + ".txt");
                }

                // Re-highlights the current spec row after the bulk additions.
                tableActSpec_SelectionChanged(null, null);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the selected document through DbFunc.CopyQueryBarcode and then reloads and
        /// selects the copy. On failure currentAct is reset so a stale id is not reselected.
        /// </summary>
        private void miCopyDoc_Click(object sender, EventArgs e)
        {
            if (tableQueryQr.CurrentRow == null)
                return;
            if (Messages.Question(this, Resources.QuestionCopyDoc) == DialogResult.No)
                return;

            // TryParse writes straight into the Id field of the existing currentAct object.
            if (!int.TryParse(tableQueryQr.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id))
            {
                Messages.Error(this, "Ошибка каста ID документа");
                return;
            }

            currentAct = DbFunc.CopyQueryBarcode(currentAct.Id);
            if (currentAct == null)
            {
                currentAct = new DocIdNumberType();
                Messages.Error(this, Resources.ErrorSaveDoc);
                return;
            }

            FillTableMain();
            SelectRowInTable();
        }

        /// <summary>
        /// With noCloseDoc the editor stays open and only a visible list is refreshed. Otherwise
        /// the panel returns to the list and reloads it; isModify is not consulted on this path.
        /// </summary>
        public override void UpdatePanel(bool noCloseDoc = false)
        {
            if (noCloseDoc)
            {
                if (tabControlMain.SelectedIndex == 0)
                    FillTableMain();
                return;
            }
            tabControlMain.SelectTab(0);
            FillTableMain();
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

        #region [ Control Events ]

        /// <summary>
        /// Remembers the current document id before the reload so SelectRowInTable can put the
        /// cursor back on it.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (tableQueryQr.CurrentRow != null)
                int.TryParse(tableQueryQr.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id);
            FillTableMain();
            SelectRowInTable();
        }

        /// <summary>
        /// Returns true when the caller may proceed: nothing changed, the user chose No (edits
        /// dropped), or the save succeeded. Cancel or a failed save returns false.
        /// </summary>
        private bool CheckModify()
        {
            if (isModify)
            {
                var res = Messages.QuestionYNC(this, Resources.QuestionSaveDoc);
                if (res == DialogResult.Cancel)
                    return false;
                if (res == DialogResult.Yes)
                    return SaveDoc();
            }
            return true;
        }

        /// <summary>
        /// Finds the row whose id cell equals currentAct.Id and makes it current. Setting
        /// CurrentCell runs under the guard, and the selection handler is then called once to load
        /// that row's tickets.
        /// </summary>
        private void SelectRowInTable()
        {
            if (currentAct.Id == 0)
                return;
            var ind = UtilsDataGrid.IndexOf(tableQueryQr, colActId.Index, currentAct.Id.ToString());
            if (ind != -1)
            {
                notUpdateTiket = true;
                tableQueryQr.CurrentCell = tableQueryQr.Rows[ind].Cells[colActNumber.Index];
                notUpdateTiket = false;
                tableActs_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Leaves the editor only when CheckModify allows. It clears isModify and disables file
        /// loading so the next document starts from a clean state.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
	        if (CheckModify())
	        {
		        FillTableMain();
		        tabControlMain.SelectTab(0);
		        isModify = false;

		        miLoadFromFile.Enabled = false;

		        SelectRowInTable();
	        }
        }

        /// <summary>
        /// Builds a QueryBarcode from every spec row, using each row's id cell as the mark
        /// Identity. It saves the query under currentAct.Id with the note and a DocSpec list. Rows
        /// with an empty comment are still in Marks but add no DocSpec.
        /// </summary>
        private bool SaveDoc()
        {
            var query = new QueryBarcode();
            List<DocSpec> specs = new List<DocSpec>();

            query.Date = dateTimeAct.Value;

            query.Marks = new MarkType[tableQueryQrSpec.RowCount];

            query.QueryNumber = tbNumber.Text.Trim();

            for (int i = 0; i < tableQueryQrSpec.RowCount; i++)
            {
                query.Marks[i] = new MarkType();
                query.Marks[i].Identity = tableQueryQrSpec.Rows[i].Cells[colSpecId.Index].Value.ToString();
                query.Marks[i].Rank = tableQueryQrSpec.Rows[i].Cells[colSpecRank.Index].Value.ToString();
                query.Marks[i].Number = tableQueryQrSpec.Rows[i].Cells[colSpecNumber.Index].Value.ToString();
                query.Marks[i].Type = (TypeEnum)int.Parse(tableQueryQrSpec.Rows[i].Cells[colSpecTypeId.Index].Value.ToString());
                // A comment cell may be null. The ?? turns that into an empty string so the row is
                // skipped from specs rather than throwing.
                var strComment = tableQueryQrSpec.Rows[i].Cells[colSpecComment.Index].Value?.ToString() ?? "";
                if (string.IsNullOrEmpty(strComment))
                    continue;
                specs.Add(new DocSpec()
                {
                    Id = query.Marks[i].Identity,
                    Article = tableQueryQrSpec.Rows[i].Cells[colSpecComment.Index].Value?.ToString() ?? ""
                });
            }
            if (!DbFunc.SaveQueryBarcode(query, currentAct.Id, tbNote.Text.Trim(), specs))
            {
                Messages.Error(this, Resources.ErrorSaveDoc);
                return false;
            }
            isModify = false;
            return true;
        }
        /// <summary>
        /// The result is ignored, because SaveDoc itself reports a failure.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveDoc();
        }

        /// <summary>
        /// DbFunc.CreateNewQueryQr creates the record and returns its id and number. isModify is
        /// reset last because setting the note, number and date raises their change handlers, which
        /// set it to true.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            currentAct = DbFunc.CreateNewQueryQr();
            if (currentAct == null)
            {
                currentAct = new DocIdNumberType();
                Messages.Error(this, Resources.ErrorSaveDoc);
                return;
            }
            tbNote.Text = string.Empty;
            tbNumber.Text = currentAct.Number;
            dateTimeAct.Value = DateTime.Now;

            // The EnumTypeActCharge value is used directly as the item index of the hidden
            // cbDocTypeSpec.
            cbDocTypeSpec.SelectedIndex = (int) EnumTypeActCharge.Query;

            tableQueryQrSpec.Rows.Clear();

            SetStatusControl(true);
            tabControlMain.SelectTab(1);
            isModify = false;
		}

        /// <summary>
        /// Adds one mark from DQueryQr. A duplicate is rejected with a warning, otherwise a grid
        /// row is added and selected. isModify is set to true even when the dialog is cancelled.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var dMotion = new DQueryQr(markType);
            if (dMotion.ShowDialog() == DialogResult.OK)
            {
                var mark = dMotion.GetMark();
                if (IndexOfDataMatrix(mark) != -1)
                {
                    Messages.Warning(this, @"Указанная марка имеется в документе");
                    return;
                }
                markCodes.Add(mark);

                var maxid = UtilsDataGrid.GetMaxValueDataGrid(tableQueryQrSpec, colSpecId.Index) + 1;
                int rowNumber = tableQueryQrSpec.Rows.Add(maxid, mark.Rank, mark.Number,
                    (int)mark.Type, string.Empty, string.Empty, dMotion.GetComment());
                tableQueryQrSpec.CurrentCell = tableQueryQrSpec.Rows[rowNumber].Cells[colSpecId.Index];
                if (tableQueryQrSpec.CurrentRow != null)
                    tableQueryQrSpec.CurrentRow.Selected = true;

                // Remembered so the next dialog opens with the same mark type.
                markType = (int)mark.Type;
            }
            isModify = true;
        }

        /// <summary>
        /// Loads the selected list row into the editor: header fields, spec rows, and markCodes
        /// from DbFunc.GetDataMatrixCodes. Only a NoStatus document is editable; any other status
        /// opens read-only.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (tableQueryQr.CurrentRow != null)
            {
                tbNote.Text = tableQueryQr.CurrentRow.Cells[colActNote.Index].Value.ToString();
                tbNumber.Text = tableQueryQr.CurrentRow.Cells[colActNumber.Index].Value.ToString();
                if (DateTime.TryParse(tableQueryQr.CurrentRow.Cells[colActDate.Index].Value.ToString(), out var currDateTran))
                {
                    dateTimeAct.Value = currDateTran;
                }
                currentAct = new DocIdNumberType();
                if (!int.TryParse(tableQueryQr.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id))
                {
                    Messages.Error(this, "Ошибка каста ID документа");
                    return;
                }
                // The stored type value is used directly as the cbDocTypeSpec index.
                cbDocTypeSpec.SelectedIndex = int.Parse(tableQueryQr.CurrentRow.Cells[colActType.Index].Value.ToString());

                // The seven selected values match the seven spec columns. The empty string is the
                // type text, which tableQueryQrSpec_RowsAdded fills.
                var sql = "select id, rank, number, type, '', barcode, comment from QueryQrCodeSpec where BaseId=" + currentAct.Id + " order by id";
                DbFunc.GetTable(tableQueryQrSpec, sql);

                markCodes = DbFunc.GetDataMatrixCodes(currentAct.Id);

                // Reset after the fields are filled, because filling them raised the change
                // handlers that set isModify.
                isModify = false;

                var sendAct = tableQueryQr.CurrentRow.Cells[colStatusId.Index].Value.ToString().Equals(((int)EnumStatusDocument.NoStatus).ToString());

                SetStatusControl(sendAct);

                tabControlMain.SelectTab(1);
            }
        }

        /// <summary>
        /// One flag switches every editing control together, and false gives a read-only view of
        /// the document.
        /// </summary>
        private void SetStatusControl(bool status)
        {
	        btnAdd.Enabled = status;
	        btnDel.Enabled = status;

	        miLoadFromFile.Enabled = status;

	        dateTimeAct.Enabled = status;
	        tbNote.ReadOnly = !status;
	        tbNumber.ReadOnly = !status;
	        btnSave.Enabled = status;
        }

        /// <summary>
        /// Linear search over markCodes comparing Type, Rank and Number, with Identity ignored.
        /// Returns the first matching index, or -1 if none matches.
        /// </summary>
        private int IndexOfDataMatrix(MarkType mark)
		{
			for (var i = 0; i < markCodes.Count; i++)
			{
				if (markCodes[i].Type == mark.Type && markCodes[i].Rank == mark.Rank && markCodes[i].Number == mark.Number)
					return i;
			}
			return -1;
		}

        /// <summary>
        /// Without selected rows it deletes the current row, otherwise each selected row. Each
        /// deleted row's matching entry is removed from markCodes so later duplicate checks stay
        /// correct.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (tableQueryQrSpec.SelectedRows.Count == 0 && tableQueryQrSpec.CurrentRow == null)
                return;
            if (Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No)
                return;
            if (tableQueryQrSpec.SelectedRows.Count == 0)
            {
				var mark = new MarkType();
				mark.Rank = tableQueryQrSpec.CurrentRow.Cells[colSpecRank.Index].Value.ToString();
				mark.Number = tableQueryQrSpec.CurrentRow.Cells[colSpecNumber.Index].Value.ToString();
				mark.Type = (TypeEnum)int.Parse(tableQueryQrSpec.CurrentRow.Cells[colSpecTypeId.Index].Value.ToString());
				var indexOfDataMatrix = IndexOfDataMatrix(mark);
				if (indexOfDataMatrix != -1)
				{
					markCodes.RemoveAt(indexOfDataMatrix);
				}
				tableQueryQrSpec.Rows.RemoveAt(tableQueryQrSpec.CurrentRow.Index);
            }
            else
            {
                foreach (DataGridViewRow row in tableQueryQrSpec.SelectedRows)
                {
					var mark = new MarkType();
					mark.Rank = row.Cells[colSpecRank.Index].Value.ToString();
					mark.Number = row.Cells[colSpecNumber.Index].Value.ToString();
					mark.Type = (TypeEnum)int.Parse(row.Cells[colSpecTypeId.Index].Value.ToString());
				    var indexOfDataMatrix = IndexOfDataMatrix(mark);
					if (indexOfDataMatrix != -1)
					{
						markCodes.RemoveAt(indexOfDataMatrix);
					}
					tableQueryQrSpec.Rows.RemoveAt(row.Index);
                }
            }
            isModify = true;
        }

        /// <summary>
        /// Moves the highlight: every row painted with the selection color is cleared, then the
        /// current row is painted. With no current row the old highlight stays.
        /// </summary>
        private void tableActSpec_SelectionChanged(object sender, EventArgs e)
        {
            if (tableQueryQrSpec.CurrentRow == null)
                return;
            foreach (DataGridViewRow row in tableQueryQrSpec.Rows)
            {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
            }
            tableQueryQrSpec.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
        }

        private void tbNote_TextChanged(object sender, EventArgs e)
        {
            isModify = true;
        }

        private void dateTimeAct_ValueChanged(object sender, EventArgs e)
        {
            isModify = true;
        }

        /// <summary>
        /// Sends only a query-type document whose status is NoStatus. It sends what
        /// DbFunc.GetQueryQr returns for that id, so unsaved grid edits are not included, and a
        /// document with no marks is refused.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (tableQueryQr.CurrentRow == null || tableQueryQr.CurrentRow.Cells[colActType.Index].Value.ToString().Equals(((int)EnumTypeActCharge.Answer).ToString()))
                return;
            if (Messages.Question(this, Resources.QuestionSendDocToEgais) == DialogResult.No)
                return;
            if (!tableQueryQr.CurrentRow.Cells[colStatusId.Index].Value.ToString().Equals(((int) EnumStatusDocument.NoStatus).ToString()))
            {
                Messages.Warning(this, Resources.ResendDocBan);
                return;
            }

            if (!int.TryParse(tableQueryQr.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id))
            {
                Messages.Error(this, "Ошибка каста ID документа");
                return;
            }

            var act = DbFunc.GetQueryQr(currentAct.Id);
            if (act == null || act.Marks.Length == 0)
            {
                Messages.Error(this, Resources.EmptyDoc);
                return;
            }

            // The envelope carries this organisation's FSRAR id and version "1.0", and
            // ItemElementName tells the serializer the body is a QueryBarcode.
            var doc = new Documents()
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = Requisites.FsrarId
                },
                Version = "1.0",
                Document = new DocBody
                {
                    Item = act,
                    ItemElementName = ItemChoiceType.QueryBarcode
                }
            };

            Cursor = Cursors.WaitCursor;
            var res = QueryToUtm.SendQueryQr(doc, currentAct.Id);
            Cursor = Cursors.Default;
            if (res.Result)
            {
                Messages.Information(this, Resources.DocSended);
                // Reload so the changed status shows, then reselect the sent document.
                FillTableMain();
                SelectRowInTable();
            }
            else
            {
                Messages.Warning(this, Resources.DocNotSended + res.Mess);
            }
        }

        /// <summary>
        /// Deletes the selected document after confirmation. A password matching Requisites.Pass is
        /// required unless DelWithPass is off and the status is NoStatus, OperationReject or
        /// ResultRejected. For example, with DelWithPass off, an OperationAccepted document still
        /// needs the password.
        /// </summary>
        private void btnDelAct_Click(object sender, EventArgs e)
        {
            if (tableQueryQr.CurrentRow == null)
                return;
            if (Messages.Question(this, Resources.QuestionDelDoc) != DialogResult.Yes)
                return;
            // A status cell that does not parse as EnumStatusDocument ends the delete silently.
            if (!Enum.TryParse(tableQueryQr.CurrentRow.Cells[colStatusId.Index].Value.ToString(), out EnumStatusDocument status))
                return;
            var needPass = true;
            if (!Requisites.Utm.DelWithPass)
            {
                switch (status)
                {
                    case EnumStatusDocument.NoStatus:
                    case EnumStatusDocument.OperationReject:
                    case EnumStatusDocument.ResultRejected:
                        needPass = false;
                        break;
                }
            }
            if (needPass)
            {
                var inputDialog = new InputDialog("Введите пароль", true);
                if (inputDialog.ShowDialog() == DialogResult.OK)
                {
                    if (!inputDialog.GetPassword().Equals(Requisites.Pass))
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            if (int.TryParse(tableQueryQr.CurrentRow.Cells[colActId.Index].Value.ToString(), out int id))
            {
                if (!DbFunc.DelQueryQr(id))
                    Messages.Error(this, Resources.ErrorDelDoc);
            }
            // The list is reloaded even when the id does not parse or the delete fails.
            FillTableMain();
        }

        #endregion

        /// <summary>
        /// Clears the tickets grid first, so it is empty during guarded updates. Tickets are loaded
        /// only for a row that has a TransportId.
        /// </summary>
        private void tableActs_SelectionChanged(object sender, EventArgs e)
        {
            tableTikets.Rows.Clear();
            if (tableQueryQr.CurrentRow == null||notUpdateTiket)
                return;

            foreach (DataGridViewRow row in tableQueryQr.Rows)
            {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
            }
            tableQueryQr.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;

            if (!string.IsNullOrEmpty(tableQueryQr.CurrentRow.Cells[colActTransportId.Index].Value?.ToString() ?? ""))
            {
                // coalesce shows the result fields when present and falls back to the operation
                // fields. TransportId is passed as a parameter, while UtmId is concatenated into
                // the query text.
                var sql = "select t.id, t.[identity], t.TicketDate, t.DocId, t.TransportId, t.RegID, t.DocType, coalesce(t.ResultConclusion,t.OperationResult), coalesce(t.ResultComment,t.OperationComment), t.OperationName, fname " +
                          " from Tickets t " +
                          " where t.TransportId=@transportId and t.UtmId="+ Requisites.UtmId + " order by TicketDate";
                DbFunc.GetTable(tableTikets, sql, new[]
                {
                    new System.Data.SqlClient.SqlParameter("@transportId", tableQueryQr.CurrentRow.Cells[colActTransportId.Index].Value?.ToString())
                });
            }
        }

        /// <summary>
        /// RowIndex is -1 for the header row, so only a double-click on a data row opens the
        /// document.
        /// </summary>
        private void tableActs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                btnOpen_Click(sender, e);
        }

        /// <summary>
        /// A click in the file column opens the path stored in that cell.
        /// </summary>
        private void tableActs_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            if (e.ColumnIndex == colActFName.Index)
            {
                UtilsMore.OpenFile(tableQueryQr.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        private void cbDocType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillTableMain();
        }

        /// <summary>
        /// Owner-drawn item: a 20×20 square in the item's color at the left edge, with its name
        /// drawn 20 pixels to the right.
        /// </summary>
        private void cbStatusTTN_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                // Получаем цвет для item-а
                var rgb = (ColorTTNStatus)cbStatusTTN.Items[e.Index];
                // Рисуем ColorComboBox
                var font = new System.Drawing.Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Regular);
                var columnColor = new SolidBrush(rgb.Color);
                // Отображаем текст, справа от цветного квадратика
                g.DrawString(rgb.ItemName, font, Brushes.Black, rect.X + 20, rect.Top);
                // Рисуем цветной квадратик
                g.FillRectangle(columnColor, rect.X, rect.Y, 20, 20);
                // Рисуем ColorComboBox END
            }
        }

        private void cbStatusTTN_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillTableMain();
        }

        /// <summary>
        /// Converts the hidden numeric type into its enum description for the visible type column.
        /// A value that does not parse leaves the text empty.
        /// </summary>
        private void tableQueryQrSpec_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
			//Сопоставление текста в таблице с типами AM
            var markTypeEnum = Enum.TryParse(tableQueryQrSpec.Rows[e.RowIndex].Cells[colSpecTypeId.Index].Value.ToString(), out TypeEnum typeEnum);
            if (markTypeEnum)
            {
                // Only the row at e.RowIndex is converted, which is the first row of the added
                // block.
                tableQueryQrSpec.Rows[e.RowIndex].Cells[colSpecType.Index].Value = UtilEnums<TypeEnum>.GetDescription(typeEnum.ToString());
            }
        }

        /// <summary>
        /// Shows the status description and, when Requisites.UseColorTTN is set, colors the id
        /// cell. The colors match the filter combo entries: orange editing, light blue awaiting,
        /// green accepted, orange-red rejected.
        /// </summary>
        private void tableQueryQr_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (Enum.TryParse(tableQueryQr.Rows[e.RowIndex].Cells[colStatusId.Index].Value.ToString(), out EnumStatusDocument status))
                tableQueryQr.Rows[e.RowIndex].Cells[colStatus.Index].Value = UtilEnums<EnumStatusDocument>.GetDescription(status.ToString());

            if (!Requisites.UseColorTTN)
                return;
            if (status == EnumStatusDocument.NoStatus)
            {
                tableQueryQr.Rows[e.RowIndex].Cells[colActId.Index].Style.BackColor = System.Drawing.Color.Orange;
            }
            else if (status == EnumStatusDocument.ResultAccepted || status == EnumStatusDocument.Sended)
            {
                tableQueryQr.Rows[e.RowIndex].Cells[colActId.Index].Style.BackColor = System.Drawing.Color.LightSteelBlue;
            }
            else if (status == EnumStatusDocument.OperationAccepted)
            {
                tableQueryQr.Rows[e.RowIndex].Cells[colActId.Index].Style.BackColor = System.Drawing.Color.MediumSeaGreen;
            }
            else if (status == EnumStatusDocument.OperationReject || status == EnumStatusDocument.ResultRejected)
            {
                tableQueryQr.Rows[e.RowIndex].Cells[colActId.Index].Style.BackColor = System.Drawing.Color.OrangeRed;
            }
        }

        private void tbNumber_TextChanged(object sender, EventArgs e)
        {
            isModify = true;
        }

        /// <summary>
        /// In the tickets grid, the file column opens the stored file and the comment column shows
        /// the full comment in a DLog window.
        /// </summary>
        private void tableTikets_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            if (e.ColumnIndex == colTiketsFName.Index)
            {
                UtilsMore.OpenFile(tableTikets.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
            else if (e.ColumnIndex == colTiketsComment.Index)
            {
                new DLog(tableTikets.Rows[e.RowIndex].Cells[colTiketsComment.Index].Value.ToString()).ShowDialog();
            }
        }

        #region [ Auto generate component ]

        /// <summary>
        /// Builds the layout and wires every grid, button and combo event used above. The ItemSize
        /// set here is overridden by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tabControlMain = new HackedTabControl();
			this.tabPageDocs = new System.Windows.Forms.TabPage();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.tableQueryQr = new EGAIS.Utils.GfDataGridView();
			this.colActId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActTypeView = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStatusId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActTransportId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colActFName = new System.Windows.Forms.DataGridViewButtonColumn();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPageTikets = new System.Windows.Forms.TabPage();
			this.tableTikets = new EGAIS.Utils.GfDataGridView();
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
            this.colTiketsFName = new System.Windows.Forms.DataGridViewButtonColumn();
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
            this.tabPageActSpec = new System.Windows.Forms.TabPage();
            this.tableQueryQrSpec = new EGAIS.Utils.GfDataGridView();
            this.colSpecId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecTypeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecBarcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cbDocTypeSpec = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.dateTimeAct = new System.Windows.Forms.DateTimePicker();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
			this.tabControlMain.SuspendLayout();
			this.tabPageDocs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableQueryQr)).BeginInit();
			this.tabControl2.SuspendLayout();
			this.tabPageTikets.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableTikets)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel5.SuspendLayout();
			this.tabPageActSpec.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableQueryQrSpec)).BeginInit();
			this.flowLayoutPanel3.SuspendLayout();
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
			this.tabPageDocs.Text = @"tabPage1";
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
			this.splitContainer2.Panel1.Controls.Add(this.tableQueryQr);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.tabControl2);
			this.splitContainer2.Size = new System.Drawing.Size(929, 310);
			this.splitContainer2.SplitterDistance = 174;
			this.splitContainer2.TabIndex = 6;
			// 
			// tableQueryQr
			// 
			this.tableQueryQr.AllowUserToAddRows = false;
			this.tableQueryQr.AllowUserToDeleteRows = false;
			this.tableQueryQr.AllowUserToOrderColumns = true;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.tableQueryQr.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.tableQueryQr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableQueryQr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colActId,
            this.colActNumber,
            this.colActDate,
            this.colActNote,
            this.colActType,
            this.colActTypeView,
            this.colStatusId,
            this.colStatus,
            this.colActTransportId,
            this.colActFName});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.tableQueryQr.DefaultCellStyle = dataGridViewCellStyle2;
			this.tableQueryQr.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableQueryQr.Location = new System.Drawing.Point(0, 0);
			this.tableQueryQr.Name = "tableQueryQr";
			this.tableQueryQr.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.tableQueryQr.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.tableQueryQr.RowHeadersWidth = 25;
			this.tableQueryQr.Size = new System.Drawing.Size(929, 174);
			this.tableQueryQr.TabIndex = 5;
			this.tableQueryQr.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableActs_CellContentClick);
			this.tableQueryQr.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableActs_CellDoubleClick);
			this.tableQueryQr.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableQueryQr_RowsAdded);
			this.tableQueryQr.SelectionChanged += new System.EventHandler(this.tableActs_SelectionChanged);
			// 
			// colActId
			// 
			this.colActId.HeaderText = @"ИД";
			this.colActId.Name = "colActId";
			this.colActId.ReadOnly = true;
			// 
			// colActNumber
			// 
			this.colActNumber.HeaderText = @"Номер";
			this.colActNumber.Name = "colActNumber";
			this.colActNumber.ReadOnly = true;
			// 
			// colActDate
			// 
			dataGridViewCellStyle4.Format = "dd.MM.yyyy";
			this.colActDate.DefaultCellStyle = dataGridViewCellStyle4;
			this.colActDate.HeaderText = @"Дата";
			this.colActDate.Name = "colActDate";
			this.colActDate.ReadOnly = true;
			// 
			// colActNote
			// 
			this.colActNote.HeaderText = @"Примечание";
			this.colActNote.Name = "colActNote";
			this.colActNote.ReadOnly = true;
			// 
			// colActType
			// 
			this.colActType.HeaderText = @"DocType";
			this.colActType.Name = "colActType";
			this.colActType.ReadOnly = true;
			this.colActType.Visible = false;
			// 
			// colActTypeView
			// 
			this.colActTypeView.HeaderText = @"Тип документа";
			this.colActTypeView.Name = "colActTypeView";
			this.colActTypeView.ReadOnly = true;
			// 
			// colStatusId
			// 
			this.colStatusId.HeaderText = @"colStatusid";
			this.colStatusId.Name = "colStatusId";
			this.colStatusId.ReadOnly = true;
			this.colStatusId.Visible = false;
			// 
			// colStatus
			// 
			this.colStatus.HeaderText = @"Статус";
			this.colStatus.Name = "colStatus";
			this.colStatus.ReadOnly = true;
			// 
			// colActTransportId
			// 
			this.colActTransportId.HeaderText = @"TransportId";
			this.colActTransportId.Name = "colActTransportId";
			this.colActTransportId.ReadOnly = true;
			// 
			// colActFName
			// 
			this.colActFName.HeaderText = @"Файл XML";
			this.colActFName.Name = "colActFName";
			this.colActFName.ReadOnly = true;
			this.colActFName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colActFName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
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
			this.tabPageTikets.Controls.Add(this.tableTikets);
			this.tabPageTikets.Location = new System.Drawing.Point(4, 22);
			this.tabPageTikets.Name = "tabPageTikets";
			this.tabPageTikets.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTikets.Size = new System.Drawing.Size(921, 106);
			this.tabPageTikets.TabIndex = 0;
			this.tabPageTikets.Text = @"Тикеты";
			this.tabPageTikets.UseVisualStyleBackColor = true;
			// 
			// tableTikets
			// 
			this.tableTikets.AllowUserToAddRows = false;
			this.tableTikets.AllowUserToDeleteRows = false;
			this.tableTikets.AllowUserToOrderColumns = true;
			this.tableTikets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableTikets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.colTiketsFName});
			this.tableTikets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableTikets.Location = new System.Drawing.Point(3, 3);
			this.tableTikets.Name = "tableTikets";
			this.tableTikets.ReadOnly = true;
			this.tableTikets.RowHeadersWidth = 25;
			this.tableTikets.Size = new System.Drawing.Size(915, 100);
			this.tableTikets.TabIndex = 3;
			this.tableTikets.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableTikets_CellContentClick);
			// 
			// colTiketsId
			// 
			this.colTiketsId.HeaderText = @"Ид";
			this.colTiketsId.Name = "colTiketsId";
			this.colTiketsId.ReadOnly = true;
			this.colTiketsId.Visible = false;
			// 
			// colTiketsIdentity
			// 
			this.colTiketsIdentity.HeaderText = @"Идентификатор";
			this.colTiketsIdentity.Name = "colTiketsIdentity";
			this.colTiketsIdentity.ReadOnly = true;
			this.colTiketsIdentity.Width = 80;
			// 
			// colTiketsDate
			// 
			this.colTiketsDate.HeaderText = @"Дата";
			this.colTiketsDate.Name = "colTiketsDate";
			this.colTiketsDate.ReadOnly = true;
			// 
			// colTiketsDocId
			// 
			this.colTiketsDocId.HeaderText = @"DocId";
			this.colTiketsDocId.Name = "colTiketsDocId";
			this.colTiketsDocId.ReadOnly = true;
			// 
			// colTiketsTransportId
			// 
			this.colTiketsTransportId.HeaderText = @"TransportId";
			this.colTiketsTransportId.Name = "colTiketsTransportId";
			this.colTiketsTransportId.ReadOnly = true;
			// 
			// colTiketsRegId
			// 
			this.colTiketsRegId.HeaderText = @"RegId";
			this.colTiketsRegId.Name = "colTiketsRegId";
			this.colTiketsRegId.ReadOnly = true;
			// 
			// colTiketsDocType
			// 
			this.colTiketsDocType.HeaderText = @"Тип документа";
			this.colTiketsDocType.Name = "colTiketsDocType";
			this.colTiketsDocType.ReadOnly = true;
			// 
			// colTiketsResultConclusion
			// 
			this.colTiketsResultConclusion.HeaderText = @"Результат";
			this.colTiketsResultConclusion.Name = "colTiketsResultConclusion";
			this.colTiketsResultConclusion.ReadOnly = true;
			this.colTiketsResultConclusion.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colTiketsResultConclusion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colTiketsComment
			// 
			this.colTiketsComment.DefaultCellStyle = dataGridViewCellStyle5;
			this.colTiketsComment.HeaderText = @"Комментарий";
			this.colTiketsComment.Name = "colTiketsComment";
			this.colTiketsComment.ReadOnly = true;
			this.colTiketsComment.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colTiketsComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colTiketsOperName
			// 
			this.colTiketsOperName.HeaderText = @"Имя операции";
			this.colTiketsOperName.Name = "colTiketsOperName";
			this.colTiketsOperName.ReadOnly = true;
			// 
			// colTiketsFName
			// 
			this.colTiketsFName.HeaderText = @"Файл xml";
			this.colTiketsFName.Name = "colTiketsFName";
			this.colTiketsFName.ReadOnly = true;
			this.colTiketsFName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colTiketsFName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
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
			this.groupBox1.Text = @"Операции";
			// 
			// btnSend
			// 
			this.btnSend.Location = new System.Drawing.Point(6, 19);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(132, 23);
			this.btnSend.TabIndex = 3;
			this.btnSend.Text = @"Отправить";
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
			this.btnNew.Text = @"Новый";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(84, 3);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(75, 23);
			this.btnOpen.TabIndex = 1;
			this.btnOpen.Text = @"Открыть";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(165, 3);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(75, 23);
			this.btnRefresh.TabIndex = 2;
			this.btnRefresh.Text = @"Перечитать";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnDelAct
			// 
			this.btnDelAct.Location = new System.Drawing.Point(246, 3);
			this.btnDelAct.Name = "btnDelAct";
			this.btnDelAct.Size = new System.Drawing.Size(75, 23);
			this.btnDelAct.TabIndex = 4;
			this.btnDelAct.Text = @"Удалить";
			this.btnDelAct.UseVisualStyleBackColor = true;
			this.btnDelAct.Click += new System.EventHandler(this.btnDelAct_Click);
			// 
			// flowLayoutPanel5
			// 
			this.flowLayoutPanel5.Controls.Add(this.cbStatusTTN);
			this.flowLayoutPanel5.Controls.Add(this.cbDocType);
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
            "Запрос Qr кода",
            "Ответ на запрос Qr кода"});
			this.cbDocType.Location = new System.Drawing.Point(177, 3);
			this.cbDocType.Name = "cbDocType";
			this.cbDocType.Size = new System.Drawing.Size(191, 21);
			this.cbDocType.TabIndex = 78;
			this.cbDocType.Visible = false;
			this.cbDocType.SelectedIndexChanged += new System.EventHandler(this.cbDocType_SelectedIndexChanged);
			// 
			// tabPageActSpec
			// 
			this.tabPageActSpec.Controls.Add(this.tableQueryQrSpec);
			this.tabPageActSpec.Controls.Add(this.flowLayoutPanel3);
			this.tabPageActSpec.Controls.Add(this.panel2);
			this.tabPageActSpec.Location = new System.Drawing.Point(4, 24);
			this.tabPageActSpec.Name = "tabPageActSpec";
			this.tabPageActSpec.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageActSpec.Size = new System.Drawing.Size(935, 392);
			this.tabPageActSpec.TabIndex = 1;
			this.tabPageActSpec.Text = @"tabPage2";
			this.tabPageActSpec.UseVisualStyleBackColor = true;
			// 
			// tableQueryQrSpec
			// 
			this.tableQueryQrSpec.AllowUserToAddRows = false;
			this.tableQueryQrSpec.AllowUserToDeleteRows = false;
			this.tableQueryQrSpec.AllowUserToOrderColumns = true;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.tableQueryQrSpec.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.tableQueryQrSpec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableQueryQrSpec.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSpecId,
            this.colSpecRank,
            this.colSpecNumber,
            this.colSpecTypeId,
            this.colSpecType,
            this.colSpecBarcode,
            this.colSpecComment});
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.tableQueryQrSpec.DefaultCellStyle = dataGridViewCellStyle7;
			this.tableQueryQrSpec.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableQueryQrSpec.Location = new System.Drawing.Point(3, 152);
			this.tableQueryQrSpec.Name = "tableQueryQrSpec";
			this.tableQueryQrSpec.ReadOnly = true;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.tableQueryQrSpec.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
			this.tableQueryQrSpec.RowHeadersWidth = 25;
			this.tableQueryQrSpec.Size = new System.Drawing.Size(929, 237);
			this.tableQueryQrSpec.TabIndex = 6;
			this.tableQueryQrSpec.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableQueryQrSpec_RowsAdded);
			this.tableQueryQrSpec.SelectionChanged += new System.EventHandler(this.tableActSpec_SelectionChanged);
			// 
			// colSpecId
			// 
			this.colSpecId.HeaderText = @"ИД";
			this.colSpecId.Name = "colSpecId";
			this.colSpecId.ReadOnly = true;
			// 
			// colSpecRank
			// 
			this.colSpecRank.HeaderText = @"Серия ФСМ/АМ";
			this.colSpecRank.Name = "colSpecRank";
			this.colSpecRank.ReadOnly = true;
			// 
			// colSpecNumber
			// 
			this.colSpecNumber.HeaderText = @"Номер ФСМ/АМ";
			this.colSpecNumber.Name = "colSpecNumber";
			this.colSpecNumber.ReadOnly = true;
			// 
			// colSpecTypeId
			// 
			this.colSpecTypeId.HeaderText = @"colSpecTypeId";
			this.colSpecTypeId.Name = "colSpecTypeId";
			this.colSpecTypeId.ReadOnly = true;
			this.colSpecTypeId.Visible = false;
			// 
			// colSpecType
			// 
			this.colSpecType.HeaderText = @"Код типа ФСМ/АМ";
			this.colSpecType.Name = "colSpecType";
			this.colSpecType.ReadOnly = true;
			// 
			// colSpecBarcode
			// 
			this.colSpecBarcode.HeaderText = @"PDF417";
			this.colSpecBarcode.Name = "colSpecBarcode";
			this.colSpecBarcode.ReadOnly = true;
			// 
			// colSpecComment
			// 
			this.colSpecComment.HeaderText = @"Комментарий";
			this.colSpecComment.Name = "colSpecComment";
			this.colSpecComment.ReadOnly = true;
			// 
			// flowLayoutPanel3
			// 
			this.flowLayoutPanel3.Controls.Add(this.btnAdd);
			this.flowLayoutPanel3.Controls.Add(this.btnDel);
			this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 119);
			this.flowLayoutPanel3.Name = "flowLayoutPanel3";
			this.flowLayoutPanel3.Size = new System.Drawing.Size(929, 33);
			this.flowLayoutPanel3.TabIndex = 9;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(3, 3);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = @"Добавить";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(84, 3);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(75, 23);
			this.btnDel.TabIndex = 1;
			this.btnDel.Text = @"Удалить";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.cbDocTypeSpec);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.tbNumber);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.tbNote);
			this.panel2.Controls.Add(this.dateTimeAct);
			this.panel2.Controls.Add(this.flowLayoutPanel2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(3, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(929, 116);
			this.panel2.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(226, 39);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(86, 13);
			this.label4.TabIndex = 80;
			this.label4.Text = @"Тип документа:";
			this.label4.Visible = false;
			// 
			// cbDocTypeSpec
			// 
			this.cbDocTypeSpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDocTypeSpec.Enabled = false;
			this.cbDocTypeSpec.FormattingEnabled = true;
			this.cbDocTypeSpec.Items.AddRange(new object[] {
            "Запрос Qr кода",
            "Ответ на запрос Qr кода"});
			this.cbDocTypeSpec.Location = new System.Drawing.Point(333, 36);
			this.cbDocTypeSpec.Name = "cbDocTypeSpec";
			this.cbDocTypeSpec.Size = new System.Drawing.Size(232, 21);
			this.cbDocTypeSpec.TabIndex = 79;
			this.cbDocTypeSpec.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 13);
			this.label1.TabIndex = 27;
			this.label1.Text = @"Номер документа:";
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
			this.label3.Text = @"Примечание:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 68);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(93, 13);
			this.label2.TabIndex = 24;
			this.label2.Text = @"Дата документа:";
			// 
			// tbNote
			// 
			this.tbNote.Location = new System.Drawing.Point(110, 88);
			this.tbNote.Name = "tbNote";
			this.tbNote.Size = new System.Drawing.Size(455, 20);
			this.tbNote.TabIndex = 23;
			this.tbNote.TextChanged += new System.EventHandler(this.tbNote_TextChanged);
			// 
			// dateTimeAct
			// 
			this.dateTimeAct.CustomFormat = "";
			this.dateTimeAct.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeAct.Location = new System.Drawing.Point(110, 62);
			this.dateTimeAct.Name = "dateTimeAct";
			this.dateTimeAct.Size = new System.Drawing.Size(100, 20);
			this.dateTimeAct.TabIndex = 22;
			this.dateTimeAct.ValueChanged += new System.EventHandler(this.dateTimeAct_ValueChanged);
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
			this.btnSave.Text = @"Сохранить";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(84, 3);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = @"Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControlMain);
			this.Name = "PanelQueryQr";
			this.Size = new System.Drawing.Size(943, 420);
			this.tabControlMain.ResumeLayout(false);
			this.tabPageDocs.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableQueryQr)).EndInit();
			this.tabControl2.ResumeLayout(false);
			this.tabPageTikets.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableTikets)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel5.ResumeLayout(false);
			this.tabPageActSpec.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableQueryQrSpec)).EndInit();
			this.flowLayoutPanel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Holds the list page at index 0 and the editor page at index 1. Code switches between
		/// them with SelectTab.
		/// </summary>
		private HackedTabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageDocs;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPageTikets;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnDelAct;
        private System.Windows.Forms.TabPage tabPageActSpec;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.DateTimePicker dateTimeAct;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Document list, read-only. Its column order must match the SELECT in FillTableMain.
        /// </summary>
        private GfDataGridView tableQueryQr;
        /// <summary>
        /// Marks of the open document. SaveDoc reads it and the Open query fills it, so column
        /// order matters to both.
        /// </summary>
        private GfDataGridView tableQueryQrSpec;
        /// <summary>
        /// Tickets of the selected document, filled by tableActs_SelectionChanged.
        /// </summary>
        private GfDataGridView tableTikets;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        /// <summary>
        /// Status filter, drawn by cbStatusTTN_DrawItem. Its index drives the filter switch in
        /// FillTableMain.
        /// </summary>
        private System.Windows.Forms.ComboBox cbStatusTTN;
        private System.Windows.Forms.ComboBox cbDocType;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Hidden and disabled. Code sets its index from the document type but does not read it
        /// back.
        /// </summary>
        private System.Windows.Forms.ComboBox cbDocTypeSpec;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActNote;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActTypeView;
        /// <summary>
        /// Hidden numeric status. Send, print, open and delete compare it against
        /// EnumStatusDocument values, and colStatus shows its description.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatusId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActTransportId;
        private System.Windows.Forms.DataGridViewButtonColumn colActFName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecNumber;
        /// <summary>
        /// Hidden numeric mark type, read by SaveDoc and btnDel_Click. colSpecType shows its
        /// description.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecTypeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecBarcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsIdentity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsDocId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsTransportId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsRegId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsDocType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colTiketsResultConclusion;
        private System.Windows.Forms.DataGridViewButtonColumn colTiketsComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTiketsOperName;
        private System.Windows.Forms.DataGridViewButtonColumn colTiketsFName;

		#endregion

    }
}
