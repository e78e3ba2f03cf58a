/*
 * Shows the send queue of documents and queries for the current UTM, ordered by id, and lets
 * selected entries be removed. FillTable loads the rows and then replaces each numeric document
 * type with the description of its EnumDocSend member. Deleting runs one query per selected row
 * and reloads the grid afterwards.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using libMain;
using libMain.Database;
using talveRia.Enums;
using talveRia.Panel;
using talveRia.Utils;

namespace EGAIS.Panels
{
    /// <summary>
    /// Send queue of documents and queries of the current UTM (DocToSend): what, for which document,
    /// the value and the time not to send before. Selected rows can be removed from the queue.
    /// </summary>
    public class PanelDocToSend : MainPanelClass
    {
        private IContainer components;
        private DataGridView tableDocToSend;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colDocTypeId;
        private DataGridViewTextBoxColumn colDocType;
        private DataGridViewTextBoxColumn colDocId;
        private DataGridViewTextBoxColumn colValue;
        private DataGridViewTextBoxColumn colAfterDate;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnRefresh;
        private Button btnDel;

        public PanelDocToSend()
        {
            InitializeComponent();
        }

        public override string GetTip()
        {
            return "Очередь документов на отправку";
        }

        public override bool Closing()
        {
            return true;
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
            FillTable();
        }

        private void FillTable()
        {
            // The empty third column is a placeholder for the type text; the raw type number goes
            // into the hidden colDocTypeId column.
            DbFunc.GetTable(tableDocToSend, "select id, DocType, '', DocId, Value, AfterDate from DocToSend where UtmId=@utmId order by id",
                new[] { new SqlParameter("@utmId", Requisites.UtmId) });
            foreach (DataGridViewRow row in tableDocToSend.Rows)
            {
                int type;
                // Types that are EnumDocSend members show that member's description; other numbers
                // are shown as they are, e.g. 99 shows "99"; a value that does not parse leaves
                // the cell empty.
                if (int.TryParse(row.Cells[colDocTypeId.Index].Value + string.Empty, out type))
                {
                    row.Cells[colDocType.Index].Value = Enum.IsDefined(typeof(EnumDocSend), type)
                        ? UtilEnums<EnumDocSend>.GetDescription(((EnumDocSend)type).ToString()) : type.ToString();
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            FillTable();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (tableDocToSend.SelectedRows.Count == 0) return;
            if (Messages.Question(this, "Удалить выделенные документы из очереди?") == DialogResult.No) return;
            // Rows are deleted one at a time. The first -2 result shows an error and stops the
            // loop, and rows deleted before it stay deleted.
            foreach (DataGridViewRow row in tableDocToSend.SelectedRows)
            {
                if (DbFunc.ExecuteNonQuery("delete from DocToSend where id=@id", new SqlParameter("@id", row.Cells[colId.Index].Value)) == -2)
                {
                    Messages.Error(this, Properties.Resources.ErrorDelDoc);
                    break;
                }
            }
            // Reloads even after a failure, so the grid matches what is left in the queue.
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

        /// <summary>
        /// colId and colDocTypeId are hidden and hold the queue id and the raw type used by the
        /// handlers; the grid allows multi-row selection for deleting.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var dateStyle = new DataGridViewCellStyle();
            tableDocToSend = new DataGridView();
            colId = new DataGridViewTextBoxColumn();
            colDocTypeId = new DataGridViewTextBoxColumn();
            colDocType = new DataGridViewTextBoxColumn();
            colDocId = new DataGridViewTextBoxColumn();
            colValue = new DataGridViewTextBoxColumn();
            colAfterDate = new DataGridViewTextBoxColumn();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnRefresh = new Button();
            btnDel = new Button();
            ((ISupportInitialize)tableDocToSend).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableDocToSend
            // 
            tableDocToSend.AllowUserToAddRows = false;
            tableDocToSend.AllowUserToDeleteRows = false;
            tableDocToSend.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            tableDocToSend.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableDocToSend.Columns.AddRange(new DataGridViewColumn[] { colId, colDocTypeId, colDocType, colDocId, colValue, colAfterDate });
            tableDocToSend.Dock = DockStyle.Fill;
            tableDocToSend.Name = "tableDocToSend";
            tableDocToSend.ReadOnly = true;
            tableDocToSend.RowHeadersWidth = 25;
            tableDocToSend.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // colId
            // 
            colId.HeaderText = "Ид";
            colId.Name = "colId";
            colId.Visible = false;
            // 
            // colDocTypeId
            // 
            colDocTypeId.Name = "colDocTypeId";
            colDocTypeId.Visible = false;
            // 
            // colDocType
            // 
            colDocType.HeaderText = "Тип";
            colDocType.Name = "colDocType";
            // 
            // colDocId
            // 
            colDocId.HeaderText = "Ид документа";
            colDocId.Name = "colDocId";
            // 
            // colValue
            // 
            colValue.HeaderText = "Значение";
            colValue.Name = "colValue";
            // 
            // colAfterDate
            // 
            dateStyle.Format = "dd.MM.yyyy HH:mm";
            colAfterDate.DefaultCellStyle = dateStyle;
            colAfterDate.HeaderText = "Отправить после";
            colAfterDate.Name = "colAfterDate";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.Controls.Add(btnRefresh);
            flowLayoutPanel1.Controls.Add(btnDel);
            flowLayoutPanel1.Dock = DockStyle.Top;
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnRefresh
            // 
            btnRefresh.AutoSize = true;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Text = "Перечитать";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            // 
            // btnDel
            // 
            btnDel.AutoSize = true;
            btnDel.Name = "btnDel";
            btnDel.Text = "Удалить";
            btnDel.UseVisualStyleBackColor = true;
            btnDel.Click += new EventHandler(btnDel_Click);
            // 
            // PanelDocToSend
            // 
            Controls.Add(tableDocToSend);
            Controls.Add(flowLayoutPanel1);
            Name = "PanelDocToSend";
            Size = new System.Drawing.Size(725, 414);
            ((ISupportInitialize)tableDocToSend).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
