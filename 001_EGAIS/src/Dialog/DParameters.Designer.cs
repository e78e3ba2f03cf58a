namespace EGAIS.Dialog
{
    partial class DParameters
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnTest = new System.Windows.Forms.Button();
            this.cbQueryNewAp = new System.Windows.Forms.CheckBox();
            this.cbAutoQueryFormAB = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbUTMDelete = new System.Windows.Forms.CheckBox();
            this.cbQueryUtm = new System.Windows.Forms.CheckBox();
            this.numericUpPeriodQuery = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbAddressUtm = new System.Windows.Forms.TextBox();
            this.tbFsrarId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cbUpdateUITables = new System.Windows.Forms.CheckBox();
            this.tbAutoUpdateAddress = new System.Windows.Forms.TextBox();
            this.cbAutoUpdateAddress = new System.Windows.Forms.CheckBox();
            this.cbDelFileXmlHandLoad = new System.Windows.Forms.CheckBox();
            this.cbShowErrorLink = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbCashNumber = new System.Windows.Forms.TextBox();
            this.cbCheckSendAll = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbAutoTitleCheck = new System.Windows.Forms.CheckBox();
            this.cbCheckDublPDF417 = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericViewCountQuery = new System.Windows.Forms.NumericUpDown();
            this.cbCurl = new System.Windows.Forms.CheckBox();
            this.btnChoiseCurrentDir = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tbCurrentDir = new System.Windows.Forms.TextBox();
            this.cbAutoUpdate = new System.Windows.Forms.CheckBox();
            this.cbMinimizeTray = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpPeriodQuery)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericViewCountQuery)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(352, 308);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnTest);
            this.tabPage1.Controls.Add(this.cbQueryNewAp);
            this.tabPage1.Controls.Add(this.cbAutoQueryFormAB);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.tbAddressUtm);
            this.tabPage1.Controls.Add(this.tbFsrarId);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(344, 282);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ЕГАИС";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(289, 27);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(47, 23);
            this.btnTest.TabIndex = 66;
            this.btnTest.Text = "Тест";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // cbQueryNewAp
            // 
            this.cbQueryNewAp.AutoSize = true;
            this.cbQueryNewAp.Location = new System.Drawing.Point(12, 176);
            this.cbQueryNewAp.Name = "cbQueryNewAp";
            this.cbQueryNewAp.Size = new System.Drawing.Size(147, 17);
            this.cbQueryNewAp.TabIndex = 65;
            this.cbQueryNewAp.Text = "Запрашивать новые АП";
            this.cbQueryNewAp.UseVisualStyleBackColor = true;
            // 
            // cbAutoQueryFormAB
            // 
            this.cbAutoQueryFormAB.AutoSize = true;
            this.cbAutoQueryFormAB.Location = new System.Drawing.Point(12, 153);
            this.cbAutoQueryFormAB.Name = "cbAutoQueryFormAB";
            this.cbAutoQueryFormAB.Size = new System.Drawing.Size(211, 17);
            this.cbAutoQueryFormAB.TabIndex = 8;
            this.cbAutoQueryFormAB.Text = "Запрашивать справки 1/2 (РФУ1/2)";
            this.cbAutoQueryFormAB.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbUTMDelete);
            this.groupBox1.Controls.Add(this.cbQueryUtm);
            this.groupBox1.Controls.Add(this.numericUpPeriodQuery);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(6, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 89);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Опрос УТМ";
            // 
            // cbUTMDelete
            // 
            this.cbUTMDelete.AutoSize = true;
            this.cbUTMDelete.Enabled = false;
            this.cbUTMDelete.Location = new System.Drawing.Point(6, 63);
            this.cbUTMDelete.Name = "cbUTMDelete";
            this.cbUTMDelete.Size = new System.Drawing.Size(235, 17);
            this.cbUTMDelete.TabIndex = 8;
            this.cbUTMDelete.Text = "Удалять ссылки полученных документов";
            this.cbUTMDelete.UseVisualStyleBackColor = true;
            // 
            // cbQueryUtm
            // 
            this.cbQueryUtm.AutoSize = true;
            this.cbQueryUtm.Location = new System.Drawing.Point(6, 19);
            this.cbQueryUtm.Name = "cbQueryUtm";
            this.cbQueryUtm.Size = new System.Drawing.Size(196, 17);
            this.cbQueryUtm.TabIndex = 7;
            this.cbQueryUtm.Text = "Опрашивать УТМ автоматически";
            this.cbQueryUtm.UseVisualStyleBackColor = true;
            this.cbQueryUtm.CheckedChanged += new System.EventHandler(this.cbQueryUtm_CheckedChanged);
            // 
            // numericUpPeriodQuery
            // 
            this.numericUpPeriodQuery.Enabled = false;
            this.numericUpPeriodQuery.Location = new System.Drawing.Point(137, 37);
            this.numericUpPeriodQuery.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpPeriodQuery.Name = "numericUpPeriodQuery";
            this.numericUpPeriodQuery.Size = new System.Drawing.Size(99, 20);
            this.numericUpPeriodQuery.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Период опроса УТМ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(236, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "сек(0 - 10мин)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Адрес УТМ";
            // 
            // tbAddressUtm
            // 
            this.tbAddressUtm.Location = new System.Drawing.Point(79, 29);
            this.tbAddressUtm.Name = "tbAddressUtm";
            this.tbAddressUtm.Size = new System.Drawing.Size(204, 20);
            this.tbAddressUtm.TabIndex = 2;
            this.toolTip1.SetToolTip(this.tbAddressUtm, "http://localhost:8080/");
            // 
            // tbFsrarId
            // 
            this.tbFsrarId.Location = new System.Drawing.Point(143, 6);
            this.tbFsrarId.Name = "tbFsrarId";
            this.tbFsrarId.Size = new System.Drawing.Size(193, 20);
            this.tbFsrarId.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Идентификатор ФСРАР";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbUpdateUITables);
            this.tabPage2.Controls.Add(this.tbAutoUpdateAddress);
            this.tabPage2.Controls.Add(this.cbAutoUpdateAddress);
            this.tabPage2.Controls.Add(this.cbDelFileXmlHandLoad);
            this.tabPage2.Controls.Add(this.cbShowErrorLink);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.numericViewCountQuery);
            this.tabPage2.Controls.Add(this.cbCurl);
            this.tabPage2.Controls.Add(this.btnChoiseCurrentDir);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.tbCurrentDir);
            this.tabPage2.Controls.Add(this.cbAutoUpdate);
            this.tabPage2.Controls.Add(this.cbMinimizeTray);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(344, 282);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Программа";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cbUpdateUITables
            // 
            this.cbUpdateUITables.AutoSize = true;
            this.cbUpdateUITables.Location = new System.Drawing.Point(6, 52);
            this.cbUpdateUITables.Name = "cbUpdateUITables";
            this.cbUpdateUITables.Size = new System.Drawing.Size(148, 17);
            this.cbUpdateUITables.TabIndex = 73;
            this.cbUpdateUITables.Text = "Автообновление таблиц";
            this.toolTip1.SetToolTip(this.cbUpdateUITables, "Каждую минуту перечитывается список документов в открытых разделах");
            this.cbUpdateUITables.UseVisualStyleBackColor = true;
            // 
            // tbAutoUpdateAddress
            // 
            this.tbAutoUpdateAddress.Location = new System.Drawing.Point(6, 233);
            this.tbAutoUpdateAddress.Name = "tbAutoUpdateAddress";
            this.tbAutoUpdateAddress.Size = new System.Drawing.Size(334, 20);
            this.tbAutoUpdateAddress.TabIndex = 72;
            // 
            // cbAutoUpdateAddress
            // 
            this.cbAutoUpdateAddress.AutoSize = true;
            this.cbAutoUpdateAddress.Location = new System.Drawing.Point(6, 210);
            this.cbAutoUpdateAddress.Name = "cbAutoUpdateAddress";
            this.cbAutoUpdateAddress.Size = new System.Drawing.Size(182, 17);
            this.cbAutoUpdateAddress.TabIndex = 71;
            this.cbAutoUpdateAddress.Text = "Адрес обновления программы";
            this.cbAutoUpdateAddress.UseVisualStyleBackColor = true;
            this.cbAutoUpdateAddress.CheckedChanged += new System.EventHandler(this.cbAutoUpdateAddress_CheckedChanged);
            // 
            // cbDelFileXmlHandLoad
            // 
            this.cbDelFileXmlHandLoad.AutoSize = true;
            this.cbDelFileXmlHandLoad.Location = new System.Drawing.Point(167, 52);
            this.cbDelFileXmlHandLoad.Name = "cbDelFileXmlHandLoad";
            this.cbDelFileXmlHandLoad.Size = new System.Drawing.Size(173, 17);
            this.cbDelFileXmlHandLoad.TabIndex = 70;
            this.cbDelFileXmlHandLoad.Text = "Удалять xml ручной загрузки";
            this.toolTip1.SetToolTip(this.cbDelFileXmlHandLoad, "Удалять файлы, загружаемые через Сервис/Загрузить из файла XML");
            this.cbDelFileXmlHandLoad.UseVisualStyleBackColor = true;
            // 
            // cbShowErrorLink
            // 
            this.cbShowErrorLink.AutoSize = true;
            this.cbShowErrorLink.Location = new System.Drawing.Point(167, 29);
            this.cbShowErrorLink.Name = "cbShowErrorLink";
            this.cbShowErrorLink.Size = new System.Drawing.Size(164, 17);
            this.cbShowErrorLink.TabIndex = 69;
            this.cbShowErrorLink.Text = "Ошибки приёма документа";
            this.toolTip1.SetToolTip(this.cbShowErrorLink, "Вывод информации об ошибках приёма документов в строку состояния");
            this.cbShowErrorLink.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbCashNumber);
            this.groupBox2.Controls.Add(this.cbCheckSendAll);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cbAutoTitleCheck);
            this.groupBox2.Controls.Add(this.cbCheckDublPDF417);
            this.groupBox2.Location = new System.Drawing.Point(6, 140);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(334, 64);
            this.groupBox2.TabIndex = 68;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Разделы/Отправка чеков";
            // 
            // tbCashNumber
            // 
            this.tbCashNumber.Location = new System.Drawing.Point(217, 17);
            this.tbCashNumber.Name = "tbCashNumber";
            this.tbCashNumber.Size = new System.Drawing.Size(77, 20);
            this.tbCashNumber.TabIndex = 71;
            this.tbCashNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCashNumber_KeyPress);
            // 
            // cbCheckSendAll
            // 
            this.cbCheckSendAll.AutoSize = true;
            this.cbCheckSendAll.Location = new System.Drawing.Point(161, 44);
            this.cbCheckSendAll.Name = "cbCheckSendAll";
            this.cbCheckSendAll.Size = new System.Drawing.Size(133, 17);
            this.cbCheckSendAll.TabIndex = 70;
            this.cbCheckSendAll.Text = "Отправка всех чеков";
            this.toolTip1.SetToolTip(this.cbCheckSendAll, "Нажимая на кнопку Отправить, отправляются все неотправленные чеки");
            this.cbCheckSendAll.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(158, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 68;
            this.label6.Text = "№ кассы";
            // 
            // cbAutoTitleCheck
            // 
            this.cbAutoTitleCheck.AutoSize = true;
            this.cbAutoTitleCheck.Location = new System.Drawing.Point(6, 19);
            this.cbAutoTitleCheck.Name = "cbAutoTitleCheck";
            this.cbAutoTitleCheck.Size = new System.Drawing.Size(129, 17);
            this.cbAutoTitleCheck.TabIndex = 66;
            this.cbAutoTitleCheck.Text = "Автозаголовок чека";
            this.toolTip1.SetToolTip(this.cbAutoTitleCheck, "Автоматическое формирование заголовка чека");
            this.cbAutoTitleCheck.UseVisualStyleBackColor = true;
            // 
            // cbCheckDublPDF417
            // 
            this.cbCheckDublPDF417.AutoSize = true;
            this.cbCheckDublPDF417.Location = new System.Drawing.Point(6, 44);
            this.cbCheckDublPDF417.Name = "cbCheckDublPDF417";
            this.cbCheckDublPDF417.Size = new System.Drawing.Size(156, 17);
            this.cbCheckDublPDF417.TabIndex = 67;
            this.cbCheckDublPDF417.Text = "Проверка дублей PDF417";
            this.toolTip1.SetToolTip(this.cbCheckDublPDF417, "Проверяет был ли продан ранее данный PDF417");
            this.cbCheckDublPDF417.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(252, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 65;
            this.label9.Text = "дней";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 116);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(188, 13);
            this.label8.TabIndex = 64;
            this.label8.Text = "Отображать запросы за последние";
            // 
            // numericViewCountQuery
            // 
            this.numericViewCountQuery.Location = new System.Drawing.Point(197, 114);
            this.numericViewCountQuery.Name = "numericViewCountQuery";
            this.numericViewCountQuery.Size = new System.Drawing.Size(47, 20);
            this.numericViewCountQuery.TabIndex = 63;
            this.toolTip1.SetToolTip(this.numericViewCountQuery, "Отображение отправленных запросов (Разделы/Запросы)");
            this.numericViewCountQuery.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // cbCurl
            // 
            this.cbCurl.AutoSize = true;
            this.cbCurl.Location = new System.Drawing.Point(167, 6);
            this.cbCurl.Name = "cbCurl";
            this.cbCurl.Size = new System.Drawing.Size(120, 17);
            this.cbCurl.TabIndex = 62;
            this.cbCurl.Text = "Использовать Curl";
            this.cbCurl.UseVisualStyleBackColor = true;
            // 
            // btnChoiseCurrentDir
            // 
            this.btnChoiseCurrentDir.Location = new System.Drawing.Point(310, 88);
            this.btnChoiseCurrentDir.Name = "btnChoiseCurrentDir";
            this.btnChoiseCurrentDir.Size = new System.Drawing.Size(30, 23);
            this.btnChoiseCurrentDir.TabIndex = 61;
            this.btnChoiseCurrentDir.Text = "...";
            this.btnChoiseCurrentDir.UseVisualStyleBackColor = true;
            this.btnChoiseCurrentDir.Click += new System.EventHandler(this.btnChoiseCurrentDir_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Каталог работы программы";
            // 
            // tbCurrentDir
            // 
            this.tbCurrentDir.Location = new System.Drawing.Point(9, 88);
            this.tbCurrentDir.Name = "tbCurrentDir";
            this.tbCurrentDir.ReadOnly = true;
            this.tbCurrentDir.Size = new System.Drawing.Size(295, 20);
            this.tbCurrentDir.TabIndex = 4;
            // 
            // cbAutoUpdate
            // 
            this.cbAutoUpdate.AutoSize = true;
            this.cbAutoUpdate.Location = new System.Drawing.Point(6, 29);
            this.cbAutoUpdate.Name = "cbAutoUpdate";
            this.cbAutoUpdate.Size = new System.Drawing.Size(144, 17);
            this.cbAutoUpdate.TabIndex = 2;
            this.cbAutoUpdate.Text = "Проверять обновления";
            this.cbAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // cbMinimizeTray
            // 
            this.cbMinimizeTray.AutoSize = true;
            this.cbMinimizeTray.Location = new System.Drawing.Point(6, 6);
            this.cbMinimizeTray.Name = "cbMinimizeTray";
            this.cbMinimizeTray.Size = new System.Drawing.Size(126, 17);
            this.cbMinimizeTray.TabIndex = 1;
            this.cbMinimizeTray.Text = "Сворачивать в трей";
            this.cbMinimizeTray.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 278);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(352, 30);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Location = new System.Drawing.Point(98, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(179, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DParameters
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(352, 308);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DParameters";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Параметры";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpPeriodQuery)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericViewCountQuery)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbAddressUtm;
        private System.Windows.Forms.TextBox tbFsrarId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpPeriodQuery;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbQueryUtm;
        private System.Windows.Forms.CheckBox cbUTMDelete;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox cbMinimizeTray;
        private System.Windows.Forms.CheckBox cbAutoQueryFormAB;
        private System.Windows.Forms.CheckBox cbAutoUpdate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbCurrentDir;
        private System.Windows.Forms.Button btnChoiseCurrentDir;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox cbCurl;
        private System.Windows.Forms.CheckBox cbQueryNewAp;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericViewCountQuery;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox cbAutoTitleCheck;
        private System.Windows.Forms.CheckBox cbCheckDublPDF417;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbCheckSendAll;
        private System.Windows.Forms.CheckBox cbShowErrorLink;
        private System.Windows.Forms.CheckBox cbDelFileXmlHandLoad;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.TextBox tbAutoUpdateAddress;
        private System.Windows.Forms.CheckBox cbAutoUpdateAddress;
        private System.Windows.Forms.TextBox tbCashNumber;
        private System.Windows.Forms.CheckBox cbUpdateUITables;
    }
}
