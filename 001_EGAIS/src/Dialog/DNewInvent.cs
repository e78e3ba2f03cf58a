/*
 * Collects the kind, date and note of a new inventory; the caller reads them through getters after
 * the dialog closes. The kind is the combo index, so the item order full, partial yields 0 and 1.
 */
using System;
using System.Windows.Forms;
using EGAIS.Utils;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Header of a new inventory: kind (0 - full, 1 - partial), date and note.
    /// </summary>
    public class DNewInvent : JDialog
    {
        private Label label1;
        private ComboBox cbType;
        private Label label2;
        private DateTimePicker dateTimeInvent;
        private Label label3;
        private TextBox tbNote;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;

        public DNewInvent()
        {
            InitializeComponent();
            // Preselecting the first item keeps GetDocType from returning -1.
            cbType.SelectedIndex = 0;
            // The value includes the current time of day, which GetDate returns although the
            // picker shows only the date.
            dateTimeInvent.Value = DateTime.Now;
        }

        public DateTime GetDate()
        {
            return dateTimeInvent.Value;
        }

        public string GetNote()
        {
            return tbNote.Text.Trim();
        }

        /// <summary>
        /// 0 - full, 1 - partial
        /// </summary>
        public int GetDocType()
        {
            return cbType.SelectedIndex;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            cbType = new ComboBox();
            label2 = new Label();
            dateTimeInvent = new DateTimePicker();
            label3 = new Label();
            tbNote = new TextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            btnOk = new Button();
            btnCancel = new Button();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Text = "Вид инвентаризации:";
            cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbType.Items.AddRange(new object[] { "Полная", "Частичная" });
            cbType.Location = new System.Drawing.Point(140, 12);
            cbType.Size = new System.Drawing.Size(200, 21);
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 42);
            label2.Text = "Дата документа:";
            dateTimeInvent.Format = DateTimePickerFormat.Short;
            dateTimeInvent.Location = new System.Drawing.Point(140, 39);
            dateTimeInvent.Size = new System.Drawing.Size(110, 20);
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 68);
            label3.Text = "Примечание:";
            tbNote.Location = new System.Drawing.Point(140, 65);
            tbNote.Size = new System.Drawing.Size(260, 20);
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(btnOk, 0, 0);
            tableLayoutPanel1.Controls.Add(btnCancel, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Bottom;
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(412, 30);
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Anchor = AnchorStyles.Right;
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Text = "OK";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Left;
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Отмена";
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(412, 130);
            Controls.Add(label1);
            Controls.Add(cbType);
            Controls.Add(label2);
            Controls.Add(dateTimeInvent);
            Controls.Add(label3);
            Controls.Add(tbNote);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DNewInvent";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Новая инвентаризация";
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
