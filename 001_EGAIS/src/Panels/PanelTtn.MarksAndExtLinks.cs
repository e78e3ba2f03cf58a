/*
 * Lets the user remove or add marks on the open waybill, reject it, send its reply act, and link
 * its positions to a document from the accounting system. Marks are rows in WayBillMark keyed by
 * document id (BaseId) and position (PosId). After a mark is unscanned or deleted,
 * UpdateTtnSpecRow recounts the scanned marks into DocSpec and reloads that grid row. A link is
 * stored on both grids: the external item id goes into the spec row, and the spec Identity goes
 * into column 1 of tableExtTtn. CheckExtTtnSpec paints mismatched external cells red, and
 * btnSendAct1_Click refuses to send while any linked row is red or unlinked. Most handlers share
 * currentTtn and isModify and call CheckStatusDoc first.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using libMain;

using talveRia.Utils;
using talveRia.Panel;
using talveRia.MoreClass;
using libMain.Database;



using EGAIS.Dialog;
using EGAIS.Properties;

namespace EGAIS.Panels
{
    public partial class PanelTtn : MainPanelClass
    {
        #region Внутренние события

        /// <summary>
        /// устанавливает фактические количествы пустыми
        /// </summary>
        /// <param name="isReject">false - товары ЕГАИС пиво входящие в список Utm.ProductVCodeBeer не изменяем</param>
        void EmptyFact(bool isReject)
        {            
            // Goes through every spec row. When isReject is true, every row is zeroed, beer
            // included. When it is false, rows whose product code is in ProductVCodeBeer.Codes
            // keep their fact quantity.
            foreach (DataGridViewRow row in tableTTNSpec.Rows)
            {
                // Adding string.Empty turns a null cell into "", so Contains is never passed null.
                if (!isReject && ProductVCodeBeer.Codes.Contains(row.Cells[ColTtnSpecProductVCode.Index].Value?.ToString() + string.Empty)) continue;

                row.Cells[ColTtnSpecQuantityFact.Index].Value = 0;
                // Orange-red is the same colour UpdateTtnSpecRow uses when the fact quantity
                // differs from the document quantity.
                row.Cells[ColTtnSpecQuantityFact.Index].Style.BackColor = System.Drawing.Color.OrangeRed;
            }       
        }

        /// <summary>
        /// удаление выбранных марк
        /// </summary>
        void btnDelMark_Click(object sender, EventArgs e)
        {
            // Needs a current spec row and a document status that CheckStatusDoc accepts;
            // otherwise the handler does nothing.
            if (tableTTNSpec.CurrentRow == null || !CheckStatusDoc()) return;

            // If not every mark row is selected, the user scans codes in a dialog. If all rows are
            // selected, they are deleted in bulk. An empty marks grid (0 selected of 0 rows) takes
            // the bulk branch, which asks the question and then changes nothing.
            if (tableMarks.SelectedRows.Count != tableMarks.RowCount)
            {
                string appendCaption = " для удаления";

                DNewMark dlg = new DNewMark(true, true, appendCaption);

                bool next = true;
                // Repeats while the dialog's "do not close" box stays checked. The box is read
                // after each OK, so unchecking it ends the loop once the current code has been
                // handled.
                while (next && dlg.ShowDialog() == DialogResult.OK)
                {
                    // The status is checked again for every scanned code, not just once before the
                    // dialog opens.
                    if (!CheckStatusDoc()) return;

                    next = dlg.GetNoCloseChecked();

                    var code = dlg.GetMarkCode();

                    // For document type 0, a code that fails CheckMarkCode after upper-casing is
                    // treated as a box number rather than a mark code.
                    if (currentTtn.Type == 0 && !UtilsMore.CheckMarkCode(code.ToUpper()))
                    {
                        // The document id is concatenated into the SQL, while the scanned code
                        // goes in as a parameter. The result is a position id of some mark
                        // carrying that box number, or null if there is none.
                        var posid = DbFunc.GetObject("select posid from WayBillMark where BaseId=" + currentTtn.Id + " and BoxNumber=@code", new[] { new SqlParameter("@code", code) });
                        if (posid != null)
                        {
					        var idxRow = tableTTNSpec.IndexOf(ColTtnSpecId.Index, posid.ToString());
                            var idxRowMark = -1;

                            if (idxRow != -1)
                            {
                                // Moving the current cell and calling the selection handler
                                // directly lets tableMarks be searched only after the handler has
                                // run for the new row.
                                tableTTNSpec.CurrentCell = tableTTNSpec.Rows[idxRow].Cells[ColTtnSpecId.Index];
                                tableTTNSpec_SelectionChanged(null, null);

                                idxRowMark = tableMarks.IndexOf(colMarkBoxNumber.Index, code);

                                if (idxRowMark != -1) tableMarks.CurrentCell = tableMarks.Rows[idxRowMark].Cells[colMarkCode.Index];
                            }

                            // Unscans every mark in the box for this document. No mark rows are
                            // deleted, and a return value of -2 is treated as a failed script.
                            if (DbFunc.ExecuteNonQuery("update WayBillMark set IsScanned=0 where BoxNumber=@code and BaseId=" + currentTtn.Id, new[] { new SqlParameter("@code", code) }) == -2)
                            {
                                Messages.Error(this, Resources.ErrorRunScript);
                                return;
                            }                            

                            // The spec row is recounted and the selection handler runs again. The
                            // mark row found earlier is then reselected by its saved index.
                            if (idxRow != -1)
                            {
                                UpdateTtnSpecRow(idxRow);
                                tableTTNSpec_SelectionChanged(null, null);

                                if (idxRowMark != -1) tableMarks.CurrentCell = tableMarks.Rows[idxRowMark].Cells[colMarkCode.Index];
                            }
                        }
                        else
                        {
                            Messages.Warning(this, "Номер коробки не найден в документе");
                        }

                        dlg.ClearCode();

                        // The box path always ends here, so a type 0 code that is not a mark code
                        // never reaches the mark lookup below.
                        continue;
                    }

                    // MarkContains returns "" when the mark is not in this document, which skips
                    // to the warning.
                    var markPosId = MarkContains(code);
                    if (!markPosId.IsNullOrEmpty())
                    {
                        var idxRow = tableTTNSpec.IndexOf(ColTtnSpecId.Index, markPosId);
                        if (idxRow != -1)
                        {
                            tableTTNSpec.CurrentCell = tableTTNSpec.Rows[idxRow].Cells[ColTtnSpecId.Index];
                            tableTTNSpec_SelectionChanged(null, null);

                            var idxRowMark = tableMarks.IndexOf(colMarkCode.Index, code);
                            if (idxRowMark != -1)
                            {
                                tableMarks.CurrentCell = tableMarks.Rows[idxRowMark].Cells[colMarkCode.Index];

                                var rowMark = tableMarks.Rows[idxRowMark];
                                // A mark that came with the waybill (IsTtn true) is only set back
                                // to unscanned. A mark added locally is deleted from the database
                                // and removed from the grid.
                                if (rowMark.Cells[colMarkIsTtn.Index].Value.Equals(true))
                                {
                                    if (DbFunc.ExecuteNonQuery("update WayBillMark set IsScanned=0 where MarkCode=@code and BaseId=" + currentTtn.Id, new[] { new SqlParameter("@code", code) }) == -2)
                                    {
                                        Messages.Error(this, Resources.ErrorRunScript);
                                        return;
                                    }
                                    rowMark.Cells[colMarkScanned.Index].Value = false;
                                }
                                else
                                {
                                    if (DbFunc.ExecuteNonQuery("delete from WayBillMark where MarkCode=@code and BaseId=" + currentTtn.Id, new[] { new SqlParameter("@code", code) }) == -2)
                                    {
                                        Messages.Error(this, Resources.ErrorRunScript);
                                        return;
                                    }
                                    tableMarks.Rows.RemoveAt(rowMark.Index);
                                }

                                // Recount RealQuantity from the scanned marks and reload the spec
                                // row, so its fact quantity reflects the change just made.
                                UpdateTtnSpecRow(idxRow);

                                // For document type 1, a position whose fact quantity has dropped
                                // to zero is deleted from docspec and from the grid. The value is
                                // parsed with float.Parse in the current culture.
                                if (currentTtn.Type == 1 && float.Parse(tableTTNSpec.Rows[idxRow].Cells[ColTtnSpecQuantityFact.Index].Value.ToString()) == 0f)
                                {
                                    DbFunc.ExecuteNonQuery("delete from docspec where docid="
                                                                + currentTtn.Id + " and [Identity]=@identity",
                                                                new[] { new SqlParameter("@identity", tableTTNSpec.Rows[idxRow].Cells[ColTtnSpecId.Index].Value + string.Empty) });

                                    tableTTNSpec.Rows.RemoveAt(idxRow);
                                }

                                dlg.ClearCode();

                                continue;
                            }
                        }
                    }

                    // Reached when the mark is not in the database, or its spec row or mark row
                    // cannot be found in the grids.
                    Messages.Warning(this, "Марка не найдена в документе");

                    dlg.ClearCode();
                }
            }
            else
            {
                if (Messages.Question(this, "Удалить выделенные марки?") == DialogResult.Yes)
                {
                    bool modify = false;

                    foreach (DataGridViewRow row in tableMarks.SelectedRows)
                    {
                        // Marks from the waybill that are already unscanned need no change and do
                        // not set modify.
                        if (row.Cells[colMarkIsTtn.Index].Value.Equals(true) && row.Cells[colMarkScanned.Index].Value.Equals(false)) continue;

                        modify = true;

                        // The same split as in the dialog path applies: waybill marks are
                        // unscanned, local marks are deleted.
                        if (row.Cells[colMarkIsTtn.Index].Value.Equals(true))
                        {
                            if (DbFunc.ExecuteNonQuery("update WayBillMark set IsScanned=0 where MarkCode=@code and BaseId=" + currentTtn.Id, new[] { new SqlParameter("@code", row.Cells[colMarkCode.Index].Value?.ToString() + string.Empty) }) == -2)
                            {
                                Messages.Error(this, Resources.ErrorRunScript);
                                return;
                            }
                            row.Cells[colMarkScanned.Index].Value = false;
                        }
                        else
                        {                            
                            if (DbFunc.ExecuteNonQuery("delete from WayBillMark where MarkCode=@code and BaseId=" + currentTtn.Id, new[] { new SqlParameter("@code", row.Cells[colMarkCode.Index].Value?.ToString() + string.Empty) }) == -2)
                            {
                                Messages.Error(this, Resources.ErrorRunScript);
                                return;
                            }
                            tableMarks.Rows.RemoveAt(row.Index);
                        }
                    }

                    // Only the current spec row is recounted, and the type 1 zero-quantity removal
                    // below also applies only to that row.
                    if (modify)
                    {
                        UpdateTtnSpecRow(tableTTNSpec.CurrentRow.Index);

                        if (currentTtn.Type == 1 && float.Parse(tableTTNSpec.CurrentRow.Cells[ColTtnSpecQuantityFact.Index].Value.ToString()) == 0f)
                        {
                            DbFunc.ExecuteNonQuery("delete from docspec where docid="
                                                        + currentTtn.Id + " and [Identity]=@identity",
                                                        new[] { new SqlParameter("@identity", tableTTNSpec.CurrentRow.Cells[ColTtnSpecId.Index].Value + string.Empty) });

                            tableTTNSpec.Rows.RemoveAt(tableTTNSpec.CurrentRow.Index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// обновляет данные переданной строки табличной части
        /// </summary>
        void UpdateTtnSpecRow(int index)
        {
            // The Identity cell of the row is used as PosId in WayBillMark and as [Identity] in
            // DocSpec.
            var posId = tableTTNSpec.Rows[index].Cells[ColTtnSpecId.Index].Value + string.Empty;

            // RealQuantity becomes the count of scanned marks for the position. For example, 5
            // marks with 3 scanned gives RealQuantity 3.
            var dbeginitem = "update DocSpec set RealQuantity=(select COUNT(1) from WayBillMark where BaseId=" + currentTtn.Id + " and PosId=@posId and IsScanned=1) where DocId=" + currentTtn.Id + " and [Identity]=@posId";
            // If this update fails, the method returns before the grid row is reloaded, so the row
            // keeps its old values.
            if (DbFunc.ExecuteNonQuery(dbeginitem, new[] { new SqlParameter("@posId", posId) }) == -2)
            {
                Messages.Error(this, Resources.ErrorRunScript);
                return;
            }

            // For type 1 documents, the document quantity also follows the scan count, so Quantity
            // equals RealQuantity after each change.
            if (currentTtn.Type == 1)
            {
                var dbeginitem2 = "update DocSpec set Quantity=RealQuantity where DocId=" + currentTtn.Id + " and [Identity]=@posId";
                DbFunc.ExecuteNonQuery(dbeginitem2, new[] { new SqlParameter("@posId", posId) });
            }

            // Selects the full row for this document and Identity. It joins producer, importer and
            // Form1/FormAB data and the RestsTmp rest for the current UtmId, and its columns go to
            // UpdateTableRow in this order.
            var s2 = "SELECT sp.[Identity], sp.AlcCode, coalesce(ap.fullname, ap.shortname), sp.RealQuantity, sp.Quantity, sp.Price, coalesce(sp.Capacity, ap.Capacity), coalesce(sp.ProductVCode, ap.ProductVCode), coalesce(/*fab1.RealBottlingDate, fab.RealBottlingDate, */fab.BottlingDate, ibsp.BottlingDate), sp.PackId, sp.Party, sp.RegId, sp.BRegId, ibsp.InformBRegId, '', coalesce(cl.shortname, sp.Producer), sp.Producer, cl.Inn+'/'+cl.KPP, coalesce(coalesce(cl1.ShortName, ap.ClientRegIdImp), sp.ClientRegIdImp), coalesce(ap.ClientRegIdImp, sp.ClientRegIdImp), cl1.Inn+'/'+cl1.KPP, fab.Client, coalesce(clF1.ShortName, fab.Client), clF1.Inn+'/'+clF1.KPP, sp.RealQuantity*sp.Price, sp.article, '', '', '', sp.ExtTtnItem, f2.TTNNumber, clF1.Description, coalesce(ap.ExpireDay,180), coalesce(rs.Quantity,0)" +
