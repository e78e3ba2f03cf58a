/*
 * Lists counterparty rows from the Clients table in tableContragent, narrows them with a shared
 * filter dictionary, sends client queries through QueryToUtm.QueryClient, saves inline edits of
 * contract and license fields, and manages a second grid of addresses for the selected client. The
 * filter field is the state that ties the methods together: the constructor, Find and the filter
 * text box set it, and the refresh and delete buttons clear it. FillTableKontragents turns it into
 * SQL and reloads the grid. Each change of current row reloads tableClientAddress from the row's
 * hidden id. Init must run before GetMenu, since MenuItems is only built there.
 */
using EGAIS.Dialog;
using EGAIS.Properties;
using libMain;
using libMain.Database;
using libMain.QueriesToUtm;
using talveRia;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace EGAIS.Panels
{
    public partial class PanelKontragents : MainPanelClass
    {
        /// <summary>
        /// Selecting index 0 makes a query by ИНН the default. Without it SelectedIndex stays -1,
        /// and btnQueryInn_Click falls into its default branch and shows an error.
        /// </summary>
        public PanelKontragents()
        {
            InitializeComponent();
            cbQueryType.SelectedIndex = 0;
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent before the filter is swapped. The caller's
        /// dictionary is kept by reference, so later filter.Clear calls in this panel empty that
        /// same dictionary.
        /// </summary>
        public PanelKontragents(Dictionary<EnumFilter, string> f) : this()
        {
            filter = f;
        }

        public override EnumTabType GetTabType()
        {
            return EnumTabType.Kontragent;
        }

        public override int GetDocId()
        {
            return -1;
        }

        /// <summary>
        /// Sends the trimmed text as a single parameter whose name depends on cbQueryType: index 0
        /// sends it as "ИНН", index 1 as "СИО". Blank input returns without sending. The wait
        /// cursor covers the call to QueryClient, and on failure the returned Mess is appended to
        /// the warning text.
        /// </summary>
        private void btnQueryInn_Click(object sender, EventArgs e)
        {
            string code = tbInn.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                return;
            }

            switch (cbQueryType.SelectedIndex)
            {
                case 0:
                    var param = new[] { new Parameter { Name = "ИНН", Value = code } };
                    Cursor = Cursors.WaitCursor;
                    var m = libMain.QueriesToUtm.QueryToUtm.QueryClient(param, Requisites.FsrarId);
                    Cursor = Cursors.Default;
                    if (m.Result)
                        Messages.Information(this, Resources.QuerySended);
                    else
                        Messages.Warning(this, Resources.ErrorSendedQuery + m.Mess);
                    break;
                case 1:
                    var param1 = new[] { new Parameter { Name = "СИО", Value = code } };
                    Cursor = Cursors.WaitCursor;
                    var m2 = libMain.QueriesToUtm.QueryToUtm.QueryClient(param1, Requisites.FsrarId);
                    Cursor = Cursors.Default;
                    if (m2.Result)
                        Messages.Information(this, Resources.QuerySended);
                    else
                        Messages.Warning(this, Resources.ErrorSendedQuery + m2.Mess);
                    break;
                default:
                    Messages.Error(this, "Неверно выбран тип запроса");
                    return;
            }
        }

        private void FillTableKontragents()
        {
            // The select list is in the same order as the grid's 33 columns, with versionWb
            // selected twice for colClientVersionWb and colVersionWb. Actual is the constant 1 for
            // every row and feeds the hidden colKontragentActual column.
            var query = "select c.id, c.ClientRegId, c.INN, c.KPP, c.FullName, c.ShortName, c.State, c.Country, c.RegionCode, " +
                        "c.Description, c.IsProducers, c.[Index], c.area, c.city, c.place, c.street, c.house, c.building, c.liter, 1 Actual, " +
                        "c.versionWb, c.ogrn, c.contract, c.post, c.fio, c.license, c.IsLicense, " +
                        "c.versionWb, c.LicDateStart, c.LicDateEnd, c.LicWho, c.Address, c.LicTypeOfActivity " +
                        "from Clients c ";
            var param = new List<SqlParameter>();

            if (filter.Count > 0)
            {
                query += " where ";
                foreach (var item in filter)
                {
                    switch (item.Key)
                    {
                        case EnumFilter.ByName:
                            // One @query value is matched as a substring against the INN, the
                            // registration id and the full name together.
                            query += "(c.inn like '%' + @query + '%' or c.ClientRegId like '%' + @query + '%' or c.fullname like '%' + @query + '%') and ";
                            param.Add(new SqlParameter("@query", item.Value));
                            break;
                        case EnumFilter.ByRegId:
                            query += "c.ClientRegId=@id and ";
                            param.Add(new SqlParameter("@id", item.Value));
                            break;
                    }
                }
                // Drops the five characters of the " and " left after the last condition.
                query = query.Substring(0, query.Length - 5);
            }

            query += " order by Actual";

            DbFunc.GetTable(tableContragent, query, param.Count > 0 ? param.ToArray() : null);
        }

        public override string GetTip()
        {
            return "Контрагенты";
        }

        public override bool Closing()
        {
            return true;
        }

        /// <summary>
        /// Loads the grid and builds the menu that GetMenu hands out; GetMenu returns null until
        /// this has run.
        /// </summary>
        public override void Init()
        {
            FillTableKontragents();

            var miHistory = new ToolStripMenuItem
            {
                Text = "История изменения"
            };
            miHistory.Click += miHistory_Click;
            MenuItems = new ToolStripItem[] { miHistory };
        }

        /// <summary>
        /// Opens the history dialog for the current row's registration id and disposes it once the
        /// modal dialog closes.
        /// </summary>
        private void miHistory_Click(object sender, EventArgs e)
        {
            if (tableContragent.CurrentRow == null)
                return;
            DHistoryKontragent d = new DHistoryKontragent(tableContragent.CurrentRow.Cells[colKontragentRegId.Index].Value.ToString());
            d.ShowDialog();
            d.Dispose();
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
        }

        /// <summary>
        /// Replaces the filter with the caller's dictionary rather than merging the two, then
        /// reloads.
        /// </summary>
        public override void Find(Dictionary<EnumFilter, string> f)
        {
            filter = f;
            FillTableKontragents();
        }

        public override ToolStripItem[] GetMenu()
        {
            return MenuItems;
        }

        public override Control GetBarcodeControl()
        {
            return null;
        }

        /// <summary>
        /// Clears every filter, including one given to the constructor or to Find, so the full list
        /// comes back.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            filter.Clear();
            FillTableKontragents();
        }

        /// <summary>
        /// Length is checked on the untrimmed text, and only the stored value is trimmed. For
        /// example, " a" has length 2 and filters by "a". A single character leaves the grid as it
        /// is, and empty text removes the filter.
        /// </summary>
        private void tbFilterKontragent_TextChanged(object sender, EventArgs e)
        {
            if (tbFilterKontragent.Text.Length > 1)
            {
                filter.Clear();
                filter.Add(EnumFilter.ByName, tbFilterKontragent.Text.Trim());
                FillTableKontragents();
            }
            else if (string.IsNullOrEmpty(tbFilterKontragent.Text))
            {
                filter.Clear();
                FillTableKontragents();
            }
        }

        /// <summary>
        /// After one confirmation, each selected row is deleted by its registration id. Any failed
        /// row sets fl, which gives a single warning at the end. The reload then clears the filter,
        /// but tbFilterKontragent keeps its text.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (tableContragent.SelectedRows.Count > 0)
            {
                if (Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No)
                    return;
                bool fl = false;
                foreach (DataGridViewRow row in tableContragent.SelectedRows)
                {
                    if (!DbFunc.DelKontragent(tableContragent.Rows[row.Index].Cells[colKontragentRegId.Name].Value.ToString()))
                        fl = true;
                }
                if (fl)
                    Messages.Warning(this, "Не все контрагенты были удалены. Возможно на них есть ссылки из документов.");
                filter.Clear();
                FillTableKontragents();
            }
        }

        /// <summary>
        /// Header cells give index -1 and are ignored. A data cell opens a new Kontragent tab
        /// filtered by ByRegId to the clicked row.
        /// </summary>
        private void tableContragent_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null || e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
            MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>() { { EnumFilter.ByRegId, tableContragent.Rows[e.RowIndex].Cells[colKontragentRegId.Name].Value.ToString() } }, EnumTabType.Kontragent);
        }

        /// <summary>
        /// When either value is null, Handled stays false and the grid's own comparison is used;
        /// otherwise UtilsDataGrid.CompareCellValues sets the order.
        /// </summary>
        private void tableContragent_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.CellValue1 == null || e.CellValue2 == null)
            {
                e.Handled = false;
                return;
            }
            e.SortResult = UtilsDataGrid.CompareCellValues(e.CellValue1, e.CellValue2);
            e.Handled = true;
        }

        /// <summary>
        /// Sends one "СИО" query per selected row, in order. The first failure shows its message
        /// and stops the loop, so queries already sent for earlier rows stay sent. The success
        /// message appears only when every query succeeded.
        /// </summary>
        private void btnQueryNotActual_Click(object sender, EventArgs e)
        {
            if (tableContragent.SelectedRows.Count == 0)
                return;
            Cursor = Cursors.WaitCursor;
            foreach (DataGridViewRow row in tableContragent.SelectedRows)
            {
                var param1 = new[] { new Parameter { Name = "СИО", Value = row.Cells[colKontragentRegId.Index].Value.ToString() } };
                var m2 = libMain.QueriesToUtm.QueryToUtm.QueryClient(param1, Requisites.FsrarId);
                if (!m2.Result)
                {
                    Messages.Error(this, m2.Mess);
                    Cursor = Cursors.Default;
                    return;
                }
            }
            Cursor = Cursors.Default;
            Messages.Information(this, Resources.QuerySended);
        }

        /// <summary>
        /// Only the ten editable columns lead to a save, and then all ten fields of the row are
        /// written together, keyed by ClientRegId. An empty LicWho or date is stored as DBNull,
        /// while the other empty fields are stored as empty strings.
        /// </summary>
        private void tableContragent_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || (e.ColumnIndex != colKontragentContract.Index && e.ColumnIndex != colKontragentOgrn.Index &&
                                   e.ColumnIndex != colKontragentPost.Index && e.ColumnIndex != colKontragentFio.Index &&
                                   e.ColumnIndex != colKontragentLicense.Index && e.ColumnIndex != colLicWho.Index &&
                                   e.ColumnIndex != colLicDateStart.Index && e.ColumnIndex != colLicDateEnd.Index &&
                                   e.ColumnIndex != colAddress.Index && e.ColumnIndex != colTypeOfActivityLic.Index))
                return;

            var query = "update Clients set Contract=@Contract, OGRN=@OGRN, Post=@Post, Fio=@fio, license=@license, LicWho=@LicWho, LicDateEnd=@LicDateEnd, " +
                        "LicDateStart=@LicDateStart, Address=@Address, LicTypeOfActivity=@LicTypeOfActivity " +
                        "where ClientRegId=@ClientRegId";
            // The DateTime.Parse calls rely on tableContragent_CellValidating, which lets through
            // only empty or parseable date text.
            var param = new[] { new SqlParameter("@Contract", tableContragent.Rows[e.RowIndex].Cells[colKontragentContract.Index].Value?.ToString()??""),
                                new SqlParameter("@OGRN", tableContragent.Rows[e.RowIndex].Cells[colKontragentOgrn.Index].Value?.ToString()??""),
                                new SqlParameter("@Post", tableContragent.Rows[e.RowIndex].Cells[colKontragentPost.Index].Value?.ToString()??""),
                                new SqlParameter("@fio", tableContragent.Rows[e.RowIndex].Cells[colKontragentFio.Index].Value?.ToString()??""),
                                new SqlParameter("@license", tableContragent.Rows[e.RowIndex].Cells[colKontragentLicense.Index].Value?.ToString()??""),
                                new SqlParameter("@ClientRegId", tableContragent.Rows[e.RowIndex].Cells[colKontragentRegId.Index].Value?.ToString()??""),
                                new SqlParameter("@LicWho", String.IsNullOrEmpty(tableContragent.Rows[e.RowIndex].Cells[colLicWho.Index].Value?.ToString()??"") ? DBNull.Value : tableContragent.Rows[e.RowIndex].Cells[colLicWho.Index].Value),
                                new SqlParameter("@LicDateEnd", String.IsNullOrEmpty(tableContragent.Rows[e.RowIndex].Cells[colLicDateEnd.Index].Value?.ToString()??"") ? DBNull.Value : (object)DateTime.Parse(tableContragent.Rows[e.RowIndex].Cells[colLicDateEnd.Index].Value?.ToString()??"")),
                                new SqlParameter("@LicDateStart", String.IsNullOrEmpty(tableContragent.Rows[e.RowIndex].Cells[colLicDateStart.Index].Value?.ToString()??"") ? DBNull.Value : (object)DateTime.Parse(tableContragent.Rows[e.RowIndex].Cells[colLicDateStart.Index].Value?.ToString()??"")),
                                new SqlParameter("@Address", tableContragent.Rows[e.RowIndex].Cells[colAddress.Index].Value?.ToString()??""),
                                new SqlParameter("@LicTypeOfActivity", tableContragent.Rows[e.RowIndex].Cells[colTypeOfActivityLic.Index].Value?.ToString()??"") };
            // A return value of -2 from ExecuteNonQuery is the only result treated here as a
            // failed save.
            if (DbFunc.ExecuteNonQuery(query, param) == -2)
            {
                Messages.Error(this, "Ошибка сохранения сертификата");
            }
        }

        private void contextMIHistory_Click(object sender, EventArgs e)
        {
            miHistory_Click(sender, e);
        }

        /// <summary>
        /// Addresses are linked through BaseId to the client's hidden id from colKontrId, not to
        /// the registration id.
        /// </summary>
        void FillTableAddress(string baseId)
        {
            string query =
                "select Id, Country,RegionCode,description,[Index],area,city,place,street,house,building,liter from ClientAddress where BaseId=@baseId";
            var param = new[] { new SqlParameter("@baseId", baseId) };
            DbFunc.GetTable(tableClientAddress, query, param);
        }

        /// <summary>
        /// Runs on every change of current row, so the address grid always shows the addresses of
        /// the focused client.
        /// </summary>
        private void tableContragent_SelectionChanged(object sender, EventArgs e)
        {
            if(tableContragent.CurrentRow==null)
                return;
            FillTableAddress(tableContragent.CurrentRow.Cells[colKontrId.Index].Value.ToString());
        }

        /// <summary>
        /// Replaces the stored IsLicense value with display text: true becomes "Есть", false
        /// becomes "Нет", and any other value, such as DBNull, becomes "Нет данных". Writing the
        /// cell raises CellValueChanged, but this column is not among the saved ones, so no update
        /// runs.
        /// </summary>
        private void tableContragent_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (tableContragent.Rows[e.RowIndex].Cells[colKontragentIsLicense.Index].Value.Equals(true))
            {
                tableContragent.Rows[e.RowIndex].Cells[colKontragentIsLicense.Index].Value = "Есть";
            }
            else if (tableContragent.Rows[e.RowIndex].Cells[colKontragentIsLicense.Index].Value.Equals(false))
            {
                tableContragent.Rows[e.RowIndex].Cells[colKontragentIsLicense.Index].Value = "Нет";
            }
            else
            {
                tableContragent.Rows[e.RowIndex].Cells[colKontragentIsLicense.Index].Value = "Нет данных";
            }
        }

        /// <summary>
        /// Setting e.Cancel keeps the user in a date cell whose non-empty text DateTime.TryParse
        /// cannot read. Empty text is allowed and is later saved as NULL.
        /// </summary>
        private void tableContragent_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if(e.RowIndex<0)
                return;
            if (e.ColumnIndex == colLicDateEnd.Index || e.ColumnIndex == colLicDateStart.Index)
            {
                DateTime dt;
                if (!String.IsNullOrEmpty(e.FormattedValue.ToString()) && !DateTime.TryParse(e.FormattedValue.ToString(), out dt))
                {
                    Messages.Error(this, Resources.NoCorrectEnter);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Inserts the text returned by GetPassword as a new address, with country fixed to '643',
        /// under the current client's hidden id. The address grid is reloaded only when the insert
        /// did not return -2.
        /// </summary>
        private void btnAddAddress_Click(object sender, EventArgs e)
        {
            if (tableContragent.CurrentRow == null)
                return;
            InputDialog form = new InputDialog("Введите адрес", false, null);
            if (form.ShowDialog() == DialogResult.OK)
            {
                var query = "insert into ClientAddress(BaseId, Country, description) values(@baseId, '643', @description)";
                var param = new[]
                {
                    new SqlParameter("@baseId", tableContragent.CurrentRow
                                .Cells[colKontrId.Index].Value?.ToString()),
                    new SqlParameter("@description", form.GetPassword().Trim())
                };
                if (DbFunc.ExecuteNonQuery(query, param) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }
                FillTableAddress(tableContragent.CurrentRow.Cells[colKontrId.Index].Value.ToString());
            }
        }

        /// <summary>
        /// Deletes the current address by its hidden id once confirmed. The result of the delete is
        /// not checked before the address grid is reloaded for the current client.
        /// </summary>
        private void btnDelAddress_Click(object sender, EventArgs e)
        {
            if (tableClientAddress.CurrentRow == null)
                return;

            if (Messages.Question(this, "Удалить выделенный адрес?")==DialogResult.No)
                return;

            DbFunc.ExecuteNonQuery("delete from ClientAddress where id=@id",
                new[] { new SqlParameter("@id", tableClientAddress.CurrentRow
                    .Cells[colAddId.Index].Value?.ToString()) });

            if (tableContragent.CurrentRow != null)
                FillTableAddress(tableContragent.CurrentRow.Cells[colKontrId.Index].Value.ToString());
        }
    }
}
