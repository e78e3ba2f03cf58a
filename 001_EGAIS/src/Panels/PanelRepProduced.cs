/*
 * Lists the production reports of the current UTM and edits them in three linked grids: reports,
 * the positions of the current report, and the excise marks of the current position. Selecting a
 * report reloads its positions, which in turn reloads the marks. The filling flag blocks these
 * cascades and cell write-back while a grid is reloading, and the handlers are then called once
 * directly. Every add, delete and cell edit goes straight to the database, and CanEdit locks
 * editing once the status is neither NoStatus nor ResultRejected. Sending reads the report back
 * from the tables, builds a RepProducedProduct_v3 document and passes it with the report Id to
 * QueryToUtm.SendRepProduced.
 */
namespace EGAIS.Panels
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using EGAIS.Dialog;
    using EGAIS.Properties;
    using libMain;
    using libMain.Database;
    using libMain.QueriesToUtm;
    using talveRia.Enums;
    using talveRia.Utils;
    using talveRia.xsdV2;

    /// <summary>
    /// «Отчёт о производстве продукции»: reports of the current UTM (RepProduced), their items (RepProducedSpec) and
    /// item marks (RepProducedMark); sent to the UTM as RepProducedProduct_v3.
    /// </summary>
    public class PanelRepProduced : talveRia.Panel.MainPanelClass
    {
        /// <summary>
        /// Fields are in the order of tableSpec's columns. FillTableSpec appends the sort order.
        /// </summary>
        private const string SpecSql = "select s.[Identity], s.Product, a.FullName, s.Party, s.Quantity, s.Comment1 from RepProducedSpec s " +
                                       "left join Ap a on a.AlcCode=s.Product where s.BaseId=@id";

        /// <summary>
        /// Raised while tableRep or tableSpec is reloaded, so their SelectionChanged handlers and
        /// tableSpec_CellValueChanged do nothing. Without it, a reload would requery the child
        /// grids on every row change and write the loaded cells back to RepProducedSpec.
        /// </summary>
        private bool filling;

        public PanelRepProduced()
        {
            this.InitializeComponent();
        }

        public override EnumTabType GetTabType()
        {
            return EnumTabType.RepProducedProduct;
        }

        public override string GetTip()
        {
            return "Отчёт о производстве продукции";
        }

        public override bool Closing()
        {
            // Edits are saved at once.
            return true;
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
            this.FillTableRep();
        }

        /// <summary>
        /// Filters are ignored. The panel always lists every report of the current UTM.
        /// </summary>
        public override void Find(Dictionary<EnumFilter, string> filter)
        {
        }

        private int CurrentId()
        {
            return this.tableRep.CurrentRow == null ? -1 : Convert.ToInt32(this.tableRep.CurrentRow.Cells[this.colId.Index].Value);
        }

        /// <summary>
        /// Position number of the current row in tableSpec, or -1. Together with CurrentId it
        /// selects the marks of that position.
        /// </summary>
        private int CurrentPos()
        {
            return this.tableSpec.CurrentRow == null ? -1 : Convert.ToInt32(this.tableSpec.CurrentRow.Cells[this.colSpecId.Index].Value);
        }

        /// <summary>
        /// The report can be changed until it is sent or registered in EGAIS
        /// </summary>
        private bool CanEdit()
        {
            // When no report is current the report counts as not editable, which also disables the
            // edit buttons for an empty list.
            if (this.tableRep.CurrentRow == null)
            {
                return false;
            }

            // The status is read from the hidden colStatusId, not from the text in colStatus.
            var status = (EnumStatusDocument)Convert.ToInt32(this.tableRep.CurrentRow.Cells[this.colStatusId.Index].Value);
            return status == EnumStatusDocument.NoStatus || status == EnumStatusDocument.ResultRejected;
        }

        private void FillTableRep()
        {
            // The current report is remembered so it becomes current again after the reload.
            var id = this.CurrentId();
            this.filling = true;
            // The empty strings are placeholders for the colType and colStatus text filled in
            // below. The producer shows its short name, else its full name, else its registration
            // id.
            DbFunc.GetTable(this.tableRep, "select r.[Identity], r.Date, r.Number, r.ProducedDate, coalesce(c.ShortName, c.FullName, r.Producer), r.Type, '', r.Note, " +
                                           "r.Status, '', r.RepRegId, r.FName from RepProduced r left join Clients c on c.ClientRegId=r.Producer where r.UtmId=@utmId " +
                                           "order by r.[Identity] desc", new[] { new SqlParameter("@utmId", Requisites.UtmId) });
            var types = UtilEnums<OperType>.GetDescriptions().ToList();
            foreach (DataGridViewRow row in this.tableRep.Rows)
            {
                var type = Convert.ToInt32(row.Cells[this.colTypeId.Index].Value);
                // Type is an index into OperType's descriptions. A value outside that list is
                // shown as the plain number.
                row.Cells[this.colType.Index].Value = type >= 0 && type < types.Count ? types[type] : type.ToString();
                row.Cells[this.colStatus.Index].Value = UtilEnums<EnumStatusDocument>.GetDescription(((EnumStatusDocument)Convert.ToInt32(row.Cells[this.colStatusId.Index].Value)).ToString());
                if (Convert.ToInt32(row.Cells[this.colId.Index].Value) == id)
                {
                    // Setting CurrentCell re-selects the remembered report, using the date cell as
                    // a visible cell of that row.
                    this.tableRep.CurrentCell = row.Cells[this.colDate.Index];
                }
            }

            this.filling = false;
            // One direct call refreshes the buttons and positions for whichever report is now
            // current, because the selection events raised by the reload were ignored.
            this.tableRep_SelectionChanged(null, null);
        }

        private void FillTableSpec()
        {
            this.filling = true;
            // Rows are sorted by position number.
            DbFunc.GetTable(this.tableSpec, SpecSql + " order by s.[Identity]", new[] { new SqlParameter("@id", this.CurrentId()) });
            this.filling = false;
            // The marks grid follows the position that is current after the reload.
            this.FillTableMark();
        }

        private void FillTableMark()
        {
            DbFunc.GetTable(this.tableMark, "select MarkCode from RepProducedMark where BaseId=@id and PosId=@pos",
                new[] { new SqlParameter("@id", this.CurrentId()), new SqlParameter("@pos", this.CurrentPos()) });
        }

        private void tableRep_SelectionChanged(object sender, EventArgs e)
        {
            // Nothing is done while a grid is loading or once the panel is being disposed.
            if (this.filling || this.Disposing || this.IsDisposed)
            {
                return;
            }

            // The edit buttons and in-grid editing follow the report status, and sending is
            // enabled only for an editable report.
            var canEdit = this.CanEdit();
            this.btnSend.Enabled = canEdit;
            this.btnSpecAdd.Enabled = canEdit;
            this.btnSpecDel.Enabled = canEdit;
            this.btnMarkAdd.Enabled = canEdit;
            this.btnMarkDel.Enabled = canEdit;
            this.tableSpec.ReadOnly = !canEdit;
            // Number, alcohol code and name stay read-only even in an editable report. That leaves
            // party, quantity and comment, which are exactly the fields tableSpec_CellValueChanged
            // saves.
            this.colSpecId.ReadOnly = true;
            this.colSpecProduct.ReadOnly = true;
            this.colSpecName.ReadOnly = true;
            this.FillTableSpec();
        }

        private void tableSpec_SelectionChanged(object sender, EventArgs e)
        {
            if (!this.filling && !this.Disposing && !this.IsDisposed)
            {
                this.FillTableMark();
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            var d = new DNewRepProd();
            if (d.ShowDialog() != DialogResult.OK)
            {
                d.Dispose();
                return;
            }

            var header = d.GetHeader();
            d.Dispose();
            // Status is stored as 0, and select @@IDENTITY returns the new report's Identity as
            // id. The producer item is cast to ULType, so an item of any other type throws
            // InvalidCastException.
            var id = DbFunc.GetObject("insert into RepProduced(Date, Number, Note, ProducedDate, Producer, Type, UtmId, Status) " +
                                      "values(@date, @number, @note, @produced, @producer, @type, @utmId, 0); select @@IDENTITY",
                new[]
                {
                    new SqlParameter("@date", header.Date), new SqlParameter("@number", header.NUMBER ?? string.Empty), new SqlParameter("@note", header.Note),
                    new SqlParameter("@produced", header.ProducedDate), new SqlParameter("@producer", ((ULType)header.Producer.Item).ClientRegId),
                    new SqlParameter("@type", (int)header.Type), new SqlParameter("@utmId", Requisites.UtmId)
                });
            // A null id means the insert returned no value, and nothing further is done.
            if (id == null)
            {
                Messages.Error(this, Resources.ErrorSaveDoc);
                return;
            }

            // Without a number (auto-generated), the report Id is the number.
            if (string.IsNullOrEmpty(header.NUMBER))
            {
                // For example, a report inserted with Identity 57 and no number gets Number "57".
                DbFunc.ExecuteNonQuery("update RepProduced set Number=@number where [Identity]=@id", new SqlParameter("@number", Convert.ToInt32(id).ToString()), new SqlParameter("@id", Convert.ToInt32(id)));
            }

            // FillTableRep re-selects the previously current report, so the loop then moves the
            // current row to the new report.
            this.FillTableRep();
            foreach (DataGridViewRow row in this.tableRep.Rows)
            {
                if (Convert.ToInt32(row.Cells[this.colId.Index].Value) == Convert.ToInt32(id))
                {
                    this.tableRep.CurrentCell = row.Cells[this.colDate.Index];
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            var id = this.CurrentId();
            if (id == -1 || Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No)
            {
                return;
            }

            // A report that is no longer editable is deleted only if the entered password matches
            // Requisites.Pass. A cancelled dialog or a wrong password ends the method without a
            // message.
            if (!this.CanEdit())
            {
                var ip = new talveRia.Dialog.InputDialog("Введите пароль");
                if (ip.ShowDialog() != DialogResult.OK || !ip.GetPassword().Equals(Requisites.Pass))
                {
                    return;
                }
            }

            // Only the header row is deleted here. A -2 result is shown as an error, and the list
            // is reloaded either way.
            if (DbFunc.ExecuteNonQuery("delete from RepProduced where [Identity]=@id", new SqlParameter("@id", id)) == -2)
            {
                Messages.Error(this, Resources.ErrorRunScript);
            }

            this.FillTableRep();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.FillTableRep();
        }

        private void btnSpecAdd_Click(object sender, EventArgs e)
        {
            var id = this.CurrentId();
            // A missing or non-editable report gets no new positions.
            if (!this.CanEdit())
            {
                return;
            }

            var d = new DFindAp(false, false);
            if (d.ShowDialog() == DialogResult.OK)
            {
                foreach (var idx in d.GetSelectedRows())
                {
                    var alc = d.GetAlcCode(idx);
                    // Each selected product gets the next position number in this report, one more
                    // than the current maximum. With positions 1, 2 and 4 the next is 5, and an
                    // empty report starts at 1. Party starts empty and quantity at 0, to be filled
                    // in the grid.
                    if (DbFunc.ExecuteNonQuery("insert into RepProducedSpec(BaseId, [Identity], Party, Product, Quantity) " +
                                               "select @id, coalesce(max([Identity]), 0)+1, '', @product, 0 from RepProducedSpec where BaseId=@id",
                            new SqlParameter("@id", id), new SqlParameter("@product", alc.Id)) == -2)
                    {
                        Messages.Error(this, Resources.ErrorRunScript);
                        // The first failed insert stops the loop. Products inserted before it
                        // stay.
                        break;
                    }
                }

                this.FillTableSpec();
            }

            d.Dispose();
        }

        private void btnSpecDel_Click(object sender, EventArgs e)
        {
            var pos = this.CurrentPos();
            if (!this.CanEdit() || pos == -1 || Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No)
            {
                return;
            }

            var id = this.CurrentId();
            // The position's marks and resources are deleted first, then the position itself, and
            // the first -2 result stops the rest. Positions are not renumbered, so a gap remains
            // and the next add still uses the maximum plus one.
            foreach (var table in new[] { "RepProducedMark where BaseId=@id and PosId=@pos", "RepProducedResource where BaseId=@id and PosId=@pos",
                                          "RepProducedSpec where BaseId=@id and [Identity]=@pos" })
            {
                if (DbFunc.ExecuteNonQuery("delete from " + table, new SqlParameter("@id", id), new SqlParameter("@pos", pos)) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                    break;
                }
            }

            this.FillTableSpec();
        }

        private void tableSpec_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            decimal d;
            // Only the quantity column is checked. A comma is read as the decimal point, so 2,5
            // and 2.5 both pass. Any other text keeps the cell in edit mode.
            if (e.ColumnIndex == this.colSpecQuantity.Index && !decimal.TryParse(e.FormattedValue.ToString().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out d))
            {
                e.Cancel = true;
                Messages.Error(this, Resources.NoCorrectEnter);
            }
        }

        private void tableSpec_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes made during a load, and the header row (index -1), are ignored.
            if (this.filling || e.RowIndex < 0)
            {
                return;
            }

            var row = this.tableSpec.Rows[e.RowIndex];
            // Quantity is parsed the same way as in validation, so a value accepted there also
            // parses here.
            var quantity = decimal.Parse((row.Cells[this.colSpecQuantity.Index].Value + string.Empty).Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture);
            // The whole row is written back on any cell change, matched by report and position
            // number.
            if (DbFunc.ExecuteNonQuery("update RepProducedSpec set Party=@party, Quantity=@quantity, Comment1=@comment where BaseId=@id and [Identity]=@pos",
                    new SqlParameter("@party", row.Cells[this.colSpecParty.Index].Value + string.Empty), new SqlParameter("@quantity", quantity),
                    new SqlParameter("@comment", row.Cells[this.colSpecComment.Index].Value + string.Empty), new SqlParameter("@id", this.CurrentId()),
                    new SqlParameter("@pos", Convert.ToInt32(row.Cells[this.colSpecId.Index].Value))) == -2)
            {
                Messages.Error(this, Resources.ErrorSaveDoc);
            }
        }

        private void btnMarkAdd_Click(object sender, EventArgs e)
        {
            var pos = this.CurrentPos();
            if (!this.CanEdit() || pos == -1)
            {
                return;
            }

            var d = new DNewMark(true);
            // The dialog reopens after each code while its keep-open option is checked, so several
            // marks can be scanned in a row. Cancelling ends the loop.
            while (d.ShowDialog() == DialogResult.OK)
            {
                var mark = d.GetMarkCode();
                // A mark is refused if it is already on any position of this report, not only the
                // current position.
                if (DbFunc.GetObject("select 1 from RepProducedMark where BaseId=@id and MarkCode=@mark",
                        new[] { new SqlParameter("@id", this.CurrentId()), new SqlParameter("@mark", mark) }) != null)
                {
                    Messages.Error(this, "Эта марка уже есть в документе");
                }
                else if (DbFunc.ExecuteNonQuery("insert into RepProducedMark(BaseId, PosId, MarkCode) values(@id, @pos, @mark)",
                             new SqlParameter("@id", this.CurrentId()), new SqlParameter("@pos", pos), new SqlParameter("@mark", mark)) == -2)
                {
                    Messages.Error(this, Resources.ErrorRunScript);
                }

                // The marks grid is reloaded after every attempt, whether it succeeded or not.
                this.FillTableMark();
                if (!d.GetNoCloseChecked())
                {
                    break;
                }

                // Clears the entered code before the dialog is shown again.
                d.ClearCode();
            }

            d.Dispose();
        }

        private void btnMarkDel_Click(object sender, EventArgs e)
        {
            if (!this.CanEdit() || this.tableMark.CurrentRow == null)
            {
                return;
            }

            // Deletes the current mark, matched by report, position and code.
            if (DbFunc.ExecuteNonQuery("delete from RepProducedMark where BaseId=@id and PosId=@pos and MarkCode=@mark", new SqlParameter("@id", this.CurrentId()),
                    new SqlParameter("@pos", this.CurrentPos()), new SqlParameter("@mark", this.tableMark.CurrentRow.Cells[0].Value + string.Empty)) == -2)
            {
                Messages.Error(this, Resources.ErrorRunScript);
            }

            this.FillTableMark();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            var id = this.CurrentId();
            if (!this.CanEdit() || Messages.Question(this, "Отправить отчёт о производстве?") == DialogResult.No)
            {
                return;
            }

            // The report is read back from the tables rather than from the grids, so only saved
            // values are sent.
            var head = DbFunc.GetObjects("select Type, Number, Date, ProducedDate, Producer, Note from RepProduced where [Identity]=@id", new[] { new SqlParameter("@id", id) });
            var spec = DbFunc.GetObjects("select [Identity], Product, Quantity, Party, Comment1, Comment2, Comment3 from RepProducedSpec where BaseId=@id order by [Identity]",
                new[] { new SqlParameter("@id", id) });
            var marks = DbFunc.GetObjects("select PosId, MarkCode from RepProducedMark where BaseId=@id", new[] { new SqlParameter("@id", id) });
            // A null result is treated as a failed query. A report with no positions is refused as
            // empty, but a report with no marks can be sent.
            if (head == null || head.Length == 0 || spec == null || marks == null)
            {
                Messages.Error(this, Resources.ErrorRunScript);
                return;
            }

            if (spec.Length == 0)
            {
                Messages.Error(this, Resources.EmptyDoc);
                return;
            }

            // Maps DBNull and empty text to null, so optional fields are left unset.
            Func<object, string> text = o => o == DBNull.Value || string.IsNullOrEmpty(o + string.Empty) ? null : o.ToString();
            var h = head[0];
            var rep = new RepProducedType_v3
            {
                Identity = id.ToString(),
                Header = new RepProducedTypeHeader
                {
                    Type = (OperType)Convert.ToInt32(h[0]), NUMBER = h[1].ToString(), Date = Convert.ToDateTime(h[2]), ProducedDate = Convert.ToDateTime(h[3]),
                    Producer = new OrgInfoRus_v2 { Item = new ULType { ClientRegId = h[4].ToString() } }, Note = text(h[5])
                },
                Content = spec.Select(s =>
                {
                    // Marks are matched to a position where PosId equals its number. A position
                    // without marks gets a null MarkInfo instead of an empty array.
                    var posMarks = marks.Where(m => Convert.ToInt32(m[0]) == Convert.ToInt32(s[0])).Select(m => m[1].ToString()).ToArray();
                    return new PositionType7
                    {
                        Identity = s[0].ToString(), ProductCode = s[1].ToString(), Quantity = Convert.ToDecimal(s[2]), Party = s[3].ToString(),
                        Comment1 = text(s[4]), Comment2 = text(s[5]), Comment3 = text(s[6]), MarkInfo = posMarks.Length == 0 ? null : posMarks
                    };
                }).ToArray()
            };
            // The envelope names this organisation's FSRAR_ID as owner and carries the report as
            // the RepProducedProduct_v3 item.
            var doc = new Documents
            {
                Owner = new SenderInfo { FSRAR_ID = Requisites.FsrarId },
                Version = "1.0",
                Document = new DocBody { Item = rep, ItemElementName = ItemChoiceType.RepProducedProduct_v3 }
            };

            this.Cursor = Cursors.WaitCursor;
            // The report Id is passed along with the document.
            var res = QueryToUtm.SendRepProduced(doc, id);
            this.Cursor = Cursors.Default;
            if (res.Result)
            {
                Messages.Information(this, Resources.DocSended);
            }
            else
            {
                Messages.Error(this, Resources.ErrorSendedQuery + res.Mess);
            }

            // The list is reloaded after success or failure, so the status shown comes from the
            // database.
            this.FillTableRep();
        }

        private void tableRep_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a click on a non-empty file link opens the file.
            if (e.RowIndex != -1 && e.ColumnIndex == this.colFName.Index && !string.IsNullOrEmpty(this.tableRep.Rows[e.RowIndex].Cells[e.ColumnIndex].Value + string.Empty))
            {
                UtilsMore.OpenFile(this.tableRep.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        private Panel panelTop;
        private Button btnNew;
        private Button btnDel;
        private Button btnSend;
        private Button btnRefresh;
        private SplitContainer splitMain;
        private SplitContainer splitSpec;
        private EGAIS.Utils.GfDataGridView tableRep;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewTextBoxColumn colProducedDate;
        private DataGridViewTextBoxColumn colProducer;
        /// <summary>
        /// Hidden column holding the raw type number. colType shows its text, and colStatusId and
        /// colStatus form the same pair for the status.
        /// </summary>
        private DataGridViewTextBoxColumn colTypeId;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colNote;
        private DataGridViewTextBoxColumn colStatusId;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colRegId;
        /// <summary>
        /// Link column for the stored file name, opened by tableRep_CellContentClick.
        /// </summary>
        private DataGridViewLinkColumn colFName;
        private Panel panelSpecButtons;
        private Button btnSpecAdd;
        private Button btnSpecDel;
        private EGAIS.Utils.GfDataGridView tableSpec;
        private DataGridViewTextBoxColumn colSpecId;
        private DataGridViewTextBoxColumn colSpecProduct;
        private DataGridViewTextBoxColumn colSpecName;
        private DataGridViewTextBoxColumn colSpecParty;
        private DataGridViewTextBoxColumn colSpecQuantity;
        private DataGridViewTextBoxColumn colSpecComment;
        private Panel panelMarkButtons;
        private Button btnMarkAdd;
        private Button btnMarkDel;
        private EGAIS.Utils.GfDataGridView tableMark;

        private static DataGridViewTextBoxColumn NewColumn(string name, string header, bool visible = true)
        {
            return new DataGridViewTextBoxColumn { Name = name, HeaderText = header, Visible = visible };
        }

        /// <summary>
        /// Common grid setup: single whole-row selection, with no adding or deleting of rows by the
        /// user. tableRep and tableMark are made read-only by the caller, and tableSpec's
        /// editability is set per report in tableRep_SelectionChanged.
        /// </summary>
        private static EGAIS.Utils.GfDataGridView NewGrid(string name)
        {
            return new EGAIS.Utils.GfDataGridView
            {
                Name = name, Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToOrderColumns = true,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
            };
        }

        /// <summary>
        /// Buttons sit at y 4 inside 31-pixel-high panels, and x and width place them side by side.
        /// </summary>
        private static Button NewButton(string text, int x, int width, EventHandler click)
        {
            var b = new Button { Location = new Point(x, 4), Size = new Size(width, 23), Text = text };
            b.Click += click;
            return b;
        }

        /// <summary>
        /// Builds the controls in code. Each fill-docked grid or split is added to its container
        /// before its top-docked panel, so the panel docks first and the grid takes the remaining
        /// space. tableRep's columns follow the order of the fields selected in FillTableRep.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNew = NewButton("Новый", 6, 90, this.btnNew_Click);
            this.btnDel = NewButton("Удалить", 102, 90, this.btnDel_Click);
            this.btnSend = NewButton("Отправить", 198, 90, this.btnSend_Click);
            this.btnRefresh = NewButton("Обновить", 294, 90, this.btnRefresh_Click);
            this.panelTop = new Panel { Dock = DockStyle.Top, Height = 31 };
            this.panelTop.Controls.AddRange(new Control[] { this.btnNew, this.btnDel, this.btnSend, this.btnRefresh });

            this.tableRep = NewGrid("tableRep");
            this.tableRep.ReadOnly = true;
            this.colId = NewColumn("colId", "Ид");
            this.colDate = NewColumn("colDate", "Дата");
            this.colNumber = NewColumn("colNumber", "Номер");
            this.colProducedDate = NewColumn("colProducedDate", "Дата производства");
            this.colProducer = NewColumn("colProducer", "Производитель");
            this.colTypeId = NewColumn("colTypeId", "Тип", false);
            this.colType = NewColumn("colType", "Тип");
            this.colNote = NewColumn("colNote", "Примечание");
            this.colStatusId = NewColumn("colStatusId", "Статус", false);
            this.colStatus = NewColumn("colStatus", "Статус");
            this.colRegId = NewColumn("colRegId", "Рег. номер ЕГАИС");
            this.colFName = new DataGridViewLinkColumn { Name = "colFName", HeaderText = "Файл" };
            this.tableRep.Columns.AddRange(this.colId, this.colDate, this.colNumber, this.colProducedDate, this.colProducer, this.colTypeId, this.colType,
                this.colNote, this.colStatusId, this.colStatus, this.colRegId, this.colFName);
            this.tableRep.SelectionChanged += this.tableRep_SelectionChanged;
            this.tableRep.CellContentClick += this.tableRep_CellContentClick;

            this.btnSpecAdd = NewButton("Добавить позицию", 6, 130, this.btnSpecAdd_Click);
            this.btnSpecDel = NewButton("Удалить позицию", 142, 130, this.btnSpecDel_Click);
            this.panelSpecButtons = new Panel { Dock = DockStyle.Top, Height = 31 };
            this.panelSpecButtons.Controls.AddRange(new Control[] { this.btnSpecAdd, this.btnSpecDel });
            this.tableSpec = NewGrid("tableSpec");
            this.colSpecId = NewColumn("colSpecId", "№");
            this.colSpecProduct = NewColumn("colSpecProduct", "Алкокод");
            this.colSpecName = NewColumn("colSpecName", "Наименование");
            this.colSpecParty = NewColumn("colSpecParty", "Партия");
            this.colSpecQuantity = NewColumn("colSpecQuantity", "Количество");
            this.colSpecComment = NewColumn("colSpecComment", "Комментарий");
            this.tableSpec.Columns.AddRange(this.colSpecId, this.colSpecProduct, this.colSpecName, this.colSpecParty, this.colSpecQuantity, this.colSpecComment);
            this.tableSpec.SelectionChanged += this.tableSpec_SelectionChanged;
            this.tableSpec.CellValidating += this.tableSpec_CellValidating;
            this.tableSpec.CellValueChanged += this.tableSpec_CellValueChanged;

            this.btnMarkAdd = NewButton("Добавить марку", 6, 120, this.btnMarkAdd_Click);
            this.btnMarkDel = NewButton("Удалить марку", 132, 120, this.btnMarkDel_Click);
            this.panelMarkButtons = new Panel { Dock = DockStyle.Top, Height = 31 };
            this.panelMarkButtons.Controls.AddRange(new Control[] { this.btnMarkAdd, this.btnMarkDel });
            this.tableMark = NewGrid("tableMark");
            this.tableMark.ReadOnly = true;
            this.tableMark.Columns.Add(NewColumn("colMarkCode", "Акцизная марка"));

            this.splitSpec = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 500 };
            this.splitSpec.Panel1.Controls.Add(this.tableSpec);
            this.splitSpec.Panel1.Controls.Add(this.panelSpecButtons);
            this.splitSpec.Panel2.Controls.Add(this.tableMark);
            this.splitSpec.Panel2.Controls.Add(this.panelMarkButtons);
            this.splitMain = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 200 };
            this.splitMain.Panel1.Controls.Add(this.tableRep);
            this.splitMain.Panel2.Controls.Add(this.splitSpec);

            this.SuspendLayout();
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.panelTop);
            this.Name = "PanelRepProduced";
            this.Size = new Size(900, 500);
            this.ResumeLayout(false);
        }
    }
}