" FROM waybill w inner join docspec sp on w.id=sp.Docid left join ap on sp.alccode=ap.alccode left join Clients cl1 on coalesce(ap.ClientRegIdImp, sp.ClientRegIdImp)=cl1.ClientRegId LEFT JOIN Clients cl ON sp.Producer =cl.ClientRegId LEFT JOIN TTNInformBReg AS ib ON ib.BaseId=w.id LEFT JOIN TTNInformBRegContent AS ibsp ON ibsp.[Identity] = sp.[Identity] AND ibsp.BaseId = ib.Id left join Form1 fab on sp.RegId=fab.InformRegId left join RestsTmp rs ON rs.AlcCode=sp.AlcCode and rs.F2RegId=sp.BRegId and rs.UtmId=" + Requisites.UtmId + " left join Clients clF1 on fab.Client=clF1.ClientRegId left join FormAB f2 on sp.BRegId=f2.InformRegId where w.id =" + currentTtn.Id + " and sp.[identity]=@posId";
            DbFunc.UpdateTableRow(tableTTNSpec.Rows[index], s2, new[] { new SqlParameter("@posId", posId) });

            // Compares the reloaded boxed values. Equal quantities clear the highlight, and any
            // difference paints the fact cell orange-red.
            if (tableTTNSpec.Rows[index].Cells[ColTtnSpecQuantity.Index].Value.Equals(tableTTNSpec.Rows[index].Cells[ColTtnSpecQuantityFact.Index].Value))
            {
                tableTTNSpec.Rows[index].Cells[ColTtnSpecQuantityFact.Index].Style.BackColor = System.Drawing.Color.Empty;
            }
            else
            {
                tableTTNSpec.Rows[index].Cells[ColTtnSpecQuantityFact.Index].Style.BackColor = System.Drawing.Color.OrangeRed;
            }
        }

        /// <summary>
        /// отображает диалог добавления марки
        /// </summary>
        void btnAddMark_Click(object sender, EventArgs e)
        {
            // Unlike the delete dialog, this one gets no caption suffix.
            DNewMark dlg = new DNewMark(true, true, null);

            bool next = true;
            while (next && dlg.ShowDialog() == DialogResult.OK)
            {
                if (!CheckStatusDoc()) return;

                next = dlg.GetNoCloseChecked();
                var code = dlg.GetMarkCode();

                // AddMark returns error text. An empty result means the code was accepted.
                var error = AddMark(code);

                // Every linked row is rechecked after each code, so external-document colours
                // follow any changed fact quantities.
                CheckExtTtnSpecAll();

                if (!error.IsNullOrEmpty()) Messages.Warning(this, error);

                dlg.ClearCode();
            }
        }

        /// <summary>
        /// содержится ли марка в ттн и возвращает Id позиции
        /// </summary>
        /// <param name="code">код марки</param>
        string MarkContains(string code)
        {
            // The mark code is a parameter and the document id is concatenated. A null code is
            // sent as "".
            var o = DbFunc.GetObject("select posid from WayBillMark where BaseId=" + currentTtn.Id + " and MarkCode=@code", new[] { new SqlParameter("@code", code + string.Empty) });
            // Returns the position Identity as a string, or "" when no mark matches.
            return o?.ToString() + string.Empty;
        }

        /// <summary>
        /// отклонение выбранной ТТН
        /// </summary>
        private void btnRejectTtn_Click(object sender, EventArgs e)
        {
            // Only an explicit No cancels; any other answer continues with the rejection.
            if (Messages.Question(this, "Отклонить ТТН?") == DialogResult.No) return;

            // The link to the accounting-system document is removed before the quantities are
            // zeroed.
            btnDelExtTtn_Click(null, null);

            // Passing true zeroes every position, including beer, and marks them orange-red.
            EmptyFact(true);

            // Unscans every mark of the document in one statement. If it fails, the method returns
            // without saving.
            if (DbFunc.ExecuteNonQuery("update WayBillMark set IsScanned=0 where BaseId=" + currentTtn.Id) == -2)
            {
                Messages.Error(this, Resources.ErrorRunScript);
                return;
            }

            // The zeroed quantities are saved first and then sent as the act.
            if (SaveTtn())
            {
                // If sending fails, each fact quantity is set back to the document quantity and
                // saved again. The marks unscanned above stay unscanned.
                if (!SendTtnAct())
                {
                    foreach (DataGridViewRow row in tableTTNSpec.Rows)
                    {
                        row.Cells[ColTtnSpecQuantityFact.Index].Value = row.Cells[ColTtnSpecQuantity.Index].Value;
                        row.Cells[ColTtnSpecQuantityFact.Index].Style.BackColor = System.Drawing.Color.Empty;
                    }
                    SaveTtn();
                    return;
                }

                tabControlMain.SelectTab(0);

                // The sent document counts as unmodified once the view returns to the first tab.
                isModify = false;
            }
        }

        /// <summary>
        /// проверка возможности изменения ячейки
        /// </summary>
        private void tableTTNSpec_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A negative row index (the header) or a locked document status cancels the edit.
            if (e.RowIndex < 0 || !CheckStatusDoc())
            {
                e.Cancel = true;
                return;
            }
            // While an accounting-system document is linked, only the ARegId and BRegId columns
            // can be edited.
            if (!string.IsNullOrEmpty(tbExtTtnNumber.Text) && e.ColumnIndex != ColTtnSpecARegId.Index && e.ColumnIndex != ColTtnSpecBRegId.Index)
            {
                e.Cancel = true;
                return;
            }
            // A type 1 document that has marks allows editing only the price and party columns.
            if (currentTtn.Type == 1 && tableMarks.RowCount > 0 && e.ColumnIndex != ColTtnSpecPrice.Index && e.ColumnIndex != ColTtnSpecParty.Index)
            {
                e.Cancel = true;
                return;
            }

            // When the mark panel is shown, or any mark row has IsTtn matching "true", only rows
            // whose product code is in ProductVCodeBeer.Codes stay editable.
            if (panelWIMark.Visible || tableMarks.IndexOf(colMarkIsTtn.Index, "true") != -1)
            {
                if (!ProductVCodeBeer.Codes.Contains(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecProductVCode.Index].Value?.ToString() + string.Empty))
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Set only after every check has passed, so the flag is never raised for a cancelled
            // edit.
            isCellEdit = true;
        }

        /// <summary>
        /// редактируется номер документа
        /// </summary>
        private void tbNumber_TextChanged(object sender, EventArgs e)
        {
            // A change to any header field only sets isModify; nothing is saved here.
            isModify = true;
        }

        /// <summary>
        /// редактируется дата акта
        /// </summary>
        private void dateTimeAct_ValueChanged(object sender, EventArgs e)
        {
            // Sets the same isModify flag as the other header fields.
            isModify = true;
        }

        /// <summary>
        /// редактируется дата отгрузки
        /// </summary>
        private void dateTimeShipping_ValueChanged(object sender, EventArgs e)
        {
            // Sets the same isModify flag as the other header fields.
            isModify = true;
        }

        /// <summary>
        /// изменяем тип операции квитирования ТТН
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the same isModify flag as the other header fields.
            isModify = true;
        }

        /// <summary>
        /// изменяем тип единиц
        /// </summary>
        private void cbUnitType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the same isModify flag as the other header fields.
            isModify = true;
        }

        /// <summary>
        /// отправка акта ответа квитанции
        /// </summary>
        private void btnSendAct1_Click(object sender, EventArgs e)
        {
            // When the UTM setting LinkToExtTtn is on, an accounting-system document must be
            // linked before sending.
            if (Requisites.Utm.LinkToExtTtn && string.IsNullOrEmpty(tbExtTtnNumber.Text))
            {
                Messages.Warning(this, "Установите связь с ТТН учётной системы");
                return;
            }

            if (!CheckStatusDoc()) return;

            // The document is saved before the link checks, so those checks read the saved docspec
            // rows.
            if (SaveTtn())
            {
                if (!string.IsNullOrEmpty(tbExtTtnNumber.Text))
                {
                    // Any docspec row of this document without ExtTtnItem blocks sending.
                    if (DbFunc.GetObject("select 1 from docspec where docid=" + currentTtn.Id + " and ExtTtnItem is null") != null)
                    {
                        Messages.Warning(this, "Не все позиции ТТН ЕГАИС связаны с артикулами");
                        return;
                    }

                    foreach (DataGridViewRow row in tableExtTtn.Rows)
                    {
                        // Column 1 of tableExtTtn holds the linked spec Identity; an empty value
                        // means the external row is unlinked.
                        if ((row.Cells[1].Value?.ToString() + string.Empty).IsNullOrEmpty())
                        {
                            Messages.Warning(this, "Не все позиции ТТН связаны с алкокодами");
                            return;
                        }

                        // Column 4 is painted red by CheckExtTtnSpec when the quantities differ.
                        if (row.Cells[4].Style.BackColor == System.Drawing.Color.Red)
                        {
                            Messages.Warning(this, "Количество ТТН ЕГАИС не совпадает с количеством связанной накладной");
                            tableExtTtn.CurrentCell = row.Cells[1];
                            return;
                        }

                        // A product code mismatch in column 7 blocks sending only when
                        // CheckProductVCodeExtTtn is on and the code is in the beer list.
                        if (Requisites.Utm.CheckProductVCodeExtTtn && ProductVCodeBeer.Codes.Contains(row.Cells[7].Value.ToString()) && row.Cells[7].Style.BackColor == Color.Red)
                        {
                            Messages.Warning(this, "Коды алкогольных продукций не совпадают");
                            tableExtTtn.CurrentCell = row.Cells[1];
                            return;
                        }
                    }
                }

                if (SendTtnAct())
                {
                    if (!string.IsNullOrEmpty(tbExtTtnNumber.Text))
                    {
                        // The alcohol-code-to-article links are stored only after a successful
                        // send with a linked document.
                        UpdateLinkAlcCodeArticle();
                    }

                    tabControlMain.SelectTab(0);

                    // notUpdateTiket is raised only while FillTableTtn runs and is lowered right
                    // after.
                    notUpdateTiket = true;
                    FillTableTtn();
                    notUpdateTiket = false;

                    SelectRowInTable();
                }
            }
        }

        /// <summary>
        /// разрывает связь открытого документа с документом учётной системы у выделенной позиции
        /// </summary>
        void btnExtUnlinkSpec_Click(object sender, EventArgs e)
        {
            // Does nothing when saving is disabled, when there is no current row, when the
            // document is type 1, or when the row has no linked external item.
            if (!btnSave.Enabled || tableTTNSpec.CurrentRow == null || currentTtn.Type == 1 || (tableTTNSpec.CurrentRow.Cells[colTtnSpecExtTtnItem.Index].Value?.ToString() + string.Empty).IsNullOrEmpty())
                return;

            // External rows are matched by their item id in column 0.
            var idxRow = tableExtTtn.IndexOf(0, tableTTNSpec.CurrentRow.Cells[colTtnSpecExtTtnItem.Index].Value.ToString());
            if (idxRow != -1)
            {
                // Clears the back link and all three mismatch colours on the external row.
                tableExtTtn.Rows[idxRow].DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                tableExtTtn.Rows[idxRow].Cells[1].Value = null;
                tableExtTtn.Rows[idxRow].Cells[4].Style.BackColor = System.Drawing.Color.Empty;
                tableExtTtn.Rows[idxRow].Cells[5].Style.BackColor = System.Drawing.Color.Empty;
                tableExtTtn.Rows[idxRow].Cells[7].Style.BackColor = System.Drawing.Color.Empty;
            }

            // The fact quantity goes back to the document quantity for beer codes, or when the
            // item id is boxed 0 and the mark-scan label is hidden.
            if (ProductVCodeBeer.Codes.Contains(tableTTNSpec.CurrentRow.Cells[ColTtnSpecProductVCode.Index].Value?.ToString() + string.Empty) ||
                (tableTTNSpec.CurrentRow.Cells[colTtnSpecExtTtnItem.Index].Value.Equals(0) && !labelMarkScan.Visible))
            {
                tableTTNSpec.CurrentRow.Cells[ColTtnSpecQuantityFact.Index].Value = tableTTNSpec.CurrentRow.Cells[ColTtnSpecQuantity.Index].Value;
                tableTTNSpec.CurrentRow.Cells[ColTtnSpecQuantityFact.Index].Style.BackColor = System.Drawing.Color.Empty;
            }
            tableTTNSpec.CurrentRow.Cells[colTtnSpecExtTtnItem.Index].Value = null;
            tableTTNSpec.CurrentRow.Cells[ColTtnSpecArticle.Index].Value = null;
            // The unlinked row returns to the selected-row colour instead of the grey used for
            // linked rows.
            tableTTNSpec.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
        }

        /// <summary>
        /// устанавливает связь между выделенными позициями ТТН УС и документом УС
        /// </summary>
        void btnExtLinkSpec_Click(object sender, EventArgs e)
        {
            // Both rows must be unlinked, saving must be enabled, and the document must not be
            // type 1.
            if (!btnSave.Enabled || tableTTNSpec.CurrentRow == null || tableExtTtn.CurrentRow == null ||
                currentTtn.Type == 1 ||
                ((tableTTNSpec.CurrentRow.Cells[colTtnSpecExtTtnItem.Index].Value?.ToString() + string.Empty) != string.Empty) ||
                ((tableExtTtn.CurrentRow.Cells[1].Value?.ToString() + string.Empty) != string.Empty))
            {
                return;
            }

            decimal v1, v2;
            // The external quantity may not exceed the EGAIS quantity. For example, external 12
            // against EGAIS 10 is refused, while 8 against 10 is allowed. If either value does not
            // parse, the check is skipped.
            if (decimal.TryParse(tableExtTtn.CurrentRow.Cells[4].Value?.ToString() + string.Empty, out v1))
            {
                if (decimal.TryParse(tableTTNSpec.CurrentRow.Cells[ColTtnSpecQuantity.Index].Value?.ToString() + string.Empty, out v2))
                    if (v1 > v2)
                    {
                        Messages.Warning(this, "Количество в учётной системе превышает количество в ЕГАИС");
                        return;
                    }
            }

            // Capacities must be equal as decimals, so 0.5 and 0.50 match. Unparseable values skip
            // the check.
            if (decimal.TryParse(tableExtTtn.CurrentRow.Cells[6].Value?.ToString() + string.Empty, out v1))
            {
                if (decimal.TryParse(tableTTNSpec.CurrentRow.Cells[ColTtnSpecCapacity.Index].Value?.ToString() + string.Empty, out v2))
                    if (v1 != v2)
                    {
                        Messages.Warning(this, "Объём продукции должен быть одинаковым");
                        return;
                    }
            }

            // Writes the link both ways: the external item id and article go into the spec row,
            // and the spec Identity goes into external column 1.
            tableTTNSpec.CurrentRow.Cells[colTtnSpecExtTtnItem.Index].Value = tableExtTtn.CurrentRow.Cells[0].Value;
            tableTTNSpec.CurrentRow.Cells[ColTtnSpecArticle.Index].Value = tableExtTtn.CurrentRow.Cells[2].Value;
            tableExtTtn.CurrentRow.Cells[1].Value = tableTTNSpec.CurrentRow.Cells[ColTtnSpecId.Index].Value;

            tableExtTtn.CurrentRow.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            tableTTNSpec.CurrentRow.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;

            // The fact quantity is taken from the external quantity for beer codes, or whenever
            // marks are not being scanned.
            if (ProductVCodeBeer.Codes.Contains(tableTTNSpec.CurrentRow.Cells[ColTtnSpecProductVCode.Index].Value?.ToString() + string.Empty) ||
                !labelMarkScan.Visible)
            {
                tableTTNSpec.CurrentRow.Cells[ColTtnSpecQuantityFact.Index].Value = tableExtTtn.CurrentRow.Cells[4].Value;
            }

            CheckExtTtnSpec(tableTTNSpec.CurrentRow.Index, tableExtTtn.CurrentRow.Index);

            // Moves to the next external row so that consecutive rows can be linked one after
            // another.
            if (tableExtTtn.CurrentRow.Index < tableExtTtn.RowCount - 1)
                tableExtTtn.CurrentCell = tableExtTtn.Rows[tableExtTtn.CurrentRow.Index + 1].Cells[0];
        }

        /// <summary>
        /// делает проверку всей ТТН учётной системы
        /// </summary>
        void CheckExtTtnSpecAll()
        {
            // Without a linked document number there is nothing to check.
            if (string.IsNullOrEmpty(tbExtTtnNumber.Text)) return;

            foreach (DataGridViewRow r in tableTTNSpec.Rows)
            {
                if (!((r.Cells[colTtnSpecExtTtnItem.Index].Value?.ToString() + string.Empty) == string.Empty))
                {
                    // Each linked spec row is paired with its external row by item id. Rows whose
                    // external row is missing are skipped.
                    var index = tableExtTtn.IndexOf(0, r.Cells[colTtnSpecExtTtnItem.Index].Value.ToString());
                    if (index != -1) CheckExtTtnSpec(r.Index, index);
                }
            }            
        }

        /// <summary>
        /// проверка ТТН УС для совпадения количеств, цен и АП
        /// </summary>
        /// <param name="idxTtnSpec">индекс выбранной строки документа ЕГАИС</param>
        /// <param name="idxTtnExtSpec">индекс выбранной строки документа УС</param>
        void CheckExtTtnSpec(int idxTtnSpec, int idxTtnExtSpec)
        {
            decimal f1, f2;
            // The fact quantity must equal the external quantity (column 4) exactly. A value that
            // does not parse counts as a mismatch and turns the cell red.
            if (!decimal.TryParse(tableTTNSpec.Rows[idxTtnSpec].Cells[ColTtnSpecQuantityFact.Index].Value.ToString(), out f1) ||
                !decimal.TryParse(tableExtTtn.Rows[idxTtnExtSpec].Cells[4].Value.ToString(), out f2) || f1 != f2)
            {
                tableExtTtn.Rows[idxTtnExtSpec].Cells[4].Style.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                tableExtTtn.Rows[idxTtnExtSpec].Cells[4].Style.BackColor = System.Drawing.Color.Empty;
            }
            // Prices are compared after rounding to whole units with Math.Round's default
            // midpoint-to-even rule. For example, 99.6 and 100.4 both round to 100 and match,
            // while 10.5 rounds to 10 and 11.5 to 12.
            if (!decimal.TryParse(tableTTNSpec.Rows[idxTtnSpec].Cells[ColTtnSpecPrice.Index].Value.ToString(), out f1) ||
                !decimal.TryParse(tableExtTtn.Rows[idxTtnExtSpec].Cells[5].Value.ToString(), out f2) || Math.Round(f1) != Math.Round(f2))
            {
                tableExtTtn.Rows[idxTtnExtSpec].Cells[5].Style.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                tableExtTtn.Rows[idxTtnExtSpec].Cells[5].Style.BackColor = System.Drawing.Color.Empty;
            }

            // Product codes are compared as exact strings against external column 7.
            if (!tableTTNSpec.Rows[idxTtnSpec].Cells[ColTtnSpecProductVCode.Index].Value.ToString().Equals(tableExtTtn.Rows[idxTtnExtSpec].Cells[7].Value.ToString()))
            {
                tableExtTtn.Rows[idxTtnExtSpec].Cells[7].Style.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                tableExtTtn.Rows[idxTtnExtSpec].Cells[7].Style.BackColor = System.Drawing.Color.Empty;
            }
        }

        /// <summary>
        /// связывает запись табличной части документа с документом ЕГАИС по совпадению АП и ёмкости
        /// </summary>
        void LinkTtnEgaisToTtnExt()
        {            
            // For each external row, candidate spec positions are those whose AlcCode is linked in
            // ApLinks to the row's article.
            foreach (DataGridViewRow item in tableExtTtn.Rows)
            {
                string article = item.Cells[2].Value?.ToString()+string.Empty;
                decimal quantity;
                // If the quantity does not parse it stays 0, and the first query then looks for
                // positions with Quantity 0.
                decimal.TryParse(item.Cells[4].Value?.ToString() + string.Empty, out quantity);

                // The first attempt requires an equal quantity. If nothing is found, the query
                // below drops the quantity condition.
                var sq = "select s.[Identity], s.Quantity from ApLinks a, DocSpec s where s.AlcCode=a.AlcCode and s.DocId=" + currentTtn.Id + " and a.article=@artic and s.Quantity=@quan";
                SqlParameter[] p = { new SqlParameter("@quan", quantity), new SqlParameter("@artic", article), };

                object[][] o = DbFunc.GetObjects(sq, p);
                if (o == null || o.Length == 0)
                {
                    sq = "select s.[Identity], s.Quantity from ApLinks a, DocSpec s where s.AlcCode=a.AlcCode and s.DocId=" + currentTtn.Id + " and a.article=@artic";
                    o = DbFunc.GetObjects(sq, new[] { new SqlParameter("@artic", article) });
                }

                if (o != null && o.Length > 0)
                {
                    // With several candidates, the first one that is still unlinked and whose
                    // quantity is at least the external quantity (or does not parse) wins. For
                    // example, an external quantity of 6 against candidates 4 and 10 skips 4 and
                    // links 10.
                    if (o.Length > 1)
                    {
                        foreach (var sss in o)
                        {
                            var idxx = tableTTNSpec.IndexOf(ColTtnSpecId.Index, sss[0]?.ToString() + string.Empty);
                            if (idxx != -1)
                            {
                                if ((tableTTNSpec.Rows[idxx].Cells[colTtnSpecExtTtnItem.Index].Value?.ToString() + string.Empty) == string.Empty)
                                {
                                    decimal quan;
                                    if (!decimal.TryParse(sss[1]?.ToString() + string.Empty, out quan) || quantity <= quan)
                                    {
                                        tableTTNSpec.Rows[idxx].Cells[colTtnSpecExtTtnItem.Index].Value = item.Cells[0].Value;
                                        if (ProductVCodeBeer.Codes.Contains(tableTTNSpec.Rows[idxx].Cells[ColTtnSpecProductVCode.Index].Value?.ToString() + string.Empty) ||
                                            !labelMarkScan.Visible)
                                        {
                                            // The fact quantity is overwritten only for beer
                                            // codes, or when marks are not being scanned, the same
                                            // rule the manual link uses.
                                            tableTTNSpec.Rows[idxx].Cells[ColTtnSpecQuantityFact.Index].Value = quantity;
                                        }
                                        item.Cells[1].Value = tableTTNSpec.Rows[idxx].Cells[ColTtnSpecId.Index].Value;
                                        item.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                                        tableTTNSpec.Rows[idxx].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;

                                        CheckExtTtnSpec(idxx, item.Index);
                                        // Stops after one link, so each external row links to at
                                        // most one position.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single candidate is linked under the same unlinked and quantity
                        // conditions, without a loop.
                        var idxx = tableTTNSpec.IndexOf(ColTtnSpecId.Index, o[0][0]?.ToString() + string.Empty);
                        if (idxx != -1)
                        {
                            if ((tableTTNSpec.Rows[idxx].Cells[colTtnSpecExtTtnItem.Index].Value?.ToString() + string.Empty) == string.Empty)
                            {
                                decimal quan;
                                if (!decimal.TryParse(o[0][1]?.ToString() + string.Empty, out quan) || quantity <= quan)
                                {
                                    tableTTNSpec.Rows[idxx].Cells[colTtnSpecExtTtnItem.Index].Value = item.Cells[0].Value;
                                    if (ProductVCodeBeer.Codes.Contains(tableTTNSpec.Rows[idxx].Cells[ColTtnSpecProductVCode.Index].Value?.ToString() + string.Empty) ||
                                        !labelMarkScan.Visible)
                                    {
                                        tableTTNSpec.Rows[idxx].Cells[ColTtnSpecQuantityFact.Index].Value = quantity;
                                    }

                                    item.Cells[1].Value = tableTTNSpec.Rows[idxx].Cells[ColTtnSpecId.Index].Value;
                                    item.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                                    tableTTNSpec.Rows[idxx].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;

                                    CheckExtTtnSpec(idxx, item.Index);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
