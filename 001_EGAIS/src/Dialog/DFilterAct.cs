/*
 * Collects act filter values from four text boxes. GetFilter turns only the non-blank fields into
 * a dictionary keyed by EnumFilter, and the Clear button empties the fields without closing the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EGAIS.Utils;
using talveRia.Enums;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Act filter: number, EGAIS registration number, line alcohol code, mark. Empty fields do not filter.
    /// </summary>
    public class DFilterAct : JDialog
    {
        private Label label1;
        private TextBox tbNumber;
        private Label label2;
        private TextBox tbRegId;
        private Label label3;
        private TextBox tbAlcCode;
        private Label label4;
        private TextBox tbMark;
        private FlowLayoutPanel panelButtons;
        private Button btnOk;
        private Button btnCancel;
        private Button btnClear;

        public DFilterAct()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filters by the filled fields
        /// </summary>
        public Dictionary<EnumFilter, string> GetFilter()
        {
            // A new dictionary is built on each call, and each key is added at most once, so Add
            // never meets a duplicate key. With all fields blank the result is empty.
            var filter = new Dictionary<EnumFilter, string>();
            Add(filter, EnumFilter.ByNumber, tbNumber);
            Add(filter, EnumFilter.ByRegId, tbRegId);
            Add(filter, EnumFilter.ByAlcCode, tbAlcCode);
            Add(filter, EnumFilter.ByMark, tbMark);
            return filter;
        }

        private static void Add(Dictionary<EnumFilter, string> filter, EnumFilter key, TextBox tb)
        {
            // A whitespace-only field is skipped, and the stored value is trimmed, so "  12 " is
            // stored as "12".
            if (!string.IsNullOrEmpty(tb.Text.Trim())) filter.Add(key, tb.Text.Trim());
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // btnClear has no DialogResult, so the dialog stays open after clearing.
            tbNumber.Text = tbRegId.Text = tbAlcCode.Text = tbMark.Text = string.Empty;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            tbNumber = new TextBox();
            label2 = new Label();
            tbRegId = new TextBox();
            label3 = new Label();
            tbAlcCode = new TextBox();
            label4 = new Label();
            tbMark = new TextBox();
            panelButtons = new FlowLayoutPanel();
            btnOk = new Button();
            btnCancel = new Button();
            btnClear = new Button();
            panelButtons.SuspendLayout();
            SuspendLayout();
            Label[] labels = { label1, label2, label3, label4 };
            TextBox[] boxes = { tbNumber, tbRegId, tbAlcCode, tbMark };
            string[] texts = { "Номер акта:", "Рег. номер ЕГАИС:", "Алкокод:", "Акцизная марка:" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new System.Drawing.Point(12, 15 + i * 27);
                labels[i].Text = texts[i];
                boxes[i].Location = new System.Drawing.Point(130, 12 + i * 27);
                boxes[i].Size = new System.Drawing.Size(300, 20);
                Controls.Add(labels[i]);
                Controls.Add(boxes[i]);
            }
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new System.Drawing.Size(444, 32);
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnOk);
            panelButtons.Controls.Add(btnClear);
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Text = "OK";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Отмена";
            btnClear.Size = new System.Drawing.Size(75, 23);
            btnClear.Text = "Очистить";
            btnClear.Click += btnClear_Click;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(444, 150);
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DFilterAct";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Фильтр актов";
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
