/*
 * Shows a fixed-size About dialog with the program name, the program version and, when the
 * database reports one, the database version. The single OK button is both the accept and the
 * cancel button, so Enter and Esc both close it.
 */
using libMain.Database;
using System.Windows.Forms;

namespace EGAIS.Dialog
{
    /// <summary>
    /// About box: program name, program version and database version
    /// </summary>
    public class About : Form
    {
        private Label lblName;
        private Label lblVersion;
        private Button btnOk;

        public About()
        {
            InitializeComponent();
            lblName.Text = "EgaisHelper - обмен документами с ЕГАИС через УТМ";
            var baseVersion = DbFunc.GetBaseVersion();
            // A null base version leaves out the whole second line, so the dialog still opens when
            // the database gives no version.
            lblVersion.Text = "Версия программы: " + Application.ProductVersion +
                (baseVersion == null ? string.Empty : "\nВерсия базы данных: " + baseVersion);
        }

        private void InitializeComponent()
        {
            lblName = new Label();
            lblVersion = new Label();
            btnOk = new Button();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
            lblName.Location = new System.Drawing.Point(12, 12);
            lblName.Name = "lblName";
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.Location = new System.Drawing.Point(12, 40);
            lblVersion.Name = "lblVersion";
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(162, 90);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // About
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnOk;
            ClientSize = new System.Drawing.Size(400, 125);
            Controls.Add(lblName);
            Controls.Add(lblVersion);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "About";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Справка";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
