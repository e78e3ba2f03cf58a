/*
 * Asks for a single document date and returns it through GetDate once the caller has shown the
 * dialog.
 */
using System;
using System.Windows.Forms;
using EGAIS.Utils;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Picks the document date (today by default).
    /// </summary>
    public class DChoiseDate : JDialog
    {
        private Label label1;
        private DateTimePicker dateTimeDoc;
        private Button btnOk;
        private Button btnCancel;

        public DChoiseDate()
        {
            InitializeComponent();
        }

        public DateTime GetDate()
        {
            // .Date drops the time, so picking any moment of a day returns midnight of that day.
            return dateTimeDoc.Value.Date;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            dateTimeDoc = new DateTimePicker();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Дата документа";
            dateTimeDoc.Format = DateTimePickerFormat.Short;
            dateTimeDoc.Location = new System.Drawing.Point(120, 12);
            dateTimeDoc.Name = "dateTimeDoc";
            dateTimeDoc.Size = new System.Drawing.Size(120, 20);
            dateTimeDoc.TabIndex = 0;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(84, 45);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(165, 45);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(254, 80);
            Controls.Add(label1);
            Controls.Add(dateTimeDoc);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DChoiseDate";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Выберите дату";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
