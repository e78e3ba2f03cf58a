using System;
using System.Windows.Forms;
using EGAIS.Utils;
using talveRia.Utils;
using talveRia.xsdV2;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Query to add a new product to the EGAIS directory (RequestAddProducts) from the organisation fsrarId.
    /// </summary>
    public class DNewProduct : JDialog
    {
        private readonly string fsrarId;

        private TableLayoutPanel tableLayoutPanel1;
        private TextBox tbProducer;
        private ComboBox cbType;
        private TextBox tbVidCode;
        private TextBox tbCountryCode;
        private TextBox tbFullName;
        private TextBox tbShortName;
        private CheckBox cbUnpacked;
        private NumericUpDown nudCapacity;
        private NumericUpDown nudAlc;
        private NumericUpDown nudAlcMin;
        private NumericUpDown nudAlcMax;
        private TextBox tbBrand;
        private Button btnOk;
        private Button btnCancel;

        public DNewProduct(string fsrarId)
        {
            this.fsrarId = fsrarId;
            InitializeComponent();
            cbType.DataSource = Enum.GetValues(typeof(ProductType1));
            tbCountryCode.Text = "643";
        }

        public RequestAddProducts GetNewProduct()
        {
            var content = new RequestAddSSPPositionType
            {
                Producer = tbProducer.Text.Trim(),
                Type = (ProductType1)cbType.SelectedItem,
                VidCode = tbVidCode.Text.Trim(),
                CountryCode = tbCountryCode.Text.Trim(),
                FullName = tbFullName.Text.Trim(),
                ShortName = string.IsNullOrEmpty(tbShortName.Text.Trim()) ? null : tbShortName.Text.Trim(),
                Unpacked_Flag = cbUnpacked.Checked ? UnpackedType.Item1 : UnpackedType.Item0,
                Capacity = nudCapacity.Value,
                CapacitySpecified = !cbUnpacked.Checked,
                PERCENT_ALC = nudAlc.Value,
                PERCENT_ALC_min = nudAlcMin.Value,
                PERCENT_ALC_minSpecified = nudAlcMin.Value > 0,
                PERCENT_ALC_max = nudAlcMax.Value,
                PERCENT_ALC_maxSpecified = nudAlcMax.Value > 0,
                Brand = string.IsNullOrEmpty(tbBrand.Text.Trim()) ? null : tbBrand.Text.Trim()
            };
            // Query date without fractions of a second and time zone.
            var now = DateTime.Now;
            return new RequestAddProducts
            {
                ClientId = fsrarId,
                RequestNumber = now.ToString("ddMMyyyy_HHmmss"),
                RequestDate = new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond),
                Content = content
            };
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string error = null;
            if (string.IsNullOrEmpty(tbProducer.Text.Trim()))
                error = "Укажите регистрационный номер производителя";
            else if (string.IsNullOrEmpty(tbVidCode.Text.Trim()))
                error = "Укажите код вида продукции";
            else if (string.IsNullOrEmpty(tbFullName.Text.Trim()))
                error = "Укажите полное наименование";
            else if (!cbUnpacked.Checked && nudCapacity.Value <= 0)
                error = "Укажите ёмкость упаковки";
            if (error != null)
            {
                Messages.Warning(this, error);
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void cbUnpacked_CheckedChanged(object sender, EventArgs e)
        {
            nudCapacity.Enabled = !cbUnpacked.Checked;
        }

        private void DNewProduct_Shown(object sender, EventArgs e)
        {
            RestoreLocation();
        }

        private void AddRow(string caption, Control control)
        {
            int row = tableLayoutPanel1.RowCount++;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            control.Dock = DockStyle.Fill;
            control.TabIndex = row;
            tableLayoutPanel1.Controls.Add(control, 1, row);
        }

        private static NumericUpDown NewNumber(int decimals, decimal maximum)
        {
            return new NumericUpDown { DecimalPlaces = decimals, Maximum = maximum, Increment = 0.1M };
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            tbProducer = new TextBox { Name = "tbProducer" };
            cbType = new ComboBox { Name = "cbType", DropDownStyle = ComboBoxStyle.DropDownList };
            tbVidCode = new TextBox { Name = "tbVidCode" };
            tbCountryCode = new TextBox { Name = "tbCountryCode" };
            tbFullName = new TextBox { Name = "tbFullName" };
            tbShortName = new TextBox { Name = "tbShortName" };
            cbUnpacked = new CheckBox { Name = "cbUnpacked", Text = "Нефасованная продукция" };
            nudCapacity = NewNumber(4, 1000);
            nudAlc = NewNumber(3, 100);
            nudAlcMin = NewNumber(3, 100);
            nudAlcMax = NewNumber(3, 100);
            tbBrand = new TextBox { Name = "tbBrand" };
            btnOk = new Button();
            btnCancel = new Button();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 0;
            tableLayoutPanel1.Size = new System.Drawing.Size(460, 316);
            AddRow("Производитель/импортёр (ФСРАР ИД)", tbProducer);
            AddRow("Тип продукции", cbType);
            AddRow("Код вида продукции", tbVidCode);
            AddRow("Код страны", tbCountryCode);
            AddRow("Полное наименование", tbFullName);
            AddRow("Краткое наименование", tbShortName);
            AddRow(string.Empty, cbUnpacked);
            AddRow("Ёмкость, л", nudCapacity);
            AddRow("Крепость, %", nudAlc);
            AddRow("Крепость мин., %", nudAlcMin);
            AddRow("Крепость макс., %", nudAlcMax);
            AddRow("Бренд", tbBrand);
            cbUnpacked.CheckedChanged += cbUnpacked_CheckedChanged;
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(292, 324);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 20;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(373, 324);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 21;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // DNewProduct
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(460, 357);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DNewProduct";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Запрос на добавление новой продукции";
            Shown += DNewProduct_Shown;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
