/*
 * A modal dialog that reads one mark code, typed or scanned into a single text box, and hands it
 * to the caller through getter methods. OK checks the trimmed, upper-cased code with
 * UtilsMore.CheckMarkCode unless the constructor turned checking off. A failed check shows a
 * warning and keeps the dialog open. The key handler can also submit on its own once the text
 * reaches a set length. Callers read the result through the getters and can call ClearCode to
 * reuse the same instance.
 */
using talveRia.Utils;
using System;
using System.Windows.Forms;
using EGAIS.Utils;

namespace EGAIS.Dialog
{
    public class DNewMark : JDialog
    {
        private int oldKeyValue;

        private bool noCheckMarkCode;

        private System.ComponentModel.IContainer components;

        private Panel panel1;

        private TextBox tbMarkCode;

        private TableLayoutPanel tableLayoutPanel1;

        private Button btnOk;

        private Button btnCancel;

        private CheckBox cbNoClose;

        private CheckBox cbNewString;

        private Panel panel2;

        private CheckBox cbBarCode;

        public DNewMark(bool noNewString, bool noCheckMarkCode = false, string title = null)
            : this()
        {
            cbNewString.Visible = !noNewString;
            this.noCheckMarkCode = noCheckMarkCode;
            if (!string.IsNullOrEmpty(title)) Text += title;
        }

        public DNewMark()
        {
            InitializeComponent();
            // Switches the input language to English so key presses give Latin characters,
            // whatever layout was active.
            System.Windows.Forms.InputLanguage.CurrentInputLanguage = System.Windows.Forms.InputLanguage.FromCulture(new System.Globalization.CultureInfo("en-US"));
            Height = 120;
        }

        public void ClearCode()
        {
            tbMarkCode.Text = string.Empty;
            tbMarkCode.Focus();
        }

        public bool GetNoCloseChecked()
        {
            return cbNoClose.Checked;
        }

        /// <summary>
        /// With checking off, the case is kept as entered; otherwise the upper-cased form is
        /// returned, which is the form that was checked.
        /// </summary>
        public string GetMarkCode()
        {
            if (noCheckMarkCode)
                return tbMarkCode.Text.Trim();

            return tbMarkCode.Text.Trim().ToUpper();
        }

        public string GetBarCode()
        {
            return string.Empty;
        }

        /// <summary>
        /// Unchecks the box after reading it, so the option applies to one code only.
        /// </summary>
        public bool GetNewString()
        {
            bool res = cbNewString.Checked;
            cbNewString.Checked = false;
            return res;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (noCheckMarkCode || talveRia.Utils.UtilsMore.CheckMarkCode(tbMarkCode.Text.Trim().ToUpper()))
            {
                tbMarkCode.Focus();
                // DialogResult.OK closes the modal dialog; None on failure keeps it open with the
                // text selected for retyping.
                DialogResult = DialogResult.OK;
            }
            else
            {
                Messages.Warning(this, "Неверный код марки");
                tbMarkCode.SelectAll();
                DialogResult = DialogResult.None;
            }
        }

        private void tbMarkCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Fires only for key value 66 (Keys.B) when the previous key was 17 (Keys.ControlKey).
            // It submits only when the trimmed text is 68 or 150 characters long.
            if (e.KeyValue < 67 && e.KeyValue > 65 && oldKeyValue == 17)
            {
                if (tbMarkCode.Text.Trim().Length == 68 || tbMarkCode.Text.Trim().Length == 150)
                {
                    if (talveRia.Utils.UtilsMore.CheckMarkCode(tbMarkCode.Text.Trim().ToUpper()))
                    {
                        btnOk_Click(sender, e);
                    }
                    else
                    {
                        Messages.Warning(this, "Неверный код марки");
                        tbMarkCode.SelectAll();
                        DialogResult = DialogResult.None;
                    }
                }
            }

            // Kept for every key so the next KeyDown can tell whether Ctrl came just before.
            oldKeyValue = e.KeyValue;
        }

        private void cbBarCode_CheckedChanged(object sender, EventArgs e)
        {
            Height = cbBarCode.Checked ? 160 : 120;
            tbMarkCode.Focus();
        }

        private void DNewMark_Shown(object sender, EventArgs e)
        {
            RestoreLocation();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            tbMarkCode = new TextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            btnOk = new Button();
            btnCancel = new Button();
            cbNoClose = new CheckBox();
            cbNewString = new CheckBox();
            panel2 = new Panel();
            cbBarCode = new CheckBox();
            panel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(tbMarkCode);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(552, 24);
            panel1.TabIndex = 1;
            // 
            // tbMarkCode
            // 
            tbMarkCode.Dock = DockStyle.Top;
            tbMarkCode.Location = new System.Drawing.Point(0, 0);
            tbMarkCode.Name = "tbMarkCode";
            tbMarkCode.Size = new System.Drawing.Size(552, 20);
            tbMarkCode.TabIndex = 0;
            tbMarkCode.KeyDown += tbMarkCode_KeyDown;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(btnOk, 0, 0);
            tableLayoutPanel1.Controls.Add(btnCancel, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Bottom;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 46);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(552, 30);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // btnOk
            // 
            btnOk.Dock = DockStyle.Right;
            btnOk.Location = new System.Drawing.Point(198, 3);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 24);
            btnOk.TabIndex = 5;
            btnOk.TabStop = false;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(279, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 6;
            btnCancel.TabStop = false;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbNoClose
            // 
            cbNoClose.AutoSize = true;
            cbNoClose.Checked = true;
            cbNoClose.CheckState = CheckState.Checked;
            cbNoClose.Location = new System.Drawing.Point(3, 6);
            cbNoClose.Name = "cbNoClose";
            cbNoClose.Size = new System.Drawing.Size(125, 17);
            cbNoClose.TabIndex = 3;
            cbNoClose.Text = "Не закрывать окно";
            cbNoClose.UseVisualStyleBackColor = true;
            // 
            // cbNewString
            // 
            cbNewString.AutoSize = true;
            cbNewString.Location = new System.Drawing.Point(285, 3);
            cbNewString.Name = "cbNewString";
            cbNewString.Size = new System.Drawing.Size(153, 17);
            cbNewString.TabIndex = 4;
            cbNewString.Text = "Добавить новой строкой";
            cbNewString.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            panel2.Controls.Add(cbBarCode);
            panel2.Controls.Add(cbNoClose);
            panel2.Controls.Add(cbNewString);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 24);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(552, 27);
            panel2.TabIndex = 6;
            // 
            // cbBarCode
            // 
            cbBarCode.AutoSize = true;
            cbBarCode.Location = new System.Drawing.Point(285, 3);
            cbBarCode.Name = "cbBarCode";
            cbBarCode.Size = new System.Drawing.Size(143, 17);
            cbBarCode.TabIndex = 5;
            cbBarCode.Text = "Сканировать штрихкод";
            cbBarCode.UseVisualStyleBackColor = true;
            cbBarCode.Visible = false;
            cbBarCode.CheckedChanged += cbBarCode_CheckedChanged;
            // 
            // DNewMark
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(552, 76);
            ControlBox = false;
            Controls.Add(panel2);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DNewMark";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Введите код марки";
            Shown += DNewMark_Shown;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);

        }
    }
}
