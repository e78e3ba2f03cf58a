/*
 * Lists movement-registration notices (TTNInformBReg rows) for the current UTM id in an upper
 * grid, optionally narrowed to one WBRegId. Double-clicking a notice loads its content lines into
 * the lower grid. The filter dictionary is shared state: the constructor and Find set it, while
 * refresh, UpdatePanel without noCloseDoc, and delete clear it. Every reload of the upper grid
 * also empties the lower grid, so the content shown always belongs to a notice the user picked
 * after the last reload. Deletion needs a Yes answer and a password equal to Requisites.Pass
 * before DbFunc.DeleteInformBReg runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using libMain;
using libMain.Database;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.Panel;
using talveRia.Utils;

namespace EGAIS.Panels
{
    public class PanelInformBReg : MainPanelClass
    {
        #region Components
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer4;
        private GroupBox groupBox5;
        private DataGridView tableTTNInformBReg;
        private GroupBox groupBox6;
        private DataGridView tableTTNInformBRegContent;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnRefresh;
        private Panel panel1;
        private Button btnDelete;
        private DataGridViewTextBoxColumn colTTNInfBSpecIdentity;
        private DataGridViewTextBoxColumn colTTNInfBSpecInformBRegId;
        private DataGridViewTextBoxColumn colSpecBottlingDate;
        private DataGridViewTextBoxColumn colTTNInfBId;
        private DataGridViewTextBoxColumn colTTNInfBRegId;
        private DataGridViewTextBoxColumn colTTNInfBIdentity;
        private DataGridViewTextBoxColumn colTTNInfBEgaisFixNumber;
        private DataGridViewTextBoxColumn colTTNInfBEgaisFixDate;
        private DataGridViewTextBoxColumn colTTNInfBWbNumber;
        private DataGridViewTextBoxColumn colTTNInfBWbDate;
        private DataGridViewTextBoxColumn colTTNInfBShipperId;
        private DataGridViewTextBoxColumn colTTNInfBShipper;
        private DataGridViewTextBoxColumn colTTNInfBConsigneeId;
        private DataGridViewTextBoxColumn colTTNInfBConsignee;
        private DataGridViewTextBoxColumn colTTNInfBFName;
        #endregion
        /// <summary>
        /// Only the ByInformB key is read when building the query; other keys are ignored. A null
        /// dictionary skips filtering in FillTableTtnInformBReg.
        /// </summary>
        private Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();

        public PanelInformBReg()
        {
            InitializeComponent();
        }


        public PanelInformBReg(Dictionary<EnumFilter, string> f) : this()
        {
            filter = f;
        }

        public override EnumTabType GetTabType()
        {
            return EnumTabType.InformBReg;
        }

        public override int GetDocId()
        {
            return -1;
        }

        /// <summary>
        /// The SELECT lists twelve columns in the same order as the twelve columns of
        /// tableTTNInformBReg. The UTM id is concatenated into the text, while the WBRegId filter
        /// goes through a parameter.
        /// </summary>
        private void FillTableTtnInformBReg()
        {
            var query = @"SELECT a.Id, a.WBRegId, a.[Identity], a.EGAISFixNumber, a.EGAISFixDate, a.WBNUMBER, a.WBDate, a.ClientRegIdSender, b.ShortName, a.ClientRegIdReceiver, c.ShortName, a.fname FROM TTNInformBReg a left join Clients b on a.ClientRegIdSender = b.ClientRegId left join Clients c on a.ClientRegIdReceiver = c.ClientRegId where a.utmid=" + Requisites.UtmId;
            var parameters = new List<SqlParameter>();

            if (filter != null)
            {
                foreach (var f in filter)
                {
                    if (f.Key == EnumFilter.ByInformB)
                    {
                            // Dictionary keys are unique, so at most one such clause is added. A
                            // null value becomes an empty string, which then matches only rows
                            // whose WBRegId is empty.
                            query += " and a.WBRegId=@WBRegId";
                            parameters.Add(new SqlParameter("@WBRegId", f.Value ?? string.Empty));
                    }
                }
            }
            DbFunc.GetTable(tableTTNInformBReg, query, parameters.ToArray());
            // The previous content rows may belong to a notice that is no longer listed, so they
            // are dropped.
            tableTTNInformBRegContent.Rows.Clear();
        }

        /// <summary>
        /// The id is the value of the hidden Id column of a header row, matched against BaseId of
        /// the content table.
        /// </summary>
        private void FillTableTtnInformBRegContent(string id)
        {
            DbFunc.GetTable(tableTTNInformBRegContent,
                "select [Identity],InformBRegId,BottlingDate from TTNInformBRegContent where BaseId=@BaseId",
                new[] { new SqlParameter("@BaseId", id) });
        }

        public override string GetTip()
        {
            return "Регистрация движения";
        }

        public override bool Closing()
        {
            return true;
        }

        public override void Init()
        {
            FillTableTtnInformBReg();
        }

        public override void UpdatePanel(bool noCloseDoc = false)
        {
            // With noCloseDoc true the current filter is kept. Otherwise it is emptied and all
            // notices for the UTM come back.
            if (!noCloseDoc)
            {
                filter.Clear();
            }
            FillTableTtnInformBReg();
            tableTTNInformBRegContent.Rows.Clear();
        }

        public override void Find(Dictionary<EnumFilter, string> f)
        {
            // Replaces the filter rather than merging with it, so earlier criteria are lost.
            filter = f;
            FillTableTtnInformBReg();
        }

        public override ToolStripItem[] GetMenu()
        {
            return null;
        }

        public override Control GetBarcodeControl()
        {
            return null;
        }

        private void tableTTNInformBReg_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header row, which has no notice behind it.
            if (e == null || e.RowIndex == -1)
                return;

            FillTableTtnInformBRegContent(tableTTNInformBReg.Rows[e.RowIndex].Cells[colTTNInfBId.Name].Value.ToString());
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            filter.Clear();
            FillTableTtnInformBReg();
            tableTTNInformBRegContent.Rows.Clear();
        }

        private void tableTTNInformBReg_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // When either value is null, Handled stays false and the grid falls back to its own
            // comparison.
            if (e.CellValue1 == null || e.CellValue2 == null)
            {
                e.Handled = false;
                return;
            }

            e.SortResult = UtilsDataGrid.CompareCellValues(e.CellValue1, e.CellValue2);
            e.Handled = true;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (tableTTNInformBReg.CurrentRow == null)
                return;

            if (Messages.Question(this, "Удалить выделенную регистрацию движения?") == DialogResult.Yes)
            {
                #region checkPass
                // Cancelling the dialog or entering a different password leaves without deleting
                // and without any message.
                InputDialog id = new InputDialog("Введите пароль", true);
                if (id.ShowDialog() == DialogResult.OK)
                {
                    if (!id.GetPassword().Equals(Requisites.Pass))
                        return;
                }
                else
                    return;
                #endregion
                // Uses the hidden Id of the current row. Reloading afterwards also clears the
                // content grid.
                DbFunc.DeleteInformBReg(tableTTNInformBReg.CurrentRow.Cells[colTTNInfBId.Index].Value.ToString());
                filter.Clear();
                FillTableTtnInformBReg();
            }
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
        /// Builds a top button strip over a horizontal split, with notices above and content below.
        /// Three date columns use dd.MM.yyyy, and the Id, shipper-id and consignee-id columns are
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle bottlingDateStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle egaisFixDateStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle wbDateStyle = new DataGridViewCellStyle();
            splitContainer4 = new SplitContainer();
            groupBox5 = new GroupBox();
            tableTTNInformBReg = new DataGridView();
            groupBox6 = new GroupBox();
            tableTTNInformBRegContent = new DataGridView();
            colTTNInfBSpecIdentity = new DataGridViewTextBoxColumn();
            colTTNInfBSpecInformBRegId = new DataGridViewTextBoxColumn();
            colSpecBottlingDate = new DataGridViewTextBoxColumn();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnRefresh = new Button();
            btnDelete = new Button();
            panel1 = new Panel();
            colTTNInfBId = new DataGridViewTextBoxColumn();
            colTTNInfBRegId = new DataGridViewTextBoxColumn();
            colTTNInfBIdentity = new DataGridViewTextBoxColumn();
            colTTNInfBEgaisFixNumber = new DataGridViewTextBoxColumn();
            colTTNInfBEgaisFixDate = new DataGridViewTextBoxColumn();
            colTTNInfBWbNumber = new DataGridViewTextBoxColumn();
            colTTNInfBWbDate = new DataGridViewTextBoxColumn();
            colTTNInfBShipperId = new DataGridViewTextBoxColumn();
            colTTNInfBShipper = new DataGridViewTextBoxColumn();
            colTTNInfBConsigneeId = new DataGridViewTextBoxColumn();
            colTTNInfBConsignee = new DataGridViewTextBoxColumn();
            colTTNInfBFName = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)splitContainer4).BeginInit();
            splitContainer4.Panel1.SuspendLayout();
            splitContainer4.Panel2.SuspendLayout();
            splitContainer4.SuspendLayout();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tableTTNInformBReg).BeginInit();
            groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tableTTNInformBRegContent).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer4
            // 
            splitContainer4.Dock = DockStyle.Fill;
            splitContainer4.Location = new Point(0, 0);
            splitContainer4.Name = "splitContainer4";
            splitContainer4.Orientation = Orientation.Horizontal;
            splitContainer4.Panel1.Controls.Add(groupBox5);
            splitContainer4.Panel2.Controls.Add(groupBox6);
            splitContainer4.Size = new Size(725, 414);
            splitContainer4.SplitterDistance = 186;
            splitContainer4.TabIndex = 1;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(tableTTNInformBReg);
            groupBox5.Dock = DockStyle.Fill;
            groupBox5.Location = new Point(0, 0);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(725, 186);
            groupBox5.TabIndex = 1;
            groupBox5.TabStop = false;
            groupBox5.Text = "Уведомление регистрации ТТН";
            // 
            // tableTTNInformBReg
            // 
            tableTTNInformBReg.AllowUserToAddRows = false;
            tableTTNInformBReg.AllowUserToDeleteRows = false;
            tableTTNInformBReg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableTTNInformBReg.Columns.AddRange(new DataGridViewColumn[]
            {
                colTTNInfBId,
                colTTNInfBRegId,
                colTTNInfBIdentity,
                colTTNInfBEgaisFixNumber,
                colTTNInfBEgaisFixDate,
                colTTNInfBWbNumber,
                colTTNInfBWbDate,
                colTTNInfBShipperId,
                colTTNInfBShipper,
                colTTNInfBConsigneeId,
                colTTNInfBConsignee,
                colTTNInfBFName
            });
            tableTTNInformBReg.Dock = DockStyle.Fill;
            tableTTNInformBReg.Location = new Point(3, 16);
            tableTTNInformBReg.Name = "tableTTNInformBReg";
            tableTTNInformBReg.ReadOnly = true;
            tableTTNInformBReg.RowHeadersWidth = 25;
            tableTTNInformBReg.Size = new Size(719, 167);
            tableTTNInformBReg.TabIndex = 2;
            tableTTNInformBReg.CellDoubleClick += new DataGridViewCellEventHandler(tableTTNInformBReg_CellDoubleClick);
            tableTTNInformBReg.SortCompare += new DataGridViewSortCompareEventHandler(tableTTNInformBReg_SortCompare);
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(tableTTNInformBRegContent);
            groupBox6.Dock = DockStyle.Fill;
            groupBox6.Location = new Point(0, 0);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(725, 224);
            groupBox6.TabIndex = 1;
            groupBox6.TabStop = false;
            groupBox6.Text = "Спецификация уведомления";
            // 
            // tableTTNInformBRegContent
            // 
            tableTTNInformBRegContent.AllowUserToAddRows = false;
            tableTTNInformBRegContent.AllowUserToDeleteRows = false;
            tableTTNInformBRegContent.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            tableTTNInformBRegContent.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableTTNInformBRegContent.Columns.AddRange(new DataGridViewColumn[]
            {
                colTTNInfBSpecIdentity,
                colTTNInfBSpecInformBRegId,
                colSpecBottlingDate
            });
            tableTTNInformBRegContent.Dock = DockStyle.Fill;
            tableTTNInformBRegContent.Location = new Point(3, 16);
            tableTTNInformBRegContent.Name = "tableTTNInformBRegContent";
            tableTTNInformBRegContent.ReadOnly = true;
            tableTTNInformBRegContent.RowHeadersWidth = 25;
            tableTTNInformBRegContent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            tableTTNInformBRegContent.Size = new Size(719, 205);
            tableTTNInformBRegContent.TabIndex = 2;
            // 
            // colTTNInfBSpecIdentity
            // 
            colTTNInfBSpecIdentity.HeaderText = "Ид";
            colTTNInfBSpecIdentity.Name = "colTTNInfBSpecIdentity";
            colTTNInfBSpecIdentity.ReadOnly = true;
            // 
            // colTTNInfBSpecInformBRegId
            // 
            colTTNInfBSpecInformBRegId.HeaderText = "Идентификатор раздела Б справки";
            colTTNInfBSpecInformBRegId.Name = "colTTNInfBSpecInformBRegId";
            colTTNInfBSpecInformBRegId.ReadOnly = true;
            // 
            // colSpecBottlingDate
            // 
            bottlingDateStyle.Format = "dd.MM.yyyy";
            colSpecBottlingDate.DefaultCellStyle = bottlingDateStyle;
            colSpecBottlingDate.HeaderText = "Дата розлива";
            colSpecBottlingDate.Name = "colSpecBottlingDate";
            colSpecBottlingDate.ReadOnly = true;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(btnRefresh);
            flowLayoutPanel1.Controls.Add(btnDelete);
            flowLayoutPanel1.Dock = DockStyle.Top;
            flowLayoutPanel1.Location = new Point(0, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(725, 31);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // btnRefresh
            // 
            btnRefresh.Location = new Point(3, 3);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(75, 23);
            btnRefresh.TabIndex = 0;
            btnRefresh.Text = "Перечитать";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            // 
            // btnDelete
            // 
            btnDelete.Location = new Point(84, 3);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 1;
            btnDelete.Text = "Удалить";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new EventHandler(btnDelete_Click);
            // 
            // panel1
            // 
            panel1.Controls.Add(splitContainer4);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 31);
            panel1.Name = "panel1";
            panel1.Size = new Size(725, 414);
            panel1.TabIndex = 3;
            // 
            // colTTNInfBId
            // 
            colTTNInfBId.HeaderText = "ID";
            colTTNInfBId.Name = "colTTNInfBId";
            colTTNInfBId.ReadOnly = true;
            colTTNInfBId.Visible = false;
            // 
            // colTTNInfBRegId
            // 
            colTTNInfBRegId.HeaderText = "Ид ТТН";
            colTTNInfBRegId.Name = "colTTNInfBRegId";
            colTTNInfBRegId.ReadOnly = true;
            // 
            // colTTNInfBIdentity
            // 
            colTTNInfBIdentity.HeaderText = "Ид";
            colTTNInfBIdentity.Name = "colTTNInfBIdentity";
            colTTNInfBIdentity.ReadOnly = true;
            // 
            // colTTNInfBEgaisFixNumber
            // 
            colTTNInfBEgaisFixNumber.HeaderText = "ИД ЕГАИС";
            colTTNInfBEgaisFixNumber.Name = "colTTNInfBEgaisFixNumber";
            colTTNInfBEgaisFixNumber.ReadOnly = true;
            // 
            // colTTNInfBEgaisFixDate
            // 
            egaisFixDateStyle.Format = "dd.MM.yyyy";
            colTTNInfBEgaisFixDate.DefaultCellStyle = egaisFixDateStyle;
            colTTNInfBEgaisFixDate.HeaderText = "Дата ЕГАИС";
            colTTNInfBEgaisFixDate.Name = "colTTNInfBEgaisFixDate";
            colTTNInfBEgaisFixDate.ReadOnly = true;
            // 
            // colTTNInfBWbNumber
            // 
            colTTNInfBWbNumber.HeaderText = "Номер ТТН";
            colTTNInfBWbNumber.Name = "colTTNInfBWbNumber";
            colTTNInfBWbNumber.ReadOnly = true;
            // 
            // colTTNInfBWbDate
            // 
            wbDateStyle.Format = "dd.MM.yyyy";
            colTTNInfBWbDate.DefaultCellStyle = wbDateStyle;
            colTTNInfBWbDate.HeaderText = "Дата ТТН";
            colTTNInfBWbDate.Name = "colTTNInfBWbDate";
            colTTNInfBWbDate.ReadOnly = true;
            // 
            // colTTNInfBShipperId
            // 
            colTTNInfBShipperId.HeaderText = "Ид отправителя";
            colTTNInfBShipperId.Name = "colTTNInfBShipperId";
            colTTNInfBShipperId.ReadOnly = true;
            colTTNInfBShipperId.Visible = false;
            // 
            // colTTNInfBShipper
            // 
            colTTNInfBShipper.HeaderText = "Отправитель";
            colTTNInfBShipper.Name = "colTTNInfBShipper";
            colTTNInfBShipper.ReadOnly = true;
            // 
            // colTTNInfBConsigneeId
            // 
            colTTNInfBConsigneeId.HeaderText = "Ид получателя";
            colTTNInfBConsigneeId.Name = "colTTNInfBConsigneeId";
            colTTNInfBConsigneeId.ReadOnly = true;
            colTTNInfBConsigneeId.Visible = false;
            // 
            // colTTNInfBConsignee
            // 
            colTTNInfBConsignee.HeaderText = "Получатель";
            colTTNInfBConsignee.Name = "colTTNInfBConsignee";
            colTTNInfBConsignee.ReadOnly = true;
            // 
            // colTTNInfBFName
            // 
            colTTNInfBFName.HeaderText = "Файл XML";
            colTTNInfBFName.Name = "colTTNInfBFName";
            colTTNInfBFName.ReadOnly = true;
            // 
            // PanelInformBReg
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Controls.Add(flowLayoutPanel1);
            Name = "PanelInformBReg";
            Size = new Size(725, 445);
            splitContainer4.Panel1.ResumeLayout(false);
            splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer4).EndInit();
            splitContainer4.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tableTTNInformBReg).EndInit();
            groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tableTTNInformBRegContent).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
