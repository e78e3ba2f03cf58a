/*
 * Dialog that lists rows passed in by the caller and lets the user link each row to an AlcCode.
 * The first array supplies column names; a button column and a description column are appended
 * after them, and the later arrays become grid rows. Pressing a row's button opens DFindAp. The
 * chosen code is written into the button cell and inserted into ApLinks with the row's article,
 * name, capacity, alcohol volume and product code. It is then logged against the matching Ap
 * record.
 */
using EGAIS.Utils;
using libMain.Database;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Utils;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;

namespace EGAIS.Dialog
{
    public class DLogTable : JDialog
    {
        private System.ComponentModel.IContainer components;
        private GfDataGridView tableLogArticleSale;

        /// <summary>
        /// Created with the form and added after the data columns, so its Index follows them; the
        /// click handler compares against that Index.
        /// </summary>
        readonly DataGridViewButtonColumn colBtnChoise = new DataGridViewButtonColumn();

        public DLogTable(List<object[]> rows)
        {
            InitializeComponent();

            try
            {
                // rows[0] is a header row, and each value becomes both column name and header
                // text; an empty list throws here and is caught below.
                foreach (var f in rows[0])
                {
                    tableLogArticleSale.Columns.Add(f + "", f + "");
                }

                colBtnChoise.Name = "colBtnChoise";
                colBtnChoise.HeaderText = "Выбор алккода";
                tableLogArticleSale.Columns.Add(colBtnChoise);

                tableLogArticleSale.Columns.Add("colDescription", "Описание");

                // Data rows fill cells in column order; the click handler reads cells 0 to 4 as
                // article, name, capacity, alcohol volume and product code.
                for (int i = 1; i < rows.Count; i++)
                {
                    tableLogArticleSale.Rows.Add(rows[i]);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the dialog still opens with whatever columns
                // and rows were added before the failure.
                Log.Add(ex.Message, ex.StackTrace);
                Messages.Error(this, ex.Message);
            }
        }

        private void tableLogArticleSale_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                // Esc closes the dialog with Cancel.
                DialogResult = DialogResult.Cancel;
            }
        }

        private void tableLogArticleSale_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the button column react.
            if (e.ColumnIndex == colBtnChoise.Index)
            {
                var fr = new DFindAp(false, false);
                fr.SetMultiSelect(false);
                if (fr.ShowDialog() == DialogResult.OK)
                {
                    var s = fr.GetSelectedRows();
                    if (s.Length > 0)
                    {
                        // Multi-select is off, so only the first selected row's AlcCode is used.
                        var r = fr.GetAlcCode(s[0]).Id;

                        tableLogArticleSale.Rows[e.RowIndex].Cells[colBtnChoise.Index].Value = r;

                        var verQuery = "insert into ApLinks([AlcCode],[Article],[GoodName],[Capacity],[AlcVolume],[ProductVCode]) values(@alccode, @article, @name, @capacity, @alcvolume, @productVCode)";

                        // Both numbers are parsed first with dots turned into commas, then with
                        // commas turned into dots, so either separator works. For example, "0.75"
                        // in a dot culture becomes "0,75" and fails, because NumberStyles.Float
                        // allows no thousands separator; the second try then parses "0.75".
                        if (!Decimal.TryParse(tableLogArticleSale.Rows[e.RowIndex].Cells[2].Value.ToString().Replace('.', ','), NumberStyles.Float, CultureInfo.CurrentCulture, out decimal capacity) || !Decimal.TryParse(tableLogArticleSale.Rows[e.RowIndex].Cells[3].Value.ToString().Replace('.', ','), NumberStyles.Float, CultureInfo.CurrentCulture, out decimal alcVolume))
                        {
                            if (!Decimal.TryParse(tableLogArticleSale.Rows[e.RowIndex].Cells[2].Value.ToString().Replace(',', '.'), NumberStyles.Float, CultureInfo.CurrentCulture, out capacity) || !Decimal.TryParse(tableLogArticleSale.Rows[e.RowIndex].Cells[3].Value.ToString().Replace(',', '.'), NumberStyles.Float, CultureInfo.CurrentCulture, out alcVolume))
                            {
                                Messages.Error(this, "Ошибка преобразования ёмкости или % содержания спирта");
                                return;
                            }
                        }

                        // Article, name and product code are sent as raw cell values, capacity and
                        // volume as the parsed decimals.
                        var parameters = new[]
                        {
                            new SqlParameter("@alccode", r),
                            new SqlParameter("@article", tableLogArticleSale.Rows[e.RowIndex].Cells[0].Value),
                            new SqlParameter("@name", tableLogArticleSale.Rows[e.RowIndex].Cells[1].Value),
                            new SqlParameter("@capacity", capacity),
                            new SqlParameter("@alcvolume", alcVolume),
                            new SqlParameter("@productVCode", tableLogArticleSale.Rows[e.RowIndex].Cells[4].Value)
                        };
                        DbFunc.ExecuteNonQuery(verQuery, parameters);

                        // The log entry is written only when an Ap row with this AlcCode exists;
                        // its id is read with int.Parse.
                        verQuery = "select id from Ap where AlcCode=@ac";
                        var job = DbFunc.GetObject(verQuery, new[] { new SqlParameter("@ac", r) });
                        if (job != null)
                        {
                            DbFunc.AddToLogEvent(EnumTabType.Ap, int.Parse(job.ToString()), "+ Связанный артикул " + tableLogArticleSale.Rows[e.RowIndex].Cells[0].Value, ToString());
                        }
                    }
                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a read-only grid filling the form; its columns come only from the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLogArticleSale = new EGAIS.Utils.GfDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.tableLogArticleSale)).BeginInit();
            this.SuspendLayout();
            this.tableLogArticleSale.AllowUserToAddRows = false;
            this.tableLogArticleSale.AllowUserToDeleteRows = false;
            this.tableLogArticleSale.AllowUserToOrderColumns = true;
            this.tableLogArticleSale.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLogArticleSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLogArticleSale.Location = new System.Drawing.Point(0, 0);
            this.tableLogArticleSale.Name = "tableLogArticleSale";
            this.tableLogArticleSale.ReadOnly = true;
            this.tableLogArticleSale.RowHeadersWidth = 25;
            this.tableLogArticleSale.Size = new System.Drawing.Size(742, 318);
            this.tableLogArticleSale.TabIndex = 3;
            this.tableLogArticleSale.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableLogArticleSale_CellContentClick);
            this.tableLogArticleSale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tableLogArticleSale_KeyDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 318);
            this.Controls.Add(this.tableLogArticleSale);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DLogTable";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Лог";
            ((System.ComponentModel.ISupportInitialize)(this.tableLogArticleSale)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
