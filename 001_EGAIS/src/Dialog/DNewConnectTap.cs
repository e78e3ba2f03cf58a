/*
 * Collects the date, connection place and comment of a new keg connection document and hands them
 * back through getters that trim the text. The OK handler validates the place and keeps the dialog
 * open on an error.
 */
using System;
using System.Windows.Forms;
using EGAIS.Utils;
using talveRia.Utils;

namespace EGAIS.Dialog
{
    /// <summary>
    /// New document connecting a keg to equipment: date, connection place (KPP and/or FIAS ID of the address),
    /// comment.
    /// </summary>
    public class DNewConnectTap : JDialog
    {
        private Label label1;
        private DateTimePicker dateTimeDoc;
        private Label label2;
        private TextBox tbKpp;
        private Label label3;
        private TextBox tbFiasId;
        private Label label4;
        private TextBox tbComment;
        private Button btnOk;
        private Button btnCancel;

        public DNewConnectTap()
        {
            InitializeComponent();
        }

        public DateTime GetDate()
        {
            // The picker starts at the current moment, so the value may carry a time of day
            // although only the date is shown.
            return dateTimeDoc.Value;
        }

        public string GetComment()
        {
            return tbComment.Text.Trim();
        }

        public string GetKpp()
        {
            return tbKpp.Text.Trim();
        }

        public string GetFiasId()
        {
            return tbFiasId.Text.Trim();
        }

        /// <summary>
        /// The connection place is a KPP (9 characters) or the FIAS ID of the address (GUID); one is needed.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string error = null;
            // Checks run in order and only the first error is shown: both fields empty, a KPP
            // shorter than 9 characters (the box allows at most 9, so "12345" fails), or a FIAS ID
            // that does not parse as a GUID.
            if (GetKpp().Length == 0 && GetFiasId().Length == 0)
                error = "Укажите КПП или FIAS ID места подключения";
            else if (GetKpp().Length != 0 && GetKpp().Length != 9)
                error = "КПП - 9 знаков";
            else if (GetFiasId().Length != 0 && !Guid.TryParse(GetFiasId(), out _))
                error = "FIAS ID - идентификатор вида xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx";
            if (error != null)
            {
                Messages.Warning(this, error);
                // None cancels the button's OK result, so the dialog stays open for correction.
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            dateTimeDoc = new DateTimePicker();
            label2 = new Label();
            tbKpp = new TextBox();
            label3 = new Label();
            tbFiasId = new TextBox();
            label4 = new Label();
            tbComment = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Дата документа";
            dateTimeDoc.Format = DateTimePickerFormat.Short;
            dateTimeDoc.Location = new System.Drawing.Point(110, 12);
            dateTimeDoc.Name = "dateTimeDoc";
            dateTimeDoc.Size = new System.Drawing.Size(120, 20);
            dateTimeDoc.TabIndex = 0;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 41);
            label2.Name = "label2";
            label2.Text = "КПП";
            tbKpp.Location = new System.Drawing.Point(110, 38);
            tbKpp.MaxLength = 9;
            tbKpp.Name = "tbKpp";
            tbKpp.Size = new System.Drawing.Size(120, 20);
            tbKpp.TabIndex = 1;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 67);
            label3.Name = "label3";
            label3.Text = "FIAS ID";
            tbFiasId.Location = new System.Drawing.Point(110, 64);
            tbFiasId.MaxLength = 50;
            tbFiasId.Name = "tbFiasId";
            tbFiasId.Size = new System.Drawing.Size(260, 20);
            tbFiasId.TabIndex = 2;
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 93);
            label4.Name = "label4";
            label4.Text = "Комментарий";
            tbComment.Location = new System.Drawing.Point(110, 90);
            tbComment.MaxLength = 100;
            tbComment.Name = "tbComment";
            tbComment.Size = new System.Drawing.Size(260, 20);
            tbComment.TabIndex = 3;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(214, 122);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 4;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(295, 122);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(382, 155);
            Controls.Add(label1);
            Controls.Add(dateTimeDoc);
            Controls.Add(label2);
            Controls.Add(tbKpp);
            Controls.Add(label3);
            Controls.Add(tbFiasId);
            Controls.Add(label4);
            Controls.Add(tbComment);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DNewConnectTap";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Подключение кеги к оборудованию";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
