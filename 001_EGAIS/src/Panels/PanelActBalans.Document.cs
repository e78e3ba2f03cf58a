/*
 * Manages balance acts as charge-on acts (Type 0) and write-off acts (any other Type) for the acts
 * panel. Tab 0 lists acts in tableActs. Opening or creating an act fills currentAct (Id, Type,
 * Status, TypeAp, Number) and switches to tab 1, where the header controls and tableActSpec edit
 * it. Position and mark changes (add, delete, file load, external import) go straight to
 * ActChargeSpec and MarkCode as they happen, while Save writes only the header. CheckStatusDoc
 * gates every edit, and isModify plus CheckModify guard unsaved header changes before leaving or
 * searching.
 */
using libMain;
using libMain.Database;
using libMain.QueriesToUtm;
using talveRia;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EGAIS.Properties;

namespace EGAIS.Panels
{
    public partial class PanelActBalans : MainPanelClass
    {
        /// <summary>
        /// Replaces the current act's positions with the lines of the external document `id`. It
        /// deletes the act's MarkCode rows and then its ActChargeSpec rows, reads the external
        /// lines, and maps each article to an alcocode through ApLinks. After inserting the
        /// positions, it stores the document id on the act. currentAct must already be set.
        /// </summary>
        private void ImportToTtnFromWo(string id)
        {
            try
            {
                // Marks go first, then positions, both keyed by BaseId. A -2 result from
                // DbFunc.ExecuteNonQuery is treated as failure and stops the import. If the second
                // delete fails, the marks are already gone.
                string query = "delete from MarkCode where BaseId=" + currentAct.Id.ToString();

                if (DbFunc.ExecuteNonQuery(query, null) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }

                query = "delete from ActChargeSpec where BaseId=" + currentAct.Id.ToString();

                if (DbFunc.ExecuteNonQuery(query, null) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }

                using (var command = libMain.Database.ExternalDb.GetDb().CreateCommand())
                {
                    Dictionary<string, object> dic = new Dictionary<string, object> { { "docid", id } };

                    // Type 0 selects the WI link query with doctype "WI". Any other type selects
                    // the WO query with "WO".
                    string q = DbFunc.GetExtSQL(currentAct.Type == 0 ? EnumExtQueryType.LinkTtnWISpec : EnumExtQueryType.LinkTtnWOSpec);

                    // Every '?' or ':' in the query text counts as a parameter marker. With two or
                    // more, doctype is bound as well: "...=:docid and t=:doctype" has two colons
                    // and gets both values. A query with only ":docid" gets docid alone.
                    if (q.Count(x => x == '?' || x == ':') > 1)
                        dic.Add("doctype", currentAct.Type == 0 ? "WI" : "WO");

                    command.Parameters.AddRange(libMain.Database.ExternalDb.GetParameters(dic, Requisites.Utm));

                    command.CommandText = q;

                    // The logged text appends both values, even when only docid was bound.
                    if (Requisites.ExtQueryToLog)
                        Log.Add(command.CommandText + "/docid=" + id + ";doctype=" + (currentAct.Type == 0 ? "WI" : "WO"));

                    using (var reader = command.ExecuteReader())
                    {
                        // Reads column 0 as the position id, column 2 as the article and column 4
                        // as the quantity. decimal.Parse works on the value's string, so a null or
                        // non-numeric quantity throws, and the outer catch ends the whole import.
                        while (reader.Read())
                        {
                            object id_pos = reader.GetValue(0);
                            string article = reader.GetValue(2)?.ToString() + string.Empty;
                            decimal quantity = decimal.Parse(reader.GetValue(4)?.ToString() + string.Empty);

                            query = "select alccode from ApLinks where article=@article";

                            SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@article", article) };

                            // With no ApLinks row, the article is reported and skipped, and
                            // reading continues. With one row, that alcocode is used. With several
                            // rows, the user chooses.
                            object[][] objs = DbFunc.GetObjects(query, pars);

                            if (objs != null && objs.Length > 0)
                            {
                                object alccode = objs[0][0];

                                if (objs.Length > 1)
                                {
                                    // Lists every candidate alcocode with its summed rests from
                                    // RestsTmp and RestsShopTmp for the current UtmId. They are
                                    // sorted by the combined total, descending, so the code with
                                    // most stock is on top. For example, 5 + 3 = 8 ranks above 0 +
                                    // 6 = 6.
                                    query = "select a.AlcCode Алкокод, a.fullname Наименование, " +
                                            "coalesce(sum(r1.quantity), 0) Остаток_регистр1, " +
                                            "coalesce(sum(r2.quantity), 0) Остаток_регистр2 from " +
                                            "Ap a left join RestsTmp r1 ON a.AlcCode=r1.AlcCode and r1.utmid=" + Requisites.UtmId.ToString() + " " +
                                            "left join RestsShopTmp r2 ON a.AlcCode=r2.AlcCode and r2.utmid=" + Requisites.UtmId.ToString() + " where a.AlcCode in (";

                                    foreach (var ocs in objs)
                                    {
                                        // The query ends with "(" only before the first code, so a
                                        // comma goes before every later one. Single quotes in the
                                        // codes are doubled to keep the literal intact.
                                        if (!query.EndsWith("("))
                                            query += ",";

                                        query += "'" + ocs[0]?.ToString().Replace("'", "''") + "'";
                                    }

                                    query += ") group by a.AlcCode, a.fullname order by coalesce(sum(r1.quantity), 0)+coalesce(sum(r2.quantity), 0) desc";

                                    var dt = new EGAIS.Dialog.DUniversnalTable(this, query, false);

                                    dt.SetTitle("Для артикула " + article + " несколько алкокодов");
                                    dt.SetMultiSelect(false);

                                    // Cancelling the dialog, or picking an empty value, keeps the
                                    // first ApLinks alcocode.
                                    if (dt.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(dt.GetValue(0)))
                                    {
                                        alccode = dt.GetValue(0);
                                    }
                                }

                                // Imported positions get InformABType 1, an empty FormB and
                                // QuantityMl 0. The external position id becomes [Identity], or
                                // DBNull when absent.
                                query = "insert into ActChargeSpec ([BaseId],[Identity],[AlcCode],[Quantity],[Article],InformABType, FormB, QuantityMl) " +
                                        "values(" + currentAct.Id.ToString() + ", @identity, @alccode, @quantity, @article, 1, '', 0)";

                                pars = new SqlParameter[] {
                                    new SqlParameter("@identity", id_pos ?? DBNull.Value),
                                    new SqlParameter("@alccode", alccode?.ToString() ?? string.Empty),
                                    new SqlParameter("@quantity", quantity),
                                    new SqlParameter("@article", article)
                                };

                                // A failed insert ends the import here, so the positions already
                                // inserted stay and ExtDocNumber is not written.
                                if (DbFunc.ExecuteNonQuery(query, pars) == -2)
                                {
                                    Messages.Error(this, "Ошибка выполнения запроса");
                                    return;
                                }
                            }
                            else
                            {
                                Messages.Error(this, "Не найден алкокод для артикула " + article);
                            }
                        }
                    }
                }

                // Runs only after all lines are read. It records the external document number and
                // the act type on the ActChargeOn row. Its result is not checked.
                query = "update ActChargeOn set ExtDocNumber=@extDocNumber, ExtDocType=" + currentAct.Type.ToString() + " where id=" + currentAct.Id.ToString();

                DbFunc.ExecuteNonQuery(query, new SqlParameter[] { new SqlParameter("@extDocNumber", id ?? string.Empty) });
            }
            catch (Exception ex)
            {
                Log.Add(ex.Message, ex.StackTrace);
                Messages.Error(this, ex.Message);
            }
        }

