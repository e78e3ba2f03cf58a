/*
 * Runs a two-page panel for shop balance acts, charge-on and write-off, stored in ActBalansShop
 * with positions in ActBalansShopSpec and excise marks in ActBalansShopMark. Page 0 lists acts
 * through FillTable, which narrows them by the status and type combos, the date pickers and the
 * filter dictionary, and shows the tickets of the selected row. Page 1 edits the act held in
 * currentAct, the state that nearly every handler reads. Position and mark edits go to the
 * database immediately, while header fields are written only by Save, tracked through isModify and
 * offered again in CheckModify. Many editing handlers first call CheckStatusDoc, and sending
 * builds an xsdV2.Documents from DbFunc data after date, quantity and rest checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EGAIS.Dialog;
using EGAIS.Properties;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using xsdV2 = talveRia.xsdV2;

namespace EGAIS.Panels
{
    public partial class PanelActChargeShop : MainPanelClass
    {
        #region Поля
        /// <summary> Текущий документ </summary>
        DocIdNumberType currentAct = new DocIdNumberType();

        /// <summary> Фильтр поиска </summary>
        Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();

        /// <summary> Были ли изменения </summary>
        bool isModify = false;
        /// <summary> Не обновлять таблицу тикетов </summary>
        bool notUpdateTiket = false;

        /// <summary> Пункты меню панели </summary>
        ToolStripItem[] menuItems;

        /// <summary>
        /// Kept as a field so other handlers can toggle it: Init starts it disabled,
        /// SetStatusControl enables it only while an editable act is open, and btnClose_Click
        /// disables it again.
        /// </summary>
        ToolStripMenuItem miLoadFromFile = new ToolStripMenuItem("марки из файла");
        /// <summary>
        /// Enabled by btnNew_Click for new charge-on acts and by btnOpen_Click for charge-on acts
        /// whose status cell is "0"; its handler fills the act through
        /// DbFunc.FillDeficitBalanceActChargeShop.
        /// </summary>
        ToolStripMenuItem miFillDeficitBalance = new ToolStripMenuItem("Заполнить отрицательными остатками");
        /// <summary>
        /// Enabled for write-off acts in the same places; its handler copies each row's register-2
        /// rest into the quantity column.
        /// </summary>
        ToolStripMenuItem miFillBalance = new ToolStripMenuItem("Заполнить положительными остатками");


        /// <summary>
        /// Alc codes for which AddMark has already sent a product query to the UTM during this
        /// panel's life, so scanning several marks of the same unknown product sends one query, not
        /// one per mark. Nothing shown ever clears it.
        /// </summary>
        readonly List<string> queryAlcCodes = new List<string>();

        /// <summary> Диалог фильтра </summary>
        DFilterAct dialogFilter = new DFilterAct();
        #endregion

        #region Конструкторы
        /// <summary> Создание панели актов постановки на баланс </summary>
        public PanelActChargeShop()
        {
            // Must run first: every later statement reads controls that InitializeComponent
            // creates.
            InitializeComponent();

            // With the fixed SizeMode set in the designer, this makes the tab headers practically
            // invisible, so the user cannot switch pages by clicking; the code switches between
            // list and editor through SelectTab.
            tabControlMain.ItemSize = new Size(0, 1);

            // The item order is part of the logic: FillTable maps SelectedIndex 1 to 4 to status
            // conditions, and the colours match the ones tableActs_RowsAdded paints on the id
            // cell. Inserting an item here shifts every mapping.
            cbStatusTTN.Items.AddRange(new object[]
                                           {
                                               new ColorTTNStatus(Color.White, "Все"),
                                               new ColorTTNStatus(Color.MediumSeaGreen, "Проведённые"),
                                               new ColorTTNStatus(Color.OrangeRed, "Отклонённые"),
                                               new ColorTTNStatus(Color.Orange, "Редактируется"),
                                               new ColorTTNStatus(Color.LightSteelBlue, "Ожидает подтверждение"),
                                           });

            // Setting SelectedIndex raises SelectedIndexChanged, whose handlers call FillTable;
            // with this flag set FillTable returns at once, so no query runs before Init loads the
            // list.
            notUpdateTiket = true;
            cbStatusTTN.SelectedIndex = 0;
            cbDocType.SelectedIndex = 0;
            notUpdateTiket = false;

            // Any error while reading the stored dates or assigning them to the pickers, for
            // example a stored value outside the picker's allowed range, is swallowed so the panel
            // still opens with unchecked pickers.
            try
            {
                // DateTime.MinValue means "no date saved": FillTable writes MinValue whenever a
                // picker is unchecked, so only checked dates come back on the next start.
                if (Settings.Default.FilterStartDateActShop != DateTime.MinValue)
                {
                    dateTimeFrom.Value = Settings.Default.FilterStartDateActShop;
                    dateTimeFrom.Checked = true;
                }

                if (Settings.Default.FilterEndDateActsShop != DateTime.MinValue)
                {
                    dateTimeTo.Value = Settings.Default.FilterEndDateActsShop;
                    dateTimeTo.Checked = true;
                }
            }
            catch
            {}
        }


        /// <summary>
        /// Runs the parameterless constructor first, then replaces the filter with the caller's
        /// dictionary itself; FillTable later removes and adds date keys in that same instance.
        /// </summary>
        public PanelActChargeShop(Dictionary<EnumFilter, string> f)
            : this()
        {
             filter = f;
        }
        #endregion

        /// <summary> Возвращает тип вкладки </summary>
        public override EnumTabType GetTabType()
        {
            return EnumTabType.ActShop;
        }

        /// <summary> Возвращает ИД текущего документа (-1 - нет выбранного документа) </summary>
        public override int GetDocId()
        {
            // -1 is the "no document" answer when the list has no current row. Int32.Parse throws
            // if the id cell does not hold an integer.
            if (tableActShop.CurrentRow == null) return -1;
            return Int32.Parse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString());
        }

        /// <summary>
        /// Fills the reason combo with the write-off enum in declaration order. Save casts
        /// SelectedIndex back to the enum, and tableActs_RowsAdded casts the stored number the
        /// other way, so the index must equal the enum value for this list to round-trip.
        /// </summary>
        private void FillTypeWriteOff()
        {
            cbTypeWriteOff.Items.Clear();
            foreach (object o in Enum.GetValues(typeof(talveRia.xsdV2.TypeWriteOff1)))
                cbTypeWriteOff.Items.Add(o);
            // Items.Clear leaves the index at -1, so selecting 0 raises
            // cbTypeWriteOff_SelectedIndexChanged, which sets isModify; the next line undoes that
            // so a freshly filled combo does not count as a user edit.
            cbTypeWriteOff.SelectedIndex = 0;
            isModify = false;
        }

        /// <summary>
        /// Same as FillTypeWriteOff but with the charge-on reasons; the same
        /// index-equals-enum-value rule applies because Save casts SelectedIndex to TypeChargeOn.
        /// </summary>
        private void FillTypeChargeOn()
        {
            cbTypeWriteOff.Items.Clear();
            foreach (object o in Enum.GetValues(typeof(talveRia.xsdV2.TypeChargeOn)))
                cbTypeWriteOff.Items.Add(o);
            cbTypeWriteOff.SelectedIndex = 0;
            isModify = false;
        }

        /// <summary> Заполнение списка актов </summary>
        private void FillTable()
        {
            // Set by the constructor, SelectRowInTable and FillTable itself while the grid or
            // combos are changed from code; the reload is skipped instead of run again in the
            // middle of another update.
            if (notUpdateTiket) return;
            // The three empty literals keep the select list aligned with the grid's sixteen
            // columns one for one; they land in the type, status and reason view columns, which
            // tableActs_RowsAdded fills with readable text.
            string sql = "SELECT id, number, actdate, note, type, status, RegId, typeWriteOff, '', '', '', TransportId, " +
                         "fname, RegNumberActOff,ExtDocNumber, ExtDocType from ActBalansShop where UtmId=" +
                         Requisites.UtmId;

            string st = null;
            // Index 0 ("Все") adds nothing. For example index 2 appends " and (status=<ActReject>
            // or status=<ActOperationReject>)", showing both kinds of rejected acts under one
            // item.
            switch (cbStatusTTN.SelectedIndex)
            {
                case 1:
                    st = " and status=" + (int) EnumStatusActCharge.ActOperationAccepted;
                    break;
                case 2:
                    st = " and (status=" + (int) EnumStatusActCharge.ActReject + " or status=" +
                         (int) EnumStatusActCharge.ActOperationReject + ")";
                    break;
                case 3:
                    st = " and Status=" + (int) EnumStatusActCharge.NoAct;
                    break;
                case 4:
                    st = " and (status=" + (int) EnumStatusActCharge.ActSended + " or status=" +
                         (int) EnumStatusActCharge.ActAccepted + ")";
                    break;
            }

            // The user's sort column and direction are captured before the reload and re-applied
            // afterwards, because refilling the grid would otherwise lose them.
            var cs = tableActShop.SortedColumn;
            var so = tableActShop.SortOrder;

            if (!string.IsNullOrEmpty(st)) sql += st;
            // Matches the designer's items: 0 is all acts, 1 charge-on, 2 write-off.
            switch (cbDocType.SelectedIndex)
            {
                case 1:
                    sql += " and Type=" + (int) EnumActCharge.On;
                    break;
                case 2:
                    sql += " and Type=" + (int) EnumActCharge.Off;
                    break;
            }

            List<SqlParameter> l = new List<SqlParameter>();

            // Both stored dates are reset and then rewritten only for checked pickers; the values
            // reach disk when Closing or CheckModify calls Settings.Default.Save.
            Settings.Default.FilterStartDateActShop = DateTime.MinValue;
            Settings.Default.FilterEndDateActsShop = DateTime.MinValue;

            // Dictionary.Add throws on a duplicate key, so the old date entry is removed first.
            // This also drops any date the caller put in the filter when the matching picker is
            // unchecked.
            filter.Remove(EnumFilter.ByDateFrom);
            if (dateTimeFrom.Checked)
            {
                // Stored as text in the current culture and parsed back below with
                // DateTime.TryParse in the same culture, so the date survives the round trip.
                filter.Add(EnumFilter.ByDateFrom, dateTimeFrom.Value.Date.ToString());
                Settings.Default.FilterStartDateActShop = dateTimeFrom.Value.Date;
            }

            filter.Remove(EnumFilter.ByDateTo);
            if (dateTimeTo.Checked)
            {
                filter.Add(EnumFilter.ByDateTo, dateTimeTo.Value.Date.ToString());
                Settings.Default.FilterEndDateActsShop = dateTimeTo.Value.Date;
            }
            DateTime dd;


            // Each known key appends one condition and, where needed, one SqlParameter; keys
            // without a case here, such as ByTransportId, add nothing to the query.
            foreach (KeyValuePair<EnumFilter, string> p in filter)
            {
                switch (p.Key)
                {
                    // A date that fails to parse adds no condition instead of raising an error.
                    case EnumFilter.ByDateFrom:
                        if (DateTime.TryParse(p.Value, out dd))
                        {
                            sql += " and ActDate>=@date";
                            l.Add(new SqlParameter("@date", dd.Date));
                        }
                        break;
                    case EnumFilter.ByDateTo:
                        if (DateTime.TryParse(p.Value, out dd))
                        {
                            sql += " and ActDate<=@dateTo";
                            l.Add(new SqlParameter("@dateTo", dd.Date));
                        }
                        break;
                    // The id value is passed as a string parameter and compared with the integer
                    // id column by the server.
                    case EnumFilter.ById:
                        sql += " and id=@docId";
                        l.Add(new SqlParameter("@docId", p.Value ?? string.Empty));
                        break;
                    // Finds acts that have at least one position with this alc code, by looking up
                    // BaseId in the positions table.
                    case EnumFilter.ByAlcCode:
                        sql += " and id in (select BaseId from ActBalansShopSpec where AlcCode=@alcCode)";
                        l.Add(new SqlParameter("@alcCode", p.Value ?? string.Empty));
                        break;
                    case EnumFilter.ByNumber:
                        // '%' on both sides makes this a substring match: searching "12" also
                        // returns an act numbered "A-120".
                        sql += " and number like '%' + @number + '%'";
                        l.Add(new SqlParameter("@number", p.Value ?? string.Empty));
                        break;
                    case EnumFilter.ByRegId:
                        sql += " and RegId like '%' + @regId + '%'";
                        l.Add(new SqlParameter("@regId", p.Value ?? string.Empty));
                        break;
                    // Same sub-select idea as the alc code filter, but against the marks table, so
                    // an act matches when any of its marks equals the code exactly.
                    case EnumFilter.ByMark:
                        sql += " and id in (select BaseId from ActBalansShopMark where MarkCode=@markCode)";
                        l.Add(new SqlParameter("@markCode", p.Value ?? string.Empty));
                        break;
                }
            }
            
            // Newest acts first; a sort chosen by the user is re-applied after loading.
            sql += " order by id desc";
            // While the grid is refilled, SelectionChanged fires repeatedly; the flag makes each
            // of those calls skip the ticket query, and one explicit call at the end loads tickets
            // for the final current row.
            notUpdateTiket = true;
            DbFunc.GetTable(tableActShop, sql, l.ToArray());
            notUpdateTiket = false;

            // Converts the grid's SortOrder into the ListSortDirection that DataGridView.Sort
            // expects.
            if (cs != null && so != System.Windows.Forms.SortOrder.None)
                tableActShop.Sort(cs, so == System.Windows.Forms.SortOrder.Ascending
                                          ? System.ComponentModel.ListSortDirection.Ascending
                                          : System.ComponentModel.ListSortDirection.Descending);

            // Called with nulls because the handler ignores its arguments; it refreshes tickets,
            // the row highlight and the send button for the current row.
            tableActs_SelectionChanged(null, null);
        }

        /// <summary> Возвращает текст для вкладки </summary>
        public override string GetTip()
        {
            // Fixed caption for the tab that hosts this panel.
            return "Акты (Регистр 2)";
        }


        /// <summary> Вызывается при закрытии вкладки </summary>
        public override bool Closing()
        {
            // Settings are saved before asking about unsaved changes, so the date filter persists
            // even if the user then cancels closing.
            Settings.Default.Save();

            // Passes on CheckModify's answer: false when the user chose Cancel or when the save
            // failed.
            return CheckModify();
        }

        /// <summary> Инициализация списки, вызывается при инициализации компонента </summary>
        public override void Init()
        {
            // Заполняем список актов
            FillTable();

            // Инициализируем меню
            ToolStripMenuItem miCopyAct = new ToolStripMenuItem("Создать копию акта");
            // Items built here are local and live only in menuItems; the three field items are the
            // ones other handlers enable and disable later.
            miCopyAct.Click += miCopyAct_Click;

            ToolStripMenuItem miActFromSale = new ToolStripMenuItem("Создать акт списания САП по продажам");
            miActFromSale.Click += miActFromSale_Click;

            // Handlers are attached to the field items on each call, so Init is meant to run once;
            // a second call would attach a second Click handler to each of them.
            miLoadFromFile.Click += miLoadFromFile_Click;
            miLoadFromFile.Enabled = false;

            ToolStripMenuItem miImportFromUs = new ToolStripMenuItem("строк из учётной системы");
            miImportFromUs.Click += miImportFromUs_Click;

            ToolStripMenuItem miImportFromProcess = new ToolStripMenuItem("строк процесса подсчёта марок");
            miImportFromProcess.Click += miImportFromProcess_Click;

            // Groups the three import sources (mark file, accounting system rows, mark-counting
            // process rows) under one submenu.
            ToolStripMenuItem miImport = new ToolStripMenuItem("Импорт");
            miImport.DropDownItems.AddRange(new ToolStripItem[] {miLoadFromFile, miImportFromUs, miImportFromProcess});

            miFillDeficitBalance.Click += miFillDeficitBalance_Click;
            miFillDeficitBalance.Enabled = false;

            miFillBalance.Click += miFillBalance_Click;
            miFillBalance.Enabled = false;

            ToolStripMenuItem miFillPrice = new ToolStripMenuItem("Заполнить ценами из справочника алкопродукции");
            miFillPrice.Click += miFillPrice_Click;

            // The array order is the menu order; GetMenu returns this array and so returns null
            // until Init has run.
            menuItems = new ToolStripItem[] { miCopyAct, miActFromSale, miImport, miFillDeficitBalance, miFillBalance, 
                miFillPrice };
        }

        /// <summary>
        /// Imports marks recorded by the mark-counting process. It works only on the editor page,
        /// for an act whose mark buttons are enabled and whose stored status still allows editing.
        /// </summary>
        private void miImportFromProcess_Click(object sender, EventArgs e)
        {
            if (!btnAddMark.Enabled || tabControlMain.SelectedIndex == 0 || !CheckStatusDoc()) return;

            DProcessMark dd = new DProcessMark();

            if (dd.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                string err = string.Empty;
                foreach (int rowNum in dd.GetSelectedRows())
                {
                    // Each selected dialog row yields one value, used as ProcessMarkSpec.BaseId to
                    // read all mark codes of that process document.
                    object[][] os = DbFunc.GetObjects("select MarkCode from ProcessMarkSpec where BaseId=" + dd.GetValue(rowNum), 
                        null);

                    foreach (object[] o in os)
                    {
                        // Empty result rows are skipped rather than treated as a mark.
                        if (o == null || o.Length == 0) continue;
                        string mark = (o[0] + string.Empty).Trim();

                        // Invalid codes are only logged; valid ones go through AddMark, and its
                        // message, if any, is logged next to the code.
                        if (!UtilsMore.CheckMarkCode(mark))
                            err += mark + " - неверный код\n";
                        else
                        {
                            string ss = AddMark(mark);
                            if (!string.IsNullOrEmpty(ss)) err += mark + " - " + ss + "\n";
                            // Set for every valid code, even when AddMark returned a warning,
                            // because a warning does not always mean the mark was not added.
                            isModify = true;
                        }
                    }
                }
                // Reloads all positions from the database, since AddMark has changed quantities
                // row by row.
                FillTableSpec();
                Cursor = Cursors.Default;
                // All problems of the whole import are shown together in one non-modal log window.
                if (!string.IsNullOrEmpty(err))
                    new DLog(err).Show();
            }
        }

        /// <summary>
        /// Runs only on the editor page for a draft write-off act whose reason index is 8, the same
        /// condition SetStatusControl uses to show the price column.
        /// </summary>
        private void miFillPrice_Click(object sender, EventArgs e)
        {
            if (tabControlMain.SelectedIndex != 1 || currentAct.Type != (int) EnumActCharge.Off || 
                cbTypeWriteOff.SelectedIndex != 8 || !CheckStatusDoc()) return;

            // The prices are written by DbFunc; the grid is reloaded only on success so it shows
            // what the database now holds.
            ResultFunc rf = DbFunc.UpdatePriceActCharge(currentAct.Id);

            if (!rf.Result)
            {
                Messages.Error(this, rf.Mess);
                return;
            }

            FillTableSpec();
        }

        /// <summary>
        /// Every assignment raises tableActSpec_CellValueChanged, which writes the quantity to the
        /// database and recolours the cell, so each row costs a status check and an update.
        /// </summary>
        private void miFillBalance_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in tableActShopSpec.Rows)
                row.Cells[colActSpecQuantity.Index].Value = row.Cells[colActSpecGood.Index].Value;
        }

        /// <summary>
        /// Replaces the whole specification with rows from an external accounting document. It
        /// needs an editable act on the editor page, and it asks first when positions already
        /// exist.
        /// </summary>
        private void miImportFromUs_Click(object sender, EventArgs e)
        {
            if (!btnSave.Enabled || tabControlMain.SelectedIndex == 0) return;

            if (tableActShopSpec.RowCount > 0 &&
                Messages.Question(this, "Спецификация документа будет удалена. Вы хотите продожить?") == DialogResult.No)
                return;

            // The prompt asks for an incoming document number for charge-on acts and an outgoing
            // one for write-off acts.
            var s = currentAct.Type == (int) EnumActCharge.On ? "№ приходной накладной" : "№ расходной накладной";

            InputDialog d = new InputDialog(s, false, null);

            if (d.ShowDialog() == DialogResult.OK)
            {
                // The number typed into the dialog is read through GetPassword and trimmed before
                // use.
                ImportToTtnFromWo(d.GetPassword().Trim());
                FillTableSpec();
            }
        }

        /// <summary>
        /// Deletes the act's marks and positions, reads lines of external document id, maps each
        /// article to an alc code and inserts one position per line, then records the external
        /// number and type in the act header.
        /// </summary>
        private void ImportToTtnFromWo(string id)
        {
            try
            {
                // Marks are deleted before positions, both keyed by the act id; ExecuteNonQuery
                // returning -2 is treated as failure throughout this panel.
                string sql = "delete from ActBalansShopMark where BaseId=" + currentAct.Id;

                if (DbFunc.ExecuteNonQuery(sql) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }

                // Once the old lines are gone, a later failure leaves the act with only part of
                // the imported lines.
                sql = "delete from ActBalansShopSpec where BaseId=" + currentAct.Id;

                if (DbFunc.ExecuteNonQuery(sql) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }

                using (var externalCommand = ExternalDb.GetDb().CreateCommand())
                {
                    Dictionary<string, object> param = new Dictionary<string, object> { { "docid", id } };
                    // The external query text comes from DbFunc: the incoming-document query for
                    // charge-on acts, the outgoing one for write-off acts.
                    externalCommand.CommandText = DbFunc.GetExtSQL(currentAct.Type == (int)EnumActCharge.On
                                                                              ? EnumExtQueryType.LinkTtnWISpec
                                                                              : EnumExtQueryType.LinkTtnWOSpec);
                    // Counts '?' and ':' placeholders; more than one means the query takes a
                    // second parameter, so doctype is added. For example "…where id=? and type=?"
                    // has two and receives both values.
                    if (externalCommand.CommandText.Count(x => x == '?' || x == ':') > 1)
                        param.Add("doctype", currentAct.Type == (int)EnumActCharge.On ? "WI" : "WO");
                    // Only the log call depends on ExtQueryToLog; the parameters below are added
                    // in every case.
                    if (Requisites.ExtQueryToLog)
                        Log.Add(externalCommand.CommandText + "/docid=" + id + ";doctype=" + 
                            (currentAct.Type == (int)EnumActCharge.On ? "WI" : "WO"));
                        externalCommand.Parameters.AddRange(ExternalDb.GetParameters(param, Requisites.Utm));
                    using (var reader = externalCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column 0 becomes the position's Identity, column 2 the article,
                            // column 4 the quantity.
                            object identity = reader.GetValue(0);
                            string article = reader.GetValue(2) + string.Empty;
                            // decimal.Parse throws on a non-numeric quantity; the outer catch then
                            // ends the import, keeping lines already inserted and skipping the
                            // header update.
                            decimal quantity = decimal.Parse(reader.GetValue(4) + string.Empty);
                            sql = "select alccode from ApLinks where article=@article";

                            var param1 = new[] {new SqlParameter("@article", article)};
                            object[][] oo = DbFunc.GetObjects(sql, param1);
                            // An article without a link in ApLinks is reported and its line
                            // skipped; the import continues with the next line.
                            if (oo == null ||  oo.Length == 0)
                            {
                                Messages.Error(this, "Не найден алкокод для артикула " + article);
                                continue;
                            }

                            object alccode = oo[0][0]; //алкокод
                            // Several alc codes for one article: the user picks one from a table
                            // showing the register-1 and register-2 rests of each candidate.
                            // Cancelling or choosing nothing keeps the first code found.
                            if (oo.Length > 1)
                            {
                                sql = "select a.AlcCode Алкокод, a.fullname Наименование, coalesce(sum(r1.quantity), 0) Остаток_регистр1, coalesce(sum(r2.quantity), 0) Остаток_регистр2 " +
                                    "from Ap a " +
                                    "left join RestsTmp r1 ON a.AlcCode=r1.AlcCode and r1.utmid=" + Requisites.UtmId +
                                    " left join RestsShopTmp r2 ON a.AlcCode=r2.AlcCode and r2.utmid=" + Requisites.UtmId +
                                    " where a.AlcCode in (";
                                foreach (object[] o in oo)
                                {
                                    if (!sql.EndsWith("(")) sql += ",";
                                    sql += "'" + o[0] + "'";
                                }
                                sql += ") group by a.AlcCode, a.fullname";

                                DUniversnalTable d = new DUniversnalTable(this, sql, false);
                                d.SetTitle("Для артикула " + article + " несколько алкокодов");
                                d.SetMultiSelect(false);
                                if (d.ShowDialog() == DialogResult.OK) 
                                    if (!string.IsNullOrEmpty(d.GetValue(0)))
                                        alccode = d.GetValue(0);
                            }
                            // Identity comes from the external row rather than from the grid's
                            // next number.
                            sql = "insert into ActBalansShopSpec ([BaseId],[Identity],[AlcCode],[Quantity],[Article]) values(" +
                                currentAct.Id +
                                ", @identity, @alccode, @quantity, @article)";
                            var param2 = new[]
                            {
                                new SqlParameter("@identity", identity ?? DBNull.Value),
                                new SqlParameter("@alccode", alccode + string.Empty),
                                new SqlParameter("@quantity", quantity),
                                new SqlParameter("@article", article)
                            };

                            // An insert failure stops the import at once; inserted lines stay and
                            // the header is not updated.
                            if (DbFunc.ExecuteNonQuery(sql, param2) == -2)
                            {
                                Messages.Error(this, "Ошибка выполнения запроса");
                                return;
                            }
                        }
                    }
                }

                // Runs only after every line was read; ExtDocType receives the act's type number.
                sql = "update ActBalansShop set ExtDocNumber=@extDocNumber, ExtDocType=" + currentAct.Type +
                    " where id=" + currentAct.Id;
                DbFunc.ExecuteNonQuery(sql, new[] { new SqlParameter("@extDocNumber", id) });
            }

            catch (Exception e)
            {
                Log.Add(e.Message, e.StackTrace);
                Messages.Error(this, e.Message);
            }
        }

        /// <summary>
        /// Asks before filling only when positions exist; the clearing and filling are done by
        /// DbFunc for the current act id.
        /// </summary>
        private void miFillDeficitBalance_Click(object sender, EventArgs e)
        {
            if (tableActShopSpec.RowCount > 0 && Messages.Question(
                this, "Спецификация документа не пустая. Очистить документ?") == DialogResult.No)
                return;

            ResultFunc rf = DbFunc.FillDeficitBalanceActChargeShop(currentAct.Id);

            // On failure DbFunc's message is shown and the grid keeps its old content.
            if (!rf.Result)
            {
                Messages.Error(this, rf.Mess);
                return;
            }

            FillTableSpec();
        }

        /// <summary>
        /// Creates a write-off act from one external sales document of a chosen date, refusing a
        /// document that already has a sent or accepted write-off.
        /// </summary>
        private void miActFromSale_Click(object sender, EventArgs e)
        {
            NewActShop d = new NewActShop(true, false);
            if (d.ShowDialog() != DialogResult.OK) return;

            // The sales query always receives the date; the FSRAR id is added only when the query
            // text has more than one placeholder.
            Dictionary<string, object> param = new Dictionary<string, object> { { "ddate", d.GetDate().Date } };
            string s = DbFunc.GetExtSQL(EnumExtQueryType.SaleForDate);
            if (s.Count(x => x == '?' || x == ':') > 1)
                param.Add("fsrarid", Requisites.FsrarId);

            DExtTable dd = new DExtTable();
            dd.UpdateTable(s, param);
            if (dd.ShowDialog() == DialogResult.OK)
            {
                // Only acts sent, accepted or operation-accepted block a second write-off; drafts
                // and rejected acts from the same document do not. ExtDocType 3 is the value
                // tableActs_RowsAdded shows as a cash document.
                string sql = "select 1 from ActBalansShop where ExtDocNumber=@extDocNumber and ExtDocType=3 and utmid=" +
                             Requisites.UtmId +
                             " and status in (" + (int) EnumStatusActCharge.ActSended + ", " +
                             (int) EnumStatusActCharge.ActAccepted + ", " +
                             (int) EnumStatusActCharge.ActOperationAccepted + ")";
                if (DbFunc.GetObject(sql, new[] { new SqlParameter("@extDocNumber", dd.GetValue(0) ?? string.Empty) }) != null)
                {
                    Messages.Warning(this, "На основании выбранного документа уже имеется списание");
                    return;
                }

                List<DocSpec> lds;
                try
                {
                    // Reading the sale lines from the external database may throw; the error is
                    // logged and shown, and no act is created.
                    lds = ExternalDb.GetActSpecFromSale(dd.GetValue(0));
                }
                catch (Exception ex)
                {
                    Log.Add(ex.Message, ex.StackTrace);
                    Messages.Error(this, ex.Message);
                    return;
                }
                // An empty note from the dialog is replaced by the external document number.
                var s1 = (string.IsNullOrEmpty(d.GetNote())) ? dd.GetValue(0) : d.GetNote();
                ResultFunc rf = DbFunc.GenerateActFromSale(lds, d.GetDate(), s1, d.GetActType(), 
                    d.GetTypeWriteOff(), dd.GetValue(0), d.GetRegNumberActOff(), dd.GetValue(0));
                if (!rf.Result)
                {
                    Messages.Error(this, rf.Mess);
                    return;
                }
                // On success rf.Obj holds an IdObject: Id is the new act, Obj a list of rows.
                IdObject ido = (IdObject)rf.Obj;

                currentAct.Id = ido.Id;
                var olol = (List<object[]>)ido.Obj;
                // The list window appears only when the list holds more than one row.
                if (olol.Count > 1) new DLogTable(olol).Show();

                // currentAct.Id was set to the new act, so SelectRowInTable can move the cursor
                // onto it after the reload.
                FillTable();
                SelectRowInTable(); // переносим курсор на созданный документ
            }
        }

        /// <summary>
        /// Copies the selected act through DbFunc.CopyActShop, refusing acts already sent or
        /// accepted, then selects the copy in the list.
        /// </summary>
        private void miCopyAct_Click(object sender, EventArgs e)
        {
            if (tableActShop.CurrentRow == null) return;
            if (Messages.Question(this, Resources.QuestionCopyDoc) == DialogResult.No) return;
            EnumStatusActCharge t;
            // Enum.TryParse accepts the numeric text in the status cell; text it cannot parse
            // aborts the copy with an error.
            if (!Enum.TryParse(tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString(), out t))
            {
                Messages.Error(this, "Ошибка каста статуса документа");
                return;
            }
            switch (t)
            {
                case EnumStatusActCharge.ActAccepted:
                case EnumStatusActCharge.ActOperationAccepted:
                case EnumStatusActCharge.ActSended:
                    Messages.Warning(this, "Недопустимый статус документа");
                    return;
            }

            // currentAct id, type and number are overwritten from the selected row; Status is left
            // as it was.
            Int32.TryParse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString(),
                           out currentAct.Id);

            Int32.TryParse(tableActShop.CurrentRow.Cells[colActType.Index].Value.ToString(),
                           out currentAct.Type);

            currentAct.Number = tableActShop.CurrentRow.Cells[colActNumber.Index].Value.ToString();

            var docIdNumberType = DbFunc.CopyActShop(currentAct.Id);
            if (docIdNumberType == null)
            {
                Messages.Error(this, Resources.ErrorCopyDoc);
                return;
            }
            // Pointing currentAct at the copy is what makes SelectRowInTable move to the new row.
            currentAct.Id = docIdNumberType.Id;
            FillTable();
            SelectRowInTable();
        }

        /// <summary>
        /// Returns the position number (PosId) holding this mark in the current act, or an empty
        /// string when it is absent, because a null result concatenated with string.Empty gives "".
        /// </summary>
        string MarkContains(string code)
        {
            return DbFunc.GetObject(
                "select posid from ActBalansShopMark where BaseId=" + currentAct.Id + " and MarkCode=@code",
                new[] { new SqlParameter("@code", code ?? string.Empty) }) 
                + string.Empty;
        }

        /// <summary> Обновляет панель </summary>
        public override void UpdatePanel(bool noCloseDoc = false)
        {
            // With noCloseDoc the list is reloaded only while it is the visible page, so an open
            // act stays on screen; otherwise the panel returns to the list and drops the filter
            // without asking about unsaved changes.
            if (noCloseDoc)
            {
                if (tabControlMain.SelectedIndex == 0) FillTable();
            }
            else
            {
                tabControlMain.SelectTab(0);
                filter.Clear();
                FillTable();
            }
        }

        /// <summary> Отбор документов по фильтру </summary>
        public override void Find(Dictionary<EnumFilter, string> f)
        {
            // The filter is replaced only if CheckModify allows leaving the open act.
            if (CheckModify())
            {
                tabControlMain.SelectTab(0);
                filter = f;
                // With both pickers unchecked, FillTable removes any ByDateFrom and ByDateTo
                // entries from f, so only f's other keys narrow the list.
                dateTimeFrom.Checked = false;
                dateTimeTo.Checked = false;
                FillTable();
            }
        }
        
        /// <summary> Возвращает меню </summary>
        public override ToolStripItem[] GetMenu()
        {
            return menuItems;
        }

        /// <summary>Возвращает контрол для имитации штрихкода</summary>
        public override Control GetBarcodeControl()
        {
            // This panel supplies no control for barcode simulation.
            return null;
        }

        /// <summary> Перечитать список документов </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The current id is remembered so SelectRowInTable can put the cursor back on the same
            // act after the reload.
            if (tableActShop.CurrentRow != null)
                Int32.TryParse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString(),
                               out currentAct.Id);
            filter.Clear();
            FillTable();
            SelectRowInTable();
        }

        /// <summary> Проверяет, наличия изменений и запрашивает сохранять ли изменения документа </summary>
        private bool CheckModify()
        {
            // The splitter position is stored on every call, even when nothing else changes.
            Settings.Default.SplitterAct = splitContainer1.SplitterDistance;
            Settings.Default.Save();

            // Yes saves and returns Save's result, No discards edits and returns true, Cancel
            // returns false so the caller stays.
            if (isModify)
            {
                DialogResult dr = Messages.QuestionYNC(this, Resources.QuestionSaveDoc);
                if (dr == DialogResult.Cancel) return false;
                if (dr == DialogResult.Yes)
                    return Save();
            }

            return true;
        }

        /// <summary> Ставит курсор на текущий документ </summary>
        private void SelectRowInTable()
        {
            // An Id of 0 is treated as "no act chosen", and the cursor is not moved.
            if (currentAct.Id == 0) return;

            int i = UtilsDataGrid.IndexOf(tableActShop, colActId.Index, currentAct.Id.ToString());

            if (i != -1)
            {
                // Changing CurrentCell raises SelectionChanged; the flag makes that call skip the
                // ticket load, and the explicit call below then does it once.
                notUpdateTiket = true;
                tableActShop.CurrentCell = tableActShop.Rows[i].Cells[colActNumber.Index];
                notUpdateTiket = false;
                tableActs_SelectionChanged(null, null);
            }
        }

        /// <summary> Закрывает редактирование документа </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Everything below runs only when the user did not cancel and any requested save
            // succeeded.
            if (CheckModify())
            {
                FillTable();
                tabControlMain.SelectTab(0);
                isModify = false;
                // The editor-only menu items are disabled because no act is open any more.
                miLoadFromFile.Enabled = false;
                miFillDeficitBalance.Enabled = false;
                miFillBalance.Enabled = false;
                SelectRowInTable();
            }
        }

        /// <summary> Сохранение документа </summary>
        bool Save()
        {
            // A non-draft act is not saved, yet true is returned so CheckModify lets the caller go
            // on.
            if (!CheckStatusDoc()) return true;
            if (currentAct.Type == (int)EnumActCharge.On)
            {
                // Only the header is built and passed on; positions and marks were already written
                // as they were edited. The reason is the combo index cast to the enum.
                var actChargeOnShopType = new talveRia.xsdV2.ActChargeOnShopType_v2
                {
                    Header = new talveRia.xsdV2.ActChargeOnShopType_v2Header()
                    {
                        ActDate = dateTimeAct.Value,
                        Number = tbNumber.Text.Trim(),
                        Note = tbNote.Text,
                        ActWriteOff = tbRegNumberActOff.Text,
                        TypeChargeOn = (talveRia.xsdV2.TypeChargeOn)cbTypeWriteOff.SelectedIndex,
                    }
                };

                // The charge-on save returns a message that is appended to the error text; the
                // write-off save below only returns success or failure.
                var rf = DbFunc.SaveActOnShop(actChargeOnShopType, currentAct.Id);
                if (!rf.Result)
                {
                    Messages.Error(this, Resources.ErrorSaveDoc + "\n" + rf.Mess);
                    return false;
                }
            }
            else
            {
                var actWriteOffShopType = new talveRia.xsdV2.ActWriteOffShopType_v2
                {
                    Header = new talveRia.xsdV2.ActWriteOffShopType_v2Header
                    {
                        ActDate = dateTimeAct.Value,
                        ActNumber = tbNumber.Text.Trim(),
                        Note = tbNote.Text,
                        TypeWriteOff = (talveRia.xsdV2.TypeWriteOff1)cbTypeWriteOff.SelectedIndex,
                    }
                };

                if (!DbFunc.SaveActOffShop(actWriteOffShopType, currentAct.Id))
                {
                    Messages.Error(this, Resources.ErrorSaveDoc);
                    return false;
                }
            }
            // Cleared only after a successful save, so a failed save keeps the prompt in
            // CheckModify.
            isModify = false;
            return true;
        }

        /// <summary> Кнопка "Сохранение документа" </summary>
        private void btnSave_Click(object sender, EventArgs e) { Save(); }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The ActShopDefNewDocRealiz setting chooses which constructor variant of the dialog
            // opens.
            NewActShop n = Requisites.Utm.ActShopDefNewDocRealiz ? new NewActShop(true, true) : new NewActShop();

            if (n.ShowDialog() == DialogResult.OK)
            {
                if (n.GetActType() == 1) // списание
                {
                    DateTime dt;
                    // Takes the newest RestsShop row for this UTM and shifts its restsdate by the
                    // server's local-minus-UTC hour difference minus 3.
                    object o1 = DbFunc.GetObject("select dateadd(hh,(datediff(hh, getutcdate(), getdate())-3)," +
                                                 "r.restsdate) from RestsShop r where  r.id in (select max(id)" +
                                                 " from RestsShop where UtmId=" + Requisites.UtmId + ")");
                    // Missing or unparsable rest dates count as stale. Example: rests dated 08:00
                    // and now 18:00 give 09:00 > 08:00, so the user is asked to request fresh
                    // rests.
                    if (o1 == null || !DateTime.TryParse(o1.ToString(), out dt) ||
                        DateTime.Now.AddHours(-9) > dt)
                    {
                        DialogResult dd =
                            Messages.Question(this, "ВНИМАНИЕ! Остатки, имеющиеся в базе неактуальные!\n" +
                                                    "Рекомендуется запросить остатки. Запросить остатки в ЕГАИС?");
                        if (dd == DialogResult.Yes)
                        {
                            Cursor = Cursors.WaitCursor;
                            // The rests request is sent to the UTM with the organisation's FSRAR
                            // id; the new act is created whatever the answer.
                            ResultFunc rf = libMain.QueriesToUtm.QueryToUtm.SendQueryRestsShop(Requisites.FsrarId);
                            Cursor = Cursors.Default;
                            if (rf.Result) Messages.Information(this, Resources.QuerySended);
                            else
                                Messages.Error(this, rf.Mess);
                        }
                    }
                }

                // The act is created in the database before the editor opens; positions added
                // later reference this id.
                var newAct = DbFunc.CreateNewActShop(n.GetDate(), n.GetNote(), n.GetActType(), n.GetTypeWriteOff(), n.GetNumber(), n.GetRegNumberActOff());
                if (newAct == null)
                {
                    Messages.Error(this, Resources.ErrorSaveDoc);
                    return;
                }
                currentAct = newAct;

                // The reason list and the matching fill item depend on the act type.
                if (currentAct.Type == (int) EnumActCharge.On)
                {
                    FillTypeChargeOn();
                    miFillDeficitBalance.Enabled = true;
                }
                else
                {
                    FillTypeWriteOff();
                    miFillBalance.Enabled = true;
                }

                // Setting these controls raises their change handlers, which set isModify; it is
                // reset at the end so a new act starts unmodified.
                tbNote.Text = n.GetNote();
                tbNumber.Text = currentAct.Number;
                dateTimeAct.Value = n.GetDate();
                // The dialog's reason index must be valid for the list just filled.
                cbTypeWriteOff.SelectedIndex = n.GetTypeWriteOff();
                tbRegNumberActOff.Text = n.GetRegNumberActOff();
                tableActShopSpec.Rows.Clear();
                tableMarks.Rows.Clear();
                // A new act is always editable.
                SetStatusControl(true);
                tabControlMain.SelectTab(1);
                isModify = false;
            }
        }

        /// <summary>
        /// Adds products chosen in a search dialog as positions with quantity 1. The dialog reopens
        /// after each choice for as long as its no-close flag stays set and the user confirms.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!CheckStatusDoc()) return;
            bool noclose = true;
            if (currentAct.Type == (int)EnumActCharge.Off)
            {
                // Write-off acts open the dialog with a flag that depends on reason index 8.
                DFindApShop d = new DFindApShop(true, cbTypeWriteOff.SelectedIndex == 8);

                while (noclose && d.ShowDialog() == DialogResult.OK)
                {
                    noclose = d.GetNoClose();
                    int j = 0;
                    foreach (int rowNum in d.GetSelectedRows())
                    {
                        // The current row is checked first, then the whole grid; a product already
                        // present is only selected, never added twice or incremented.
                        j = -1;
                        if (tableActShopSpec.CurrentRow != null &&
                            tableActShopSpec.CurrentRow.Cells[colActSpecAlcCode.Index].Value.ToString().Equals(
                                d.GetAlcCode(rowNum).Id))
                            j = tableActShopSpec.CurrentRow.Index;

                        if (j == -1)
                            j = UtilsDataGrid.IndexOf(tableActShopSpec, colActSpecAlcCode.Index, d.GetAlcCode(rowNum).Id);

                        if (j == -1)
                        {
                            decimal quantity = d.GetQuantity(rowNum);
                            // A new position has no marks yet, so the marks grid is emptied.
                            tableMarks.Rows.Clear();
                            // The new number is one above what GetMaxValueDataGrid returns for the
                            // number column: if that is 5, the new position is 6.
                            int max = UtilsDataGrid.GetMaxValueDataGrid(tableActShopSpec,
                                                                        colActSpecNumber.Index) + 1;
                            // The price defaults to the product's stored price, or 0 when the
                            // product has none.
                            object pp = DbFunc.GetObject("select coalesce(price,0) from ap where alccode='" +
                                                         d.GetAlcCode(rowNum).Id + "'") ?? 0;

                            j = tableActShopSpec.Rows.Add(new object[]
                                                              {
                                                                  max,                           // Номер
                                                                  d.GetAlcCode(rowNum).Id,       // Код алкогольной продукции
                                                                  d.GetAlcCode(rowNum).Name,     // Наименование
                                                                  1,                             // Кол-во
                                                                  pp,                            // Цена
                                                                  quantity,                      // Остаток регистр2
                                                                  d.GetValue(rowNum, 3) // Ёмкость
                                                              });
                            // The comma is replaced so the price is a valid SQL literal: 123,45
                            // under a comma-decimal culture becomes 123.45.
                            if (DbFunc.ExecuteNonQuery("insert into ActBalansShopSpec(baseid, [Identity], " +
                                                       "AlcCode, Quantity, Price) values(" + currentAct.Id + ", " +
                                                       max + ", '" + d.GetAlcCode(rowNum).Id + "', 1, " + 
                                                       pp.ToString().Replace(',', '.') + ")") == -2)
                                Messages.Error(this, Resources.ErrorRunScript);
                        }
                    }
                    // j holds the last row handled in this round, and that row becomes current.
                    tableActShopSpec.CurrentCell = tableActShopSpec.Rows[j].Cells[colActSpecNumber.Index];
                    if (tableActShopSpec.CurrentRow != null) tableActShopSpec.CurrentRow.Selected = true;
                }
                d.Dispose();
            }
            else
            {
                // Charge-on variant: the price is 0, no price is inserted into the database, and
                // entries without product data are skipped.
                DFindApShop d = new DFindApShop(false, false);

                while (noclose && d.ShowDialog() == DialogResult.OK)
                {
                    noclose = d.GetNoClose();
                    int j = 0;
                    foreach (int rowNum in d.GetSelectedRows())
                    {
                        IdName<string> ap = d.GetAlcCode(rowNum);
                        if (ap == null) continue;
                        j = -1;
                        if (tableActShopSpec.CurrentRow != null &&
                            tableActShopSpec.CurrentRow.Cells[colActSpecAlcCode.Index].Value.ToString().Equals(ap.Id))
                            j = tableActShopSpec.CurrentRow.Index;

                        if (j == -1)
                            j = UtilsDataGrid.IndexOf(tableActShopSpec, colActSpecAlcCode.Index, ap.Id);

                        // The dialog's rest and column-3 value fill the rest and capacity columns
                        // of the new row.
                        if (j == -1)
                        {
                            tableMarks.Rows.Clear();

                            int max = UtilsDataGrid.GetMaxValueDataGrid(tableActShopSpec,
                                                                        colActSpecNumber.Index) + 1;

                            j = tableActShopSpec.Rows.Add(new object[]
                                                              {
                                                                  max, //Номер
                                                                  ap.Id, //Код алкогольной продукции
                                                                  ap.Name,
                                                                  1, //Кол-во
                                                                  0, //Цена
                                                                  d.GetQuantity(rowNum),
                                                                  d.GetValue(rowNum, 3)
                                                              });
                            if (DbFunc.ExecuteNonQuery("insert into ActBalansShopSpec(baseid, [Identity], AlcCode, " +
                                                   "Quantity) values(" + currentAct.Id + ", " + max + ", '" +
                                                   ap.Id + "', 1)") == -2)
                                Messages.Error(this, Resources.ErrorRunScript);
                        }

                    }
                    tableActShopSpec.CurrentCell = tableActShopSpec.Rows[j].Cells[colActSpecNumber.Index];
                    if (tableActShopSpec.CurrentRow != null) tableActShopSpec.CurrentRow.Selected = true;
                }
                d.Dispose();
            }
        }

        /// <summary>
        /// Loads the selected act into the editor from the list row, then reloads its positions
        /// from the database.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (tableActShop.CurrentRow == null) return;
            tbNote.Text = tableActShop.CurrentRow.Cells[colActNote.Index].Value.ToString();
            tbNumber.Text = tableActShop.CurrentRow.Cells[colActNumber.Index].Value.ToString();
            tbRegNumberActOff.Text = tableActShop.CurrentRow.Cells[colActRegNumActOff.Index].Value.ToString();
            DateTime dd;
            if (DateTime.TryParse(tableActShop.CurrentRow.Cells[colActDate.Index].Value.ToString(), out dd))
                dateTimeAct.Value = dd;

            // A fresh object clears any state left by the previously opened act.
            currentAct = new DocIdNumberType();
            Int32.TryParse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString(),
                           out currentAct.Id);

            currentAct.Number = tbNumber.Text;
            Int32.TryParse(tableActShop.CurrentRow.Cells[colActType.Index].Value.ToString(),
                           out currentAct.Type);
            Int32.TryParse(tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString(),
                           out currentAct.Status);
            // The reason list is refilled before the stored reason is selected, because the list
            // differs between the two act types.
            if (currentAct.Type == (int) EnumActCharge.On)
            {
                FillTypeChargeOn();
                labelReason.Text = "Причина постановки:";
            }
            else
            {
                FillTypeWriteOff();
                labelReason.Text = "Причина списания:";
            }
            // Selecting the reason runs cbTypeWriteOff_SelectedIndexChanged, which shows or hides
            // the register-number field; the isModify it sets is reset below.
            cbTypeWriteOff.SelectedIndex = Int32.Parse(tableActShop.CurrentRow.Cells[colActTypeWriteOff.Index].Value.ToString());

            FillTableSpec();
            isModify = false;
            // A status cell of "0" makes the act editable; anything else opens it read-only.
            bool status = tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString().Equals("0");
            miFillDeficitBalance.Enabled = status && currentAct.Type == (int)EnumActCharge.On;
            miFillBalance.Enabled = status && currentAct.Type == (int)EnumActCharge.Off;
            // Must follow the reason selection, because SetStatusControl decides price column
            // visibility from cbTypeWriteOff.
            SetStatusControl(status);
            tabControlMain.SelectTab(1);
        }

        /// <summary> Заполнение списка позиций </summary>
        private void FillTableSpec()
        {
            // Selects nine columns in the grid's column order; the left joins keep positions whose
            // product or rest is unknown, showing their rest as 0.
            var cs = tableActShopSpec.SortedColumn;
            var so = tableActShopSpec.SortOrder;
            var sql =
                "select a.[Identity], a.AlcCode, b.FullName, a.Quantity, coalesce(a.price, 0), " +
                "coalesce(r.Quantity, 0), b.Capacity, a.article, a.ArticleQuantity from ActBalansShopSpec a " +
                "left join Ap b ON b.AlcCode=a.AlcCode left join RestsShopTmp r ON a.AlcCode=r.AlcCode and r.utmid=" +
                Requisites.UtmId + " where a.BaseId=" + currentAct.Id;

            DbFunc.GetTable(tableActShopSpec, sql);

            if (cs != null && so != System.Windows.Forms.SortOrder.None) 
                tableActShopSpec.Sort(cs, so == System.Windows.Forms.SortOrder.Ascending
                    ? System.ComponentModel.ListSortDirection.Ascending
                        : System.ComponentModel.ListSortDirection.Descending);
        }

        /// <summary> Устанавливает возможность редактирования документа </summary>
        private void SetStatusControl(bool status)
        {
            // Price visibility depends only on act type and reason index 8, not on status; status
            // decides whether it can be edited.
            colActSpecPrice.Visible = (currentAct.Type == (int) EnumActCharge.Off && 
                cbTypeWriteOff.SelectedIndex == 8);
            colActSpecPrice.ReadOnly = !status;

            colActSpecQuantity.ReadOnly = !status;
            btnAdd.Enabled = status;
            btnDel.Enabled = status;
            btnAddMark.Enabled = status;
            btnDelMark.Enabled = status;
            dateTimeAct.Enabled = status;
            tbNote.ReadOnly = !status;
            tbNumber.ReadOnly = !status;
            tbRegNumberActOff.ReadOnly = !status;
            miLoadFromFile.Enabled = status;
            cbTypeWriteOff.Enabled = status;
            btnSave.Enabled = status;
        }

        /// <summary>
        /// Deletes positions together with their marks, in the database and in the grid.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (!CheckStatusDoc()) return;
            if (tableActShopSpec.SelectedRows.Count == 0 && tableActShopSpec.CurrentRow == null) return;

            if (Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No) return;

            // SelectedRows lists only fully selected rows; with a single cell selected it is empty
            // and the current row is deleted instead.
            if (tableActShopSpec.SelectedRows.Count == 0)
            {
                // A position's marks are found by PosId equal to the position's Identity number.
                DbFunc.ExecuteNonQuery("delete from ActBalansShopSpec where BaseId=" + currentAct.Id + " and [Identity]=" +
                                       tableActShopSpec.CurrentRow.Cells[colActSpecNumber.Index].Value);
                DbFunc.ExecuteNonQuery("delete from ActBalansShopMark where BaseId=" + currentAct.Id + " and PosId=" +
                                       tableActShopSpec.CurrentRow.Cells[colActSpecNumber.Index].Value);
                tableActShopSpec.Rows.RemoveAt(tableActShopSpec.CurrentRow.Index);
            }
            else
            {
                foreach (DataGridViewRow row in tableActShopSpec.SelectedRows)
                {
                    DbFunc.ExecuteNonQuery("delete from ActBalansShopSpec where BaseId=" + currentAct.Id +
                                           " and [Identity]=" + row.Cells[colActSpecNumber.Index].Value);
                    DbFunc.ExecuteNonQuery("delete from ActBalansShopMark where BaseId=" + currentAct.Id + " and PosId=" + 
                                           row.Cells[colActSpecNumber.Index].Value);
                    tableActShopSpec.Rows.RemoveAt(row.Index);
                }
            }
        }

        /// <summary>
        /// Quantity and price must parse as non-negative numbers; otherwise the edit is cancelled
        /// and the cell stays in edit mode.
        /// </summary>
        private void tableActSpec_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == colActSpecQuantity.Index || e.ColumnIndex == colActSpecPrice.Index)
            {
                float t;
                if (!float.TryParse(e.FormattedValue.ToString(), out t) || t < 0)
                {
                    e.Cancel = true;
                    Messages.Error(this, Resources.NoCorrectEnter);
                }

                // For draft write-off acts a quantity above the register-2 rest only warns: with
                // rest 3 and input 5 the message appears but 5 is accepted. After a failed parse t
                // is 0, so no warning follows the error.
                float good;
                if (e.ColumnIndex == colActSpecQuantity.Index && tabControlMain.SelectedIndex == 1 && 
                    currentAct.Type == (int) EnumActCharge.Off && currentAct.Status == (int) 
                    EnumStatusActCharge.NoAct && float.TryParse(
                            tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecGood.Index].Value.ToString(), 
                    out good) && t > good)
                    Messages.Warning(this, "Введённое количество больше остатка");
            }
        }

        /// <summary>
        /// Reads mark codes from one or more text files, one per line, and adds each through
        /// AddMark, writing problems to a report file next to each source file.
        /// </summary>
        private void miLoadFromFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog
                                   {
                                       Multiselect = true
                                   };

            if (f.ShowDialog() != DialogResult.OK) return;
            Cursor = Cursors.WaitCursor;
            // The process current directory is set from the CurrentDir setting, or to the program
            // directory when the setting is empty.
            if (string.IsNullOrEmpty(Settings.Default.CurrentDir)) Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            else
                Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
            foreach (string fileName in f.FileNames)
            {
                // The status is checked again before each file, so an act locked meanwhile stops
                // the import.
                if (!CheckStatusDoc()) return;
                string[] sp = File.ReadAllLines(fileName);
                bool warning = false;
                using (var output = new StringWriter())
                {
                    foreach (string s in sp)
                    {
                        string mark = s.Trim();
                        // Anything after the first space is dropped: "CODE 17" becomes "CODE".
                        int ind = mark.IndexOf(' ');
                        if (ind != -1) mark = mark.Substring(0, ind);
                        if (!UtilsMore.CheckMarkCode(mark))
                        {
                            warning = true;
                            output.WriteLine(mark + " - неверный код");
                            continue;
                        }
                        string ss = AddMark(mark);
                        if (!String.IsNullOrEmpty(ss))
                        {
                            warning = true;
                            output.WriteLine(mark + " - " + ss);
                        }
                        isModify = true;
                    }
                    output.Flush();
                    if (warning)
                    {
                        string am = Path.GetDirectoryName(fileName);
                        if (am != null && !am.EndsWith("\\")) am += "\\";
                        string path = am + @"WarningMarkCode_" + Path.GetFileName(fileName) + ".txt";
                        using (StreamWriter file = new StreamWriter(path, false))
                            file.Write(output.ToString());
                        UtilsMore.OpenFile(path);
                    }
                }
            }
            // Refreshes the marks grid and description for whatever position is current after the
            // import.
            tableActSpec_SelectionChanged(null, null);
            Cursor = Cursors.Default;
        }

        /// <summary> Проверяет статус документа </summary>
        private bool CheckStatusDoc()
        {
            // Reads the status from the database rather than the grid, so a change made elsewhere
            // is noticed; on refusal the editor controls are locked as well.
            if (DbFunc.GetObject("select 1 from ActBalansShop where [status]=" + 
                (int)EnumStatusActCharge.NoAct + " and id=" + currentAct.Id) == null)
            {
                SetStatusControl(false);
                Messages.Warning(this, "Документ запрещён для редактирования");
                return false;
            }

            return true;
        }


        /// <summary> Добавление марки в спецификацию </summary>
        /// <param name="code">Код марки</param>
        /// <returns>Стоку с информацией об ошибках, либо пустая строка</returns>
        private string AddMark(string code)
        {
            // Adds one mark: rejects duplicates, finds the alc code, creates the position if
            // needed, stores the mark and recounts the position. The result is empty on success or
            // a message; the early returns add nothing, while a message at the end comes with the
            // mark already added.
            string s = null;

            if (!String.IsNullOrEmpty(MarkContains(code))) return "Эта марка уже есть в документе";

            // With DenyAddDoubleAMToActOff set, a mark already in another write-off act with
            // reason 8 and one of the listed statuses is refused, naming that act's number and
            // date (style 104, dd.mm.yyyy).
            if (Requisites.Utm.DenyAddDoubleAMToActOff)
            {
                string sql = "select a.Number+' от '+CONVERT(nvarchar, a.ActDate, 104) from ActBalansShop a, ActBalansShopSpec s, " +
                    "ActBalansShopMark m where a.Id=s.BaseId and m.BaseId=a.Id " +
                    "and a.TypeWriteOff=8 and a.Type=" + (int)EnumActCharge.Off + 
                    " and a.status in (0, 1, 2, 4) and m.MarkCode = @code and a.id<>" + currentAct.Id;

                object g = DbFunc.GetObject(sql, new[] { new SqlParameter("@code", code) });
                if (g != null) return "Эта марка уже есть в документе №" + g;
            }

            string alcCode = null;
            // Marks of length 68 are refused if DbFunc.GetAlcodeFromMark finds an alc code for
            // them; otherwise the alc code is decoded from the mark itself.
            if (code.Length == 68)
            {
                if (!String.IsNullOrEmpty(DbFunc.GetAlcodeFromMark(code, Requisites.UtmId)))
                    return "Данная акцизная марка числится на остатках в регистре 1\nСписание возможно с регистра 1";
                alcCode = Base36.DecodeAlcCode(code);
            }
            else
            {
                // For any other length a write-off act always returns a message here, and a
                // charge-on act reaches the empty-code check with no alc code, so such marks are
                // never added.
                if (currentAct.Type == (int) EnumActCharge.Off)
                {
                    alcCode = DbFunc.GetAlcodeFromMark(code, Requisites.UtmId);

                    if (String.IsNullOrEmpty(alcCode)) return "Не найден алкокод к акцизной марке";
                    return "Данная акцизная марка числится на остатках в регистре 1\nСписание возможно с регистра 1";
                }
            }
            if (String.IsNullOrEmpty(alcCode)) return "Не найден алкокод к акцизной марке";

            xsdV2.ProductInfo pi = DbFunc.GetAp(alcCode);
            // Unknown products get a query to the UTM once per alc code, and a placeholder
            // ProductInfo with only AlcCode, so name and capacity stay empty for now.
            if (pi == null)
            {
                if (!queryAlcCodes.Contains(alcCode))
                {
                    ResultFunc rff =
                        libMain.QueriesToUtm.QueryToUtm.QueryAP(
                            new[] {new xsdV2.Parameter { Name = "КОД", Value = alcCode }},
                            Requisites.FsrarId);
                    // A failed query is reported through the returned text, but the mark is still
                    // added below.
                    if (!rff.Result) s = code + " " + Resources.ErrorSendedQuery + rff.Mess;
                    queryAlcCodes.Add(alcCode);
                }
                pi = new xsdV2.ProductInfo { AlcCode = alcCode };
            }

            // A matching current row wins over the first match from the grid search.
            int i = UtilsDataGrid.IndexOf(tableActShopSpec, colActSpecAlcCode.Index, alcCode);
            if (tableActShopSpec.CurrentRow != null && tableActShopSpec.CurrentRow.Cells[colActSpecAlcCode.Index].Value.
                ToString().Equals(alcCode)) i = tableActShopSpec.CurrentRow.Index;

            if (i == -1)
            {
                tableMarks.Rows.Clear();
                int max = UtilsDataGrid.GetMaxValueDataGrid(tableActShopSpec, colActSpecNumber.Index) + 1;
                object pp = DbFunc.GetObject("select coalesce(price,0) from ap where alccode='" +
                                                         pi.AlcCode + "'") ?? 0;

                // The new row's rest is read from RestsShopTmp for this UTM, or 0 when absent; its
                // number follows the same max-plus-one rule as btnAdd_Click.
                i = tableActShopSpec.Rows.Add(new object[]
                                                  {
                                                      max, //Порядковый номер позиции
                                                      pi.AlcCode, //Код алкогольной продукции
                                                      pi.ShortName, //Наименование
                                                      1, //Кол-во
                                                      pp, //Цена
                                                      DbFunc.GetObject(
                                                          "select r.quantity from RestsShopTmp r where r.utmid=" +
                                                          Requisites.UtmId + " and r.AlcCode='" + pi.AlcCode +
                                                          "'") ?? 0, //Остаток
                                                      pi.Capacity //Ёмкость
                                                  });
                tableActShopSpec.CurrentCell = tableActShopSpec.Rows[i].Cells[colActSpecNumber.Index];
                string sqp = "insert into ActBalansShopSpec(baseid, [Identity], AlcCode, " +
                        "Quantity, Price) values(" + currentAct.Id + ", " + max + ", '" + pi.AlcCode + 
                        "', 1, " + pp.ToString().Replace(',', '.') + ")";
                if (DbFunc.ExecuteNonQuery(sqp) == -2)
                    return Resources.ErrorRunScript;
            }

            else tableActShopSpec.CurrentCell = tableActShopSpec.Rows[i].Cells[colActSpecAlcCode.Index];
            float good;
            float quan;
            // Compares the quantity before the recount below: rest 2 and quantity 2 give no
            // warning, although the row will then hold 3.
            if (tableActShopSpec.CurrentRow != null && 
                float.TryParse(tableActShopSpec.CurrentRow.Cells[colActSpecGood.Index].Value.ToString(), out good) &&
                float.TryParse(tableActShopSpec.CurrentRow.Cells[colActSpecQuantity.Index].Value.ToString(), out quan) && 
                quan > good)
                s = pi.AlcCode + " - введённое количество больше остатка";

            // The mark's PosId is the row's number; BoxNumber is not written.
            string sql1 = "insert into ActBalansShopMark(BaseId, PosId, MarkCode/*, BoxNumber*/) values(" + currentAct.Id +
                ",'" + tableActShopSpec.Rows[i].Cells[colActSpecNumber.Index].Value + "', @code)";

            if (DbFunc.ExecuteNonQuery(sql1, new[] { new SqlParameter("@code", code) }) == -2)
                return Resources.ErrorRunScript;

            tableMarks.Rows.Add(new object[] { code });
            var sqlIncomingMark =
                "select w.id from WayBill w, WayBillMark wm where wm.BaseId=w.Id and wm.IsScanned=1 and w.DocType=0" +
                " and w.[Status]=5" + 
                " and w.utmid=" + Requisites.UtmId + " and wm.MarkCode=@code";
            // For write-off acts with reason 8 and mark scanning enabled, a mark not found among
            // scanned incoming waybills is reported; this replaces any earlier message.
            if (currentAct.Type == (int) EnumActCharge.Off && cbTypeWriteOff.SelectedIndex == 8 && 
                Requisites.Utm.IsMarkScan && DbFunc.GetObject(sqlIncomingMark, new[] { new SqlParameter("@code", code) }) == null)
                s = "Данная акцизная марка не числится на приходе";

            // Reloads the marks grid from the database, so the row added above is replaced by the
            // stored list.
            tableActSpec_SelectionChanged(null, null);
            UpdateSpecRow(i);

            return s;
        }

        /// <summary> Обновление количества в строке спецификации </summary>
        /// <param name="index">Индекс строки</param>
        void UpdateSpecRow(int index)
        {
            // Quantity becomes the number of marks with this position's PosId: three marks give
            // Quantity 3.
            string sql1 = "update ActBalansShopSpec set Quantity=(select COUNT(1) from ActBalansShopMark where BaseId=" +
                          currentAct.Id + " and PosId=" + tableActShopSpec.Rows[index].Cells[colActSpecNumber.Index].
                                                              Value + ") where BaseId=" + currentAct.Id +
                " and [Identity]=" + tableActShopSpec.Rows[index].Cells[colActSpecNumber.Index].Value;

            if (DbFunc.ExecuteNonQuery(sql1) == -2)
            {
                Messages.Error(this, Resources.ErrorRunScript);
                return;
            }

            // Re-reads the single row after the recount; the select has eight columns, one fewer
            // than FillTableSpec, without ArticleQuantity.
            string sql =
                "select a.[Identity], a.AlcCode, b.FullName, a.Quantity, coalesce(a.price, 0)," +
                " coalesce(r.Quantity, 0), b.Capacity, a.article from ActBalansShopSpec a " +
                "left join Ap b ON b.AlcCode=a.AlcCode left join RestsShopTmp r ON a.AlcCode=r.AlcCode and " +
                "r.utmid=" + Requisites.UtmId + " where a.BaseId=" + currentAct.Id + 
                " and a.[Identity]=" + tableActShopSpec.Rows[index].Cells[colActSpecNumber.Index].Value;
            DbFunc.UpdateTableRow(tableActShopSpec.Rows[index], sql);
        }

        private void btnAddMark_Click(object sender, EventArgs e)
        {
            // The dialog keeps asking for codes until its no-close box is cleared or it is
            // cancelled; each code gets a fresh status check.
            DNewMark d = new DNewMark(true, false);
            bool noclose = true;
            while (noclose && d.ShowDialog() == DialogResult.OK)
            {
                if (!CheckStatusDoc()) return;

                noclose = d.GetNoCloseChecked();

                string code = d.GetMarkCode();
                string s = AddMark(code);

                if (!String.IsNullOrEmpty(s)) Messages.Warning(this, s);
                d.ClearCode();
            }
        }

        /// <summary> Заполняет список марок </summary>
        /// <param name="posId">Порядковый номер позиции в спецификации</param>
        private void FillTableMarkCode(string posId)
        {
            // Loads the marks of one position of the current act into the marks grid.
            string sql = "select MarkCode, BoxNumber from ActBalansShopMark where PosId=" + posId + " and BaseId=" +
                          currentAct.Id;
            DbFunc.GetTable(tableMarks, sql);
        }

        /// <summary> Заполняет список марок </summary>
        private void tableActSpec_SelectionChanged(object sender, EventArgs e)
        {
            // Without a current position the marks grid is emptied and the description is left as
            // it was.
            if (tableActShopSpec.CurrentRow == null)
            {
                tableMarks.Rows.Clear();
                return;
            }

            // Only backgrounds in the selection colour are cleared, and quantity cells keep
            // OrangeRed, so the over-rest marking survives moving between rows.
            foreach (DataGridViewRow row in tableActShopSpec.Rows)
            {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    row.DefaultCellStyle.BackColor = Color.Empty;
                if (!row.Cells[colActSpecQuantity.Index].Style.BackColor.Equals(Color.OrangeRed))
                    row.Cells[colActSpecQuantity.Index].Style.BackColor = Color.Empty;
            }

            tableActShopSpec.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            FillProductProperty();
            FillTableMarkCode(tableActShopSpec.CurrentRow.Cells[colActSpecNumber.Index].Value.ToString());
        }

        /// <summary>
        /// Shows capacity, alcohol volume and product code; for a product not in the catalogue the
        /// previous text stays.
        /// </summary>
        private void FillProductProperty()
        {
            if (tableActShopSpec.CurrentRow == null) return;
            xsdV2.ProductInfo pi = DbFunc.GetAp(tableActShopSpec.CurrentRow.Cells[colActSpecAlcCode.Index].Value.ToString());
            if (pi != null)
            {
                richTbDescription.Text = "Ёмкость: " + pi.Capacity + "\nСодержание спирта: " + pi.AlcVolume +
                "\nКод алк. продукции: " + pi.ProductVCode;
            }
            
        }

        /// <summary>
        /// Two modes: when not every mark row is selected, codes are entered one by one for
        /// deletion; when all are selected, the whole position and its marks are removed. An empty
        /// marks grid has 0 selected out of 0, so it takes the second path.
        /// </summary>
        private void btnDelMark_Click(object sender, EventArgs e)
        {
            if (!CheckStatusDoc()) return;
            if (tableActShopSpec.CurrentRow == null) return;

            if (tableMarks.SelectedRows.Count != tableMarks.RowCount)
            {
                DNewMark d = new DNewMark(true, false, " для удаления");
                bool noclose = true;
                while (noclose && d.ShowDialog() == DialogResult.OK)
                {
                    if (!CheckStatusDoc()) return;
                    noclose = d.GetNoCloseChecked();

                    string code = d.GetMarkCode();
                    // The code's PosId locates the position row, which is made current so the
                    // marks grid shows its marks.
                    string su = MarkContains(code);
                    if (!string.IsNullOrEmpty(su))
                    {
                        int i = UtilsDataGrid.IndexOf(tableActShopSpec, colActSpecNumber.Index, su);
                        if (i == -1)
                        {
                            Messages.Warning(this, "Марка не найдена в документе");
                            d.ClearCode();
                            continue;
                        }

                        tableActShopSpec.CurrentCell = tableActShopSpec.Rows[i].Cells[colActSpecNumber.Index];
                        tableActSpec_SelectionChanged(null, null);

                        int i2 = UtilsDataGrid.IndexOf(tableMarks, colMarkCode.Index, code);
                        if (i2 == -1)
                        {
                            Messages.Warning(this, "Марка не найдена в документе");
                            d.ClearCode();
                            continue;
                        }

                        tableMarks.CurrentCell = tableMarks.Rows[i2].Cells[colMarkCode.Index];
                        DataGridViewRow row = tableMarks.Rows[i2];

                        // Deleted by code within the current act, then the position is recounted
                        // from the remaining marks.
                        var sql = "delete from ActBalansShopMark where MarkCode=@code and BaseId=" + 
                            currentAct.Id;

                        if (DbFunc.ExecuteNonQuery(sql, new[] { new SqlParameter("@code", code) }) == -2)
                        {
                            Messages.Error(this, Resources.ErrorRunScript);
                            return;
                        }

                        tableMarks.Rows.RemoveAt(row.Index);
                        UpdateSpecRow(i);
                        
                        // A position left with zero marks is deleted from the database and the
                        // grid.
                        if (float.Parse(tableActShopSpec.Rows[i].Cells[colActSpecQuantity.Index].Value.ToString()) == 0)
                        {
                            DbFunc.ExecuteNonQuery("delete from ActBalansShopSpec where BaseId=" + currentAct.Id +
                             " and [Identity]=" + tableActShopSpec.Rows[i].Cells[colActSpecNumber.Index].Value);
                            tableActShopSpec.Rows.RemoveAt(i);
                        }
                        d.ClearCode();
                    }
                    else
                    {
                        Messages.Warning(this, "Марка не найдена в документе");
                        d.ClearCode();
                    }
                }
            }

            else if (Messages.Question(this, "Удалить выделенные марки?") == DialogResult.Yes)
            {
                // Deletes every mark of the current position and then the position itself.
                var sql = "delete from ActBalansShopMark where PosId=" + 
                    tableActShopSpec.CurrentRow.Cells[colActSpecNumber.Index].Value + " and BaseId=" + currentAct.Id;

                if (DbFunc.ExecuteNonQuery(sql) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    return;
                }

                DbFunc.ExecuteNonQuery("delete from ActBalansShopSpec where BaseId=" + currentAct.Id +
                         " and [Identity]=" + tableActShopSpec.CurrentRow.Cells[colActSpecNumber.Index].Value);
                tableMarks.Rows.Clear();
                tableActShopSpec.Rows.RemoveAt(tableActShopSpec.CurrentRow.Index);
            }
        }

        /// <summary>
        /// Header edits only set the flag; they reach the database through Save.
        /// </summary>
        private void tbNote_TextChanged(object sender, EventArgs e) { isModify = true; }

        private void dateTimeAct_ValueChanged(object sender, EventArgs e) { isModify = true; }

        /// <summary>
        /// Keeps the database in step with edited quantity, price and article cells, and marks
        /// write-off quantities above the rest in OrangeRed.
        /// </summary>
        private void tableActSpec_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == colActSpecQuantity.Index && currentAct.Type == (int) EnumActCharge.Off)
            {
                // Unparsable values count as 0 because the TryParse results are not checked.
                float desired;
                float.TryParse(tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecQuantity.Index].Value.ToString(), out desired);
                float actual;
                float.TryParse(tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecGood.Index].Value.ToString(), out actual);
                if (desired > actual)
                    tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecQuantity.Index].Style.BackColor = Color.OrangeRed;
                else
                    tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecQuantity.Index].Style.BackColor = Color.Empty;
            }
            if (e.ColumnIndex == colActSpecQuantity.Index || e.ColumnIndex == colActSpecPrice.Index ||
                e.ColumnIndex == colActSpecArticle.Index)
            {
                if (!CheckStatusDoc()) return;
                // All three fields are written together from the row, whichever one changed.
                string sql = "update ActBalansShopSpec set Quantity=@Quantity, Article=@Article, Price=@Price " +
                             "where BaseId=" + currentAct.Id + " and [Identity]=" +
                             tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecNumber.Index].Value;

                SqlParameter[] oo = 
                {
                    new SqlParameter("@Quantity", decimal.Parse(tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecQuantity.Index].Value.ToString())),
                    new SqlParameter("@Article", tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecArticle.Index].Value + string.Empty),
                    new SqlParameter("@Price", decimal.Parse(tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecPrice.Index].Value.ToString())),
                };
                DbFunc.ExecuteNonQuery(sql, oo);

                // Changing a price on a write-off act offers to store it as the product's
                // catalogue price.
                if (currentAct.Type == (int)EnumActCharge.Off &&
                    e.ColumnIndex == colActSpecPrice.Index &&
                    Messages.Question(this, "Сохранить цену для алкопродукции?") == DialogResult.Yes)
                {
                    sql = "update Ap set Price=@Price where AlcCode='" +
                          tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecAlcCode.Index].Value + "'";
                    SqlParameter[] ss =
                        {
                            new SqlParameter("@Price", 
                                decimal.Parse(tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecPrice.Index].Value.ToString()))
                        };
                    DbFunc.ExecuteNonQuery(sql, ss);
                }
            }
        }

        /// <summary>
        /// Sends the act selected in the list, not necessarily the one open in the editor, and only
        /// if its status cell is "0".
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (tableActShop.CurrentRow == null) return;
            if (Messages.Question(this, Resources.QuestionSendDocToEgais) == DialogResult.No) return;
            if (!tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString().Equals("0"))
            {
                Messages.Warning(this, Resources.ResendDocBan);
                return;
            }
            Int32.TryParse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString(),
               out currentAct.Id);
            Int32.TryParse(tableActShop.CurrentRow.Cells[colActType.Index].Value.ToString(),
                           out currentAct.Type);

            if (currentAct.Type == (int)EnumActCharge.Off)
            {
                // A write-off whose number already belongs to a sent or accepted act with
                // ExtDocType 3 is refused, and that act's id is shown.
                var ooo = DbFunc.GetObject("select id from ActBalansShop where Number=@number and ExtDocType=3" + 
                    " and utmid=" + Requisites.UtmId +
                    " and status in (" + (int)EnumStatusActCharge.ActSended + 
                    ", " + (int)EnumStatusActCharge.ActAccepted + ", " +
                    (int)EnumStatusActCharge.ActOperationAccepted + ")",
                    new[] { new SqlParameter("@number", tableActShop.CurrentRow.Cells[colActNumber.Index].Value + string.Empty) });
                if (ooo != null)
                {
                    Messages.Warning(this, "Документ с таким номер уже отправлялся в ЕГАИС ИД=" + ooo);
                    return;
                }
            }

            // Both builders return null after showing their own message; the generic warning below
            // is then shown as well.
            xsdV2.Documents doc = currentAct.Type == (int)EnumActCharge.On ? GetActChargeOn() : GetActWriteOff();
            if (doc != null)
            {
                Cursor = Cursors.WaitCursor;
                ResultFunc rf = libMain.QueriesToUtm.QueryToUtm.SendActShop(doc, currentAct.Id);
                Cursor = Cursors.Default;

                if (rf.Result)
                {
                    // After a successful send the list is reloaded and the cursor returned to the
                    // act, so its new status and tickets appear.
                    Messages.Information(this, Resources.DocSended);
                    FillTable();
                    SelectRowInTable();
                }
                else Messages.Error(this, Resources.DocNotSended + rf.Mess);
            }
            else Messages.Warning(this, Resources.DocNotSended);
        }

        /// <summary>
        /// Loads the write-off act from the database and rejects it when empty, dated too early,
        /// holding a non-positive quantity, or exceeding rests without permission.
        /// </summary>
        private xsdV2.Documents GetActWriteOff()
        {
            ResultFunc rf = DbFunc.GetActWriteOffShop(currentAct.Id);
            if (!rf.Result)
            {
                Messages.Error(this, rf.Mess);
                return null;
            }

            xsdV2.ActWriteOffShopType_v2 actt = (xsdV2.ActWriteOffShopType_v2) rf.Obj;

            if (actt == null || actt.Content.Length == 0)
            {
                Messages.Error(this, Resources.EmptyDoc);
                return null;
            }

            // Acts more than three days old are refused: on day 10 an act of day 6 fails because 6
            // < 7.
            if (actt.Header.ActDate.Date < DateTime.Now.Date.AddDays(-3))
            {
                Messages.Warning(this, "Дата акта меньшетекущей даты более, чем на 3 дня");
                return null;
            }

            foreach (xsdV2.ActWriteOffShopPositionType p in actt.Content)
            {
                if (p.Quantity <= 0)
                {
                    Messages.Error(this, "Нулевое количество в позиции " + p.Identity);
                    return null;
                }
            }

            // Returns the first position whose quantity exceeds the register-2 rest, a missing
            // rest counting as 0.
            if (DbFunc.GetObject("select a.alccode from ActBalansShopSpec a left join RestsShopTmp r ON a.AlcCode=r.AlcCode" +
                                " and r.utmid=" + Requisites.UtmId + " where a.Quantity>coalesce(r.Quantity, 0) and a.BaseId=" +
                                currentAct.Id) != null)
            {
                // The DenySendActOffQuantityMoreGood setting turns the question into a hard stop.
                if (Requisites.Utm.DenySendActOffQuantityMoreGood)
                {
                    Messages.Error(this, "Запрет отправки акта списания, у которого " +
                                         "количество списания превышает остаток");
                    return null;
                }
                if (Messages.Question(this, "Внимание!!! Количество списания товара больше остатка\n" +
                                                "Продолжить отправку акта?") == DialogResult.No)
                    return null;
            }

            // Wraps the act in the documents envelope with the organisation's FSRAR id as owner.
            xsdV2.Documents doc = new xsdV2.Documents
                                      {
                                          Owner = new xsdV2.SenderInfo(){ FSRAR_ID = Requisites.FsrarId },
                                          Version = "1.0",
                                          Document = new xsdV2.DocBody
                                                         {
                                                             Item = actt,
                                                             ItemElementName = talveRia.xsdV2.ItemChoiceType.ActWriteOffShop_v2,
                                                         },

                                      };
            return doc;
        }

        /// <summary>
        /// Same checks for charge-on acts plus a limit on the total quantity.
        /// </summary>
        private xsdV2.Documents GetActChargeOn()
        {
            ResultFunc rf = DbFunc.GetActChargeOnShop(currentAct.Id);
            if (!rf.Result)
            {
                Messages.Error(this, rf.Mess);
                return null;
            }

            talveRia.xsdV2.ActChargeOnShopType_v2 actt = (talveRia.xsdV2.ActChargeOnShopType_v2)rf.Obj;

            if (actt == null || actt.Content.Length == 0)
            {
                Messages.Error(this, Resources.EmptyDoc);
                return null;
            }

            if (actt.Header.ActDate.Date < DateTime.Now.Date.AddDays(-3))
            {
                Messages.Warning(this, "Дата акта меньше текущей даты более, чем на 3 дня");
                return null;
            }

            decimal sum = 0;
            foreach (talveRia.xsdV2.ActChargeOnShopPositionType p in actt.Content)
            {
                if (p.Quantity <= 0)
                {
                    Messages.Error(this, "Нулевое количество в позиции " + p.Identity);
                    return null;
                }
                sum += p.Quantity;
            }

            // sum adds quantities, not lines: five positions of 30 give 150 and are refused unless
            // the reason value is 2.
            if (sum > 100 && (int)actt.Header.TypeChargeOn != 2)
            {
                Messages.Warning(this, "Ограничение постановки на баланс более 100 позиций");
                return null;
            }

            xsdV2.Documents doc = new xsdV2.Documents
                                      {
                                          Owner = new xsdV2.SenderInfo(){ FSRAR_ID = Requisites.FsrarId },
                                          Version = "1.0",
                                          Document = new xsdV2.DocBody
                                                         {
                                                             Item = actt,
                                                             ItemElementName = xsdV2.ItemChoiceType.ActChargeOnShop_v2,
                                                         },

                                      };
            return doc;
        }

        /// <summary>
        /// The register-number field is shown only for charge-on acts with reason index 2; every
        /// call sets isModify.
        /// </summary>
        private void cbTypeWriteOff_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentAct.Type == (int) EnumActCharge.On && cbTypeWriteOff.SelectedIndex == 2)
            {
                labelRegNumActOff.Visible = true;
                tbRegNumberActOff.Visible = true;
            }
            else
            {
                labelRegNumActOff.Visible = false;
                tbRegNumberActOff.Visible = false;
            }
            isModify = true;
        }

        /// <summary>
        /// Deletes the selected act after confirmation, requiring the password when DelWithPass is
        /// set or the status is not draft or rejected.
        /// </summary>
        private void btnDelAct_Click(object sender, EventArgs e)
        {
            if (tableActShop.CurrentRow == null) return;

            if (Messages.Question(this, Resources.QuestionDelDoc) == DialogResult.Yes)
            {
                EnumStatusActCharge status;
                if (!Enum.TryParse(tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString(), out status)) return;
                bool needPass = Requisites.Utm.DelWithPass;
                if (!needPass)
                {
                    switch (status)
                    {
                        case EnumStatusActCharge.NoAct:
                        case EnumStatusActCharge.ActOperationReject:
                        case EnumStatusActCharge.ActReject:
                            break;
                        default:
                            needPass = true;
                            break;
                    }
                }

                if (needPass)
                {
                    InputDialog id = new InputDialog("Введите пароль", true, null);
                    if (id.ShowDialog() == DialogResult.OK)
                    {
                        // A wrong password returns without any message.
                        if (!id.GetPassword().Equals(Requisites.Pass)) return;
                    }
                    else return;
                }

                int i;
                if (Int32.TryParse(tableActShop.CurrentRow.Cells[colActId.Index].Value.ToString(),
                                   out i))
                    if (!DbFunc.DelActShop(i)) Messages.Error(this, Resources.ErrorDelDoc);
                FillTable();
            }
        }

        /// <summary>
        /// Turns the stored codes of a new list row into readable text and colours its id cell by
        /// status. Only the row at e.RowIndex is processed.
        /// </summary>
        private void tableActs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            EnumStatusActCharge status;
            if (Enum.TryParse(tableActShop.Rows[e.RowIndex].Cells[colActStatus.Index].Value.ToString(),
                out status))
            {
                tableActShop.Rows[e.RowIndex].Cells[colActStatusView.Index].Value =
                    UtilEnums<EnumStatusActCharge>.GetDescription(status.ToString());
            }
            EnumActCharge type;
            if (Enum.TryParse(tableActShop.Rows[e.RowIndex].Cells[colActType.Index].Value.ToString(),
                out type))
            {
                tableActShop.Rows[e.RowIndex].Cells[colActTypeView.Index].Value =
                    UtilEnums<EnumActCharge>.GetDescription(type.ToString());
            }

            // The reason number is shown as the enum matching the act type.
            int i;
            if (type == EnumActCharge.Off)
                if (int.TryParse(tableActShop.Rows[e.RowIndex].Cells[colActTypeWriteOff.Index].Value.ToString(), out i))
                    tableActShop.Rows[e.RowIndex].Cells[colActTypeWriteOffView.Index].Value = (xsdV2.TypeWriteOff1)i;
            if (type == EnumActCharge.On)
                if (Int32.TryParse(tableActShop.Rows[e.RowIndex].Cells[colActTypeWriteOff.Index].Value.ToString(), out i))
                    tableActShop.Rows[e.RowIndex].Cells[colActTypeWriteOffView.Index].Value = (talveRia.xsdV2.TypeChargeOn)i;

            // The external type cell is overwritten in place: 0, 1 and 3 become text, other values
            // stay as numbers.
            if (Int32.TryParse(tableActShop.Rows[e.RowIndex].Cells[colActExtType.Index].Value + string.Empty, out i))
                switch (i)
                {
                    case 0:
                        tableActShop.Rows[e.RowIndex].Cells[colActExtType.Index].Value = @"Приходная накладная";
                        break;
                    case 1:
                        tableActShop.Rows[e.RowIndex].Cells[colActExtType.Index].Value = @"Расходная накладная";
                        break;
                    case 3:
                        tableActShop.Rows[e.RowIndex].Cells[colActExtType.Index].Value = @"Кассовый документ";
                        break;
                }

            // Colours follow the status legend of cbStatusTTN.
            if (!Requisites.UseColorTTN) return;
            if (status == EnumStatusActCharge.NoAct)
                tableActShop.Rows[e.RowIndex].Cells[colActId.Index].Style.BackColor =
                    Color.Orange;
            if (status == EnumStatusActCharge.ActSended || status == EnumStatusActCharge.ActAccepted)
                tableActShop.Rows[e.RowIndex].Cells[colActId.Index].Style.BackColor =
                    Color.LightSteelBlue;
            if (status == EnumStatusActCharge.ActOperationAccepted)
                tableActShop.Rows[e.RowIndex].Cells[colActId.Index].Style.BackColor =
                    Color.MediumSeaGreen;
            if (status == EnumStatusActCharge.ActReject || status == EnumStatusActCharge.ActOperationReject)
                tableActShop.Rows[e.RowIndex].Cells[colActId.Index].Style.BackColor =
                    Color.OrangeRed;
        }

        /// <summary>
        /// Editing is refused for non-draft acts; a position with marks cannot have its quantity
        /// typed in, because its quantity is the mark count.
        /// </summary>
        private void tableActSpec_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!CheckStatusDoc())
            {
                e.Cancel = true;
                return;
            }
            if (e.ColumnIndex == colActSpecQuantity.Index && tableMarks.RowCount > 0) e.Cancel = true;
        }

        /// <summary>
        /// Tickets are cleared on every call, even when loading is suppressed, and reloaded only
        /// for acts that have a TransportId.
        /// </summary>
        private void tableActs_SelectionChanged(object sender, EventArgs e)
        {
            tableTikets.Rows.Clear();
            if (tableActShop.CurrentRow == null || notUpdateTiket) return;

            foreach (DataGridViewRow row in tableActShop.Rows)
            {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                    row.DefaultCellStyle.BackColor = Color.Empty;
            }
            tableActShop.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;

            if (!String.IsNullOrEmpty(tableActShop.CurrentRow.Cells[colActTransportId.Index].Value + "" ))
            {
                // Both ticket DocType spellings for shop acts are accepted; tickets are ordered by
                // date.
                var sql =
                    "select t.id, t.[identity], t.TicketDate, t.DocId, t.TransportId, t.RegID, t.DocType, " +
                    "coalesce(t.ResultConclusion,t.OperationResult), coalesce(t.ResultComment, t.OperationComment)," +
                    "t.OperationName, t.fname from Tickets t where t.DocType in ('ActWriteOffShop_v2', 'ActChargeOnShop_v2', " +
                    "'ACTCHARGEONSHOP', 'ACTWRITEOFFSHOP') and t.BaseId=" + tableActShop.CurrentRow.Cells[colActId.Index].Value +
                    " and t.UtmId=" + Requisites.UtmId + " order by TicketDate";
                DbFunc.GetTable(tableTikets, sql);
            }
            // Sending is enabled only for draft acts.
            EnumStatusActCharge status;
            Enum.TryParse(tableActShop.CurrentRow.Cells[colActStatus.Index].Value.ToString(), out status);
            if (status == EnumStatusActCharge.NoAct)
                btnSend.Enabled = true;
            else
                btnSend.Enabled = false;
        }

        /// <summary>
        /// Double-clicking a product's code or name opens the product tab filtered by its alc code.
        /// </summary>
        private void tableActSpec_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            if (e.ColumnIndex == colActSpecAlcCode.Index || e.ColumnIndex == colActSpecName.Index)
                MainForm.ExecCreateNewTab(
                    new Dictionary<EnumFilter, string>
                        {
                            {
                                EnumFilter.ByAlcCode,
                                tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecAlcCode.Index].Value.
                                    ToString()
                                }
                        }, EnumTabType.Ap);
        }

        /// <summary>
        /// Double-clicking TransportId opens the query tab for it; any other cell opens the act.
        /// </summary>
        private void tableActs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null || e.RowIndex == -1 || e.ColumnIndex == -1) return;
            if (e.ColumnIndex == colActTransportId.Index)
            {
                MainForm.ExecCreateNewTab(
                    new Dictionary<EnumFilter, string>
                        {
                            {
                                EnumFilter.ByTransportId,
                                tableActShop.Rows[e.RowIndex].Cells[colActTransportId.Index].Value.ToString()
                            }
                        }, EnumTabType.Query);
            }
            else btnOpen_Click(sender, e);
        }

        /// <summary>
        /// The file-name button opens the stored XML file.
        /// </summary>
        private void tableActs_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex == colActFName.Index)
                UtilsMore.OpenFile(tableActShop.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
        }

        private void cbDocType_SelectedIndexChanged(object sender, EventArgs e) { FillTable(); }

        /// <summary>
        /// Draws a 20-pixel colour square followed by the item name.
        /// </summary>
        private void cbStatusTTN_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                Graphics g = e.Graphics;
                Rectangle r = e.Bounds;
                ColorTTNStatus ca = (ColorTTNStatus)cbStatusTTN.Items[e.Index];
                Font f = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
                Brush b = new SolidBrush(ca.Color);

                g.DrawString(ca.ItemName, f, Brushes.Black, r.X + 20, r.Top);
                g.FillRectangle(b, r.X, r.Y, 20, 20);
            }
        }

        private void cbStatusTTN_SelectedIndexChanged(object sender, EventArgs e) { FillTable(); }

        private void tbRegNumberActOff_TextChanged(object sender, EventArgs e) { isModify = true; }
        private void tbNumber_TextChanged(object sender, EventArgs e) { isModify = true; }

        private void tableTikets_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex == colTiketsFName.Index)
                UtilsMore.OpenFile(tableTikets.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            else if (e.RowIndex != -1 && e.ColumnIndex == colTiketsComment.Index)
                new DLog(tableTikets.Rows[e.RowIndex].Cells[colTiketsComment.Index].Value.ToString()).ShowDialog();
        }

        /// <summary>
        /// Typing a printable character in the code or name column opens an incremental search over
        /// those two columns, placed 195 pixels below the main form's location.
        /// </summary>
        private void tableActShopSpec_KeyPress(object sender, KeyPressEventArgs e)
        {
            int[] ii = { colActSpecAlcCode.Index, colActSpecName.Index };

            if (tableActShopSpec.CurrentCell == null || (tableActShopSpec.CurrentCell.ColumnIndex != colActSpecAlcCode.Index
                && tableActShopSpec.CurrentCell.ColumnIndex != colActSpecName.Index)) return;
            if (char.IsControl(e.KeyChar)) return;

            int t = 0;
            // t selects the column searched first: 1 for name, 0 for code.
            if (tableActShopSpec.CurrentCell.ColumnIndex == colActSpecName.Index) t = 1;

            Point p = MainForm.OnGetLocation();
            FindSpec fs = new FindSpec(p.X, p.Y + 195, e.KeyChar, tableActShopSpec, ii, t);
            fs.Show();
        }

        /// <summary>
        /// For draft write-off acts, newly added rows whose quantity exceeds the rest are coloured
        /// OrangeRed, the same rule as CellValueChanged.
        /// </summary>
        private void tableActShopSpec_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (currentAct.Status != (int) EnumStatusActCharge.NoAct || 
                currentAct.Type != (int) EnumActCharge.Off || e.RowIndex < 0) return;

            float desired;
            float.TryParse(tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecQuantity.Index].Value.ToString(), out desired);
            
            float actual;
            float.TryParse(tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecGood.Index].Value.ToString(), out actual);

            if (desired > actual) tableActShopSpec.Rows[e.RowIndex].Cells[colActSpecQuantity.Index].Style.BackColor = Color.OrangeRed;
        }

        /// <summary>
        /// The dialog's filter replaces the current one; FillTable then drops its date keys unless
        /// the pickers are checked.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            if (dialogFilter.ShowDialog() == DialogResult.OK)
            {
                filter = dialogFilter.GetFilter();
                FillTable();
            }
            // Runs even when the dialog is cancelled.
            SetStatusButtonFilter();
        }

        void SetStatusButtonFilter()
        {
            // Date keys do not count as an active filter: {ByDateFrom, ByNumber} gives cnt 1 and 2
            // - 1 > 0, so the button turns Coral.
            int cnt = filter.Count(s => s.Key == EnumFilter.ByDateFrom || s.Key == EnumFilter.ByDateTo);

            if (filter.Count - cnt > 0) btnFilter.ForeColor = Color.Coral;
            else btnFilter.ForeColor = SystemColors.ControlText;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (tableActShop.CurrentRow == null) return;

            // The first ten characters of the date text become the print date, for example
            // "dd.MM.yyyy" taken from "dd.MM.yyyy hh:mm:ss"; shorter text throws.
            Dictionary<string, string> par = new Dictionary<string, string>
                                            {
                                                { "docNumber", tableActShop.CurrentRow.Cells[colActNumber.Index].Value.ToString() },
                                                { "DocDate", tableActShop.CurrentRow.Cells[colActDate.Index].Value.ToString().Substring(0, 10) },
                                                { "docType", tableActShop.CurrentRow.Cells[colActTypeView.Index].Value.ToString() },
                                            };

            libReport.ReportPreview rp = new libReport.ReportPreview("ActShop.rdlc");

            // The join with ap leaves out positions without a product record; sum is price times
            // quantity.
            var sql = "select w.[Identity] id, w.alccode, a.shortname, w.quantity, coalesce(w.Price,0) price, " +
                "coalesce(w.Price,0)*w.quantity sum from ActBalansShopSpec w, ap a where w.alccode=a.alccode " +
                              "and w.BaseId=" + tableActShop.CurrentRow.Cells[colActId.Index].Value;
            rp.AddDataSet(DbFunc.GetDataSet(sql, "table"), "table");
            rp.SetParameters(par);
            rp.Show(this);
        }
    }
}
