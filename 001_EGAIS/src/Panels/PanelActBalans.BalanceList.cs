/*
 * Loads the balance act grid from ActBalans joined with its positions, products and clients, and
 * lets the user narrow it by product name or alcohol code, open a product tab, highlight the
 * current row and add a new act. The filter dictionary drives every reload: the search button and
 * the Enter key rewrite it and then call FillTableActBalans, which turns its entries into a WHERE
 * clause.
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
    public partial class PanelActBalans : MainPanelClass
    {
        #region Заполнение GRID-а
        private void FillTableActBalans()
        {
            // Quantities are summed per act, product and price, so one grid row stands for all
            // positions of an act that share a product and price.
            string sqlCommand = "SELECT a.id, a.number, a.actdate, client.shortname, client.inn, client.kpp, client.clientregid, " +
                                "p.shortname, p.alccode, sum(ap.realQuantity), ap.Price " +
                                "FROM ActBalans a left join ActBalansPosition ap on a.number=ap.docid left join Products p on p.alccode=ap.alccode left join Clients client on a.clientRegId=client.clientregid ";
            SqlParameter[] parameters = null;

            // Each recognized key appends its WHERE clause and sets the parameters. The clause has
            // to come before the GROUP BY that is appended after the loop.
            foreach (var i in filter)
            {
                switch (i.Key)
                {
                    case EnumFilter.ByNameAlcCode:
                        {
                            sqlCommand += " where p.shortname like @search or p.AlcCode like @search";
                            // The text is wrapped in wildcards, so "ab" becomes "%ab%" and matches
                            // anywhere in the product name or alcohol code.
                            parameters = new[] { new SqlParameter("@search", "%" + i.Value + "%") };
                            break;
                        }
                    case EnumFilter.ByRegId:
                        {
                            sqlCommand += " where a.ClientRegId=@ClientRegId";
                            parameters = new[] { new SqlParameter("@ClientRegId", i.Value) };
                            break;
                        }
                    case EnumFilter.ByAlcCode:
                        {
                            sqlCommand += " where p.AlcCode = @AlcCode";
                            parameters = new[] { new SqlParameter("@AlcCode", i.Value) };
                            break;
                        }
                }
            }
            sqlCommand += " group by a.id, a.actdate, client.shortname, client.inn, client.kpp, client.clientregid, p.shortname, p.alccode, a.number, ap.Price order by a.actdate desc";
            
            // When the filter is empty, parameters stays null and the grid gets the unfiltered
            // list, newest act first.
            DbFunc.GetTable(tableActBalans, sqlCommand, parameters);
        } 

        #endregion

        private void tbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // btnSearch_Click does not read its EventArgs, so null is passed.
            if (e.KeyData == Keys.Return)
            {
                btnSearch_Click(sender, null);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A one-character text is ignored and the grid keeps its rows. Two or more characters
            // filter, and an empty box clears the filter and reloads everything.
            if (tbFilter.Text.Length > 1)
            {
                filter.Clear();
                filter.Add(EnumFilter.ByNameAlcCode, tbFilter.Text.Trim());
                FillTableActBalans();
            }
            else if (String.IsNullOrEmpty(tbFilter.Text))
            {
                filter.Clear();
                FillTableActBalans();
            }
        }

        private void tableActBalans_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex == -1)) return;
            // Only the column headed "Наименование" reacts, opening a product tab filtered by the
            // row's alcohol code.
            if (tableActBalans.Columns[e.ColumnIndex].HeaderText == "Наименование")
            {
                MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByAlcCode, tableActBalans.Rows[e.RowIndex].Cells["colActBalansProductAlcCode"].Value.ToString() } }, EnumTabType.Ap);
            }
        }

        private void tableActBalans_SelectionChanged(object sender, EventArgs e)
        {
            if (tableActBalans.CurrentRow == null)
                return;
            // Every row still painted with the selection colour is reset before the current row is
            // painted, so only the current row keeps the highlight.
            foreach (DataGridViewRow r in tableActBalans.Rows)
            {
                if (r.DefaultCellStyle.BackColor == Requisites.ColorSelectedRow)
                {
                    r.DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                }
            }
            tableActBalans.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
        }

        private void tableActBalans_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // If either value is null, the grid's own comparison is kept. Otherwise
            // UtilsDataGrid.CompareCellValues decides the order.
            if (e.CellValue1 == null || e.CellValue2 == null)
            {
                e.Handled = false;
            }
            else
            {
                e.SortResult = UtilsDataGrid.CompareCellValues(e.CellValue1, e.CellValue2);
                e.Handled = true;
            }
        }

        private void добавитьНовыйToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var p = new PanelActBalansAdd();
            // ShowDialog blocks until the add dialog closes; the grid is then reloaded with the
            // current filter.
            p.ShowDialog();
            FillTableActBalans();
        }
    }
}
