using System;
using System.Windows.Forms;
using EGAIS.Utils;
using talveRia.Utils;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Query parameters for an alcohol code's history between registers: alcohol code, year, month (empty - whole year).
    /// </summary>
    public class DQueryHistoryShop : JDialog
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblAlcCode;
        private TextBox tbAlcCode;
        private Label lblYear;
        private NumericUpDown nudYear;
        private Label lblMonth;
        private ComboBox cbMonth;
        private Button btnOk;
        private Button btnCancel;

        public DQueryHistoryShop()
        {
            InitializeComponent();
            nudYear.Value = DateTime.Now.Year;
            cbMonth.Items.Add("Все месяцы");
            for (int i = 1; i <= 12; i++)
                cbMonth.Items.Add(i.ToString("00"));
            cbMonth.SelectedIndex = DateTime.Now.Month;
        }

        public string GetAlcCode()
        {
            return tbAlcCode.Text.Trim();
        }

        public string GetYear()
        {
            return nudYear.Value.ToString("0000");
        }

        /// <summary>
        /// "01".."12"; an empty string queries each month of the year.
        /// </summary>
        public string GetMonth()
        {
            return cbMonth.SelectedIndex <= 0 ? string.Empty : cbMonth.SelectedItem.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(GetAlcCode()))
            {
                Messages.Warning(this, "Введите алкокод");
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void DQueryHistoryShop_Shown(object sender, EventArgs e)
        {
            RestoreLocation();
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            lblAlcCode = new Label();
            tbAlcCode = new TextBox();
            lblYear = new Label();
            nudYear = new NumericUpDown();
            lblMonth = new Label();
            cbMonth = new ComboBox();
            btnOk = new Button();
            btnCancel = new Button();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudYear).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblAlcCode, 0, 0);
            tableLayoutPanel1.Controls.Add(tbAlcCode, 1, 0);
            tableLayoutPanel1.Controls.Add(lblYear, 0, 1);
            tableLayoutPanel1.Controls.Add(nudYear, 1, 1);
            tableLayoutPanel1.Controls.Add(lblMonth, 0, 2);
            tableLayoutPanel1.Controls.Add(cbMonth, 1, 2);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.Size = new System.Drawing.Size(334, 84);
            // 
            // lblAlcCode
            // 
            lblAlcCode.Anchor = AnchorStyles.Left;
            lblAlcCode.AutoSize = true;
            lblAlcCode.Name = "lblAlcCode";
            lblAlcCode.Text = "Алкокод";
            // 
            // tbAlcCode
            // 
            tbAlcCode.Dock = DockStyle.Fill;
            tbAlcCode.Name = "tbAlcCode";
            tbAlcCode.TabIndex = 0;
            // 
            // lblYear
            // 
            lblYear.Anchor = AnchorStyles.Left;
            lblYear.AutoSize = true;
            lblYear.Name = "lblYear";
            lblYear.Text = "Год";
            // 
            // nudYear
            // 
            nudYear.Maximum = 2100;
            nudYear.Minimum = 2015;
            nudYear.Name = "nudYear";
            nudYear.TabIndex = 1;
            // 
            // lblMonth
            // 
            lblMonth.Anchor = AnchorStyles.Left;
            lblMonth.AutoSize = true;
            lblMonth.Name = "lblMonth";
            lblMonth.Text = "Месяц";
            // 
            // cbMonth
            // 
            cbMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMonth.Name = "cbMonth";
            cbMonth.TabIndex = 2;
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(166, 92);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 3;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(247, 92);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // DQueryHistoryShop
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(334, 125);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DQueryHistoryShop";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Запрос истории движения между регистрами";
            Shown += DQueryHistoryShop_Shown;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudYear).EndInit();
            ResumeLayout(false);
        }
    }
}
