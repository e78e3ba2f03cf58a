/*
 * Hosts the declaration tab: it embeds a PanelDeclaration11 control, edits the declarant's
 * requisites and license data, imports sold mark codes into the DeclarationSaleSpec table and
 * shows their totals, and merges several declaration XML files into one. Each mark import resolves
 * an alcohol code per mark, inserts one row per accepted mark and writes a per-file warning report
 * for rejected ones. The grids are rebuilt by SQL aggregates over DeclarationSaleSpec joined with
 * Ap and Clients, keeping the user's sort order. The merge reads a base file, assigns fresh ids to
 * producers and suppliers not already known, renumbers references in turnover rows, and serializes
 * the combined result next to the base file.
 */
namespace EGAIS.Panels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using EGAIS.Properties;
    using talveRia.Decl2021;
    using talveRia.Enums;
    using talveRia.MoreClass;
    using talveRia.Utils;
    using talveRia.xsdV2;

    public class PanelDeclaration : talveRia.Panel.MainPanelClass
    {
        /// <summary>
        /// Child panel shown on the "Декларация" tab; closing, menu and refresh calls are passed on
        /// to it.
        /// </summary>
        private readonly PanelDeclaration11 dec11 = new PanelDeclaration11();
        /// <summary>
        /// Menu built once in Init: the child panel's items first, then the mark-import item;
        /// GetMenu returns a copy of this list.
        /// </summary>
        private readonly List<ToolStripItem> menuItems = new List<ToolStripItem>();

        /// <summary>
        /// Id remappings for the declaration file currently being merged; cleared before each file,
        /// since ids are only meaningful within one file.
        /// </summary>
        private readonly List<ChangeId> changeId = new List<ChangeId>();
        /// <summary>
        /// Merged producer/importer directory: starts as the base file's entries, and unmatched
        /// entries from other files are appended with new ids.
        /// </summary>
        private readonly List<ФайлСправочникиПроизводителиИмпортеры> imps = new List<ФайлСправочникиПроизводителиИмпортеры>();
        /// <summary>
        /// Merged supplier directory, built the same way as the producer list but keyed by supplier
        /// id.
        /// </summary>
        private readonly List<ФайлСправочникиПоставщики> supps = new List<ФайлСправочникиПоставщики>();

        public PanelDeclaration()
        {
            this.InitializeComponent();
            // Docking fills the tab page, so the child panel resizes with it.
            this.dec11.Dock = DockStyle.Fill;
            this.tabPageDec11.Controls.Add(this.dec11);
            // Requisite fields start read-only; the "Редактировать" toggle unlocks them.
            this.ChangeState(false);
            // The per-alcohol-code tab is removed from view, although FillTableAlc still fills its
            // grid.
            this.tabControl1.TabPages.Remove(this.tabPage1);

            this.FillRequisites();
        }

        public override EnumTabType GetTabType()
        {
            return EnumTabType.Declaration;
        }

        public override int GetDocId()
        {
            return -1;
        }

        /// <summary>
        /// Enables or disables every direct child of the requisites group box, including the nested
        /// group boxes, which in turn disable their own children.
        /// </summary>
        private void ChangeState(bool state)
        {
            foreach (var c in this.gbDeclarant.Controls)
            {
                ((Control)c).Enabled = state;
            }
        }

        private void FillRequisites()
        {
            // On a failed load the error is shown and the fields keep whatever text they had.
            var res = libMain.Database.DbFunc.GetDeclarationReq();
            if (!res.Result)
            {
                Messages.Error(this, res.Mess);
                return;
            }

            var req = (DeclarationRequisites)res.Obj;
            this.tbIndex.Text = req.Index.ToString();
            this.tbCity.Text = req.City;
            this.tbStreet.Text = req.Street;
            this.tbArea.Text = req.Area;
            this.tbPlace.Text = req.Place;
            this.tbHouse.Text = req.House;
            this.tbKorpus.Text = req.Korpus;
            this.tbRoom.Text = req.Room;

            this.tbTel.Text = req.Telefon;
            this.tbEmail.Text = req.Email;

            this.tbFamDir.Text = req.FamDir;
            this.tbNameDir.Text = req.NameDir;
            this.tbSecNameDir.Text = req.SecNameDir;

            this.tbFamBuh.Text = req.FamBuh;
            this.tbNameBuh.Text = req.NameBuh;
            this.tbSecNameBuh.Text = req.SecNameBuh;

            // Each license column is read with its own query against Clients for the current
            // FsrarId; the null-conditional plus string.Empty turns a missing row or null value
            // into an empty string.
            this.tbLicSerNum.Text = libMain.Database.DbFunc.GetObject("select license from Clients where ClientRegId=@ClientRegId", new[] { new SqlParameter("@ClientRegId", libMain.Requisites.FsrarId) })?.ToString() + string.Empty;
            this.tbLicTypeOfActivity.Text = libMain.Database.DbFunc.GetObject("select LicTypeOfActivity from Clients where ClientRegId=@ClientRegId", new[] { new SqlParameter("@ClientRegId", libMain.Requisites.FsrarId) })?.ToString() + string.Empty;
            
            // Both dates share tmp; a picker is changed only when its value parses, so an empty or
            // malformed value leaves the previous date in place.
            DateTime tmp;
            if (DateTime.TryParse(libMain.Database.DbFunc.GetObject("select LicDateStart from Clients where ClientRegId=@ClientRegId", new[] { new SqlParameter("@ClientRegId", libMain.Requisites.FsrarId) })?.ToString() + string.Empty, out tmp))
            {
                this.dateTimeLicStart.Value = tmp;
            }

            if (DateTime.TryParse(libMain.Database.DbFunc.GetObject("select LicDateEnd from Clients where ClientRegId=@ClientRegId", new[] { new SqlParameter("@ClientRegId", libMain.Requisites.FsrarId) })?.ToString() + string.Empty, out tmp))
            {
                this.dateTimeLicEnd.Value = tmp;
            }
        }

        private void FillTableAlc()
        {
            // One row per alcohol code: the mark count is the number sold, and the owner is the
            // importer when set, otherwise the producer; when Clients has no matching row the name
            // falls back to that reg id and the INN/KPP cell is null.
            var sql =
                "select d.AlcCode, a.FullName, a.Capacity, a.AlcVolume, a.ProductVCode, count(d.MarkCode), "
                + "coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.FullName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), c.Inn+'/'+c.KPP " +
                "from DeclarationSaleSpec d left join Ap a ON d.AlcCode=a.AlcCode " +
                "left join Clients c ON coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=c.ClientRegId " +
                "group by d.AlcCode, a.FullName, a.ClientRegIdProducer, a.ClientRegIdImp, c.FullName, c.INN, c.KPP, a.Capacity, a.AlcVolume, a.ProductVCode";

            // The current sort column and direction are saved before the grid is reloaded and
            // reapplied afterwards, so a refresh keeps the user's ordering.
            var c = this.tableAlccode.SortedColumn;
            var s = this.tableAlccode.SortOrder;
            libMain.Database.DbFunc.GetTable(this.tableAlccode, sql);
            if (c != null && s != System.Windows.Forms.SortOrder.None)
            {
                this.tableAlccode.Sort(c, s == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
            }
        }

        public override string GetTip() 
        {
            return "Декларация";
        }

        public override bool Closing()
        {
            return this.dec11.Closing();
        }

        public override void Init()
        {
            // Both grids are filled before the menu is assembled.
            this.FillTableAlc();
            this.FillTableCap();

            var menuItem = new ToolStripMenuItem("Загрузить проданные марки из файла");
            menuItem.Click += this.miLoadFromFile_Click;
            // The child panel may return null, in which case only the import item is added.
            var dec = this.dec11.GetMenu();
            if (dec != null)
            {
                this.menuItems.AddRange(dec);
            }
            
            this.menuItems.Add(menuItem);
        }

        /// <summary>
        /// Returns the DeclarationSaleSpec id of an already stored mark, or an empty string when
        /// the mark is not stored; callers test for emptiness.
        /// </summary>
        private string MarkContains(string code)
        {
            object obj = libMain.Database.DbFunc.GetObject(
                "select id from DeclarationSaleSpec where MarkCode=@MarkCode", new[] { new SqlParameter("@MarkCode", code) });
            return obj?.ToString() + string.Empty;
        }

        /// <summary>
        /// Imports mark codes from one or more text files, one code per line, into
        /// DeclarationSaleSpec, tagging each row with the current UtmId.
        /// </summary>
        private void miLoadFromFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog diag = new OpenFileDialog();
            diag.Multiselect = true;
            if (diag.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // The file dialog can change the process working directory, so it is reset to the
            // configured directory or, when none is set, to the application folder.
            if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
            {
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            }
            else
            {
                Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
            }

            foreach (string fileName in diag.FileNames)
            {
                string[] codes = File.ReadAllLines(fileName);
                bool mess = false;
                // Alcohol codes already sent to UTM for this file, so each unknown code is queried
                // at most once per file.
                var baseSpec = new List<string>();
                using (StringWriter message = new StringWriter())
                {
                    foreach (string markCode in codes)
                    {
                        // Only the text before the first space counts; for "CODE 12 pcs" the code
                        // is "CODE", and lines that end up empty are skipped silently.
                        var tmp = markCode.Trim();
                        var idx = tmp.IndexOf(' ');
                        if (idx != -1)
                        {
                            tmp = tmp.Substring(0, idx).TrimEnd();
                        }

                        if (string.IsNullOrEmpty(tmp))
                        {
                            continue;
                        }

                        // Invalid codes and codes already in the table are reported in the warning
                        // text and not inserted.
                        if (!UtilsMore.CheckMarkCode(tmp))
                        {
                            mess = true;
                            message.WriteLine(tmp + " - неверный код");
                            continue;
                        }

                        if (!string.IsNullOrEmpty(this.MarkContains(tmp)))
                        {
                            mess = true;
                            message.WriteLine(tmp + " - имеется в документе");
                            continue;
                        }

                        string alco;
                        // A 68-character mark carries its alcohol code, which is decoded directly;
                        // if Ap has no card for it, a card request is sent, and the mark is still
                        // inserted even if the request fails.
                        if (tmp.Length == 68)
                        {
                            alco = Base36.DecodeAlcCode(tmp);
                            if (libMain.Database.DbFunc.GetAp(alco) == null && !baseSpec.Contains(alco))
                            {
                                //запросим АП
                                ResultFunc r = libMain.QueriesToUtm.QueryToUtm.QueryAP(new[] { new Parameter { Name = "КОД", Value = alco } }, libMain.Requisites.FsrarId);
                                if (!r.Result)
                                {
                                    Messages.Error(this, "Ошибка отправки запроса АП " + alco + "\n" + r.Mess);
                                }

                                baseSpec.Add(alco);
                            }
                        }
                        else
                        {
                            // For other marks the alcohol code is looked up, first through
                            // GetAlcodeFromMark and then through marks stored on waybills with
                            // DocType 0 for the current UtmId; a mark with no code found is
                            // reported and skipped.
                            alco = libMain.Database.DbFunc.GetAlcodeFromMark(tmp, libMain.Requisites.UtmId, false);
                            if (string.IsNullOrEmpty(alco))
                            {
                                alco = libMain.Database.DbFunc.GetObject(
                                    "select s.AlcCode from DocSpec s, WayBillMark m, WayBill w where s.DocId=m.BaseId and s.[Identity]=m.PosId " +
                                    "and m.MarkCode=@MarkCode and w.id=s.DocId and w.DocType=0 and w.UtmId=" + libMain.Requisites.UtmId,
                                    new[] { new SqlParameter("@MarkCode", tmp) }) + string.Empty;
                            }

                            if (string.IsNullOrEmpty(alco))
                            {
                                mess = true;
                                message.WriteLine(tmp + " - не найден алкокод в программе!!!");
                                continue;
                            }
                        }

                        // A result of -2 is treated as a failed script: the error is shown and the
                        // whole import stops, leaving earlier rows inserted and later files
                        // unread.
                        if (libMain.Database.DbFunc.ExecuteNonQuery(
                            "insert into DeclarationSaleSpec(MarkCode, AlcCode, UtmId) values(@MarkCode, @AlcCode, " +
                            libMain.Requisites.UtmId +
                            ")", new[] { new SqlParameter("@MarkCode", tmp), new SqlParameter("@AlcCode", alco ?? string.Empty) }) == -2)
                        {
                            Messages.Error(this, Resources.ErrorRunScript);
                            return;
                        }
                    }

                    message.Flush();
                    if (mess)
                    {
                        // The report directory comes from diag.FileName, the first selected file,
                        // so with several files every report is written next to that first file.
                        var path = Path.GetDirectoryName(diag.FileName);
                        if (path != null && !path.EndsWith("\\"))
                        {
                            path += "\\";
                        }

                        // The report name embeds the source file name, e.g. sales.txt gives
                        // WarningMarkCode_sales.txt.txt, and an existing report is overwritten.
                        string fn = path + "WarningMarkCode_" + Path.GetFileName(fileName) + ".txt";

                        using (StreamWriter str = new StreamWriter(fn, false))
                        {
                            str.Write(message.ToString());
                        }

                        UtilsMore.OpenFile(fn);
                    }
                }
            }

            // Only the КАП totals grid is refreshed here; the alcohol code grid is refreshed by
            // the "Перечитать" button.
            this.FillTableCap();

            this.Cursor = Cursors.Default;
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
            // The child panel updates first, then the requisites and КАП totals are reread from
            // the database.
            this.dec11.UpdatePanel(noCloseDoc);

            this.FillRequisites();
            this.FillTableCap();
        }

        /// <summary>
        /// Filtering is not supported on this tab, so the filter set is ignored.
        /// </summary>
        public override void Find(Dictionary<EnumFilter, string> f)
        {
        }

        public override ToolStripItem[] GetMenu()
        {
            return this.menuItems.ToArray();
        }

        public override Control GetBarcodeControl()
        {
            return null;
        }

        /// <summary>
        /// Double-click navigation: header clicks (row -1) are ignored; the alcohol code and name
        /// columns open the Ap tab filtered by code, and the producer name column opens the
        /// Kontragent tab using the hidden reg id column.
        /// </summary>
        private void tableAlccode_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            if (e.ColumnIndex == this.colAlcCode.Index || e.ColumnIndex == this.colAlcName.Index)
            {
                MainForm.ExecCreateNewTab(
                    new Dictionary<EnumFilter, string>
                        {
                            { EnumFilter.ByAlcCode, this.tableAlccode.Rows[e.RowIndex].Cells[this.colAlcCode.Index].Value.ToString() }
                        },
                    EnumTabType.Ap);
            }
            else if (e.ColumnIndex == this.colAlcProdImpName.Index)
            {
                MainForm.ExecCreateNewTab(
                   new Dictionary<EnumFilter, string>
                        {
                            { EnumFilter.ByRegId, this.tableAlccode.Rows[e.RowIndex].Cells[this.colAlcRegId.Index].Value.ToString() }
                        },
                   EnumTabType.Kontragent);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.FillTableAlc();
            this.FillTableCap();
        }

        /// <summary>
        /// Deletes every DeclarationSaleSpec row regardless of UtmId, after confirmation, then
        /// reloads both grids.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (Messages.Question(this, "Удалить все данные о продажах?") == DialogResult.No)
            {
                return;
            }

            if (libMain.Database.DbFunc.ExecuteNonQuery("delete from DeclarationSaleSpec") == -2)
            {
                Messages.Error(this, Resources.ErrorRunScript);
                return;
            }

            this.FillTableAlc();
            this.FillTableCap();
        }

        private void FillTableCap()
        {
            // Totals per КАП and producer/importer: marks are counted per alcohol code and each
            // count is multiplied by the bottle capacity, with capacity 0 counted as 1, then
            // divided by 10. Example: 12 marks at capacity 0.5 give 12*0.5/10 = 0.6, shown under
            // "Кол-во (даллы)".
            var sql =
                "select a.ProductVCode ProductVCode, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.FullName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), c.Inn, c.KPP, "
                + "sum(rs.quantity*(CASE WHEN a.Capacity=0 THEN 1 ELSE a.Capacity END))/10 quantity " +
                "from (select AlcCode, COUNT(id) quantity from DeclarationSaleSpec group by AlcCode) rs " +
                "left join Ap a ON rs.AlcCode = a.AlcCode " +
                "left join Clients c ON coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=c.ClientRegId " +
                "group by a.ProductVCode, a.ClientRegIdProducer, c.FullName, c.INN, c.KPP, a.ClientRegIdImp " +
                "order by a.ProductVCode, c.INN, c.KPP";

            // Sort order is kept across the reload, as in FillTableAlc.
            var c = this.tableVCode.SortedColumn;
            var s = this.tableVCode.SortOrder;
            libMain.Database.DbFunc.GetTable(this.tableVCode, sql);
            if (c != null && s != System.Windows.Forms.SortOrder.None)
            {
                this.tableVCode.Sort(c, s == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
            }
        }

        private void cbEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The toggle also controls the Save button, so requisites can only be saved while
            // editing is on.
            this.btnSave.Enabled = this.cbEdit.Checked;
            this.ChangeState(this.cbEdit.Checked);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var req = new DeclarationRequisites();
            // A non-numeric postal index leaves req.Index at 0 after TryParse fails.
            int.TryParse(this.tbIndex.Text.Trim(), out req.Index);
            req.City = this.tbCity.Text.Trim();
            req.Street = this.tbStreet.Text.Trim();
            req.Area = this.tbArea.Text.Trim();
            req.Place = this.tbPlace.Text.Trim();
            req.House = this.tbHouse.Text.Trim();
            req.Korpus = this.tbKorpus.Text.Trim();
            req.Room = this.tbRoom.Text.Trim();

            req.Telefon = this.tbTel.Text.Trim();
            req.Email = this.tbEmail.Text.Trim();

            req.FamDir = this.tbFamDir.Text.Trim();
            req.NameDir = this.tbNameDir.Text.Trim();
            req.SecNameDir = this.tbSecNameDir.Text.Trim();

            req.FamBuh = this.tbFamBuh.Text.Trim();
            req.NameBuh = this.tbNameBuh.Text.Trim();
            req.SecNameBuh = this.tbSecNameBuh.Text.Trim();

            var res = libMain.Database.DbFunc.SaveDeclarationReq(req);
            if (!res.Result)
            {
                Messages.Error(this, res.Mess);
            }
            else
            {
                // Unchecking the toggle fires cbEdit_CheckedChanged, which locks the fields and
                // disables Save again.
                this.cbEdit.Checked = false;
            }
            // The license data is written to Clients whether or not the requisites save succeeded;
            // the dates are stored without their time part.
            SqlParameter[] q = new SqlParameter[] {
                    new SqlParameter("@license", this.tbLicSerNum.Text.Trim()), new SqlParameter("@ClientRegId", libMain.Requisites.FsrarId),
                    new SqlParameter("@LicDateEnd", this.dateTimeLicEnd.Value.Date), new SqlParameter("@LicDateStart", this.dateTimeLicStart.Value.Date),
                    new SqlParameter("@LicTypeOfActivity", this.tbLicTypeOfActivity.Text.Trim())};
            string sql = @"update Clients set license=@license, LicDateEnd=@LicDateEnd, LicDateStart=@LicDateStart, LicTypeOfActivity=@LicTypeOfActivity where ClientRegId=@ClientRegId";
            if (libMain.Database.DbFunc.ExecuteNonQuery(sql, q) == -2)
            {
                Messages.Error(this, "Ошибка сохранения сертификата");
            }
        }

        /// <summary>
        /// Chooses the base declaration whose requisites and license data are kept in the merged
        /// file; its path is the only input the merge reads them from.
        /// </summary>
        private void btnChooseFile1_Click(object sender, EventArgs e)
        {
            OpenFileDialog diag = new OpenFileDialog();
            diag.Title = "Выберите файл декларации";
            diag.Filter = "xml files (*.xml)|*.xml";
            diag.Multiselect = false;
            if (diag.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
                {
                    Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                }
                else
                {
                    Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
                }

                this.tbFile1.Text = diag.FileName;
            }
        }

        /// <summary>
        /// Adds department declaration files to the merge list; a base file must be chosen first,
        /// since its name gives the filter prefix.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.tbFile1.Text))
            {
                Messages.Warning(this, "Выберите файл с заполненными реквизитами");
                return;
            }

            OpenFileDialog diag = new OpenFileDialog();
            diag.Title = "Выберите файл декларации";
            diag.Filter = "xml files (*.xml)|*.xml";
            diag.Multiselect = true;
            if (diag.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
                {
                    Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                }
                else
                {
                    Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
                }

                // Files are accepted only if their names start with the base file's first three
                // characters, ignoring case; e.g. base "abc_1.xml" accepts "ABC_2.xml" but not
                // "xyz.xml".
                var prefix = Path.GetFileName(this.tbFile1.Text).Substring(0, 3);
                foreach (string f in diag.FileNames)
                {
                    // The base file itself and paths already in the list are skipped; both checks
                    // use an exact, case-sensitive path comparison.
                    if (!f.Equals(this.tbFile1.Text) && Path.GetFileName(f).ToLower().StartsWith(prefix.ToLower()))
                    {
                        bool con = false;
                        foreach (var o in this.lbFiles.Items)
                        {
                            if (f.Equals(o + string.Empty))
                            {
                                con = true;
                                break;
                            }
                        }

                        if (!con)
                        {
                            this.lbFiles.Items.Add(f);
                        }
                    }
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.lbFiles.SelectedItem != null)
            {
                this.lbFiles.Items.Remove(this.lbFiles.SelectedItem);
            }
        }

        /// <summary>
        /// Merges the base declaration with every listed file and writes "Объединённая
        /// декларация.xml" next to the base file; any exception is logged and shown, and nothing is
        /// written.
        /// </summary>
        private void btnCompare_Click(object sender, EventArgs e)
        {
            try
            {
                Файл decl = ParseXml<Файл>.Parse(this.tbFile1.Text);

                // The directories are emptied first so a repeated merge starts only from the base
                // file's entries.
                this.imps.Clear();
                this.supps.Clear();

                // id and sId track the highest producer and supplier ids; 0 doubles as the "not
                // found" value returned by GetImpId and GetPId.
                int id = 0;
                int sId = 0;
                if (decl.Справочники.Поставщики != null)
                {
                    foreach (var s in decl.Справочники.Поставщики)
                    {
                        this.supps.Add(s);
                        if (sId < s.ИдПостав)
                        {
                            sId = s.ИдПостав;
                        }
                    }
                }

                if (decl.Справочники.ПроизводителиИмпортеры != null)
                {
                    foreach (var im in decl.Справочники.ПроизводителиИмпортеры)
                    {
                        this.imps.Add(im);
                        if (id < im.ИДПроизвИмп)
                        {
                            id = im.ИДПроизвИмп;
                        }
                    }
                }

                // The merged turnover list starts with the base file's rows unchanged.
                List<ФайлДокументОбъемОборота> specs = new List<ФайлДокументОбъемОборота>();
                foreach (var o in decl.Документ.ОбъемОборота)
                {
                    specs.Add(o);
                }

                // First pass over every other file only raises the maximum ids, so new ids handed
                // out later exceed every id in every file and cannot collide with an id still to
                // be remapped.
                foreach (var o in this.lbFiles.Items)
                {
                    Файл otherDecl = ParseXml<Файл>.Parse(o + string.Empty);

                    if (otherDecl.Справочники.Поставщики != null)
                    {
                        foreach (var s in otherDecl.Справочники.Поставщики)
                        {
                            if (sId < s.ИдПостав)
                            {
                                sId = s.ИдПостав;
                            }
                        }
                    }
                    
                    if (otherDecl.Справочники.ПроизводителиИмпортеры != null)
                    {
                        foreach (var im in otherDecl.Справочники.ПроизводителиИмпортеры)
                        {
                            if (id < im.ИДПроизвИмп)
                            {
                                id = im.ИДПроизвИмп;
                            }
                        }
                    }
                }

                // Second pass: each file is parsed again and its directory entries are matched
                // against the merged lists. Example: the base has importers 1 and 2, and file B
                // has 1 (matching base 2) and 3 (unknown), so the maximum is 3; B's 3 becomes 4
                // and its rows are renumbered at once, and 1→2 is recorded in changeId for the
                // later pass.
                foreach (var o in this.lbFiles.Items)
                {
                    this.changeId.Clear();
                    Файл otherDecl = ParseXml<Файл>.Parse(o + string.Empty);

                    if (otherDecl.Справочники.ПроизводителиИмпортеры != null)
                    {
                        foreach (var p in otherDecl.Справочники.ПроизводителиИмпортеры)
                        {
                            // An unmatched importer gets the next free id; its turnover references
                            // in this file are renumbered before the entry's own id is changed,
                            // since ReplaceImps matches on the old id.
                            var fIm = this.GetImpId(p);
                            if (fIm == 0)
                            {
                                id++;
                                foreach (var s in otherDecl.Документ.ОбъемОборота)
                                {
                                    if (s.Оборот != null)
                                    {
                                        this.ReplaceImps(s.Оборот, p.ИДПроизвИмп, id);
                                    }
                                }

                                p.ИДПроизвИмп = id;
                                this.imps.Add(p);
                            }
                            else if (fIm != p.ИДПроизвИмп)
                            {
                                ChangeId idChange = new ChangeId();
                                idChange.old = p.ИДПроизвИмп;
                                idChange.now = fIm;
                                idChange.isSupp = false;
                                this.changeId.Add(idChange);
                            }
                        }
                    }

                    if (otherDecl.Справочники.Поставщики != null)
                    {
                        foreach (var p in otherDecl.Справочники.Поставщики)
                        {
                            // Suppliers follow the same rule as importers, using GetPId and
                            // ReplaceSupps.
                            var fId = this.GetPId(p);
                            if (fId == 0)
                            {
                                sId++;
                                foreach (var s in otherDecl.Документ.ОбъемОборота)
                                {
                                    if (s.Оборот != null)
                                    {
                                        this.ReplaceSupps(s.Оборот, p.ИдПостав, sId);
                                    }
                                }

                                p.ИдПостав = sId;
                                this.supps.Add(p);
                            }
                            else if (fId != p.ИдПостав)
                            {
                                ChangeId idChange = new ChangeId();
                                idChange.old = p.ИдПостав;
                                idChange.now = fId;
                                idChange.isSupp = true;
                                this.changeId.Add(idChange);
                            }
                        }
                    }

                    // Recorded mappings are applied to each turnover row; the break stops after
                    // the first matching mapping, so a reference is renumbered once and never
                    // chained through a second mapping.
                    foreach (var s in otherDecl.Документ.ОбъемОборота)
                    {
                        if (s.Оборот != null)
                        {
                            foreach (var sp in s.Оборот)
                            {
                                foreach (var im in sp.СведПроизвИмпортер)
                                {
                                    foreach (var ch in this.changeId)
                                    {
                                        if (!ch.isSupp && im.ИдПроизвИмп == ch.old)
                                        {
                                            im.ИдПроизвИмп = ch.now;
                                            break;
                                        }
                                    }

                                    if (im.Поставщик != null)
                                    {
                                        foreach (var pol in im.Поставщик)
                                        {
                                            foreach (var ch in this.changeId)
                                            {
                                                if (ch.isSupp && pol.ИдПоставщика == ch.old)
                                                {
                                                    pol.ИдПоставщика = ch.now;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Only turnover entries with a non-null Оборот are carried into the
                            // merged file.
                            specs.Add(s);
                        }
                    }
                }

                // The base file's object becomes the output: its turnover and directories are
                // replaced by the merged lists and the program name field is stamped.
                decl.Документ.ОбъемОборота = specs.ToArray();
                decl.Справочники.Поставщики = this.supps.ToArray();
                decl.Справочники.ПроизводителиИмпортеры = this.imps.ToArray();
                decl.НаимПрог = "EgaisHelper " + Application.ProductVersion;

                // The output file is overwritten on each merge and written in Windows code page
                // 1251.
                var writer = new StreamWriter(Path.GetDirectoryName(this.tbFile1.Text) + "\\Объединённая декларация.xml", false, Encoding.GetEncoding(1251));

                var Serializer = new XmlSerializer(typeof(Файл));
                Serializer.Serialize(writer, decl);
                writer.Close();

                Messages.Information(this, "Успешно");
            }
            catch (Exception ex)
            {
                Log.Add(ex.Message, ex.StackTrace);
                Messages.Error(this, ex.Message);
            }
        }

        /// <summary>
        /// Returns the merged-list id of an importer equal to imp, or 0 when none matches. Two
        /// individual (ФЛ) entries match on П000000000005; two ЮЛ entries must match on both
        /// П000000000005 and П000000000006; the first match in list order wins.
        /// </summary>
        private int GetImpId(ФайлСправочникиПроизводителиИмпортеры imp)
        {
            foreach (var p in this.imps)
            {
                if (p.Item != null 
                    && p.Item.GetType() == typeof(ФайлСправочникиПроизводителиИмпортерыФЛ)
                    && imp.Item != null
                    && imp.Item.GetType() == typeof(ФайлСправочникиПроизводителиИмпортерыФЛ))
                {
                    if (((ФайлСправочникиПроизводителиИмпортерыФЛ)p.Item).П000000000005.Equals(((ФайлСправочникиПроизводителиИмпортерыФЛ)imp.Item).П000000000005))
                    {
                        return p.ИДПроизвИмп;
                    }
                }
                else if (p.Item != null
                        && p.Item.GetType() == typeof(ФайлСправочникиПроизводителиИмпортерыЮЛ)
                        && imp.Item != null
                        && imp.Item.GetType() == typeof(ФайлСправочникиПроизводителиИмпортерыЮЛ))
                {
                    if (((ФайлСправочникиПроизводителиИмпортерыЮЛ)p.Item).П000000000005.Equals(((ФайлСправочникиПроизводителиИмпортерыЮЛ)imp.Item).П000000000005)
                        && ((ФайлСправочникиПроизводителиИмпортерыЮЛ)p.Item).П000000000006.Equals(((ФайлСправочникиПроизводителиИмпортерыЮЛ)imp.Item).П000000000006))
                    {
                        return p.ИДПроизвИмп;
                    }
                }
                else
                {
                    // This branch is reached when either entry has no Item or the Item kinds differ. The
                    // entries' own П000000000005 and П000000000006 are compared instead.
                    if (p.П000000000005 != null && p.П000000000005.Equals(imp.П000000000005) && p.П000000000006 == imp.П000000000006)
                    {
                        return p.ИДПроизвИмп;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Renumbers every producer reference equal to last to now within the given turnover rows;
        /// a null array is ignored.
        /// </summary>
        private void ReplaceImps(ФайлДокументОбъемОборотаОборот[] ob, int last, int now)
        {
            if (ob == null)
            {
                return;
            }

            foreach (var o in ob)
            {
                foreach (var im in o.СведПроизвИмпортер)
                {
                    if (im.ИдПроизвИмп == last)
                    {
                        im.ИдПроизвИмп = now;
                    }
                }
            }
        }

        /// <summary>
        /// Finds a supplier in the merged list; only ЮЛ suppliers can match, on both П000000000009
        /// and П000000000010, so suppliers of any other kind get 0 and are added as new entries.
        /// </summary>
        private int GetPId(ФайлСправочникиПоставщики imp)
        {
            foreach (var p in this.supps)
            {
                if (p.Item.GetType() == typeof(ФайлСправочникиПоставщикиЮЛ) 
                    && imp.Item.GetType() == typeof(ФайлСправочникиПоставщикиЮЛ)
                    && ((ФайлСправочникиПоставщикиЮЛ)p.Item).П000000000009.Equals(((ФайлСправочникиПоставщикиЮЛ)imp.Item).П000000000009)
                    && ((ФайлСправочникиПоставщикиЮЛ)p.Item).П000000000010.Equals(((ФайлСправочникиПоставщикиЮЛ)imp.Item).П000000000010))
                {
                    return p.ИдПостав;
                }
            }

            return 0;
        }

        /// <summary>
        /// Renumbers supplier references equal to last to now inside each producer entry of the
        /// given rows; unlike ReplaceImps it has no null check, and its caller tests Оборот for
        /// null first.
        /// </summary>
        private void ReplaceSupps(ФайлДокументОбъемОборотаОборот[] ob, int last, int now)
        {
            foreach (var o in ob)
            {
                foreach (var im in o.СведПроизвИмпортер)
                {
                    if (im.Поставщик != null)
                    {
                        foreach (var p in im.Поставщик)
                        {
                            if (p.ИдПоставщика == last)
                            {
                                p.ИдПоставщика = now;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears only the current UtmId's sales, unlike btnClear, and refreshes only the КАП grid;
        /// the delete result is not checked.
        /// </summary>
        private void btnClearSale_Click(object sender, EventArgs e)
        {
            if (Messages.Question(this, "Очистить список продаж?") == DialogResult.Yes)
            {
                libMain.Database.DbFunc.ExecuteNonQuery("delete from DeclarationSaleSpec where UtmId=" + libMain.Requisites.UtmId);
                this.FillTableCap();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-created controls; the requisite text boxes are read in FillRequisites and
        /// written back in btnSave_Click, and the column fields are matched by index in
        /// tableAlccode_CellDoubleClick.
        /// </summary>
        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox groupBox1;
        private TabPage tabPage2;
        private EGAIS.Utils.GfDataGridView tableAlccode;
        private GroupBox groupBox2;
        private Button btnClear;
        private Button btnRefresh;
        private GroupBox groupBox3;
        private EGAIS.Utils.GfDataGridView tableVCode;
        private TabPage tabPageDec11;
        private DataGridViewTextBoxColumn colAlcCode;
        private DataGridViewTextBoxColumn colAlcName;
        private DataGridViewTextBoxColumn colAlcCapacity;
        private DataGridViewTextBoxColumn colAlcVolume;
        private DataGridViewTextBoxColumn colAlcProductVCode;
        private DataGridViewTextBoxColumn colAlcQuantity;
        private DataGridViewTextBoxColumn colAlcRegId;
        private DataGridViewTextBoxColumn colAlcProdImpName;
        private DataGridViewTextBoxColumn colAlcProdImpInnKpp;
        private TabPage tabPageDeclarant;
        private Panel panel1;
        private CheckBox cbEdit;
        private GroupBox groupBox6;
        private Label label14;
        private TextBox tbSecNameBuh;
        private Label label15;
        private TextBox tbNameBuh;
        private Label label16;
        private TextBox tbFamBuh;
        private GroupBox groupBox5;
        private Label label13;
        private TextBox tbSecNameDir;
        private Label label12;
        private TextBox tbNameDir;
        private Label label11;
        private TextBox tbFamDir;
        private GroupBox groupBox4;
        private TextBox tbEmail;
        private Label label10;
        private TextBox tbTel;
        private Label label9;
        private Label label8;
        private TextBox tbRoom;
        private Label label6;
        private TextBox tbHouse;
        private Label label5;
        private TextBox tbPlace;
        private Label label4;
        private TextBox tbArea;
        private Label label3;
        private TextBox tbStreet;
        private Label label2;
        private TextBox tbCity;
        private Label label1;
        private TextBox tbIndex;
        private GroupBox gbDeclarant;
        private Label label7;
        private TextBox tbKorpus;
        private Button btnSave;
        private TabPage tabPageMergeDecl;
        private Button btnChooseFile1;
        private Label label17;
        private TextBox tbFile1;
        private Label label18;
        private ListBox lbFiles;
        private Button btnDel;
        private Button btnAdd;
        private Button btnCompare;
        private Panel panel2;
        private Button btnClearSale;
        private DataGridViewTextBoxColumn colCapVCode;
        private DataGridViewTextBoxColumn colCapProdImpRegId;
        private DataGridViewTextBoxColumn colCapProdImpName;
        private DataGridViewTextBoxColumn colCapProdImpInn;
        private DataGridViewTextBoxColumn colCapProdImpKpp;
        private DataGridViewTextBoxColumn colCapQuantity;
        private GroupBox groupBox7;
        private Label label19;
        private Label label20;
        private TextBox tbLicTypeOfActivity;
        private Label label21;
        private TextBox tbLicSerNum;
        private DateTimePicker dateTimeLicEnd;
        private DateTimePicker dateTimeLicStart;
        private Label label22;

        /// <summary>
        /// Builds the five-tab layout and wires the button, toggle and grid events; cbEdit uses
        /// button appearance so it works as an on/off edit switch, and btnSave starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.tabControl1 = new TabControl();
            this.tabPageDec11 = new TabPage();
            this.tabPageDeclarant = new TabPage();
            this.gbDeclarant = new GroupBox();
            this.label1 = new Label();
            this.tbIndex = new TextBox();
            this.groupBox6 = new GroupBox();
            this.label14 = new Label();
            this.tbSecNameBuh = new TextBox();
            this.label15 = new Label();
            this.tbNameBuh = new TextBox();
            this.label16 = new Label();
            this.tbFamBuh = new TextBox();
            this.tbCity = new TextBox();
            this.groupBox5 = new GroupBox();
            this.label13 = new Label();
            this.tbSecNameDir = new TextBox();
            this.label12 = new Label();
            this.tbNameDir = new TextBox();
            this.label11 = new Label();
            this.tbFamDir = new TextBox();
            this.label2 = new Label();
            this.groupBox4 = new GroupBox();
            this.tbEmail = new TextBox();
            this.label10 = new Label();
            this.tbTel = new TextBox();
            this.label9 = new Label();
            this.tbStreet = new TextBox();
            this.label8 = new Label();
            this.label3 = new Label();
            this.tbRoom = new TextBox();
            this.tbArea = new TextBox();
            this.label7 = new Label();
            this.label4 = new Label();
            this.tbKorpus = new TextBox();
            this.tbPlace = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.tbHouse = new TextBox();
            this.panel1 = new Panel();
            this.btnSave = new Button();
            this.cbEdit = new CheckBox();
            this.tabPage1 = new TabPage();
            this.groupBox1 = new GroupBox();
            this.tableAlccode = new EGAIS.Utils.GfDataGridView();
            this.colAlcCode = new DataGridViewTextBoxColumn();
            this.colAlcName = new DataGridViewTextBoxColumn();
            this.colAlcCapacity = new DataGridViewTextBoxColumn();
            this.colAlcVolume = new DataGridViewTextBoxColumn();
            this.colAlcProductVCode = new DataGridViewTextBoxColumn();
            this.colAlcQuantity = new DataGridViewTextBoxColumn();
            this.colAlcRegId = new DataGridViewTextBoxColumn();
            this.colAlcProdImpName = new DataGridViewTextBoxColumn();
            this.colAlcProdImpInnKpp = new DataGridViewTextBoxColumn();
            this.groupBox2 = new GroupBox();
            this.btnClear = new Button();
            this.btnRefresh = new Button();
            this.tabPage2 = new TabPage();
            this.groupBox3 = new GroupBox();
            this.tableVCode = new EGAIS.Utils.GfDataGridView();
            this.colCapVCode = new DataGridViewTextBoxColumn();
            this.colCapProdImpRegId = new DataGridViewTextBoxColumn();
            this.colCapProdImpName = new DataGridViewTextBoxColumn();
            this.colCapProdImpInn = new DataGridViewTextBoxColumn();
            this.colCapProdImpKpp = new DataGridViewTextBoxColumn();
            this.colCapQuantity = new DataGridViewTextBoxColumn();
            this.panel2 = new Panel();
            this.btnClearSale = new Button();
            this.tabPageMergeDecl = new TabPage();
            this.btnCompare = new Button();
            this.btnDel = new Button();
            this.btnAdd = new Button();
            this.label18 = new Label();
            this.lbFiles = new ListBox();
            this.btnChooseFile1 = new Button();
            this.label17 = new Label();
            this.tbFile1 = new TextBox();
            this.groupBox7 = new GroupBox();
            this.label19 = new Label();
            this.label20 = new Label();
            this.tbLicTypeOfActivity = new TextBox();
            this.label21 = new Label();
            this.tbLicSerNum = new TextBox();
            this.dateTimeLicStart = new DateTimePicker();
            this.dateTimeLicEnd = new DateTimePicker();
            this.label22 = new Label();
            this.tabControl1.SuspendLayout();
            this.tabPageDeclarant.SuspendLayout();
            this.gbDeclarant.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.tableAlccode).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)this.tableVCode).BeginInit();
            this.panel2.SuspendLayout();
            this.tabPageMergeDecl.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();

            // tabControl1
            this.tabControl1.Controls.Add(this.tabPageDec11);
            this.tabControl1.Controls.Add(this.tabPageDeclarant);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPageMergeDecl);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(825, 496);
            this.tabControl1.TabIndex = 0;

            // tabPageDec11
            this.tabPageDec11.Location = new Point(4, 22);
            this.tabPageDec11.Name = "tabPageDec11";
            this.tabPageDec11.Padding = new Padding(3);
            this.tabPageDec11.Size = new Size(817, 470);
            this.tabPageDec11.TabIndex = 2;
            this.tabPageDec11.Text = "Декларация";
            this.tabPageDec11.UseVisualStyleBackColor = true;

            // tabPageDeclarant
            this.tabPageDeclarant.Controls.Add(this.gbDeclarant);
            this.tabPageDeclarant.Controls.Add(this.panel1);
            this.tabPageDeclarant.Location = new Point(4, 22);
            this.tabPageDeclarant.Name = "tabPageDeclarant";
            this.tabPageDeclarant.Padding = new Padding(3);
            this.tabPageDeclarant.Size = new Size(817, 470);
            this.tabPageDeclarant.TabIndex = 3;
            this.tabPageDeclarant.Text = "Декларант";
            this.tabPageDeclarant.UseVisualStyleBackColor = true;

            // gbDeclarant
            this.gbDeclarant.Controls.Add(this.groupBox7);
            this.gbDeclarant.Controls.Add(this.label1);
            this.gbDeclarant.Controls.Add(this.tbIndex);
            this.gbDeclarant.Controls.Add(this.groupBox6);
            this.gbDeclarant.Controls.Add(this.tbCity);
            this.gbDeclarant.Controls.Add(this.groupBox5);
            this.gbDeclarant.Controls.Add(this.label2);
            this.gbDeclarant.Controls.Add(this.groupBox4);
            this.gbDeclarant.Controls.Add(this.tbStreet);
            this.gbDeclarant.Controls.Add(this.label8);
            this.gbDeclarant.Controls.Add(this.label3);
            this.gbDeclarant.Controls.Add(this.tbRoom);
            this.gbDeclarant.Controls.Add(this.tbArea);
            this.gbDeclarant.Controls.Add(this.label7);
            this.gbDeclarant.Controls.Add(this.label4);
            this.gbDeclarant.Controls.Add(this.tbKorpus);
            this.gbDeclarant.Controls.Add(this.tbPlace);
            this.gbDeclarant.Controls.Add(this.label6);
            this.gbDeclarant.Controls.Add(this.label5);
            this.gbDeclarant.Controls.Add(this.tbHouse);
            this.gbDeclarant.Dock = DockStyle.Fill;
            this.gbDeclarant.Location = new Point(3, 36);
            this.gbDeclarant.Name = "gbDeclarant";
            this.gbDeclarant.Size = new Size(811, 431);
            this.gbDeclarant.TabIndex = 23;
            this.gbDeclarant.TabStop = false;
            this.gbDeclarant.Text = "Реквизиты";

            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Индекс";

            // tbIndex
            this.tbIndex.Location = new Point(57, 22);
            this.tbIndex.MaxLength = 6;
            this.tbIndex.Name = "tbIndex";
            this.tbIndex.Size = new Size(100, 20);
            this.tbIndex.TabIndex = 0;

            // groupBox6
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.tbSecNameBuh);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.tbNameBuh);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.tbFamBuh);
            this.groupBox6.Location = new Point(9, 222);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(485, 63);
            this.groupBox6.TabIndex = 21;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Главный бухгалтер";

            // label14
            this.label14.AutoSize = true;
            this.label14.Location = new Point(302, 16);
            this.label14.Name = "label14";
            this.label14.Size = new Size(54, 13);
            this.label14.TabIndex = 5;
            this.label14.Text = "Отчество";

            // tbSecNameBuh
            this.tbSecNameBuh.Location = new Point(302, 32);
            this.tbSecNameBuh.Name = "tbSecNameBuh";
            this.tbSecNameBuh.Size = new Size(142, 20);
            this.tbSecNameBuh.TabIndex = 4;

            // label15
            this.label15.AutoSize = true;
            this.label15.Location = new Point(154, 16);
            this.label15.Name = "label15";
            this.label15.Size = new Size(29, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Имя";

            // tbNameBuh
            this.tbNameBuh.Location = new Point(154, 32);
            this.tbNameBuh.Name = "tbNameBuh";
            this.tbNameBuh.Size = new Size(142, 20);
            this.tbNameBuh.TabIndex = 2;

            // label16
            this.label16.AutoSize = true;
            this.label16.Location = new Point(6, 16);
            this.label16.Name = "label16";
            this.label16.Size = new Size(56, 13);
            this.label16.TabIndex = 1;
            this.label16.Text = "Фамилия";

            // tbFamBuh
            this.tbFamBuh.Location = new Point(6, 32);
            this.tbFamBuh.Name = "tbFamBuh";
            this.tbFamBuh.Size = new Size(142, 20);
            this.tbFamBuh.TabIndex = 0;

            // tbCity
            this.tbCity.Location = new Point(57, 48);
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new Size(142, 20);
            this.tbCity.TabIndex = 2;

            // groupBox5
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.tbSecNameDir);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.tbNameDir);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.tbFamDir);
            this.groupBox5.Location = new Point(9, 153);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(485, 63);
            this.groupBox5.TabIndex = 20;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Руководитель";

            // label13
            this.label13.AutoSize = true;
            this.label13.Location = new Point(302, 16);
            this.label13.Name = "label13";
            this.label13.Size = new Size(54, 13);
            this.label13.TabIndex = 5;
            this.label13.Text = "Отчество";

            // tbSecNameDir
            this.tbSecNameDir.Location = new Point(302, 32);
            this.tbSecNameDir.Name = "tbSecNameDir";
            this.tbSecNameDir.Size = new Size(142, 20);
            this.tbSecNameDir.TabIndex = 4;

            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new Point(154, 16);
            this.label12.Name = "label12";
            this.label12.Size = new Size(29, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Имя";

            // tbNameDir
            this.tbNameDir.Location = new Point(154, 32);
            this.tbNameDir.Name = "tbNameDir";
            this.tbNameDir.Size = new Size(142, 20);
            this.tbNameDir.TabIndex = 2;

            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new Point(6, 16);
            this.label11.Name = "label11";
            this.label11.Size = new Size(56, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = "Фамилия";

            // tbFamDir
            this.tbFamDir.Location = new Point(6, 32);
            this.tbFamDir.Name = "tbFamDir";
            this.tbFamDir.Size = new Size(142, 20);
            this.tbFamDir.TabIndex = 0;

            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 51);
            this.label2.Name = "label2";
            this.label2.Size = new Size(37, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Город";

            // groupBox4
            this.groupBox4.Controls.Add(this.tbEmail);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.tbTel);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Location = new Point(9, 100);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(485, 47);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Контактные данные";

            // tbEmail
            this.tbEmail.Location = new Point(274, 19);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new Size(142, 20);
            this.tbEmail.TabIndex = 18;

            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new Point(216, 22);
            this.label10.Name = "label10";
            this.label10.Size = new Size(35, 13);
            this.label10.TabIndex = 19;
            this.label10.Text = "E-mail";

            // tbTel
            this.tbTel.Location = new Point(64, 19);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new Size(142, 20);
            this.tbTel.TabIndex = 16;

            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new Point(6, 22);
            this.label9.Name = "label9";
            this.label9.Size = new Size(52, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "Телефон";

            // tbStreet
            this.tbStreet.Location = new Point(57, 74);
            this.tbStreet.Name = "tbStreet";
            this.tbStreet.Size = new Size(142, 20);
            this.tbStreet.TabIndex = 4;

            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new Point(431, 77);
            this.label8.Name = "label8";
            this.label8.Size = new Size(23, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Кв.";

            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 77);
            this.label3.Name = "label3";
            this.label3.Size = new Size(39, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Улица";

            // tbRoom
            this.tbRoom.Location = new Point(460, 74);
            this.tbRoom.Name = "tbRoom";
            this.tbRoom.Size = new Size(32, 20);
            this.tbRoom.TabIndex = 14;

            // tbArea
            this.tbArea.Location = new Point(302, 22);
            this.tbArea.Name = "tbArea";
            this.tbArea.Size = new Size(190, 20);
            this.tbArea.TabIndex = 6;

            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(342, 77);
            this.label7.Name = "label7";
            this.label7.Size = new Size(43, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Корпус";

            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(235, 25);
            this.label4.Name = "label4";
            this.label4.Size = new Size(38, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Район";

            // tbKorpus
            this.tbKorpus.Location = new Point(391, 74);
            this.tbKorpus.Name = "tbKorpus";
            this.tbKorpus.Size = new Size(34, 20);
            this.tbKorpus.TabIndex = 12;

            // tbPlace
            this.tbPlace.Location = new Point(302, 48);
            this.tbPlace.Name = "tbPlace";
            this.tbPlace.Size = new Size(190, 20);
            this.tbPlace.TabIndex = 8;

            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new Point(235, 77);
            this.label6.Name = "label6";
            this.label6.Size = new Size(30, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Дом";

            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new Point(235, 51);
            this.label5.Name = "label5";
            this.label5.Size = new Size(61, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Нас. пункт";

            // tbHouse
            this.tbHouse.Location = new Point(302, 74);
            this.tbHouse.Name = "tbHouse";
            this.tbHouse.Size = new Size(34, 20);
            this.tbHouse.TabIndex = 10;

            // panel1
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.cbEdit);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(811, 33);
            this.panel1.TabIndex = 22;

            // btnSave
            this.btnSave.Enabled = false;
            this.btnSave.Location = new Point(103, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            // cbEdit
            this.cbEdit.Appearance = Appearance.Button;
            this.cbEdit.AutoSize = true;
            this.cbEdit.Location = new Point(3, 3);
            this.cbEdit.Name = "cbEdit";
            this.cbEdit.Size = new Size(94, 23);
            this.cbEdit.TabIndex = 0;
            this.cbEdit.Text = "Редактировать";
            this.cbEdit.UseVisualStyleBackColor = true;
            this.cbEdit.CheckedChanged += new EventHandler(this.cbEdit_CheckedChanged);

            // tabPage1
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(817, 470);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Продажи по алккодам";
            this.tabPage1.UseVisualStyleBackColor = true;

            // groupBox1
            this.groupBox1.Controls.Add(this.tableAlccode);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(3, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(811, 410);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Алккоды";

            // tableAlccode
            this.tableAlccode.AllowUserToAddRows = false;
            this.tableAlccode.AllowUserToDeleteRows = false;
            this.tableAlccode.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.tableAlccode.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableAlccode.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableAlccode.Columns.AddRange(new DataGridViewColumn[] {
                this.colAlcCode,
                this.colAlcName,
                this.colAlcCapacity,
                this.colAlcVolume,
                this.colAlcProductVCode,
                this.colAlcQuantity,
                this.colAlcRegId,
                this.colAlcProdImpName,
                this.colAlcProdImpInnKpp});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.tableAlccode.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableAlccode.Dock = DockStyle.Fill;
            this.tableAlccode.Location = new Point(3, 16);
            this.tableAlccode.Name = "tableAlccode";
            this.tableAlccode.ReadOnly = true;
            this.tableAlccode.RowHeadersWidth = 25;
            this.tableAlccode.Size = new Size(805, 391);
            this.tableAlccode.TabIndex = 3;
            this.tableAlccode.CellDoubleClick += new DataGridViewCellEventHandler(this.tableAlccode_CellDoubleClick);

            // colAlcCode
            this.colAlcCode.HeaderText = "Алккод";
            this.colAlcCode.Name = "colAlcCode";
            this.colAlcCode.ReadOnly = true;

            // colAlcName
            this.colAlcName.HeaderText = "Наименование";
            this.colAlcName.Name = "colAlcName";
            this.colAlcName.ReadOnly = true;

            // colAlcCapacity
            this.colAlcCapacity.HeaderText = "Емкость";
            this.colAlcCapacity.Name = "colAlcCapacity";
            this.colAlcCapacity.ReadOnly = true;

            // colAlcVolume
            this.colAlcVolume.HeaderText = "Спирт";
            this.colAlcVolume.Name = "colAlcVolume";
            this.colAlcVolume.ReadOnly = true;

            // colAlcProductVCode
            this.colAlcProductVCode.HeaderText = "КАП";
            this.colAlcProductVCode.Name = "colAlcProductVCode";
            this.colAlcProductVCode.ReadOnly = true;

            // colAlcQuantity
            this.colAlcQuantity.HeaderText = "Кол-во";
            this.colAlcQuantity.Name = "colAlcQuantity";
            this.colAlcQuantity.ReadOnly = true;

            // colAlcRegId
            this.colAlcRegId.HeaderText = "RegIdProd";
            this.colAlcRegId.Name = "colAlcRegId";
            this.colAlcRegId.ReadOnly = true;
            this.colAlcRegId.Visible = false;

            // colAlcProdImpName
            this.colAlcProdImpName.HeaderText = "Производитель/Импортёр";
            this.colAlcProdImpName.Name = "colAlcProdImpName";
            this.colAlcProdImpName.ReadOnly = true;

            // colAlcProdImpInnKpp
            this.colAlcProdImpInnKpp.HeaderText = "ИНН/КПП производителя/импортёра";
            this.colAlcProdImpInnKpp.Name = "colAlcProdImpInnKpp";
            this.colAlcProdImpInnKpp.ReadOnly = true;

            // groupBox2
            this.groupBox2.Controls.Add(this.btnClear);
            this.groupBox2.Controls.Add(this.btnRefresh);
            this.groupBox2.Dock = DockStyle.Top;
            this.groupBox2.Location = new Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(811, 54);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;

            // btnClear
            this.btnClear.Location = new Point(87, 19);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 23);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "Очистить данные";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);

            // btnRefresh
            this.btnRefresh.Location = new Point(6, 19);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(75, 23);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "Перечитать";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);

            // tabPage2
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(817, 470);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Продажи по КАП";
            this.tabPage2.UseVisualStyleBackColor = true;

            // groupBox3
            this.groupBox3.Controls.Add(this.tableVCode);
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Location = new Point(3, 34);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(811, 433);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Продажи по КАП";

            // tableVCode
            this.tableVCode.AllowUserToAddRows = false;
            this.tableVCode.AllowUserToDeleteRows = false;
            this.tableVCode.AllowUserToOrderColumns = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.tableVCode.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.tableVCode.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableVCode.Columns.AddRange(new DataGridViewColumn[] {
                this.colCapVCode,
                this.colCapProdImpRegId,
                this.colCapProdImpName,
                this.colCapProdImpInn,
                this.colCapProdImpKpp,
                this.colCapQuantity});
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Window;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            this.tableVCode.DefaultCellStyle = dataGridViewCellStyle4;
            this.tableVCode.Dock = DockStyle.Fill;
            this.tableVCode.Location = new Point(3, 16);
            this.tableVCode.Name = "tableVCode";
            this.tableVCode.ReadOnly = true;
            this.tableVCode.RowHeadersWidth = 25;
            this.tableVCode.Size = new Size(805, 414);
            this.tableVCode.TabIndex = 3;

            // colCapVCode
            this.colCapVCode.HeaderText = "КАП";
            this.colCapVCode.Name = "colCapVCode";
            this.colCapVCode.ReadOnly = true;

            // colCapProdImpRegId
            this.colCapProdImpRegId.HeaderText = "ProdRegId";
            this.colCapProdImpRegId.Name = "colCapProdImpRegId";
            this.colCapProdImpRegId.ReadOnly = true;
            this.colCapProdImpRegId.Visible = false;

            // colCapProdImpName
            this.colCapProdImpName.HeaderText = "Производитель/Импортёр";
            this.colCapProdImpName.Name = "colCapProdImpName";
            this.colCapProdImpName.ReadOnly = true;

            // colCapProdImpInn
            this.colCapProdImpInn.HeaderText = "ИНН";
            this.colCapProdImpInn.Name = "colCapProdImpInn";
            this.colCapProdImpInn.ReadOnly = true;

            // colCapProdImpKpp
            this.colCapProdImpKpp.HeaderText = "КПП";
            this.colCapProdImpKpp.Name = "colCapProdImpKpp";
            this.colCapProdImpKpp.ReadOnly = true;

            // colCapQuantity
            this.colCapQuantity.HeaderText = "Кол-во (даллы)";
            this.colCapQuantity.Name = "colCapQuantity";
            this.colCapQuantity.ReadOnly = true;

            // panel2
            this.panel2.Controls.Add(this.btnClearSale);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(811, 31);
            this.panel2.TabIndex = 2;

            // btnClearSale
            this.btnClearSale.Location = new Point(3, 3);
            this.btnClearSale.Name = "btnClearSale";
            this.btnClearSale.Size = new Size(75, 23);
            this.btnClearSale.TabIndex = 0;
            this.btnClearSale.Text = "Очистить";
            this.btnClearSale.UseVisualStyleBackColor = true;
            this.btnClearSale.Click += new EventHandler(this.btnClearSale_Click);

            // tabPageMergeDecl
            this.tabPageMergeDecl.Controls.Add(this.btnCompare);
            this.tabPageMergeDecl.Controls.Add(this.btnDel);
            this.tabPageMergeDecl.Controls.Add(this.btnAdd);
            this.tabPageMergeDecl.Controls.Add(this.label18);
            this.tabPageMergeDecl.Controls.Add(this.lbFiles);
            this.tabPageMergeDecl.Controls.Add(this.btnChooseFile1);
            this.tabPageMergeDecl.Controls.Add(this.label17);
            this.tabPageMergeDecl.Controls.Add(this.tbFile1);
            this.tabPageMergeDecl.Location = new Point(4, 22);
            this.tabPageMergeDecl.Name = "tabPageMergeDecl";
            this.tabPageMergeDecl.Padding = new Padding(3);
            this.tabPageMergeDecl.Size = new Size(817, 470);
            this.tabPageMergeDecl.TabIndex = 4;
            this.tabPageMergeDecl.Text = "Объединение деклараций";
            this.tabPageMergeDecl.UseVisualStyleBackColor = true;

            // btnCompare
            this.btnCompare.Location = new Point(401, 138);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new Size(93, 23);
            this.btnCompare.TabIndex = 16;
            this.btnCompare.Text = "Объединить";
            this.btnCompare.UseVisualStyleBackColor = true;
            this.btnCompare.Click += new EventHandler(this.btnCompare_Click);

            // btnDel
            this.btnDel.Location = new Point(401, 109);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(93, 23);
            this.btnDel.TabIndex = 15;
            this.btnDel.Text = "Удалить";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new EventHandler(this.btnDel_Click);

            // btnAdd
            this.btnAdd.Location = new Point(401, 80);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(93, 23);
            this.btnAdd.TabIndex = 14;
            this.btnAdd.Text = "Добавить";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);

            // label18
            this.label18.AutoSize = true;
            this.label18.Location = new Point(6, 64);
            this.label18.Name = "label18";
            this.label18.Size = new Size(125, 13);
            this.label18.TabIndex = 13;
            this.label18.Text = "Файлы подразделений";

            // lbFiles
            this.lbFiles.FormattingEnabled = true;
            this.lbFiles.Location = new Point(9, 80);
            this.lbFiles.Name = "lbFiles";
            this.lbFiles.Size = new Size(386, 212);
            this.lbFiles.TabIndex = 12;

            // btnChooseFile1
            this.btnChooseFile1.Location = new Point(401, 26);
            this.btnChooseFile1.Name = "btnChooseFile1";
            this.btnChooseFile1.Size = new Size(75, 23);
            this.btnChooseFile1.TabIndex = 11;
            this.btnChooseFile1.Text = "Обзор";
            this.btnChooseFile1.UseVisualStyleBackColor = true;
            this.btnChooseFile1.Click += new EventHandler(this.btnChooseFile1_Click);

            // label17
            this.label17.AutoSize = true;
            this.label17.Location = new Point(6, 13);
            this.label17.Name = "label17";
            this.label17.Size = new Size(312, 13);
            this.label17.TabIndex = 1;
            this.label17.Text = "Файл с заполненными реквизитами и данными о лицензии";

            // tbFile1
            this.tbFile1.Location = new Point(6, 29);
            this.tbFile1.Name = "tbFile1";
            this.tbFile1.ReadOnly = true;
            this.tbFile1.Size = new Size(389, 20);
            this.tbFile1.TabIndex = 0;

            // groupBox7
            this.groupBox7.Controls.Add(this.label22);
            this.groupBox7.Controls.Add(this.dateTimeLicEnd);
            this.groupBox7.Controls.Add(this.dateTimeLicStart);
            this.groupBox7.Controls.Add(this.label19);
            this.groupBox7.Controls.Add(this.label20);
            this.groupBox7.Controls.Add(this.tbLicTypeOfActivity);
            this.groupBox7.Controls.Add(this.label21);
            this.groupBox7.Controls.Add(this.tbLicSerNum);
            this.groupBox7.Location = new Point(9, 291);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(485, 103);
            this.groupBox7.TabIndex = 22;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Данные о лицензии (общепит)";

            // label19
            this.label19.AutoSize = true;
            this.label19.Location = new Point(157, 16);
            this.label19.Name = "label19";
            this.label19.Size = new Size(124, 13);
            this.label19.TabIndex = 5;
            this.label19.Text = "Дата выдачи лицензии";

            // label20
            this.label20.AutoSize = true;
            this.label20.Location = new Point(6, 55);
            this.label20.Name = "label20";
            this.label20.Size = new Size(99, 13);
            this.label20.TabIndex = 3;
            this.label20.Text = "Вид деятельности";

            // tbLicTypeOfActivity
            this.tbLicTypeOfActivity.Location = new Point(6, 71);
            this.tbLicTypeOfActivity.Name = "tbLicTypeOfActivity";
            this.tbLicTypeOfActivity.Size = new Size(395, 20);
            this.tbLicTypeOfActivity.TabIndex = 2;

            // label21
            this.label21.AutoSize = true;
            this.label21.Location = new Point(6, 16);
            this.label21.Name = "label21";
            this.label21.Size = new Size(133, 13);
            this.label21.TabIndex = 1;
            this.label21.Text = "Серия и номер лицензии";

            // tbLicSerNum
            this.tbLicSerNum.Location = new Point(6, 32);
            this.tbLicSerNum.Name = "tbLicSerNum";
            this.tbLicSerNum.Size = new Size(142, 20);
            this.tbLicSerNum.TabIndex = 0;

            // dateTimeLicStart
            this.dateTimeLicStart.CustomFormat = "";
            this.dateTimeLicStart.Format = DateTimePickerFormat.Short;
            this.dateTimeLicStart.Location = new Point(160, 32);
            this.dateTimeLicStart.Name = "dateTimeLicStart";
            this.dateTimeLicStart.Size = new Size(99, 20);
            this.dateTimeLicStart.TabIndex = 74;

            // dateTimeLicEnd
            this.dateTimeLicEnd.CustomFormat = "";
            this.dateTimeLicEnd.Format = DateTimePickerFormat.Short;
            this.dateTimeLicEnd.Location = new Point(302, 29);
            this.dateTimeLicEnd.Name = "dateTimeLicEnd";
            this.dateTimeLicEnd.Size = new Size(99, 20);
            this.dateTimeLicEnd.TabIndex = 75;

            // label22
            this.label22.AutoSize = true;
            this.label22.Location = new Point(299, 13);
            this.label22.Name = "label22";
            this.label22.Size = new Size(140, 13);
            this.label22.TabIndex = 76;
            this.label22.Text = "Дата окончания лицензии";

            // PanelDeclaration
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "PanelDeclaration";
            this.Size = new Size(825, 496);
            this.tabControl1.ResumeLayout(false);
            this.tabPageDeclarant.ResumeLayout(false);
            this.gbDeclarant.ResumeLayout(false);
            this.gbDeclarant.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)this.tableAlccode).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((ISupportInitialize)this.tableVCode).EndInit();
            this.panel2.ResumeLayout(false);
            this.tabPageMergeDecl.ResumeLayout(false);
            this.tabPageMergeDecl.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
