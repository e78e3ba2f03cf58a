/*
 * Runs a query against the external database through libMain.Database.ExternalDb and shows the
 * result in a read-only grid so the user can pick a row. A caller passes SQL and named values to
 * UpdateTable, which stores them in the sql and param fields and then calls FillTable. Column
 * widths from the previous fill are kept across refills by column index. After the dialog closes,
 * GetSelectedRows and both GetValue overloads read straight from the grid. The search box hides
 * the rows whose first two cells do not contain the filter text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using talveRia.MoreClass;
using talveRia.Utils;

namespace EGAIS.Dialog {
    /// <summary>Универсальный диалог вывода таблицы из внешней БД</summary>
    public class DExtTable : EGAIS.Utils.JDialog {
        public DExtTable() {
            InitializeComponent();
        }
        string sql;
        IContainer components;
        DataGridView tableExt;
        TableLayoutPanel tableLayoutPanel1;
        Button btnOk;
        Button btnCancel;
        TextBox tbFilter;
        FlowLayoutPanel flowLayoutPanel1;
        Button btnSearch;
        /// <summary>
        /// Converted query parameters, kept between calls so that FillTable can reuse them;
        /// UpdateTable clears and refills the list on each call.
        /// </summary>
        List<System.Data.Common.DbParameter> param=new List<System.Data.Common.DbParameter>();
        /// <summary>
        /// Column index mapped to width, captured just before a refill.
        /// </summary>
        Dictionary<int,int> sizeColumn=new Dictionary<int,int>();
        /// <summary>Обновить данные таблицы</summary>
        /// <param name="sql">Запрос</param>
        /// <param name="param">Параметры</param>
        public void UpdateTable(string sql,Dictionary<string,object> param=null) {
            // Widths are saved only when the grid already has columns, so the first fill keeps the
            // default widths.
            if (tableExt.ColumnCount>0) {
                sizeColumn.Clear();
                foreach (DataGridViewColumn c in tableExt.Columns) sizeColumn.Add(c.Index,c.Width);
            }
            this.param.Clear();
            this.param.AddRange(libMain.Database.ExternalDb.GetParameters(param,libMain.Requisites.Utm));
            this.sql=sql;
            FillTable();
            // Widths are restored by index, not by name: if column 0 was 120 wide, whatever column
            // comes first in the new result also gets 120.
            if (sizeColumn.Count>0) {
                foreach (DataGridViewColumn c in tableExt.Columns) {
                    if (sizeColumn.ContainsKey(c.Index)) c.Width=sizeColumn[c.Index];
                }
            }

        }

        void FillTable() {
            // With an empty query the grid is left untouched and only an error message is shown.
            if (string.IsNullOrEmpty(sql)) {
                Messages.Error(this,"Пустой запрос в связанную БД");
                return;
            }
            Cursor=Cursors.WaitCursor;
            ResultFunc rf=libMain.Database.ExternalDb.GetExtTable(tableExt,sql,param.ToArray());
            Cursor=Cursors.Default;
            // Failure comes back through ResultFunc rather than as an exception, so the grid keeps
            // whatever GetExtTable left in it.
            if (!rf.Result) {
                Messages.Error(this,rf.Mess);
            }
        }
        /// <summary>Возвращает индексы выбранных строк</summary>
        public int[] GetSelectedRows() {
            var rows=new int[tableExt.SelectedRows.Count];
            int i=0;
            // Indexes come in the order of the SelectedRows collection, which need not match the
            // visual row order.
            foreach (DataGridViewRow row in tableExt.SelectedRows) {
                rows[i++]=row.Index;
            }
            return rows;
        }
        /// <summary>Возвращает значение в определённой ячейке</summary>
        /// <param name="row">Строка</param>
        /// <param name="col">Колонка</param>
        public string GetValue(int row,int col) {
            // Out-of-range indexes give null, while an empty cell gives "", so callers can tell
            // the two apart; negative indexes are not checked.
            if (tableExt.ColumnCount<=col || tableExt.RowCount<=row) return null;
            return tableExt.Rows[row].Cells[col].Value?.ToString() ?? "";
        }
        /// <summary>Получить значение в текущей строке</summary>
        /// <param name="colNum">Ячейка</param>
        public string GetValue(int colNum) {
            if (tableExt.CurrentRow==null || tableExt.ColumnCount<=colNum) return null;
            // Adding string.Empty turns a null cell value into "".
            return tableExt.CurrentRow.Cells[colNum].Value+string.Empty;
        }
        public void SetMultiSelect(bool allow) {
            tableExt.MultiSelect=allow;
        }
        public void SetSelectionMode(DataGridViewSelectionMode mode) {
            tableExt.SelectionMode=mode;
        }
        void tableExt_DataError(object sender,DataGridViewDataErrorEventArgs e) {
            // Stops the grid from raising an exception when a cell value cannot be formatted.
            e.ThrowException=false;
        }

        void btnSearch_Click(object sender,EventArgs e) {
            Cursor=Cursors.WaitCursor;
            string filter=tbFilter.Text.Trim();
            // The trimmed filter needs at least two characters; a shorter one makes every row
            // visible again. Matching is case-insensitive, so "ab" matches "Cab".
            if (filter.Length>1) {
                // The grid cannot hide the row that holds the current cell, so the current cell is
                // cleared first.
                tableExt.CurrentCell=null;
                foreach (DataGridViewRow row in tableExt.Rows) {
                    bool show=false;
                    for (int i=0;i<2 && i<row.Cells.Count;i++) {
                        if (row.Cells[i].Value!=null && row.Cells[i].Value.ToString().IndexOf(filter,StringComparison.CurrentCultureIgnoreCase)>=0) {
                            show=true;
                            break;
                        }
                    }
                    row.Visible=show;
                }
            } else {
                foreach (DataGridViewRow row in tableExt.Rows) {
                    row.Visible=true;
                }
            }
            Cursor=Cursors.Default;
        }

        void tbFilter_KeyDown(object sender,KeyEventArgs e) {
            if (e.KeyData==Keys.Return) {
                // Passes null as the event arguments, which the search handler does not read.
                btnSearch_Click(sender,null);
            }
        }

        void btnOk_Click(object sender,EventArgs e) {
            // btnOk already closes the dialog with OK, so setting None here keeps the dialog open.
            if (tableExt.CurrentRow==null) {
                Messages.Warning(this,"Ничего не выбрано");
                DialogResult=DialogResult.None;
            }
        }

        void tableExt_CellDoubleClick(object sender,DataGridViewCellEventArgs e) {
            // A double-click on a column header arrives with RowIndex -1.
            if (e.RowIndex<0) return;
            // OK is set before the check so that btnOk_Click can put it back to None when no row
            // is current.
            DialogResult=DialogResult.OK;
            btnOk_Click(sender,e);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components!=null) components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            tableExt=new DataGridView();
            tableLayoutPanel1=new TableLayoutPanel();
            btnOk=new Button();
            btnCancel=new Button();
            tbFilter=new TextBox();
            flowLayoutPanel1=new FlowLayoutPanel();
            btnSearch=new Button();
            ((ISupportInitialize)tableExt).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();

            tableExt.AllowUserToAddRows=false;
            tableExt.AllowUserToDeleteRows=false;
            tableExt.ColumnHeadersHeightSizeMode=DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableExt.Dock=DockStyle.Fill;
            tableExt.Location=new Point(0,32);
            tableExt.MultiSelect=false;
            tableExt.Name="tableExt";
            tableExt.ReadOnly=true;
            tableExt.RowHeadersWidth=25;
            tableExt.SelectionMode=DataGridViewSelectionMode.FullRowSelect;
            tableExt.Size=new Size(742,246);
            tableExt.TabIndex=3;
            tableExt.CellDoubleClick+=tableExt_CellDoubleClick;
            tableExt.DataError+=tableExt_DataError;

            tableLayoutPanel1.ColumnCount=2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,50F));
            tableLayoutPanel1.Controls.Add(btnOk,0,0);
            tableLayoutPanel1.Controls.Add(btnCancel,1,0);
            tableLayoutPanel1.Dock=DockStyle.Bottom;
            tableLayoutPanel1.Location=new Point(0,278);
            tableLayoutPanel1.Name="tableLayoutPanel1";
            tableLayoutPanel1.RowCount=1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,50F));
            tableLayoutPanel1.Size=new Size(742,30);
            tableLayoutPanel1.TabIndex=4;

            btnOk.DialogResult=DialogResult.OK;
            btnOk.Dock=DockStyle.Right;
            btnOk.Location=new Point(293,3);
            btnOk.Name="btnOk";
            btnOk.Size=new Size(75,24);
            btnOk.TabIndex=0;
            btnOk.Text="OK";
            btnOk.UseVisualStyleBackColor=true;
            btnOk.Click+=btnOk_Click;

            btnCancel.DialogResult=DialogResult.Cancel;
            btnCancel.Location=new Point(374,3);
            btnCancel.Name="btnCancel";
            btnCancel.Size=new Size(75,23);
            btnCancel.TabIndex=1;
            btnCancel.Text="Отмена";
            btnCancel.UseVisualStyleBackColor=true;

            tbFilter.Location=new Point(3,3);
            tbFilter.Name="tbFilter";
            tbFilter.Size=new Size(648,20);
            tbFilter.TabIndex=5;
            tbFilter.KeyDown+=tbFilter_KeyDown;

            flowLayoutPanel1.Controls.Add(tbFilter);
            flowLayoutPanel1.Controls.Add(btnSearch);
            flowLayoutPanel1.Dock=DockStyle.Top;
            flowLayoutPanel1.Location=new Point(0,0);
            flowLayoutPanel1.Name="flowLayoutPanel1";
            flowLayoutPanel1.Size=new Size(742,32);
            flowLayoutPanel1.TabIndex=6;

            btnSearch.Location=new Point(657,3);
            btnSearch.Name="btnSearch";
            btnSearch.Size=new Size(75,23);
            btnSearch.TabIndex=6;
            btnSearch.Text="Поиск";
            btnSearch.UseVisualStyleBackColor=true;
            btnSearch.Click+=btnSearch_Click;

            AutoScaleDimensions=new SizeF(6F,13F);
            AutoScaleMode=AutoScaleMode.Font;
            CancelButton=btnCancel;
            ClientSize=new Size(742,308);
            Controls.Add(tableExt);
            Controls.Add(flowLayoutPanel1);
            Controls.Add(tableLayoutPanel1);
            MinimizeBox=false;
            Name="DExtTable";
            ShowIcon=false;
            ShowInTaskbar=false;
            StartPosition=FormStartPosition.CenterScreen;
            Text="Данные из связанной базы";
            ((ISupportInitialize)tableExt).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