        /// <summary>
        /// Loads mark codes from one or more text files into the open act. It runs only on the
        /// document tab and only while btnSave is enabled, which SetStatusControl ties to an
        /// editable status.
        /// </summary>
        private void miLoadFromFile_Click(object sender, EventArgs e)
        {
            if (tabControlMain.SelectedIndex == 0 || !btnSave.Enabled)
                return;

            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Multiselect = true;

            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            Cursor = Cursors.WaitCursor;

            // Sets the working directory to the saved CurrentDir, or to the application folder
            // when none is saved.
            if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            else
                Directory.SetCurrentDirectory(Settings.Default.CurrentDir);

            foreach (var fileName in ofd.FileNames)
            {
                string[] ss = File.ReadAllLines(fileName);

                bool isAddErrors = false;

                using (StringWriter sw = new StringWriter())
                {
                    // Checked once per file. A false result leaves the handler entirely, so later
                    // files and the FillTableSpec refresh are skipped.
                    if (!CheckStatusDoc())
                        return;

                    foreach (string s in ss)
                    {
                        string markCode = s.Trim();

                        // Lines holding a space keep only their first token, so "CODE 12" becomes
                        // "CODE".
                        if (markCode.IndexOf(' ') != -1)
                        {
                            string[] asss = markCode.Split(' ');

                            if (asss.Length < 2)
                                continue;

                            markCode = asss[0].Trim();
                        }

                        // Invalid codes are written to the report and not passed to AddMark.
                        if (!UtilsMore.CheckMarkCode(markCode))
                        {
                            isAddErrors = true;
                            sw.WriteLine(markCode + " - неверный код");
                            continue;
                        }

                        // AddMark returns an empty string on success. Any other text is the
                        // reason, which goes into the report next to the code.
                        string res = AddMark(markCode, false, null);

                        if (!string.IsNullOrEmpty(res))
                        {
                            isAddErrors = true;
                            sw.WriteLine(markCode + " - " + res);
                        }
                    }

                    sw.Flush();

                    if (isAddErrors)
                    {
                        // The report directory comes from ofd.FileName, the first selected file,
                        // so reports for all files land there.
                        string dir = Path.GetDirectoryName(ofd.FileName);

                        // A backslash is appended when missing so the file name can be
                        // concatenated. A root such as "C:\" already ends with one.
                        if (dir != null && !dir.EndsWith("\\"))
                            dir += "\\";

                        // The name keeps the source extension, so a file a.txt produces
                        // WarningMarkCode_a.txt.txt. An existing report is overwritten.
                        string fn = dir + "WarningMarkCode_" + Path.GetFileName(fileName) + ".txt";

                        using (var writer = new StreamWriter(fn, false))
                        {
                            writer.Write(sw.ToString());
                        }

                        UtilsMore.OpenFile(fn);
                    }
                }
            }

            // The grid is reloaded once, after all files, so it shows the marks' effect on the
            // positions.
            FillTableSpec();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sends a cancellation request for the act selected in the list, without opening it.
        /// </summary>
        private void miCancelDoc_Click(object sender, EventArgs e)
        {
            if (tableActs.CurrentRow == null || Messages.Question(this, "Отправить запрос на отмену акта?") == DialogResult.No)
                return;

            Cursor = Cursors.WaitCursor;

            // Passes the number, the date parsed from the list cell, the registration id, and true
            // when the type cell is "0" (a charge-on act).
            ResultFunc mess = QueryToUtm.SendCancelAct(tableActs.CurrentRow.Cells[colActNumber.Index].Value.ToString(),
                DateTime.Parse(tableActs.CurrentRow.Cells[colActDate.Index].Value.ToString()),
                tableActs.CurrentRow.Cells[colActRegId.Index].Value.ToString(),
                tableActs.CurrentRow.Cells[colActType.Index].Value.ToString().Equals("0"));

            Cursor = Cursors.Default;

            if (mess.Result)
                Messages.Information(this, Resources.QuerySended);
            else
                Messages.Error(this, Resources.ErrorSendedQuery + mess.Mess);
        }

        /// <summary>
        /// Creates a copy of the selected act and makes the copy the current act.
        /// </summary>
        private void miCopyAct_Click(object sender, EventArgs e)
        {
            if (tableActs.CurrentRow == null)
                return;

            if (Messages.Question(this, Resources.QuestionCopyDoc) == DialogResult.No)
                return;

            EnumStatusActCharge st;

            // Enum.TryParse accepts the status cell as either a name or a number. Anything else
            // stops with an error.
            if (!Enum.TryParse(tableActs.CurrentRow.Cells[colActStatus.Index].Value.ToString(), out st))
            {
                Messages.Error(this, "Ошибка каста статуса документа");
                return;
            }

            switch (st)
            {
                // Acts that are sent, accepted or operation-accepted cannot be copied.
                case EnumStatusActCharge.ActSended:
                case EnumStatusActCharge.ActAccepted:
                case EnumStatusActCharge.ActOperationAccepted:
                    Messages.Warning(this, "Недопустимый статус документа");
                    return;
            }

            // TryParse writes 0 on failure. These fields are changed before copying, so a failed
            // copy leaves currentAct pointing at the source act.
            Int32.TryParse(tableActs.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id);
            Int32.TryParse(tableActs.CurrentRow.Cells[colActType.Index].Value.ToString(), out currentAct.Type);

            // Type 0 copies through CopyActOn, and any other type through CopyActOff. Either way,
            // a null result means the copy failed.
            if (currentAct.Type == 0)
            {
                var copyAct = DbFunc.CopyActOn(currentAct.Id);

                if (copyAct == null)
                {
                    Messages.Error(this, Resources.ErrorSaveDoc);
                    return;
                }

                currentAct = copyAct;

                // The list is refilled and then the copy's row is selected, since SelectRowInTable
                // looks it up by currentAct.Id.
                FillTableActs();
                SelectRowInTable();
            }
            else
            {
                var copyAct = DbFunc.CopyActOff(currentAct.Id);

                if (copyAct == null)
                {
                    Messages.Error(this, Resources.ErrorSaveDoc);
                    return;
                }

                currentAct = copyAct;

                FillTableActs();
                SelectRowInTable();
            }
        }

        /// <summary>
        /// With noCloseDoc set, the list refreshes only if it is the visible tab, so an open
        /// document is left alone. Otherwise the panel returns to the list with the filter cleared.
        /// </summary>
        public override void UpdatePanel(bool noCloseDoc = false)
        {
            if (noCloseDoc)
            {
                if (tabControlMain.SelectedIndex == 0)
                    FillTableActs();
            }
            else
            {
                tabControlMain.SelectTab(0);
                filter.Clear();
                FillTableActs();
            }
        }

        /// <summary>
        /// Applies an external filter. If the user cancels the unsaved-changes prompt, nothing
        /// changes. Both date bounds are unchecked before the list is refilled.
        /// </summary>
        public override void Find(Dictionary<EnumFilter, string> f)
        {
            if (!CheckModify())
                return;

            tabControlMain.SelectTab(0);
            filter = f;
            dateTimeFrom.Checked = false;
            dateTimeTo.Checked = false;
            FillTableActs();
        }

        public override ToolStripItem[] GetMenu()
        {
            return menuItems;
        }

        /// <summary>
        /// Returns null, so the panel supplies no barcode control.
        /// </summary>
        public override Control GetBarcodeControl()
        {
            return null;
        }

        /// <summary>
        /// Remembers the selected act's id so the same row can be reselected after the unfiltered
        /// refill.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (tableActs.CurrentRow != null)
                Int32.TryParse(tableActs.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id);

            filter.Clear();
            FillTableActs();
            SelectRowInTable();
        }

