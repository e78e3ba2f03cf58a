/*
 * Lets the user pick one of two waybill version names from a fixed drop-down list, preselecting
 * the last one, and returns the chosen text after the dialog closes. When first shown it calls
 * RestoreLocation.
 */
using System;
using System.Windows.Forms;
using EGAIS.Utils;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Picks the waybill (TTN) version whose use is reported to EGAIS.
    /// </summary>
    public class DInvoVersionWB : JDialog
    {
        private Label lblVersion;
        private ComboBox cbVersion;
        private Button btnOk;
        private Button btnCancel;

        public DInvoVersionWB()
        {
            InitializeComponent();
            cbVersion.Items.AddRange(new object[] { "WayBill_v3", "WayBill_v4" });
            // Preselecting the last item keeps GetVersion from reading a null selection, and the
            // DropDownList style stops the user from clearing it.
            cbVersion.SelectedIndex = cbVersion.Items.Count - 1;
        }

        /// <summary>
        /// Type of the waybill in use (WBTypeUsed): WayBill_v3, WayBill_v4.
        /// </summary>
        public string GetVersion()
        {
            return cbVersion.SelectedItem.ToString();
        }

        private void DInvoVersionWB_Shown(object sender, EventArgs e)
        {
            RestoreLocation();
        }

        private void InitializeComponent()
        {
            lblVersion = new Label();
            cbVersion = new ComboBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.Location = new System.Drawing.Point(12, 15);
            lblVersion.Name = "lblVersion";
            lblVersion.Text = "Версия ТТН";
            // 
            // cbVersion
            // 
            cbVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            cbVersion.Location = new System.Drawing.Point(100, 12);
            cbVersion.Name = "cbVersion";
            cbVersion.Size = new System.Drawing.Size(152, 21);
            cbVersion.TabIndex = 0;
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(96, 45);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(177, 45);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // DInvoVersionWB
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(264, 80);
            Controls.Add(lblVersion);
            Controls.Add(cbVersion);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DInvoVersionWB";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Информировать об использовании ТТН";
            Shown += DInvoVersionWB_Shown;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
