using System;
using System.Windows.Forms;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using talveRia.Utils;
using talveRia.xsdV2;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Header of a new outgoing waybill (TTN): the shipper is our FSRAR id, the consignee is picked from
    /// the contractors. With a consignee id: a return from us to that contractor.
    /// </summary>
    public class DNewTTN : JDialog
    {
        private Label label1;
        private TextBox tbNumber;
        private Label label2;
        private DateTimePicker dateTimeDate;
        private Label label3;
        private DateTimePicker dateTimeShipping;
        private Label label4;
        private ComboBox cbType;
        private Label label5;
        private ComboBox cbUnitType;
        private Label label6;
        private TextBox tbConsignee;
        private Button btnChoiseConsignee;
        private Label label7;
        private TextBox tbBase;
        private Label label8;
        private TextBox tbNote;
        private Button btnOk;
        private Button btnCancel;

        public DNewTTN()
        {
            InitializeComponent();
            foreach (var des in UtilEnums<WbType>.GetDescriptions())
                cbType.Items.Add(des);
            foreach (var des in UtilEnums<WbUnitType1>.GetDescriptions())
                cbUnitType.Items.Add(des);
            cbType.SelectedIndex = (int)WbType.WBInvoiceFromMe;
            cbUnitType.SelectedIndex = (int)WbUnitType2.Packed;
        }

        public DNewTTN(string consigneeRegId) : this()
        {
            cbType.SelectedIndex = (int)WbType.WBReturnFromMe;
            var client = DbFunc.GetClientShort(consigneeRegId);
            tbConsignee.Tag = consigneeRegId;
            tbConsignee.Text = client == null ? consigneeRegId : client.ShortName ?? client.FullName;
        }

        /// <summary>
        /// Waybill header; null if the shipper or consignee is unknown
        /// </summary>
        public WayBillTypeHeader GetHeader()
        {
            if (string.IsNullOrEmpty(Requisites.FsrarId) || string.IsNullOrEmpty(tbConsignee.Tag as string)) return null;
            return new WayBillTypeHeader
            {
                NUMBER = tbNumber.Text.Trim(),
                Date = dateTimeDate.Value.Date,
                ShippingDate = dateTimeShipping.Value.Date,
                Type = (WbType)cbType.SelectedIndex,
                UnitType = (WbUnitType2)cbUnitType.SelectedIndex,
                Shipper = new OrgInfo { ClientRegId = Requisites.FsrarId },
                Consignee = new OrgInfo { ClientRegId = (string)tbConsignee.Tag },
                Base = tbBase.Text.Trim(),
                Note = tbNote.Text.Trim()
            };
        }

        private void btnChoiseConsignee_Click(object sender, EventArgs e)
        {
            var d = new DFindSupplierByAp(null);
            if (d.ShowDialog() == DialogResult.OK)
            {
                var client = d.GetClientRegId();
                tbConsignee.Text = client.Name;
                tbConsignee.Tag = client.Id;
            }
            d.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbNumber.Text.Trim()))
            {
                Messages.Warning(this, "Введите номер ТТН");
                tbNumber.Focus();
                DialogResult = DialogResult.None;
            }
            else if (string.IsNullOrEmpty(tbConsignee.Tag as string))
            {
                Messages.Warning(this, "Выберите получателя");
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            tbNumber = new TextBox();
            label2 = new Label();
            dateTimeDate = new DateTimePicker();
            label3 = new Label();
            dateTimeShipping = new DateTimePicker();
            label4 = new Label();
            cbType = new ComboBox();
            label5 = new Label();
            cbUnitType = new ComboBox();
            label6 = new Label();
            tbConsignee = new TextBox();
            btnChoiseConsignee = new Button();
            label7 = new Label();
            tbBase = new TextBox();
            label8 = new Label();
            tbNote = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            var labels = new[] { label1, label2, label3, label4, label5, label6, label7, label8 };
            var texts = new[] { "Номер", "Дата ТТН", "Дата отгрузки", "Тип ТТН", "Упаковка", "Получатель", "Основание", "Примечание" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new System.Drawing.Point(12, 15 + i * 27);
                labels[i].Name = "label" + (i + 1);
                labels[i].Text = texts[i];
            }
            tbNumber.Location = new System.Drawing.Point(110, 12);
            tbNumber.MaxLength = 50;
            tbNumber.Size = new System.Drawing.Size(150, 20);
            tbNumber.TabIndex = 0;
            dateTimeDate.Format = DateTimePickerFormat.Short;
            dateTimeDate.Location = new System.Drawing.Point(110, 39);
            dateTimeDate.Size = new System.Drawing.Size(150, 20);
            dateTimeDate.TabIndex = 1;
            dateTimeShipping.Format = DateTimePickerFormat.Short;
            dateTimeShipping.Location = new System.Drawing.Point(110, 66);
            dateTimeShipping.Size = new System.Drawing.Size(150, 20);
            dateTimeShipping.TabIndex = 2;
            cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbType.Location = new System.Drawing.Point(110, 93);
            cbType.Size = new System.Drawing.Size(150, 21);
            cbType.TabIndex = 3;
            cbUnitType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbUnitType.Location = new System.Drawing.Point(110, 120);
            cbUnitType.Size = new System.Drawing.Size(150, 21);
            cbUnitType.TabIndex = 4;
            tbConsignee.Location = new System.Drawing.Point(110, 147);
            tbConsignee.ReadOnly = true;
            tbConsignee.Size = new System.Drawing.Size(330, 20);
            tbConsignee.TabIndex = 5;
            tbConsignee.DoubleClick += btnChoiseConsignee_Click;
            btnChoiseConsignee.Location = new System.Drawing.Point(446, 146);
            btnChoiseConsignee.Size = new System.Drawing.Size(30, 22);
            btnChoiseConsignee.TabIndex = 6;
            btnChoiseConsignee.Text = "...";
            btnChoiseConsignee.Click += btnChoiseConsignee_Click;
            tbBase.Location = new System.Drawing.Point(110, 174);
            tbBase.MaxLength = 500;
            tbBase.Size = new System.Drawing.Size(366, 20);
            tbBase.TabIndex = 7;
            tbNote.Location = new System.Drawing.Point(110, 201);
            tbNote.MaxLength = 500;
            tbNote.Size = new System.Drawing.Size(366, 20);
            tbNote.TabIndex = 8;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(320, 235);
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 9;
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(401, 235);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 10;
            btnCancel.Text = "Отмена";
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(488, 270);
            Controls.AddRange(labels);
            Controls.AddRange(new Control[] { tbNumber, dateTimeDate, dateTimeShipping, cbType, cbUnitType, tbConsignee, btnChoiseConsignee, tbBase, tbNote, btnOk, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DNewTTN";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Новая ТТН";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
