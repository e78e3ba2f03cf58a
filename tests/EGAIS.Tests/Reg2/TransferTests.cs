/*
 * Tests transfers between register 1 and the shop register: creating, saving, copying, deleting,
 * filling from rests, and exporting marks to a fixation act and a file. In these tests the second
 * argument of CreateNewTransfer gives a document that GetTransferToShop reads when it is 0, and
 * one filled and read as TransferFromShop when it is 1. The panel tests go through WithPanel,
 * which opens the document as the list does and answers every «Вопрос» box with Yes from a timer.
 * Field and Call reach private members by reflection, and Lines reads the spec rows in Identity
 * order for the assertions.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EGAIS.Panels;
using libMain;
using libMain.Database;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.xsdV2;
using Xunit;

namespace EGAIS.Tests.Reg2
{
    /// <summary>
    /// C15: transfers between registers are created, saved, filled from rests and read back as TransferToShop/FromShop.
    /// </summary>
    [Collection("Database")]
    public class TransferTests : Reg2Base
    {
        [Fact]
        public void TransferToShopNeedsForm2InEveryLine()
        {
            // With no TransferNumber given, the new document is numbered by its id.
            var doc = DbFunc.CreateNewTransfer(new TransferToShopTypeHeader { Note = "в зал", TransferDate = DateTime.Today }, 0);
            Assert.Equal(doc.Id.ToString(), doc.Number);
            // An empty InformF2 is what makes position 1 fail with the form 2 message.
            DbFunc.ExecuteNonQuery("insert into TransferToFromShopSpec(BaseId, [Identity], ProductCode, Quantity, InformF2) values(" + doc.Id + ", 1, '" + Vodka + "', 2, '')");
            var rf = DbFunc.GetTransferToShop(doc.Id);
            Assert.Equal("Не заполнена справка 2 (РФУ2) в позиции 1", rf.Mess);

            DbFunc.ExecuteNonQuery("update TransferToFromShopSpec set InformF2='FB-1' where BaseId=" + doc.Id);
            Assert.True(DbFunc.SaveTransfer(new TransferToShopType { Header = new TransferToShopTypeHeader { TransferNumber = "П-1", TransferDate = DateTime.Today, Note = "н" } }, doc.Id).Result);
            // An empty TransferNumber makes the save fail. The stored header keeps "П-1" from the
            // save before.
            Assert.False(DbFunc.SaveTransfer(new TransferToShopType { Header = new TransferToShopTypeHeader { TransferNumber = "", TransferDate = DateTime.Today } }, doc.Id).Result);
            rf = DbFunc.GetTransferToShop(doc.Id);
            Assert.True(rf.Result, rf.Mess);
            var t = (TransferToShopType)rf.Obj;
            Assert.Equal("П-1", t.Header.TransferNumber);
            Assert.Equal("FB-1", Assert.Single(t.Content).InformF2.F2RegId);
            Assert.Equal(2m, t.Content[0].Quantity);
            // A document created as to-shop is not read as a from-shop transfer.
            Assert.False(DbFunc.GetTransferFromShop(doc.Id).Result);

            // The copy carries the line's form 2 id, read back from the new document's spec.
            var copy = DbFunc.CopyTransfer(doc.Id);
            Assert.True(copy.Result);
            Assert.Equal("FB-1", DbFunc.GetObject("select InformF2 from TransferToFromShopSpec where BaseId=" + ((DocIdNumberType)copy.Obj).Id));

            // Status 1 blocks saving, but the test expects deletion to succeed.
            DbFunc.ExecuteNonQuery("update TransferToFromShop set Status=1 where id=" + doc.Id);
            Assert.Equal("Документ запрещён для редактирования", DbFunc.SaveTransfer(t, doc.Id).Mess);
            Assert.True(DbFunc.DelTransfer(doc.Id));
        }

        [Fact]
        public void WholeShopRestReturnsToRegister1AndMarksGoToFixationAct()
        {
            // Shop rests hold 6 of beer and 2 of vodka. Only a vodka position with no form 2 is
            // expected back after the fill.
            DbFunc.ExecuteNonQuery("insert into RestsShopTmp(UtmId, Quantity, AlcCode) values(" + UtmId + ", 6, '" + Beer + "')");
            DbFunc.ExecuteNonQuery("insert into RestsShopTmp(UtmId, Quantity, AlcCode) values(" + UtmId + ", 2, '" + Vodka + "')");
            var doc = DbFunc.CreateNewTransfer(new TransferToShopTypeHeader { TransferNumber = "В-1", TransferDate = DateTime.Today }, 1);
            Assert.True(DbFunc.CreateRestFromShop(doc.Id, DialogResult.Yes).Result);
            var rf = DbFunc.GetTransferFromShop(doc.Id);
            Assert.True(rf.Result, rf.Mess);
            var t = (TransferFromShopType)rf.Obj;
            var pos = Assert.Single(t.Content);
            Assert.Equal(Vodka, pos.ProductCode);
            Assert.Null(pos.InformF2);

            // The export is refused first for having no marks, then, after a mark is added, for
            // the empty form 2 of position 1. On success rf.Obj is the new act's id.
            Assert.Equal("В документе нет акцизных марок", DbFunc.ExportTransToActFixBar(doc.Id).Mess);
            DbFunc.ExecuteNonQuery("insert into TransferToFromShopMark(BaseId, PosId, MarkCode) values(" + doc.Id + ", 1, 'M1')");
            Assert.Equal("Не заполнена справка 2 (РФУ2) в позиции 1", DbFunc.ExportTransToActFixBar(doc.Id).Mess);
            DbFunc.ExecuteNonQuery("update TransferToFromShopSpec set InformF2='FB-2' where BaseId=" + doc.Id);
            rf = DbFunc.ExportTransToActFixBar(doc.Id);
            Assert.True(rf.Result, rf.Mess);
            Assert.Equal("FB-2", DbFunc.GetObject("select Inform2RegId from ActBarcodeSpec where BaseId=" + rf.Obj));
            Assert.Equal("M1", DbFunc.GetObject("select MarkCode from ActBarcodeMark where BaseId=" + rf.Obj));

            string file = Path.GetTempFileName();
            // The marks are written one per line, so the file reads back as the single mark.
            Assert.True(DbFunc.TransferMarkToFile(file, doc.Id).Result);
            Assert.Equal(new[] { "M1" }, File.ReadAllLines(file));
            File.Delete(file);

            var back = DbFunc.ExportFromShop(new TransferToShopTypeHeader { TransferDate = DateTime.Today }, doc.Id);
            // The returned document is stored with Type 1 and keeps the one mark. GetObject yields
            // a short for the Type column and an int for count.
            Assert.Equal((short)1, DbFunc.GetObject("select Type from TransferToFromShop where id=" + back.Id));
            Assert.Equal(1, DbFunc.GetObject("select count(1) from TransferToFromShopMark where BaseId=" + back.Id));
        }

        [Fact]
        public void NegativeShopRestIsCoveredByRegister1Forms()
        {
            // Worked case: the shop is short 5 of wine and register 1 holds 3 on FB-1. The fill
            // gives a line of 3 with FB-1 and a line of the remaining 2 with no form 2.
            DbFunc.ExecuteNonQuery("insert into RestsShopTmp(UtmId, Quantity, AlcCode) values(" + UtmId + ", -5, '" + Wine + "')");
            DbFunc.ExecuteNonQuery("insert into RestsTmp(AlcCode, Quantity, F1RegId, F2RegId, UtmId) values('" + Wine + "', 3, 'FA-1', 'FB-1', " + UtmId + ")");
            var doc = DbFunc.CreateNewTransfer(new TransferToShopTypeHeader { TransferDate = DateTime.Today }, 0);
            Assert.True(DbFunc.FillTransportPassiveRestsShop(doc.Id).Result);
            var rows = DbFunc.GetObjects("select InformF2, Quantity from TransferToFromShopSpec where BaseId=" + doc.Id + " order by [Identity]", null);
            Assert.Equal(2, rows.Length);
            Assert.Equal("FB-1", rows[0][0]);
            Assert.Equal(3.0, rows[0][1]);
            Assert.Equal("", rows[1][0]);
            Assert.Equal(2.0, rows[1][1]);

            var toShop = DbFunc.CreateNewTransfer(new TransferToShopTypeHeader { TransferDate = DateTime.Today }, 0);
            // The to-shop fill, answered OK, takes its form 2 from the same register 1 rest.
            Assert.True(DbFunc.CreateRestToShop(toShop.Id, DialogResult.OK).Result);
            Assert.Equal("FB-1", DbFunc.GetObject("select InformF2 from TransferToFromShopSpec where BaseId=" + toShop.Id));
        }

        /// <summary>
        /// The transfer opened in the panel as «Открыть» does; questions are answered «Да».
        /// </summary>
        private static void WithPanel(int id, Action<PanelTransferToFromShop> act)
        {
            // The shared Utm is replaced with one on the current UtmId and ExtConnType 1, and
            // restored in finally. The timer closes every form titled «Вопрос» with Yes; the
            // matching forms are copied with ToList first so the live collection is not enumerated
            // as they close.
            var utm = Requisites.Utm;
            var yes = new Timer { Interval = 100 };
            yes.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Вопрос").ToList()) f.DialogResult = DialogResult.Yes;
            };
            try
            {
                Requisites.Utm = new Utms { Id = Requisites.UtmId, ExtConnType = 1 };
                var panel = new PanelTransferToFromShop();
                panel.Init();
                var list = (DataGridView)Field(panel, "tableTransfer");
                // The list row whose id column matches is made current, because the open handler
                // has no other way to choose a document.
                list.CurrentCell = list.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value + string.Empty == id.ToString()).Cells[1];
                Call(panel, "btnOpen_Click", null, EventArgs.Empty);
                // The timer starts only after the document is open, so it answers only questions
                // raised by the action.
                yes.Start();
                act(panel);
            }
            finally
            {
                yes.Dispose();
                // The action may connect ExternalDb, so it is disconnected here even when the
                // action throws.
                ExternalDb.Disconnect();
                Requisites.Utm = utm;
            }
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        private static object[][] Lines(int id)
        {
            // Columns are Identity, ProductCode, InformF2 and Quantity, in Identity order.
            return DbFunc.GetObjects("select [Identity], ProductCode, InformF2, Quantity from TransferToFromShopSpec where BaseId=" + id + " order by [Identity]", null);
        }

        [Fact]
        public void CertificatesByBottlingDateSplitEveryRowUnderNewIdentities()
        {
            var doc = DbFunc.CreateNewTransfer(new TransferToShopTypeHeader { TransferNumber = "В-2", TransferDate = DateTime.Today }, 1);
            foreach (var line in new[] { new object[] { 1, Vodka }, new object[] { 2, Wine } })
                DbFunc.ExecuteNonQuery("insert into TransferToFromShopSpec(BaseId, [Identity], ProductCode, Quantity, InformF2, bottlingDate) values(" + doc.Id + ", " + line[0] + ", '" + line[1] + "', 3, '', '20240101')");
            var ext = EGAIS.Tests.Service.ExternalDbTests.CreateLinkedDb("create table certs(alccode text, f2 text, q int)",
                "insert into certs values('" + Vodka + "', 'FB-V1', 1)", "insert into certs values('" + Vodka + "', 'FB-V2', 5)",
                "insert into certs values('" + Wine + "', 'FB-W1', 1)", "insert into certs values('" + Wine + "', 'FB-W2', 5)");
            // Query 20 takes three parameters. The middle one is the product code; the other two
            // must be non-empty. Certificates are ordered by f2.
            DbFunc.ExecuteNonQuery("update ExtQuery set Query='select f2, q from certs where length(?) > 0 and alccode=? and length(?) > 0 order by f2' where Id=20");
            WithPanel(doc.Id, panel =>
            {
                Assert.True(ExternalDb.Connect(ext, false));
                Call(panel, "miLoadRfu2ByBottlingDate_Click", null, EventArgs.Empty);
            });
            var lines = Lines(doc.Id);
            // Worked result: each line of 3 keeps its identity with its first certificate for 1.
            // The remaining 2 goes to the second certificate on new identities 3 and 4, in line
            // order.
            Assert.Equal(new[] { "1 FB-V1 1", "2 FB-W1 1", "3 FB-V2 2", "4 FB-W2 2" }, lines.Select(l => l[0] + " " + l[2] + " " + l[3]).ToArray());
        }

        [Fact]
        public void AutoFillShortOfCertificatesKeepsTheRestOnTheLastOne()
        {
            // the only certificate received for the product covers 4 of 10
            DbFunc.ExecuteNonQuery("insert into FormAB(InformRegId, AlcCode, Quantity, ClientIdConsignee) values('FB-1', '" + Vodka + "', 4, '" + Requisites.FsrarId + "')");
            var doc = DbFunc.CreateNewTransfer(new TransferToShopTypeHeader { TransferNumber = "В-3", TransferDate = DateTime.Today }, 1);
            DbFunc.ExecuteNonQuery("insert into TransferToFromShopSpec(BaseId, [Identity], ProductCode, Quantity, InformF2) values(" + doc.Id + ", 1, '" + Vodka + "', 10, '')");
            WithPanel(doc.Id, panel => Call(panel, "miAutoFillForm2_Click", null, EventArgs.Empty));
            var line = Assert.Single(Lines(doc.Id));
            Assert.Equal("FB-1", line[2]);
            // The line is not split: it keeps all 10 on FB-1, the only certificate found.
            Assert.Equal(10.0, line[3]);
        }

        [Fact]
        public void ProductPickedFromShopRestsIsStoredWithTheQuantityShown()
        {
            DbFunc.ExecuteNonQuery("insert into RestsShopTmp(UtmId, Quantity, AlcCode) values(" + UtmId + ", 6, '" + Beer + "')");
            var doc = DbFunc.CreateNewTransfer(new TransferToShopTypeHeader { TransferNumber = "В-4", TransferDate = DateTime.Today }, 1);
            WithPanel(doc.Id, panel =>
            {
                var pick = new Timer { Interval = 200 };
                pick.Tick += (s, e) =>
                {
                    // The tick finds the product dialog, selects its first row (beer, 6) and
                    // confirms it.
                    var d = Application.OpenForms.OfType<EGAIS.Dialog.DFindApShop>().SingleOrDefault();
                    if (d == null) return;
                    pick.Stop();
                    ((DataGridView)Field(d, "tableFindAp")).Rows[0].Selected = true;
                    d.DialogResult = DialogResult.OK;
                };
                pick.Start();
                Call(panel, "btnAdd_Click", null, EventArgs.Empty);
                // The timer is disposed inside the action, before WithPanel's cleanup runs.
                pick.Dispose();
            });
            // The stored quantity is the 6 shown for beer in the shop rests.
            Assert.Equal(6.0, Assert.Single(Lines(doc.Id))[3]);
        }
    }
}