        /// <summary>
        /// Returns false only when the user cancels, or when they choose to save and Save fails.
        /// Choosing No discards the changes and returns true. As a side effect, it stores the
        /// splitter position whenever Panel2 is visible.
        /// </summary>
        private bool CheckModify()
        {
            if (splitContainer1.Panel2.Visible)
                Settings.Default.SplitterAct = splitContainer1.SplitterDistance;

            if (isModify)
            {
                DialogResult res = Messages.QuestionYNC(this, Resources.QuestionSaveDoc);

                if (res == DialogResult.Cancel)
                    return false;

                if (res == DialogResult.Yes)
                    return Save();
            }

            return true;
        }

        /// <summary>
        /// An Id of 0 means no act is current, so nothing is selected. If the id is not in the
        /// list, the selection is left unchanged.
        /// </summary>
        private void SelectRowInTable()
        {
            if (currentAct.Id == 0)
                return;

            int indexRequest = UtilsDataGrid.IndexOf((DataGridView)tableActs, colActId.Index, currentAct.Id.ToString());

            if (indexRequest != -1)
            {
                // notUpdateTiket is raised only while CurrentCell is assigned.
                // tableActs_SelectionChanged is then called directly, once, with null arguments.
                notUpdateTiket = true;
                tableActs.CurrentCell = tableActs.Rows[indexRequest].Cells[colActNumber.Index];
                notUpdateTiket = false;
                tableActs_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// After a confirmed close, the list is refilled, shown and reselected, and the position
        /// grid is emptied. isModify is cleared because any changes were saved or discarded in
        /// CheckModify.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (CheckModify())
            {
                FillTableActs();
                tabControlMain.SelectTab(0);
                isModify = false;
                SelectRowInTable();
                tableActSpec.Rows.Clear();
            }
        }

        /// <summary>
        /// Saves only the header fields of the open act. It returns true when there is nothing to
        /// do (CheckStatusDoc false) or on success, and false when the save fails.
        /// </summary>
        private bool Save()
        {
            if (!CheckStatusDoc())
                return true;

            // TypeChargeOn is cast from the reason combobox index, so the combobox order must
            // follow the enum order. Only charge-on acts carry the write-off act registration
            // number.
            if (currentAct.Type == 0)
            {
                var act = new ActChargeOnType_v2
                {
                    Header = new ActChargeOnType_v2Header
                    {
                        ActDate = dateTimeAct.Value,
                        Number = tbNumber.Text,
                        Note = tbNote.Text,
                        ActWriteOff = tbRegNumberActOff.Text,
                        TypeChargeOn = (TypeChargeOn)cbTypeWriteOff.SelectedIndex
                    }
                };

                ResultFunc res = DbFunc.SaveActOn(act, currentAct.Id);

                if (!res.Result)
                {
                    Messages.Error(this, res.Mess);
                    return false;
                }
            }
            else
            {
                // Write-off acts use the v3 header, and the reason index is cast to TypeWriteOff1
                // in the same way.
                var act = new ActWriteOffType_v3
                {
                    Header = new ActWriteOffType_v3Header
                    {
                        ActDate = dateTimeAct.Value,
                        ActNumber = tbNumber.Text,
                        Note = tbNote.Text,
                        TypeWriteOff = (TypeWriteOff1)cbTypeWriteOff.SelectedIndex
                    }
                };

                ResultFunc res = DbFunc.SaveActOff(act, currentAct.Id);

                if (!res.Result)
                {
                    Messages.Error(this, res.Mess);
                    return false;
                }
            }

            // isModify is cleared only after a successful save, so a failure keeps the prompt in
            // CheckModify active.
            isModify = false;
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// When ActShopDefNewDocRealiz is set, the dialog is built with (true, true). Otherwise its
        /// default constructor is used.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            var dNew = Requisites.Utm.ActShopDefNewDocRealiz ? new NewActShop(true, true) : new NewActShop();

            if (dNew.ShowDialog() == DialogResult.OK)
            {
                // CreateNewAct stores the act. A null result means nothing was created and the
                // panel stays as it was.
                var newAct = DbFunc.CreateNewAct(dNew.GetDate(), dNew.GetNote(), dNew.GetActType(), dNew.GetTypeWriteOff(), dNew.GetNumber(), dNew.GetRegNumberActOff());

                if (newAct == null)
                {
                    Messages.Error(this, Resources.ErrorSaveDoc);
                    return;
                }

                currentAct = newAct;

                // The reason list must be filled for the act type before SelectedIndex is assigned
                // below. The quantity-in-ml column is shown for write-offs only when isActXsd4 is
                // set.
                if (currentAct.Type == 0)
                {
                    FillTypeChargeOn();
                    labelReason.Text = "Причина постановки:";
                }
                else
                {
                    FillTypeWriteOff();
                    labelReason.Text = "Причина списания:";
                    if (Requisites.Utm.isActXsd4)
                    {
                        colActSpecQuantityMl.Visible = true;
                    }
                    else
                    {
                        colActSpecQuantityMl.Visible = false;
                    }
                }

                tbNote.Text = dNew.GetNote();
                tbNumber.Text = currentAct.Number;
                dateTimeAct.Value = dNew.GetDate();
                cbTypeWriteOff.SelectedIndex = dNew.GetTypeWriteOff();
                tbRegNumberActOff.Text = dNew.GetRegNumberActOff();
                tableActSpec.Rows.Clear();
                tableMarks.Rows.Clear();
                // A new act starts editable, with empty position and mark grids.
                SetStatusControl(true);
                tabControlMain.SelectTab(1);
                isModify = false;
            }
        }

        /// <summary>
        /// Adds positions chosen in DFindAp. Each chosen row is written to ActChargeSpec at once
        /// and appended to tableActSpec. The dialog reopens for as long as GetNoClose reports true.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!CheckStatusDoc())
                return;

            bool exit = true;

            // Type 1 is a write-off. Every other type falls through to the charge-on branch below.
            if (currentAct.Type == 1)
            {
                // With the reason at index 0, adding is refused once the grid holds more than one
                // row.
                if (tableActSpec.RowCount > 1 && cbTypeWriteOff.SelectedIndex == 0)
                {
                    Messages.Warning(this, "Запрет добавления более одной позиции в акт с причиной Пересорт");
                    return;
                }

                // The second argument is true only when the reason index is 8.
                var d = new EGAIS.Dialog.DFindAp(true, cbTypeWriteOff.SelectedIndex == 8);

                while (exit && d.ShowDialog() == DialogResult.OK)
                {
                    exit = d.GetNoClose();
                    int[] rows = d.GetSelectedRows();

                    int index = 0;

                    foreach (var row in rows)
                    {
                        // TypeAp records which kind of product the act holds: 0 for codes in
                        // ProductVCodeBeer, 1 for others. The first position sets it on the
                        // ActChargeOn row and in currentAct. Later positions must match it. For
                        // example, picking a ProductVCodeBeer code then another code sets TypeAp
                        // 0, then refuses the second with a warning, and the first position stays
                        // saved.
                        if (ProductVCodeBeer.Codes.Contains(d.GetProductVCode(row)))
                        {
                            if (tableActSpec.RowCount > 0)
                            {
                                if (currentAct.TypeAp == 1)
                                {
                                    Messages.Warning(this, "Запрещено добавлять акцизный и неакцизный алкоголь в один акт");
                                    return;
                                }
                            }
                            else
                            {
                                DbFunc.ExecuteNonQuery("update ActChargeOn set TypeAp=0 where id=" + currentAct.Id.ToString(), null);
                                currentAct.TypeAp = 0;
                            }
                        }
                        else if (tableActSpec.RowCount > 0)
                        {
                            if (currentAct.TypeAp == 0)
                            {
                                Messages.Warning(this, "Запрещено добавлять акцизный и неакцизный алкоголь в один акт");
                                return;
                            }
                        }
                        else
                        {
                            DbFunc.ExecuteNonQuery("update ActChargeOn set TypeAp=1 where id=" + currentAct.Id.ToString(), null);
                            currentAct.TypeAp = 1;
                        }

                        // The price comes from ap. A missing price becomes 0, through coalesce or
                        // the null fallback.
                        object price = DbFunc.GetObject("select coalesce(price,0) from ap where alccode=@alccode", new SqlParameter[] { new SqlParameter("@alccode", d.GetAlcCode(row).Id ?? string.Empty) }) ?? 0;

                        // The new identity is one more than the largest value in column 0, so rows
                        // 1, 2, 5 give 6.
                        int id = UtilsDataGrid.GetMaxValueDataGrid(tableActSpec, 0) + 1;

                        // Values follow the FillTableSpec column order, with quantity 1, and the
                        // dialog's stock in the stock column.
                        index = tableActSpec.Rows.Add(new object[] {
                            id,
                            d.GetAlcCode(row).Id,
                            d.GetAlcCode(row).Name,
                            d.GetProducer(row).Id,
                            d.GetProducer(row).Name,1,string.Empty,string.Empty,
                            d.GetFormA(row),
                            d.GetFormB(row),
                            null,null,null,null,null,null,
                            d.GetValue(row,13),
                            d.GetCapacity(row),
                            price,//price
                            null,
                            d.GetQuantity(row),//stock
                            d.GetProductVCode(row),
                            null,null,null,0
                        });

                        SqlParameter[] pars = new SqlParameter[] {
                            new SqlParameter("@formA", d.GetFormA(row) ?? string.Empty),
                            new SqlParameter("@formB", d.GetFormB(row) ?? string.Empty),
                            new SqlParameter("@alccode", d.GetAlcCode(row).Id ?? string.Empty)
                        };

                        // The price is inlined with a decimal point, so "12,50" is sent as 12.50.
                        // A failed insert is reported, but the grid row stays.
                        if (DbFunc.ExecuteNonQuery("insert into ActChargeSpec(baseid, [Identity], FormA, FormB, Quantity, AlcCode, Price, QuantityMl) values(" + currentAct.Id.ToString() + ", " + id.ToString() + ", @formA, @formB, 1, @alccode, " + price.ToString().Replace(',', '.') + ", 0)", pars) == -2)
                        {
                            Messages.Error(this, Resources.ErrorRunScript);
                        }
                    }

                    // index holds the last added row, which becomes current and selected.
                    tableActSpec.CurrentCell = tableActSpec.Rows[index].Cells[colActSpecNumber.Index];

                    if (tableActSpec.CurrentRow != null)
                        tableActSpec.CurrentRow.Selected = true;
                }

                d.Dispose();

                return;
            }

            // In the charge-on branch, rows without an alcocode are skipped. Quantity starts at 1
            // for ProductVCodeBeer codes and 0 otherwise, with InformABType 1.
            EGAIS.Dialog.DFindAp d1 = new EGAIS.Dialog.DFindAp(false, false);

            while (exit && d1.ShowDialog() == DialogResult.OK)
            {
                exit = d1.GetNoClose();
                int[] rows = d1.GetSelectedRows();

                int index = 0;

                foreach (var row in rows)
                {
                    IdName<string> AlcCode = d1.GetAlcCode(row);
                    IdName<string> Producer = d1.GetProducer(row);

                    if (AlcCode != null)
                    {
                        int id = UtilsDataGrid.GetMaxValueDataGrid(tableActSpec, 0) + 1;

                        // The DateTime.Now values fill date columns in the grid only. The insert
                        // below stores just identity, alcocode, quantity, InformABType and
                        // QuantityMl.
                        index = tableActSpec.Rows.Add(new object[] {
                            id,
                            AlcCode.Id,
                            AlcCode.Name,
                            Producer.Id,
                            Producer.Name,
                            ProductVCodeBeer.Codes.Contains(d1.GetProductVCode(row)) ? 1 : 0,
                            1,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            DateTime.Now,
                            string.Empty,
                            DateTime.Now,
                            string.Empty,
                            null,
                            null,
                            d1.GetCapacity(row),
                            0,
                            null,
                            0,
                            d1.GetProductVCode(row),
                            null,null,null,0
                        });

                        SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@alccode", AlcCode.Id ?? string.Empty) };

                        if (DbFunc.ExecuteNonQuery("insert into ActChargeSpec(baseid, [Identity], AlcCode, Quantity, InformABType, QuantityMl) values(" + currentAct.Id.ToString() + ", " + id.ToString() + ", @alccode, " + (ProductVCodeBeer.Codes.Contains(d1.GetProductVCode(row)) ? 1 : 0) + ", 1, 0)", pars) == -2)
                            Messages.Error(this, Resources.ErrorRunScript);
                    }
                }

                tableActSpec.CurrentCell = tableActSpec.Rows[index].Cells[colActSpecNumber.Index];

                if (tableActSpec.CurrentRow != null)
                    tableActSpec.CurrentRow.Selected = true;
            }

            d1.Dispose();
        }

