/*
 * Shows FormAB records (Form 2) with their shipper, consignee and producer, and lets the user
 * search, delete a record, edit its real bottling date and article in place, and view the marks
 * linked to a record. The filter dictionary is the shared state: the constructors, Find and the
 * search and refresh buttons set it, and FillTableFormAB reads it to build the WHERE clause. A
 * double-click either opens another tab for the product or client under the cursor or fills the
 * lower marks grid for the clicked record. Edits in the two writable columns are written straight
 * back to FormAB by the hidden id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using libMain;
using libMain.Database;
using talveRia.Enums;
using talveRia.Panel;
using talveRia.Utils;

namespace EGAIS.Panels
{
    public partial class PanelFormAB : MainPanelClass
    {
        /// <summary>
        /// Held by reference. After the second constructor or Find, the dictionary is the caller's
        /// own, so the Clear calls in the button handlers empty the caller's dictionary too.
        /// </summary>
        private Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();

        #region Инициализация

        public PanelFormAB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// this() runs InitializeComponent first, and then the given filter replaces the empty
        /// default. The grid is not loaded until Init or Find is called.
        /// </summary>
        public PanelFormAB(Dictionary<EnumFilter, string> f)
            : this()
        {
            filter = f;
        }
        #endregion


        public override EnumTabType GetTabType()
        {
            return EnumTabType.Form2;
        }

        public override int GetDocId()
        {
            return -1;
        }

        #region Заполнение GRID-а
        private void FillTableFormAB()
        {

            // The 19 selected columns, numbered in the trailing comments, follow the order in
            // which the grid's columns are added, from the hidden id to the article. TOP 10000
            // caps the result. INN and KPP are joined with a slash, and a missing KPP becomes an
            // empty string, so an INN of 123 with no KPP shows as "123/".
            var sqlCommand = "SELECT top 10000 " +
                                "f.id, " +//0
                                "f.[informregid], " +//1
                                "f.ttnnumber, " +//2
                                "f.ttndate, " +//3
                                "f.clientidshipper, " +//4
                                "cl1.shortname, " +//5
                                "cl1.inn+'/'+coalesce(cl1.kpp,''), " +//6
                                "f.clientidconsignee, " +//7
                                "cl2.shortname, " +//8
                                "cl2.inn+'/'+coalesce(cl2.kpp,''), " +//9
                                "f.alccode, " +//10
                                "a.shortname, " +//11
                                "f.quantity, " +//12
                                "f.shippingdate, " +//13
                                "f.marktype, " +//14
                                "cl3.shortname, " +//15
                                "cl3.inn+'/'+coalesce(cl3.kpp,''), " +//16
                                "f.RealBottlingDate, " +//17
                                "f.article " +//18
                                "FROM FormAB f left join ap a on f.alccode=a.alccode " +
                                            "left join Clients cl3 on a.ClientRegIdProducer=cl3.ClientRegId " +
                                            "left join Clients cl1 on f.clientidshipper=cl1.clientregid left join Clients cl2 on f.clientidconsignee=cl2.clientregid ";

            SqlParameter[] parameters = null;


            // Each filter key appends its own WHERE clause before the ORDER BY. ByNameAlcCode
            // finds the text anywhere in the register id or the alcohol code, while ByRegId needs
            // an exact register id.
            foreach (var i in filter)
            {
                switch (i.Key)
                {
                    case EnumFilter.ByNameAlcCode:
                        {
                            sqlCommand += " where f.InformRegId like @search or f.AlcCode like @search";
                            parameters = new[] { new SqlParameter("@search", "%" + i.Value + "%") };
                            break;
                        }
                    case EnumFilter.ByRegId:
                        {
                            sqlCommand += " where f.informregid=@informregid";
                            parameters = new[] { new SqlParameter("@informregid", i.Value) };
                            break;
                        }
                }
            }
            sqlCommand += " order by f.ttndate";
            DbFunc.GetTable(tableFormAB, sqlCommand, parameters);
            // The marks grid is emptied on each reload, so marks from the previous selection are
            // not left beside a new list.
            tableMark.Rows.Clear();
        }

        private void FillTableMarks(string id)
        {
            // Marks are keyed by document type and id. The type is the integer value of
            // EnumTabType.Form2, the same value GetTabType returns, and it is written into the
            // text, while the record id is passed as a parameter.
            string sqlCommand = "select [identity], last, rank, start from MarkInfo where DocType=" + (int)EnumTabType.Form2 + " and DocId=@DocId";
            DbFunc.GetTable(tableMark, sqlCommand, new[] { new SqlParameter("@DocId", id) });
        } 
        #endregion

        #region наследуемые методы
        public override string GetTip()
        {
            return "Форма 2 (Справка Б)";
        }

        public override bool Closing()
        {
            return true;
        }

        /// <summary>
        /// The first load uses whatever filter the constructor left.
        /// </summary>
        public override void Init()
        {
            FillTableFormAB();
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {

        }

        /// <summary>
        /// Replaces the filter and reloads, and the reload also clears the marks grid.
        /// </summary>
        public override void Find(Dictionary<EnumFilter, string> f)
        {
            filter = f;
            FillTableFormAB();
        }

        public override ToolStripItem[] GetMenu()
        {
            return null;
        } 
        #endregion

        public override Control GetBarcodeControl()
        {
            return null;
        }

        private void tableFormAB_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) are ignored.
            if ((e == null) || (e.RowIndex == -1)) return;
            // The product name and alcohol code columns open a product tab by alcohol code. The
            // shipper and consignee columns open a client tab using the hidden register id column
            // for that party. Any other column loads the marks for the row's hidden id into the
            // lower grid.
            if ((e.ColumnIndex == colFormABAPName.Index) ||
                (e.ColumnIndex == colFormABAlcCode.Index))
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByAlcCode, tableFormAB.Rows[e.RowIndex].Cells[colFormABAlcCode.Index].Value.ToString() } }, EnumTabType.Ap);
            }
            else if (e.ColumnIndex == colFormABShipper.Index)
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, tableFormAB.Rows[e.RowIndex].Cells[colFormABShipperId.Index].Value.ToString() } }, EnumTabType.Kontragent);
            }
            else if (e.ColumnIndex == colFormABConsignee.Index)
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegId, tableFormAB.Rows[e.RowIndex].Cells[colFormABConsigneeId.Index].Value.ToString() } }, EnumTabType.Kontragent);
            }
            else
            {
                var id = (tableFormAB.Rows[e.RowIndex].Cells[colFormABId.Name].Value.ToString());
                FillTableMarks(id);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            filter.Clear();
            FillTableFormAB();
            tableMark.Rows.Clear();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // Nothing happens without a current row or unless the user answers Yes. After
            // DbFunc.DeleteForm2 the grid is reloaded, which also clears the marks.
            if (tableFormAB.CurrentRow == null) return;
            if (Messages.Question(this, "Удалить выделенную справку?") == DialogResult.Yes)
            {
                DbFunc.DeleteForm2(tableFormAB.Rows[tableFormAB.CurrentRow.Index].Cells[colFormABId.Name].Value.ToString());
                FillTableFormAB();
            }
        }

        private void tableFormAB_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.CellValue1 == null || e.CellValue2 == null)
            {
                e.Handled = false;
            }
            else
            {
                // Null cells use the grid's default comparison.
                e.SortResult = UtilsDataGrid.CompareCellValues(e.CellValue1, e.CellValue2);
                e.Handled = true;
            }
        }

        private void tableFormAB_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            // Only the real bottling date and article columns are editable in the grid. Each
            // change is saved at once to the FormAB row whose id is in the hidden id column.
            if (e.ColumnIndex == colFormABRealBottlingDate.Index)
            {
                DateTime dt;
                // A null cell or text that does not parse as a date is stored as NULL. Otherwise
                // the parsed date is saved.
                DateTime? date = (tableFormAB.Rows[e.RowIndex].Cells[colFormABRealBottlingDate.Index].Value != null &&
                                  DateTime.TryParse(tableFormAB.Rows[e.RowIndex].Cells[colFormABRealBottlingDate.Index].Value.ToString(), out dt)) ? dt : (DateTime?)null;
                var sqlCmd = "update FormAB set RealBottlingDate=@RealBottlingDate where id=@id";
                var par = new[] { new SqlParameter("@RealBottlingDate", (object)date ?? DBNull.Value), new SqlParameter("@id", tableFormAB.Rows[e.RowIndex].Cells[colFormABId.Index].Value ?? DBNull.Value) };
                DbFunc.ExecuteNonQuery(sqlCmd, par);
            }
            else if (e.ColumnIndex == colFormABArticle.Index)
            {
                var sqlCmd = "update FormAB set Article=@Article where id=@id";
                SqlParameter[] par = { new SqlParameter("@Article", tableFormAB.Rows[e.RowIndex].Cells[colFormABArticle.Index].Value ?? DBNull.Value), new SqlParameter("@id", tableFormAB.Rows[e.RowIndex].Cells[colFormABId.Index].Value ?? DBNull.Value) };
                DbFunc.ExecuteNonQuery(sqlCmd, par);
            }
        }

        private void tableFormAB_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the real bottling date column is checked. An empty cell passes, which lets the
            // user clear the date, but any other text that does not parse cancels validation and
            // keeps the user in the cell until it is corrected or emptied.
            if (e.ColumnIndex != colFormABRealBottlingDate.Index) return;
            if (e.FormattedValue == null || String.IsNullOrEmpty(e.FormattedValue.ToString())) return;
            DateTime date;
            if (!DateTime.TryParse(e.FormattedValue.ToString(), out date))
            {
                e.Cancel = true;
            }
        }

        private void tableFormAB_SelectionChanged(object sender, EventArgs e)
        {
            if (tableFormAB.CurrentRow == null)
                return;
            // Rows still carrying the selection colour are reset first, so only the current row
            // stays highlighted.
            foreach (DataGridViewRow r in tableFormAB.Rows)
            {
                if (r.DefaultCellStyle.BackColor == Requisites.ColorSelectedRow)
                {
                    r.DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                }
            }
            tableFormAB.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            string txt = tbFilter.Text;
            // A 68-character text without spaces is run through Base36.DecodeAlcCode. The result
            // replaces the box text and is selected so the next entry overwrites it, and the
            // search below then uses the decoded value.
            if (txt.Length == 68 && txt.IndexOf(' ') == -1)
            {
                //Пробелы в строке будут означать, что это НАИМЕНОВАНИЕ алкогольной продукции, значит их в алкокоде быть не должно
                txt = Base36.DecodeAlcCode(txt);
                tbFilter.Text = txt;
                tbFilter.SelectAll();
            }
            // Two or more characters set a ByNameAlcCode filter, a single character does nothing,
            // and an empty box clears the filter and reloads all records.
            if (tbFilter.Text.Length > 1)
            {
                filter.Clear();
                filter.Add(EnumFilter.ByNameAlcCode, tbFilter.Text.Trim());
                FillTableFormAB();
            }
            else if (String.IsNullOrEmpty(tbFilter.Text))
            {
                filter.Clear();
                FillTableFormAB();
            }
        }

        private void tbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // The search handler ignores its EventArgs, so null is passed.
            if (e.KeyData == Keys.Return)
            {
                btnSearch_Click(sender, null);
            }
        }
    }
}
