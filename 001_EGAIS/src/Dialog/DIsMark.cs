/*
 * Asks a yes, no or cancel question about product kind; the answer is the dialog result of the
 * pressed button, with Enter meaning Yes and Escape meaning Cancel. The inventory constructor only
 * replaces the title and question text.
 */
using System.Windows.Forms;
using EGAIS.Utils;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Asks the product kind of a document: Yes - excise goods with marks, No - no marks (beer, cider),
    /// Cancel - the document is not created.
    /// </summary>
    public class DIsMark : JDialog
    {
        private Label labelQuestion;
        private FlowLayoutPanel panelButtons;
        private Button btnYes;
        private Button btnNo;
        private Button btnCancel;

        public DIsMark()
        {
            InitializeComponent();
        }

        /// <param name="isInventory">Ask about the products of an inventory</param>
        public DIsMark(bool isInventory) : this()
        {
            // With false, the default title and question set in InitializeComponent stay
            // unchanged.
            if (isInventory)
            {
                Text = "Вид инвентаризации";
                labelQuestion.Text = "Инвентаризация акцизной продукции (по маркам)?\n\nДа - продукция с акцизными марками\nНет - продукция без марок (пиво, сидр и т.п.)";
            }
        }

        private void InitializeComponent()
        {
            labelQuestion = new Label();
            panelButtons = new FlowLayoutPanel();
            btnYes = new Button();
            btnNo = new Button();
            btnCancel = new Button();
            panelButtons.SuspendLayout();
            SuspendLayout();
            labelQuestion.Dock = DockStyle.Fill;
            labelQuestion.Padding = new Padding(10);
            labelQuestion.Text = "Продукция с акцизными марками?\n\nДа - продукция с марками\nНет - продукция без марок (пиво, сидр и т.п.)";
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new System.Drawing.Size(380, 32);
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnNo);
            panelButtons.Controls.Add(btnYes);
            btnYes.DialogResult = DialogResult.Yes;
            btnYes.Size = new System.Drawing.Size(75, 23);
            btnYes.Text = "Да";
            btnNo.DialogResult = DialogResult.No;
            btnNo.Size = new System.Drawing.Size(75, 23);
            btnNo.Text = "Нет";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Отмена";
            AcceptButton = btnYes;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(380, 130);
            Controls.Add(labelQuestion);
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DIsMark";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Вид продукции";
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
