/*
 * Shows the UTM records from the Utms table in a read-only grid, filtered by licence end date and
 * by group, and lets the user make one of them the current UTM or, after entering a password, add,
 * edit and delete records. Every change of filter, group or data goes through FillTable, which
 * rebuilds the query and reloads the grid. The chosen group and the current FSRAR id and UTM
 * address are kept in Settings.Default and Requisites, which other code reads. When a new setup
 * has no rows, the Shown handler opens the add dialog and takes the saved record as current.
 */
using EGAIS.Properties;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using talveRia;
using talveRia.Dialog;
using talveRia.MoreClass;
using talveRia.Utils;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Modal dialog that callers open and then query with GetChange to see whether the current UTM
    /// or a record was changed.
    /// </summary>
    public class DServiceUtms : JDialog
    {
        /// <summary>
        /// Set when the user picks a current UTM or confirms the edit dialog; read through
        /// GetChange.
        /// </summary>
        private bool change;
        /// <summary>
        /// Passed in by the caller; when true and the grid is empty on first show, the add dialog
        /// opens at once.
        /// </summary>
        private bool isNew;

        private IContainer components;
        private GfDataGridView tableUtms;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem contextMICurrent;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDel;
        private Button btnAllowEdit;
        private Button btnCancel;
        private CheckBox cbOnlyActive;
        private Panel panel1;
        private Label label1;
        private ComboBox cbGroup;
        private Button btnEditGroup;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewTextBoxColumn colUtmId;
        private DataGridViewTextBoxColumn colFsrarId;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colUtm;
        private DataGridViewTextBoxColumn colPeriod;
        private DataGridViewCheckBoxColumn colDeleteLink;
        private DataGridViewCheckBoxColumn colQueryFormAB;
        private DataGridViewCheckBoxColumn colActive;
        private DataGridViewCheckBoxColumn colAutoTransToShop;
        private DataGridViewCheckBoxColumn colAutoSendTransToShop;
        private DataGridViewTextBoxColumn colState;
        private DataGridViewTextBoxColumn colLastQuery;
        private DataGridViewTextBoxColumn colLimTimeFrom;
        private DataGridViewTextBoxColumn colLimTimeTo;
        private DataGridViewTextBoxColumn colLicenseToDate;
        private DataGridViewTextBoxColumn colExtConnType;
        private DataGridViewTextBoxColumn colExtConnStr;
        private DataGridViewCheckBoxColumn colIsMarkScan;
        private DataGridViewCheckBoxColumn colAutoTransNoBeer;
        private DataGridViewCheckBoxColumn colDelWithPass;
        private DataGridViewTextBoxColumn colDelRestsByDate;
        private DataGridViewTextBoxColumn colForciblyTransToShop;
        private DataGridViewTextBoxColumn colDenySendCheckDate;
        private DataGridViewCheckBoxColumn colDenyAcceptTtnNoMark;
        private DataGridViewCheckBoxColumn colWOReturnAutoTransferFromShop;
        private DataGridViewCheckBoxColumn colDenySendActOffQuantityMoreGood;
        private DataGridViewCheckBoxColumn colDenyAddDoubleAMToActOff;
        private DataGridViewTextBoxColumn colXsdVersion;
        private DataGridViewCheckBoxColumn colActShopDefNewDocRealiz;
        private DataGridViewCheckBoxColumn colCheckPriceWriteShopRealiz;
        private DataGridViewCheckBoxColumn colLinkToExtTtn;
        private DataGridViewCheckBoxColumn colRunExtFunc;
        private DataGridViewCheckBoxColumn colAutoTranNoAlc;
        private DataGridViewTextBoxColumn colGroupUtmId;
        private DataGridViewTextBoxColumn colDenySendOldTtn;
        private DataGridViewCheckBoxColumn colCheckProductVCode;
        private DataGridViewTextBoxColumn colIsCheckBottlingDate;

        public DServiceUtms(bool isNew)
        {
            InitializeComponent();
            FillGroup();
            this.isNew = isNew;
            // For a saved group other than 0, the table is not filled here. Selecting that group
            // in FillGroup raises cbGroup_SelectedIndexChanged, and that handler calls FillTable.
            if (Settings.Default.UtmGroupId == 0)
            {
                FillTable();
            }
        }

        #region Private Methods

        private void FillGroup()
        {
            // The extra row with id 0 stands for all groups, and its leading space makes it sort
            // ahead of the real group names. FillTable and cbGroup_SelectedIndexChanged treat the
            // value 0 as no group filter.
            var ds = DbFunc.GetDataSet("select 0 id, ' Все' name union select id, name from UtmGroups order by name", "table");
            if (ds.Tables.Count > 0)
            {
                cbGroup.DataSource = ds.Tables[0];
                cbGroup.DisplayMember = "name";
                cbGroup.ValueMember = "id";
            }
            // If the saved group id is not in the list, setting it can throw. The empty catch
            // keeps the dialog opening with whatever item is selected.
            try
            {
                cbGroup.SelectedValue = Settings.Default.UtmGroupId;
            }
            catch
            { }
        }

        /// <summary>
        /// Заполнение таблицы УТМ
        /// </summary>
        private void FillTable()
        {
            // The select list has 38 items in the same order as the grid's 38 columns, so both
            // must change together. coalesce turns null flags into 0 and a null xsd version into
            // 4.
            string sql = "SELECT u.num, u.id, u.fsrarid,u.Comment,u.UtmAddress,u.Period,coalesce(u.DeleteLinks,0),coalesce(u.QueryFormAB,0),coalesce(u.Active,0),coalesce(u.AutoTransToShop,0), coalesce(u.AutoSendTransToShop,0), u.State,u.EndQuery, u.LimTimeFrom, u.LimTimeTo, u.LicenseToDate, u.ExtConnType, u.ExtConnStr, coalesce(u.IsMarkScanWI,0), coalesce(u.AutoTransNoBeer,0), coalesce(DelWithPass,0), DelRestsByDay, ForciblyTransToShop, DenySendCheckDate, coalesce(DenyAcceptTtnNoMark,0), coalesce(WOReturnAutoTransferFromShop,0), " +
                "coalesce(DenySendActOffQuantityMoreGood,0), coalesce(DenyAddDoubleAMToActOff,0), coalesce(xsdversion, 4), coalesce(ActShopDefNewDocRealiz,0), coalesce(CheckPriceWriteShopRealiz,0), coalesce(LinkToExtTtn,0), coalesce(RunExtFuncSetLabel,0), coalesce(AutoTransNoAlc,0), GroupId, DenySendOldTtn, coalesce(CheckProductVCodeExtTtn,0), coalesce(isCheckBottlingDate,0) " +
                "FROM Utms u";
            SqlParameter[] parameters = null;
            if (cbOnlyActive.Checked)
            {
                sql += " where u.LicenseToDate>=getdate()";
            }
            // If a where clause is already there, the query ends in "getdate()"; if not, it still
            // ends with the alias "u" from "Utms u". So with only the group filter the clause is
            // "... Utms u where u.GroupId=@groupId", and with both filters it is "... >=getdate()
            // and u.GroupId=@groupId".
            if (!cbGroup.SelectedValue.ToString().Equals("0"))
            {
                if (sql.EndsWith("u"))
                {
                    sql += " where";
                }
                else
                {
                    sql += " and";
                }
                sql += " u.GroupId=@groupId";
                parameters = new[] { new SqlParameter("@groupId", cbGroup.SelectedValue) };
            }
            sql += " order by u.num";
            DbFunc.GetTable(tableUtms, sql, parameters);
            // The row whose FSRAR id matches the current one is painted DeepSkyBlue.
            // tableUtms_SelectionChanged leaves that colour alone, so the mark stays while the
            // selection moves.
            int index = UtilsDataGrid.IndexOf(tableUtms, colFsrarId.Index, Requisites.FsrarId);
            if (index != -1)
            {
                tableUtms.Rows[index].DefaultCellStyle.BackColor = System.Drawing.Color.DeepSkyBlue;
            }
        }

        private void contextMICurrent_Click(object sender, System.EventArgs e)
        {
            if (tableUtms.CurrentRow == null)
            {
                return;
            }
            // Both the FSRAR id and the UTM address must be present, because they are copied into
            // Requisites and Settings below.
            if (string.IsNullOrEmpty(tableUtms.CurrentRow.Cells[colFsrarId.Index].Value?.ToString() ?? "") ||
                string.IsNullOrEmpty(tableUtms.CurrentRow.Cells[colUtm.Index].Value?.ToString() ?? ""))
            {
                return;
            }
            if (Messages.Question(this, "Изменить текущий УТМ?") == DialogResult.No)
            {
                return;
            }
            Requisites.FsrarId = tableUtms.CurrentRow.Cells[colFsrarId.Index].Value.ToString();
            Requisites.UtmAddress = tableUtms.CurrentRow.Cells[colUtm.Index].Value.ToString();
            // Only the FSRAR id and the address are saved to settings. The numeric UtmId is held
            // only in Requisites.
            Requisites.UtmId = int.Parse(tableUtms.CurrentRow.Cells[colUtmId.Index].Value.ToString());
            Settings.Default.FsrarId = Requisites.FsrarId;
            Settings.Default.UtmAddress = Requisites.UtmAddress;
            Settings.Default.Save();
            change = true;
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        public bool GetChange()
        {
            return change;
        }

        private void tableUtms_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Equals(true) only matches a boxed bool, so a State value of 1 or any other non-bool
            // value leaves the cell uncoloured.
            if (tableUtms.Rows[e.RowIndex].Cells[colState.Index].Value != null && tableUtms.Rows[e.RowIndex].Cells[colState.Index].Value.Equals(true))
            {
                tableUtms.Rows[e.RowIndex].Cells[colFsrarId.Index].Style.BackColor = System.Drawing.Color.OrangeRed;
            }
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // The new record gets the next serial number after the largest in the grid. For
            // example, numbers 1, 2 and 5 give 6. Because FillTable sorts by num, the saved record
            // ends up as the last row.
            DEditUtm f = new DEditUtm(null, UtilsDataGrid.GetMaxValueDataGrid(tableUtms, colNumber.Index) + 1);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                if (DbFunc.AddEditUtm(f.GetUtm(), f.GetNumber()))
                {
                    FillTable();
                }
                else
                {
                    Messages.Error(this, "Ошибка сохранения");
                }
            }
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            if (tableUtms.CurrentRow == null)
            {
                return;
            }
            // The record is loaded from the database by FSRAR id. Several fields are then
            // overwritten from the grid row, so the editor opens with the values shown in the
            // grid.
            Utms u = DbFunc.GetUtm(tableUtms.CurrentRow.Cells[colFsrarId.Index].Value.ToString());
            // These flag cells hold the 0/1 values from coalesce, so only an exact int 1 counts as
            // set. DenySendCheckDate is compared with true instead.
            u.QueryFormAB = tableUtms.CurrentRow.Cells[colQueryFormAB.Index].Value.Equals(1);
            u.UtmAddress = tableUtms.CurrentRow.Cells[colUtm.Index].Value.ToString();
            u.Period = int.Parse(tableUtms.CurrentRow.Cells[colPeriod.Index].Value.ToString());
            u.DeleteLinks = tableUtms.CurrentRow.Cells[colDeleteLink.Index].Value.Equals(1);
            u.QueryFormAB = tableUtms.CurrentRow.Cells[colQueryFormAB.Index].Value.Equals(1);
            u.Active = tableUtms.CurrentRow.Cells[colActive.Index].Value.Equals(1);
            u.Comment = tableUtms.CurrentRow.Cells[colName.Index].Value?.ToString() ?? "";
            u.DenySendCheckDate = tableUtms.CurrentRow.Cells[colDenySendCheckDate.Index].Value.Equals(true);
            // Blank sales-limit hours become -1 for both ends. A non-empty "from" value also
            // expects a parseable "to" value.
            if (!string.IsNullOrEmpty(tableUtms.CurrentRow.Cells[colLimTimeFrom.Index].Value?.ToString() ?? ""))
            {
                u.LimTimeFrom = int.Parse(tableUtms.CurrentRow.Cells[colLimTimeFrom.Index].Value?.ToString() ?? "");
                u.LimTimeTo = int.Parse(tableUtms.CurrentRow.Cells[colLimTimeTo.Index].Value?.ToString() ?? "");
            }
            else
            {
                u.LimTimeFrom = -1;
                u.LimTimeTo = -1;
            }
            // An empty group cell maps to 0, the same value the group list uses for all groups.
            u.GroupId = string.IsNullOrEmpty(tableUtms.CurrentRow.Cells[colGroupUtmId.Index].Value?.ToString() + string.Empty) ? 0 : int.Parse(tableUtms.CurrentRow.Cells[colGroupUtmId.Index].Value.ToString());
            DEditUtm f = new DEditUtm(u, int.Parse(tableUtms.CurrentRow.Cells[colNumber.Index].Value.ToString()));
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                u = f.GetUtm();
                if (DbFunc.AddEditUtm(u, f.GetNumber()))
                {
                    FillTable();
                }
                else
                {
                    Messages.Error(this, "Ошибка сохранения");
                }
                // The change flag is set whenever the editor returns OK, whether or not the save
                // succeeded.
                change = true;
            }
        }

        private void btnDel_Click(object sender, System.EventArgs e)
        {
            if (tableUtms.CurrentRow == null)
            {
                return;
            }
            if (Messages.Question(this, "Удалить выделенный УТМ?") == DialogResult.No)
            {
                return;
            }
            string id = tableUtms.CurrentRow.Cells[colUtmId.Index].Value.ToString();
            // The six unions check whether any document table still refers to this UTM. The query
            // returns a row, and so a non-null object, if at least one reference exists.
            if (DbFunc.GetObject("select 1 from ActChargeOn where utmid=@id " +
                "union select 1 from ActInventoryInformBReg where utmid=@id " +
                "union select 1 from ConfirmTicket where utmid=@id " +
                "union select 1 from Tickets where utmid=@id " +
                "union select 1 from WayBillAct where utmid=@id " +
                "union select 1 from WayBill where utmid=@id", new[] { new SqlParameter("@id", id) }) != null)
            {
                if (Messages.Question(this, "Имеются документы, связанные с данным УТМ.\nПродолжить удаление?") == DialogResult.No)
                {
                    return;
                }
                // Deleting a UTM that still has documents also needs the password in
                // Requisites.Pass. A cancelled dialog or a wrong password ends the deletion
                // without any message.
                InputDialog f = new InputDialog("Введите пароль", true);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (!f.GetPassword().Equals(Requisites.Pass))
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            if (DbFunc.DelUtm(int.Parse(id)))
            {
                FillTable();
            }
            else
            {
                Messages.Error(this, "Ошибка удаления");
            }
        }

        private void btnAllowEdit_Click(object sender, System.EventArgs e)
        {
            // A correct password unlocks the Edit, Delete and Edit groups buttons, which start
            // disabled. It then disables this button, so the unlock is asked for at most once per
            // dialog. A wrong password or a cancel changes nothing.
            InputDialog f = new InputDialog("Введите пароль", true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                if (!f.GetPassword().Equals(Requisites.Pass))
                {
                    return;
                }
            }
            else
            {
                return;
            }
            btnAdd.Enabled = true;
            btnEdit.Enabled = true;
            btnDel.Enabled = true;
            btnAllowEdit.Enabled = false;
            btnEditGroup.Enabled = true;
        }

        private void tableUtms_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row, which has no record.
            if (e.RowIndex < 0)
            {
                return;
            }
            // While editing is unlocked, a double click opens the editor. Otherwise it asks
            // whether to make the row the current UTM.
            if (btnEdit.Enabled)
            {
                btnEdit_Click(sender, e);
                return;
            }
            contextMICurrent_Click(sender, e);
        }

        private void tableUtms_SelectionChanged(object sender, System.EventArgs e)
        {
            if (tableUtms.CurrentRow == null)
            {
                return;
            }
            // The previous selection mark is removed from every row, except the DeepSkyBlue row of
            // the current UTM, which keeps its colour.
            foreach (DataGridViewRow row in tableUtms.Rows)
            {
                if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
                {
                    if (!row.DefaultCellStyle.BackColor.Equals(System.Drawing.Color.DeepSkyBlue))
                    {
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                    }
                }
            }
            if (!tableUtms.CurrentRow.DefaultCellStyle.BackColor.Equals(System.Drawing.Color.DeepSkyBlue))
            {
                tableUtms.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
            }
        }

        private void cbOnlyActive_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking or unchecking the box reloads the grid. DServiceUtms_Shown relies on this
            // when it clears the box.
            FillTable();
        }

        private void btnEditGroup_Click(object sender, System.EventArgs e)
        {
            new DUtmGroup().ShowDialog();
            // The group list is rebuilt after the group editor closes, so that added or renamed
            // groups appear.
            FillGroup();
        }

        private void cbGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbGroup.Items.Count > 0)
            {
                int r;
                // The value is saved only when it parses as an int, so the chosen group is also
                // the one selected the next time the dialog opens.
                if (int.TryParse(cbGroup.SelectedValue.ToString(), out r))
                {
                    Settings.Default.UtmGroupId = r;
                    Settings.Default.Save();
                    FillTable();
                }
            }
        }

        private void DServiceUtms_Shown(object sender, System.EventArgs e)
        {
            // On a new setup with no rows, clearing the licence filter first reloads all records.
            // If the grid is still empty, the add dialog opens. The dialog then closes whether or
            // not a record was added.
            if (tableUtms.RowCount == 0 && isNew)
            {
                cbOnlyActive.Checked = false;
                btnAdd_Click(sender, e);
                if (tableUtms.RowCount > 0)
                {
                    // The last row is the one just added, because new numbers are max+1 and
                    // FillTable orders by num. It becomes the current UTM and is saved to
                    // settings.
                    int rowCount = tableUtms.RowCount - 1;
                    Requisites.FsrarId = tableUtms.Rows[rowCount].Cells[colFsrarId.Index].Value.ToString();
                    Requisites.UtmAddress = tableUtms.Rows[rowCount].Cells[colUtm.Index].Value.ToString();
                    Requisites.UtmId = int.Parse(tableUtms.Rows[rowCount].Cells[colUtmId.Index].Value.ToString());
                    Settings.Default.FsrarId = Requisites.FsrarId;
                    Settings.Default.UtmAddress = Requisites.UtmAddress;
                    Settings.Default.Save();
                }
                Close();
            }
            else if (tableUtms.RowCount == 0)
            {
                // An empty list with the filter on may only mean that every licence has expired,
                // so the filter is cleared to show all records.
                cbOnlyActive.Checked = false;
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Disposes the designer's component container (which owns the context menu) before the
        /// base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid is read-only and all 38 of its columns are read-only. The
        /// Edit, Delete and Edit groups buttons start disabled until btnAllowEdit_Click unlocks
        /// them. btnCancel is 1x0 pixels and serves as the form's CancelButton, so Esc closes the
        /// dialog with Cancel. The licence end date is shown in dd.MM.yyyy format.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle licenseDateStyle = new DataGridViewCellStyle();
            contextMenuStrip1 = new ContextMenuStrip(components);
            contextMICurrent = new ToolStripMenuItem();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnAdd = new Button();
            btnEdit = new Button();
            btnDel = new Button();
            btnAllowEdit = new Button();
            btnCancel = new Button();
            cbOnlyActive = new CheckBox();
            panel1 = new Panel();
            label1 = new Label();
            cbGroup = new ComboBox();
            btnEditGroup = new Button();
            tableUtms = new GfDataGridView();
            colNumber = new DataGridViewTextBoxColumn();
            colUtmId = new DataGridViewTextBoxColumn();
            colFsrarId = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            colUtm = new DataGridViewTextBoxColumn();
            colPeriod = new DataGridViewTextBoxColumn();
            colDeleteLink = new DataGridViewCheckBoxColumn();
            colQueryFormAB = new DataGridViewCheckBoxColumn();
            colActive = new DataGridViewCheckBoxColumn();
            colAutoTransToShop = new DataGridViewCheckBoxColumn();
            colAutoSendTransToShop = new DataGridViewCheckBoxColumn();
            colState = new DataGridViewTextBoxColumn();
            colLastQuery = new DataGridViewTextBoxColumn();
            colLimTimeFrom = new DataGridViewTextBoxColumn();
            colLimTimeTo = new DataGridViewTextBoxColumn();
            colLicenseToDate = new DataGridViewTextBoxColumn();
            colExtConnType = new DataGridViewTextBoxColumn();
            colExtConnStr = new DataGridViewTextBoxColumn();
            colIsMarkScan = new DataGridViewCheckBoxColumn();
            colAutoTransNoBeer = new DataGridViewCheckBoxColumn();
            colDelWithPass = new DataGridViewCheckBoxColumn();
            colDelRestsByDate = new DataGridViewTextBoxColumn();
            colForciblyTransToShop = new DataGridViewTextBoxColumn();
            colDenySendCheckDate = new DataGridViewTextBoxColumn();
            colDenyAcceptTtnNoMark = new DataGridViewCheckBoxColumn();
            colWOReturnAutoTransferFromShop = new DataGridViewCheckBoxColumn();
            colDenySendActOffQuantityMoreGood = new DataGridViewCheckBoxColumn();
            colDenyAddDoubleAMToActOff = new DataGridViewCheckBoxColumn();
            colXsdVersion = new DataGridViewTextBoxColumn();
            colActShopDefNewDocRealiz = new DataGridViewCheckBoxColumn();
            colCheckPriceWriteShopRealiz = new DataGridViewCheckBoxColumn();
            colLinkToExtTtn = new DataGridViewCheckBoxColumn();
            colRunExtFunc = new DataGridViewCheckBoxColumn();
            colAutoTranNoAlc = new DataGridViewCheckBoxColumn();
            colGroupUtmId = new DataGridViewTextBoxColumn();
            colDenySendOldTtn = new DataGridViewTextBoxColumn();
            colCheckProductVCode = new DataGridViewCheckBoxColumn();
            colIsCheckBottlingDate = new DataGridViewTextBoxColumn();
            contextMenuStrip1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)tableUtms).BeginInit();
            SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { contextMICurrent });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(151, 26);
            // 
            // contextMICurrent
            // 
            contextMICurrent.Name = "contextMICurrent";
            contextMICurrent.Size = new System.Drawing.Size(150, 22);
            contextMICurrent.Text = "Текущий УТМ";
            contextMICurrent.Click += new System.EventHandler(contextMICurrent_Click);
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(btnAdd);
            flowLayoutPanel1.Controls.Add(btnEdit);
            flowLayoutPanel1.Controls.Add(btnDel);
            flowLayoutPanel1.Controls.Add(btnAllowEdit);
            flowLayoutPanel1.Controls.Add(btnCancel);
            flowLayoutPanel1.Controls.Add(cbOnlyActive);
            flowLayoutPanel1.Controls.Add(panel1);
            flowLayoutPanel1.Controls.Add(label1);
            flowLayoutPanel1.Controls.Add(cbGroup);
            flowLayoutPanel1.Controls.Add(btnEditGroup);
            flowLayoutPanel1.Dock = DockStyle.Right;
            flowLayoutPanel1.Location = new System.Drawing.Point(722, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(124, 416);
            flowLayoutPanel1.TabIndex = 7;
            // 
            // btnAdd
            // 
            btnAdd.Location = new System.Drawing.Point(3, 3);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(115, 23);
            btnAdd.TabIndex = 0;
            btnAdd.Text = "Добавить";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new System.EventHandler(btnAdd_Click);
            // 
            // btnEdit
            // 
            btnEdit.Enabled = false;
            btnEdit.Location = new System.Drawing.Point(3, 32);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(115, 23);
            btnEdit.TabIndex = 1;
            btnEdit.Text = "Изменить";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += new System.EventHandler(btnEdit_Click);
            // 
            // btnDel
            // 
            btnDel.Enabled = false;
            btnDel.Location = new System.Drawing.Point(3, 61);
            btnDel.Name = "btnDel";
            btnDel.Size = new System.Drawing.Size(115, 23);
            btnDel.TabIndex = 2;
            btnDel.Text = "Удалить";
            btnDel.UseVisualStyleBackColor = true;
            btnDel.Click += new System.EventHandler(btnDel_Click);
            // 
            // btnAllowEdit
            // 
            btnAllowEdit.Location = new System.Drawing.Point(3, 90);
            btnAllowEdit.Name = "btnAllowEdit";
            btnAllowEdit.Size = new System.Drawing.Size(115, 23);
            btnAllowEdit.TabIndex = 3;
            btnAllowEdit.Text = "Редактировать";
            btnAllowEdit.UseVisualStyleBackColor = true;
            btnAllowEdit.Click += new System.EventHandler(btnAllowEdit_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(3, 119);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(1, 0);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbOnlyActive
            // 
            cbOnlyActive.AutoSize = true;
            cbOnlyActive.Checked = true;
            cbOnlyActive.CheckState = CheckState.Checked;
            cbOnlyActive.Location = new System.Drawing.Point(3, 125);
            cbOnlyActive.Name = "cbOnlyActive";
            cbOnlyActive.Size = new System.Drawing.Size(115, 17);
            cbOnlyActive.TabIndex = 5;
            cbOnlyActive.Text = "Только активные";
            cbOnlyActive.UseVisualStyleBackColor = true;
            cbOnlyActive.CheckedChanged += new System.EventHandler(cbOnlyActive_CheckedChanged);
            // 
            // panel1
            // 
            panel1.Location = new System.Drawing.Point(3, 148);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(121, 100);
            panel1.TabIndex = 6;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 251);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(45, 13);
            label1.TabIndex = 7;
            label1.Text = "Группа:";
            // 
            // cbGroup
            // 
            cbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cbGroup.FormattingEnabled = true;
            cbGroup.Location = new System.Drawing.Point(3, 267);
            cbGroup.Name = "cbGroup";
            cbGroup.Size = new System.Drawing.Size(121, 21);
            cbGroup.TabIndex = 8;
            cbGroup.SelectedIndexChanged += new System.EventHandler(cbGroup_SelectedIndexChanged);
            // 
            // btnEditGroup
            // 
            btnEditGroup.Enabled = false;
            btnEditGroup.Location = new System.Drawing.Point(3, 294);
            btnEditGroup.Name = "btnEditGroup";
            btnEditGroup.Size = new System.Drawing.Size(115, 23);
            btnEditGroup.TabIndex = 9;
            btnEditGroup.Text = "Изменить группы";
            btnEditGroup.UseVisualStyleBackColor = true;
            btnEditGroup.Click += new System.EventHandler(btnEditGroup_Click);
            // 
            // tableUtms
            // 
            tableUtms.AllowUserToAddRows = false;
            tableUtms.AllowUserToDeleteRows = false;
            tableUtms.AllowUserToOrderColumns = true;
            tableUtms.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableUtms.Columns.AddRange(new DataGridViewColumn[] {
                colNumber,
                colUtmId,
                colFsrarId,
                colName,
                colUtm,
                colPeriod,
                colDeleteLink,
                colQueryFormAB,
                colActive,
                colAutoTransToShop,
                colAutoSendTransToShop,
                colState,
                colLastQuery,
                colLimTimeFrom,
                colLimTimeTo,
                colLicenseToDate,
                colExtConnType,
                colExtConnStr,
                colIsMarkScan,
                colAutoTransNoBeer,
                colDelWithPass,
                colDelRestsByDate,
                colForciblyTransToShop,
                colDenySendCheckDate,
                colDenyAcceptTtnNoMark,
                colWOReturnAutoTransferFromShop,
                colDenySendActOffQuantityMoreGood,
                colDenyAddDoubleAMToActOff,
                colXsdVersion,
                colActShopDefNewDocRealiz,
                colCheckPriceWriteShopRealiz,
                colLinkToExtTtn,
                colRunExtFunc,
                colAutoTranNoAlc,
                colGroupUtmId,
                colDenySendOldTtn,
                colCheckProductVCode,
                colIsCheckBottlingDate});
            tableUtms.ContextMenuStrip = contextMenuStrip1;
            tableUtms.Dock = DockStyle.Fill;
            tableUtms.Location = new System.Drawing.Point(0, 0);
            tableUtms.Name = "tableUtms";
            tableUtms.ReadOnly = true;
            tableUtms.RowHeadersWidth = 25;
            tableUtms.Size = new System.Drawing.Size(722, 416);
            tableUtms.TabIndex = 4;
            tableUtms.CellDoubleClick += new DataGridViewCellEventHandler(tableUtms_CellDoubleClick);
            tableUtms.RowsAdded += new DataGridViewRowsAddedEventHandler(tableUtms_RowsAdded);
            tableUtms.SelectionChanged += new System.EventHandler(tableUtms_SelectionChanged);
            // 
            // colNumber
            // 
            colNumber.HeaderText = "№ п/п";
            colNumber.Name = "colNumber";
            colNumber.ReadOnly = true;
            colNumber.Visible = false;
            // 
            // colUtmId
            // 
            colUtmId.HeaderText = "УТМ ИД";
            colUtmId.Name = "colUtmId";
            colUtmId.ReadOnly = true;
            // 
            // colFsrarId
            // 
            colFsrarId.HeaderText = "ФСРАРИД";
            colFsrarId.Name = "colFsrarId";
            colFsrarId.ReadOnly = true;
            // 
            // colName
            // 
            colName.HeaderText = "Комментарий";
            colName.Name = "colName";
            colName.ReadOnly = true;
            // 
            // colUtm
            // 
            colUtm.HeaderText = "Адрес УТМ";
            colUtm.Name = "colUtm";
            colUtm.ReadOnly = true;
            // 
            // colPeriod
            // 
            colPeriod.HeaderText = "Период";
            colPeriod.Name = "colPeriod";
            colPeriod.ReadOnly = true;
            // 
            // colDeleteLink
            // 
            colDeleteLink.HeaderText = "Удалять полученные ссылки";
            colDeleteLink.Name = "colDeleteLink";
            colDeleteLink.ReadOnly = true;
            colDeleteLink.Resizable = DataGridViewTriState.True;
            colDeleteLink.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // colQueryFormAB
            // 
            colQueryFormAB.HeaderText = "Запрашивать справки А/Б";
            colQueryFormAB.Name = "colQueryFormAB";
            colQueryFormAB.ReadOnly = true;
            colQueryFormAB.Resizable = DataGridViewTriState.True;
            colQueryFormAB.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // colActive
            // 
            colActive.HeaderText = "Опрашивать сервисом";
            colActive.Name = "colActive";
            colActive.ReadOnly = true;
            colActive.Resizable = DataGridViewTriState.True;
            colActive.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // colAutoTransToShop
            // 
            colAutoTransToShop.HeaderText = "Создавать перемещение в торговый зал";
            colAutoTransToShop.Name = "colAutoTransToShop";
            colAutoTransToShop.ReadOnly = true;
            // 
            // colAutoSendTransToShop
            // 
            colAutoSendTransToShop.HeaderText = "Отправлять перемещение в торговый зал";
            colAutoSendTransToShop.Name = "colAutoSendTransToShop";
            colAutoSendTransToShop.ReadOnly = true;
            // 
            // colState
            // 
            colState.HeaderText = "Статус";
            colState.Name = "colState";
            colState.ReadOnly = true;
            colState.Visible = false;
            // 
            // colLastQuery
            // 
            colLastQuery.HeaderText = "Время последнего опроса";
            colLastQuery.Name = "colLastQuery";
            colLastQuery.ReadOnly = true;
            // 
            // colLimTimeFrom
            // 
            colLimTimeFrom.HeaderText = "Ограничение продаж с";
            colLimTimeFrom.Name = "colLimTimeFrom";
            colLimTimeFrom.ReadOnly = true;
            // 
            // colLimTimeTo
            // 
            colLimTimeTo.HeaderText = "Ограничение продаж по";
            colLimTimeTo.Name = "colLimTimeTo";
            colLimTimeTo.ReadOnly = true;
            // 
            // colLicenseToDate
            // 
            licenseDateStyle.Format = "dd.MM.yyyy";
            colLicenseToDate.DefaultCellStyle = licenseDateStyle;
            colLicenseToDate.HeaderText = "Окончание лицензии";
            colLicenseToDate.Name = "colLicenseToDate";
            colLicenseToDate.ReadOnly = true;
            // 
            // colExtConnType
            // 
            colExtConnType.HeaderText = "colExtConnType";
            colExtConnType.Name = "colExtConnType";
            colExtConnType.ReadOnly = true;
            colExtConnType.Visible = false;
            // 
            // colExtConnStr
            // 
            colExtConnStr.HeaderText = "colExtConnStr";
            colExtConnStr.Name = "colExtConnStr";
            colExtConnStr.ReadOnly = true;
            colExtConnStr.Visible = false;
            // 
            // colIsMarkScan
            // 
            colIsMarkScan.HeaderText = "Приём ТТН помарочным сканированием";
            colIsMarkScan.Name = "colIsMarkScan";
            colIsMarkScan.ReadOnly = true;
            // 
            // colAutoTransNoBeer
            // 
            colAutoTransNoBeer.HeaderText = "Не перемещать пиво";
            colAutoTransNoBeer.Name = "colAutoTransNoBeer";
            colAutoTransNoBeer.ReadOnly = true;
            // 
            // colDelWithPass
            // 
            colDelWithPass.HeaderText = "Удаление документов по паролю";
            colDelWithPass.Name = "colDelWithPass";
            colDelWithPass.ReadOnly = true;
            colDelWithPass.Resizable = DataGridViewTriState.True;
            colDelWithPass.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // colDelRestsByDate
            // 
            colDelRestsByDate.HeaderText = "Удалять остатки старше N дней";
            colDelRestsByDate.Name = "colDelRestsByDate";
            colDelRestsByDate.ReadOnly = true;
            // 
            // colForciblyTransToShop
            // 
            colForciblyTransToShop.HeaderText = "ForciblyTransToShop";
            colForciblyTransToShop.Name = "colForciblyTransToShop";
            colForciblyTransToShop.ReadOnly = true;
            colForciblyTransToShop.Visible = false;
            // 
            // colDenySendCheckDate
            // 
            colDenySendCheckDate.HeaderText = "DenySendCheckDate";
            colDenySendCheckDate.Name = "colDenySendCheckDate";
            colDenySendCheckDate.ReadOnly = true;
            colDenySendCheckDate.Visible = false;
            // 
            // colDenyAcceptTtnNoMark
            // 
            colDenyAcceptTtnNoMark.HeaderText = "Автоотказ от ТТН без указания марок";
            colDenyAcceptTtnNoMark.Name = "colDenyAcceptTtnNoMark";
            colDenyAcceptTtnNoMark.ReadOnly = true;
            colDenyAcceptTtnNoMark.Resizable = DataGridViewTriState.True;
            colDenyAcceptTtnNoMark.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // colWOReturnAutoTransferFromShop
            // 
            colWOReturnAutoTransferFromShop.HeaderText = "Отправка перемещения из рег2 при возврате";
            colWOReturnAutoTransferFromShop.Name = "colWOReturnAutoTransferFromShop";
            colWOReturnAutoTransferFromShop.ReadOnly = true;
            // 
            // colDenySendActOffQuantityMoreGood
            // 
            colDenySendActOffQuantityMoreGood.HeaderText = "Запрет отправки акта списания рег2(кол-во > остатка)";
            colDenySendActOffQuantityMoreGood.Name = "colDenySendActOffQuantityMoreGood";
            colDenySendActOffQuantityMoreGood.ReadOnly = true;
            // 
            // colDenyAddDoubleAMToActOff
            // 
            colDenyAddDoubleAMToActOff.HeaderText = "Проверка на дубль АМ в акте списания (реализация)";
            colDenyAddDoubleAMToActOff.Name = "colDenyAddDoubleAMToActOff";
            colDenyAddDoubleAMToActOff.ReadOnly = true;
            colDenyAddDoubleAMToActOff.Resizable = DataGridViewTriState.True;
            colDenyAddDoubleAMToActOff.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // colXsdVersion
            // 
            colXsdVersion.HeaderText = "Версия xsd";
            colXsdVersion.Name = "colXsdVersion";
            colXsdVersion.ReadOnly = true;
            // 
            // colActShopDefNewDocRealiz
            // 
            colActShopDefNewDocRealiz.HeaderText = "Новый акт(рег2) Списание/Реализация";
            colActShopDefNewDocRealiz.Name = "colActShopDefNewDocRealiz";
            colActShopDefNewDocRealiz.ReadOnly = true;
            colActShopDefNewDocRealiz.Resizable = DataGridViewTriState.True;
            colActShopDefNewDocRealiz.SortMode = DataGridViewColumnSortMode.Automatic;
            colActShopDefNewDocRealiz.Visible = false;
            // 
            // colCheckPriceWriteShopRealiz
            // 
            colCheckPriceWriteShopRealiz.HeaderText = "CheckPriceWriteShopRealiz";
            colCheckPriceWriteShopRealiz.Name = "colCheckPriceWriteShopRealiz";
            colCheckPriceWriteShopRealiz.ReadOnly = true;
            colCheckPriceWriteShopRealiz.Visible = false;
            // 
            // colLinkToExtTtn
            // 
            colLinkToExtTtn.HeaderText = "Обязательная связь с внешней ТТН";
            colLinkToExtTtn.Name = "colLinkToExtTtn";
            colLinkToExtTtn.ReadOnly = true;
            // 
            // colRunExtFunc
            // 
            colRunExtFunc.HeaderText = "Запуск функции в связанную БД";
            colRunExtFunc.Name = "colRunExtFunc";
            colRunExtFunc.ReadOnly = true;
            colRunExtFunc.Visible = false;
            // 
            // colAutoTranNoAlc
            // 
            colAutoTranNoAlc.HeaderText = "colAutoTranNoAlc";
            colAutoTranNoAlc.Name = "colAutoTranNoAlc";
            colAutoTranNoAlc.ReadOnly = true;
            colAutoTranNoAlc.Resizable = DataGridViewTriState.True;
            colAutoTranNoAlc.SortMode = DataGridViewColumnSortMode.Automatic;
            colAutoTranNoAlc.Visible = false;
            // 
            // colGroupUtmId
            // 
            colGroupUtmId.HeaderText = "colGroupUtmId";
            colGroupUtmId.Name = "colGroupUtmId";
            colGroupUtmId.ReadOnly = true;
            colGroupUtmId.Visible = false;
            // 
            // colDenySendOldTtn
            // 
            colDenySendOldTtn.HeaderText = "colDenySendOldTtn";
            colDenySendOldTtn.Name = "colDenySendOldTtn";
            colDenySendOldTtn.ReadOnly = true;
            colDenySendOldTtn.Visible = false;
            // 
            // colCheckProductVCode
            // 
            colCheckProductVCode.HeaderText = "Соответствие КАП со связанной ТТН";
            colCheckProductVCode.Name = "colCheckProductVCode";
            colCheckProductVCode.ReadOnly = true;
            // 
            // colIsCheckBottlingDate
            // 
            colIsCheckBottlingDate.HeaderText = "Проверять дату розлива в ТТН";
            colIsCheckBottlingDate.Name = "colIsCheckBottlingDate";
            colIsCheckBottlingDate.ReadOnly = true;
            colIsCheckBottlingDate.Visible = false;
            // 
            // DServiceUtms
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(846, 416);
            Controls.Add(tableUtms);
            Controls.Add(flowLayoutPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DServiceUtms";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Опрашиваемые УТМ";
            Shown += new System.EventHandler(DServiceUtms_Shown);
            contextMenuStrip1.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ((ISupportInitialize)tableUtms).EndInit();
            ResumeLayout(false);
        }
    }
}
