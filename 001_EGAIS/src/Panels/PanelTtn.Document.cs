/*
 * Deletes a waybill from the list, writes readable status texts and colours into each list row,
 * opens a waybill into the specification tab, creates a new outgoing one, and closes or saves it.
 * Opening and creating share the currentTtn fields (Id, Type, XsdVersion, SmDocType), which
 * FillTableTtnSpec, FillDocHeader, FillTableExtTtnSpec and FillTotalTTNSpec then read, so those
 * fields must be set before the fills run. Type 0 is handled as an incoming note and any other
 * value as outgoing. That split decides which controls are editable, how totals are computed and
 * which external query is used. The isModify flag is cleared after each load, leaving a freshly
 * loaded document marked unmodified.
 */
using EGAIS.Dialog;
using talveRia;
using talveRia.Utils;
using libMain.Database;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.xsdV2;
using libMain;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Clipboard = System.Windows.Forms.Clipboard;

namespace EGAIS.Panels
{
    public partial class PanelTtn : MainPanelClass
    {
        /// <summary>
        /// Deletes the selected waybill after a confirmation. A password prompt is added when the
        /// settings demand it for every deletion, or when the row's statuses make it a service
        /// document. Any status or doc-type cell that does not parse ends the handler without a
        /// message.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (tableTTN.CurrentRow == null) return;
            if (!Enum.TryParse(tableTTN.Rows[tableTTN.CurrentRow.Index].Cells[colTtnStatus.Index].Value.ToString(), out EnumStatusAct statusAct)) return;
            if (!Enum.TryParse(tableTTN.Rows[tableTTN.CurrentRow.Index].Cells[colTtnStatusTtn.Index].Value.ToString(), out EnumStatusTtn statusTtn)) return;
            if (!int.TryParse(tableTTN.Rows[tableTTN.CurrentRow.Index].Cells[colTtnDocType.Index].Value.ToString(), out var docType)) return;

            // Marks whether the row is a document already in exchange, which then needs the
            // password.
            var serviceDocument = false;

            if (docType == 0)
            {
                // Because && binds tighter than ||, an incoming note qualifies in two cases. The
                // first is when its act is neither a rejection nor a rejected bias and its note is
                // not result-rejected. The second is whenever the note is operation- or
                // result-accepted. Example: act ActReject with TTNOperationAccepted still
                // qualifies through the second part.
                if (statusAct != EnumStatusAct.ActReject && statusAct != EnumStatusAct.ActRejectedBias && statusTtn != EnumStatusTtn.TTNResultRejected ||
                    statusTtn == EnumStatusTtn.TTNOperationAccepted || statusTtn == EnumStatusTtn.TTNResultAccepted) serviceDocument = true;
            }
            else if (statusTtn == EnumStatusTtn.TTNSended || statusTtn == EnumStatusTtn.TTNResultAccepted || statusTtn == EnumStatusTtn.TTNOperationAccepted)
            {
                // For outgoing notes, only the sent, result-accepted and operation-accepted states
                // demand the password.
                serviceDocument = true;
            }

