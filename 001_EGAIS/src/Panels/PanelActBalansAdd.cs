/*
 * Dialog form that creates one reconciliation act. The user enters an act number, a date, a
 * contractor id and a grid of alcohol code, quantity and price lines. OK checks the input, writes
 * one ActBalans row, then writes one ActBalansPosition row per filled line, linked to the act
 * through its number. Cancel closes the form through its DialogResult.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using libMain.Database;
using talveRia.Utils;

namespace EGAIS.Panels
{
    /// <summary>
    /// New reconciliation act (ActBalans) with a contractor and product lines (ActBalansPosition, by act number).
    /// </summary>
    public class PanelActBalansAdd : Form
    {
        private Label label1;
        private TextBox tbNumber;
        private Label label2;
        private DateTimePicker dateTimeAct;
        private Label label3;
        private TextBox tbClientRegId;
        private DataGridView tablePositions;
        private FlowLayoutPanel panelButtons;
        private Button btnOk;
        private Button btnCancel;

        public PanelActBalansAdd()
        {
            InitializeComponent();
            // Defaults to today; only the date part is saved later, so the time of day is dropped.
            dateTimeAct.Value = DateTime.Now;
        }

        /// <summary>
        /// Saves the act and the lines with an alcohol code; quantity and price are numbers
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string number = tbNumber.Text.Trim();
            if (number.Length == 0)
            {
                Messages.Warning(this, "Заполните номер акта");
                return;
            }
            // Positions link to the act by number alone (DocId gets the number), so a repeated
            // number would merge two acts' lines.
            if (DbFunc.GetObject("select 1 from ActBalans where Number=@number", new[] { new SqlParameter("@number", number) }) != null)
            {
                Messages.Warning(this, "Акт с таким номером уже есть");
                return;
            }
            // Commits a cell still being edited, so the value just typed is checked and saved too.
            tablePositions.EndEdit();
            foreach (DataGridViewRow row in tablePositions.Rows)
            {
                if (row.IsNewRow) continue;
                // Quantity must parse, so an empty quantity cell fails; an empty price counts as
                // 0. Rows without an alcohol code are checked here too.
                if (!decimal.TryParse(row.Cells[1].Value + string.Empty, out _) || !decimal.TryParse((row.Cells[2].Value ?? "0") + string.Empty, out _))
                {
                    Messages.Warning(this, "Неверное количество или цена в строке " + (row.Index + 1));
                    return;
                }
            }
            // A result of -2 is treated as a failed insert.
            if (DbFunc.ExecuteNonQuery("insert into ActBalans(Number, ActDate, ClientRegId) values(@number, @date, @client)",
                new SqlParameter("@number", number), new SqlParameter("@date", dateTimeAct.Value.Date), new SqlParameter("@client", tbClientRegId.Text.Trim())) == -2)
            {
                Messages.Error(this, "Ошибка записи акта");
                return;
            }
            foreach (DataGridViewRow row in tablePositions.Rows)
            {
                // Lines with an empty alcohol code are skipped without a warning.
                if (row.IsNewRow || string.IsNullOrEmpty((row.Cells[0].Value + string.Empty).Trim())) continue;
                DbFunc.ExecuteNonQuery("insert into ActBalansPosition(DocId, AlcCode, RealQuantity, Price) values(@number, @alcCode, @quantity, @price)",
                    new SqlParameter("@number", number), new SqlParameter("@alcCode", (row.Cells[0].Value + string.Empty).Trim()),
                    new SqlParameter("@quantity", decimal.Parse(row.Cells[1].Value + string.Empty)), new SqlParameter("@price", decimal.Parse((row.Cells[2].Value ?? "0") + string.Empty)));
            }
            // Reached only after every check passed; each earlier return leaves the dialog open.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            label1 = new Label { AutoSize = true, Location = new System.Drawing.Point(12, 15), Text = "Номер акта:" };
            tbNumber = new TextBox { Location = new System.Drawing.Point(140, 12), Width = 150 };
            label2 = new Label { AutoSize = true, Location = new System.Drawing.Point(12, 42), Text = "Дата акта:" };
            dateTimeAct = new DateTimePicker { Location = new System.Drawing.Point(140, 39), Width = 110, Format = DateTimePickerFormat.Short };
            label3 = new Label { AutoSize = true, Location = new System.Drawing.Point(12, 69), Text = "Ид ФСРАР контрагента:" };
            tbClientRegId = new TextBox { Location = new System.Drawing.Point(140, 66), Width = 150 };
            tablePositions = new DataGridView { Location = new System.Drawing.Point(12, 95), Size = new System.Drawing.Size(460, 200), RowHeadersWidth = 25 };
            tablePositions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tablePositions.Columns.Add("colAlcCode", "Алкокод");
            tablePositions.Columns.Add("colQuantity", "Количество");
            tablePositions.Columns.Add("colPrice", "Цена");
            tablePositions.Columns[0].Width = 200;
            panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            btnOk = new Button { Text = "OK", Size = new System.Drawing.Size(75, 23) };
            btnOk.Click += btnOk_Click;
            btnCancel = new Button { Text = "Отмена", Size = new System.Drawing.Size(75, 23), DialogResult = DialogResult.Cancel };
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnOk);
            SuspendLayout();
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(484, 335);
            Controls.AddRange(new Control[] { label1, tbNumber, label2, dateTimeAct, label3, tbClientRegId, tablePositions, panelButtons });
            Name = "PanelActBalansAdd";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Новый акт сверки";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
