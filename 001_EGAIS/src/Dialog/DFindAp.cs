/*
 * Shows a modal search dialog that loads product rows from the Ap table into a grid and lets the
 * caller read back the rows the user picked. When isGoods is set, the catalogue is joined with
 * stock rests (RestsTmp) for the current UtmId, and extra columns show quantities and form ids.
 * The constructor sets the mode and does the first load, and later searches and toggles of the
 * beer checkbox call FillTableListAp again with an optional LIKE filter. After the dialog closes,
 * callers get row indexes from GetSelectedRows and pass them to the Get* accessors, which read
 * cells by column.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using EGAIS.Utils;
using talveRia.MoreClass;
using talveRia.Utils;

namespace EGAIS.Dialog
{
    public class DFindAp : JDialog
    {
        /// <summary>
        /// Fixed at construction; it picks the rests-joined query and makes the quantity and form
        /// A/B columns visible.
        /// </summary>
        private readonly bool isGoods;
        /// <summary>
        /// Guards FillTableListAp while the constructor sets cbOnlyBeer in code, so that the
        /// CheckedChanged handler does not run a query of its own.
        /// </summary>
        private bool noUpdate;

        public DFindAp( bool isGoods=false, bool isBeer = false)
        {
            InitializeComponent();
            this.isGoods = isGoods;
            if (isBeer)
            {
                // Setting Checked raises cbOnlyBeer_CheckedChanged, and with noUpdate true that
                // reload returns at once. Only the FillTableListAp call at the end of the
                // constructor queries the database.
                noUpdate = true;
                this.cbOnlyBeer.Checked = true;
                this.cbOnlyBeer.Enabled = false;
                noUpdate = false;
            }

            colListApFormA.Visible = isGoods;
            colListApFormB.Visible = isGoods;
            colListApQuantity.Visible = isGoods;

            tbFind.Focus();
            FillTableListAp();
        }

        //выбор 1я 2я и тд
        public void SetMultiSelect(bool value)
        {
            tableFindAp.MultiSelect = value;
        }

        public bool GetNoClose()
        {
            return cbNoClose.Checked;
        }

        /// <summary>
        /// Returns grid row indexes in SelectedRows collection order, which is not necessarily
        /// display order. These indexes are what the Get* accessors below expect.
        /// </summary>
        public int[] GetSelectedRows()
        {
            var selectedRows = new int[tableFindAp.SelectedRows.Count];
            for (int i = 0; i < tableFindAp.SelectedRows.Count; i++)
            {
                selectedRows[i] = tableFindAp.SelectedRows[i].Index;
            }
            return selectedRows;
        }

        public IdName<string> GetAlcCode(int idx)
        {
            // Each accessor returns null when idx is past the last row, and negative idx is not
            // checked. GetAlcCode calls ToString on both cells with no null substitution.
            if (tableFindAp.RowCount<=idx)
                return null;
            return new IdName<string>(tableFindAp.Rows[idx].Cells[colListApAlcCode.Index].Value.ToString(),
                                        tableFindAp.Rows[idx].Cells[colListApShortName.Index].Value.ToString());
        }

        public IdName<string> GetProducer(int idx)
        {
            if (tableFindAp.RowCount <= idx)
                return null;
            // Empty cells become "" instead of null, so a null result still means only "no such
            // row".
            return new IdName<string>((tableFindAp.Rows[idx].Cells[colListApProducerId.Index].Value == null) ? "" : tableFindAp.Rows[idx].Cells[colListApProducerId.Index].Value.ToString(),
                                        (tableFindAp.Rows[idx].Cells[colListApProducer.Index].Value == null) ? "" : tableFindAp.Rows[idx].Cells[colListApProducer.Index].Value.ToString());
        }

        public string GetFormA(int idx)
        {
            if (tableFindAp.RowCount <= idx)
                return null;
            return (tableFindAp.Rows[idx].Cells[colListApFormA.Index].Value == null) ? "" : tableFindAp.Rows[idx].Cells[colListApFormA.Index].Value.ToString() ;
        }

        public string GetFormB(int idx)
        {
            if (tableFindAp.RowCount <= idx)
                return null;
            return (tableFindAp.Rows[idx].Cells[colListApFormB.Index].Value == null) ? "" : tableFindAp.Rows[idx].Cells[colListApFormB.Index].Value.ToString();
        }

        public string GetCapacity(int idx)
        {
            if (tableFindAp.RowCount <= idx)
                return null;
            return tableFindAp.Rows[idx].Cells[colListApCapacity.Index].Value.ToString();
        }

        public string GetProductVCode(int idx)
        {
            if (tableFindAp.RowCount <= idx)
                return null;
            return tableFindAp.Rows[idx].Cells[colListApProductVCode.Index].Value.ToString();
        }

        public string GetBottlingDate(int idx)
        {
            if (tableFindAp.RowCount <= idx)
                return null;
            // Begins with the bottling date cell and replaces it with the real bottling date when
            // that cell holds a non-empty string. If only the first column is filled, it is
            // returned; if both are, the real one wins.
            string tmpDT = (tableFindAp.Rows[idx].Cells[colListApBottlingDate.Index].Value == null) ? "" : tableFindAp.Rows[idx].Cells[colListApBottlingDate.Index].Value.ToString();
            if(tableFindAp.Rows[idx].Cells[colListApRealBottlingDate.Index].Value != null)
                if(!String.IsNullOrEmpty(tableFindAp.Rows[idx].Cells[colListApRealBottlingDate.Index].Value.ToString()))
                    tmpDT = tableFindAp.Rows[idx].Cells[colListApRealBottlingDate.Index].Value.ToString();
            return tmpDT;
        }

        public string GetImporter(int idx)
        {
            if (tableFindAp.RowCount <= idx)
                return null;
            // Reads the same producer column that GetProducer uses for its name, filled from the
            // client matched on importer-or-producer reg id.
            return (tableFindAp.Rows[idx].Cells[colListApProducer.Index].Value == null) ? "" : tableFindAp.Rows[idx].Cells[colListApProducer.Index].Value.ToString();
        }

        public string GetArticle(int idx)
        {
            if (tableFindAp.RowCount <= idx)
                return null;
            return (tableFindAp.Rows[idx].Cells[colListApArticle.Index].Value == null) ? "" : tableFindAp.Rows[idx].Cells[colListApArticle.Index].Value.ToString();
        }

        /// <summary>
        /// Returns 1 when idx is out of range or the text does not parse as decimal under the
        /// current culture. In non-goods mode the query fills this column with 0, so the result
        /// there is 0.
        /// </summary>
        public decimal GetQuantity(int idx)
        {
            decimal qt;
            if (tableFindAp.RowCount > idx && Decimal.TryParse(tableFindAp.Rows[idx].Cells[colListApQuantity.Index].Value.ToString(), out qt))
                return qt;
            return 1;
        }

        public object GetValue(int row, int col)
        {
            // Gives the raw cell object by position, with null for indexes past the end; negative
            // indexes are not checked.
            if (tableFindAp.ColumnCount <= col || tableFindAp.RowCount <= row)
                return null;
            return tableFindAp.Rows[row].Cells[col].Value;
        }

        private void FillTableListAp(string filter = null)
        {
            if (noUpdate)
                return;
            string sql;
            SqlParameter[] parameters = null;
            if (isGoods)
            {
                // The select list has 19 expressions in the same order as the grid's 19 columns.
                // The last one is the rest quantity minus the realQuantity summed over DocSpec
                // lines of waybills with DocType 1 and Status 0, matched on both the F1 and F2 reg
                // ids. With a rest of 10 and 3 pending it yields 7, and coalesce makes it 10 when
                // nothing is pending.
                sql = "select a.id, a.alccode, a.fullname, a.ShortName, a.capacity, a.alcvolume, a.productvcode, a.type, cl.ShortName " +
                      ", coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), r.Quantity, r.F1RegId, r.F2RegId, f.BottlingDate, " +
                      "coalesce(fB.RealBottlingDate, f.RealBottlingDate), " +
                      "cl2.ShortName, " +
                      "fB.Article, fb.TTNDate, r.Quantity-coalesce(SentQt,0) " +
                      "from Ap a " +
                      "left join Clients cl on coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=cl.ClientRegId " +
                      ",RestsTmp r left join Form1 f on r.F1RegId=f.InformRegId " +
                      "left join FormAB fB on r.F2RegId=fB.InformRegId left join Clients cl2 on cl2.ClientRegId=fB.ClientIdShipper " +
                      "left join (select RegId,BRegId, sum(realQuantity) SentQt from DocSpec ds inner join waybill w on w.id=ds.DocId where w.DocType=1 and w.Status=0 group by RegId,BRegId) dr on r.F1RegId = dr.RegId and r.F2RegId = dr.BRegId " +
                      "where a.AlcCode=r.AlcCode and r.UtmId=" + libMain.Requisites.UtmId.ToString();

                if (cbOnlyBeer.Checked)
                    sql += " and a.ProductVCode in (" + ProductVCodeBeer.CodesIn + ")";

                if (!string.IsNullOrEmpty(filter))
                {
                    sql += " and (a.alccode like @filter or a.fullname like @filter or a.shortname like @filter)";
                    // The filter is bound as a parameter wrapped in % so that it matches any
                    // substring of the code, full name or short name.
                    parameters = new[] { new SqlParameter("@filter", "%" + filter + "%") };
                }
            }
            else
            {

                // Catalogue-only form with 16 columns: quantity is 0 and the form A/B, date and
                // supplier columns are '' placeholders, while article, TTN date and net rest stay
                // empty.
                sql = "SELECT a.Id, a.AlcCode, a.FullName, a.ShortName, a.Capacity, a.AlcVolume, " +
                      "a.ProductVCode, a.Type, cl.ShortName, " +
                      "coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), 0, '', '', '', '', '' " +
                      "FROM Ap a " +
                      "left join Clients cl on cl.ClientRegId = coalesce(a.ClientRegIdImp, a.ClientRegIdProducer) ";

                if (!string.IsNullOrEmpty(filter))
                {
                    sql += " where (a.alccode like @filter or a.fullname like @filter or a.shortname like @filter)";
                    parameters = new[] { new SqlParameter("@filter", "%" + filter + "%") };
                }

                if (cbOnlyBeer.Checked)
                {
                    // The base text ends with "a.ClientRegIdProducer) " only when no filter WHERE
                    // was appended, so the beer clause opens with WHERE in that case and with AND
                    // otherwise.
                    if (sql.EndsWith("a.ClientRegIdProducer) "))
                        sql += " where ";
                    else
                        sql += " and ";
                    sql += " a.ProductVCode in (" + ProductVCodeBeer.CodesIn + ")";
                }
            }


            libMain.Database.DbFunc.GetTable(tableFindAp, sql, parameters);
        }

        private void tbFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnFind_Click(sender, null);
        }

        private void tableListAp_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1, so double-clicks on them are ignored. A double-click
            // on a data cell accepts the dialog.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            DialogResult = DialogResult.OK;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            string filter = tbFind.Text.Trim();
            // Two or more characters filter, empty text reloads everything, and one character does
            // nothing.
            if (filter.Length > 1)
            {
                // A 68-character string with no spaces is handled as a scanned code. If the input
                // language is ru-RU, it is switched to en-US and the box is cleared with no
                // search. Otherwise the text is decoded with Base36.DecodeAlcCode, written back
                // and selected so the next input replaces it.
                if (filter.Length == 68 && filter.IndexOf(' ') == -1)
                {
                    if (InputLanguage.CurrentInputLanguage.Culture.Name.Equals("ru-RU"))
                    {
                        InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new System.Globalization.CultureInfo("en-US"));
                        tbFind.Text = string.Empty;
                        return;
                    }
                    tbFind.Text = filter = Base36.DecodeAlcCode(filter);
                    tbFind.SelectAll();
                }
                FillTableListAp(filter);
                return;
            }
            if (string.IsNullOrEmpty(filter))
                FillTableListAp(null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // btnOk carries DialogResult.OK from the designer, so resetting to None keeps the
            // dialog open when no row is selected.
            if (tableFindAp.SelectedRows.Count == 0)
            {
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void tableFindAp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnOk_Click(sender, null);
        }

        /// <summary>
        /// Applies the same more-than-one-character rule as btnFind without scan decoding. Here a
        /// single character reloads unfiltered, whereas btnFind leaves the grid as it is.
        /// </summary>
        private void cbOnlyBeer_CheckedChanged(object sender, EventArgs e)
        {
            string filter = tbFind.Text.Trim();
            if (filter.Length > 1)
                FillTableListAp(filter);
            else
                FillTableListAp(null);
        }

        #region Component Designer generated code
        private IContainer components = null;
        private Panel panelFind;
        private TextBox tbFind;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Its column order (set in InitializeComponent) is the positional order that both queries'
        /// select lists follow.
        /// </summary>
        private GfDataGridView tableFindAp;
        private CheckBox cbNoClose;
        private DataGridViewTextBoxColumn colListApId;
        private DataGridViewTextBoxColumn colListApAlcCode;
        private DataGridViewTextBoxColumn colListApFullName;
        private DataGridViewTextBoxColumn colListApShortName;
        private DataGridViewTextBoxColumn colListApCapacity;
        private DataGridViewTextBoxColumn colListApAlcVolume;
        private DataGridViewTextBoxColumn colListApProductVCode;
        private DataGridViewTextBoxColumn colListApType;
        private DataGridViewTextBoxColumn colListApProducer;
        private DataGridViewTextBoxColumn colListApProducerId;
        private DataGridViewTextBoxColumn colListApQuantity;
        private DataGridViewTextBoxColumn colListApFormA;
        private DataGridViewTextBoxColumn colListApFormB;
        private DataGridViewTextBoxColumn colListApBottlingDate;
        private DataGridViewTextBoxColumn colListApRealBottlingDate;
        private DataGridViewTextBoxColumn colListApSupplier;
        private DataGridViewTextBoxColumn colListApArticle;
        private DataGridViewTextBoxColumn colListApTTNDate;
        /// <summary>
        /// In goods mode it receives the rest minus quantities on pending waybills.
        /// </summary>
        private DataGridViewTextBoxColumn colCleanGood;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;
        private Button btnFind;
        private Panel panel2;
        private CheckBox cbOnlyBeer;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tableFindAp is added to Controls first with Dock Fill, so it takes the space left after
        /// the bottom panels and the top search panel are docked.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.panelFind = new System.Windows.Forms.Panel();
            this.cbOnlyBeer = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbFind = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbNoClose = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableFindAp = new EGAIS.Utils.GfDataGridView();
            this.colListApId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApAlcCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApFullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApAlcVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApProductVCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApProducer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApProducerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApFormA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApFormB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApBottlingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApRealBottlingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApSupplier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApArticle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colListApTTNDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCleanGood = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelFind.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableFindAp)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFind
            // 
            this.panelFind.Controls.Add(this.cbOnlyBeer);
            this.panelFind.Controls.Add(this.panel2);
            this.panelFind.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFind.Location = new System.Drawing.Point(0, 0);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(742, 47);
            this.panelFind.TabIndex = 1;
            // 
            // cbOnlyBeer
            // 
            this.cbOnlyBeer.AutoSize = true;
            this.cbOnlyBeer.Location = new System.Drawing.Point(3, 26);
            this.cbOnlyBeer.Name = "cbOnlyBeer";
            this.cbOnlyBeer.Size = new System.Drawing.Size(270, 17);
            this.cbOnlyBeer.TabIndex = 3;
            this.cbOnlyBeer.Text = "Отображать только слабоалкогольные напитки";
            this.cbOnlyBeer.UseVisualStyleBackColor = true;
            this.cbOnlyBeer.CheckedChanged += new System.EventHandler(this.cbOnlyBeer_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tbFind);
            this.panel2.Controls.Add(this.btnFind);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(742, 21);
            this.panel2.TabIndex = 2;
            // 
            // tbFind
            // 
            this.tbFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFind.Location = new System.Drawing.Point(0, 0);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(667, 20);
            this.tbFind.TabIndex = 0;
            this.tbFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFind_KeyDown);
            // 
            // btnFind
            // 
            this.btnFind.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFind.Location = new System.Drawing.Point(667, 0);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 21);
            this.btnFind.TabIndex = 1;
            this.btnFind.Text = "Поиск";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.cbNoClose);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 261);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(742, 27);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // cbNoClose
            // 
            this.cbNoClose.AutoSize = true;
            this.cbNoClose.Location = new System.Drawing.Point(3, 3);
            this.cbNoClose.Name = "cbNoClose";
            this.cbNoClose.Size = new System.Drawing.Size(221, 17);
            this.cbNoClose.TabIndex = 0;
            this.cbNoClose.Text = "Не закрывать окно после добавления";
            this.cbNoClose.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 288);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(742, 30);
            this.tableLayoutPanel1.TabIndex = 26;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Location = new System.Drawing.Point(293, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(374, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tableFindAp
            // 
            this.tableFindAp.AllowUserToAddRows = false;
            this.tableFindAp.AllowUserToDeleteRows = false;
            this.tableFindAp.AllowUserToOrderColumns = true;
            this.tableFindAp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableFindAp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colListApId,
            this.colListApAlcCode,
            this.colListApFullName,
            this.colListApShortName,
            this.colListApCapacity,
            this.colListApAlcVolume,
            this.colListApProductVCode,
            this.colListApType,
            this.colListApProducer,
            this.colListApProducerId,
            this.colListApQuantity,
            this.colListApFormA,
            this.colListApFormB,
            this.colListApBottlingDate,
            this.colListApRealBottlingDate,
            this.colListApSupplier,
            this.colListApArticle,
            this.colListApTTNDate,
            this.colCleanGood});
            this.tableFindAp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableFindAp.Location = new System.Drawing.Point(0, 47);
            this.tableFindAp.Name = "tableFindAp";
            this.tableFindAp.ReadOnly = true;
            this.tableFindAp.RowHeadersWidth = 25;
            this.tableFindAp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableFindAp.Size = new System.Drawing.Size(742, 214);
            this.tableFindAp.TabIndex = 3;
            this.tableFindAp.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableListAp_CellDoubleClick);
            this.tableFindAp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tableFindAp_KeyDown);
            // 
            // colListApId
            // 
            this.colListApId.HeaderText = "Ид";
            this.colListApId.Name = "colListApId";
            this.colListApId.ReadOnly = true;
            this.colListApId.Visible = false;
            // 
            // colListApAlcCode
            // 
            this.colListApAlcCode.HeaderText = "Код";
            this.colListApAlcCode.Name = "colListApAlcCode";
            this.colListApAlcCode.ReadOnly = true;
            // 
            // colListApFullName
            // 
            this.colListApFullName.HeaderText = "Наименование";
            this.colListApFullName.Name = "colListApFullName";
            this.colListApFullName.ReadOnly = true;
            // 
            // colListApShortName
            // 
            this.colListApShortName.HeaderText = "Краткое название";
            this.colListApShortName.Name = "colListApShortName";
            this.colListApShortName.ReadOnly = true;
            this.colListApShortName.Visible = false;
            // 
            // colListApCapacity
            // 
            this.colListApCapacity.HeaderText = "Ёмкость";
            this.colListApCapacity.Name = "colListApCapacity";
            this.colListApCapacity.ReadOnly = true;
            // 
            // colListApAlcVolume
            // 
            this.colListApAlcVolume.HeaderText = "Спирт";
            this.colListApAlcVolume.Name = "colListApAlcVolume";
            this.colListApAlcVolume.ReadOnly = true;
            // 
            // colListApProductVCode
            // 
            this.colListApProductVCode.HeaderText = "КАП";
            this.colListApProductVCode.Name = "colListApProductVCode";
            this.colListApProductVCode.ReadOnly = true;
            // 
            // colListApType
            // 
            this.colListApType.HeaderText = "Тип";
            this.colListApType.Name = "colListApType";
            this.colListApType.ReadOnly = true;
            this.colListApType.Visible = false;
            // 
            // colListApProducer
            // 
            this.colListApProducer.HeaderText = "Производитель/Импортёр";
            this.colListApProducer.Name = "colListApProducer";
            this.colListApProducer.ReadOnly = true;
            // 
            // colListApProducerId
            // 
            this.colListApProducerId.HeaderText = "colListApProducerId";
            this.colListApProducerId.Name = "colListApProducerId";
            this.colListApProducerId.ReadOnly = true;
            this.colListApProducerId.Visible = false;
            // 
            // colListApQuantity
            // 
            this.colListApQuantity.HeaderText = "Кол-во";
            this.colListApQuantity.Name = "colListApQuantity";
            this.colListApQuantity.ReadOnly = true;
            this.colListApQuantity.Visible = false;
            // 
            // colListApFormA
            // 
            this.colListApFormA.HeaderText = "Форма А";
            this.colListApFormA.Name = "colListApFormA";
            this.colListApFormA.ReadOnly = true;
            this.colListApFormA.Visible = false;
            // 
            // colListApFormB
            // 
            this.colListApFormB.HeaderText = "Форма Б";
            this.colListApFormB.Name = "colListApFormB";
            this.colListApFormB.ReadOnly = true;
            this.colListApFormB.Visible = false;
            // 
            // colListApBottlingDate
            // 
            dataGridViewCellStyle1.Format = "dd.MM.yyyy";
            this.colListApBottlingDate.DefaultCellStyle = dataGridViewCellStyle1;
            this.colListApBottlingDate.HeaderText = "Дата розлива";
            this.colListApBottlingDate.Name = "colListApBottlingDate";
            this.colListApBottlingDate.ReadOnly = true;
            // 
            // colListApRealBottlingDate
            // 
            dataGridViewCellStyle2.Format = "dd.MM.yyyy";
            this.colListApRealBottlingDate.DefaultCellStyle = dataGridViewCellStyle2;
            this.colListApRealBottlingDate.HeaderText = "Реальная дата розлива";
            this.colListApRealBottlingDate.Name = "colListApRealBottlingDate";
            this.colListApRealBottlingDate.ReadOnly = true;
            // 
            // colListApSupplier
            // 
            this.colListApSupplier.HeaderText = "Поставщик";
            this.colListApSupplier.Name = "colListApSupplier";
            this.colListApSupplier.ReadOnly = true;
            // 
            // colListApArticle
            // 
            this.colListApArticle.HeaderText = "Артикул";
            this.colListApArticle.Name = "colListApArticle";
            this.colListApArticle.ReadOnly = true;
            // 
            // colListApTTNDate
            // 
            dataGridViewCellStyle3.Format = "dd.MM.yyyy";
            this.colListApTTNDate.DefaultCellStyle = dataGridViewCellStyle3;
            this.colListApTTNDate.HeaderText = "Дата ТТН";
            this.colListApTTNDate.Name = "colListApTTNDate";
            this.colListApTTNDate.ReadOnly = true;
            // 
            // colCleanGood
            // 
            this.colCleanGood.HeaderText = "Чистый остаток";
            this.colCleanGood.Name = "colCleanGood";
            this.colCleanGood.ReadOnly = true;
            // 
            // DFindAp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(742, 318);
            this.Controls.Add(this.tableFindAp);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelFind);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFindAp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Номенклатура";
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableFindAp)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
    }
}
