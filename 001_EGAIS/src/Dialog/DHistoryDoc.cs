/*
 * Shows a read-only grid of status changes for one document, loaded from LogDoc by section type
 * and document id and ordered by change date, then id. The query returns two blank columns that
 * the constructor fills with status names after loading, reading the numbers from two hidden
 * columns. The section kind given to the constructor decides which status enum translates those
 * numbers. Double-clicking a row hands that row's file name to the file opener.
 */
using EGAIS.Utils;
using libMain.Database;
using talveRia.Enums;
using talveRia.Utils;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace EGAIS.Dialog
{
    /// <summary>
    /// Status history of a document (LogDoc): date, old and new status, and the file that changed
    /// the status. A double-click opens the file.
    /// </summary>
    public class DHistoryDoc : JDialog
    {
        /// <summary>
        /// Picks the status enum in GetStateName; it is set before the grid is filled because the
        /// naming pass in the constructor reads it.
        /// </summary>
        private readonly EnumTabType docType;

        private IContainer components;
        private DataGridView tableHistory;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colOldStateId;
        private DataGridViewTextBoxColumn colNewStateId;
        private DataGridViewTextBoxColumn colOldState;
        private DataGridViewTextBoxColumn colNewState;
        private DataGridViewTextBoxColumn colFName;
        private Button btnClose;

        public DHistoryDoc(IWin32Window owner, EnumTabType docType, int docId)
        {
            this.docType = docType;
            InitializeComponent();
            Owner = owner as Form;
            Text = "История документа (" + UtilEnums<EnumTabType>.GetDescription(docType.ToString()) + ")";
            // The six selected columns map by position onto the six grid columns; the two empty
            // strings fill the visible name columns and are overwritten below.
            DbFunc.GetTable(tableHistory, "select ChangeDate, OldState, NewState, '', '', fname from LogDoc where DocType=@type and DocId=@id order by ChangeDate, id",
                new[] { new SqlParameter("@type", (short)docType), new SqlParameter("@id", docId) });
            // Runs after loading, so each visible status name comes from the hidden numeric cell
            // of the same row.
            foreach (DataGridViewRow row in tableHistory.Rows)
            {
                row.Cells[colOldState.Index].Value = GetStateName(row.Cells[colOldStateId.Index].Value);
                row.Cells[colNewState.Index].Value = GetStateName(row.Cells[colNewStateId.Index].Value);
            }
        }

        /// <summary>
        /// Status name from the section's status enum; an unknown value is shown as a number
        /// </summary>
        private string GetStateName(object state)
        {
            // An empty cell or a database null gives empty text rather than a conversion error.
            if (state == null || state == DBNull.Value) return string.Empty;
            int n = Convert.ToInt32(state);
            switch (docType)
            {
                case EnumTabType.WayBill: return StateName<EnumStatusTtn>(n);
                case EnumTabType.Act:
                case EnumTabType.ActShop:
                // All three act kinds share one status enum.
                case EnumTabType.ActR3: return StateName<EnumStatusActCharge>(n);
                default: return StateName<EnumStatusDocument>(n);
            }
        }

        private static string StateName<T>(int n)
        {
            // A number that is not a member of T is shown as digits, for example 7 becomes "7"; a
            // member is shown by its description.
            return Enum.IsDefined(typeof(T), n) ? UtilEnums<T>.GetDescription(Enum.GetName(typeof(T), n)) : n.ToString();
        }

        private void tableHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives row index -1 and is ignored.
            if (e.RowIndex < 0) return;
            // Appending an empty string turns a null cell into "" instead of failing on ToString.
            UtilsMore.OpenFile(tableHistory.Rows[e.RowIndex].Cells[colFName.Index].Value + string.Empty);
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
            var dateStyle = new DataGridViewCellStyle();
            tableHistory = new DataGridView();
            colDate = new DataGridViewTextBoxColumn();
            colOldStateId = new DataGridViewTextBoxColumn();
            colNewStateId = new DataGridViewTextBoxColumn();
            colOldState = new DataGridViewTextBoxColumn();
            colNewState = new DataGridViewTextBoxColumn();
            colFName = new DataGridViewTextBoxColumn();
            btnClose = new Button();
            ((ISupportInitialize)tableHistory).BeginInit();
            SuspendLayout();
            // 
            // tableHistory
            // 
            tableHistory.AllowUserToAddRows = false;
            tableHistory.AllowUserToDeleteRows = false;
            tableHistory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            tableHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableHistory.Columns.AddRange(new DataGridViewColumn[] { colDate, colOldStateId, colNewStateId, colOldState, colNewState, colFName });
            tableHistory.Dock = DockStyle.Fill;
            tableHistory.Name = "tableHistory";
            tableHistory.ReadOnly = true;
            tableHistory.RowHeadersWidth = 25;
            tableHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableHistory.CellDoubleClick += new DataGridViewCellEventHandler(tableHistory_CellDoubleClick);
            // 
            // colDate
            // 
            dateStyle.Format = "dd.MM.yyyy HH:mm:ss";
            colDate.DefaultCellStyle = dateStyle;
            colDate.HeaderText = "Дата";
            colDate.Name = "colDate";
            colDate.FillWeight = 60;
            // 
            // colOldStateId
            // 
            colOldStateId.Name = "colOldStateId";
            colOldStateId.Visible = false;
            // 
            // colNewStateId
            // 
            colNewStateId.Name = "colNewStateId";
            colNewStateId.Visible = false;
            // 
            // colOldState
            // 
            colOldState.HeaderText = "Прежний статус";
            colOldState.Name = "colOldState";
            // 
            // colNewState
            // 
            colNewState.HeaderText = "Новый статус";
            colNewState.Name = "colNewState";
            // 
            // colFName
            // 
            colFName.HeaderText = "Файл";
            colFName.Name = "colFName";
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Dock = DockStyle.Bottom;
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.Text = "Закрыть";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // DHistoryDoc
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(640, 300);
            Controls.Add(tableHistory);
            Controls.Add(btnClose);
            MinimizeBox = false;
            Name = "DHistoryDoc";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)tableHistory).EndInit();
            ResumeLayout(false);
        }
    }
}
