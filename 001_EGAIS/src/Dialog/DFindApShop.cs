/*
 * Shows alcohol products with their register 2 rests for the current UTM and lets the user pick
 * one or several rows. The constructor flags choose between two SQL shapes, and the search box
 * adds a filter on code and names. Callers read the selection through GetSelectedRows and then the
 * per-row getters, using fixed column positions.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using EGAIS.Utils;
using talveRia.MoreClass;
using talveRia.Utils;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Picks alcohol products with their register 2 (shop floor) rest. onlyRests: only items with a positive
    /// rest, else the whole directory with rests; onlyBeer: only low-alcohol products (write-off on
    /// sale). Columns: 0 alcohol code, 1 name, 2 register 2 rest, 3 capacity, 4 ProductVCode, 5 producer
    /// </summary>
    public class DFindApShop : JDialog
    {
        private readonly bool onlyRests;
        private readonly bool onlyBeer;
        private GfDataGridView tableFindAp;
        private TextBox tbFind;
        private CheckBox cbNoClose;

        public DFindApShop(bool onlyRests, bool onlyBeer)
        {
            // The flags are set before InitializeComponent, because it reads onlyRests for the
            // window title, and before FillTable, which builds its query from both flags.
            this.onlyRests = onlyRests;
            this.onlyBeer = onlyBeer;
            InitializeComponent();
            // A null filter loads the list without any search condition.
            FillTable(null);
        }

        public bool GetNoClose()
        {
            return cbNoClose.Checked;
        }

        public int[] GetSelectedRows()
        {
            var rows = new int[tableFindAp.SelectedRows.Count];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = tableFindAp.SelectedRows[i].Index;
            // SelectedRows comes in selection order, so the indices are sorted to give the caller
            // ascending row order.
            Array.Sort(rows);
            return rows;
        }

        public IdName<string> GetAlcCode(int row)
        {
            // A row past the end gives null. Appending string.Empty below turns null cells into
            // "".
            if (tableFindAp.RowCount <= row) return null;
            return new IdName<string>(tableFindAp.Rows[row].Cells[0].Value + string.Empty, tableFindAp.Rows[row].Cells[1].Value + string.Empty);
        }

        /// <summary> Register 2 rest (0 if there is none) </summary>
        public decimal GetQuantity(int row)
        {
            decimal q;
            // The rest is parsed with the current culture. Missing or non-numeric text gives 0.
            if (tableFindAp.RowCount > row && decimal.TryParse(tableFindAp.Rows[row].Cells[2].Value + string.Empty, out q)) return q;
            return 0;
        }

        public object GetValue(int row, int col)
        {
            if (tableFindAp.RowCount <= row || tableFindAp.ColumnCount <= col) return null;
            return tableFindAp.Rows[row].Cells[col].Value;
        }

        private void FillTable(string filter)
        {
            // In rests mode the query starts from RestsShopTmp, so only codes with a rest appear.
            // Otherwise it starts from Ap, and UtmId sits in the join condition, so products
            // without a rest stay in the list with coalesce giving 0.
            string sql = onlyRests
                ? "select r.AlcCode, a.FullName, r.Quantity, a.Capacity, a.ProductVCode, coalesce(c.ShortName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)) " +
                  "from RestsShopTmp r left join Ap a on a.AlcCode=r.AlcCode"
                : "select a.AlcCode, a.FullName, coalesce(r.Quantity, 0), a.Capacity, a.ProductVCode, coalesce(c.ShortName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)) " +
                  "from Ap a left join RestsShopTmp r on r.AlcCode=a.AlcCode and r.UtmId=" + libMain.Requisites.UtmId;
            // The importer id takes precedence over the producer id, and when no client name is
            // found the id itself is shown as the producer.
            sql += " left join Clients c on c.ClientRegId=coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)";
            // "where 1=1" lets the optional clauses below always start with " and".
            sql += onlyRests ? " where r.UtmId=" + libMain.Requisites.UtmId + " and r.Quantity>0" : " where 1=1";
            if (onlyBeer) sql += " and a.ProductVCode in (" + ProductVCodeBeer.CodesIn + ")";
            SqlParameter[] parameters = null;
            if (!string.IsNullOrEmpty(filter))
            {
                // In rests mode the code comes from r because the a columns are null for codes
                // missing from Ap.
                sql += " and (" + (onlyRests ? "r" : "a") + ".AlcCode like @filter or a.FullName like @filter or a.ShortName like @filter)";
                parameters = new[] { new SqlParameter("@filter", "%" + filter + "%") };
            }
            sql += " order by a.FullName";
            libMain.Database.DbFunc.GetTable(tableFindAp, sql, parameters);
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            string filter = tbFind.Text.Trim();
            // a scanned old-style mark is replaced by its alcohol code
            if (filter.Length == 68 && filter.IndexOf(' ') == -1)
            {
                filter = Base36.DecodeAlcCode(filter);
                tbFind.Text = filter;
                // The decoded code is left selected, so the next scan replaces it.
                tbFind.SelectAll();
            }
            FillTable(filter);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The button's own DialogResult is OK. Setting None here keeps the form open when no
            // row is selected.
            DialogResult = tableFindAp.SelectedRows.Count == 0 ? DialogResult.None : DialogResult.OK;
        }

        private void InitializeComponent()
        {
            tbFind = new TextBox { Dock = DockStyle.Fill };
            tbFind.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) btnFind_Click(s, null); };
            var btnFind = new Button { Text = "Найти", Dock = DockStyle.Right, Width = 75 };
            btnFind.Click += btnFind_Click;
            var panelFind = new Panel { Dock = DockStyle.Top, Height = 24 };
            panelFind.Controls.Add(tbFind);
            panelFind.Controls.Add(btnFind);

            tableFindAp = new GfDataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                MultiSelect = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            tableFindAp.Columns.Add("colAlcCode", "Алкокод");
            tableFindAp.Columns.Add("colName", "Наименование");
            tableFindAp.Columns.Add("colQuantity", "Остаток регистр 2");
            tableFindAp.Columns.Add("colCapacity", "Ёмкость");
            tableFindAp.Columns.Add("colProductVCode", "КАП");
            tableFindAp.Columns.Add("colProducer", "Производитель/импортёр");
            tableFindAp.Columns[1].FillWeight = 300;
            tableFindAp.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DialogResult = DialogResult.OK; };
            tableFindAp.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { e.Handled = true; btnOk_Click(s, null); } };

            cbNoClose = new CheckBox { Text = "Не закрывать окно", AutoSize = true, Dock = DockStyle.Left };
            var btnOk = new Button { Text = "Выбрать", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Width = 90 };
            btnOk.Click += btnOk_Click;
            var btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 90 };
            var panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            panelButtons.Controls.Add(cbNoClose);
            panelButtons.Controls.Add(btnOk);
            panelButtons.Controls.Add(btnCancel);

            Controls.Add(tableFindAp);
            Controls.Add(panelFind);
            Controls.Add(panelButtons);
            CancelButton = btnCancel;
            Name = "DFindApShop";
            Text = onlyRests ? "Выбор алкопродукции из остатков регистра 2" : "Выбор алкопродукции";
            ClientSize = new Size(800, 450);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
