/*
 * Collects the header of a new production report and returns it from GetHeader as a
 * RepProducedTypeHeader. The producer starts as the organisation's own FsrarId. DFindSupplierByAp
 * can replace it, with the display name kept in the Text of tbProduced and the id kept in its Tag.
 * OK is refused while the producer name is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using talveRia.Utils;
using talveRia.xsdV2;

namespace EGAIS.Dialog {
    public class DNewRepProd : EGAIS.Utils.JDialog {
        IContainer components;
        TableLayoutPanel tableLayoutPanel1;
        Button btnOk;
        Button btnCancel;
        DateTimePicker dateTimeRep;
        Label label2;
        Label label5;
        DateTimePicker dateTimeProduced;
        Label label9;
        ComboBox cbType;
        Label label3;
        TextBox tbNote;
        TextBox tbTtnNumber;
        Label label1;
        CheckBox cbAutoGenerate;
        TextBox tbProduced;
        Label label6;
        Button btnChoiseShipper;

        public DNewRepProd() {
            InitializeComponent();
            FillCbType();
            // The Tag is set even when the client lookup returns null, which leaves the text
            // empty, and OK then refuses.
            var client=libMain.Database.DbFunc.GetClientShort(libMain.Requisites.FsrarId);
            if (client!=null) tbProduced.Text=client.ShortName;
            tbProduced.Tag=libMain.Requisites.FsrarId;
        }

        void FillCbType() {
            cbType.Items.Clear();
            // GetHeader casts SelectedIndex to OperType, so the descriptions must be listed in the
            // order of the enum values, starting at 0.
            foreach (string typeName in UtilEnums<OperType>.GetDescriptions()) {
                cbType.Items.Add(typeName);
            }
            cbType.SelectedIndex=0;
        }

        void btnOk_Click(object sender,EventArgs e) {
            if (string.IsNullOrEmpty(tbProduced.Text)) {
                Messages.Warning(this,"Заполните производителя продукции");
                DialogResult=DialogResult.None;
                return;
            }

            DialogResult=DialogResult.OK;
        }

        void tbShipper_DoubleClick(object sender,EventArgs e) {
            // tbProduced is ReadOnly but still Enabled, so the double-click picker works.
            if (!tbProduced.Enabled) return;
            var f=new DFindSupplierByAp(null);
            if (f.ShowDialog()==DialogResult.OK) {
                var c=f.GetClientRegId();
                tbProduced.Text=c.Name;
                tbProduced.Tag=c.Id;
            }

            f.Dispose();
        }
        public RepProducedTypeHeader GetHeader() {
            var header=new RepProducedTypeHeader {
                Date=dateTimeRep.Value,
                ProducedDate=dateTimeProduced.Value
            };
            // NUMBER is null when auto-generation is checked or the box is empty; otherwise it is
            // the trimmed text, so " 15 " gives "15".
            header.NUMBER=cbAutoGenerate.Checked || string.IsNullOrEmpty(tbTtnNumber.Text) ? null : tbTtnNumber.Text.Trim();
            header.Note=tbNote.Text.Trim();
            header.Type=(OperType)cbType.SelectedIndex;
            // With no Tag, ClientRegId stays null.
            header.Producer=new OrgInfoRus_v2 {Item=new ULType { ClientRegId=tbProduced.Tag!=null ? tbProduced.Tag.ToString():null}};

            return header;
        }

        void btnChoiseShipper_Click(object sender,EventArgs e) {
            tbShipper_DoubleClick(sender,e);
        }

        void cbAutoGenerate_CheckedChanged(object sender,EventArgs e) {
            // The number box starts disabled because the checkbox starts checked.
            tbTtnNumber.Enabled=!cbAutoGenerate.Checked;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components!=null) components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            tableLayoutPanel1=new TableLayoutPanel();
            btnOk=new Button();
            btnCancel=new Button();
            dateTimeRep=new DateTimePicker();
            label2=new Label();
            label5=new Label();
            dateTimeProduced=new DateTimePicker();
            label9=new Label();
            cbType=new ComboBox();
            label3=new Label();
            tbNote=new TextBox();
            tbTtnNumber=new TextBox();
            label1=new Label();
            cbAutoGenerate=new CheckBox();
            tbProduced=new TextBox();
            label6=new Label();
            btnChoiseShipper=new Button();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            tableLayoutPanel1.ColumnCount=2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,50F));
            tableLayoutPanel1.Controls.Add(btnOk,0,0);
            tableLayoutPanel1.Controls.Add(btnCancel,1,0);
            tableLayoutPanel1.Dock=DockStyle.Bottom;
            tableLayoutPanel1.Location=new Point(0,96);
            tableLayoutPanel1.Name="tableLayoutPanel1";
            tableLayoutPanel1.RowCount=1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent,50F));
            tableLayoutPanel1.Size=new Size(787,30);
            tableLayoutPanel1.TabIndex=0;

            btnOk.DialogResult=DialogResult.OK;
            btnOk.Dock=DockStyle.Right;
            btnOk.Location=new Point(315,3);
            btnOk.Name="btnOk";
            btnOk.Size=new Size(75,24);
            btnOk.TabIndex=0;
            btnOk.Text="OK";
            btnOk.UseVisualStyleBackColor=true;
            btnOk.Click+=btnOk_Click;

            btnCancel.DialogResult=DialogResult.Cancel;
            btnCancel.Location=new Point(396,3);
            btnCancel.Name="btnCancel";
            btnCancel.Size=new Size(75,23);
            btnCancel.TabIndex=1;
            btnCancel.Text="Отмена";
            btnCancel.UseVisualStyleBackColor=true;

            dateTimeRep.CustomFormat="";
            dateTimeRep.Format=DateTimePickerFormat.Short;
            dateTimeRep.Location=new Point(130,12);
            dateTimeRep.Name="dateTimeRep";
            dateTimeRep.Size=new Size(100,20);
            dateTimeRep.TabIndex=18;

            label2.AutoSize=true;
            label2.Location=new Point(12,18);
            label2.Name="label2";
            label2.Size=new Size(93,13);
            label2.TabIndex=19;
            label2.Text="Дата документа:";

            label5.AutoSize=true;
            label5.Location=new Point(12,44);
            label5.Name="label5";
            label5.Size=new Size(110,13);
            label5.TabIndex=33;
            label5.Text="Дата производства:";

            dateTimeProduced.CustomFormat="";
            dateTimeProduced.Format=DateTimePickerFormat.Short;
            dateTimeProduced.Location=new Point(130,38);
            dateTimeProduced.Name="dateTimeProduced";
            dateTimeProduced.Size=new Size(100,20);
            dateTimeProduced.TabIndex=32;

            label9.AutoSize=true;
            label9.Location=new Point(12,67);
            label9.Name="label9";
            label9.Size=new Size(29,13);
            label9.TabIndex=45;
            label9.Text="Тип:";

            cbType.DropDownStyle=ComboBoxStyle.DropDownList;
            cbType.FormattingEnabled=true;
            cbType.Location=new Point(96,64);
            cbType.Name="cbType";
            cbType.Size=new Size(134,21);
            cbType.TabIndex=44;

            label3.AutoSize=true;
            label3.Location=new Point(251,41);
            label3.Name="label3";
            label3.Size=new Size(73,13);
            label3.TabIndex=49;
            label3.Text="Примечание:";

            tbNote.Location=new Point(346,38);
            tbNote.Name="tbNote";
            tbNote.Size=new Size(427,20);
            tbNote.TabIndex=58;

            tbTtnNumber.Enabled=false;
            tbTtnNumber.Location=new Point(346,64);
            tbTtnNumber.Name="tbTtnNumber";
            tbTtnNumber.Size=new Size(134,20);
            tbTtnNumber.TabIndex=61;

            label1.AutoSize=true;
            label1.Location=new Point(251,67);
            label1.Name="label1";
            label1.Size=new Size(78,13);
            label1.TabIndex=62;
            label1.Text="№ документа:";

            cbAutoGenerate.AutoSize=true;
            cbAutoGenerate.Checked=true;
            cbAutoGenerate.CheckState=CheckState.Checked;
            cbAutoGenerate.Location=new Point(504,67);
            cbAutoGenerate.Name="cbAutoGenerate";
            cbAutoGenerate.Size=new Size(144,17);
            cbAutoGenerate.TabIndex=63;
            cbAutoGenerate.Text="Автогенерация номера";
            cbAutoGenerate.UseVisualStyleBackColor=true;
            cbAutoGenerate.CheckedChanged+=cbAutoGenerate_CheckedChanged;

            tbProduced.Location=new Point(346,12);
            tbProduced.Name="tbProduced";
            tbProduced.ReadOnly=true;
            tbProduced.Size=new Size(393,20);
            tbProduced.TabIndex=50;
            tbProduced.DoubleClick+=tbShipper_DoubleClick;

            label6.AutoSize=true;
            label6.Location=new Point(251,15);
            label6.Name="label6";
            label6.Size=new Size(89,13);
            label6.TabIndex=51;
            label6.Text="Производитель:";

            btnChoiseShipper.Location=new Point(745,10);
            btnChoiseShipper.Name="btnChoiseShipper";
            btnChoiseShipper.Size=new Size(30,23);
            btnChoiseShipper.TabIndex=59;
            btnChoiseShipper.Text="...";
            btnChoiseShipper.UseVisualStyleBackColor=true;
            btnChoiseShipper.Click+=btnChoiseShipper_Click;

            AcceptButton=btnOk;
            AutoScaleDimensions=new SizeF(6F,13F);
            AutoScaleMode=AutoScaleMode.Font;
            CancelButton=btnCancel;
            ClientSize=new Size(787,126);
            ControlBox=false;
            Controls.Add(cbAutoGenerate);
            Controls.Add(label1);
            Controls.Add(tbTtnNumber);
            Controls.Add(btnChoiseShipper);
            Controls.Add(label6);
            Controls.Add(tbProduced);
            Controls.Add(label3);
            Controls.Add(tbNote);
            Controls.Add(label9);
            Controls.Add(cbType);
            Controls.Add(label5);
            Controls.Add(dateTimeProduced);
            Controls.Add(label2);
            Controls.Add(dateTimeRep);
            Controls.Add(tableLayoutPanel1);
            MaximizeBox=false;
            MinimizeBox=false;
            Name="NewRepProd";
            ShowIcon=false;
            ShowInTaskbar=false;
            StartPosition=FormStartPosition.CenterScreen;
            Text="Новый отчёт производства продукции";
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
