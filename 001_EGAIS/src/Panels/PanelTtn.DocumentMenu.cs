/*
 * Implements the context-menu, grid and refresh handlers of the waybill (TTN) panel. The handlers
 * cancel an acceptance act, first building and sending a transfer from the shop when the document
 * qualifies. They link an incoming waybill to an external document picked from a configurable
 * query, print the act of differences and forms A and B, derive an outgoing waybill from the
 * selected one, and copy a document. Spec-grid edits are written straight to DocSpec and the
 * totals are recomputed. Most handlers read tableTTN.CurrentRow and share currentTtn (Id, Type,
 * SmDocType), while notUpdateTiket and notUpdateTable stop selection and value-change handlers
 * from reacting during programmatic refills.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EGAIS.Dialog;
using EGAIS.Properties;
using libMain;
using libMain.Database;
using libMain.WorkThreads;
using talveRia;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;
using libReport;

namespace EGAIS.Panels
{
    public partial class PanelTtn : MainPanelClass
    {
        #region -= Events =-

        /// <summary>
        /// Cancels the acceptance act of the selected waybill, showing a wait cursor from the
        /// confirmation until the cancel request has been sent.
        /// </summary>
        private void miCancelAccept_Click(object sender, EventArgs e)
        {
            if (tableTTN.CurrentRow == null)
                return;
            if (Messages.Question(this, "Отменить акт к ТТН №" + tableTTN.CurrentRow.Cells[colTtnNumber.Index].Value + "?") == DialogResult.No)
                return;
            Cursor = Cursors.WaitCursor;
            // Overwrites the shared currentTtn.Id with the selected row's id; SelectRowInTable
            // later uses it to find the row again after the refill. int.Parse needs the id cell to
            // hold a number.
            currentTtn.Id = int.Parse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString());
            //перемещение обратно в торговый зал
            if (tableTTN.CurrentRow.Cells[colTtnDocType.Index].Value.ToString().Equals("0") && //только для входящих
                //если есть акт расхождения
                DbFunc.GetObject("select 1 from WayBill where IsToShop=1 and id=" + currentTtn.Id, null) != null &&
                //и если небыло перемещения из торгового зала
                DbFunc.GetObject("select 1 from TransferToFromShop where [Status] in (1,3,5) and [Type]=1 and BaseWB=" + currentTtn.Id, null) == null)
            {
                // Reached only when all three checks above pass. The transfer is dated today, and
                // its note records the base waybill id.
                var transfer = new TransferToShopTypeHeader {TransferDate = DateTime.Now.Date, Note = "Создан на основании ТТН Ид " + currentTtn.Id};
                // A null result means no transfer record was created. Type 1 matches the [Type]=1
                // filter in the check above, so once this transfer reaches status 1, 3 or 5 it
                // stops a second transfer being built for the same waybill.
                DocIdNumberType trans = DbFunc.CreateNewTransfer(transfer, 1, currentTtn.Id);
                // Each failure in this block only shows an error and does not stop the handler, so
                // the cancel request below is sent even when the transfer could not be created,
                // filled or sent.
                if (trans == null)
                    Messages.Error(this, "Ошибка создания перемещения из торгового зала");
                else if (!DbFunc.ExportWayBillToShop(trans.Id, currentTtn.Id, false))
                    Messages.Error(this, "Ошибка заполнения спецификации перемещения из торгового зала");
                else
                {
                    // When the transfer cannot be read back (Result false), nothing is sent and no
                    // message is shown.
                    var resultTransfer = DbFunc.GetTransferFromShop(trans.Id);
                    if (resultTransfer.Result)
                    {
                        var transferTo = (TransferFromShopType) resultTransfer.Obj;
                        // A transfer with no content lines is not sent.
                        if (transferTo != null && transferTo.Content.Length > 0)
                        {
                            var docs = new Documents
                                {
                                    Owner = new SenderInfo {FSRAR_ID = Requisites.FsrarId},
                                    Version = "1.0",
                                    Document = new DocBody { Item = transferTo, ItemElementName = ItemChoiceType.TransferFromShop }
                                };
                            // The transfer is wrapped in a Documents envelope owned by this site's
                            // FSRAR id and sent under the transfer's own id.
                            ResultFunc sendTransfer = libMain.QueriesToUtm.QueryToUtm.SendTransfer(docs, trans.Id);
                            if (!sendTransfer.Result)
                                Messages.Error(this, "Ошибка отправки перемещения из торгового зала\n" + sendTransfer.Mess);
                        }
                    }
                }
            }

            //отмена акта приема
            ResultFunc res = libMain.QueriesToUtm.QueryToUtm.SendCancelTTNAccept(tableTTN.CurrentRow.Cells[colTtnInformBReg.Index].Value.ToString());
            // The cursor is reset before any message box, so dialogs are not shown with the wait
            // cursor.
            Cursor = Cursors.Default;
            if (res.Result)
            {
                Messages.Information(this, Resources.QuerySended);
                // The table is refilled and the row whose id is in currentTtn.Id is selected
                // again.
                FillTableTtn();
                SelectRowInTable();
            }
            else
                Messages.Error(this, Resources.ErrorSendedQuery + res.Mess);
        }

        /// <summary>
        /// Links the open waybill to an external document chosen in DExtTable, then checks the
        /// counterparty, stores the link and rebuilds both spec tables.
        /// </summary>
        private void miChoiceExtTTN_Click(object sender, EventArgs e)
        {
            if (tableTTN.CurrentRow == null)
                return;
            // Works only on the document tab; tab 0 is the list.
            if (tabControlMain.SelectedIndex == 0)
                return;
            // When a link already exists, status "0" asks before replacing it; any other status
            // only warns and the choice dialog still opens.
            if (!String.IsNullOrEmpty(tbExtTtnNumber.Text))
            {
                if (tableTTN.CurrentRow.Cells[colTtnStatusTtn.Index].Value.ToString().Equals("0"))
                {
                    if (Messages.Question(this, "Связь с ТТН уже установлена, изменить связь?") == DialogResult.No)
                        return;
                }
                else
                    Messages.Warning(this, "Связь с ТТН уже установлена");
            }
            // Named parameters for the external query: the waybill date and number from the
            // selected row.
            var filterType = new Dictionary<string, object>();
            filterType.Add("ddate", DateTime.Parse(tableTTN.CurrentRow.Cells[colTtnDate.Index].Value.ToString()));
            filterType.Add("dnumber", tableTTN.CurrentRow.Cells[colTtnNumber.Index].Value.ToString());
            if (QueryToUtmThread.GetFirstFsrarId().Equals("020000417592")) //Фикс для отдельного клиента
                filterType.Add("invoice", tableTTN.CurrentRow.Cells[colTtnNumber.Index].Value.ToString());
            string sql = DbFunc.GetExtSQL(EnumExtQueryType.LinkTtnWi);
            // Counts '?' and ':' characters as parameter markers. More than two means the query
            // expects a third value, so the FSRAR id is added. For example, "d=:ddate and
            // n=:dnumber and f=:fsrarid" has three colons, so fsrarid is passed.
            if (sql.Count(x => x == '?' || x == ':') > 2)
                filterType.Add("fsrarid", Requisites.FsrarId);
            var choiceTable = new DExtTable();
            choiceTable.UpdateTable(sql, filterType);
            
            if (choiceTable.ShowDialog() == DialogResult.OK)
            {
                // The chosen row's column 2 is read as INN, column 3 as KPP, column 11 as the
                // document type and column 0 as the external number. Appending string.Empty turns
                // a null value into "".
                string inn = choiceTable.GetValue(2) + string.Empty; 
                string kpp = choiceTable.GetValue(3) + string.Empty; 
                currentTtn.SmDocType = choiceTable.GetValue(11) + string.Empty; 
                // An empty document type is stored as "WI".
                if (string.IsNullOrEmpty(currentTtn.SmDocType))
                    currentTtn.SmDocType = "WI";
                //проверка на то что отправитель тот же
                OrgInfo client = DbFunc.GetClientShort(tbShipper.Tag + string.Empty);
                // The shipper is looked up by the registration id kept in tbShipper.Tag; if the
                // lookup fails nothing is linked.
                if (client == null)
                {
                    Log.Add("Ошибка получения отправителя " + tbShipper.Tag);
                    Messages.Warning(this, "Ошибка получения отправителя");
                    return;
                }
                // INN is compared only when the type is not "IW" and an INN was returned, but KPP
                // is always compared. So an "IW" document with a different INN still passes if its
                // KPP matches, while any KPP mismatch rejects the link.
                if ((!currentTtn.SmDocType.Equals("IW") &&
                     !string.IsNullOrEmpty(inn) && !inn.Trim().Equals(client.INN)) || !kpp.Trim().Equals(client.KPP))
                {
                    Messages.Error(this, "ИНН/КПП не совпадают с отправителем");
                    Log.Add("УС ИНН/КПП '" + inn.Trim() + "/" + kpp.Trim() + "', Egais ИНН/КПП '" + client.INN + "/" + client.KPP + "'");
                    return;
                }
                // Stores the external number and document type on the waybill header.
                // ExecuteNonQuery returns -2 on failure.
                string sqlUpdate = "update WayBill set ExtTtn=@num, ExtTtnType=@type where id=" + currentTtn.Id;
                SqlParameter[] parms = {new SqlParameter("@num", choiceTable.GetValue(0)), new SqlParameter("@type", currentTtn.SmDocType)};
                if (DbFunc.ExecuteNonQuery(sqlUpdate, parms) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
                // Clears every item-level link because the spec belongs to the previous external
                // document. While labelMarkScan is visible, scanned fact quantities are kept;
                // otherwise RealQuantity is reset to Quantity.
                if (labelMarkScan.Visible)
                    sqlUpdate = @"update DocSpec set ExtTtnItem=null where DocId="+currentTtn.Id;
                else
                    sqlUpdate = @"update DocSpec set ExtTtnItem=null, RealQuantity=Quantity where DocId="+currentTtn.Id;
                if (DbFunc.ExecuteNonQuery(sqlUpdate) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
                // Steps run in order: reload this spec, show the external panel, load the external
                // spec, match lines with LinkTtnEgaisToTtnExt, then save.
                FillTableTtnSpec(currentTtn.Id);
                tbExtTtnNumber.Text = choiceTable.GetValue(0);
                splitContainerExtTTN.Panel2.Visible = true;
                // A zero setting falls back to 500 pixels.
                if (Settings.Default.SplitterWayBillExtTtn != 0)
                    splitContainerExtTTN.SplitterDistance = Settings.Default.SplitterWayBillExtTtn;
                else
                    splitContainerExtTTN.SplitterDistance = 500;
                FillTableExtTtnSpec();
                LinkTtnEgaisToTtnExt();
                SaveTtn();
            }
        }

        /// <summary>
        /// Prints the TORG-2 act of differences for the selected waybill, but only when its status
        /// is one of the three discrepancy-act states.
        /// </summary>
        private void miPrintActOfDifferences_Click(object sender, EventArgs e)
        {
            if (!UtilsMore.CheckFilesReport())
                return;
            if (tableTTN.CurrentRow == null)
                return;
            EnumStatusAct statusActS;
            // Enum.TryParse accepts either a member name or a numeric string, so the status cell
            // may hold either; anything else counts as no act.
            if (!Enum.TryParse(tableTTN.CurrentRow.Cells[colTtnStatus.Index].Value.ToString(), out statusActS))
            {
                Messages.Warning(this, "Акт расхождения не найден");
                return;
            }
            switch (statusActS)
            {
                case EnumStatusAct.ActRejectedBias:
                case EnumStatusAct.ActAcceptedBias:
                case EnumStatusAct.ActBias:
                    break;
                default:
                    Messages.Warning(this, "Акт расхождения не найден");
                    return;
            }
            // Report paths are relative to the working directory, and the report reads data
            // through the "DbConnectionString" connection string.
            var report = new ReportFR("reports/ActOfDifferencesTorg2.frx", ConfigurationManager.ConnectionStrings["DbConnectionString"].ConnectionString, 0);
            report.SetParameter("id", tableTTN.CurrentRow.Cells[colTtnId.Index].Value);
            ResultFunc res = report.Show();
            if (!res.Result)
                Messages.Error(this, "Ошибка формирования отчёта\n" + res.Mess);
        }

        /// <summary>
        /// Creates an outgoing waybill (type 1) from the selected one: DNewTTN supplies the header,
        /// which is saved, and the selected spec is copied into it.
        /// </summary>
        private void miCreateWayBillOut_Click(object sender, EventArgs e)
        {
            // The three info boxes are cleared even when no row is selected.
            richtbShipper.Text = string.Empty;
            richtbConsignee.Text = string.Empty;
            richTbProduct.Text = string.Empty;
            if (tableTTN.CurrentRow == null)
                return;
            // The dialog is seeded with the selected waybill's shipper id.
            var newTTN = new DNewTTN(tableTTN.CurrentRow.Cells[colTtnShipperId.Index].Value.ToString());
            if (newTTN.ShowDialog() == DialogResult.OK)
            {
                WayBillTypeHeader header = newTTN.GetHeader();
                if (header == null)
                {
                    Messages.Error(this, "Ошибка заполнения отправителя и получателя");
                    return;
                }
                var ttn = new WayBillType { Header = header };
                // Saved as type 1 for this UTM. When saving succeeds, res.Obj holds the new id as
                // an int; when it fails, -1 marks the failure.
                ResultFunc res = DbFunc.SaveWayBill(ttn, string.Empty, Requisites.UtmId, 1);
                if (res.Result)
                    currentTtn.Id = (int)res.Obj;
                else
                    currentTtn.Id = -1;
                if (currentTtn.Id == -1)
                {
                    Messages.Error(this, Resources.ErrorSaveDoc + res.Mess);
                    return;
                }
                currentTtn.Type = 1;
                // Copies the source rows into the new document. A copy failure leaves the already
                // saved header in place.
                if (!DbFunc.CopyWayBillDocSpec(currentTtn.Id, tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString()))
                {
                    Messages.Error(this, "Ошибка заполнения спецификации накладной");
                    return;
                }
                // Opens the new document for editing on tab 1. The external-document panel is
                // hidden by moving the splitter to the full width, because the new waybill has no
                // external link.
                btnSave.Enabled = true;
                SetEditableDocSpec(true);
                FillDocHeader();
                FillTableTtnSpec(currentTtn.Id);
                FillTotalTTNSpec();
                splitContainerExtTTN.Panel2.Visible = false;
                splitContainerExtTTN.SplitterDistance = splitContainerExtTTN.Width;
                tabControlMain.SelectTab(1);
            }
        }

        /// <summary>
        /// Reissues the selected waybill as a new copy, then selects the copy in the refreshed
        /// list.
        /// </summary>
        private void miCopyDoc_Click(object sender, EventArgs e)
        {
            if (tableTTN.CurrentRow == null)
                return;
            // Returns the new document id, or -1 on failure.
            int res = DbFunc.CopyWayBill(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString());
            if (res == -1)
            {
                Messages.Error(this, "Ошибка перевыставления ТТН");
                return;
            }
            FillTableTtn();
            int index = UtilsDataGrid.IndexOf(tableTTN, colTtnId.Index, res.ToString(CultureInfo.InvariantCulture));
            if (index != -1)
            {
                // notUpdateTiket stops the selection-change handler from reacting while
                // CurrentCell is moved; the handler is then called once by hand so the panel loads
                // the copy.
                notUpdateTiket = true;
                tableTTN.CurrentCell = tableTTN.Rows[index].Cells[colTtnNumber.Index];
                if (tableTTN.CurrentRow != null) tableTTN.CurrentRow.Selected = true;
                notUpdateTiket = false;
                tableTTN_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Prints form B for the selected waybill, passing a consignee address that the user may
        /// pick.
        /// </summary>
        private void miPrintFormB_Click(object sender, EventArgs e)
        {
            if (!UtilsMore.CheckFilesReport())
                return;
            if (tableTTN.CurrentRow == null)
                return;
            string consigneeId = tableTTN.CurrentRow.Cells[colTtnConsigneeId.Index].Value + string.Empty;
            // A client without an address (NULL description, read back as null) gives an empty
            // default address; the description is only used when the client has no
            // extra addresses or the user cancels the choice.
            string nameClient = DbFunc.GetObject("select description from Clients where ClientRegId=@ClientRegId",
                new[] {new SqlParameter("@ClientRegId", consigneeId)}) + string.Empty;
            // The address chooser opens only when the consignee has at least one row in
            // ClientAddress.
            if (DbFunc.GetObject("select c.BaseId from ClientAddress c, Clients cl where c.BaseId=cl.id and cl.ClientRegId=@ClientRegId",
                new[] {new SqlParameter("@ClientRegId", consigneeId)}) != null)
            {
                // Because consigneeId is concatenated into this SQL, single quotes are doubled.
                // The Russian column alias becomes the dialog column header.
                string sql = "select c.description Адрес_Грузополучателя " +
                    "from ClientAddress c, Clients cl where cl.ID=c.BaseId and cl.ClientRegId='" + consigneeId.Replace("'", "''") + "'";
                var choiceAddress = new DUniversnalTable(this, sql, false);
                choiceAddress.SetMultiSelect(false);
                choiceAddress.SetAutoSizeColumnsModeFill();
                if (choiceAddress.ShowDialog() == DialogResult.OK)
                {
                    nameClient = choiceAddress.GetValue(0);
                }
            }
            var report = new ReportFR("reports/FormB.frx", ConfigurationManager.ConnectionStrings["DbConnectionString"].ConnectionString, 0);
            report.SetParameter("id", tableTTN.CurrentRow.Cells[colTtnId.Index].Value);
            report.SetParameter("Address", nameClient);
            ResultFunc res = report.Show();
            if (!res.Result)
                Messages.Error(this, "Ошибка формирования отчёта\n" + res.Mess);
        }

        /// <summary>
        /// Prints form A for the selected waybill, passing only its id.
        /// </summary>
        private void miPrintFormA_Click(object sender, EventArgs e)
        {
            if (!UtilsMore.CheckFilesReport())
                return;
            if (tableTTN.CurrentRow == null)
                return;
            var report = new ReportFR("reports/FormA.frx", ConfigurationManager.ConnectionStrings["DbConnectionString"].ConnectionString, 0);
            report.SetParameter("id", tableTTN.CurrentRow.Cells[colTtnId.Index].Value);
            ResultFunc res = report.Show();
            if (!res.Result)
                Messages.Error(this, "Ошибка формирования отчёта\n" + res.Mess);
        }
        #endregion

        #region -= Public functions =-
        /// <summary>
        /// With noCloseDoc set, an open document stays as it is and the list is refilled only when
        /// the list tab is showing; otherwise the panel switches to the list and refills it.
        /// </summary>
        public override void UpdatePanel(bool noCloseDoc=false)
        {
            if (noCloseDoc)
            {
                if (tabControlMain.SelectedIndex == 0)
                    FillTableTtn();
            }
            else
            {
                tabControlMain.SelectTab(0);
                FillTableTtn();
            }
        }

        /// <summary>
        /// Applies an outside filter. When CheckModify returns false, nothing changes. The date
        /// pickers are unchecked so that only the passed filter limits the list.
        /// </summary>
        public override void Find(Dictionary<EnumFilter, string> f)
        {
            if (!CheckModify())
                return;
            // The filter replaces the field and is also shown in the filter dialog and by the
            // filter button state.
            filter = f;
            dialogFilter.SetFilter(f);
            dateTimeFrom.Checked = false;
            dateTimeTo.Checked = false;
            SetStatusButtonFilter();
            tabControlMain.SelectTab(0);
            FillTableTtn();
        }

        public override ToolStripItem[] GetMenu()
        {
            return menuItems;
        }

        /// <summary>
        /// The panel provides no barcode input control.
        /// </summary>
        public override Control GetBarcodeControl()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Double-click routing: a shipper or consignee cell opens that counterparty tab after
        /// confirmation, the form-B registration cell opens a waybill tab filtered by it, the
        /// transport-id cell opens a query tab, and any other cell opens the document.
        /// </summary>
        private void tableTTN_DoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on row or column headers (index -1) are ignored.
            if (e == null || e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
            if (e.ColumnIndex == colTtnConsignee.Index || e.ColumnIndex == colTtnShipper.Index)
            {
                if (Messages.Question(this, "Перейти к контрагенту " + tableTTN.Rows[e.RowIndex].Cells[e.ColumnIndex].Value + "?") == DialogResult.Yes)
                {
                    if (e.ColumnIndex == colTtnConsignee.Index)
                        MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>
                                {
                                    {EnumFilter.ByRegId, tableTTN.Rows[e.RowIndex].Cells[colTtnConsigneeId.Index].Value.ToString()}
                                }, EnumTabType.Kontragent);
                    else if (e.ColumnIndex == colTtnShipper.Index)
                        MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>
                                {
                                    {EnumFilter.ByRegId, tableTTN.Rows[e.RowIndex].Cells[colTtnShipperId.Index].Value.ToString()}
                                }, EnumTabType.Kontragent);
                }
            }
            else if (e.ColumnIndex == colTtnInformBReg.Index)
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>
               {
                 {EnumFilter.ByInformB, tableTTN.Rows[e.RowIndex].Cells[colTtnInformBReg.Index].Value.ToString()}
               }, EnumTabType.WayBill);
            }
            else if (e.ColumnIndex == colTtnTransportId.Index)
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>
               {
                 {EnumFilter.ByTransportId, tableTTN.Rows[e.RowIndex].Cells[colTtnTransportId.Index].Value.ToString()}
               }, EnumTabType.Query);
            }
            else
                btnOpen_Click(sender, e);
        }

        /// <summary>
        /// Refreshes the list and keeps the current row selected.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Remembers the selected id; if the cell is not numeric, TryParse stores 0.
            if (tableTTN.CurrentRow != null)
                Int32.TryParse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString(), out currentTtn.Id);
            // Dropping the ById filter makes refresh show the full filtered list, not a single
            // document.
            filter.Remove(EnumFilter.ById);
            notUpdateTiket = true;
            FillTableTtn();
            notUpdateTiket = false;
            SelectRowInTable();
        }

        /// <summary>
        /// Reacts to spec-cell edits by saving them at once; notUpdateTable suppresses this while
        /// the grid is filled from code.
        /// </summary>
        private void tableTTNSpec_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || notUpdateTable)
                return;
            if (e.ColumnIndex == ColTtnSpecQuantityFact.Index || e.ColumnIndex == ColTtnSpecPrice.Index || e.ColumnIndex == ColTtnSpecArticle.Index)
            {
                isModify = true;
                // Line sum = price × fact quantity in float; for example 150.5 × 2 gives 301.
                tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecSum.Index].Value = float.Parse(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecPrice.Index].Value.ToString()) *
                                                                                 float.Parse(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecQuantityFact.Index].Value.ToString());
                decimal quantity, quantityFact;
                // Only incoming documents (Type 0) highlight a fact quantity that differs from the
                // document quantity, for example 10 against 9. Equal values, or values that fail
                // to parse, clear the colour.
                if (currentTtn.Type == 0 && Decimal.TryParse(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecQuantity.Index].Value.ToString(), out quantity) &&
                    Decimal.TryParse(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecQuantityFact.Index].Value.ToString(), out quantityFact) && quantity != quantityFact)
                    tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecQuantityFact.Index].Style.BackColor = Color.OrangeRed;
                else
                    tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecQuantityFact.Index].Style.BackColor = Color.Empty;
                // The fact quantity and article are written immediately, keyed by document id and
                // line identity, so they persist even if the document itself is not saved.
                string sql = "update DocSpec set RealQuantity=@RealQuantity, article=@article where docid=@docid and [identity]=@identity";
                SqlParameter[] param = {new SqlParameter("@RealQuantity", float.Parse(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecQuantityFact.Index].Value.ToString())), 
                                        new SqlParameter("@docid", currentTtn.Id), new SqlParameter("@identity", tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecId.Index].Value),
                                        new SqlParameter("@article", tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecArticle.Index].Value + string.Empty)};
                if (DbFunc.ExecuteNonQuery(sql, param) == -2)
                    Messages.Error(this, Resources.ErrorRunScript);
                FillTotalTTNSpec();
            }
            else if (e.ColumnIndex == ColTtnSpecBRegId.Index)
            {
                isModify = true;
                string bRegId = tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecBRegId.Index].Value + string.Empty;
                // The check runs only when type index 2 is selected. It compares the shipper of
                // the chosen form B with the consignee in tbConsignee.Tag. A mismatch only warns;
                // the entered value is not reverted here.
                if (!string.IsNullOrEmpty(bRegId) && cbType.SelectedIndex == 2)
                {
                    SqlParameter[] param = {new SqlParameter("@InformRegId", bRegId)};
                    object res = DbFunc.GetObject("select ClientIdShipper from FormAB where InformRegId=@InformRegId", param);
                    if (res != null && !res.Equals(tbConsignee.Tag))
                    {
                        Messages.Warning(this, "Выбранная справка2 не соответствует получателю данной ТТН");
                        return;
                    }
                }
            }
            else if (e.ColumnIndex == colTtnSpecExtTtnItem.Index)
            {
                // The external item link is saved immediately and does not set isModify.
                string sql = "update DocSpec set ExtTtnItem=@ExtTtnItem where docid=@docid and [identity]=@identity";
                SqlParameter[] param = {new SqlParameter("@docid", currentTtn.Id), new SqlParameter("@identity", tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecId.Index].Value),
                                    new SqlParameter("@ExtTtnItem", tableTTNSpec.Rows[e.RowIndex].Cells[colTtnSpecExtTtnItem.Index].Value + string.Empty)};
                if (DbFunc.ExecuteNonQuery(sql, param) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
            }
            else if (e.ColumnIndex == ColTtnSpecBottlingDate.Index)
            {
                // The expiry check applies only to product codes listed in ProductVCodeBeer.Codes.
                if (ProductVCodeBeer.Codes.Contains(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecProductVCode.Index].Value.ToString()))
                {
                    DateTime date;
                    if (DateTime.TryParse(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecBottlingDate.Index].Value + string.Empty, out date))
                    {
                        int days;
                        SqlParameter[] param = {new SqlParameter("@AlcCode", tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecAlcCode.Index].Value + string.Empty)};
                        // When ExpireDay is null, 180 days is used; for example, a bottling date
                        // 200 days ago is past 180, so the cell turns OrangeRed and a warning
                        // appears.
                        if (Int32.TryParse(DbFunc.GetObject("select coalesce(ExpireDay, 180) from Ap where AlcCode=@AlcCode", param).ToString(), out days) &&
                            date.AddDays(days) < DateTime.Now)
                        {
                            tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecBottlingDate.Index].Style.BackColor = Color.OrangeRed;
                            Messages.Warning(this, "Проверьте срок годности товара!");
                        }
                        else
                            tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecBottlingDate.Index].Style.BackColor = Color.Empty;
                    }

                }
            }

        }

        /// <summary>
        /// Validates spec edits before they are committed; setting e.Cancel keeps the user in the
        /// cell.
        /// </summary>
        private void tableTTNSpec_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // For outgoing documents (Type 1), a form-B id already used on another row is
            // rejected. The check below still runs, so both messages can appear.
            if (e.ColumnIndex == ColTtnSpecBRegId.Index && currentTtn.Type == 1 && !string.IsNullOrEmpty(e.FormattedValue.ToString()))
            {
                int index = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecBRegId.Index, e.FormattedValue.ToString());
                if (index != -1 && tableTTNSpec.CurrentRow != null && (tableTTNSpec.CurrentRow.Index != index))
                {
                    e.Cancel = true;
                    Messages.Warning(this, "Выбранная справка имеется в документе");
                }
                //так как у нас продажа то проверка на то есть ли она на остатках
                string sql = "select 1 from RestsReg3 where BRegId=@BRegId and utmid=" + Requisites.UtmId;
                SqlParameter[] param = {new SqlParameter("@BRegId", e.FormattedValue + string.Empty)};
                // When the id is on this UTM's register-3 stock and the cell is being edited by
                // the user, entry is refused and the user is asked to scan marks instead.
                if (currentTtn.Type == 1 && DbFunc.GetObject(sql, param) != null && isCellEdit)
                {
                    e.Cancel = true;
                    Messages.Information(this, "Выбранная марка имеется на остатках регистра 3, отсканируйте возвращаемые марки");
                }
            }
            else if (e.ColumnIndex == ColTtnSpecQuantityFact.Index || e.ColumnIndex == ColTtnSpecPrice.Index)
            {
                decimal value;
                // Fact quantity and price must parse as a non-negative decimal; "-1" and "abc" are
                // both rejected.
                if (!Decimal.TryParse(e.FormattedValue.ToString(), out value) || value < 0)
                {
                    e.Cancel = true;
                    Messages.Error(this, Resources.NoCorrectEnter);
                }
            }

        }

        /// <summary>
        /// Requests form A for each distinct row that has a selected cell; several selected cells
        /// in one row count once.
        /// </summary>
        private void StripMIQueryA_Click(object sender, EventArgs e)
        {
            if (tableTTNSpec.SelectedCells.Count == 0)
                return;
            var rows = new List<int>();
            foreach (DataGridViewCell cell in tableTTNSpec.SelectedCells)
                if (!rows.Contains(cell.RowIndex))
                    rows.Add(cell.RowIndex);
            int count = 0, total=0 ;
            foreach (int i in rows)
            {
                total++ ;
                // Rows without a form-A id add to the total but never to the count.
                object code = tableTTNSpec.Rows[i].Cells[ColTtnSpecARegId.Index].Value;
                if (code != null)
                {
                    using (SqlCommand cmd = DbFunc.GetDb().CreateCommand())
                    {
                        cmd.CommandText = @"select 1 from Form1 where informregid=@informregid";
                        cmd.Parameters.AddWithValue("@informregid", code.ToString());
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            // An id already present in Form1 is counted as done and no query is
                            // sent.
                            if (rdr.Read())
                            {
                                count++;
                                continue;
                            }
                        }
                    }
                    if (libMain.QueriesToUtm.QueryToUtm.QueryFormAB(ItemChoiceType.QueryFormA, code.ToString(), Requisites.FsrarId).Result) count++;
                }
            }
            // The count covers both forms already present and queries sent successfully. For
            // example, 3 rows with one empty id, one known and one sent give "2 из 3".
            Messages.Information(this, "Отправлено " + count +" запросов справок А из "+total +" запрошенных");
        }

        /// <summary>
        /// Requests form B for each distinct selected row, counting in the same way as the form-A
        /// handler.
        /// </summary>
        private void StripMIQueryB_Click(object sender, EventArgs e)
        {
            if (tableTTNSpec.SelectedCells.Count == 0)
                return;
            var rows = new List<int>();
            foreach (DataGridViewCell cell in tableTTNSpec.SelectedCells)
                if (!rows.Contains(cell.RowIndex))
                    rows.Add(cell.RowIndex);
            int count = 0, total=0 ;
            foreach (int i in rows)
            {
                total++ ;
                // Incoming documents (Type 0) use the line's form-B registration id from the
                // incoming data; others use the BRegId column.
                object code = currentTtn.Type == 0 ? tableTTNSpec.Rows[i].Cells[ColTtnSpecInformBRegId.Index].Value : 
                    tableTTNSpec.Rows[i].Cells[ColTtnSpecBRegId.Index].Value;
                if (code != null)
                {
                    using (SqlCommand cmd = DbFunc.GetDb().CreateCommand())
                    {
                        // Presence is checked in FormAB, the table the form-B checks in this panel
                        // read.
                        cmd.CommandText = @"select 1 from FormAB where informregid=@informregid";
                        cmd.Parameters.AddWithValue("@informregid", code.ToString());
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.Read())
                            {
                                count++;
                                continue;
                            }
                        }
                    }
                    if (libMain.QueriesToUtm.QueryToUtm.QueryFormAB(ItemChoiceType.QueryFormB, code.ToString(), Requisites.FsrarId).Result) count++;
                }
            }
            Messages.Information(this, "Отправлено " + count + " запросов справок Б из " + total + " запрошенных");
        }

    }
}