        /// <summary>
        /// Opens the selected act into the document tab. It rebuilds currentAct from the list row,
        /// where any unparsable number becomes 0. Editing is enabled only when the status cell is
        /// "0".
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (tableActs.CurrentRow != null)
            {
                tbNote.Text = tableActs.CurrentRow.Cells[colActNote.Index].Value.ToString();
                tbNumber.Text = tableActs.CurrentRow.Cells[colActNumber.Index].Value.ToString();

                DateTime d;

                if (DateTime.TryParse(tableActs.CurrentRow.Cells[colActDate.Index].Value.ToString(), out d))
                    dateTimeAct.Value = d;

                currentAct = new DocIdNumberType();

                Int32.TryParse(tableActs.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id);

                currentAct.Number = tbNumber.Text;

                Int32.TryParse(tableActs.CurrentRow.Cells[colActType.Index].Value.ToString(), out currentAct.Type);
                Int32.TryParse(tableActs.CurrentRow.Cells[colActStatus.Index].Value.ToString(), out currentAct.Status);
                Int32.TryParse(tableActs.CurrentRow.Cells[colActTypeAp.Index].Value.ToString(), out currentAct.TypeAp);

                tbRegNumberActOff.Text = tableActs.CurrentRow.Cells[colActRegNumberActOff.Index].Value?.ToString() + string.Empty;

                // The expiry-day column is shown only when isCheckBottlingDate is set.
                colActSpecAlcExpDay.Visible = Requisites.Utm.isCheckBottlingDate;

                tableMarks.Rows.Clear();

                bool isStatus = tableActs.CurrentRow.Cells[colActStatus.Index].Value.ToString().Equals("0");
                SetStatusControl(isStatus);

                // Charge-on acts hide the article quantity and ml columns. Write-offs show article
                // quantity and show ml only when isActXsd4 is set.
                if (currentAct.Type == 0)
                {
                    FillTypeChargeOn();
                    labelReason.Text = "Причина постановки:";
                    colActSpecArtQuantity.Visible = false;
                    colActSpecQuantityMl.Visible = false;
                }
                else
                {
                    FillTypeWriteOff();
                    labelReason.Text = "Причина списания:";
                    colActSpecArtQuantity.Visible = true;
                    if (Requisites.Utm.isActXsd4)
                    {
                        colActSpecQuantityMl.Visible = true;
                    }
                    else
                    {
                        colActSpecQuantityMl.Visible = false;
                    }
                }

                // The reason index is set after the list for the type is filled. Int32.Parse
                // throws if the cell is not a number.
                cbTypeWriteOff.SelectedIndex = Int32.Parse(tableActs.CurrentRow.Cells[colActTypeWriteOff.Index].Value.ToString());

                FillTableSpec();

                isModify = false;
                tabControlMain.SelectTab(1);
            }
        }

