/*
 * Adds excise marks to the positions of an act and removes them again. Marks come in as typed
 * codes or, for acts of Type 1, as box numbers. AddMark checks a code against the current act,
 * other acts and the stock registers, and works out its alcohol code. It then picks a matching
 * spec row or creates one through AddRowToSpecTable, inserts the MarkCode record, and has
 * UpdateSpecRow recount the position and reload its grid row. The methods share currentAct, the
 * current row of tableActSpec and tableMarks; after moving CurrentCell they call
 * tableActSpec_SelectionChanged so that tableMarks holds that position's marks before it is
 * searched.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using libMain;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;
using EGAIS.Dialog;
using EGAIS.Utils;
using EGAIS.Properties;
using libMain.QueriesToUtm;
using libReport;
using libMain.Database;

namespace EGAIS.Panels
{
    public partial class PanelActBalans : MainPanelClass
    {
        /// <summary>
        /// Accepts edits to quantity, price and ml cells only when they parse as a non-negative
        /// Single; other columns are not checked. A rejected value cancels the edit and keeps the
        /// cell in edit mode.
        /// </summary>
        private void tableActSpec_CellValidating(Object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!new Int32[] { this.colActSpecQuantity.Index, this.colActSpecPrice.Index, this.colActSpecQuantityMl.Index }.Contains(e.ColumnIndex))
                return;
            Single v;
            if (!Single.TryParse(e.FormattedValue.ToString(), out v) || v < 0)
            {
                e.Cancel = true;
                Messages.Error(this, EGAIS.Properties.Resources.NoCorrectEnter);
            }
            // On the second tab, for a Type 1 act still in status 0, the entered quantity is
            // compared with the row's Good value (remaining stock). This only warns and does not
            // cancel: with stock 5, entering 7 shows the warning and keeps 7.
            if (e.ColumnIndex == this.colActSpecQuantity.Index && this.tabControlMain.SelectedIndex == 1 && this.currentAct.Type == 1 &&
                this.currentAct.Status == 0)
            {
                Single o;
                if (Single.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecGood.Index].Value.ToString(), out o))
                    if (v > o)
                        Messages.Warning(this, "Введённое количество больше остатка");
            }

            // The ml column must also be a whole number, so "2.5" passes the Single check above
            // but is rejected here.
            if (e.ColumnIndex == this.colActSpecQuantityMl.Index)
            {
                Int32 v2;
                if (!Int32.TryParse(e.FormattedValue.ToString(), out v2) || v2 < 0)
                {
                    e.Cancel = true;
                    Messages.Error(this, EGAIS.Properties.Resources.NoCorrectEnter);
                }
            }
        }

        /// <summary>
        /// Returns the posid of the current act's spec position that holds this mark with Quantity
        /// &gt; 0. When no such position exists, the trailing + String.Empty turns the null result
        /// into "", so callers test with IsNullOrEmpty.
        /// </summary>
        private String MarkContains(String code)
        {
            return DbFunc.GetObject($"select posid from MarkCode m, ActChargeSpec s where m.BaseId=s.BaseId and m.PosId=s.[Identity] and s.Quantity>0 and m.BaseId={this.currentAct.Id} and m.MarkCode=@code", new SqlParameter[] { new SqlParameter("@code", code ?? String.Empty) })?.ToString() + String.Empty;
        }

        /// <summary>
        /// Returns null or "" when the mark was added, otherwise message text that can pile up
        /// several warnings. Some of these warnings are returned even though the mark was stored.
        /// newString forces a new spec row; boxNumber is saved with the mark when it came from a
        /// box.
        /// </summary>
        private String AddMark(String code, Boolean newString = false, String boxNumber = null)
        {
            String errorString = null;
            String query;
            // A code that fails CheckMarkCode is refused outright only when it is 150 or 68
            // characters long. Other failing codes go on, and for Type 1 acts they are treated as
            // box numbers below.
            if (!UtilsMore.CheckMarkCode(code))
                if (code.Length == 150 || code.Length == 68)
                {
                    return "Неверный код марки";
                }
            // Box path: collects the marks of the box from waybills with Status 5 and DocType 0,
            // then adds each one through a recursive call that carries the box number. Each mark's
            // error becomes one line; appending to a null string in C# simply starts a new string.
            if (this.currentAct.Type == 1 && !UtilsMore.CheckMarkCode(code))
            {
                query = @"select MarkCode from WayBillMark wm, WayBill w where w.Status=5 and w.DocType=0 and wm.BaseId=w.id and wm.BoxNumber=@box";
                Object[][] objs = DbFunc.GetObjects(query, new SqlParameter[] { new SqlParameter("@box", code) });
                if (objs != null && objs.Length > 0)
                {
                    foreach (Object[] o in objs)
                    {
                        String errStr = this.AddMark(o[0].ToString(), false, code);
                        if (!String.IsNullOrEmpty(errStr))
                            errorString += (o[0]?.ToString() + " " + errStr + "\r\n");
                    }
                }
                else
                    errorString = "Номер коробки не найден";
                return errorString;
            }
            // A duplicate inside the current act is refused. Before refusing, the grids are moved
            // to the position and to the mark so the user can see where it already is.
            String alcCodeRow = this.MarkContains(code);
            if (!String.IsNullOrEmpty(alcCodeRow))
            {
                Int32 index = UtilsDataGrid.IndexOf(this.tableActSpec, this.colActSpecNumber.Index, alcCodeRow);
                if (index != -1)
                {
                    this.tableActSpec.CurrentCell = this.tableActSpec.Rows[index].Cells[this.colActSpecNumber.Index];
                    // Selecting the position refills tableMarks with that position's marks, so the
                    // search on the next line only runs inside that position.
                    this.tableActSpec_SelectionChanged(null, null);
                    index = UtilsDataGrid.IndexOf(this.tableMarks, this.colMarkCode.Index, code);
                    if (index != -1)
                        this.tableMarks.CurrentCell = this.tableMarks.Rows[index].Cells[colMarkCode.Index];
                }
                return ("Эта марка уже есть в документе");
            }
            // When this setting is on, a mark that already sits in another Type 1 act with
            // TypeWriteOff 8 and status 0, 1, 2 or 4 is refused. The message names that act's
            // number and its date, formatted as dd.mm.yyyy by CONVERT style 104.
            if (Requisites.Utm.DenyAddDoubleAMToActOff)
            {
                query = @"select a.Number+' от '+CONVERT(nvarchar, a.ActDate, 104) from ActChargeOn a, ActChargeSpec s, MarkCode m where a.Id=s.BaseId and m.BaseId=a.Id and s.Quantity>0 and a.TypeWriteOff=8 and a.Type=1 and a.status in (0, 1, 2, 4) and m.PosId=s.[Identity] and m.MarkCode = @code and a.id<>" + this.currentAct.Id.ToString();
                Object docNum = DbFunc.GetObject(query, new SqlParameter[] { new SqlParameter("@code", code) });
                if (docNum != null)
                    return ("Эта марка уже есть в документе №" + docNum?.ToString());
            }

            // For Type 0 acts, the mark must not already be on the register-3 stock of this UTM.
            if (this.currentAct.Type == 0)
            {
                if (DbFunc.GetObject("select 1 from RestsReg3 where MarkCode=@code and UtmId=" + Requisites.UtmId, new SqlParameter[] { new SqlParameter("@code", code) }) != null)
                    return ("Данная акцизная марка уже имеется на остатках регистра 3");
            }

            String alcCode = null;
            // Type 1 acts take the alcohol code from the mark's stock record and refuse the mark
            // if there is none. Otherwise only a 68-character code yields an alcohol code, through
            // Base36.DecodeAlcCode; for other lengths alcCode stays null.
            if (this.currentAct.Type == 1)
            {
                alcCode = DbFunc.GetAlcodeFromMark(code, Requisites.UtmId, true);
                if (String.IsNullOrEmpty(alcCode))
                    return ("Данная акцизная марка не числится на остатках");
            }
            else
                if (code.Length == 68)
                    alcCode = Base36.DecodeAlcCode(code);

            // When the product is missing from Ap, codes that are not 68 characters borrow the
            // alcohol code of the selected spec row. That row must exist and must not have a beer
            // product code. For 68-character codes, a UTM product query goes out once per alcohol
            // code, since queryAlcCodes remembers codes already asked. A failed send is reported,
            // but the mark is still added with a bare product.
            ProductInfo product = DbFunc.GetAp(alcCode);
            if (product == null)
            {
                product = new ProductInfo();
                if (code.Length != 68)
                {
                    if (this.tableActSpec.CurrentRow != null)
                    {
                        if (!ProductVCodeBeer.Codes.Contains(this.tableActSpec.CurrentRow.Cells[this.colActSpecProductVCode.Index].Value?.ToString() + String.Empty))
                        {
                            product.AlcCode = this.tableActSpec.CurrentRow.Cells[this.colActSpecAlcCode.Index].Value?.ToString() + String.Empty;
                            if (String.IsNullOrEmpty(product.AlcCode))
                                return ("Не определён алкокод");
                        }
                        else
                            return "Выделите строку спецификации, к которой относится данная марка";
                    }
                    else
                        return "Выделите строку спецификации, к которой относится данная марка";
                }
                else
                {
                    if (!this.queryAlcCodes.Contains(alcCode))
                    {
                        ResultFunc sendInfo = QueryToUtm.QueryAP(new Parameter[] { new Parameter() { Name = "КОД", Value = alcCode } }, Requisites.FsrarId);
                        if (!sendInfo.Result)
                            errorString = code + " " + EGAIS.Properties.Resources.ErrorSendedQuery + sendInfo.Mess;
                        this.queryAlcCodes.Add(alcCode);
                    }
                    product.AlcCode = alcCode;
                }
            }

            // Row choice: by default the first row with the same alcohol code. The current row
            // wins when its alcohol code matches, or, for a Type 0 act, when no alcohol code was
            // found.
            Int32 rowIndex = UtilsDataGrid.IndexOf(this.tableActSpec, this.colActSpecAlcCode.Index, alcCode);
            if (this.tableActSpec.CurrentRow != null)
                if (this.tableActSpec.CurrentRow.Cells[this.colActSpecAlcCode.Index].Value.ToString().Equals(alcCode) || (String.IsNullOrEmpty(alcCode) && this.currentAct.Type == 0))
                    rowIndex = this.tableActSpec.CurrentRow.Index;

            object formB = null;
            // A Type 1 act cannot mix beer product codes (TypeAp 0) with excise products (TypeAp
            // 1). The first position added fixes TypeAp in the database and in currentAct, and
            // later marks of the other kind are refused.
            if (this.currentAct.Type == 1)
            {
                if (ProductVCodeBeer.Codes.Contains(product.ProductVCode))
                {
                    if (this.tableActSpec.RowCount > 0)
                    {
                        if (this.currentAct.TypeAp == 1)
                            return "Запрещено добавлять акцизный и неакцизный алкоголь в один акт";
                    }
                    else
                    {
                        DbFunc.ExecuteNonQuery("update ActChargeOn set TypeAp=0 where id=" + this.currentAct.Id.ToString());
                        this.currentAct.TypeAp = 0;
                    }
                }
                else
                    if (this.tableActSpec.RowCount > 0)
                    {
                        if (this.currentAct.TypeAp == 0)
                            return "Запрещено добавлять акцизный и неакцизный алкоголь в один акт";
                    }
                    else
                    {
                        DbFunc.ExecuteNonQuery("update ActChargeOn set TypeAp=1 where id=" + this.currentAct.Id.ToString());
                        this.currentAct.TypeAp = 1;
                    }
                // For Type 1 acts, a mark joins only a row whose FormB (BRegId column) matches the
                // FormB found for the mark.
                formB = DbFunc.GetForm2FromMark(code, Requisites.UtmId);
                if (rowIndex != -1)
                {
                    if (formB != null)
                    {
                        Int32 rowIndex2 = rowIndex;
                        // When the chosen row has a different FormB, a row with this FormB and the
                        // same alcohol code is looked for. If none is found, the original row is
                        // reused only when its FormB is empty and it has either zero quantity or
                        // an article, and the FormB is then stored on it. Example: row 3, alcohol
                        // code X, empty FormB, quantity 0, and a mark with FormB F: the mark goes
                        // to row 3, which now has FormB F.
                        if (!formB.Equals(this.tableActSpec.Rows[rowIndex].Cells[this.colActSpecBRegId.Index].Value))
                        {
                            rowIndex = UtilsDataGrid.IndexOf(this.tableActSpec, this.colActSpecBRegId.Index, formB.ToString());
                            if (rowIndex != -1 && !this.tableActSpec.Rows[rowIndex].Cells[this.colActSpecAlcCode.Index].Value.ToString().Equals(alcCode))
                                rowIndex = -1;
                            if (rowIndex == -1)
                            {
                                if (String.IsNullOrEmpty(this.tableActSpec.Rows[rowIndex2].Cells[this.colActSpecBRegId.Index].Value?.ToString() + String.Empty))
                                {
                                    if (Decimal.Parse(this.tableActSpec.Rows[rowIndex2].Cells[this.colActSpecQuantity.Index].Value?.ToString() + String.Empty) == Decimal.Zero || !String.IsNullOrEmpty(this.tableActSpec.Rows[rowIndex2].Cells[this.colActSpecArticle.Index].Value?.ToString() + String.Empty))
                                    {
                                        rowIndex = rowIndex2;
                                        if (this.currentAct.Type == 1)
                                        {
                                            query = "update ActChargeSpec set FormB=@formB where BaseId=" + currentAct.Id.ToString() + " and [Identity]=" + this.tableActSpec.Rows[rowIndex2].Cells[this.colActSpecNumber.Index].Value?.ToString();
                                            if (DbFunc.ExecuteNonQuery(query, new SqlParameter[] { new SqlParameter("@formB", formB?.ToString() ?? String.Empty) }) == -2)
                                                return EGAIS.Properties.Resources.ErrorRunScript;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no FormB known, the mark goes to a row of the same alcohol code
                        // whose FormB is empty. The loop keeps searching past each match that has
                        // a FormB, and ends at -1 when none is left.
                        if (!String.IsNullOrEmpty(this.tableActSpec.Rows[rowIndex].Cells[this.colActSpecBRegId.Index].Value?.ToString() + String.Empty))
                            rowIndex = UtilsDataGrid.IndexOf(this.tableActSpec, this.colActSpecAlcCode.Index, alcCode);

                        while (rowIndex != -1 && !String.IsNullOrEmpty(this.tableActSpec.Rows[rowIndex].Cells[this.colActSpecBRegId.Index].Value?.ToString() + String.Empty))
                            rowIndex = UtilsDataGrid.IndexOf(this.tableActSpec, this.colActSpecAlcCode.Index, alcCode, rowIndex + 1);
                    }
                }
            }

            // A new row is made when no row fits or when the caller asked for one. Otherwise the
            // found row is selected, so that tableMarks and CurrentRow below refer to it.
            if (rowIndex == -1 | newString)
                rowIndex = this.AddRowToSpecTable(product, formB?.ToString() + String.Empty);
            else
            {
                this.tableActSpec.CurrentCell = this.tableActSpec.Rows[rowIndex].Cells[this.colActSpecAlcCode.Index];
                this.tableActSpec_SelectionChanged(null, null);
            }
            if (this.currentAct.Type == 1)
            {
                Single v, v2;

                // The Quantity cell read here still holds the count from before this mark, because
                // UpdateSpecRow runs only at the end. It is compared with the Good stock value,
                // and a warning is appended without blocking the insert.
                if (this.tableActSpec.CurrentRow != null && Single.TryParse(this.tableActSpec.CurrentRow.Cells[colActSpecGood.Index].Value.ToString(), out v) &&
                    Single.TryParse(this.tableActSpec.CurrentRow.Cells[this.colActSpecQuantity.Index].Value.ToString(), out v2))
                    if (v2 > v)
                        errorString = errorString + product.AlcCode + " - введённое количество больше остатка. ";

                // With write-off type index 8 and mark scanning enabled, the mark must have been
                // scanned in an incoming waybill (DocType 0, Status 5) of this UTM. Otherwise a
                // warning is appended, but the mark is still stored.
                query = "select w.id from WayBill w, WayBillMark wm where wm.BaseId=w.Id and wm.IsScanned=1 and w.DocType=0 and w.[Status]=5 and w.utmid=" + Requisites.UtmId.ToString() + " and wm.MarkCode=@code";

                if (this.currentAct.Type == 1 && cbTypeWriteOff.SelectedIndex == 8 && Requisites.Utm.IsMarkScan &&
                    DbFunc.GetObject(query, new SqlParameter[] { new SqlParameter("@code", code) }) == null)
                    errorString += "Данная акцизная марка не числится на приходе";

                // Under the XSD v4 act setting, a current row counted in ml (QuantityMl > 0) that
                // already has marks gets no more marks; a fresh position is created for this one.
                if (Requisites.Utm.isActXsd4 && Int32.Parse(this.tableActSpec.CurrentRow.Cells[this.colActSpecQuantityMl.Index].Value.ToString()) > 0 &&
                    this.tableMarks.RowCount > 0)
                {
                    rowIndex = this.AddRowToSpecTable(product, formB?.ToString() + String.Empty);
                }
            }

            // The mark is linked to its position through the row's Number, which is the [Identity]
            // of ActChargeSpec. A missing box number is stored as an empty string.
            query = "insert into MarkCode(BaseId, PosId, MarkCode, BoxNumber) values(" + this.currentAct.Id.ToString() + ", " + this.tableActSpec.Rows[rowIndex].Cells[this.colActSpecNumber.Index].Value?.ToString() + ", @code, @box)";
            if (DbFunc.ExecuteNonQuery(query, new SqlParameter[] { new SqlParameter("@code", code), new SqlParameter("@box", boxNumber ?? String.Empty) }) == -2)
                return EGAIS.Properties.Resources.ErrorRunScript;

            this.tableMarks.Rows.Add(new Object[] { code, boxNumber });
            this.UpdateSpecRow(rowIndex);
            return errorString;
        }
        /// <summary>
        /// Creates a spec position numbered one above the largest value in grid column 0; for
        /// example, numbers 1, 2 and 5 give 6. Price comes from Ap (0 when absent) and stock from
        /// RestsTmp, filtered by F2RegId only when f2 is given. The grid row and the ActChargeSpec
        /// row both start with quantity 1 and QuantityMl 0. A failed insert only shows an error;
        /// the grid row is kept.
        /// </summary>
        private Int32 AddRowToSpecTable(ProductInfo product, String f2)
        {
            // The new position starts with no marks, so the marks grid is emptied before the new
            // row is selected and reloads it.
            this.tableMarks.Rows.Clear();

            Int32 lastNumber = UtilsDataGrid.GetMaxValueDataGrid(this.tableActSpec, 0) + 1;

            Object price = DbFunc.GetObject("select coalesce(price,0) from ap where alccode=@alcCode", new SqlParameter[] { new SqlParameter("@alcCode", product.AlcCode ?? String.Empty) }) ?? 0;
            String query = "select coalesce(sum(quantity),0) from RestsTmp r where r.UtmId=" + Requisites.UtmId.ToString() + " and r.AlcCode=@alcCode";
            if (!String.IsNullOrEmpty(f2 + String.Empty))
                query += " and r.F2RegId=@f2";

            Object goodQuantity = DbFunc.GetObject(query, new SqlParameter[] { new SqlParameter("@alcCode", product.AlcCode ?? String.Empty), new SqlParameter("@f2", f2 ?? String.Empty) }) ?? 0;
            Int32 newRowIndex = this.tableActSpec.Rows.Add(new Object[] { lastNumber, product.AlcCode, product.FullName, null, null, 1, 1, String.Empty, String.Empty, f2, String.Empty, DateTime.Now, String.Empty, DateTime.Now, String.Empty, null, null, product.Capacity, price, null, goodQuantity, product.ProductVCode, null, null, null, 0 });
            // The decimal comma is replaced by a point so that the price literal parses in SQL
            // under a culture whose decimal separator is a comma.
            query = "insert into ActChargeSpec(baseid, [Identity], AlcCode, Quantity, InformABType, FormA, FormB, Price, QuantityMl) values(" + this.currentAct.Id.ToString() + ", " +
                        lastNumber.ToString() + ", @alcCode, 1, 1, '', @f2, " + price.ToString().Replace(',', '.') + ", 0)";
            if (DbFunc.ExecuteNonQuery(query, new SqlParameter[] { new SqlParameter("@alcCode", product.AlcCode ?? String.Empty), new SqlParameter("@f2", f2 ?? String.Empty) }) == -2)
                Messages.Error(this, EGAIS.Properties.Resources.ErrorRunScript);

            this.tableActSpec.CurrentCell = this.tableActSpec.Rows[newRowIndex].Cells[this.colActSpecNumber.Index];
            this.tableActSpec_SelectionChanged(null, null);
            return newRowIndex;
        }

        /// <summary>
        /// Sets a position's Quantity to the number of its MarkCode rows, for example 4 marks give
        /// Quantity 4. Positions with QuantityMl other than 0 are skipped by the where clause and
        /// keep their quantity. The grid row is then reloaded from the database; on a failed update
        /// the reload is skipped.
        /// </summary>
        private void UpdateSpecRow(Int32 index)
        {
            String query = "update ActChargeSpec set Quantity=(select COUNT(1) from MarkCode where BaseId=" + currentAct.Id.ToString() + " and PosId=" + this.tableActSpec.Rows[index].Cells[colActSpecNumber.Index].Value?.ToString() + ") where QuantityMl=0 and BaseId=" + currentAct.Id.ToString() + " and [Identity]=" + this.tableActSpec.Rows[index].Cells[colActSpecNumber.Index].Value?.ToString();
            if (DbFunc.ExecuteNonQuery(query) == -2)
            {
                Messages.Error(this, EGAIS.Properties.Resources.ErrorRunScript);
                return;
            }

            // The Type 1 select returns 26 columns in the same order as the row built in
            // AddRowToSpecTable: FormB in 10th place, stock in 21st, QuantityMl last. '' and 0
            // fill the columns this view does not use. The stock join matches both the alcohol
            // code and FormB.
            if (this.currentAct.Type == 1)
                query = "select a.[Identity], a.AlcCode, ap.FullName, coalesce(ap.ClientRegIdImp, ap.ClientRegIdProducer), cl.ShortName, a.Quantity, '', '', a.FormA, a.FormB, '', '', '', '', '', '', coalesce(fB.RealBottlingDate, f.RealBottlingDate, f.BottlingDate), ap.capacity, coalesce(a.Price, 0), '', coalesce(r.quantity,0), ap.ProductVCode, a.article, 0, coalesce(ap.ExpireDay, 180), coalesce(a.QuantityMl,0) from ActChargeSpec a left join Form1 f on f.InformRegId=a.FormA left join FormAB fB on fB.InformRegId=a.FormB left join Ap ap on ap.AlcCode=a.AlcCode left join RestsTmp r ON r.UtmId=" + Requisites.UtmId.ToString() + " and a.AlcCode=r.AlcCode and a.FormB=r.F2RegId left join Clients cl on coalesce(ap.ClientRegIdImp, ap.ClientRegIdProducer)=cl.ClientRegId where a.BaseId=" + this.currentAct.Id.ToString() + " and a.[Identity]=" + this.tableActSpec.Rows[index].Cells[this.colActSpecNumber.Index].Value?.ToString();
            else
                query = "select a.[Identity], a.AlcCode, b.FullName, coalesce(b.ClientRegIdImp, b.ClientRegIdProducer), c.ShortName, a.Quantity, a.InformABType, null, coalesce(ais.InformARegId ,a.FormA), coalesce(ais.InformBBRegId, a.FormB), a.ABQuantity, a.BottlingDate, a.TTNNumber, a.TTNDate, a.EgaisNumber, a.EgaisDate, '', b.capacity, '', '', 0, b.ProductVCode, a.article from ActChargeSpec a left join ActInventoryInformBReg ai on a.BaseId=ai.BaseId left join ActInventoryInformBRegSpec ais on ais.BaseId=ai.Id and ais.[Identity]=a.[Identity] left join Ap b on b.AlcCode=a.AlcCode left join Clients c on c.ClientRegId=coalesce(b.ClientRegIdImp, b.ClientRegIdProducer) where a.BaseId=" + this.currentAct.Id.ToString() + " and a.[Identity]=" + this.tableActSpec.Rows[index].Cells[this.colActSpecNumber.Index].Value?.ToString();
            DbFunc.UpdateTableRow(this.tableActSpec.Rows[index], query);
        }

        /// <summary>
        /// Reads the status from the database instead of currentAct, so the check reflects the
        /// stored state. Any status other than 0 disables the editing controls and returns false.
        /// </summary>
        private Boolean CheckStatusDoc()
        {
            if (DbFunc.GetObject("select 1 from ActChargeOn where [status]=0 and id=" + this.currentAct.Id) == null)
            {
                this.SetStatusControl(false);
                Messages.Warning(this, "Документ запрещён для редактирования");
                return false;
            }
            return true;
        }


        /// <summary>
        /// The dialog reopens after each code for as long as its no-close box stays checked. Each
        /// code goes through AddMark with the dialog's new-row flag, any returned text is shown as
        /// a warning, and the field is cleared for the next scan.
        /// </summary>
        private void btnAddMark_Click(Object sender, EventArgs e)
        {
            DNewMark newMarkDlg = new DNewMark(true, true);
            Boolean b = true;
            while (b && newMarkDlg.ShowDialog() == DialogResult.OK)
            {
                // Checked again before every code, so a document whose status changes while the
                // dialog is open stops taking marks.
                if (!CheckStatusDoc())
                    return;
                b = newMarkDlg.GetNoCloseChecked();
                String code = newMarkDlg.GetMarkCode();
                String formsDef = this.AddMark(code, newMarkDlg.GetNewString());
                if (!String.IsNullOrEmpty(formsDef))
                    Messages.Warning(this, formsDef);
                newMarkDlg.ClearCode();
            }
        }
        /// <summary>
        /// Loads the marks and box numbers of one position of the current act into tableMarks.
        /// </summary>
        void FillTableMarkCode(String posId)
        {
            String query = "select MarkCode, BoxNumber from MarkCode where PosId=" + posId + " and BaseId=" + this.currentAct.Id.ToString();
            DbFunc.GetTable(this.tableMarks, query);
        }

        /// <summary>
        /// Other methods call this with null arguments after moving CurrentCell, to refresh the
        /// highlight, the product description and the marks grid. With no current row, the marks
        /// grid is simply cleared.
        /// </summary>
        private void tableActSpec_SelectionChanged(Object sender, EventArgs e)
        {
            if (this.tableActSpec.CurrentRow == null)
            {
                this.tableMarks.Rows.Clear();
                return;
            }

            foreach (DataGridViewRow oRow in this.tableActSpec.Rows)
            {
                if (oRow.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    oRow.DefaultCellStyle.BackColor = Color.Empty;
                // Quantity cells coloured OrangeRed keep their colour; every other quantity cell
                // colour is reset.
                if (!oRow.Cells[this.colActSpecQuantity.Index].Style.BackColor.Equals(Color.OrangeRed))
                    oRow.Cells[this.colActSpecQuantity.Index].Style.BackColor = Color.Empty;
            }

            this.tableActSpec.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            this.FillProductProperty();
            this.FillTableMarkCode(this.tableActSpec.CurrentRow.Cells[this.colActSpecNumber.Index].Value.ToString());
        }
        /// <summary>
        /// Shows capacity, alcohol volume and product code of the current row's Ap product, or
        /// clears the box when the product is not in Ap.
        /// </summary>
        private void FillProductProperty()
        {
            if (this.tableActSpec.CurrentRow == null)
                return;
            ProductInfo product = DbFunc.GetAp(this.tableActSpec.CurrentRow.Cells[this.colActSpecAlcCode.Index].Value?.ToString() + String.Empty);
            if (product != null)
                this.richTbDescription.Text = "Ёмкость: " + product.Capacity.ToString() + "\nСодержание спирта: " + product.AlcVolume.ToString() + "\nКод алк. продукции: " + product.ProductVCode;
            else
                this.richTbDescription.Text = String.Empty;
        }
        private void btnDelMark_Click(Object sender, EventArgs e)
        {
            if (!CheckStatusDoc())
                return;
            if (this.tableActSpec.CurrentRow == null)
                return;

            // Unless every mark row is selected, marks are removed one by one through the dialog.
            // When all are selected, the whole position is removed below; an empty marks grid (0
            // of 0 selected) also leads there.
            if (this.tableMarks.SelectedRows.Count != this.tableMarks.RowCount)
            {
                DNewMark newMarkDlg = new DNewMark(true, true, " для удаления");
                Boolean b = true;
                while (b && newMarkDlg.ShowDialog() == DialogResult.OK)
                {
                    if (!CheckStatusDoc())
                        return;
                    b = newMarkDlg.GetNoCloseChecked();
                    String code = newMarkDlg.GetMarkCode();

                    // For Type 1 acts, a code that fails CheckMarkCode once upper-cased is taken
                    // as a box number.
                    if (this.currentAct.Type == 1 && !UtilsMore.CheckMarkCode(code.ToUpper()))
                    {
                        // The box is deleted position by position, so each position it held is recounted.
                        String boxQuery = $"select posid from MarkCode where BaseId={currentAct.Id} and BoxNumber=@box";
                        object posId = DbFunc.GetObject(boxQuery, new SqlParameter[] { new SqlParameter("@box", code) });
                        if (posId == null)
                            Messages.Warning(this, "Номер коробки не найден в документе");
                        // Each pass takes one position still holding marks of the box and deletes
                        // those marks. If the position is in the grid, it is recounted, and
                        // dropped when no marks remain. The loop ends when the query finds no
                        // position left for the box.
                        while (posId != null)
                        {
                            Int32 rowIndex = UtilsDataGrid.IndexOf(tableActSpec, colActSpecNumber.Index, posId.ToString());
                            if (rowIndex != -1)
                            {
                                tableActSpec.CurrentCell = tableActSpec.Rows[rowIndex].Cells[colActSpecNumber.Index];
                                tableActSpec_SelectionChanged(null, null);
                                Int32 rowIndex2 = UtilsDataGrid.IndexOf(tableMarks, colMarkBoxNumber.Index, code);
                                if (rowIndex2 != -1)
                                    tableMarks.CurrentCell = tableMarks.Rows[rowIndex2].Cells[colMarkCode.Index];
                            }
                            if (DbFunc.ExecuteNonQuery($"delete from MarkCode where BaseId={currentAct.Id} and PosId=@posId and BoxNumber=@box", new SqlParameter[] { new SqlParameter("@posId", posId), new SqlParameter("@box", code) }) == -2)
                            {
                                Messages.Error(this, EGAIS.Properties.Resources.ErrorRunScript);
                                return;
                            }
                            if (rowIndex != -1)
                            {
                                this.UpdateSpecRow(rowIndex);
                                tableActSpec_SelectionChanged(null, null);
                                if (tableMarks.RowCount == 0)
                                {
                                    DbFunc.ExecuteNonQuery("delete from ActChargeSpec where BaseId=" + currentAct.Id.ToString() + " and [Identity]=" + this.tableActSpec.Rows[rowIndex].Cells[colActSpecNumber.Index].Value?.ToString());
                                    this.tableActSpec.Rows.RemoveAt(rowIndex);
                                }
                            }
                            posId = DbFunc.GetObject(boxQuery, new SqlParameter[] { new SqlParameter("@box", code) });
                        }
                        newMarkDlg.ClearCode();
                    }
                    else
                    {
                        // A single mark is deleted only when it belongs to a position with
                        // Quantity > 0 that is found both in the spec grid and in that position's
                        // marks grid; otherwise the not-found warning follows.
                        String alcCodeRow = this.MarkContains(code);
                        if (!String.IsNullOrEmpty(alcCodeRow))
                        {
                            Int32 index = UtilsDataGrid.IndexOf(this.tableActSpec, this.colActSpecNumber.Index, alcCodeRow);
                            if (index != -1)
                            {
                                this.tableActSpec.CurrentCell = this.tableActSpec.Rows[index].Cells[this.colActSpecNumber.Index];
                                this.tableActSpec_SelectionChanged(null, null);
                                // The mark's row in the marks grid; index stays the position's row.
                                Int32 markIndex = UtilsDataGrid.IndexOf(this.tableMarks, this.colMarkCode.Index, code);
                                if (markIndex != -1)
                                {
                                    this.tableMarks.CurrentCell = this.tableMarks.Rows[markIndex].Cells[colMarkCode.Index];
                                    DataGridViewRow selectRow = this.tableMarks.Rows[markIndex];
                                    if (DbFunc.ExecuteNonQuery("delete from MarkCode where MarkCode=@code and BaseId=" + this.currentAct.Id.ToString(), new SqlParameter[] { new SqlParameter("@code", code) }) == -2)
                                    {
                                        Messages.Error(this, EGAIS.Properties.Resources.ErrorRunScript);
                                        return;
                                    }
                                    this.tableMarks.Rows.RemoveAt(selectRow.Index);
                                    this.UpdateSpecRow(index);
                                    // A position whose recount reaches 0 and that has no article
                                    // is deleted from the database and the grid; positions with an
                                    // article stay even when empty.
                                    if (Single.Parse(this.tableActSpec.Rows[index].Cells[this.colActSpecQuantity.Index].Value.ToString()) == 0)
                                        if (String.IsNullOrEmpty(this.tableActSpec.Rows[index].Cells[this.colActSpecArticle.Index].Value?.ToString() + String.Empty))
                                        {
                                            DbFunc.ExecuteNonQuery("delete from ActChargeSpec where BaseId=" + this.currentAct.Id.ToString() + " and [Identity]=" + this.tableActSpec.Rows[index].Cells[this.colActSpecNumber.Index].Value?.ToString());
                                            this.tableActSpec.Rows.RemoveAt(index);
                                        }

                                    newMarkDlg.ClearCode();
                                    // Skips the not-found warning below after a successful
                                    // deletion.
                                    continue;
                                }

                            }
                        }
                        Messages.Warning(this, "Марка не найдена в документе");
                        newMarkDlg.ClearCode();
                    }
                }
                // The one-by-one path ends here, so the bulk question is never asked after the
                // dialog closes.
                return;
            }

            // Deletes every mark of the current position and then the position itself. No recount
            // is needed because the row goes away.
            if (Messages.Question(this, "Удалить выделенные марки?") == DialogResult.Yes)
            {
                DbFunc.ExecuteNonQuery("delete from MarkCode where PosId=" + this.tableActSpec.CurrentRow.Cells[this.colActSpecNumber.Index].Value?.ToString() + " and BaseId=" + this.currentAct.Id.ToString());
                DbFunc.ExecuteNonQuery("delete from ActChargeSpec where BaseId=" + this.currentAct.Id.ToString() + " and [Identity]=" + this.tableActSpec.CurrentRow.Cells[this.colActSpecNumber.Index].Value?.ToString());
                this.tableActSpec.Rows.RemoveAt(this.tableActSpec.CurrentRow.Index);
            }
        }
        /// <summary>
        /// Any edit of the note marks the act as modified.
        /// </summary>
        private void tbNote_TextChanged(Object sender, EventArgs e)
        {
            this.isModify = true;
        }
        /// <summary>
        /// A change of the act date also marks the act as modified.
        /// </summary>
        private void dateTimeAct_ValueChanged(Object sender, EventArgs e)
        {
            this.isModify = true;
        }
    }
}