            if (Messages.Question(this, Properties.Resources.QuestionDelDoc) == DialogResult.Yes)
            {
                // The non-short-circuit | evaluates both flags, and either one alone triggers the
                // prompt.
                if (Requisites.Utm.DelWithPass | serviceDocument)
                {
                    var input = new InputDialog("Введите пароль", true);
                    if (input.ShowDialog() == DialogResult.OK)
                    {
                        // A wrong password or a cancelled dialog returns silently and leaves the
                        // record in place.
                        if (!input.GetPassword().Equals(Requisites.Pass)) return;
                    }
                    else return;
                }
                // The record is removed by its id cell, and the list is then reloaded through the
                // status-filter handler.
                DbFunc.DeleteTTN(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString());
                cbStatusTTN_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// Works on the row at e.RowIndex as rows are added to the list grid. It writes
        /// descriptions next to the raw act and note status codes, replaces the type and unit-type
        /// codes in place with their descriptions, and labels the direction. When colour marking is
        /// on, it also paints the identity cell.
        /// </summary>
        private void tableTTN_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // If a status does not parse, TryParse leaves the enum's zero value in the variable,
            // and the colour logic below then runs with that value.
            if (Enum.TryParse(tableTTN.Rows[e.RowIndex].Cells[colTtnStatus.Index].Value.ToString(), out EnumStatusAct statusAct))
            {
                tableTTN.Rows[e.RowIndex].Cells[colTtnStatusView.Index].Value = UtilEnums<EnumStatusAct>.GetDescription(statusAct.ToString());
            }

            if (Enum.TryParse(tableTTN.Rows[e.RowIndex].Cells[colTtnStatusTtn.Index].Value.ToString(), out EnumStatusTtn statusTtn))
            {
                tableTTN.Rows[e.RowIndex].Cells[colTtnStatusTtnView.Index].Value = UtilEnums<EnumStatusTtn>.GetDescription(statusTtn.ToString());
            }

            // Unlike the statuses, the type and unit-type cells are overwritten, so their raw
            // codes are no longer in the grid afterwards.
            if (Enum.TryParse(tableTTN.Rows[e.RowIndex].Cells[colTtnType.Index].Value.ToString(), out WbType type))
            {
                tableTTN.Rows[e.RowIndex].Cells[colTtnType.Index].Value = UtilEnums<WbType>.GetDescription(type.ToString());
            }

            if (Enum.TryParse(tableTTN.Rows[e.RowIndex].Cells[colTtnUnitType.Index].Value.ToString(), out WbUnitType1 unitType))
            {
                tableTTN.Rows[e.RowIndex].Cells[colTtnUnitType.Index].Value = UtilEnums<WbUnitType1>.GetDescription(unitType.ToString());
            }

            // Doc type "0" is shown as incoming, and every other value as outgoing.
            if (tableTTN.Rows[e.RowIndex].Cells[colTtnDocType.Index].Value.ToString().Equals("0"))
            {
                tableTTN.Rows[e.RowIndex].Cells[colTtnDocTypeView.Index].Value = "Входящая";
            }
            else
            {
                tableTTN.Rows[e.RowIndex].Cells[colTtnDocTypeView.Index].Value = "Исходящая";
            }

            bool isInputTTN = tableTTN.Rows[e.RowIndex].Cells[colTtnDocType.Index].Value.ToString().Equals("0");

            // With colour marking off, the row gets only the texts.
            if (!Requisites.UseColorTTN) return;
            // An accepted act (plain or bias) with an operation-accepted note is green. An
            // incoming note with an operation-accepted status is green whatever its act. Here & is
            // a plain boolean AND, evaluated after the == comparisons.
            if ((statusAct == EnumStatusAct.ActAccepted || statusAct == EnumStatusAct.ActAcceptedBias) && statusTtn == EnumStatusTtn.TTNOperationAccepted ||
                statusTtn == EnumStatusTtn.TTNOperationAccepted & isInputTTN)
            {
                tableTTN.Rows[e.RowIndex].Cells[colTtnIdentity.Index].Style.BackColor = Color.MediumSeaGreen;
            }
            else if ((statusAct == EnumStatusAct.ActReject || statusAct == EnumStatusAct.ActRejectedBias || statusAct == EnumStatusAct.ActNoCorrect) &&
                     (statusTtn == EnumStatusTtn.TTNOperationReject || statusTtn == EnumStatusTtn.TTNRenamed || statusTtn == EnumStatusTtn.TTNNoStatus || statusTtn == EnumStatusTtn.TTNResultRejected))
            {
                // Rejected or not-corrected acts paired with a rejected, renamed, unset or
                // result-rejected note are red.
                tableTTN.Rows[e.RowIndex].Cells[colTtnIdentity.Index].Style.BackColor = Color.OrangeRed;
            }
            else if (statusAct == EnumStatusAct.NoAct)
            {
                // Without an act, the colour follows the note alone: orange when it has no status,
                // light blue while sent or accepted, and red when rejected or renamed. Other note
                // states keep the default colour.
                if (statusTtn == EnumStatusTtn.TTNNoStatus)
                    tableTTN.Rows[e.RowIndex].Cells[colTtnIdentity.Index].Style.BackColor = Color.Orange;
                else if (statusTtn == EnumStatusTtn.TTNOperationAccepted || statusTtn == EnumStatusTtn.TTNResultAccepted ||
                         statusTtn == EnumStatusTtn.TTNSended)
                    tableTTN.Rows[e.RowIndex].Cells[colTtnIdentity.Index].Style.BackColor = Color.LightSteelBlue;
                else if (statusTtn == EnumStatusTtn.TTNOperationReject || statusTtn == EnumStatusTtn.TTNRenamed || statusTtn == EnumStatusTtn.TTNResultRejected)
                    tableTTN.Rows[e.RowIndex].Cells[colTtnIdentity.Index].Style.BackColor = Color.OrangeRed;
            }
            else if (statusAct == EnumStatusAct.ActBias)
            {
                // With a bias act, light blue means the note has no status yet, and any other note
                // status gives gold.
                if (statusTtn == EnumStatusTtn.TTNNoStatus)
                    tableTTN.Rows[e.RowIndex].Cells[colTtnIdentity.Index].Style.BackColor = Color.LightSteelBlue;
                else
                    tableTTN.Rows[e.RowIndex].Cells[colTtnIdentity.Index].Style.BackColor = Color.Gold;
            }


            // These two checks run after the chain above and override its colour. A repealed note
            // is light blue when incoming and gold when outgoing. Example: an outgoing row with an
            // accepted act and a repealed note ends gold, not green.
            if (statusTtn == EnumStatusTtn.TTNRepealWB)
            {
                tableTTN.Rows[e.RowIndex].Cells[colTtnIdentity.Index].Style.BackColor =
                    isInputTTN ? Color.LightSteelBlue : Color.Gold;
                return;
            }

            // An operation-rejected note always ends red, even where the chain chose another
            // colour. Example: act ActBias with TTNOperationReject turns from gold to red.
            if (statusTtn == EnumStatusTtn.TTNOperationReject)
            {
                tableTTN.Rows[e.RowIndex].Cells[colTtnIdentity.Index].Style.BackColor = Color.OrangeRed;
            }
        }

