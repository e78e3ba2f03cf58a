/*
 * A modal dialog that collects the fields of a new act: type, date, note, reason, optional manual
 * number and a registration number needed in one case. The parameterless constructor builds the
 * form. The two other constructors chain to it and then lock the type for a sale act or replace
 * the type list for barcode fixing. Changing the act type refills the reason list, and changing
 * the reason shows or hides the registration number. The caller reads the results through the Get
 * methods after the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using xsdV2 = talveRia.xsdV2;

namespace talveRia.Dialog
{
    public class NewActShop : Form
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;
        private ComboBox cbActType;
        private Label label1;
        private DateTimePicker dateTimeAct;
        private Label label2;
        private TextBox tbNote;
        private Label label3;
        private Label label4;
        private ComboBox cbTypeWriteOff;
        private CheckBox cbAutoGenerate;
        private Label label5;
        private TextBox tbActNumber;
        private Label label6;
        private TextBox tbRegNumberActOff;

        /// <summary>
        /// With actForSale the type is forced to index 1 and the reason to index 8, and state
        /// decides whether the user may change them.
        /// </summary>
        public NewActShop(bool actForSale, bool state) : this()
        {
            if (actForSale)
            {
                cbActType.SelectedIndex = 1;
                cbActType.Enabled = state;
                // Setting index 1 above has already refilled the reasons from TypeWriteOff1, so
                // that enum needs at least nine values or this assignment throws
                // ArgumentOutOfRangeException.
                cbTypeWriteOff.SelectedIndex = 8;
                cbTypeWriteOff.Enabled = state;
            }
        }

        /// <summary>
        /// In barcode-fix mode the type list holds two other entries and the reason and
        /// registration controls are hidden, which also makes btnOk_Click skip all validation.
        /// </summary>
        public NewActShop(bool barcodeFix) : this()
        {
            if (barcodeFix)
            {
                cbActType.Items.Clear();
                cbActType.Items.AddRange(new object[]
                {
                    "Акт фиксации",
                    "Акт отмены фиксации"
                });
                cbActType.SelectedIndex = 0;
                cbTypeWriteOff.Visible = false;
                label4.Visible = false;
                label6.Visible = false;
                tbRegNumberActOff.Visible = false;
            }
        }

        /// <summary>
        /// Setting SelectedIndex to 0 raises cbActType_SelectedIndexChanged, so the reason combo
        /// starts filled from TypeChargeOn.
        /// </summary>
        public NewActShop()
        {
            this.InitializeComponent();
            this.cbActType.SelectedIndex = 0;
            this.dateTimeAct.Value = DateTime.Now;
        }

        /// <summary>
        /// Refilling clears the items, so no reason is selected afterwards and the user must pick
        /// one again.
        /// </summary>
        private void FillTypeWriteOff()
        {
            this.cbTypeWriteOff.Items.Clear();
            foreach (object value in Enum.GetValues(typeof (xsdV2.TypeWriteOff1)))
            {
                this.cbTypeWriteOff.Items.Add(value);
            }
        }

        private void FillTypeChargeOn()
        {
            this.cbTypeWriteOff.Items.Clear();
            foreach (object value in Enum.GetValues(typeof (xsdV2.TypeChargeOn)))
            {
                this.cbTypeWriteOff.Items.Add(value);
            }
        }

        /// <summary>
        /// The designer gives btnOk DialogResult.OK, so the form closes after this handler unless
        /// it resets DialogResult to None, which each failed check does.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!this.cbTypeWriteOff.Visible)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            // For act type 0 with the reason at index 2, the registration number may not be empty;
            // whitespace alone passes this check.
            if (this.cbActType.SelectedIndex == 0 && this.cbTypeWriteOff.SelectedIndex == 2 &&
                string.IsNullOrEmpty(this.tbRegNumberActOff.Text))
            {
                Utils.Messages.Warning(this,
                    "Регистрационный номер акта списания обязателен к заполнения для акта постановки на баланс по типу 'Пересортица'");
                this.DialogResult = DialogResult.None;
                return;
            }
            // Index -1 means no reason was picked, which happens after every refill of the list.
            if (this.cbTypeWriteOff.SelectedIndex == -1)
            {
                Utils.Messages.Warning(this, "Заполните причину списания/постановки");
                this.DialogResult = DialogResult.None;
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        public DateTime GetDate()
        {
            return this.dateTimeAct.Value;
        }

        /// <summary>
        /// A null result means automatic numbering is checked, and the caller must assign the
        /// number itself; otherwise the trimmed text is returned, which may be empty.
        /// </summary>
        public string GetNumber()
        {
            if (this.cbAutoGenerate.Checked)
            {
                return null;
            }
            return this.tbActNumber.Text.Trim();
        }

        public string GetRegNumberActOff()
        {
            return this.tbRegNumberActOff.Text;
        }

        public string GetNote()
        {
            return this.tbNote.Text.Trim();
        }

        public int GetActType()
        {
            return this.cbActType.SelectedIndex;
        }

        /// <summary>
        /// Returns the combo index, not an enum value; it is -1 when nothing is selected and reads
        /// from whichever list the current act type loaded.
        /// </summary>
        public int GetTypeWriteOff()
        {
            return this.cbTypeWriteOff.SelectedIndex;
        }

        /// <summary>
        /// Type 0 loads the TypeChargeOn values and type 1 the TypeWriteOff1 values; any other type
        /// also hides the registration number, since only type 0 uses it.
        /// </summary>
        private void cbActType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbActType.SelectedIndex == 0)
            {
                this.label4.Text = "Причина постановки:";
                this.FillTypeChargeOn();
                return;
            }
            this.tbRegNumberActOff.Visible = false;
            this.label6.Visible = false;
            this.label4.Text = "Причина списания:";
            this.FillTypeWriteOff();
        }

        private void cbAutoGenerate_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the manual number box usable only while automatic numbering is off, matching
            // what GetNumber returns.
            this.tbActNumber.Enabled = !this.cbAutoGenerate.Checked;
        }

        private void cbTypeWriteOff_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the registration number only for the same case that btnOk_Click requires it,
            // act type 0 with reason index 2.
            if (this.cbActType.SelectedIndex == 0 && this.cbTypeWriteOff.SelectedIndex == 2)
            {
                this.label6.Visible = true;
                this.tbRegNumberActOff.Visible = true;
                return;
            }
            this.label6.Visible = false;
            this.tbRegNumberActOff.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.cbActType = new ComboBox();
            this.label1 = new Label();
            this.dateTimeAct = new DateTimePicker();
            this.label2 = new Label();
            this.tbNote = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.cbTypeWriteOff = new ComboBox();
            this.cbAutoGenerate = new CheckBox();
            this.label5 = new Label();
            this.tbActNumber = new TextBox();
            this.label6 = new Label();
            this.tbRegNumberActOff = new TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            base.SuspendLayout();
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 170);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(410, 30);
            this.tableLayoutPanel1.TabIndex = 0;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Dock = DockStyle.Right;
            this.btnOk.Location = new System.Drawing.Point(127, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(208, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.cbActType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbActType.FormattingEnabled = true;
            this.cbActType.Items.AddRange(new object[]
            {
                "Акт постановки на баланс",
                "Акт о списании товара"
            });
            this.cbActType.Location = new System.Drawing.Point(122, 12);
            this.cbActType.Name = "cbActType";
            this.cbActType.Size = new System.Drawing.Size(276, 21);
            this.cbActType.TabIndex = 1;
            this.cbActType.SelectedIndexChanged += new EventHandler(this.cbActType_SelectedIndexChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Тип документа:";
            this.dateTimeAct.CustomFormat = "";
            this.dateTimeAct.Format = DateTimePickerFormat.Short;
            this.dateTimeAct.Location = new System.Drawing.Point(122, 39);
            this.dateTimeAct.Name = "dateTimeAct";
            this.dateTimeAct.Size = new System.Drawing.Size(110, 20);
            this.dateTimeAct.TabIndex = 18;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Дата документа:";
            this.tbNote.Location = new System.Drawing.Point(122, 65);
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(276, 20);
            this.tbNote.TabIndex = 20;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Примечание:";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Причина списания:";
            this.cbTypeWriteOff.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTypeWriteOff.FormattingEnabled = true;
            this.cbTypeWriteOff.Location = new System.Drawing.Point(140, 91);
            this.cbTypeWriteOff.Name = "cbTypeWriteOff";
            this.cbTypeWriteOff.Size = new System.Drawing.Size(258, 21);
            this.cbTypeWriteOff.TabIndex = 22;
            this.cbTypeWriteOff.SelectedIndexChanged += new EventHandler(this.cbTypeWriteOff_SelectedIndexChanged);
            this.cbAutoGenerate.AutoSize = true;
            this.cbAutoGenerate.Checked = true;
            this.cbAutoGenerate.CheckState = CheckState.Checked;
            this.cbAutoGenerate.Location = new System.Drawing.Point(254, 147);
            this.cbAutoGenerate.Name = "cbAutoGenerate";
            this.cbAutoGenerate.Size = new System.Drawing.Size(144, 17);
            this.cbAutoGenerate.TabIndex = 66;
            this.cbAutoGenerate.Text = "Автогенерация номера";
            this.cbAutoGenerate.UseVisualStyleBackColor = true;
            this.cbAutoGenerate.CheckedChanged += new EventHandler(this.cbAutoGenerate_CheckedChanged);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 147);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 65;
            this.label5.Text = "Номер акта:";
            this.tbActNumber.Enabled = false;
            this.tbActNumber.Location = new System.Drawing.Point(122, 144);
            this.tbActNumber.Name = "tbActNumber";
            this.tbActNumber.Size = new System.Drawing.Size(126, 20);
            this.tbActNumber.TabIndex = 64;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 121);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(122, 13);
            this.label6.TabIndex = 68;
            this.label6.Text = "Рег. № акта списания:";
            this.label6.Visible = false;
            this.tbRegNumberActOff.Location = new System.Drawing.Point(140, 118);
            this.tbRegNumberActOff.Name = "tbRegNumberActOff";
            this.tbRegNumberActOff.Size = new System.Drawing.Size(258, 20);
            this.tbRegNumberActOff.TabIndex = 67;
            this.tbRegNumberActOff.Visible = false;
            base.AcceptButton = this.btnOk;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new System.Drawing.Size(410, 200);
            base.ControlBox = false;
            base.Controls.Add(this.label6);
            base.Controls.Add(this.tbRegNumberActOff);
            base.Controls.Add(this.cbAutoGenerate);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.tbActNumber);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.cbTypeWriteOff);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.tbNote);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.dateTimeAct);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.cbActType);
            base.Controls.Add(this.tableLayoutPanel1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "NewActShop";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Новый акт";
            this.tableLayoutPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