        /// <summary>
        /// Reloads tableActSpec for currentAct. Each select returns columns in the same positions
        /// that btnAdd_Click uses for grid rows, starting with identity, alcocode, name, producer
        /// id, producer name and quantity.
        /// </summary>
        private void FillTableSpec()
        {
            string query;

            if (currentAct.Type == 0)
            {
                // For charge-on acts, form registration ids from ActInventoryInformBRegSpec take
                // precedence over the stored FormA/FormB. The expiry day defaults to 180.
                query = "select " +
                    "a.[Identity], " +
                    "a.AlcCode, " +
                    "b.FullName, " +
                    "coalesce(b.ClientRegIdImp, b.ClientRegIdProducer), " +
                    "c.ShortName, " +
                    "a.Quantity, " +
                    "a.InformABType, " +
                    "null, " +
                    "coalesce(ais.InformARegId, a.FormA), " +
                    "coalesce(ais.InformBBRegId, a.FormB), " +
                    "a.ABQuantity, " +
                    "a.BottlingDate, " +
                    "a.TTNNumber, " +
                    "a.TTNDate, " +
                    "a.EgaisNumber, " +
                    "a.EgaisDate, " +
                    "'', b.capacity, '', '', 0, b.ProductVCode, a.article, '', coalesce(b.ExpireDay, 180) " +
                    "from ActChargeSpec a " +
                    "left join ActInventoryInformBReg ai on a.BaseId=ai.BaseId " +
                    "left join ActInventoryInformBRegSpec ais on ais.BaseId=ai.Id and ais.[Identity]=a.[Identity] " +
                    "left join Ap b on b.AlcCode=a.AlcCode " +
                    "left join Clients c on c.ClientRegId=coalesce(b.ClientRegIdImp, b.ClientRegIdProducer) " +
                    "where a.BaseId=" + currentAct.Id.ToString();
            }
            else
            {
                // For write-offs, the bottling date is taken from FormAB's real date, then Form1's
                // real date, then Form1's date. Stock is RestsTmp quantity for the same UtmId,
                // alcocode and FormB, or 0.
                query = "select " +
                        "a.[Identity], " +
                        "a.AlcCode, " +
                        "ap.FullName, " +
                    "coalesce(ap.ClientRegIdImp, ap.ClientRegIdProducer), " +
                    "cl.ShortName, " +
                        "a.Quantity, " +
                        "'', " +
                        "'', " +
                        "a.FormA, " +
                        "a.FormB, " +
                        "'', " +
                        "'', " +
                        "'', " +
                        "'', " +
                        "'', " +
                        "'', " +
                    "coalesce(fB.RealBottlingDate, f.RealBottlingDate, f.BottlingDate), " +
                        "ap.capacity, " +
                    "coalesce(a.Price, 0), " +
                        "'', " +
                    "coalesce(r.quantity,0), " +
                        "ap.ProductVCode, a.article, a.ArticleQuantity, " +
                        "coalesce(a.ExpireDay, ap.ExpireDay, 180), a.QuantityMl " +
                "from " +
                        "ActChargeSpec a " +
                        "left join Form1 f on f.InformRegId=a.FormA " +
                        "left join FormAB fB on fB.InformRegId=a.FormB " +
                        "left join Ap ap on ap.AlcCode=a.AlcCode " +
                    "left join RestsTmp r ON r.UtmId=" + Requisites.UtmId.ToString() + " and a.AlcCode=r.AlcCode and a.FormB=r.F2RegId " +
                        "left join Clients cl on coalesce(ap.ClientRegIdImp, ap.ClientRegIdProducer)=cl.ClientRegId " +
                "where " +
                        "a.BaseId=" + currentAct.Id.ToString();
            }

            // The grid's sort column and direction are captured before the reload and reapplied
            // afterwards, so the user's sort survives a refresh.
            DataGridViewColumn c = tableActSpec.SortedColumn;
            System.Windows.Forms.SortOrder sc = tableActSpec.SortOrder;

            DbFunc.GetTable(tableActSpec, query, null);

            if (c != null && sc != System.Windows.Forms.SortOrder.None)
                tableActSpec.Sort(c, sc == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
        }

        /// <summary>
        /// status true makes the document editable, and false locks the header, the quantity column
        /// and all edit buttons, including Save.
        /// </summary>
        private void SetStatusControl(bool status)
        {
            colActSpecQuantity.ReadOnly = !status;

            btnAdd.Enabled = status;
            btnDel.Enabled = status;
            btnAddMark.Enabled = status;
            btnDelMark.Enabled = status;
            dateTimeAct.Enabled = status;
            tbNote.ReadOnly = !status;
            tbNumber.ReadOnly = !status;
            cbTypeWriteOff.Enabled = status;
            btnSave.Enabled = status;
            tbRegNumberActOff.ReadOnly = !status;

            // For write-offs, the B-registration column follows status, and the price column is
            // visible only for reason index 8. Charge-on acts always hide the price and lock the
            // B-registration column.
            if (currentAct.Type == 1)
            {
                colActSpecBRegId.ReadOnly = !status;

                if (cbTypeWriteOff.SelectedIndex == 8)
                {
                    colActSpecPrice.Visible = true;
                    colActSpecPrice.ReadOnly = !status;
                }
                else
                {
                    colActSpecPrice.Visible = false;
                    colActSpecPrice.ReadOnly = !status;
                }
            }
            else
            {
                colActSpecPrice.Visible = false;
                colActSpecBRegId.ReadOnly = true;
            }
        }

        /// <summary>
        /// Deletes either the selected rows or, when none is selected, the current row. For each,
        /// it removes the ActChargeSpec row whose [Identity] equals the number cell and the
        /// MarkCode rows whose PosId equals it. The results are not checked, and the grid row is
        /// removed regardless.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (!CheckStatusDoc())
                return;

            if (tableActSpec.SelectedRows.Count == 0 && tableActSpec.CurrentRow == null)
                return;

            if (Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No)
                return;

            if (tableActSpec.SelectedRows.Count == 0)
            {
                DbFunc.ExecuteNonQuery("delete from ActChargeSpec where BaseId=" + currentAct.Id.ToString() + " and [Identity]=" + tableActSpec.CurrentRow.Cells[colActSpecNumber.Index].Value?.ToString(), null);
                DbFunc.ExecuteNonQuery("delete from MarkCode where BaseId=" + currentAct.Id.ToString() + " and PosId=" + tableActSpec.CurrentRow.Cells[colActSpecNumber.Index].Value?.ToString(), null);
                tableActSpec.Rows.RemoveAt(tableActSpec.CurrentRow.Index);
            }
            else
            {
                foreach (DataGridViewRow row in tableActSpec.SelectedRows)
                {
                    DbFunc.ExecuteNonQuery("delete from ActChargeSpec where BaseId=" + currentAct.Id.ToString() + " and [Identity]=" + row.Cells[colActSpecNumber.Index].Value?.ToString(), null);
                    DbFunc.ExecuteNonQuery("delete from MarkCode where BaseId=" + currentAct.Id.ToString() + " and PosId=" + row.Cells[colActSpecNumber.Index].Value?.ToString(), null);
                    tableActSpec.Rows.RemoveAt(row.Index);
                }
            }
        }
    }
}
