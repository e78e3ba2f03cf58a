/*
 * Maintains the UtmGroups table from a modal list. Each add, rename or delete runs one or two SQL
 * statements through DbFunc, then reloads the whole list sorted by name. Names come from AskName,
 * which returns null on cancel or a blank entry, and in that case the caller does nothing.
 * ExecuteNonQuery returning -2 is treated as a failure and reported, but the list is reloaded
 * either way.
 */
using EGAIS.Utils;
using libMain.Database;
using talveRia.Dialog;
using talveRia.Utils;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace EGAIS.Dialog
{
    /// <summary>
    /// UTM groups (UtmGroups): add, rename and delete. The UTMs of a deleted group are left
    /// without a group.
    /// </summary>
    public class DUtmGroup : JDialog
    {
        private IContainer components;
        private DataGridView tableGroups;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colName;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDel;
        private Button btnClose;

        public DUtmGroup()
        {
            InitializeComponent();
            FillTable();
        }

        private void FillTable()
        {
            DbFunc.GetTable(tableGroups, "select Id, Name from UtmGroups order by Name");
        }

        /// <summary>
        /// Group name; null if cancelled or empty
        /// </summary>
        private string AskName(string name)
        {
            // The current name pre-fills the input. The entered text is read with GetPassword and
            // trimmed, so a name made only of spaces counts as empty.
            var f = new InputDialog("Название группы", false, name);
            if (f.ShowDialog(this) != DialogResult.OK) return null;
            var s = f.GetPassword().Trim();
            return s.Length == 0 ? null : s;
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            var name = AskName(string.Empty);
            if (name == null) return;
            if (DbFunc.ExecuteNonQuery("insert into UtmGroups(Name) values(@name)", new SqlParameter("@name", name)) == -2)
            {
                Messages.Error(this, "Ошибка сохранения");
            }
            FillTable();
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            if (tableGroups.CurrentRow == null) return;
            var name = AskName(tableGroups.CurrentRow.Cells[colName.Index].Value + string.Empty);
            if (name == null) return;
            // The id comes from the hidden colId cell of the current row, read after the input
            // dialog closes.
            if (DbFunc.ExecuteNonQuery("update UtmGroups set Name=@name where Id=@id", new SqlParameter("@name", name),
                new SqlParameter("@id", tableGroups.CurrentRow.Cells[colId.Index].Value)) == -2)
            {
                Messages.Error(this, "Ошибка сохранения");
            }
            FillTable();
        }

        private void btnDel_Click(object sender, System.EventArgs e)
        {
            if (tableGroups.CurrentRow == null) return;
            if (Messages.Question(this, "Удалить группу «" + tableGroups.CurrentRow.Cells[colName.Index].Value + "»?") == DialogResult.No) return;
            var id = tableGroups.CurrentRow.Cells[colId.Index].Value;
            // UTMs are detached first so none keeps the id of the removed group. Because || stops
            // at the first failure, the group row is not deleted if detaching failed.
            if (DbFunc.ExecuteNonQuery("update Utms set GroupId=null where GroupId=@id", new SqlParameter("@id", id)) == -2 ||
                DbFunc.ExecuteNonQuery("delete from UtmGroups where Id=@id", new SqlParameter("@id", id)) == -2)
            {
                Messages.Error(this, "Ошибка удаления");
            }
            FillTable();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            tableGroups = new DataGridView();
            colId = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnAdd = new Button();
            btnEdit = new Button();
            btnDel = new Button();
            btnClose = new Button();
            ((ISupportInitialize)tableGroups).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableGroups
            // 
            tableGroups.AllowUserToAddRows = false;
            tableGroups.AllowUserToDeleteRows = false;
            tableGroups.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            tableGroups.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableGroups.Columns.AddRange(new DataGridViewColumn[] { colId, colName });
            tableGroups.Dock = DockStyle.Fill;
            tableGroups.MultiSelect = false;
            tableGroups.Name = "tableGroups";
            tableGroups.ReadOnly = true;
            tableGroups.RowHeadersWidth = 25;
            tableGroups.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableGroups.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnEdit_Click(s, e); };
            // 
            // colId
            // 
            colId.HeaderText = "Ид";
            colId.Name = "colId";
            colId.Visible = false;
            // 
            // colName
            // 
            colName.HeaderText = "Группа";
            colName.Name = "colName";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(btnAdd);
            flowLayoutPanel1.Controls.Add(btnEdit);
            flowLayoutPanel1.Controls.Add(btnDel);
            flowLayoutPanel1.Controls.Add(btnClose);
            flowLayoutPanel1.Dock = DockStyle.Right;
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(124, 250);
            // 
            // btnAdd
            // 
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(115, 23);
            btnAdd.Text = "Добавить";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new System.EventHandler(btnAdd_Click);
            // 
            // btnEdit
            // 
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(115, 23);
            btnEdit.Text = "Переименовать";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += new System.EventHandler(btnEdit_Click);
            // 
            // btnDel
            // 
            btnDel.Name = "btnDel";
            btnDel.Size = new System.Drawing.Size(115, 23);
            btnDel.Text = "Удалить";
            btnDel.UseVisualStyleBackColor = true;
            btnDel.Click += new System.EventHandler(btnDel_Click);
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(115, 23);
            btnClose.Text = "Закрыть";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // DUtmGroup
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(420, 250);
            Controls.Add(tableGroups);
            Controls.Add(flowLayoutPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DUtmGroup";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Группы УТМ";
            ((ISupportInitialize)tableGroups).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
