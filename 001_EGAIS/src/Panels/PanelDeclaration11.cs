/*
 * Manages form 11 and 12 declarations for the current UTM. The upper grid lists the declarations
 * and the lower grid shows the lines of the selected one. FillTableDecl reloads the list, restores
 * the selection by Id and then calls tableDecl_SelectionChanged, which sets the controls and loads
 * the lines through FillTableSpec. Every line edit goes to the database at once, and then that one
 * row is reloaded. The shared `filling` flag stops the change handlers from writing back values
 * that the code itself loads.
 */
namespace EGAIS.Panels
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using libMain.Database;
    using talveRia.Enums;
    using talveRia.Utils;

    /// <summary>
    /// The «Декларация» tab of the alcohol declaration panel: form 11/12 declarations of the current UTM, turnover
    /// from the database, line editing and writing the declaration file.
    /// </summary>
    public class PanelDeclaration11 : talveRia.Panel.MainPanelClass
    {
        /// <summary>
        /// Built once in the constructor and returned by GetMenu; the two items reuse the fill and
        /// save button handlers.
        /// </summary>
        private readonly ToolStripItem[] menuItems;

        public PanelDeclaration11()
        {
            this.InitializeComponent();
            this.nudYear.Value = DateTime.Now.Year;
            // Maps the month to a zero-based quarter index, e.g. May gives (5 - 1) / 3 = 1, which
            // is quarter 2.
            this.cbQuarter.SelectedIndex = (DateTime.Now.Month - 1) / 3;
            this.cbForm.SelectedIndex = 0;

            var miFill = new ToolStripMenuItem("Заполнить декларацию по базе");
            miFill.Click += this.btnFill_Click;
            var miSave = new ToolStripMenuItem("Сохранить декларацию в файл");
            miSave.Click += this.btnSave_Click;
            this.menuItems = new ToolStripItem[] { miFill, miSave };

            // Runs after InitializeComponent, so the grids and the SelectionChanged wiring exist
            // before the first load.
            this.FillTableDecl();
        }

        public override EnumTabType GetTabType()
        {
            return EnumTabType.Declaration;
        }

        public override string GetTip()
        {
            return "Декларация";
        }

        public override bool Closing()
        {
            // Line edits are saved at once.
            return true;
        }

        public override ToolStripItem[] GetMenu()
        {
            return this.menuItems;
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
            this.FillTableDecl();
        }

        public override void Find(Dictionary<EnumFilter, string> filter)
        {
        }

        /// <summary>
        /// Reads the hidden Id column of the current declaration row, or returns -1 when no row is
        /// current; every handler uses -1 as its "nothing selected" guard.
        /// </summary>
        private int CurrentId()
        {
            return this.tableDecl.CurrentRow == null ? -1 : Convert.ToInt32(this.tableDecl.CurrentRow.Cells[this.colId.Index].Value);
        }

        private void FillTableDecl()
        {
            var id = this.CurrentId();
            // The selected columns must stay in the same order as the tableDecl columns (Id, year,
            // quarter, correction, form, deny flag); the deny flag comes back as 'да' or an empty
            // string.
            DbFunc.GetTable(this.tableDecl, "select Id, [Year], Quarter, CorrectNumber, Form, case when isDenyEdit=1 then 'да' else '' end from Declaration where UtmId=@utmId " +
                                            "order by [Year] desc, Quarter desc, Form, CorrectNumber desc", new[] { new SqlParameter("@utmId", libMain.Requisites.UtmId) });
            // Re-selects the row that was current before the reload, so that refreshing or
            // toggling the deny flag keeps the user on the same declaration.
            foreach (DataGridViewRow row in this.tableDecl.Rows)
            {
                if (Convert.ToInt32(row.Cells[this.colId.Index].Value) == id)
                {
                    this.tableDecl.CurrentCell = row.Cells[this.colYear.Index];
                }
            }

            // Called explicitly so that the deny state, the button states and the line grid follow
            // the restored row even if the grid raised no SelectionChanged.
            this.tableDecl_SelectionChanged(null, null);
        }

        private void FillTableSpec()
        {
            var id = this.CurrentId();
            if (id == -1)
            {
                this.tableSpec.Rows.Clear();
                return;
            }

            // Loading sets cells and so raises CellValueChanged; the flag makes that handler skip
            // these values instead of saving them back.
            this.filling = true;
            DbFunc.GetTable(this.tableSpec, "select s.ProductVCode, s.ProducerRegId, coalesce(c.ShortName, c.FullName, s.ProducerRegId), s.GoodStart, s.WIProducer, s.WISupplier, " +
                                            "s.WIImport, s.WIBuyer, s.WIOther, s.WIMove, s.WIAll, s.Sale, s.WOOther, s.WOReturn, s.WOMove, s.WOAll, " +
                                            "coalesce(s.GoodStart,0)+coalesce(s.WIAll,0)-coalesce(s.WOAll,0) from DeclarationSpec s left join Clients c on c.ClientRegId=s.ProducerRegId " +
                                            "where s.BaseId=@id order by s.ProductVCode, s.ProducerRegId", new[] { new SqlParameter("@id", id) });
            this.filling = false;
        }

        private void tableDecl_SelectionChanged(object sender, EventArgs e)
        {
            // The grid can raise SelectionChanged while the panel is being torn down; touching the
            // controls then is skipped.
            if (this.Disposing || this.IsDisposed)
            {
                return;
            }

            var row = this.tableDecl.CurrentRow;
            // Any non-empty text in the deny column means editing is denied.
            var denyEdit = row != null && (row.Cells[this.colDenyEdit.Index].Value + string.Empty).Length > 0;
            // Keeps cbDenyEdit_CheckedChanged from writing the flag back while it only mirrors the
            // selected row.
            this.filling = true;
            this.cbDenyEdit.Checked = denyEdit;
            this.filling = false;
            this.cbDenyEdit.Enabled = row != null;
            // A declaration with editing denied can be neither refilled nor edited line by line.
            this.btnFill.Enabled = row != null && !denyEdit;
            this.tableSpec.ReadOnly = denyEdit;
            this.FillTableSpec();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Quarter index 0..3 becomes 1..4, and form index 0 becomes form 11, any other index
            // form 12.
            var res = DbFunc.CreateDeclaration((int)this.nudYear.Value, this.cbQuarter.SelectedIndex + 1, (int)this.nudCorrect.Value, this.cbForm.SelectedIndex == 0 ? 11 : 12);
            if (!res.Result)
            {
                Messages.Error(this, res.Mess);
                return;
            }

            this.FillTableDecl();
            // Selects the new declaration by the Id returned in res.Obj, so that the fill below
            // works on it.
            foreach (DataGridViewRow row in this.tableDecl.Rows)
            {
                if (Convert.ToInt32(row.Cells[this.colId.Index].Value) == (int)res.Obj)
                {
                    this.tableDecl.CurrentCell = row.Cells[this.colYear.Index];
                }
            }

            this.btnFill_Click(sender, e);
        }

        private void btnFill_Click(object sender, EventArgs e)
        {
            var id = this.CurrentId();
            if (id == -1)
            {
                return;
            }

            // The confirmation appears only when the declaration already has lines, because
            // refilling replaces hand edits.
            if (this.tableSpec.RowCount > 0 && Messages.Question(this, "Пересчитать декларацию по базе? Изменения строк будут потеряны") == DialogResult.No)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            var res = DbFunc.FillDeclaration(id);
            this.Cursor = Cursors.Default;
            if (!res.Result)
            {
                Messages.Error(this, res.Mess);
            }

            // The lines are reloaded even when the fill failed, so the grid shows whatever the
            // database now holds.
            this.FillTableSpec();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var id = this.CurrentId();
            if (id == -1)
            {
                return;
            }

            var row = this.tableDecl.CurrentRow;
            // The INN is looked up by the FSRAR id in Clients; if no row matches, it becomes an
            // empty string in the file name.
            var inn = DbFunc.GetObject("select INN from Clients where ClientRegId=@id", new[] { new SqlParameter("@id", libMain.Requisites.FsrarId) }) + string.Empty;
            var sfd = new SaveFileDialog
            {
                Title = "Сохранить декларацию",
                Filter = "xml files (*.xml)|*.xml",
                FileName = "R" + row.Cells[this.colForm.Index].Value + "_" + inn + "_" + row.Cells[this.colQuarter.Index].Value + "_" + row.Cells[this.colYear.Index].Value + ".xml"
            };
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var res = DbFunc.SaveDeclarationFile(id, sfd.FileName);
            if (res.Result)
            {
                Messages.Information(this, "Декларация сохранена в файл " + sfd.FileName);
            }
            else
            {
                Messages.Error(this, res.Mess);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var id = this.CurrentId();
            if (id == -1 || Messages.Question(this, "Удалить декларацию?") == DialogResult.No)
            {
                return;
            }

            // A return value of -2 is treated as a failed query; the list is reloaded either way.
            if (DbFunc.ExecuteNonQuery("delete from Declaration where Id=@id", new SqlParameter("@id", id)) == -2)
            {
                Messages.Error(this, Properties.Resources.ErrorRunScript);
            }

            this.FillTableDecl();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.FillTableDecl();
        }

        private void cbDenyEdit_CheckedChanged(object sender, EventArgs e)
        {
            var id = this.CurrentId();
            // Ignored while the checkbox is set in code, or when no declaration is selected.
            if (this.filling || id == -1)
            {
                return;
            }

            DbFunc.ExecuteNonQuery("update Declaration set isDenyEdit=@deny where Id=@id", new SqlParameter("@deny", this.cbDenyEdit.Checked), new SqlParameter("@id", id));
            // The reload re-selects the same row, which re-applies the read-only state and the
            // fill button state.
            this.FillTableDecl();
        }

        private void tableSpec_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            decimal d;
            // Only columns with a Tag, the editable quantity columns, are checked. A comma is
            // turned into a dot and the text is parsed with the invariant culture, so both "1,5"
            // and "1.5" pass.
            if (this.tableSpec.Columns[e.ColumnIndex].Tag != null && !decimal.TryParse(e.FormattedValue.ToString().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out d))
            {
                e.Cancel = true;
                Messages.Error(this, Properties.Resources.NoCorrectEnter);
            }
        }

        private void tableSpec_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The column Tag holds the DeclarationSpec field name that is written; columns without
            // a Tag are not saved.
            var column = e.ColumnIndex < 0 ? null : this.tableSpec.Columns[e.ColumnIndex].Tag as string;
            if (this.filling || e.RowIndex < 0 || column == null)
            {
                return;
            }

            var row = this.tableSpec.Rows[e.RowIndex];
            var value = decimal.Parse((row.Cells[e.ColumnIndex].Value + string.Empty).Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture);
            // The line is identified by the declaration Id, the product code and the producer
            // registration id.
            var res = DbFunc.SetDeclarationSpecValue(this.CurrentId(), row.Cells[this.colCode.Index].Value + string.Empty, row.Cells[this.colProducer.Index].Value + string.Empty, column, value);
            if (!res.Result)
            {
                Messages.Error(this, res.Mess);
            }

            // Reloads only the edited row so that totals and the closing balance show stored
            // values; the flag keeps the reload from causing another save.
            this.filling = true;
            DbFunc.UpdateTableRow(row, "select s.ProductVCode, s.ProducerRegId, coalesce(c.ShortName, c.FullName, s.ProducerRegId), s.GoodStart, s.WIProducer, s.WISupplier, " +
                                       "s.WIImport, s.WIBuyer, s.WIOther, s.WIMove, s.WIAll, s.Sale, s.WOOther, s.WOReturn, s.WOMove, s.WOAll, " +
                                       "coalesce(s.GoodStart,0)+coalesce(s.WIAll,0)-coalesce(s.WOAll,0) from DeclarationSpec s left join Clients c on c.ClientRegId=s.ProducerRegId " +
                                       "where s.BaseId=@id and s.ProductVCode=@code and s.ProducerRegId=@producer",
                new[] { new SqlParameter("@id", this.CurrentId()), new SqlParameter("@code", row.Cells[this.colCode.Index].Value + string.Empty), new SqlParameter("@producer", row.Cells[this.colProducer.Index].Value + string.Empty) });
            this.filling = false;
        }

        /// <summary>
        /// True while code fills grids or the checkbox; the change handlers then do nothing.
        /// </summary>
        private bool filling;
        private Panel panelTop;
        private Label labelYear;
        private NumericUpDown nudYear;
        private Label labelQuarter;
        private ComboBox cbQuarter;
        private Label labelCorrect;
        private NumericUpDown nudCorrect;
        private Label labelForm;
        private ComboBox cbForm;
        private Button btnNew;
        private Button btnFill;
        private Button btnSave;
        private Button btnDelete;
        private Button btnRefresh;
        private CheckBox cbDenyEdit;
        private SplitContainer splitContainer;
        private EGAIS.Utils.GfDataGridView tableDecl;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colYear;
        private DataGridViewTextBoxColumn colQuarter;
        private DataGridViewTextBoxColumn colCorrect;
        private DataGridViewTextBoxColumn colForm;
        private DataGridViewTextBoxColumn colDenyEdit;
        private EGAIS.Utils.GfDataGridView tableSpec;
        private DataGridViewTextBoxColumn colCode;
        private DataGridViewTextBoxColumn colProducer;
        private DataGridViewTextBoxColumn colProducerName;

        /// <summary>
        /// A column with a value gets that field name as its Tag and stays editable; a column
        /// without one is read-only. Editable columns and colEnd show up to five decimals, e.g.
        /// 1.50000 as "1.5".
        /// </summary>
        private static DataGridViewTextBoxColumn NewColumn(string name, string header, string value = null)
        {
            var c = new DataGridViewTextBoxColumn { Name = name, HeaderText = header, ReadOnly = value == null, Tag = value, SortMode = DataGridViewColumnSortMode.NotSortable };
            if (value != null || name == "colEnd")
            {
                c.DefaultCellStyle.Format = "0.#####";
            }

            return c;
        }

        /// <summary>
        /// Common grid settings: no adding or deleting rows by the user, and single full-row
        /// selection.
        /// </summary>
        private static EGAIS.Utils.GfDataGridView NewGrid(string name)
        {
            return new EGAIS.Utils.GfDataGridView
            {
                Name = name, Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToOrderColumns = true,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
            };
        }

        /// <summary>
        /// Builds the top panel, the two grids and a horizontal split. The split is added before
        /// panelTop, so panelTop docks to the top first and the Fill split takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new Panel { Dock = DockStyle.Top, Height = 62 };
            this.labelYear = new Label { AutoSize = true, Location = new Point(6, 9), Text = "Год:" };
            this.nudYear = new NumericUpDown { Location = new Point(40, 6), Size = new Size(60, 20), Minimum = 2015, Maximum = 2100, Value = 2015 };
            this.labelQuarter = new Label { AutoSize = true, Location = new Point(110, 9), Text = "Квартал:" };
            this.cbQuarter = new ComboBox { Location = new Point(165, 6), Size = new Size(45, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            this.cbQuarter.Items.AddRange(new object[] { "1", "2", "3", "4" });
            this.labelCorrect = new Label { AutoSize = true, Location = new Point(220, 9), Text = "Корректировка №:" };
            this.nudCorrect = new NumericUpDown { Location = new Point(320, 6), Size = new Size(45, 20), Maximum = 99 };
            this.labelForm = new Label { AutoSize = true, Location = new Point(375, 9), Text = "Форма:" };
            this.cbForm = new ComboBox { Location = new Point(420, 6), Size = new Size(160, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            this.cbForm.Items.AddRange(new object[] { "11 (алкоголь)", "12 (пиво)" });
            this.btnNew = new Button { Location = new Point(590, 4), Size = new Size(110, 23), Text = "Создать" };
            this.btnFill = new Button { Location = new Point(6, 33), Size = new Size(150, 23), Text = "Заполнить по базе" };
            this.btnSave = new Button { Location = new Point(162, 33), Size = new Size(150, 23), Text = "Сохранить в файл" };
            this.btnDelete = new Button { Location = new Point(318, 33), Size = new Size(90, 23), Text = "Удалить" };
            this.btnRefresh = new Button { Location = new Point(414, 33), Size = new Size(90, 23), Text = "Обновить" };
            this.cbDenyEdit = new CheckBox { AutoSize = true, Location = new Point(520, 37), Text = "Запрет редактирования" };
            this.btnNew.Click += this.btnNew_Click;
            this.btnFill.Click += this.btnFill_Click;
            this.btnSave.Click += this.btnSave_Click;
            this.btnDelete.Click += this.btnDelete_Click;
            this.btnRefresh.Click += this.btnRefresh_Click;
            this.cbDenyEdit.CheckedChanged += this.cbDenyEdit_CheckedChanged;
            this.panelTop.Controls.AddRange(new Control[]
            {
                this.labelYear, this.nudYear, this.labelQuarter, this.cbQuarter, this.labelCorrect, this.nudCorrect, this.labelForm, this.cbForm,
                this.btnNew, this.btnFill, this.btnSave, this.btnDelete, this.btnRefresh, this.cbDenyEdit
            });

            this.tableDecl = NewGrid("tableDecl");
            this.tableDecl.ReadOnly = true;
            this.colId = NewColumn("colId", "Ид");
            this.colId.Visible = false;
            this.colYear = NewColumn("colYear", "Год");
            this.colQuarter = NewColumn("colQuarter", "Квартал");
            this.colCorrect = NewColumn("colCorrect", "Корректировка");
            this.colForm = NewColumn("colForm", "Форма");
            this.colDenyEdit = NewColumn("colDenyEdit", "Запрет редактирования");
            this.tableDecl.Columns.AddRange(this.colId, this.colYear, this.colQuarter, this.colCorrect, this.colForm, this.colDenyEdit);
            this.tableDecl.SelectionChanged += this.tableDecl_SelectionChanged;

            this.tableSpec = NewGrid("tableSpec");
            this.colCode = NewColumn("colCode", "Вид продукции");
            this.colProducer = NewColumn("colProducer", "Производитель/импортёр");
            this.colProducerName = NewColumn("colProducerName", "Наименование производителя");
            this.tableSpec.Columns.AddRange(this.colCode, this.colProducer, this.colProducerName,
                NewColumn("colGoodStart", "Остаток на начало", "GoodStart"), NewColumn("colWIProducer", "Поступило от производителей", "WIProducer"),
                NewColumn("colWISupplier", "Поступило от оптовиков", "WISupplier"), NewColumn("colWIImport", "Импорт", "WIImport"),
                NewColumn("colWIBuyer", "Возврат от покупателей", "WIBuyer"), NewColumn("colWIOther", "Прочее поступление", "WIOther"),
                NewColumn("colWIMove", "Перемещение (приход)", "WIMove"), NewColumn("colWIAll", "Поступление всего"),
                NewColumn("colSale", "Розничная продажа", "Sale"), NewColumn("colWOOther", "Прочий расход", "WOOther"),
                NewColumn("colWOReturn", "Возврат поставщику", "WOReturn"), NewColumn("colWOMove", "Перемещение (расход)", "WOMove"),
                NewColumn("colWOAll", "Расход всего"), NewColumn("colEnd", "Остаток на конец"));
            this.tableSpec.CellValidating += this.tableSpec_CellValidating;
            this.tableSpec.CellValueChanged += this.tableSpec_CellValueChanged;

            this.splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 150 };
            this.splitContainer.Panel1.Controls.Add(this.tableDecl);
            this.splitContainer.Panel2.Controls.Add(this.tableSpec);

            this.SuspendLayout();
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panelTop);
            this.Name = "PanelDeclaration11";
            this.Size = new Size(900, 500);
            this.ResumeLayout(false);
        }
    }
}
