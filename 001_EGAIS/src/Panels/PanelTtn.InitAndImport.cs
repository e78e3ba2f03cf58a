/*
 * Builds the TTN panel's context menus and implements the handlers that fill a document's
 * specification from outside sources: mark codes from counting processes, and lines from an
 * outgoing invoice in the accounting system. Every import follows the same path: it checks a gate
 * (button state, the specification tab and CheckStatusDoc), reads codes or rows, validates each
 * one and writes it through AddMark or a docspec insert. Failures are collected into a single log,
 * and the specification grid is refreshed once at the end. The handlers share currentTtn, which
 * must point to the open document, and isModify, which marks unsaved changes. A manual "accepted"
 * ticket and an article relink by alcocode are also here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using EGAIS.Utils;
using EGAIS.Dialog;
using EGAIS.Properties;

using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.Dialog;

using System.IO;
using talveRia.Enums;
using talveRia.xsdV2;
using System.Data.SqlClient;

using Excel = System.Data.OleDb;
using libMain;
using libMain.Database;
using talveRia;

namespace EGAIS.Panels
{
    public partial class PanelTtn : MainPanelClass
    {
        /// <summary>
        /// Runs once to set up the panel. It fills the two combo boxes, wires every menu handler,
        /// publishes the top-level items through menuItems and loads the document list. It ends by
        /// clearing isModify, so the initial load does not count as an edit.
        /// </summary>
        public override void Init()
        {
            // A hack to hide tab headers on tabcontrol
            tabControlMain.ItemSize = new System.Drawing.Size(0, 1);

            // The type and unit combos are filled before FillTableTtn loads the list at the end of
            // Init.
            FillCbType();
            FillCbUnitType();

            // These four print items are not placed in menuItems themselves; they reach the menu
            // only as the drop-down of miReport.
            ToolStripMenuItem miPrintFormA = new ToolStripMenuItem("Справка А");
            miPrintFormA.Click += miPrintFormA_Click;
            ToolStripMenuItem miPrintFormB = new ToolStripMenuItem("Справка Б");
            miPrintFormB.Click += miPrintFormB_Click;
            ToolStripMenuItem miPrintDiscDiff = new ToolStripMenuItem("Акт расхождения");
            miPrintDiscDiff.Click += miPrintActOfDifferences_Click;
            ToolStripMenuItem miPrintLinkFileFormA = new ToolStripMenuItem("Печать прикреплённых файлов справки А");
            miPrintLinkFileFormA.Click += miPrintLinkFileFormA_Click;
            ToolStripMenuItem miReport = new ToolStripMenuItem("Печать");
            miReport.DropDownItems.AddRange(new ToolStripItem[] { miPrintFormA, miPrintFormB, miPrintDiscDiff, miPrintLinkFileFormA });

            // Mark scanning starts disabled; its start, stop and cancel items are attached here,
            // and only the submenu is enabled or disabled as a whole.
            miMarkScan.Enabled = false;
            miMarkScan.DropDownItems.AddRange(new ToolStripItem[] { miMarkScanStart, miMarkScanStop, miMarkScanCancel });
            miMarkScanStart.Click += miMarkScanStart_Click;
            miMarkScanStop.Click += miMarkScanStop_Click;
            miMarkScanCancel.Click += miMarkScanCancel_Click;

            ToolStripMenuItem miGetAllForm1 = new ToolStripMenuItem("Отобрать все справки А");
            miGetAllForm1.Click += miGetAllForm1_Click;
            miCopyDoc.Click += miCopyDoc_Click;
            miCreateWayBillOut.Click += miCreateWayBillOut_Click;
            ToolStripMenuItem miTtnSetExtLink = new ToolStripMenuItem("Установить связь с накладной");
            miTtnSetExtLink.Click += miChoiceExtTTN_Click;
            miCancelAccept.Click += miCancelAccept_Click;

            ToolStripMenuItem miMenuReg2 = new ToolStripMenuItem("Регистр2 (Торговый зал)");
            miMenuReg2.DropDownItems.AddRange(new ToolStripItem[] { miCreateTransferToShop, miCreateTransferFromShop });
            miCreateTransferToShop.Click += miCreateTransferToShop_Click;
            miCreateTransferFromShop.Click += miCreateTransferFromShop_Click;

            ToolStripMenuItem miMarkScanLoadFromFile = new ToolStripMenuItem("марки из файла");
            miMarkScanLoadFromFile.Click += miMarkScanLoadFromFile_Click;
            ToolStripMenuItem miMarkLoadPdfFromUs = new ToolStripMenuItem("марки из учётной системы");
            miMarkLoadPdfFromUs.Click += miMarkLoadPdfFromUs_Click;
            ToolStripMenuItem miImportFromUs_Click = new ToolStripMenuItem("строк из учётной системы");
            miImportFromUs_Click.Click += this.miImportFromUs_Click;
            ToolStripMenuItem miImportFromProcess = new ToolStripMenuItem("строк процесса подсчёта марок");
            miImportFromProcess.Click += this.miImportFromProcess_Click;
            ToolStripMenuItem miMarkLoadFromImport = new ToolStripMenuItem("Импорт");
            miMarkLoadFromImport.DropDownItems.AddRange(new ToolStripItem[] { miMarkScanLoadFromFile, miMarkLoadPdfFromUs, miImportFromUs_Click, miImportFromProcess });

            ToolStripMenuItem miMarkScanToFile = new ToolStripMenuItem("марки в файл");
            miMarkScanToFile.Click += miMarkScanToFile_Click;

            ToolStripMenuItem miMarkdExport = new ToolStripMenuItem("Экспорт");
            miMarkdExport.DropDownItems.AddRange(new ToolStripItem[] { miMarkScanToFile });

            // Relinking articles starts disabled, like mark scanning, and is enabled elsewhere.
            miUpdateLinkArticle.Enabled = false;
            miUpdateLinkArticle.Click += miUpdateLinkArticle_Click;

            ToolStripMenuItem miAcceptedTTN = new ToolStripMenuItem("Документ проведён в ЕГАИС");
            miAcceptedTTN.Click += miAcceptedTTN_Click;

            // The same separator instance is listed twice, once in the middle and once at the end
            // of the top-level menu.
            menuItems = new ToolStripItem[] {miCopyDoc, miCreateWayBillOut, miCancelAccept, miMenuReg2, miMarkScan, separator, miReport, miGetAllForm1, miTtnSetExtLink, miMarkLoadFromImport, miMarkdExport, miUpdateLinkArticle, miAcceptedTTN, separator };
            // Loading the list comes after all menu wiring, and isModify is reset after it so the
            // fill is not seen as a user change.
            FillTableTtn();
            isModify = false;
        }

        /// <summary>
        /// Adds mark codes taken from selected counting processes stored in the local
        /// ProcessMarkSpec table. Every code of every selected process goes through the same
        /// check-then-AddMark path as the other mark imports.
        /// </summary>
        private void miImportFromProcess_Click(object sender, EventArgs e)
        {
            // The import runs only while marks can be added, the specification tab (not the list,
            // index 0) is shown, and the document is still editable.
            if (!btnAddMark.Enabled || tabControlMain.SelectedIndex == 0 || !CheckStatusDoc())
            {
                return;
            }

            var form = new DProcessMark();
            if (form.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                string err = string.Empty;
                // Each selected row yields a BaseId; all MarkCode rows for that BaseId are read
                // and handled one by one.
                foreach (var i in form.GetSelectedRows())
                {
                    var parBase = new SqlParameter[] { new SqlParameter("@baseId", form.GetValue(i) + string.Empty) };
                    foreach (object[] row in DbFunc.GetObjects("select MarkCode from ProcessMarkSpec where BaseId=@baseId", parBase))
                    {
                        if (row != null && row.Length != 0)
                        {
                            string smMarkCode = (row[0] + string.Empty).Trim();
                            // Codes that fail the format check are logged as invalid and skipped
                            // without calling AddMark.
                            if (!UtilsMore.CheckMarkCode(smMarkCode))
                            {
                                err += smMarkCode + " - неверный код" + '\n';
                                continue;
                            }

                            // AddMark returns an empty string on success; any text it returns is
                            // appended to the error log with the code in front.
                            string mess = AddMark(smMarkCode);
                            if (!string.IsNullOrEmpty(mess))
                            {
                                err += smMarkCode + " - " + mess + '\n';
                            }
                            // isModify is set for every code that passed the format check, whether
                            // or not AddMark returned a message.
                            isModify = true;
                        }
                    }
                }
                // The grid is refilled once after all processes are handled, not after each mark;
                // the log window opens only if at least one line was collected.
                FillTableTtnSpec(currentTtn.Id);
                Cursor = Cursors.Default;
                if (!string.IsNullOrEmpty(err))
                {
                    new DLog(err).Show();
                }
            }
        }

        /// <summary>
        /// Exports the scanned marks of the open document to a text file. It acts only on the
        /// specification tab, and the suggested file name is the document number passed through
        /// CheckFileName.
        /// </summary>
        private void miMarkScanToFile_Click(object sender, EventArgs e)
        {
            if (tabControlMain.SelectedIndex == 1)
            {
                var saveFileDialog = new SaveFileDialog() { Title = "Экспорт отсканированных марок в файл", FileName = UtilsMore.CheckFileName(tbNumber.Text + ".txt"), Filter = "txt files (*.txt)|*.txt" };
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Before export, the working directory is set to the saved CurrentDir setting,
                    // or to the application folder when that setting is empty.
                    if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
                    {
                        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                    }
                    else
                    {
                        Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
                    }
                    Cursor = Cursors.WaitCursor;
                    // MarkScanToFile reports through a ResultFunc: Result is true on success, and
                    // Mess holds the error text shown otherwise.
                    var resultFunc = DbFunc.MarkScanToFile(saveFileDialog.FileName, currentTtn.Id);
                    Cursor = Cursors.Default;
                    if (resultFunc.Result)
                    {
                        Messages.Information(this, "Успешно");
                    }
                    else
                    {
                        Messages.Error(this, resultFunc.Mess);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the selected incoming waybill as accepted without a reply from the external
        /// system. It writes a locally built Confirm/Accepted ticket through SaveTicket and then
        /// reloads the list.
        /// </summary>
        private void miAcceptedTTN_Click(object sender, EventArgs e)
        {
            // All conditions must hold: a row is selected, the list (not the specification tab) is
            // shown, the row type is not "1", form B has a registration id, and the user does not
            // answer No.
            if (tableTTN.CurrentRow != null && tabControlMain.SelectedIndex != 1
                && !tableTTN.CurrentRow.Cells[colTtnType.Index].Value.ToString().Equals("1")
                && !string.IsNullOrEmpty(tableTTN.CurrentRow.Cells[colTtnInformBReg.Index].Value + string.Empty)
                && Messages.Question(this, "Провести выделенный документ?") != DialogResult.No)
            {
                var dialog = new InputDialog("Введите пароль", true);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Cancelling the dialog or entering a value different from Requisites.Pass
                    // both return silently, and nothing is written.
                    if (!dialog.GetPassword().Equals(Requisites.Pass))
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }

                // currentTtn.Id is switched to the selected row before the ticket is saved.
                currentTtn.Id = int.Parse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value + string.Empty);

                // TransportId repeats DocId, and RegID is the row's form B registration id, which
                // is why an empty value was rejected above.
                TicketType ticket = new TicketType()
                {
                    TicketDate = DateTime.Now,
                    Identity = string.Empty,
                    DocId = "Ручное проведение документа"
                };
                ticket.TransportId = ticket.DocId;
                ticket.RegID = tableTTN.CurrentRow.Cells[colTtnInformBReg.Index].Value + string.Empty;
                ticket.DocType = "WAYBILL";
                ticket.OperationResult = new OperationResultType();
                ticket.OperationResult.OperationName = "Confirm";
                ticket.OperationResult.OperationResult = ConclusionType1.Accepted;
                ticket.OperationResult.OperationDate = DateTime.Now;
                ticket.OperationResult.OperationComment = "Ручное проведение документа";
                // SaveTicket is given an empty string and the current UTM id; on failure its
                // message is shown and the list is not reloaded.
                ResultFunc resultFunc = DbFunc.SaveTicket(ticket, string.Empty, Requisites.UtmId);
                if (!resultFunc.Result)
                {
                    Messages.Error(this, resultFunc.Mess);
                    return;
                }
                // FillTableTtn rebuilds the grid, so SelectRowInTable is called only afterwards.
                FillTableTtn();

                SelectRowInTable();
            }
        }

        /// <summary>
        /// Rewrites the article of each specification line from ApLinks, using the line's alcocode.
        /// This runs only when CheckModify allows it.
        /// </summary>
        private void miUpdateLinkArticle_Click(object sender, EventArgs e)
        {
            if (CheckModify())
            {
                foreach (DataGridViewRow rowSpec in tableTTNSpec.Rows)
                {
                    var parLink = new SqlParameter[] { new SqlParameter("@alccode", rowSpec.Cells[ColTtnSpecAlcCode.Index].Value + string.Empty) };
                    // Ordering by IsMain descending puts a main link first when one alcocode has
                    // several articles; lines with no link keep their current article.
                    string article = DbFunc.GetObject("select Article from ApLinks where AlcCode=@alccode order by IsMain desc", parLink) + string.Empty;
                    if (!string.IsNullOrEmpty(article))
                    {
                        var parUpdate = new SqlParameter[]
                        {
                            new SqlParameter("@article", article),
                            new SqlParameter("@identity", rowSpec.Cells[ColTtnSpecId.Index].Value + string.Empty)
                        };
                        // Each update is narrowed to the open document and to the line's Identity,
                        // so only that one specification row changes.
                        DbFunc.ExecuteNonQuery("update DocSpec set article=@article where docid=" + currentTtn.Id + " and [Identity]=@identity", parUpdate);
                    }
                }
                FillTableTtnSpec(currentTtn.Id);
            }
        }

        /// <summary>
        /// Adds marks read from the external accounting database. The user first picks a counting
        /// process in a list built from an external query, then that process's marks are read and
        /// handled like the other mark imports.
        /// </summary>
        private void miMarkLoadPdfFromUs_Click(object sender, EventArgs e)
        {
            if (!btnAddMark.Enabled || tabControlMain.SelectedIndex == 0 || !CheckStatusDoc())
            {
                return;
            }

            var form = new DExtTable();
            string query = DbFunc.GetExtSQL(EnumExtQueryType.GetListProccessCountingAlc);
            var par = new Dictionary<string, object>();
            // The fsrarid parameter is added only when the query text contains a '?' or ':'
            // placeholder character.
            if (query.Count(x => x == '?' || x == ':') > 0) par.Add("fsrarid", Requisites.FsrarId);
            form.UpdateTable(query, par);
            if (form.ShowDialog() == DialogResult.OK)
            {
                var par2 = new Dictionary<string, object>();
                // The first column of the chosen row is passed as "id" to the second external
                // query, which returns the marks.
                par2.Add("id", form.GetValue(0));
                var list = ExternalDb.GetListArrays(DbFunc.GetExtSQL(EnumExtQueryType.GetMarksFromProccessCountingAlc), ExternalDb.GetParameters(par2, Requisites.Utm));
                string err = string.Empty;
                // Empty rows are skipped; column 0 of each row is the mark code.
                foreach (object[] row in list)
                {
                    if (row != null && row.Length != 0)
                    {
                        string smMarkCode = (row[0] + string.Empty).Trim();
                        if (!UtilsMore.CheckMarkCode(smMarkCode))
                        {
                            err += smMarkCode + " - неверный код" + '\n';
                            continue;
                        }

                        string mess = AddMark(smMarkCode);
                        if (!string.IsNullOrEmpty(mess))
                        {
                            err += smMarkCode + " - " + mess + '\n';
                        }
                        isModify = true;
                    }
                }
                // Unlike the local process import, this one finishes with CheckExtTtnSpecAll
                // instead of FillTableTtnSpec.
                CheckExtTtnSpecAll();
                if (!string.IsNullOrEmpty(err))
                {
                    new DLog(err).Show();
                }
            }
        }

        /// <summary>
        /// Imports specification lines from an outgoing invoice (document type "WO") in the
        /// accounting system, identified by the number the user types.
        /// </summary>
        private void miImportFromUs_Click(object sender, EventArgs e)
        {
            // Only available while saving is enabled, on the specification tab, and for documents
            // whose Type is 1.
            if (!btnSave.Enabled || tabControlMain.SelectedIndex == 0 || currentTtn.Type != 1)
            {
                return;
            }
            var inDg = new InputDialog("№ расходной накладной", false);
            if (inDg.ShowDialog() == DialogResult.OK)
            {
                if (!CheckStatusDoc())
                {
                    return;
                }
                // The InputDialog is opened without the password flag, so GetPassword returns the
                // typed invoice number here.
                string docId = inDg.GetPassword().Trim();
                string smDocType = "WO";
                ImportToTtnFromWo(docId, smDocType);
                FillTableTtnSpec(currentTtn.Id);
            }
        }

        /// <summary>
        /// Reads the external invoice lines and inserts one docspec row per line into the open
        /// document, after resolving each article to an alcocode. An unknown article only raises a
        /// message and the loop goes on. A failed insert or any exception stops the import, and
        /// lines already inserted stay in place.
        /// </summary>
        private void ImportToTtnFromWo(string id, string smDocType)
        {
            try
            {
                using (var cmd = ExternalDb.GetDb().CreateCommand())
                {
                    var par = new Dictionary<string, object>();
                    par.Add("docid", id);
                    cmd.CommandText = DbFunc.GetExtSQL(EnumExtQueryType.ImpSpecWO);
                    // The query always receives docid; doctype is added only when the text has
                    // more than one placeholder character. For example, "where docid=? and type=?"
                    // has two, so both values are bound.
                    if (cmd.CommandText.Count(x => x == '?' || x == ':') > 1)
                    {
                        par.Add("doctype", smDocType);
                    }

                    if (Requisites.ExtQueryToLog)
                    {
                        Log.Add(cmd.CommandText + "/docid=" + id + ";doctype=" + smDocType);
                    }
                    // When ExtQueryToLog is on, the query text and both values are written to the
                    // log before this binding.
                    cmd.Parameters.AddRange(ExternalDb.GetParameters(par, Requisites.Utm));
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            string extTtnItem = dr.GetValue(0) + string.Empty;
                            string article = dr.GetValue(1) + string.Empty;
                            // The reader columns are, in order: external item id, article,
                            // quantity, price, incoming waybill number and supplier INN. Quantity
                            // and price are parsed as text with decimal.Parse, so a malformed
                            // value throws and ends up in the catch below.
                            decimal quantity = decimal.Parse(dr.GetValue(2) + string.Empty);
                            decimal price = decimal.Parse(dr.GetValue(3) + string.Empty);
                            string numberN = dr.GetValue(4) + string.Empty;
                            string inn = dr.GetValue(5) + string.Empty;
                            string q = "";
                            // With a waybill number, the search looks for alcocodes on that
                            // numbered waybill from the sender with this INN that are linked to
                            // the article; without a number, it uses every ApLinks alcocode for
                            // the article.
                            if (!string.IsNullOrEmpty(numberN))
                            {
                                q = "select distinct s.alccode from WayBill w, DocSpec s, Clients c, ApLinks ap where w.ClientRegIdSender=c.ClientRegId and c.INN=@inn and w.Id=s.DocId and s.AlcCode=ap.AlcCode and ap.article=@article and w.Number=@number";
                            }
                            else
                            {
                                q = "select alccode from ApLinks where article=@article";
                            }
                            var par2 = new SqlParameter[]
                            {
                                new SqlParameter("@inn", inn),
                                new SqlParameter("@article", article),
                                new SqlParameter("@number", numberN)
                            };
                            object[][] result = null;
                            result = DbFunc.GetObjects(q, par2);
                            // If the waybill-specific search finds nothing, it falls back to all
                            // ApLinks alcocodes for the article.
                            if (!string.IsNullOrEmpty(numberN))
                            {
                                if (result == null || result.Length == 0)
                                {
                                    q = "select alccode from ApLinks where article=@article";
                                    result = DbFunc.GetObjects(q, new SqlParameter[] { new SqlParameter("@article", article) });
                                }
                            }
                            if (result != null && result.Length != 0)
                            {
                                object alcCode = result[0][0];
                                // When several alcocodes match, the user picks one from a list
                                // showing the stock in registers 1 and 2 for the current UTM,
                                // sorted by total stock so the largest comes first.
                                if (result.Length > 1)
                                {
                                    q = "select a.AlcCode Алкокод, a.fullname Наименование, coalesce(sum(r1.quantity), 0) Остаток_регистр1, coalesce(sum(r2.quantity), 0) Остаток_регистр2 from Ap a left join RestsTmp r1 ON a.AlcCode=r1.AlcCode and r1.utmid=" + Requisites.UtmId + " left join RestsShopTmp r2 ON a.AlcCode=r2.AlcCode and r2.utmid=" + Requisites.UtmId + " where  a.AlcCode in (";
                                    foreach (var row in result)
                                    {
                                        if (!q.EndsWith("("))
                                        {
                                            q += ",";
                                        }
                                        // Each alcocode is quoted with single quotes doubled, and
                                        // commas are added between items by checking whether the
                                        // list still ends with "(".
                                        q += "'" + (row[0] + string.Empty).Replace("'", "''") + "'";
                                    }
                                    q += ") group by a.AlcCode, a.fullname";
                                    q += " order by coalesce(sum(r1.quantity), 0)+coalesce(sum(r2.quantity), 0) desc";
                                    var formFi = new DUniversnalTable(this, q, false);
                                    formFi.SetTitle("Для артикула " + article + " несколько алкокодов");
                                    formFi.SetMultiSelect(false);
                                    // If the dialog is cancelled or returns an empty value, the
                                    // first alcocode found stays in use.
                                    if (formFi.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(formFi.GetValue(0)))
                                    {
                                        alcCode = formFi.GetValue(0);
                                    }
                                }
                                // The new Identity is the highest existing Identity of this
                                // document plus one, or 1 for an empty document because the
                                // aggregate still returns one row (coalesce 0 → 1). For example,
                                // existing 1, 2 and 5 give 6. RealQuantity starts equal to
                                // Quantity and RegId is empty.
                                q = @"insert into docspec (docid, [identity], alccode, quantity, price, regid, realquantity, article, ExtTtnItem)
	select " + currentTtn.Id + @", coalesce(MAX(cast([identity] as int)), 0)+1, @alccode, @quantity, @price, '', @quantity, @article, @extTtnItem from docspec where DocId=" + currentTtn.Id;
                                // The external item id is stored only when the UTM setting
                                // LinkToExtTtn is on; otherwise the column gets NULL.
                                var par3 = new SqlParameter[]
                                {
                                    new SqlParameter("@quantity", quantity),
                                    new SqlParameter("@price", price),
                                    new SqlParameter("@alccode", alcCode + string.Empty),
                                    new SqlParameter("@article", article),
                                    new SqlParameter("@extTtnItem", Requisites.Utm.LinkToExtTtn ? (object)extTtnItem : DBNull.Value)
                                };
                                // Only a return value of -2 is treated as failure; any other
                                // result moves on to the next line.
                                if (DbFunc.ExecuteNonQuery(q, par3) != -2)
                                {
                                    continue;
                                }
                                Messages.Error(this, "Ошибка выполнения запроса");
                                return;
                            }
                            else
                            {
                                // A line whose article has no alcocode shows an error and is
                                // skipped, and the import continues.
                                Messages.Error(this, "Не найден алкокод для артикула " + article);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a parse failure or a database error, is logged with its
                // stack trace and shown to the user.
                Log.Add(ex.Message, ex.StackTrace);
                Messages.Error(this, ex.Message);
            }
        }

        /// <summary>
        /// Gate used before any specification change: the document is editable only while its
        /// WayBill status is 0. In any other case, including no WayBill row at all, specification
        /// editing is switched off and a warning is shown.
        /// </summary>
        private bool CheckStatusDoc()
        {
            // The select returns a row only for status 0, so a null result means either another
            // status or a missing document.
            if (DbFunc.GetObject("select 1 from WayBill where [status]=0 and id=" + currentTtn.Id, null) == null)
            {
                SetEditableDocSpec(false);
                Messages.Warning(this, "Документ запрещён для редактирования");
                return false;
            }
            return true;
        }
    }
}