        /// <summary>
        /// Loads the selected waybill into the specification tab. With a null sender it only
        /// refreshes currentTtn and the specification rows, and skips all the header, button and
        /// mark-scan setup below.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (tableTTN.CurrentRow == null) return;
            richtbShipper.Text = string.Empty;
            richtbConsignee.Text = string.Empty;
            richTbProduct.Text = string.Empty;
            int.TryParse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString(), out currentTtn.Id);
            int.TryParse(tableTTN.CurrentRow.Cells[colTtnDocType.Index].Value.ToString(), out currentTtn.Type);
            int.TryParse(tableTTN.CurrentRow.Cells[colTtnXsdVersion.Index].Value.ToString(), out currentTtn.XsdVersion);
            // The ?. plus string.Empty turns a null cell into an empty string, so the check below
            // catches both null and empty and sets the ext type to "WI".
            currentTtn.SmDocType = tableTTN.CurrentRow.Cells[colTtnExtType.Index].Value?.ToString() + string.Empty;
            if (string.IsNullOrEmpty(currentTtn.SmDocType)) currentTtn.SmDocType = "WI";

            // The specification is filled first because FillTotalTTNSpec later reads its rows.
            FillTableTtnSpec(currentTtn.Id);

            if (sender != null)
            {
                // docFix is true only when the WayBill record has status 0 and act status 0. It
                // gates the editing, saving and sending controls below.
                var docFix = DbFunc.GetObject("select 1 from WayBill where status=0 and StatusAct=0 and id=" + currentTtn.Id) != null;

                //Разрешить редактирование
                SetEditableDocSpec(docFix && currentTtn.Type != 0);

                // The fact quantity stays editable for any such document, incoming ones included.
                // The rest of the header and specification is editable only for outgoing ones.
                ColTtnSpecQuantityFact.ReadOnly = !docFix;
                btnSave.Enabled = docFix;

                // Reject and act sending are offered only for incoming notes with docFix. Linking
                // an external note also needs the LinkToExtTtn setting.
                btnRejectTtn.Visible = docFix && currentTtn.Type == 0;
                btnSendAct1.Visible = docFix && currentTtn.Type == 0;
                btnLinkExtTtn.Visible = docFix && currentTtn.Type == 0 && Requisites.Utm.LinkToExtTtn;
                // Ownership can be changed only on outgoing notes with docFix.
                cbOwnership.Enabled = currentTtn.Type == 1 & docFix;

                // The link number of the row being opened decides it: tbExtTtnNumber still shows the
                // previously opened note at this point.
                miUpdateLinkArticle.Enabled = (currentTtn.Type == 0 && string.IsNullOrEmpty(tableTTN.CurrentRow.Cells[colTtnExtWI.Index].Value + string.Empty)) & docFix;

                // FillDocHeader sets cbType, which the ownership check below reads, so it has to
                // run first.
                FillDocHeader();

                tbExtTtnNumber.Text = tableTTN.CurrentRow.Cells[colTtnExtWI.Index].Value?.ToString() + string.Empty;
                // Ownership code "2" follows the type combo and is checked exactly when index 2 is
                // selected. For other codes, "0" means checked.
                if (tableTTN.CurrentRow.Cells[colTtnOwnership.Index].Value.ToString().Equals("2"))
                {
                    cbOwnership.Checked = cbType.SelectedIndex == 2;
                }
                else cbOwnership.Checked = tableTTN.CurrentRow.Cells[colTtnOwnership.Index].Value.ToString().Equals("0");

                isModify = false;
                // MarkScan "1" turns on the mark panel and the scan menu. "2" shows the marks pane
                // without the scan panel. Any other value, null included, falls to the default
                // layout.
                var markscan = DbFunc.GetObject("select MarkScan from WayBill where id=" + currentTtn.Id)+ string.Empty;
                if (markscan.Equals("1"))
                {
                    splitContainerSpec.Panel2.Visible = true;
                    // A stored splitter position of 0 counts as unset, so the lower pane gets the
                    // bottom 150 pixels.
                    if (Properties.Settings.Default.SplitterWayBill != 0)
                        splitContainerSpec.SplitterDistance = Properties.Settings.Default.SplitterWayBill;
                    else splitContainerSpec.SplitterDistance = splitContainerSpec.Height - 150;
                    panelWIMark.Visible = true;
                    miMarkScan.Enabled = true;
                    miMarkScanStop.Enabled = true;
                    miMarkScanStart.Enabled = false;
                    // Cancel is offered only when the UTM setting does not force mark scanning.
                    miMarkScanCancel.Enabled = !Requisites.Utm.IsMarkScan;
                    btnDelMark.Enabled = true;
                    btnAddMark.Enabled = true;
                }
                else if (markscan.Equals("2"))
                {
                    splitContainerSpec.Panel2.Visible = true;
                    if (Properties.Settings.Default.SplitterWayBill != 0)
                        splitContainerSpec.SplitterDistance = Properties.Settings.Default.SplitterWayBill;
                    else splitContainerSpec.SplitterDistance = splitContainerSpec.Height - 150;
                    panelWIMark.Visible = false;
                    miMarkScan.Enabled = false;
                    btnDelMark.Enabled = false;
                    btnAddMark.Enabled = false;
                }
                else
                {
                    splitContainerSpec.Panel2.Visible = false;
                    splitContainerSpec.SplitterDistance = splitContainerSpec.Height;
                    panelWIMark.Visible = false;

                    // XSD version 3 and above gets the marks pane even with no scan running.
                    if (currentTtn.XsdVersion >= 3)
                    {
                        splitContainerSpec.Panel2.Visible = true;
                        if (Properties.Settings.Default.SplitterWayBill != 0)
                            splitContainerSpec.SplitterDistance = Properties.Settings.Default.SplitterWayBill;
                        else splitContainerSpec.SplitterDistance = splitContainerSpec.Height - 150;
                    }
                    // Scanning is not offered for outgoing notes or when docFix is false.
                    if (currentTtn.Type == 1 || !docFix)
                    {
                        miMarkScan.Enabled = false;
                    }
                    else
                    {
                        miMarkScan.Enabled = true;
                        miMarkScanStop.Enabled = false;
                        miMarkScanStart.Enabled = true;
                        miMarkScanCancel.Enabled = false;
                        // With forced scanning, the scan is started and the note saved at once.
                        // Otherwise the user is asked only when WayBillMark holds supplier marks
                        // (IsTTN=1) for this note.
                        if (Requisites.Utm.IsMarkScan)
                        {
                            miMarkScanStart_Click(sender, e);
                            SaveTtn();
                        }
                        else if (DbFunc.GetObject("select 1 from WayBillMark where IsTTN=1 and BaseId=" + currentTtn.Id) != null)
                        {
                            if (Messages.Question(this, "Внимание!!! ТТН содержит акцизные марки, отправленные поставщиком.\nРекомендуется запустить помарочное сканирование. Запустить?") ==
                                DialogResult.Yes)
                            {
                                miMarkScanStart_Click(sender, e);
                                SaveTtn();
                            }
                        }
                    }
                }

                // Totals are computed only after the specification and header are loaded.
                FillTotalTTNSpec();

                //Открываем закладку со спецификацией
                tabControlMain.SelectTab(1);
                // After switching to the specification tab, its handler is called explicitly so it
                // runs for the newly opened document.
                tabControl1_SelectedIndexChanged(sender, e);
                //Загружаем примечание
                tbComment.Text = tableTTN.CurrentRow.Cells[colTtnComment.Index].Value.ToString();

                // A linked external note number opens the side-by-side external specification and
                // hides the row add and delete buttons.
                if (!string.IsNullOrEmpty(tbExtTtnNumber.Text.Trim()))
                {
                    FillTableExtTtnSpec();
                    splitContainerExtTTN.Panel2.Visible = true;
                    if (Properties.Settings.Default.SplitterWayBill != 0)
                        splitContainerExtTTN.SplitterDistance = Properties.Settings.Default.SplitterWayBillExtTtn;
                    else splitContainerExtTTN.SplitterDistance = 500;
                    btnSpecAdd.Visible = false;
                    btnSpecDel.Visible = false;
                }
                else
                {
                    splitContainerExtTTN.SplitterDistance = splitContainerExtTTN.Width;
                    splitContainerExtTTN.Panel2.Visible = false;
                }

                tableTTNSpec.Focus();
            }
            // Cleared on both paths, so even a specification-only refresh leaves the document
            // unmodified.
            isModify = false;
        }

        /// <summary>
        /// Loads the lines of the linked external document into tableExtTtn, using the incoming or
        /// outgoing link query from DbFunc.GetExtSQL, and shows the total of column 8. Without a
        /// link number nothing happens. A failed query shows its message and leaves the total as it
        /// was.
        /// </summary>
        private void FillTableExtTtnSpec()
        {
            if (string.IsNullOrEmpty(tbExtTtnNumber.Text)) return;
            var dicPar = new Dictionary<string, object> {{"docid", tbExtTtnNumber.Text.Trim()}};
            var sql = DbFunc.GetExtSQL(currentTtn.Type == 0 ? EnumExtQueryType.LinkTtnWISpec : EnumExtQueryType.LinkTtnWOSpec);
            // The doc-type parameter is added only when the query text holds more than one '?' or
            // ':' character, counting them as parameter markers. Example: "where id=:docid and
            // type=:doctype" counts 2 and gets both parameters, while a query with one marker gets
            // only docid. Any other ':' in the text also counts.
            if (sql.Count(x => x == '?' || x == ':') > 1) dicPar.Add("doctype", currentTtn.SmDocType);
            var result = ExternalDb.GetExtTable(tableExtTtn, sql, ExternalDb.GetParameters(dicPar, Requisites.Utm));
            if (!result.Result)
            {
                Messages.Warning(this, result.Mess);
                return;
            }

            tbSumExtTtn.Text = tableExtTtn.Sum(8).ToString("F");
        }

        /// <summary>
        /// Fills the position count, quantity and sum boxes from the specification grid.
        /// </summary>
        private void FillTotalTTNSpec()
        {
            tbTotalPositionCount.Text = tableTTNSpec.RowCount.ToString();
            // For incoming notes the loop totals the fact quantity and the sum, and separately the
            // document value as price times declared quantity. Example: price 100, quantity 2,
            // fact 1.5 and sum 150 give 1.5, 150 and 200. Cells are parsed with float.Parse under
            // the current culture.
            if (currentTtn.Type == 0)
            {
                var totalqk = 0f;
                var totalsum = 0f;
                var totalDoc = 0f;
                foreach (DataGridViewRow row in tableTTNSpec.Rows)
                {
                    totalqk += float.Parse(row.Cells[ColTtnSpecQuantityFact.Index].Value.ToString());
                    totalsum += float.Parse(row.Cells[ColTtnSpecSum.Index].Value.ToString());
                    totalDoc += float.Parse(row.Cells[ColTtnSpecPrice.Index].Value.ToString())
                    * float.Parse(row.Cells[ColTtnSpecQuantity.Index].Value.ToString());
                }
                tbTotalQuantity.Text = totalqk.ToString("F");
                tbTotalSum.Text = totalsum.ToString("C2");
                tbTotalSumDoc.Text = totalDoc.ToString("C2");
                return;
            }
            // Outgoing notes use the grid Sum helper and show the same figure in both sum boxes.
            tbTotalQuantity.Text = tableTTNSpec.Sum(ColTtnSpecQuantityFact.Index).ToString("F");
            tbTotalSum.Text = tableTTNSpec.Sum(ColTtnSpecSum.Index).ToString("C2");
            tbTotalSumDoc.Text = tbTotalSum.Text;
        }

        /// <summary>
        /// Toggles editing of the header, transport fields and specification columns together,
        /// where true opens them.
        /// </summary>
        private void SetEditableDocSpec(bool status)
        {
            dateTimeAct.Enabled = status;
            dateTimeShipping.Enabled = status;
            cbType.Enabled = status;
            tbBase.ReadOnly = !status;
            tbNote.ReadOnly = !status;
            // The number is editable only on outgoing notes, and only when status is true.
            tbNumber.ReadOnly = true;
            if (currentTtn.Type == 1)
            {
                tbNumber.ReadOnly = !status;
            }
            btnSpecAdd.Visible = status;
            btnSpecDel.Visible = status;
            btnDelMark.Enabled = status;
            btnAddMark.Enabled = status;
            btnChoiseConsignee.Enabled = status;
            tbTranCar.ReadOnly = !status;
            tbTranCustomer.ReadOnly = !status;
            tbTranDriver.ReadOnly = !status;
            tbTranForwarder.ReadOnly = !status;
            tbTranLoadPoint.ReadOnly = !status;
            tbTranRedirect.ReadOnly = !status;
            tbTranTrailer.ReadOnly = !status;
            tbTranType.ReadOnly = !status;
            tbTranUnloadPoint.ReadOnly = !status;
            tbTranCompany.ReadOnly = !status;


            // While editing is on, the declared quantity column is hidden and the fact quantity is
            // left to fill.
            ColTtnSpecQuantity.Visible = !status;
            ColTtnSpecPrice.ReadOnly = !status;
            ColTtnSpecPackId.ReadOnly = !status;
            ColTtnSpecParty.ReadOnly = !status;
            ColTtnSpecARegId.ReadOnly = !status;
            ColTtnSpecBRegId.ReadOnly = !status;
            ColTtnSpecQuantityFact.ReadOnly = !status;

            // The sender-number column appears only for outgoing notes, whatever the status.
            colTTNSpecWBSenderNum.Visible = (currentTtn.Type == 1);
        }

        /// <summary>
        /// Copies the stored header of currentTtn.Id into the header controls. A null header
        /// returns at once, leaving the controls as they were and isModify untouched.
        /// </summary>
        private void FillDocHeader()
        {
            var ttn = DbFunc.GetWayBillHeader(currentTtn.Id);
            if (ttn == null) return;

            dateTimeAct.Value = ttn.Date;
            dateTimeShipping.Value = ttn.ShippingDate;
            tbNumber.Text = ttn.NUMBER;
            if (ttn.Shipper != null)
            {
                var client = DbFunc.GetClientShort(ttn.Shipper.ClientRegId);
                // FullName is preferred, with ShortName used when it is null. An unknown client id
                // is shown as it is.
                tbShipper.Text = client == null ? ttn.Shipper.ClientRegId : client.FullName ?? client.ShortName;
                // The registry id is kept in Tag, so it stays available while Text shows a name.
                tbShipper.Tag = ttn.Shipper.ClientRegId;
            }
            else
            {
                tbShipper.Text = string.Empty;
                tbShipper.Tag = null;
            }

            if (ttn.Consignee != null)
            {
                var client = DbFunc.GetClientShort(ttn.Consignee.ClientRegId);
                tbConsignee.Text = client == null ? ttn.Consignee.ClientRegId : client.FullName ?? client.ShortName;
                tbConsignee.Tag = ttn.Consignee.ClientRegId;
            }
            else
            {
                tbConsignee.Text = string.Empty;
                tbConsignee.Tag = null;
            }

            tbBase.Text = ttn.Base;
            tbNote.Text = ttn.Note;
            // The combo indexes come straight from the enum values, so each combo's item order has
            // to match its enum's numeric order.
            cbType.SelectedIndex = (int)ttn.Type;
            cbUnitType.SelectedIndex = (int)ttn.UnitType;
            // Without transport data every transport box is cleared, so no values from a
            // previously opened note remain.
            if (ttn.Transport != null)
            {
                tbTranCar.Text = ttn.Transport.TRAN_CAR;
                tbTranCustomer.Text = ttn.Transport.TRAN_CUSTOMER;
                tbTranDriver.Text = ttn.Transport.TRAN_DRIVER;
                tbTranForwarder.Text = ttn.Transport.TRAN_FORWARDER;
                tbTranLoadPoint.Text = ttn.Transport.TRAN_LOADPOINT;
                tbTranRedirect.Text = ttn.Transport.TRAN_REDIRECT;
                tbTranTrailer.Text = ttn.Transport.TRAN_TRAILER;
                tbTranType.Text = ttn.Transport.TRAN_TYPE;
                tbTranUnloadPoint.Text = ttn.Transport.TRAN_UNLOADPOINT;
                tbTranCompany.Text = ttn.Transport.TRAN_COMPANY;
            }
            else
            {
                tbTranCar.Text = string.Empty;
                tbTranCustomer.Text = string.Empty;
                tbTranDriver.Text = string.Empty;
                tbTranForwarder.Text = string.Empty;
                tbTranLoadPoint.Text = string.Empty;
                tbTranRedirect.Text = string.Empty;
                tbTranTrailer.Text = string.Empty;
                tbTranType.Text = string.Empty;
                tbTranUnloadPoint.Text = string.Empty;
                tbTranCompany.Text = string.Empty;
            }

            // Outgoing notes get the reject and act buttons hidden here, which also covers the
            // call from btnNew.
            if (currentTtn.Type == 1)
            {
                btnRejectTtn.Visible = false;
                btnSendAct1.Visible = false;
            }
            isModify = false;
        }

        /// <summary>
        /// Returns to the list only when CheckModify returns true. The list is reloaded with
        /// notUpdateTiket set just for the FillTableTtn call, and SelectRowInTable runs afterwards.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (CheckModify())
            {
                miMarkScan.Enabled = false;
                isCellEdit = false;
                tabControlMain.SelectTab(0);
                notUpdateTiket = true;
                FillTableTtn();
                notUpdateTiket = false;
                SelectRowInTable();
            }
        }

        /// <summary>
        /// Shows the generic save error when SaveTtn reports failure. Success shows nothing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!SaveTtn())
            {
                Messages.Error(this, Properties.Resources.ErrorSaveDoc);
            }
        }
        
        /// <summary>
        /// Creates and saves a new outgoing note, then opens it. With LinkToExtTtn set, the note is
        /// built from an external document picked by date; otherwise it comes from the DNewTTN
        /// dialog. Cancelling any dialog returns without creating anything.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            currentTtn.Type = 1;
            currentTtn.XsdVersion = Requisites.Utm.XsdVersion;
            isCellEdit = false;
            if (Requisites.Utm.LinkToExtTtn)
            {
                var dchoice = new DChoiseDate();
                if (dchoice.ShowDialog() != DialogResult.OK) return;

                var sql = DbFunc.GetExtSQL(EnumExtQueryType.LinkTtnWo);
                var dicpar = new Dictionary<string, object> {{"ddate", dchoice.GetDate()}};
                var dTtn = new DExtTable();
                dTtn.UpdateTable(sql, dicpar);
                if (dTtn.ShowDialog() == DialogResult.OK)
                {
                    // Columns 0, 2, 3 and 7 of the chosen row give the external number, INN, KPP
                    // and document type.
                    var numTtn = dTtn.GetValue(0)+string.Empty;
                    var inn = dTtn.GetValue(2)+string.Empty;
                    var kpp = dTtn.GetValue(3)+string.Empty;
                    var docType = dTtn.GetValue(7) + string.Empty;

                    object clientRegId;
                    // For "IW" documents the INN column is used directly as the registry id. Other
                    // types look the client up by INN, adding the KPP condition only when one is
                    // given.
                    if (docType.Equals("IW"))
                    {
                        clientRegId = inn;
                    }
                    else
                    {
                        var getClient = "select ClientRegId from Clients where INN=@inn";
                        var clientPars = new List<SqlParameter> {new SqlParameter("@inn", inn)};
                        if (!string.IsNullOrEmpty(kpp))
                        {
                            getClient += " and kpp=@kpp";
                            clientPars.Add(new SqlParameter("@kpp", kpp));
                        }

                        clientRegId = DbFunc.GetObject(getClient, clientPars.ToArray());
                    }

                    // A client that cannot be found is logged and reported, and no note is
                    // created.
                    var orgConsignee = DbFunc.GetClientShort(clientRegId + string.Empty);
                    if (orgConsignee == null)
                    {
                        Log.Add("Ошибка получения получателя ИНН/КПП" + inn + "/" + kpp);
                        Messages.Warning(this, "Ошибка получения получателя ИНН/КПП " + inn + "/" + kpp);
                        return;
                    }

                    // The shipper is the own registry id and the consignee is the client found
                    // above. The chosen date fills both date fields.
                    var ttn = new WayBillTypeHeader
                    {
                        Consignee = new OrgInfo {ClientRegId = orgConsignee.ClientRegId},
                        Shipper = new OrgInfo {ClientRegId = Requisites.FsrarId},
                        Date = dchoice.GetDate(),
                        ShippingDate = dchoice.GetDate()
                    };
                    // An empty type is stored as "WO". Only "IW" makes a return note; all other
                    // types make an invoice.
                    if (string.IsNullOrEmpty(docType)) docType = "WO";
                    if (docType.Equals("IW"))
                    {
                        ttn.Type = WbType.WBReturnFromMe;
                    }
                    else
                    {
                        ttn.Type = WbType.WBInvoiceFromMe;
                    }
                    ttn.UnitType = WbUnitType2.Decalitre;
                    ttn.NUMBER = numTtn;

                    // On success result.Obj holds the new id. Failure maps to -1 and stops with
                    // the returned message.
                    var result = DbFunc.SaveWayBill(new WayBillType {Header = ttn}, string.Empty, Requisites.UtmId, 1);
                    if (result.Result)
                    {
                        currentTtn.Id = (int) result.Obj;
                    }
                    else
                    {
                        currentTtn.Id = -1;
                    }

                    if (currentTtn.Id == -1)
                    {
                        Messages.Error(this, Properties.Resources.ErrorSaveDoc +result.Mess );
                        return;
                    }

                    currentTtn.SmDocType = docType;

                    // The link number and type are written by a separate update. A -2 result is
                    // reported, but the flow continues.
                    sql = "update WayBill set ExtTtn=@num, ExtTtnType=@type where id=" + currentTtn.Id;
                    var par = new[]
                    {
                        new SqlParameter(@"@num", numTtn),
                        new SqlParameter(@"@type", docType)
                    };
                    if (DbFunc.ExecuteNonQuery(sql, par) == -2)
                    {
                        Messages.Error(this, Properties.Resources.ErrorRunScript);
                    }

                    tbExtTtnNumber.Text = numTtn;
                    splitContainerExtTTN.Panel2.Visible = true;
                    if (Properties.Settings.Default.SplitterWayBill != 0)
                        splitContainerExtTTN.SplitterDistance = Properties.Settings.Default.SplitterWayBillExtTtn;
                    else splitContainerExtTTN.SplitterDistance = 500;

                    // FillTotalTTNSpec runs last because it reads the specification grid filled
                    // just before it.
                    ImportToTtnFromWo(numTtn, docType);
                    FillTableTtnSpec(currentTtn.Id);
                    FillTableExtTtnSpec();
                    FillTotalTTNSpec();
                    btnSpecAdd.Visible = false;
                    btnSpecDel.Visible = false;
                }
                else return;
            }
            else
            {
                var dnewTtn = new DNewTTN();

                if (dnewTtn.ShowDialog() == DialogResult.OK)
                {
                    var header = dnewTtn.GetHeader();
                    // A dialog that returns OK but gives no header is reported, and nothing is
                    // saved.
                    if (header == null)
                    {
                        Messages.Error(this, "Ошибка заполнения отправителя и получателя");
                        return;
                    }

                    var ttn = new WayBillType
                    {
                        Header = header
                    };


                    var result = DbFunc.SaveWayBill(ttn, string.Empty, Requisites.UtmId, 1);
                    if (result.Result)
                    {
                        currentTtn.Id = (int) result.Obj;
                    }
                    else
                    {
                        currentTtn.Id = -1;
                    }

                    if (currentTtn.Id == -1)
                    {
                        Messages.Error(this, Properties.Resources.ErrorSaveDoc + result.Mess);
                        return;
                    }
                }
                else return;

                // A manual note has no external link, so the external pane is closed and the
                // header opened for editing.
                splitContainerExtTTN.Panel2.Visible = false;
                splitContainerExtTTN.SplitterDistance = splitContainerExtTTN.Width;
                SetEditableDocSpec(true);
            }

            // Both paths continue here with the new note's id in currentTtn.
            richtbShipper.Text = string.Empty;
            richtbConsignee.Text = string.Empty;
            richTbProduct.Text = string.Empty;

            btnSendAct1.Enabled = false;
            btnRejectTtn.Visible = false;
            btnLinkExtTtn.Visible = false;
            // As in btnOpen, version 3 and above get the marks pane, here with an emptied marks
            // grid.
            if (currentTtn.XsdVersion >= 3)
            {
                splitContainerSpec.Panel2.Visible = true;
                if (Properties.Settings.Default.SplitterWayBill != 0)
                    splitContainerSpec.SplitterDistance = Properties.Settings.Default.SplitterWayBill;
                else splitContainerSpec.SplitterDistance = splitContainerSpec.Height - 150;
                tableMarks.Rows.Clear();
            }
            else
            {
                splitContainerSpec.Panel2.Visible = false;
                splitContainerSpec.SplitterDistance = splitContainerSpec.Height;
            }
            panelWIMark.Visible = false;
            // FillDocHeader reloads the saved header into the controls. The ownership box then
            // follows the type and is checked only for index 2.
            FillDocHeader();
            tabControlMain.SelectTab(1);
            cbOwnership.Checked = cbType.SelectedIndex == 2;
            cbOwnership.Enabled = true;
            isModify = false;
            btnSave.Enabled = true;
            tabControl1_SelectedIndexChanged(sender, e);
        }
    }
}
