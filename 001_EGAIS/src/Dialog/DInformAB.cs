/*
 * Edits the forms of one document line in two modes chosen by radio buttons: a pair of existing
 * form numbers, or the data of a new form A. Each public constructor fills one group and checks
 * its radio button, and rb_CheckedChanged then shows only that group, since both groups occupy the
 * same place. After OK the caller asks GetInformABType which mode is chosen and reads
 * GetInformABKey or GetInformABReg accordingly. In read-only mode every input is disabled and OK
 * closes without validation.
 */
using System;
using System.Windows.Forms;
using EGAIS.Utils;
using talveRia.Utils;
using talveRia.xsdV2;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Forms of a line of the act of putting on balance: existing forms A and B (InformABKeyType) or data
    /// of a new form A (InformABRegType).
    /// </summary>
    public class DInformAB : JDialog
    {
        private RadioButton rbKey;
        private RadioButton rbReg;
        private GroupBox groupKey;
        private Label label1;
        private TextBox tbFormA;
        private Label label2;
        private TextBox tbFormB;
        private GroupBox groupReg;
        private Label label3;
        private TextBox tbQuantity;
        private Label label4;
        private DateTimePicker dateBottling;
        private Label label5;
        private TextBox tbTTNNumber;
        private Label label6;
        private DateTimePicker dateTTN;
        private Label label7;
        private TextBox tbEgaisNumber;
        private Label label8;
        private DateTimePicker dateEgais;
        private FlowLayoutPanel panelButtons;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Shared setup for both public constructors; read-only disables the mode switch and both
        /// groups, so values can be viewed but not changed.
        /// </summary>
        private DInformAB(bool readOnly)
        {
            InitializeComponent();
            rbKey.Enabled = rbReg.Enabled = groupKey.Enabled = groupReg.Enabled = !readOnly;
        }

        /// <summary>
        /// Line with forms from EGAIS
        /// </summary>
        public DInformAB(InformABKeyType key, bool readOnly) : this(readOnly)
        {
            tbFormA.Text = key.FormA;
            tbFormB.Text = key.LastFormB;
            // Checking this button raises rb_CheckedChanged, which hides the new form A group.
            rbKey.Checked = true;
        }

        /// <summary>
        /// Line with the entered form A data
        /// </summary>
        public DInformAB(InformABRegType reg, bool readOnly, string alcCode) : this(readOnly)
        {
            // The alcohol code is appended to the window title.
            Text += " " + alcCode;
            tbQuantity.Text = reg.InformA.Quantity.ToString();
            // A date not after the picker's MinDate, such as an unset DateTime.MinValue, is
            // replaced by today, because DateTimePicker rejects values below MinDate.
            dateBottling.Value = reg.InformA.BottlingDate > dateBottling.MinDate ? reg.InformA.BottlingDate : DateTime.Now;
            tbTTNNumber.Text = reg.InformA.TTNNumber;
            dateTTN.Value = reg.InformA.TTNDate > dateTTN.MinDate ? reg.InformA.TTNDate : DateTime.Now;
            tbEgaisNumber.Text = reg.InformA.EGAISFixNumber;
            // The fixation date is optional: the picker's checkbox is ticked only when a real date
            // is stored, and the value is set only then.
            dateEgais.Checked = reg.InformA.EGAISFixDate > dateEgais.MinDate;
            if (dateEgais.Checked) dateEgais.Value = reg.InformA.EGAISFixDate;
            rbReg.Checked = true;
        }

        /// <summary>
        /// true - forms from EGAIS, false - data of a new form A
        /// </summary>
        public bool GetInformABType()
        {
            return rbKey.Checked;
        }

        public InformABKeyType GetInformABKey()
        {
            return new InformABKeyType { FormA = tbFormA.Text.Trim(), LastFormB = tbFormB.Text.Trim() };
        }

        /// <summary>
        /// Form A data; no EGAIS fixation number - null, no fixation date - DateTime.MinValue
        /// </summary>
        public InformABRegType GetInformABReg()
        {
            // A failed parse leaves quantity at 0; in editable mode btnOk_Click has already
            // rejected that, but in read-only mode it is returned as is.
            decimal.TryParse(tbQuantity.Text.Trim(), out decimal quantity);
            return new InformABRegType
            {
                InformA = new InformARegType
                {
                    Quantity = quantity,
                    BottlingDate = dateBottling.Value.Date,
                    TTNNumber = tbTTNNumber.Text.Trim(),
                    TTNDate = dateTTN.Value.Date,
                    EGAISFixNumber = string.IsNullOrEmpty(tbEgaisNumber.Text.Trim()) ? null : tbEgaisNumber.Text.Trim(),
                    EGAISFixDate = dateEgais.Checked ? dateEgais.Value.Date : DateTime.MinValue,
                    EGAISFixDateSpecified = dateEgais.Checked
                }
            };
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // The two groups share one location, so only the group of the checked mode is visible.
            groupKey.Visible = rbKey.Checked;
            groupReg.Visible = rbReg.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A disabled group means read-only mode; the button's OK result then closes the dialog
            // without checks.
            if (!groupKey.Enabled)
            {
                return;
            }
            if (rbKey.Checked && string.IsNullOrEmpty(tbFormA.Text.Trim()))
            {
                Messages.Warning(this, "Заполните справку А");
                // Setting None overrides the button's OK result and keeps the dialog open.
                DialogResult = DialogResult.None;
            }
            else if (rbReg.Checked && (!decimal.TryParse(tbQuantity.Text.Trim(), out decimal q) || q <= 0 || string.IsNullOrEmpty(tbTTNNumber.Text.Trim())))
            {
                // Reached when the quantity does not parse or is not above zero, for example "0"
                // or "abc", or when the TTN number is blank.
                Messages.Warning(this, "Заполните количество и номер ТТН");
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Both groups are built with the same size and location; dateEgais gets a checkbox,
        /// unticked until the new form A constructor finds a stored date.
        /// </summary>
        private void InitializeComponent()
        {
            rbKey = new RadioButton();
            rbReg = new RadioButton();
            groupKey = new GroupBox();
            label1 = new Label();
            tbFormA = new TextBox();
            label2 = new Label();
            tbFormB = new TextBox();
            groupReg = new GroupBox();
            label3 = new Label();
            tbQuantity = new TextBox();
            label4 = new Label();
            dateBottling = new DateTimePicker();
            label5 = new Label();
            tbTTNNumber = new TextBox();
            label6 = new Label();
            dateTTN = new DateTimePicker();
            label7 = new Label();
            tbEgaisNumber = new TextBox();
            label8 = new Label();
            dateEgais = new DateTimePicker();
            panelButtons = new FlowLayoutPanel();
            btnOk = new Button();
            btnCancel = new Button();
            groupKey.SuspendLayout();
            groupReg.SuspendLayout();
            panelButtons.SuspendLayout();
            SuspendLayout();
            rbKey.AutoSize = true;
            rbKey.Location = new System.Drawing.Point(12, 10);
            rbKey.Text = "Справки А и Б из ЕГАИС";
            rbKey.CheckedChanged += rb_CheckedChanged;
            rbReg.AutoSize = true;
            rbReg.Location = new System.Drawing.Point(200, 10);
            rbReg.Text = "Новая справка А";
            rbReg.CheckedChanged += rb_CheckedChanged;
            groupKey.Text = "Справки";
            groupKey.Location = new System.Drawing.Point(12, 35);
            groupKey.Size = new System.Drawing.Size(400, 190);
            Place(groupKey, 0, label1, "Справка А:", tbFormA);
            Place(groupKey, 1, label2, "Справка Б:", tbFormB);
            groupReg.Text = "Данные справки А";
            groupReg.Location = new System.Drawing.Point(12, 35);
            groupReg.Size = new System.Drawing.Size(400, 190);
            Place(groupReg, 0, label3, "Количество:", tbQuantity);
            Place(groupReg, 1, label4, "Дата розлива:", dateBottling);
            Place(groupReg, 2, label5, "Номер ТТН:", tbTTNNumber);
            Place(groupReg, 3, label6, "Дата ТТН:", dateTTN);
            Place(groupReg, 4, label7, "Номер фиксации ЕГАИС:", tbEgaisNumber);
            Place(groupReg, 5, label8, "Дата фиксации ЕГАИС:", dateEgais);
            dateBottling.Format = dateTTN.Format = dateEgais.Format = DateTimePickerFormat.Short;
            dateEgais.ShowCheckBox = true;
            dateEgais.Checked = false;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new System.Drawing.Size(424, 32);
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnOk);
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Отмена";
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(424, 265);
            Controls.Add(rbKey);
            Controls.Add(rbReg);
            Controls.Add(groupKey);
            Controls.Add(groupReg);
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DInformAB";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Справки А и Б";
            groupKey.ResumeLayout(false);
            groupReg.ResumeLayout(false);
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Lays out one label and input pair in a group, rows 27 pixels apart: row 2 puts the label
        /// at y=79 and the input at y=76, with labels at x=10 and 225-pixel-wide inputs at x=160.
        /// </summary>
        private static void Place(GroupBox box, int row, Label label, string text, Control input)
        {
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(10, 25 + row * 27);
            label.Text = text;
            input.Location = new System.Drawing.Point(160, 22 + row * 27);
            input.Size = new System.Drawing.Size(225, 20);
            box.Controls.Add(label);
            box.Controls.Add(input);
        }
    }
}
