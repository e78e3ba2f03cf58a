/*
 * Handles the waybill panel's grid and button events: printing and exporting the selected
 * document, filtering, searching the spec grid, choosing a consignee, and restyling or relabelling
 * rows as grids fill. Most of the work is in the spec grid's cell clicks. They link back-office
 * articles to an alcohol code, show a line's history, and let the user pick the registration-id
 * pair for an outgoing line. That pick comes from SQL built over WayBill, DocSpec, FormAB and
 * RestsTmp. The handlers read currentTtn, filter, isModify and Requisites, which the rest of the
 * partial class keeps, so a document must be loaded before the spec and mark handlers run.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EGAIS.Dialog;
using libMain;
using libMain.Database;
using libMain.WorkThreads;
using talveRia;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.Panel;
using talveRia.Utils;
using MoreClass = talveRia.MoreClass;

namespace EGAIS.Panels {
    public partial class PanelTtn : MainPanelClass {
        /// <summary>
        /// Loads the marks of one spec position of the current document into tableMarks. posId is
        /// passed as a parameter, with null sent as DBNull. The document id is concatenated into
        /// the text, so currentTtn must already be set.
        /// </summary>
        private void FillTableMarkCode(string posId) {
            string q1 = "select MarkCode, BoxNumber, IsScanned, IsTTN from WayBillMark where PosId=@posId and BaseId=" +
                        currentTtn.Id;
            DbFunc.GetTable(tableMarks, q1, new[] {new SqlParameter("@posId", (object) posId ?? DBNull.Value)});
        }

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in a SQL literal, and
        /// turns null into an empty string. For example, ab'c becomes ab''c.
        /// </summary>
        private static string EscapeSqlLiteral(string value) {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Prints the selected waybill through one of two report paths, chosen by comparing the
        /// first FSRAR id with a fixed value. Nothing happens without a current row.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e) {
            if (tableTTN.CurrentRow == null) return;
            // For any other id, an .rdlc preview is filled from a dataset. The date cells are cut
            // to their first ten characters, which keeps only the date part when the text starts
            // with a ten-character date.
            if (!"030000354656".Equals(QueryToUtmThread.GetFirstFsrarId())) {
                Dictionary<string, string> p = new Dictionary<string, string> {
                    {"docNumber",tableTTN.CurrentRow.Cells[colTtnNumber.Index].Value.ToString()}, 
                    {"DocDate",tableTTN.CurrentRow.Cells[colTtnDate.Index].Value.ToString().Substring(0,10)},
                    {"DocShipper",tableTTN.CurrentRow.Cells[colTtnShippingDate.Index].Value.ToString().Substring(0,10)},
                    {"Shipper",tableTTN.CurrentRow.Cells[colTtnShipper.Index].Value.ToString()}};

                libReport.ReportPreview report = new libReport.ReportPreview("TTN.rdlc");
                // The producer is taken from the importer id when one exists, otherwise from the
                // producer id, through coalesce on the client registration ids. The summ column is
                // quantity times price per line.
                string q =
                        "select w.[Identity] id, a.AlcCode, a.shortname, w.quantity, w.price, a.capacity, cl.shortname producer, cl.inn+'/'+cl.kpp innkpp, w.quantity*w.price summ from docspec w, ap a, clients cl where w.alccode=a.alccode and coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=cl.clientregid and w.docid=@docid";
                SqlParameter[] qp = {new SqlParameter("@docid", tableTTN.CurrentRow.Cells[colTtnId.Index].Value ?? DBNull.Value)};
                report.AddDataSet(DbFunc.GetDataSet(q, "table", qp), "table");
                report.SetParameters(p);
                report.Show(this);
                return;
            }

            // The .frx path runs only if the report files pass CheckFilesReport. It gets the
            // document id and the same header values as named parameters.
            if (!UtilsMore.CheckFilesReport() || tableTTN.CurrentRow == null) return;
            libReport.ReportFR report2 = new libReport.ReportFR("reports/TTN.frx", ConfigurationManager.ConnectionStrings["DbConnectionString"].ConnectionString, 0);
            report2.SetParameter("id", tableTTN.CurrentRow.Cells[colTtnId.Index].Value);
            report2.SetParameter("docNumber", tableTTN.CurrentRow.Cells[colTtnNumber.Index].Value.ToString());
            report2.SetParameter("docDate", tableTTN.CurrentRow.Cells[colTtnDate.Index].Value.ToString().Substring(0, 10));
            report2.SetParameter("docShipper", tableTTN.CurrentRow.Cells[colTtnShippingDate.Index].Value.ToString().Substring(0, 10));
            report2.SetParameter("shipper", tableTTN.CurrentRow.Cells[colTtnShipper.Index].Value.ToString());
            // Show returns a ResultFunc, and a failed run is reported to the user together with
            // its Mess text.
            MoreClass.ResultFunc rf = report2.Show();
            if (!rf.Result) Messages.Error(this, "Ошибка формирования отчёта\n" + rf.Mess);
        }

        /// <summary>
        /// Changing the document type reuses the status handler, so both combo boxes go through the
        /// same refresh.
        /// </summary>
        private void cbDocType_SelectedIndexChanged(object sender, EventArgs e) {
            cbStatusTTN_SelectedIndexChanged(sender, e);
        }

        private void btnExport_Click(object sender, EventArgs e) {
            if (tableTTN.CurrentRow == null) return;
            int docid = int.Parse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString());
            Cursor = Cursors.WaitCursor;
            try {
                using (SqlCommand cmd = DbFunc.GetDb().CreateCommand()) {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "xxp_export";
                    cmd.Parameters.AddWithValue("docid", docid);
                    cmd.Parameters.AddRange(new[] {
                        new SqlParameter {ParameterName = "@resultID", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output},
                        new SqlParameter {ParameterName = "@comment", SqlDbType = SqlDbType.NVarChar, Size = 2000, Direction = ParameterDirection.Output}
                    });
                    cmd.ExecuteNonQuery();
                    // The output value is cast straight to int. Any exception raised while running
                    // or reading lands in the catch below, which logs it and shows its message.
                    if ((int) cmd.Parameters["@resultID"].Value == 0) {
                        object t = cmd.Parameters["@comment"].Value;
                        if (t != null) {
                            Messages.Error(this, t.ToString());
                        } else {
                            Messages.Error(this, "Неизвестная ошибка экспорта документа");
                        }
                    } else {
                        object t = cmd.Parameters["@comment"].Value;
                        // On success, a DBNull comment has empty ToString text, so it falls
                        // through to the default "export finished" message as well.
                        if (t!=null && !string.IsNullOrEmpty(t.ToString())) Messages.Information(this, t.ToString());
                        else Messages.Information(this, "Экспорт завершён");
                    }
                    
                }
            }
            catch (Exception exp) {
                Log.Add(exp.Message, exp.StackTrace);
                Messages.Error(this,exp.Message);
            }
            // This sits after the try/catch, so the wait cursor is cleared after both success and
            // a caught exception.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The filter is replaced and the waybill grid refilled only when the dialog returns OK.
        /// The button colour is recomputed either way.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e) {
            if (dialogFilter.ShowDialog() == DialogResult.OK) {
                filter = dialogFilter.GetFilter();
                FillTableTtn();
            }
            SetStatusButtonFilter();
        }

        /// <summary>
        /// Colours the filter button when any key other than the two date bounds is active. For
        /// example, DateFrom, DateTo and one more key give 3 - 2 = 1 &gt; 0, so the button is
        /// coral. Only the two dates give 0 and the normal text colour.
        /// </summary>
        private void SetStatusButtonFilter() {
            int c = filter.Count(s => (s.Key == EnumFilter.ByDateFrom || s.Key == EnumFilter.ByDateTo));
            if (filter.Count - c > 0) {
                btnFilter.ForeColor = Color.Coral;
            } else {
                btnFilter.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Typing a printable character in the AlcCode or Name column of the spec grid opens
        /// FindSpec seeded with that character. defaultColumn is the position in columnsToSearch, 0
        /// for AlcCode and 1 for Name.
        /// </summary>
        private void tableTTNSpec_KeyPress(object sender, KeyPressEventArgs e) {
            int[] columnsToSearch = {ColTtnSpecAlcCode.Index, ColTtnSpecName.Index};
            // && binds tighter than ||, so this returns when there is no current cell, or when the
            // cell is in neither searchable column.
            if (tableTTNSpec.CurrentCell == null ||tableTTNSpec.CurrentCell.ColumnIndex != ColTtnSpecAlcCode.Index && tableTTNSpec.CurrentCell.ColumnIndex != ColTtnSpecName.Index) return;
            // Control characters such as Backspace or Enter do not start a search.
            if (char.IsControl(e.KeyChar)) return;
            int defaultColumn = 0;
            if (tableTTNSpec.CurrentCell.ColumnIndex == ColTtnSpecName.Index) defaultColumn = 1;
            Point mainFormLocation = MainForm.OnGetLocation();
            // The popup is placed relative to the main form, offset by the add/delete button panel
            // and a further 75 pixels down.
            FindSpec findSpec = new FindSpec(mainFormLocation.X + panelButtonsAddDel.Location.X, mainFormLocation.Y + panelButtonsAddDel.Location.Y + 75, e.KeyChar, tableTTNSpec, columnsToSearch, defaultColumn);
            findSpec.Show();
        }

        /// <summary>
        /// The consignee cannot be changed while the external TTN number box holds text. On OK the
        /// name goes to Text and the registration id to Tag, and isModify marks the document as
        /// changed.
        /// </summary>
        private void btnChoiseConsignee_Click(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(tbExtTtnNumber.Text)) return;
            DFindSupplierByAp client = new DFindSupplierByAp(null);
            if (client.ShowDialog() == DialogResult.OK) {
                MoreClass.IdName<string> result = client.GetClientRegId();
                tbConsignee.Text = result.Name;
                tbConsignee.Tag = result.Id;
                isModify = true;
            }
            client.Dispose();
        }

        /// <summary>
        /// The double-click shortcut obeys the button's Enabled state, so it cannot bypass a
        /// disabled chooser.
        /// </summary>
        private void tbConsignee_DoubleClick(object sender, EventArgs e) {
            if (!btnChoiseConsignee.Enabled) return;
            btnChoiseConsignee_Click(sender,e);
        }

        /// <summary>
        /// RowIndex -1 is the header row. Only the file-name column reacts, opening the path stored
        /// in the cell.
        /// </summary>
        private void tableTTN_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex == -1) return;
            if (e.ColumnIndex == colTtnFName.Index) {
                UtilsMore.OpenFile(tableTTN.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        /// <summary>
        /// The file-name column opens the file. The comment column shows the comment text in a DLog
        /// dialog.
        /// </summary>
        private void tableWayBillTikets_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex == -1) return;
            if (e.ColumnIndex == colTiketsFName.Index) {
                UtilsMore.OpenFile(tableWayBillTikets.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            } else if (e.ColumnIndex == colTiketsComment.Index) {
                new DLog(tableWayBillTikets.Rows[e.RowIndex].Cells[colTiketsComment.Index].Value.ToString()).ShowDialog();
            }
        }

        /// <summary>
        /// Header clicks and clicks outside the file-name column are ignored.
        /// </summary>
        private void tableWayBillActs_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex == -1 || e.ColumnIndex != colActsFname.Index) return;
            UtilsMore.OpenFile(tableWayBillActs.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()); 
        }

        /// <summary>
        /// Styles a newly added spec row. It turns the fact quantity red when it differs from the
        /// document quantity, greys lines that carry an external TTN item, and flags expired beer.
        /// </summary>
        private void tableTTNSpec_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            // Equals compares the boxed cell values, so the two cells must hold the same type as
            // well as the same number to count as equal.
            if (!tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecQuantity.Index].Value.Equals(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecQuantityFact.Index].Value)) tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecQuantityFact.Index].Style.BackColor = Color.OrangeRed;
            if (!string.IsNullOrEmpty(tableTTNSpec.Rows[e.RowIndex].Cells[colTtnSpecExtTtnItem.Index].Value?.ToString() + string.Empty)){
                tableTTNSpec.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGray;
            }
            // The expiry check runs only when the bottling-date option is on and the product code
            // is in the beer code list. The bottling-date cell turns red once bottling date plus
            // shelf-life days is before now. For example, with a shelf life of 180 days, the cell
            // goes red from day 181 after bottling.
            if (Requisites.Utm.isCheckBottlingDate && MoreClass.ProductVCodeBeer.Codes.Contains(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecProductVCode.Index].Value.ToString())) {
                DateTime t;
                if (DateTime.TryParse(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecBottlingDate.Index].Value?.ToString() + string.Empty, out t)) {
                    int shelfLife;
                    if (int.TryParse(tableTTNSpec.Rows[e.RowIndex].Cells[colTtnSpecAlcExpDay.Index].Value?.ToString() + string.Empty, out shelfLife) && t.AddDays(shelfLife) < DateTime.Now) {
                        tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecBottlingDate.Index].Style.BackColor = Color.OrangeRed;
                    }
                }
            }
        }

        /// <summary>
        /// Stops the grid from throwing when a cell value cannot be shown or parsed in its column.
        /// </summary>
        private void tableTTNSpec_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            e.ThrowException = false;
        }

        /// <summary>
        /// Dispatches clicks in the spec grid by column. Each branch returns, so at most one action
        /// runs per click.
        /// </summary>
        private void tableTTNSpec_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0) return;
            //Button in cell
            if (e.ColumnIndex == ColTtnSpecArticleBtn.Index) {
                // The article button looks up links for the line's alcohol code. On OK it writes
                // the chosen article into the grid cell only; nothing is saved here.
                DFindApLinks apLinks = new DFindApLinks(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecAlcCode.Index].Value.ToString());
                if (apLinks.ShowDialog() == DialogResult.OK) {
                    tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecArticle.Index].Value = apLinks.GetArticle();
                }
                apLinks.Dispose();
                return;
            }
            if (e.ColumnIndex == colTTNSpecHistoryF2.Index) {
                // Shows the history dialog for this document and the line's identity value.
                DTTNHistoryF2 dTTNHisotryF2 = new DTTNHistoryF2(currentTtn.Id,tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecId.Index].Value.ToString());
                dTTNHisotryF2.ShowDialog();
                dTTNHisotryF2.Dispose();
                return;
            }
            // Lets the user pick one or more back-office articles for the line's alcohol code.
            // Each pick is inserted into ApLinks and a log entry is added to the matching Ap
            // record. Capacity is sent as null when the cell does not parse as a float.
            if (e.ColumnIndex == colTtnSpecLinkArticle.Index) {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("capacity", float.TryParse(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecCapacity.Index].Value + string.Empty, out float productCapacity) ? (object)productCapacity : null);
                param.Add("alccode", tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecAlcCode.Index].Value.ToString());
                DExtTable dialog = new DExtTable();
                dialog.SetMultiSelect(true);
                dialog.UpdateTable(DbFunc.GetExtSQL(EnumExtQueryType.ArticleFromBackOffice), param);
                if (dialog.ShowDialog() == DialogResult.OK) {
                    string q = "insert into ApLinks([AlcCode],[Article],[GoodName],[Capacity],[AlcVolume],[ProductVCode],Country, ManufImpName, ManufImpINN, ManufImpKPP)values(@alccode, @article, @name, @capacity, @alcvolume, @productVCode,@Country, @ManufImpName, @ManufImpINN, @ManufImpKPP)";
                    int[] rows = dialog.GetSelectedRows();
                    bool isError = false;
                    foreach (int index in rows) {
                        decimal capacity, alcVolume;
                        // Columns 2 and 3 hold capacity and alcohol volume. The dot is swapped for
                        // a comma so they parse with a comma decimal separator, turning "0.5" into
                        // "0,5". A parse failure returns at once, and rows inserted earlier in the
                        // loop stay inserted.
                        if (!decimal.TryParse(dialog.GetValue(index, 2).Replace('.', ','), out capacity) ||
                            !decimal.TryParse(dialog.GetValue(index, 3).Replace('.', ','), out alcVolume)) {
                            Messages.Error(this, "Ошибка преобразования ёмкости или % содержания спирта");
                            return;
                        }
                        
                        SqlParameter[] p = {
                            new SqlParameter("@alccode", tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecAlcCode.Index].Value.ToString()),
                            new SqlParameter("@article", dialog.GetValue(index, 0)),
                            new SqlParameter("@name", dialog.GetValue(index, 1)),
                            new SqlParameter("@capacity", capacity),
                            new SqlParameter("@alcvolume", alcVolume),
                            new SqlParameter("@productVCode", dialog.GetValue(index, 4)),
                            new SqlParameter("@Country", (object) dialog.GetValue(index, 5)?? DBNull.Value),
                            new SqlParameter("@ManufImpName", (object) dialog.GetValue(index, 6)?? DBNull.Value),
                            new SqlParameter("@ManufImpINN", (object) dialog.GetValue(index, 7)?? DBNull.Value),
                            new SqlParameter("@ManufImpKPP", (object) dialog.GetValue(index, 8)?? DBNull.Value)
                        };
                        // A result of -2 marks a failed insert. The loop still goes on, and one
                        // error is shown after all rows.
                        if (DbFunc.ExecuteNonQuery(q, p)==-2) isError = true;
                        // The lookup uses its own query text, so q keeps the insert for every
                        // selected row.
                        string qId = "select id from Ap where AlcCode=@alccode";
                        // The log entry is written only when an Ap row with this alcohol code
                        // exists.
                        object r = DbFunc.GetObject(qId, new[] {new SqlParameter("@alccode", tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecAlcCode.Index].Value?.ToString() + string.Empty)});
                        if (r != null) {
                            DbFunc.AddToLogEvent(EnumTabType.Ap, int.Parse(r.ToString()), "+ Связанный артикул " + dialog.GetValue(index,0),this.ToString());
                        }
                    }
                    if (isError) {
                        Messages.Error(this, "Ошибка записи в БД");
                        return;
                    }
                }

                return;
            }
            // Choosing the registration-id pair works only for documents of Type 1 while Save is
            // enabled.
            if (e.ColumnIndex == colTtnSpecChoiseForm2.Index && currentTtn.Type == 1 && btnSave.Enabled) {
                // When the document has marks, the chooser is not shown. Instead, a line that has
                // a B reg id but no A reg id gets its A id from RestsTmp for the current UTM. The
                // value is written both to the grid and to DocSpec, and the branch returns whether
                // or not anything was found.
                if (currentTtn.Type == 1 && tableMarks.RowCount > 0) {
                    if (!String.IsNullOrEmpty(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecBRegId.Index].Value?.ToString()+String.Empty)) {
                        if (String.IsNullOrEmpty(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecARegId.Index].Value?.ToString()+String.Empty)) {
                            string q = "select rs.F1RegId from RestsTmp rs where rs.F2RegId=@bRegId and rs.utmid=" + Requisites.UtmId;
                            object a2RegId = DbFunc.GetObject(q, new[] {new SqlParameter("@bRegId", tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecBRegId.Index].Value?.ToString() + String.Empty)});
                            if (a2RegId != null) {
                                tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecARegId.Index].Value = a2RegId;
                                q = "update DocSpec set RegId=@regId where DocId="+currentTtn.Id.ToString()+" and [Identity]=@identity";
                                SqlParameter[] up = {
                                    new SqlParameter("@regId", a2RegId.ToString()),
                                    new SqlParameter("@identity", tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecId.Index].Value?.ToString() + String.Empty)
                                };
                                if (DbFunc.ExecuteNonQuery(q, up)==-2) Messages.Error(this,Properties.Resources.ErrorRunScript);
                            }
                        }
                    }
                    return;
                }
                // The union lists received waybills (DocType 0, Status 5) and FormAB records
                // reached through inventory acts, for this alcohol code. Column order matters:
                // GetValue reads 5 as price, 6 as the A reg id, 7 as the B reg id, 8 as the
                // bottling date and 10 as the rest. The rest by reg id subtracts quantities
                // already on outgoing documents with status 1, 3 or 5.
                string query =
                    "select w.Number НомерТТН, w.Date ДатаТТН, w.ShippingDate ДатаПоставки, coalesce(c.shortname, w.ClientRegIdSender) Отправитель, sp.RealQuantity Количество, sp.Price Цена, sp.RegId Справка1, ibsp.InformBRegId Справка2, coalesce(f1.RealBottlingDate, f1.BottlingDate) ДатаРозлива, sp.RealQuantity-coalesce(breg.quan, 0) Остаток_По_Справке, coalesce(rs.Quantity,0) Остаток ";
                // When cbType is at index 3, a net-rest column subtracts quantities on outgoing
                // documents with status 0. It and its join are added to both halves of the union,
                // so the two halves keep the same column count.
                if (cbType.SelectedIndex == 3) query += ", coalesce(rs.Quantity,0)-coalesce(dr.SentQt,0) Чистый_Остаток ";
                query +=
                    "from WayBill w left join Clients c ON w.ClientRegIdSender=c.ClientRegId INNER JOIN DocSpec sp ON w.Id=sp.DocId and w.DocType=0 and w.utmid=" +
                    Requisites.UtmId + " and w.Status=5 and sp.AlcCode='" +
                    EscapeSqlLiteral(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecAlcCode.Index].Value?.ToString()) +
                    "' LEFT JOIN TTNInformBReg AS ib ON ib.BaseId=w.id LEFT JOIN TTNInformBRegContent AS ibsp ON ibsp.[Identity] = sp.[Identity] AND ibsp.BaseId = ib.Id LEFT JOIN Form1 f1 ON sp.RegId=f1.InformRegId left join RestsTmp rs on sp.AlcCode=rs.AlcCode and rs.F2RegId=ibsp.InformBRegId and rs.UtmId=" + Requisites.UtmId + " left join (select sum(s.realquantity) quan, s.bregid from waybill w, docspec s where w.id=s.docid and w.doctype=1 and w.status in (1,3,5) and w.utmid=" + Requisites.UtmId + " group by s.bregid) breg ON breg.bregid=ibsp.InformBRegId ";
                if (cbType.SelectedIndex == 3) query += "left join (select RegId,BRegId, sum(realQuantity) SentQt from DocSpec ds inner join waybill w on w.id=ds.DocId where w.DocType=1 and w.Status=0 group by RegId,BRegId) dr on sp.RegId = dr.RegId and ibsp.InformBRegId = dr.BRegId ";
                query +=
                    "union select f2.TTNNumber НомерТТН, f2.TTNDate ДатаТТН, f2.ShippingDate ДатаПоставки, coalesce(cl.shortname, f2.ClientIdShipper) Отправитель, f2.quantity Количество, 0 Цена, asp.InformARegId Справка1, f2.InformRegId Справка2, coalesce(f2.realbottlingdate, f1.realbottlingdate, f1.BottlingDate) ДатаРозлива, f1.quantity - coalesce(breg.quan, 0) Остаток_По_Справке, coalesce(rs.Quantity, 0) Остаток ";
                if (cbType.SelectedIndex == 3) query += ", coalesce(rs.Quantity,0)-coalesce(dr.SentQt,0) Чистый_Остаток ";
                query += "from FormAB f2 inner join Clients cl on f2.ClientIdShipper = cl.ClientRegId inner join ActInventoryInformBRegSpec asp on asp.InformBBRegId = f2.InformRegId left join Form1 f1 on f1.InformRegId = asp.InformARegId left join RestsTmp rs on f2.AlcCode = rs.AlcCode and rs.F2RegId = f2.InformRegId and rs.UtmId=" + Requisites.UtmId + " left join(select sum(s.realquantity) quan, s.bregid from waybill w, docspec s where w.id=s.docid and w.doctype=1 and w.status in (1,3,5) and w.utmid=" + Requisites.UtmId + " group by s.bregid) breg ON breg.bregid = f2.InformRegId ";
                    if (cbType.SelectedIndex == 3) query += "left join (select RegId,BRegId, sum(realQuantity) SentQt from DocSpec ds inner join waybill w on w.id=ds.DocId where w.DocType=1 and w.Status=0 group by RegId,BRegId) dr on asp.InformARegId = dr.RegId and f2.InformRegId = dr.BRegId ";
                    query += "where f2.AlcCode = '" + EscapeSqlLiteral(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecAlcCode.Index].Value?.ToString()) + "' and f2.ClientIdConsignee = '" + Requisites.FsrarId + "' order by ДатаТТН desc";
                DUniversnalTable dFormAb = new DUniversnalTable(this,query, false);
                dFormAb.SetTitle("Выбор справки для " + tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecAlcCode.Index].Value?.ToString());
                // When the union returns no rows, a wider query starts from FormAB alone. It takes
                // spec quantity, price and reg id where a matching DocSpec line exists, and the
                // FormAB values otherwise.
                if (dFormAb.GetRowCount() == 0) {
                    query =
                        "select f2.TTNNumber НомерТТН, f2.TTNDate ДатаТТН, convert(nvarchar,f2.ShippingDate,104) ДатаПоставки, coalesce(cl.shortname, f2.ClientIdShipper) Отправитель, coalesce(sp.RealQuantity,f2.quantity) Количество, coalesce(sp.Price,0) Цена, coalesce(sp.RegId,asp.InformARegId) Справка1, f2.InformRegId Справка2, coalesce(f2.realbottlingdate, f1.realbottlingdate, f1.BottlingDate) ДатаРозлива, coalesce(sp.RealQuantity,f1.quantity)-coalesce(breg.quan, 0) Остаток_По_Справке, coalesce(rs.Quantity,0) Остаток ";
                    if (cbType.SelectedIndex == 3) query += ", coalesce(rs.Quantity,0)-coalesce(dr.SentQt,0) Чистый_Остаток ";
                    query +=
                        "from FormAB f2 left join Clients cl on f2.ClientIdShipper=cl.ClientRegId left join TTNInformBRegContent ibc on ibc.InformBRegId=f2.InformRegId left join TTNInformBReg ib on ib.Id=ibc.BaseId and ib.utmid=" +
                        Requisites.UtmId +
                        " left join DocSpec sp on sp.DocId=ib.BaseId and ibc.[Identity]=sp.[Identity] left join ActInventoryInformBRegSpec asp on asp.InformBBRegId=f2.InformRegId left join Form1 f1 on f1.InformRegId=sp.RegId or f1.InformRegId=asp.InformARegId left join RestsTmp rs on f2.AlcCode=rs.AlcCode and rs.F2RegId=f2.InformRegId and rs.UtmId=" + Requisites.UtmId  + " left join (select sum(s.realquantity) quan, s.bregid from waybill w, docspec s where w.id=s.docid and w.doctype=1 and w.status in (1,3,5) and w.utmid=" + Requisites.UtmId + " group by s.bregid) breg ON breg.bregid=f2.InformRegId ";
                    if (cbType.SelectedIndex == 3) query += "left join (select RegId,BRegId, sum(realQuantity) SentQt from DocSpec ds inner join waybill w on w.id=ds.DocId where w.DocType=1 and w.Status=0 group by RegId,BRegId) dr on sp.RegId = dr.RegId and f2.InformRegId = dr.BRegId ";
                    query += "where f2.AlcCode='" +
                             EscapeSqlLiteral(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecAlcCode.Index].Value?.ToString()) +
                             "' and f2.ClientIdConsignee='" + Requisites.FsrarId + "' order by f2.TTNDate desc";
                    dFormAb.UpdateTable(query);
                }
                // After OK the order of checks matters. A B reg id already used on another line
                // stops the choice, and a B reg id with rests in register 3 asks for marks to be
                // scanned. Only after both are passed are the cells filled.
                if (dFormAb.ShowDialog() == DialogResult.OK) {
                    //Проверяем чтобы справки не повторялись в БТН
                    int ind = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecBRegId.Index, dFormAb.GetValue(7));
                    // Finding the same B reg id on the current row is allowed, so a line can be
                    // re-chosen.
                    if (ind != -1 && tableTTNSpec.CurrentRow != null && tableTTNSpec.CurrentRow.Index != ind) {
                        Messages.Warning(this, "Выбранная справка имеется в документе");
                        return;
                    }

                    query = "select 1 from RestsReg3 where BRegId=@bRegId and utmid=" + Requisites.UtmId;
                    if (currentTtn.Type == 1 && DbFunc.GetObject(query, new[] {new SqlParameter("@bRegId", (object) dFormAb.GetValue(7) ?? DBNull.Value)}) != null) {
                        Messages.Information(this,
                            "Выбранная марка имеется на остатках регистра 3, отсканируйте возвращаемые марки");
                        return;
                    }
                    decimal price;
                    // The price is taken from the chosen row only when the current price is empty,
                    // does not parse, or is zero.
                    if (!decimal.TryParse(tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecPrice.Index].Value?.ToString() + String.Empty, out price) || price==decimal.Zero) tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecPrice.Index].Value = dFormAb.GetValue(5);
                    tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecARegId.Index].Value = dFormAb.GetValue(6);
                    tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecBRegId.Index].Value = dFormAb.GetValue(7);
                    tableTTNSpec.Rows[e.RowIndex].Cells[ColTtnSpecBottlingDate.Index].Value = dFormAb.GetValue(8);
                    tableTTNSpec.Rows[e.RowIndex].Cells[colTtnSpecRestQuan.Index].Value = dFormAb.GetValue(10);
                }
            }
        }

        private void tableRequestRepealWB_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            // Only the file-name column of a data row opens the stored file.
            if (e.RowIndex == -1 || e.ColumnIndex != colRepealWbFName.Index) return;
            UtilsMore.OpenFile(tableRequestRepealWB.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()); 
        }

        /// <summary>
        /// Replaces the raw values of an added row with text. A false type cell means a repeal
        /// request, whose status number or name is shown through the enum description. Any other
        /// type is a confirmation, where status "0" becomes a refusal and anything else an
        /// acceptance.
        /// </summary>
        private void tableRequestRepealWB_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            if (tableRequestRepealWB.Rows[e.RowIndex].Cells[colRepealWbType.Index].Value.Equals(false)) {
                EnumStatusDocument status;
                if (Enum.TryParse(tableRequestRepealWB.Rows[e.RowIndex].Cells[colRepealWbStatus.Index].Value.ToString(), out status))
                    tableRequestRepealWB.Rows[e.RowIndex].Cells[colRepealWbStatus.Index].Value = UtilEnums<EnumStatusDocument>.GetDescription(status.ToString());
                tableRequestRepealWB.Rows[e.RowIndex].Cells[colRepealWbType.Index].Value = "Запрос на отмену";
            } else {
                if (tableRequestRepealWB.Rows[e.RowIndex].Cells[colRepealWbStatus.Index].Value.ToString().Equals("0"))
                    tableRequestRepealWB.Rows[e.RowIndex].Cells[colRepealWbStatus.Index].Value = "Отказ";
                else
                    tableRequestRepealWB.Rows[e.RowIndex].Cells[colRepealWbStatus.Index].Value = "Приём";
                tableRequestRepealWB.Rows[e.RowIndex].Cells[colRepealWbType.Index].Value = "Подтверждение запроса";
            }
        }

        /// <summary>
        /// Flips the accepted flag of each added row: a stored false is shown as true. Any other
        /// value, including true, is shown as false.
        /// </summary>
        private void tableWayBillActs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            if (tableWayBillActs.Rows[e.RowIndex].Cells[colActsIsAccepted.Index].Value.Equals(false)) {
                tableWayBillActs.Rows[e.RowIndex].Cells[colActsIsAccepted.Index].Value = true;
            } else {
                tableWayBillActs.Rows[e.RowIndex].Cells[colActsIsAccepted.Index].Value = false;
            }
        }
    }
}
