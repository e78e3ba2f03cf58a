/*
 * Handles the waybill editor's specification grid and the sending of outgoing waybills. Adding
 * positions picks stock through a search dialog, takes a price from an accepted incoming waybill
 * and writes a matching docspec row. Deleting positions removes their docspec and mark rows.
 * Sending validates a waybill row, builds a version 3 or 4 XML document from database data and
 * passes it to QueryToUtm. Most handlers share the currentTtn state, which
 * tableTTN_SelectionChanged fills, and the notUpdateTiket flag, which suppresses reloading while
 * the waybill table is refilled.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using libMain;
using libMain.QueriesToUtm;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;
using talveRia.xsd_V2.v4;
using EGAIS.Dialog;
using EGAIS.Properties;
using Database = libMain.Database;

#endregion

namespace EGAIS.Panels
{
    public partial class PanelTtn : MainPanelClass
    {
        #region Спецификация
        #region Spec

        #region Действия с таблицей

        /// <summary>
        /// Wraps a value as a SQL parameter and turns a C# null into DBNull.Value, which is how
        /// ADO.NET sends SQL NULL.
        /// </summary>
        private static SqlParameter SqlParam(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// The dialog is shown again after each confirmation for as long as its NoClose flag stays
        /// set, so the user can add several batches in one go. The loop ends on Cancel or when the
        /// flag is cleared.
        /// </summary>
        private void btnSpecAdd_Click(object sender, EventArgs e)
        {
            DFindAp fa = new DFindAp(true, false);
            bool b = true;
            while (b && fa.ShowDialog() == DialogResult.OK)
            {
                // The document status is checked again on every pass, so a waybill whose status
                // changed while the dialog was open gets no more positions.
                if (!CheckStatusDoc()) return;
                int[] rows = fa.GetSelectedRows();
                // ind keeps the grid index of the last row added in this pass and is used after
                // the loop to select it. If nothing was added it stays 0.
                int ind = 0;
                b = fa.GetNoClose();
                bool warnMarksOnReg3 = true;
                foreach (int row in rows)
                {
                    var ap = fa.GetAlcCode(row);
                    var producer = fa.GetProducer(row);
                    // The price comes from a docspec row of an incoming waybill (DocType 0) with
                    // Status 5 whose TTNInformBReg content has the same InformBRegId as the chosen
                    // form B. If there is no such row the price is 0.
                    string text = "select ds.Price from DocSpec ds, WayBill w, TTNInformBReg t, TTNInformBRegContent tc where ds.DocId=w.Id and w.DocType=0 and w.[Status]=5 and w.Id=t.BaseId and t.Id=tc.BaseId and tc.[Identity]=ds.[Identity] and tc.InformBRegId=@formB";
                    object dbVal = Database.DbFunc.GetObject(text, new[] { SqlParam("@formB", fa.GetFormB(row) + string.Empty) });
                    decimal price = dbVal == null ? 0 : decimal.Parse(dbVal.ToString());

                    // When the waybill type combo is at index 2, the shipper stored for this form
                    // B in FormAB must match the consignee of this waybill. A mismatch only raises
                    // a warning, and the position is still added.
                    if (cbType.SelectedIndex == 2)
                    {
                        text = "select ClientIdShipper from FormAB where InformRegId=@formB";
                        var shipperId = Database.DbFunc.GetObject(text, new[] { SqlParam("@formB", fa.GetFormB(row) + string.Empty) });
                        if (shipperId != null && !shipperId.Equals(tbConsignee.Tag))
                            Messages.Warning(this, "Выбранная справка2 не соответствует получателю данной ТТН");
                    }

                    // For waybills of Type 1, a form B that still has rests on register 3 is not
                    // added here, because those positions need their marks scanned.
                    text = "select 1 from RestsReg3 where BRegId=@formB and utmid=" + Requisites.UtmId;
                    if (currentTtn.Type == 1 && Database.DbFunc.GetObject(text, new[] { SqlParam("@formB", fa.GetFormB(row) + string.Empty) }) != null)
                    {
                        if (warnMarksOnReg3)
                            Messages.Warning(this, "Выбранная марка имеется на остатках регистра 3, отсканируйте марки");
                        // The warning is shown once per dialog confirmation: after the first hit
                        // the warning is switched off, while later matching rows in the same
                        // selection are still skipped.
                        warnMarksOnReg3 = false;
						continue;
                    }

                    // The new position identity is one more than the largest identity already in
                    // the grid. For example, if the grid holds 1, 2 and 5, the new row gets 6. The
                    // same number links the grid row, the docspec row and any WayBillMark rows.
                    int identiy = tableTTNSpec.GetMaxValueDataGrid(ColTtnSpecId.Index) + 1;
                    // The grid row holds the quantity (both planned and actual columns), the price
                    // and the sum, for example 12 × 150 = 1800. The docspec insert below stores
                    // only the references, with quantity, price and realquantity set to 0.
                    ind = tableTTNSpec.Rows.Add(identiy, ap.Id, ap.Name, fa.GetQuantity(row), fa.GetQuantity(row), price, fa.GetCapacity(row),
                               fa.GetProductVCode(row), fa.GetBottlingDate(row), null, null,
                               fa.GetFormA(row), fa.GetFormB(row), null, null, producer.Name, producer.Id, null, fa.GetImporter(row), null, null,
                               null, null, null, price * fa.GetQuantity(row), fa.GetArticle(row));

                    text = "insert into docspec (docid, [identity], alccode, quantity, price, regid, BRegId, realquantity) " +
                                        "values(" + currentTtn.Id + "," + identiy + ", @alcCode, 0, 0, @formA, @formB, 0)";
                    // A return value of -2 from ExecuteNonQuery is treated as a failed script. The
                    // grid row has already been added at this point and is not rolled back.
                    if (Database.DbFunc.ExecuteNonQuery(text, new[]
                        {
                            SqlParam("@alcCode", ap.Id + string.Empty),
                            SqlParam("@formA", fa.GetFormA(row) + string.Empty),
                            SqlParam("@formB", fa.GetFormB(row) + string.Empty)
                        }) == -2)
                        Messages.Error(this, Resources.ErrorRunScript);
                }
                // The row at ind is selected, and its sum is worked out again as price times
                // actual quantity through float parsing. This line also marks the document as
                // modified. If no row was added and the grid is not empty, ind is 0 and row 0 is
                // selected.
                if (tableTTNSpec.RowCount > ind)
                {
                    tableTTNSpec.CurrentCell = tableTTNSpec.Rows[ind].Cells[ColTtnSpecId.Index];
                    if (tableTTNSpec.CurrentRow != null) tableTTNSpec.CurrentRow.Selected = true;
                    tableTTNSpec.Rows[ind].Cells[ColTtnSpecSum.Index].Value = float.Parse(tableTTNSpec.Rows[ind].Cells[ColTtnSpecPrice.Index].Value.ToString()) *
                               float.Parse(tableTTNSpec.Rows[ind].Cells[ColTtnSpecQuantityFact.Index].Value.ToString());
                    isModify = true;
                }
                FillTotalTTNSpec();
            }
            // The dialog is disposed only after the loop. It is reused across passes so the
            // selection state can be read after each confirmation.
            fa.Dispose();
        }

        private void btnSpecDel_Click(object sender, EventArgs e)
        {
            // Nothing happens when the grid has neither selected rows nor a current row. With no
            // full-row selection, the current row is deleted instead.
            if (tableTTNSpec.SelectedRows.Count == 0 && tableTTNSpec.CurrentRow == null) return;

            // Confirmation is asked before the status check, so a user may confirm and then be
            // stopped by CheckStatusDoc.
            if (Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No) return;
            if (!CheckStatusDoc()) return;

            if (tableTTNSpec.SelectedRows.Count == 0)
            {
                // For each position, the docspec row and its WayBillMark rows are deleted by
                // identity, then the grid row is removed. The database and the grid stay in step
                // row by row.
                Database.DbFunc.ExecuteNonQuery("delete from docspec where docid=" + currentTtn.Id +
                                                 " and [Identity]=@identity", new[] { SqlParam("@identity", tableTTNSpec.CurrentRow.Cells[ColTtnSpecId.Index].Value) });
                Database.DbFunc.ExecuteNonQuery("delete from WayBillMark where BaseId=" + currentTtn.Id +
                                                 " and PosId=@identity", new[] { SqlParam("@identity", tableTTNSpec.CurrentRow.Cells[ColTtnSpecId.Index].Value) });
                tableTTNSpec.Rows.RemoveAt(tableTTNSpec.CurrentRow.Index);
            }
            else
            {
                foreach (DataGridViewRow dataGridViewRow in tableTTNSpec.SelectedRows)
                {
                    Database.DbFunc.ExecuteNonQuery("delete from docspec where docid=" + currentTtn.Id +
                                                     " and [Identity]=@identity", new[] { SqlParam("@identity", dataGridViewRow.Cells[ColTtnSpecId.Index].Value) });
                    Database.DbFunc.ExecuteNonQuery("delete from WayBillMark where BaseId=" + currentTtn.Id +
                                                     " and PosId=@identity", new[] { SqlParam("@identity", dataGridViewRow.Cells[ColTtnSpecId.Index].Value) });
                    tableTTNSpec.Rows.RemoveAt(dataGridViewRow.Index);
                }
            }

            // Totals are recalculated once, after all removals.
            FillTotalTTNSpec();
        }

        /// <summary>
        /// Sends one waybill row to EGAIS and returns a ResultFunc. Every validation failure
        /// returns a result with a message instead of throwing, so btnSend_Click can count
        /// successes over many rows.
        /// </summary>
        private ResultFunc SendTtn(DataGridViewRow row)
        {
            if (row == null) return new ResultFunc("Нулевая строка");
            EnumStatusTtn statusTtn;
            // A DocType value of 0 marks an incoming waybill. Only outgoing waybills that still
            // have no status can be sent.
            var isInTtn = row.Cells[colTtnDocType.Index].Value.Equals(0);
            if (!Enum.TryParse(row.Cells[colTtnStatusTtn.Index].Value.ToString(), out statusTtn))
                return new ResultFunc("Ошибка получения статуса ТТН №" + row.Cells[colTtnNumber.Index].Value);
            if (isInTtn || statusTtn!=EnumStatusTtn.TTNNoStatus)//входящая или не создана
                return new ResultFunc( "Неверный статус или входящая ТТН №" + row.Cells[colTtnNumber.Index].Value);

            // currentTtn.Id is overwritten with the row being sent, so after a batch send it
            // points at the last row processed. btnSend_Click relies on this when it restores the
            // selection.
            currentTtn.Id = int.Parse(row.Cells[colTtnId.Index].Value.ToString());
            currentTtn.XsdVersion = Requisites.Utm.XsdVersion;
            // The XSD version is taken from the UTM settings and raised to at least 4. For
            // example, a setting of 3 becomes 4 here.
            if (currentTtn.XsdVersion < 4) currentTtn.XsdVersion = 4;
            // If refreshing the specification fails, the user can still choose to send. Answering
            // No aborts with an error result.
            if (!Database.DbFunc.UpdateWayBillSpec(currentTtn.Id))
                if (Messages.Question(this, "Ошибка обновления спецификации ТТН №" + row.Cells[colTtnNumber.Index].Value + ".\nВсё равно отправить ТТН?") == DialogResult.No)
                    return new ResultFunc("Ошибка обновления спецификации ТТН №" + row.Cells[colTtnNumber.Index].Value);

            // Any form B registration id that appears in more than one docspec row of this
            // document blocks sending. The query returns a row as soon as such a duplicate exists.
            if (Database.DbFunc.GetObject("select BRegId from docspec where DocId=" + currentTtn.Id + " group by BRegId having count(BRegId)>1", null) != null)
                return new ResultFunc("В документе имеются строки с повторяющимися РФУ2");

            #region Заполнение документа

            // The envelope carries this organisation's FSRAR id as owner. The body item and its
            // element name are set later for the chosen schema version.
            var wbdoc = new Documents { Owner = new SenderInfo { FSRAR_ID = Requisites.FsrarId }, Version = "1.0", Document = new DocBody() };
            if (currentTtn.XsdVersion == 3)
            {
                var wbheader = Database.DbFunc.GetWayBillHeaderV3(currentTtn.Id, false);
                if (wbheader == null)
                    return new ResultFunc("Ошибка получения заголовка ТТН №" + row.Cells[colTtnNumber.Index].Value);

                var wbcontmass = Database.DbFunc.GetWayBillContentV3(currentTtn.Id).ToArray();
                if (wbcontmass.Length == 0)
                    return new ResultFunc("Ошибка получения спецификации ТТН №" + row.Cells[colTtnNumber.Index].Value);

                // Every position needs a positive quantity and both form A and form B registration
                // ids. The first failing position stops the send and names its identity.
                foreach (var posType in wbcontmass)
                {
                    if (posType.Quantity <= 0)
                        return new ResultFunc("В спецификации ТТН №" + row.Cells[colTtnNumber.Index].Value + " неверное кол-во товара. №" + posType.Identity);
                    if (string.IsNullOrEmpty(posType.FARegId) || posType.InformF2 == null || string.IsNullOrEmpty(posType.InformF2.F2RegId))
                        return new ResultFunc("В спецификации ТТН №" + row.Cells[colTtnNumber.Index].Value + " не заполнена справка 1/2(РФУ1/РФУ2). №" + posType.Identity);
                }
                // When DenySendOldTtn is set, any waybill dated before today is refused.
                if (Requisites.Utm.DenySendOldTtn)
                    if (wbheader.Date.Date < DateTime.Now.Date)
                        return new ResultFunc("Запрет отправки ТТН старше текущей даты");
                // Dates are compared by day only. For example, if today is the 10th, the cutoff is
                // the 7th: a waybill dated the 7th passes and one dated the 6th is refused.
                if (wbheader.Date.Date < (DateTime.Now.AddDays(-3)).Date)
                    return new ResultFunc("Дата накладной меньше текущей на 3 или более дней");

                // The item object and ItemElementName must name the same schema version so the
                // serializer emits the matching waybill element.
                wbdoc.Document.Item = new WayBillType_v3();
                wbdoc.Document.ItemElementName = ItemChoiceType.WayBill_v3;
                ((WayBillType_v3)wbdoc.Document.Item).Header = wbheader;
                ((WayBillType_v3)wbdoc.Document.Item).Identity = row.Cells[colTtnIdentity.Index].Value + string.Empty;
                ((WayBillType_v3)wbdoc.Document.Item).Content = wbcontmass;
                // The wait cursor is shown only while QueryToUtm.SendWayBill runs. The result of
                // that call is returned unchanged.
                Cursor = Cursors.WaitCursor;
                var res = QueryToUtm.SendWayBill(wbdoc, currentTtn.Id, currentTtn.XsdVersion);
                Cursor = Cursors.Default;
                return res;
            }
            // The version 4 branch repeats the version 3 checks against the version 4 header and
            // content types.
            if (currentTtn.XsdVersion == 4)
            {
                var wbheader = Database.DbFunc.GetWayBillHeaderV4(currentTtn.Id, false);
                if (wbheader == null)
                    return new ResultFunc("Ошибка получения заголовка ТТН №" + row.Cells[colTtnNumber.Index].Value);

                var wbcontmass = Database.DbFunc.GetWayBillContentV4(currentTtn.Id).ToArray();
                if (wbcontmass.Length == 0)
                    return new ResultFunc("Ошибка получения спецификации ТТН №" + row.Cells[colTtnNumber.Index].Value);

                foreach (var posType in wbcontmass)
                {
                    if (posType.Quantity <= 0)
                        return new ResultFunc("В спецификации ТТН №" + row.Cells[colTtnNumber.Index].Value + " неверное кол-во товара. №" + posType.Identity);
                    if (string.IsNullOrEmpty(posType.FARegId) || posType.InformF2 == null || string.IsNullOrEmpty(posType.InformF2.F2RegId))
                        return new ResultFunc("В спецификации ТТН №" + row.Cells[colTtnNumber.Index].Value + " не заполнена справка 1/2(РФУ1/РФУ2). №" + posType.Identity);
                }
                if (Requisites.Utm.DenySendOldTtn)
                    if (wbheader.Date.Date < DateTime.Now.Date)
                        return new ResultFunc("Запрет отправки ТТН старше текущей даты");
                if (wbheader.Date.Date < (DateTime.Now.AddDays(-3)).Date)
                    return new ResultFunc("Дата накладной меньше текущей на 3 или более дней");

                wbdoc.Document.Item = new WayBillType_v4();
                wbdoc.Document.ItemElementName = ItemChoiceType.WayBill_v4;
                ((WayBillType_v4)wbdoc.Document.Item).Header = wbheader;
                ((WayBillType_v4)wbdoc.Document.Item).Identity = row.Cells[colTtnIdentity.Index].Value + string.Empty;
                ((WayBillType_v4)wbdoc.Document.Item).Content = wbcontmass;
                Cursor = Cursors.WaitCursor;
                var res = QueryToUtm.SendWayBill(wbdoc, currentTtn.Id, currentTtn.XsdVersion);
                Cursor = Cursors.Default;
                return res;
            }
            #endregion
            // Reached only when the version is neither 3 nor 4.
            return new ResultFunc("Неизвестная версия ТТН");
        }

        /// <summary>
        /// Sends either the current row or all selected rows. With a selection, Yes sends all
        /// selected rows, No sends only the current one and Cancel does nothing.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (tableTTN.SelectedRows.Count == 0 && tableTTN.CurrentRow == null) return;

            if (tableTTN.SelectedRows.Count == 0)
            {
                if (Messages.Question(this, Resources.QuestionSendDocToEgais) == DialogResult.No) return;
                var result = SendTtn(tableTTN.CurrentRow);
                if (result.Result) Messages.Information(this, Resources.DocSended);
                else Messages.Error(this, Resources.DocNotSended + "\n" + result.Mess);
            }
            else
            {
                var dialog = Messages.QuestionYNC(this, "Отправить все выделенные документы?\nДа - все выделенные / Нет - текущий");
                if (dialog == DialogResult.Cancel) return;
                if (dialog == DialogResult.No)
                {
                    var result = SendTtn(tableTTN.CurrentRow);
                    if (result.Result) Messages.Information(this, Resources.DocSended);
                    else Messages.Error(this, Resources.DocNotSended + "\n" + result.Mess);
                }
                else
                {
                    // In batch mode, failures are not shown one by one. Only the count of
                    // successes against the selection size is reported, for example "Отправлено 2
                    // документов из 3".
                    int k = 0;
                    foreach (DataGridViewRow dataGridViewRow in tableTTN.SelectedRows)
                        if (SendTtn(dataGridViewRow).Result) k++;
                    Messages.Information(this, "Отправлено " + k + " документов из " + tableTTN.SelectedRows.Count);
                }
            }
            // The waybill table is refilled with notUpdateTiket set, so that selection changes
            // during the refill do not reload the ticket and act tables. The waybill is then
            // selected again through SelectRowInTable.
            notUpdateTiket = true;
            FillTableTtn();
            notUpdateTiket = false;
            SelectRowInTable();
        }

        /// <summary>
        /// Finds the row whose id equals currentTtn.Id and makes it current. If the id is 0 or the
        /// row is missing, nothing is changed.
        /// </summary>
        private void SelectRowInTable()
        {
            if (currentTtn.Id == 0) return;
            int index = tableTTN.IndexOf(colTtnId.Index, currentTtn.Id.ToString());
            if (index != -1)
            {
                // The event is suppressed while the current cell moves and is then raised once by
                // hand. This way the child tables and buttons are refreshed exactly once, for the
                // right row.
                notUpdateTiket = true;
                tableTTN.CurrentCell = tableTTN.Rows[index].Cells[colTtnNumber.Index];
                notUpdateTiket = false;
                tableTTN_SelectionChanged(null, null);
            }
        }
        #endregion

        #region Вспомогательное
        /// <summary>
        /// The shipper and consignee cards are filled lazily, the first time their tab is opened. A
        /// card that already has text is not reloaded, so clear it to force a refresh.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabControl1.SelectedIndex)
            {
                case 1:
                    if (string.IsNullOrEmpty(richtbShipper.Text))
                    {
                        // A null client leaves the card empty, so the lookup is tried again the
                        // next time the tab is opened.
                        var cl = Database.DbFunc.GetClient(tbShipper.Tag.ToString());
                        if (cl == null) break;
                        richtbShipper.Text = cl.ClientRegId + "\n" + cl.ShortName + "\n" + cl.INN + "/" + cl.KPP + "\n";
                        // UNP and RNN are joined onto one line when either is present. The address
                        // uses its description when there is one and falls back to the address
                        // object's ToString otherwise.
                        if (!string.IsNullOrEmpty(cl.UNP) || !string.IsNullOrEmpty(cl.RNN))
                            richtbShipper.Text += cl.UNP + cl.RNN + "\n";
                        if (cl.address != null)
                            richtbShipper.Text += (string.IsNullOrEmpty(cl.address.description) ? cl.address.ToString() : cl.address.description);
                    }
                    break;
                case 2:
                    if (string.IsNullOrEmpty(richtbConsignee.Text))
                    {
                        var cc = Database.DbFunc.GetClient(tbConsignee.Tag.ToString());
                        if (cc == null) break;
                        richtbConsignee.Text = cc.ClientRegId + "\n" + cc.ShortName + "\n" + cc.INN + "/" + cc.KPP + "\n";
                        if (!string.IsNullOrEmpty(cc.UNP) || !string.IsNullOrEmpty(cc.RNN))
                            richtbConsignee.Text += cc.UNP + cc.RNN + "\n";
                        if (cc.address != null)
                            richtbConsignee.Text += (string.IsNullOrEmpty(cc.address.description) ? cc.address.ToString() : cc.address.description);
                    }
                    break;
                case 3: break;
                // Product properties are reloaded each time their tab is opened, because they
                // depend on the current specification row.
                case 4: FillProductProperty(); break;
            }
        }

        /// <summary>
        /// Opens a new filtered tab for the clicked cell. Form B cells open form 2, form A cells
        /// open form 1, product columns open the product card and producer or importer columns open
        /// the counterparty. Header clicks (index -1) are ignored.
        /// </summary>
        private void tableTTNSpec_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null || e.RowIndex == -1 || e.ColumnIndex == -1) return;
            if (e.ColumnIndex == ColTtnSpecBRegId.Index || e.ColumnIndex == ColTtnSpecInformBRegId.Index)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, tableTTNSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() } }, EnumTabType.Form2);
            else if (e.ColumnIndex == ColTtnSpecARegId.Index)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, tableTTNSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() } }, EnumTabType.Form1);
            else if (e.ColumnIndex == ColTtnSpecAlcCode.Index || e.ColumnIndex == ColTtnSpecName.Index)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByAlcCode, tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecAlcCode.Index].Value.ToString() } }, EnumTabType.Ap);
            else if (e.ColumnIndex == ColTtnSpecProducer.Index)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecProducerId.Index].Value.ToString() } }, EnumTabType.Kontragent);
            else if (e.ColumnIndex == ColTtnSpecImpoter.Index && tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecImpId.Index].Value != null)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecImpId.Index].Value.ToString() } }, EnumTabType.Kontragent);
            else if (e.ColumnIndex == colTtnSpecFromF1Imp.Index && tableTTNSpec.Rows[e.RowIndex].Cells[colTtnSpecFromF1ImpId.Index].Value != null)
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, tableTTNSpec.Rows[e.RowIndex].Cells[colTtnSpecFromF1ImpId.Index].Value.ToString() } }, EnumTabType.Kontragent);
        }

        /// <summary>
        /// The child tables are cleared before the suppression check, so they stay empty while
        /// notUpdateTiket is set. A later SelectRowInTable call fills them again.
        /// </summary>
        private void tableTTN_SelectionChanged(object sender, EventArgs e)
        {
            tableWayBillActs.Rows.Clear();
            tableWayBillTikets.Rows.Clear();
            tableRequestRepealWB.Rows.Clear();
            tableRoute.Rows.Clear();
            if (tableTTN.CurrentRow == null || notUpdateTiket) return;

            EnumStatusAct statusDoc;
            // Only one row at a time keeps the selection colour: earlier highlights are reset
            // first.
            foreach (DataGridViewRow dgvr in tableTTN.Rows)
                if (dgvr.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    dgvr.DefaultCellStyle.BackColor = Color.Empty;
            tableTTN.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            // The act status, waybill status, type and id are parsed from the row into currentTtn.
            // If any parse fails, the handler returns and the buttons keep their previous state.
            if (!Enum.TryParse(tableTTN.CurrentRow.Cells[colTtnStatus.Index].Value.ToString(), out statusDoc)) return;
            if (!int.TryParse(tableTTN.CurrentRow.Cells[colTtnStatusTtn.Index].Value.ToString(), out currentTtn.Status)) return;
            if (!int.TryParse(tableTTN.CurrentRow.Cells[colTtnDocType.Index].Value.ToString(), out currentTtn.Type)) return;
            if (!int.TryParse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString(), out currentTtn.Id)) return;

            // The lower tab is refreshed for the new waybill before the buttons are set.
            tabControl2_SelectedIndexChanged(sender, e);

            btnSendAct.Text = "Отправить акт";
            btnSendAct1.Text = "Отправить акт";

            // For incoming waybills, sending is off. An act can be sent only when no act exists
            // yet and the operation has not been accepted.
            if (currentTtn.Type == 0)//входящая
            {
                btnSend.Enabled = false;

                if (statusDoc == EnumStatusAct.NoAct && currentTtn.Status != (int)EnumStatusTtn.TTNOperationAccepted)
                {
                    btnSendAct.Enabled = true;
                    btnSendAct1.Enabled = true;
                }
                else
                {
                    btnSendAct.Enabled = false;
                    btnSendAct1.Enabled = false;
                }

                miCopyDoc.Enabled = false;
                // Cancelling acceptance needs both a form B and an act number, together with an
                // accepted or rejected operation, or with no waybill status and an act that was
                // biased or accepted.
                miCancelAccept.Enabled = !string.IsNullOrEmpty(tableTTN.CurrentRow.Cells[colTtnInformBReg.Index].Value.ToString()) &&
                                         !string.IsNullOrEmpty(tableTTN.CurrentRow.Cells[colTtnActNumber.Index].Value.ToString()) &&
                                         (currentTtn.Status == (int)EnumStatusTtn.TTNOperationAccepted ||
                                          currentTtn.Status == (int)EnumStatusTtn.TTNOperationReject ||
                                          (currentTtn.Status == (int)EnumStatusTtn.TTNNoStatus &&
                                           (statusDoc == EnumStatusAct.ActBias ||
                                            statusDoc == EnumStatusAct.ActAccepted)));
                // Outgoing waybills and shop transfers can be created only from an incoming
                // waybill whose operation was accepted.
                if (currentTtn.Status == (int)EnumStatusTtn.TTNOperationAccepted)
                {
                    miCreateWayBillOut.Enabled = true;
                    miCreateTransferToShop.Enabled = true;
                    return;
                }
                miCreateWayBillOut.Enabled = false;
                miCreateTransferToShop.Enabled = false;
            }
            else//исходящая
            {
                miCreateWayBillOut.Enabled = false;
                miCancelAccept.Enabled = false;
                miCreateTransferToShop.Enabled = false;
                // Copying is offered only for outgoing waybills that were rejected, either by
                // result or by operation.
                miCopyDoc.Enabled = (currentTtn.Status == (int)EnumStatusTtn.TTNResultRejected || currentTtn.Status == (int)EnumStatusTtn.TTNOperationReject) ? true : false;

                if (currentTtn.Status == (int)EnumStatusTtn.TTNNoStatus)
                    btnSend.Enabled = true;
                else
                    btnSend.Enabled = false;

                if (statusDoc == EnumStatusAct.ActBias)
                {
                    btnSendAct.Enabled = true;
                    btnSendAct1.Enabled = true;
                }
                else
                {
                    btnSendAct.Enabled = false;
                    btnSendAct1.Enabled = false;
                }

                // A pending repeal request turns the act buttons into "answer to repeal request"
                // buttons, which overrides the act-status rule above.
                if (currentTtn.Status == (int)EnumStatusTtn.TTNRepealWB)
                {
                    btnSendAct.Enabled = true;
                    btnSendAct.Text = "Ответ на запрос отмены";
                    btnSendAct1.Enabled = true;
                    btnSendAct1.Text = "Ответ на запрос отмены";
                }
                else
                    if (currentTtn.Status == (int)EnumStatusTtn.TTNResultAccepted ||
                        currentTtn.Status == (int)EnumStatusTtn.TTNOperationReject ||
                        currentTtn.Status == (int)EnumStatusTtn.TTNOperationAccepted)
                    {
                        // After a result or operation response, a rejection act can be sent only
                        // if no act exists yet.
                        if (statusDoc == EnumStatusAct.NoAct)
                        {
                            btnSendAct.Text = "Отправить акт отказа";
                            btnSendAct.Enabled = true;
                            btnSendAct1.Text = "Отправить акт отказа";
                            btnSendAct1.Enabled = true;
                        }
                    }
            }
        }
        #endregion
        #endregion

        #region Rests
        /// <summary>
        /// Draws each status item as a 20-pixel colour swatch at the left, with its name drawn 20
        /// pixels to the right. Indices below 0, meaning no item, are skipped.
        /// </summary>
        private void cbStatusTTN_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                Graphics g = e.Graphics;
                Rectangle rec = e.Bounds;
                ColorTTNStatus itm = (ColorTTNStatus)cbStatusTTN.Items[e.Index];
                var t = new Font(@"Microsoft Sans Serif", 9f, FontStyle.Regular);
                var b = new SolidBrush(itm.Color);

                g.DrawString(itm.ItemName, t, Brushes.Black, rec.X + 20, rec.Top);
                g.FillRectangle(b, rec.X, rec.Y, 20, 20);
            }
        }

        /// <summary>
        /// Changing the status filter reloads the waybill table.
        /// </summary>
        private void cbStatusTTN_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillTableTtn();
        }
        #endregion

        #region TTNSpec
        /// <summary>
        /// Shows capacity, alcohol volume and product code for the current specification row. For
        /// outgoing waybills it also shows the summed rests of that product for this UTM.
        /// </summary>
        private void FillProductProperty()
        {
            if (tableTTNSpec.CurrentRow == null) return;
            var ap = Database.DbFunc.GetAp(tableTTNSpec.CurrentRow.Cells[ColTtnSpecAlcCode.Index].Value.ToString());
            if (ap != null) richTbProduct.Text = "Ёмкость: " + ap.Capacity + "\nСодержание спирта: " + ap.AlcVolume + "\nКод алк. продукции: " + ap.ProductVCode;
            if (currentTtn.Type == 1)
            {
                var rest = Database.DbFunc.GetObject("select sum(r.Quantity) from RestsTmp r where r.AlcCode=@alcCode and r.UtmId=" + Requisites.UtmId,
                    new[] { SqlParam("@alcCode", tableTTNSpec.CurrentRow.Cells[ColTtnSpecAlcCode.Index].Value + string.Empty) });
                // A null sum means no rest rows were found, and then no rest line is added.
                if (rest != null) richTbProduct.Text += "\nОстаток: " + rest;
            }
        }

        /// <summary>
        /// notUpdateTable suppresses the whole handler, including the mark table refresh.
        /// </summary>
        private void tableTTNSpec_SelectionChanged(object sender, EventArgs e)
        {
            if (notUpdateTable) return;
            if (tabControl1.SelectedIndex == 4) FillProductProperty();

            if (tableTTNSpec.CurrentRow != null)
            {
                // Earlier highlights are restored to their base colour: light grey for positions
                // linked to an external waybill item, and no colour otherwise.
                foreach (DataGridViewRow dgvr in tableTTNSpec.Rows)
                    if (dgvr.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    {
                        if (string.IsNullOrEmpty(dgvr.Cells[colTtnSpecExtTtnItem.Index].Value + string.Empty))
                            dgvr.DefaultCellStyle.BackColor = Color.Empty;
                        else dgvr.DefaultCellStyle.BackColor = Color.LightGray;
                    }
                tableTTNSpec.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
                // The mark codes are reloaded for the position identity of the current row.
                FillTableMarkCode(tableTTNSpec.CurrentRow.Cells[ColTtnSpecId.Index].Value.ToString());
                if (!string.IsNullOrEmpty(tableTTNSpec.CurrentRow.Cells[colTtnSpecExtTtnItem.Index].Value + string.Empty))
                {
                    // The external waybill table is searched in its first column for the linked
                    // item value, and the matching row is made current. If no row matches, that
                    // table is left unchanged.
                    int index = tableExtTtn.IndexOf(0, tableTTNSpec.CurrentRow.Cells[colTtnSpecExtTtnItem.Index].Value.ToString());
                    if (index != -1)
                    {
                        tableExtTtn.CurrentCell = tableExtTtn.Rows[index].Cells[0];
                    }
                }
            }
            else tableMarks.Rows.Clear();
        }
        #endregion
    }
    #endregion
}
