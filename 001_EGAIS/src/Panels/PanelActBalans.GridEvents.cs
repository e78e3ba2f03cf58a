/*
 * Event handlers for a panel that lists acts (tableActs) and, for the selected act, its
 * specification lines (tableActSpec), marks (tableMarks) and tickets (tableTikets). Selecting an
 * act highlights its row, reloads its tickets by the act id and decides whether cancelling is
 * allowed. Double clicks open new tabs filtered by the clicked value, and the combo boxes and the
 * filter dialog reload the act list through FillTableActs. Text edits set the shared isModify
 * flag, and the mark search first finds a specification row and then a mark row inside it.
 */
namespace EGAIS.Panels
{
    using Dialog;
    using EGAIS;
    using EGAIS.Utils;
    using libMain;
    using libMain.Database;
    using talveRia;
    using talveRia.Dialog;
    using talveRia.Enums;
    using MoreClass = talveRia.MoreClass;
    using talveRia.Panel;
    using talveRia.Utils;
    using libReport;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Utils;

    public partial class PanelActBalans : MainPanelClass
    {
        /// <summary>
        /// Cancels all editing when CheckStatusDoc fails. Otherwise the quantity and BRegId columns
        /// are locked in two cases: a type 1 act with write-off reason index 8 whose row product
        /// code is not a beer code, or any act whose selected line already has marks. The
        /// &amp;&amp; operators bind tighter than ||, so the marks check applies regardless of act
        /// type. A null product code cell becomes an empty string instead of throwing.
        /// </summary>
        private void tableActSpec_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!this.CheckStatusDoc())
            {
                e.Cancel = true;
            }
            else if (((e.ColumnIndex == this.colActSpecQuantity.Index) || (e.ColumnIndex == this.colActSpecBRegId.Index)) && (((this.currentAct.Type == 1) && (this.cbTypeWriteOff.SelectedIndex == 8)) && (!MoreClass.ProductVCodeBeer.Codes.Contains<string>(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecProductVCode.Index].Value?.ToString() + string.Empty)) || (this.tableMarks.RowCount > 0)))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Prints the current act using the ActChargeOn report. Nothing happens when no act row is
        /// current, and null number, date or type cells throw on ToString.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (this.tableActs.CurrentRow != null)
            {
                // DocDate keeps only the first 10 characters of the date text, so the time part is
                // dropped, and a value shorter than 10 characters throws.
                Dictionary<string, string> dict = new Dictionary<string, string> {
                    { 
                        "docNumber",
                        this.tableActs.CurrentRow.Cells[this.colActNumber.Index].Value.ToString()
                    },
                    { 
                        "DocDate",
                        this.tableActs.CurrentRow.Cells[this.colActDate.Index].Value.ToString().Substring(0, 10)
                    },
                    { 
                        "docType",
                        this.tableActs.CurrentRow.Cells[this.colActTypeView.Index].Value.ToString()
                    }
                };
                ReportPreview form = new ReportPreview("ActChargeOn.rdlc");
                // The producer is taken from the importer registration id when it is set,
                // otherwise from the producer id, through coalesce, and is then joined to clients
                // for its short name and INN/KPP.
                string sql = "select w.[Identity] id, a.shortname, w.quantity, cl.shortname producer, cl.inn+'/'+cl.kpp innkpp from ActChargeSpec w, ap a, clients cl where w.alccode=a.alccode and coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=cl.clientregid and w.BaseId=@baseId";
                SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@baseId", this.tableActs.CurrentRow.Cells[this.colActId.Index].Value ?? DBNull.Value)
                };
                form.AddDataSet(DbFunc.GetDataSet(sql, "table", parameters), "table");
                form.SetParameters(dict);
                form.Show(this);
            }
        }

        private void tableActs_SelectionChanged(object sender, EventArgs e)
        {
            // The ticket grid is cleared on every selection change, even while notUpdateTiket
            // suppresses the reload below.
            this.tableTikets.Rows.Clear();
            if ((this.tableActs.CurrentRow != null) && (!this.notUpdateTiket))
            {
                // Only one act row keeps the highlight: rows painted with the selection colour are
                // reset before the current row is painted.
                foreach (DataGridViewRow row in this.tableActs.Rows)
                {
                    if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    {
                        row.DefaultCellStyle.BackColor = Color.Empty;
                    }
                }
                this.tableActs.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
                // Loads only tickets for the act id whose DocType is one of the listed write-off,
                // charge-on or repeal request types.
                string sql = "select t.id, t.[identity], t.TicketDate, t.DocId, t.TransportId, t.RegID, t.DocType, coalesce(t.ResultConclusion, t.OperationResult), coalesce(t.ResultComment, t.OperationComment), t.OperationName, fname from Tickets t where BaseID=@baseId and DocType in ('ACTWRITEOFF_V4', 'ACTWRITEOFF_V3', 'ACTWRITEOFF_V2', 'ACTWRITEOFF', 'ACTCHARGEON_V2', 'ACTCHARGEON', 'REQUESTREPEALACO', 'RequestRepealAWO')";
                SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@baseId", this.tableActs.CurrentRow.Cells[this.colActId.Index].Value ?? DBNull.Value)
                };
                DbFunc.GetTable(this.tableTikets, sql, parameters);
                EnumStatusActCharge charge;
                // If the status text does not parse, charge keeps the enum default and the cancel
                // item stays disabled unless that default is ActOperationAccepted.
                Enum.TryParse<EnumStatusActCharge>(this.tableActs.CurrentRow.Cells[this.colActStatus.Index].Value.ToString(), out charge);
                // Cancelling is offered only when the act has a non-empty RegId and its status is
                // ActOperationAccepted.
                if (string.IsNullOrEmpty(this.tableActs.CurrentRow.Cells[this.colActRegId.Index].Value?.ToString() ?? "") || (charge != EnumStatusActCharge.ActOperationAccepted))
                {
                    this.miCancelDoc.Enabled = false;
                }
                else
                {
                    this.miCancelDoc.Enabled = true;
                }
            }
        }

        private void tableActSpec_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row, which opens nothing.
            if (e.RowIndex != -1)
            {
                // Each column opens its own tab type. BRegId opens Form2 and ARegId opens Form1,
                // both filtered by the cell value. Alc code or name opens Ap by the row's alc
                // code, and producer opens Kontragent by the hidden producer id. Any other column
                // does nothing.
                if (e.ColumnIndex == this.colActSpecBRegId.Index)
                {
                    Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string> {
                        { 
                            EnumFilter.ByRegId,
                            this.tableActSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()
                        }
                    };
                    MainForm.ExecCreateNewTab(filter, EnumTabType.Form2);
                }
                else if (e.ColumnIndex == this.colActSpecARegId.Index)
                {
                    Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string> {
                        { 
                            EnumFilter.ByRegId,
                            this.tableActSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()
                        }
                    };
                    MainForm.ExecCreateNewTab(filter, EnumTabType.Form1);
                }
                else if ((e.ColumnIndex == this.colActSpecAlcCode.Index) || (e.ColumnIndex == this.colActSpecName.Index))
                {
                    Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string> {
                        { 
                            EnumFilter.ByAlcCode,
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecAlcCode.Index].Value.ToString()
                        }
                    };
                    MainForm.ExecCreateNewTab(filter, EnumTabType.Ap);
                }
                else if (e.ColumnIndex == this.colActSpecProducer.Index)
                {
                    Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string> {
                        { 
                            EnumFilter.ByRegId,
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecProducerId.Index].Value.ToString()
                        }
                    };
                    MainForm.ExecCreateNewTab(filter, EnumTabType.Kontragent);
                }
            }
        }

        private void tableActs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Guards against null args and header cells. The transport id column opens a Query
            // tab, while every other cell opens the act like the Open button.
            if ((e != null) && ((e.RowIndex != -1) && (e.ColumnIndex != -1)))
            {
                if (e.ColumnIndex == this.colActTransportId.Index)
                {
                    Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string> {
                        { 
                            EnumFilter.ByTransportId,
                            this.tableActs.Rows[e.RowIndex].Cells[this.colActTransportId.Index].Value.ToString()
                        }
                    };
                    MainForm.ExecCreateNewTab(filter, EnumTabType.Query);
                }
                else
                {
                    this.btnOpen_Click(sender, e);
                }
            }
        }

        private void tableActs_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the file name column open the stored file path.
            if ((e.RowIndex != -1) && (e.ColumnIndex == this.colActFName.Index))
            {
                UtilsMore.OpenFile(this.tableActs.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        private void cbDocType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FillTableActs();
        }

        private void cbStatusTTN_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index below zero means there is no item to draw.
            if (e.Index >= 0)
            {
                Graphics graphics = e.Graphics;
                Rectangle bounds = e.Bounds;
                MoreClass.ColorTTNStatus item = (MoreClass.ColorTTNStatus) this.cbStatusTTN.Items[e.Index];
                Font font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular);
                SolidBrush brush = new SolidBrush(item.Color);
                // The item name is shifted 20 pixels right to leave room for a 20 by 20 swatch
                // filled with the status colour.
                graphics.DrawString(item.ItemName, font, Brushes.Black, (float) (bounds.X + 20), (float) bounds.Top);
                graphics.FillRectangle(brush, bounds.X, bounds.Y, 20, 20);
            }
        }

        private void cbStatusTTN_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FillTableActs();
        }

        private void tbRegNumberActOff_TextChanged(object sender, EventArgs e)
        {
            // Marks the document as changed so later code can tell it has unsaved edits.
            this.isModify = true;
        }

        private void tbNumber_TextChanged(object sender, EventArgs e)
        {
            this.isModify = true;
        }

        private void tableTikets_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The file name column opens the ticket file, and the comment column shows the full
            // comment text in a DLog dialog.
            if ((e.RowIndex != -1) && (e.ColumnIndex == this.colTiketsFName.Index))
            {
                UtilsMore.OpenFile(this.tableTikets.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
            else if ((e.RowIndex != -1) && (e.ColumnIndex == this.colTiketsComment.Index))
            {
                new DLog(this.tableTikets.Rows[e.RowIndex].Cells[this.colTiketsComment.Index].Value.ToString()).ShowDialog();
            }
        }

        private void tableActSpec_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The search columns are in alc code then name order, so the index passed to FindSpec
            // is 0 for alc code and 1 for name.
            int[] numArray = new int[] { this.colActSpecAlcCode.Index, this.colActSpecName.Index };
            if ((this.tableActSpec.CurrentCell != null) && ((this.tableActSpec.CurrentCell.ColumnIndex == this.colActSpecAlcCode.Index) || (this.tableActSpec.CurrentCell.ColumnIndex == this.colActSpecName.Index)))
            {
                // Only printable characters open the search popup, and the typed character is
                // passed on as its starting text. Control keys such as Backspace or Enter keep
                // their normal grid handling.
                if (!char.IsControl(e.KeyChar))
                {
                    int index = 0;
                    if (this.tableActSpec.CurrentCell.ColumnIndex == this.colActSpecName.Index)
                    {
                        index = 1;
                    }
                    Point location = MainForm.OnGetLocation();
                    // The popup is placed at the main form location, moved down by 0xc3 pixels.
                    new FindSpec(location.X, location.Y + 0xc3, e.KeyChar, this.tableActSpec, numArray, index).Show();
                }
            }
        }

        private void tableActSpec_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Highlighting applies only while the act is type 1 and still has status NoAct.
            if (((this.currentAct.Status == (int)EnumStatusActCharge.NoAct) && (this.currentAct.Type == 1)) && (e.RowIndex >= 0))
            {
                float num;
                float num2;
                int num3;
                // Failed parses leave the values at 0. For example, quantity 12 against available
                // 10 is painted OrangeRed, while 8 against 10 is left alone.
                float.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecQuantity.Index].Value.ToString(), out num);
                float.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecGood.Index].Value.ToString(), out num2);
                if (num > num2)
                {
                    this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecQuantity.Index].Style.BackColor = Color.OrangeRed;
                }
                // For beer codes, with the bottling date check enabled, the bottling date plus
                // AlcExpDay days is compared with now. A line bottled 100 days ago with a 90 day
                // limit is highlighted. Unparsable dates or day counts skip the check.
                if (Requisites.Utm.isCheckBottlingDate && MoreClass.ProductVCodeBeer.Codes.Contains<string>(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecProductVCode.Index].Value.ToString()) && (DateTime.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecBottlingDate.Index].Value?.ToString() + string.Empty, out DateTime time) && (int.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecAlcExpDay.Index].Value?.ToString() + string.Empty, out num3) && (time.AddDays((double) num3) < DateTime.Now))))
                {
                    this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecBottlingDate.Index].Style.BackColor = Color.OrangeRed;
                }
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // The filter is replaced and the list reloaded only when the dialog returns OK, but
            // the button colour is refreshed either way.
            if (this.dialogFilter.ShowDialog() == DialogResult.OK)
            {
                this.filter = this.dialogFilter.GetFilter();
                this.FillTableActs();
            }
            this.SetStatusButtonFilter();
        }

        private void SetStatusButtonFilter()
        {
            // Date range entries are left out of the count, so a date range alone does not mark
            // the button as filtered. DateFrom, DateTo and ByRegId give 3 minus 2 = 1, so the
            // button turns Coral.
            int num = this.filter.Count<KeyValuePair<EnumFilter, string>>(delegate (KeyValuePair<EnumFilter, string> s) {
                return (s.Key == EnumFilter.ByDateFrom) || (s.Key == EnumFilter.ByDateTo);
            });
            if ((this.filter.Count - num) > 0)
            {
                this.btnFilter.ForeColor = Color.Coral;
            }
            else
            {
                this.btnFilter.ForeColor = SystemColors.ControlText;
            }
        }

        private void btnFindMark_Click(object sender, EventArgs e)
        {
            string markCode = this.tbFindMark.Text.Trim();
            // Only codes 68 or 150 characters long are searched. Any other length is ignored and
            // the text is not selected.
            if ((markCode.Length == 0x44) || (markCode.Length == 150))
            {
                // MarkContains turns the mark into the value matched against the specification
                // number column, and the row found there becomes current.
                string markContains = this.MarkContains(markCode);
                int rowIndex = UtilsDataGrid.IndexOf(this.tableActSpec, this.colActSpecNumber.Index, markContains);
                if (rowIndex != -1)
                {
                    this.tableActSpec.CurrentCell = this.tableActSpec.Rows[rowIndex].Cells[this.colActSpecNumber.Index];
                    // The specification selection handler is called directly before tableMarks is
                    // searched for the full scanned code.
                    this.tableActSpec_SelectionChanged(sender, e);
                    rowIndex = UtilsDataGrid.IndexOf(this.tableMarks, this.colMarkCode.Index, markCode);
                    if (rowIndex != -1)
                    {
                        this.tableMarks.CurrentCell = this.tableMarks.Rows[rowIndex].Cells[this.colMarkCode.Index];
                    }
                }
                // Selecting the text lets the next scan overwrite it.
                this.tbFindMark.SelectAll();
            }
        }

        private void tbFindMark_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the Find button.
            if (e.KeyData == Keys.Return)
            {
                this.btnFindMark_Click(sender, e);
            }
        }
    }
}
