/*
 * Edits a cheque header in a fixed dialog. The constructors copy a CheckInfo into the controls,
 * and GetCheck builds a new CheckInfo back from them. A shift or number of 0 is passed on
 * unchanged as the "auto" value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EGAIS.Utils;
using talveRia.MoreClass;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Cheque header: cash desk, shift, number, date, sale/return, comment.
    /// Shift and number 0: the panel takes them from the database.
    /// </summary>
    public class DCheck : JDialog
    {
        private TextBox tbKassa;
        private NumericUpDown nudShift;
        private NumericUpDown nudNumber;
        private DateTimePicker dateTimeCheck;
        private ComboBox cbType;
        private TextBox tbComment;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// New cheque: sale (isSale) or return, today's date
        /// </summary>
        public DCheck(bool isSale)
            : this(new CheckInfo { IsSale = isSale })
        {
            Text = "Новый чек";
        }

        /// <summary>
        /// A null check is replaced by a default CheckInfo, so every field below gets a value.
        /// </summary>
        public DCheck(CheckInfo check)
        {
            InitializeComponent();
            if (check == null) check = new CheckInfo();
            tbKassa.Text = check.Kassa;
            // NumericUpDown rejects values outside Minimum..Maximum (0..short.MaxValue here) with
            // an exception, so a negative or oversized shift makes the constructor fail.
            nudShift.Value = check.Shift;
            nudNumber.Value = check.Number;
            dateTimeCheck.Value = check.Date;
            // Index 0 is "Продажа" (sale) and index 1 is "Возврат" (return), matching the order of
            // the combo box items.
            cbType.SelectedIndex = check.IsSale ? 0 : 1;
            tbComment.Text = check.Comment;
        }

        /// <summary>
        /// Kassa and comment are trimmed. Any combo index other than 0 counts as a return.
        /// </summary>
        public CheckInfo GetCheck()
        {
            return new CheckInfo
            {
                Kassa = tbKassa.Text.Trim(),
                Shift = (int)nudShift.Value,
                Number = (int)nudNumber.Value,
                Date = dateTimeCheck.Value,
                IsSale = cbType.SelectedIndex == 0,
                Comment = tbComment.Text.Trim()
            };
        }

        private static Label NewLabel(string text, int y)
        {
            // The label is moved 3 pixels down so that it lines up with the text of the editor
            // placed at the same y.
            return new Label { AutoSize = true, Location = new Point(12, y + 3), Text = text };
        }

        private void InitializeComponent()
        {
            tbKassa = new TextBox { Location = new Point(130, 12), Size = new Size(150, 20), MaxLength = 20, TabIndex = 0 };
            nudShift = new NumericUpDown { Location = new Point(130, 38), Size = new Size(80, 20), Maximum = short.MaxValue, TabIndex = 1 };
            nudNumber = new NumericUpDown { Location = new Point(130, 64), Size = new Size(80, 20), Maximum = int.MaxValue, TabIndex = 2 };
            dateTimeCheck = new DateTimePicker
            {
                Location = new Point(130, 90), Size = new Size(150, 20), Format = DateTimePickerFormat.Custom,
                CustomFormat = "dd.MM.yyyy HH:mm", TabIndex = 3
            };
            cbType = new ComboBox { Location = new Point(130, 116), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList, TabIndex = 4 };
            cbType.Items.AddRange(new object[] { "Продажа", "Возврат" });
            tbComment = new TextBox { Location = new Point(130, 143), Size = new Size(300, 20), MaxLength = 100, TabIndex = 5 };
            btnOk = new Button { Location = new Point(274, 176), Size = new Size(75, 23), Text = "OK", DialogResult = DialogResult.OK, TabIndex = 6 };
            btnCancel = new Button { Location = new Point(355, 176), Size = new Size(75, 23), Text = "Отмена", DialogResult = DialogResult.Cancel, TabIndex = 7 };

            SuspendLayout();
            Controls.AddRange(new Control[]
            {
                NewLabel("Касса:", 12), tbKassa, NewLabel("Смена (0 - авто):", 38), nudShift, NewLabel("Номер (0 - авто):", 64), nudNumber,
                NewLabel("Дата и время:", 90), dateTimeCheck, NewLabel("Тип чека:", 116), cbType, NewLabel("Комментарий:", 143), tbComment,
                btnOk, btnCancel
            });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(442, 211);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DCheck";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Чек";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
