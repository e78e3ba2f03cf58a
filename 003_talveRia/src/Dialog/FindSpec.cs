/*
 * A small borderless pop-up search box that finds and selects rows in a DataGridView owned by the
 * caller. The caller seeds it with a screen position, a first typed character, the grid, an array
 * of grid column indexes and a starting search mode. Every text change calls SelectRow, which
 * selects all rows whose cell in the chosen column contains the text, ignoring case. Escape closes
 * the box, and so does losing activation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using talveRia.Utils;

namespace talveRia.Dialog
{
    public class FindSpec : Form
    {
        /// <summary>
        /// Maps the cbFind selected index to a grid column index; the constructor replaces it with
        /// the caller's array, which needs an entry for each of the two cbFind items.
        /// </summary>
        private readonly int[] colums = new int[2];
        private DataGridView gridView;
        /// <summary>
        /// Text length recorded after the previous TextChanged; SelectRow does nothing while the
        /// length stays the same.
        /// </summary>
        private int oldLength;
        private string findText;
        private IContainer components;
        private ComboBox cbFind;
        private TextBox tbFind;
        private Label label1;

        /// <summary>
        /// Setting cbFind.SelectedIndex and appending ch both run before gridView is assigned; the
        /// append raises TextChanged, but SelectRow returns early on the one-character text, so the
        /// still-null grid is never read.
        /// </summary>
        public FindSpec(int x, int y, char ch, DataGridView grid, int[] col, int typeFind)
        {
            this.InitializeComponent();
            this.Location = new Point(x, y);
            this.cbFind.SelectedIndex = typeFind;
            this.tbFind.Text += ch;
            this.gridView = grid;
            this.colums = col;
        }

        private void tbFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Works in the column chosen by cbFind and compares with CurrentCultureIgnoreCase, so for
        /// example "ab" matches a cell "xABy"; it shows the not-found label and red text only while
        /// no match has been seen yet.
        /// </summary>
        private void SelectRow()
        {
            string search = this.tbFind.Text;
            // Skips searching while the length is unchanged, when the text is blank after
            // trimming, or when it is shorter than two characters.
            if (this.oldLength == search.Length || string.IsNullOrEmpty(search.Trim()) || search.Length < 2)
            {
                return;
            }

            int number = this.colums[this.cbFind.SelectedIndex];
            this.findText = search;
            // A 68-character text with no spaces is passed through Base36.DecodeAlcCode, shown in
            // the box, and always searched in the first mapped column with cbFind switched to
            // index 0.
            if (search.Length == 68 && search.IndexOf(' ') == -1)
            {
                if (InputLanguage.CurrentInputLanguage.Culture.Name.Equals("ru-RU"))
                {
                    // Switching the input language and clearing the text raises TextChanged with
                    // an empty string, which SelectRow rejects at once; the code is then typed or
                    // scanned again under "en-US".
                    InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new System.Globalization.CultureInfo("en-US"));
                    this.tbFind.Text = string.Empty;
                    return;
                }
                search = Base36.DecodeAlcCode(search);
                //Если искать по штрих-коду.
                this.tbFind.Text = search;
                this.tbFind.SelectAll();
                number = this.colums[0];
                this.cbFind.SelectedIndex = 0;
            }
            bool flag = false;
            // Clears the selection on every row before testing it, so rows selected by an earlier
            // search stay selected only if they still match; rows whose cell value is null are
            // skipped.
            for (int i = 0; i < this.gridView.RowCount; i++)
            {
                this.gridView.Rows[i].Selected = false;
                if (this.gridView.Rows[i].Cells[number].Value != null)
                {
                    if (this.gridView.Rows[i].Cells[number].Value.ToString().IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        if (!flag)
                        {
                            // Only the first matching row becomes the current cell, which scrolls
                            // the grid to it.
                            this.gridView.CurrentCell = this.gridView.Rows[i].Cells[number];
                            flag = true;
                            this.label1.Visible = false;
                        }
                        this.gridView.Rows[i].Selected = true;
                        this.tbFind.ForeColor = Color.Black;
                    }
                    else if (!flag)
                    {
                        // A non-matching row seen before any match marks the search as failed; a
                        // later match hides the label and turns the text back to black.
                        this.tbFind.ForeColor = Color.Red;
                        this.label1.Visible = true;
                    }
                }
            }
        }

        private void FindSpec_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FindSpec_Activated(object sender, EventArgs e)
        {
            this.tbFind.Focus();
            // Puts the caret after the single character seeded by the constructor, so further
            // typing continues after it.
            this.tbFind.SelectionStart = 1;
        }

        private void cbFind_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.tbFind.Focus();
        }

        private void tbFind_TextChanged(object sender, EventArgs e)
        {
            // SelectRow compares against the length from the previous change, so oldLength must be
            // updated only after the call.
            SelectRow();
            this.oldLength = this.tbFind.Text.Length;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbFind = new ComboBox();
            this.tbFind = new TextBox();
            this.label1 = new Label();
            base.SuspendLayout();
            this.cbFind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFind.FormattingEnabled = true;
            this.cbFind.Items.AddRange(new object[]
            {
                "Алк. код",
                "Наименование"
            });
            this.cbFind.Location = new Point(12, 12);
            this.cbFind.Name = "cbFind";
            this.cbFind.Size = new Size(145, 21);
            this.cbFind.TabIndex = 0;
            this.cbFind.SelectedIndexChanged += new EventHandler(this.cbFind_SelectedIndexChanged);
            this.tbFind.Location = new Point(163, 12);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new Size(335, 20);
            this.tbFind.TabIndex = 1;
            this.tbFind.TextChanged += new EventHandler(this.tbFind_TextChanged);
            this.tbFind.KeyDown += new KeyEventHandler(this.tbFind_KeyDown);
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new Size(128, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Совпадение не найдено";
            this.label1.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(510, 53);
            base.ControlBox = false;
            base.Controls.Add(this.label1);
            base.Controls.Add(this.tbFind);
            base.Controls.Add(this.cbFind);
            base.FormBorderStyle = FormBorderStyle.None;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FindSpec";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Справка";
            base.Activated += new EventHandler(this.FindSpec_Activated);
            base.Deactivate += new EventHandler(this.FindSpec_Deactivate);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
