/*
 * Shows the replies to the movement-history request for the current UTM in an upper grid and the
 * operations of the selected reply in a lower grid. FillTable builds a filtered query and reloads
 * the upper grid with notRefreshSpec raised, then calls the selection handler once so the lower
 * grid follows the new current row. Filters come from Find or from Enter in the search box, and
 * UpdatePanel and the refresh button clear them. Deleting and double-clicking act on upper-grid
 * rows through the hidden Id cell and the alcohol code cell.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using EGAIS.Properties;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using talveRia;
using talveRia.Enums;
using talveRia.Panel;
using talveRia.Utils;

namespace EGAIS.Panels
{
    /// <summary>
    /// Movement history of alcohol products between registers 1 and 2: EGAIS replies to «Запрос истории движения между
    /// регистрами» (HistoryShop) above and the operations of the selected reply (HistoryShopSpec) below
    /// </summary>
    public class PanelHistoryShop : MainPanelClass
    {
        /// <summary>
        /// Active search conditions. Find stores the caller's dictionary itself, so the Clear calls
        /// in UpdatePanel and tbFilter_KeyDown empty that same dictionary.
        /// </summary>
        private Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();
        /// <summary>
        /// Raised while the upper grid is reloaded, so the selection changes fired by the reload do
        /// not each requery the operations.
        /// </summary>
        private bool notRefreshSpec;

        private TextBox tbFilter;
        private GfDataGridView tableHistoryShop;
        private GfDataGridView tableHistoryShopSpec;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colAlcCode;
        private DataGridViewButtonColumn colFName;

        public PanelHistoryShop()
        {
            InitializeComponent();
        }

        public override string GetTip()
        {
            return "История движения между регистрами";
        }

        public override bool Closing()
        {
            return true;
        }

        public override void Init()
        {
            FillTable();
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
            if (!noCloseDoc) filter.Clear();
            FillTable();
        }

        public override void Find(Dictionary<EnumFilter, string> f)
        {
            filter = f;
            FillTable();
        }

        private void FillTable()
        {
            string sql = "select h.Id, h.AlcCode, a.FullName, h.yearReport, h.monthReport, h.ReplyDate, h.TransportId, h.fname " +
                         "from HistoryShop h left join Ap a on a.AlcCode=h.AlcCode where h.utmid=" + Requisites.UtmId;
            var parameters = new List<SqlParameter>();
            // Each known key appends one condition and other keys are skipped. For example, the
            // text водка becomes @find = %водка%, which matches a substring of the code or of the
            // product name.
            foreach (var pair in filter)
            {
                switch (pair.Key)
                {
                    case EnumFilter.ByNameAlcCode:
                        sql += " and (h.AlcCode like @find or a.FullName like @find)";
                        parameters.Add(new SqlParameter("@find", "%" + pair.Value + "%"));
                        break;
                    case EnumFilter.ByAlcCode:
                        sql += " and h.AlcCode=@alcCode";
                        // A null value is sent as an empty string.
                        parameters.Add(new SqlParameter("@alcCode", pair.Value ?? string.Empty));
                        break;
                }
            }
            // Newest report period first, and within a period the highest Id first.
            sql += " order by h.yearReport desc, h.monthReport desc, h.Id desc";
            notRefreshSpec = true;
            DbFunc.GetTable(tableHistoryShop, sql, parameters.ToArray());
            notRefreshSpec = false;
            // Called directly because the reload ran with selection handling off. It fills or
            // clears the operations for whatever row is now current.
            tableHistoryShop_SelectionChanged(null, null);
        }

        private void tableHistoryShop_SelectionChanged(object sender, EventArgs e)
        {
            if (notRefreshSpec) return;
            // When there is no current row, for example after a search with no matches, the
            // operations grid is left empty.
            if (tableHistoryShop.CurrentRow == null)
            {
                tableHistoryShopSpec.Rows.Clear();
                return;
            }
            DbFunc.GetTable(tableHistoryShopSpec, "select OperDate, DocType, DocId, Form2, Quantity from HistoryShopSpec where BaseId=@id order by OperDate",
                new[] { new SqlParameter("@id", tableHistoryShop.CurrentRow.Cells[colId.Index].Value) });
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            UpdatePanel();
        }

        private void tbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            string text = tbFilter.Text.Trim();
            // a scanned old-style mark is replaced by its alcohol code
            if (text.Length == 68 && text.IndexOf(' ') == -1)
            {
                text = Base36.DecodeAlcCode(text);
                // The box then shows the decoded code, which is the text the search uses.
                tbFilter.Text = text;
            }
            filter.Clear();
            // An empty search box leaves no filter, so all replies of the UTM are listed.
            if (text.Length > 0) filter.Add(EnumFilter.ByNameAlcCode, text);
            FillTable();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is selected or the user declines.
            if (tableHistoryShop.SelectedRows.Count == 0 || Messages.Question(this, Resources.QuestionDelDoc) == DialogResult.No) return;
            foreach (DataGridViewRow row in tableHistoryShop.SelectedRows)
            {
                // A result of -2 is taken as a failed delete: the error is shown and the remaining
                // selected rows are left alone. The grid is reloaded either way.
                if (DbFunc.ExecuteNonQuery("delete from HistoryShop where Id=@id", new SqlParameter("@id", row.Cells[colId.Index].Value)) == -2)
                {
                    Messages.Error(this, Resources.ErrorDelDoc);
                    break;
                }
            }
            FillTable();
        }

        private void tableHistoryShop_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == colFName.Index)
                UtilsMore.OpenFile(tableHistoryShop.Rows[e.RowIndex].Cells[colFName.Index].Value + string.Empty);
        }

        private void tableHistoryShop_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the first three columns react: the hidden Id, the alcohol code and the name.
            // colAlcCode has index 1, so the limit is 2. The product tab that opens is filtered by
            // the row's alcohol code, and a null cell becomes an empty string.
            if (e.RowIndex < 0 || e.ColumnIndex > colAlcCode.Index + 1) return;
            MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByAlcCode, tableHistoryShop.Rows[e.RowIndex].Cells[colAlcCode.Index].Value + string.Empty } },
                EnumTabType.Ap);
        }

        /// <summary>
        /// Shared setup for both grids: read-only, whole-row selection, and columns that fill the
        /// width.
        /// </summary>
        private static GfDataGridView NewGrid()
        {
            return new GfDataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
        }

        /// <summary>
        /// Builds the controls in code. The split is added to Controls before panelTop, so the
        /// top-docked panel is laid out first and the split fills the remaining space. The upper
        /// grid's columns follow the order of the fields selected in FillTable.
        /// </summary>
        private void InitializeComponent()
        {
            var btnRefresh = new Button { Text = "Перечитать", AutoSize = true };
            btnRefresh.Click += btnRefresh_Click;
            var btnDel = new Button { Text = "Удалить", AutoSize = true };
            btnDel.Click += btnDel_Click;
            tbFilter = new TextBox { Width = 300 };
            tbFilter.KeyDown += tbFilter_KeyDown;
            var panelTop = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            panelTop.Controls.AddRange(new Control[] { btnRefresh, btnDel, new Label { Text = "Поиск (алкокод, наименование):", AutoSize = true, Padding = new Padding(10, 6, 0, 0) }, tbFilter });

            tableHistoryShop = NewGrid();
            colId = new DataGridViewTextBoxColumn { Name = "colId", HeaderText = "Ид", Visible = false };
            colAlcCode = new DataGridViewTextBoxColumn { Name = "colAlcCode", HeaderText = "Алкокод" };
            colFName = new DataGridViewButtonColumn { Name = "colFName", HeaderText = "Файл" };
            tableHistoryShop.Columns.AddRange(colId, colAlcCode,
                new DataGridViewTextBoxColumn { Name = "colName", HeaderText = "Наименование", FillWeight = 300 },
                new DataGridViewTextBoxColumn { Name = "colYear", HeaderText = "Год" },
                new DataGridViewTextBoxColumn { Name = "colMonth", HeaderText = "Месяц" },
                new DataGridViewTextBoxColumn { Name = "colReplyDate", HeaderText = "Дата ответа" },
                new DataGridViewTextBoxColumn { Name = "colTransportId", HeaderText = "TransportId" },
                colFName);
            tableHistoryShop.SelectionChanged += tableHistoryShop_SelectionChanged;
            tableHistoryShop.CellContentClick += tableHistoryShop_CellContentClick;
            tableHistoryShop.CellDoubleClick += tableHistoryShop_CellDoubleClick;

            tableHistoryShopSpec = NewGrid();
            tableHistoryShopSpec.Columns.AddRange(
                new DataGridViewTextBoxColumn { Name = "colSpecOperDate", HeaderText = "Дата операции" },
                new DataGridViewTextBoxColumn { Name = "colSpecDocType", HeaderText = "Тип документа" },
                new DataGridViewTextBoxColumn { Name = "colSpecDocId", HeaderText = "Документ" },
                new DataGridViewTextBoxColumn { Name = "colSpecForm2", HeaderText = "Справка 2" },
                new DataGridViewTextBoxColumn { Name = "colSpecQuantity", HeaderText = "Количество" });

            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(tableHistoryShop);
            split.Panel2.Controls.Add(tableHistoryShopSpec);

            SuspendLayout();
            Controls.Add(split);
            Controls.Add(panelTop);
            Name = "PanelHistoryShop";
            Size = new Size(900, 500);
            ResumeLayout(false);
        }
    }
}
