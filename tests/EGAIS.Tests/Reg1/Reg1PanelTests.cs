/*
 * Drives the register 1 panels (rests, write-off acts and inventories) and the rests report over
 * data seeded through the base class and direct SQL. Each panel is built with new and Init, and a
 * few are also shown on a form so timers and dialogs can run. Private grids and fields are read
 * through Get, which also searches base classes. Private handlers are called through Call, which
 * returns their result, so message strings from AddMark can be compared. Column turns one grid
 * column into strings for array assertions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EGAIS.Panels;
using libMain;
using libMain.Database;
using libReport;
using ReportEngine;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.xsdV2;
using Xunit;

namespace EGAIS.Tests.Reg1
{
    /// <summary>
    /// The register 1 panels created as MainForm creates them, driven on paths that show no dialog.
    /// </summary>
    [Collection("Database")]
    public class Reg1PanelTests : Reg1Base
    {
        /// <summary>
        /// Walks up the base types because GetField with NonPublic does not return private fields
        /// that a base class declares. If no type in the chain declares the field,
        /// MissingFieldException names it.
        /// </summary>
        private static T Get<T>(object panel, string name)
        {
            for (var t = panel.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(panel);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Returns the invoked method's result; it is null for void handlers and for an AddMark
        /// call that accepted the mark.
        /// </summary>
        private static object Call(object panel, string name, params object[] args)
        {
            return panel.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, args);
        }

        private static string[] Column(DataGridView grid, int col)
        {
            // Adding string.Empty turns a null cell into "" and any other value into its ToString
            // text.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].Value + string.Empty).ToArray();
        }

        [Fact]
        public void RestsPanelShowsTheRepliesWithTheCallersFilters()
        {
            // The first rests reply has one line. The second has three: vodka on FA-1 and FA-2,
            // beer on FA-3.
            int first = Rests(new object[] { Vodka, "FA-1", "FB-1", 3 });
            int second = Rests(new object[] { Vodka, "FA-1", "FB-1", 2 }, new object[] { Vodka, "FA-2", "FB-2", 4 }, new object[] { Beer, "FA-3", "FB-3", 10 });

            var panel = new PanelRests();
            panel.Init();
            var rests = Get<DataGridView>(panel, "tableRests");
            var spec = Get<DataGridView>(panel, "tableRestsSpec");
            // The newer reply is listed first. The spec grid holds 3 rows, the line count of the
            // second reply, so it follows the top row.
            Assert.Equal(new[] { second.ToString(), first.ToString() }, Column(rests, 0));
            Assert.Equal(3, spec.RowCount);

            // «Отобрать все справки А» of a waybill; it replaces a text search typed before
            Get<TextBox>(panel, "tbFilter").Text = "Пиво";
            // FA-2 is a vodka line that the typed "Пиво" would exclude. Its presence shows the
            // RegId filter replaced the text search.
            panel.Find(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegIds, "'FA-2','FA-3'" } });
            // The rows are sorted before comparing because the test does not fix the grid order.
            Assert.Equal(new[] { "FA-3", "FA-2" }, Column(spec, 3).OrderByDescending(s => s).ToArray());

            // the rests an inventory was filled from
            var byId = new PanelRests(new Dictionary<EnumFilter, string> { { EnumFilter.ById, first.ToString() } });
            byId.Init();
            Assert.Equal(new[] { first.ToString() }, Column(Get<DataGridView>(byId, "tableRests"), 0));
            Assert.Equal(new[] { "3" }, Column(Get<DataGridView>(byId, "tableRestsSpec"), 2));

            Assert.True(DbFunc.DelRests(first));
            // UpdatePanel reloads with the same ById filter, so the deleted reply leaves the grid
            // empty.
            byId.UpdatePanel();
            Assert.Equal(0, Get<DataGridView>(byId, "tableRests").RowCount);
        }

        [Fact]
        public void RestsPrintShowsTheLinesOfTheRegister1Reply()
        {
            int id = Rests(new object[] { Vodka, "FA-1", "FB-1", 3 }, new object[] { Beer, "FA-3", "FB-3", 10 });
            // as «Печать остатков» of the panel
            var report = new ReportFR(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "reports", "Rests.frx"), ConnectionString);
            report.SetParameter("baseid", id);
            report.SetParameter("isShop", 0);
            Assert.True(report.Show().Result);
            // The preview that Show opens is the last PreviewForm. Its tab pages each hold a grid
            // bound to one report table, and the one named "Rests" is taken.
            var form = Application.OpenForms.OfType<PreviewForm>().Last();
            var rests = form.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>()
                .Select(p => (DataTable)p.Controls.OfType<DataGridView>().Single().DataSource).Single(t => t.TableName == "Rests");
            form.Close();
            // Lines come back in the order they were inserted: vodka, then beer.
            Assert.Equal(new[] { Vodka, Beer }, rests.Rows.Cast<DataRow>().Select(r => (string)r["AlcCode"]).ToArray());
        }

        [Fact]
        public void WriteOffActOpensAndTakesMarksOnlyFromRegister3()
        {
            var act = DbFunc.CreateNewAct(DateTime.Today, "порча", 1, (int)TypeWriteOff1.Порча, null, string.Empty);
            // Mark 1 is on register 3 rests under FB-1. Register 1 also holds 5 of vodka, yet the
            // next steps show only the register 3 mark is accepted.
            Exec("insert into RestsReg3(AlcCode, BRegId, MarkCode, UtmId) values(@a, 'FB-1', @m, @u)", "@a", Vodka, "@m", Mark(1), "@u", UtmId);
            Exec("insert into RestsTmp(AlcCode, Quantity, F1RegId, F2RegId, UtmId) values(@a, 5, 'FA-1', 'FB-1', @u)", "@a", Vodka, "@u", UtmId);

            var panel = new PanelActBalans();
            panel.Init();
            var acts = Get<DataGridView>(panel, "tableActs");
            Assert.Equal(act.Id.ToString(), acts.Rows[0].Cells[0].Value + string.Empty);
            Assert.Equal("Акт списания товара", acts.Rows[0].Cells[Get<DataGridViewColumn>(panel, "colActTypeView").Index].Value);
            // A cell of the act row is made current because the open handler is called with no
            // sender or row.
            acts.CurrentCell = acts.Rows[0].Cells[1];
            Call(panel, "btnOpen_Click", null, EventArgs.Empty);
            Assert.Equal(act.Id, Get<DocIdNumberType>(panel, "currentAct").Id);

            // AddMark returns null on success and a message otherwise. Mark 2 has no register 3
            // row, and adding mark 1 a second time is refused as a duplicate.
            Assert.Equal("Данная акцизная марка не числится на остатках", Call(panel, "AddMark", Mark(2), false, null));
            Assert.Null(Call(panel, "AddMark", Mark(1), false, null));
            Assert.Equal("Эта марка уже есть в документе", Call(panel, "AddMark", Mark(1), false, null));

            var spec = Get<DataGridView>(panel, "tableActSpec");
            // The position takes its form B id from the RestsReg3 row of the mark.
            Assert.Equal("FB-1", spec.Rows[0].Cells[Get<DataGridViewColumn>(panel, "colActSpecBRegId").Index].Value + string.Empty);
            // The v3 write-off holds one position with exactly the one mark and quantity 1.
            var v3 = (ActWriteOffType_v3)DbFunc.GetActWriteOffV3(act.Id).Obj;
            Assert.Equal(new[] { Mark(1) }, Assert.Single(v3.Content).MarkCodeInfo);
            Assert.Equal(1m, v3.Content[0].Quantity);
        }

        [Fact]
        public void InventoryOpensWithItsPlanAndRefusesMarksNotOnRests()
        {
            int rests = Rests(new object[] { Vodka, "FA-1", "FB-1", 3 });
            var inv = (DocIdNumberType)DbFunc.SaveInventory(new Inventory { Date = DateTime.Today, DocType = 2, TypeAp = 1 }).Obj;
            // The inventory plan is filled from the rests reply with DialogResult.Yes, giving the
            // single vodka line checked after opening.
            DbFunc.FillInventoryRests(inv.Id, rests, DialogResult.Yes);

            var panel = new PanelInventoryR1();
            panel.Init();
            var list = Get<DataGridView>(panel, "tableInvent");
            list.CurrentCell = list.Rows[0].Cells[1];
            Call(panel, "btnOpen_Click", null, EventArgs.Empty);
            var spec = Get<DataGridView>(panel, "tableInventSpec");
            Assert.Equal(new[] { Vodka }, Column(spec, 1));
            // Mark 7 was never seeded anywhere, so the inventory rejects it with the register 1
            // message.
            Assert.Equal("Данная марка не числится на остатках регистра 1", Call(panel, "AddMark", Mark(7), string.Empty, null));
        }

        [Fact]
        public void CountFromAnAccountingDocumentFillsPositionsBelowTheirPlan()
        {
            // Worked case: position 1 has plan 2 and count 3; position 2 has plan 5 and count 0.
            // Document D-1 gives 4 of article A1, linked to vodka with Koef 1. Position 1, already
            // over plan, is left at 3, and position 2 receives the 4.
            var inv = (DocIdNumberType)DbFunc.SaveInventory(new Inventory { Date = DateTime.Today, DocType = 1, TypeAp = 2 }).Obj;
            Exec("insert into ApLinks(AlcCode, Article, Koef, GoodName, IsMain) values(@a, 'A1', 1, 'Водка', 1)", "@a", Vodka);
            // the first position is already counted over its plan, the second is not counted yet
            Exec("insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article, BRegId) values(@id, 1, @a, 2, 3, '', 'FB-2')", "@id", inv.Id, "@a", Vodka);
            Exec("insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article, BRegId) values(@id, 2, @a, 5, 0, '', 'FB-1')", "@id", inv.Id, "@a", Vodka);
            var ext = EGAIS.Tests.Service.ExternalDbTests.CreateLinkedDb("create table items(docid text, article text, quantity real)", "insert into items values('D-1', 'A1', 4)");
            // External query 12 takes the document id as its one parameter.
            Exec("update ExtQuery set Query='select article, quantity from items where docid=?' where Id=12");
            Requisites.Utm.ExtConnType = 1;
            Assert.True(ExternalDb.Connect(ext, false));
            try
            {
                var panel = new PanelInventoryR1();
                panel.Init();
                // The inventory id is set on currentAct directly instead of opening it from the
                // list.
                Get<DocIdNumberType>(panel, "currentAct").Id = inv.Id;
                Call(panel, "LoadGoodFromSm", "D-1");
            }
            finally
            {
                ExternalDb.Disconnect();
            }
            // Rows are ordered by Item so the counts line up with positions 1 and 2.
            var real = DbFunc.GetObjects("select RealQuantity from InventSpec where BaseId=" + inv.Id + " order by Item", null);
            Assert.Equal(new[] { 3.0, 4.0 }, real.Select(r => Convert.ToDouble(r[0])).ToArray());
        }

        [Fact]
        public void BoxDeletedFromAWriteOffActRecountsEveryPositionItHeld()
        {
            // Position 1 holds 2 on FB-1 and position 2 holds 1 on FB-2. Box B1 holds mark 1 of
            // position 1 and mark 3 of position 2; mark 2 of position 1 is in box B2.
            var act = DbFunc.CreateNewAct(DateTime.Today, "порча", 1, (int)TypeWriteOff1.Порча, null, string.Empty);
            // box B1 holds a mark of each position of the act
            foreach (var pos in new[] { new object[] { 1, "FB-1", 2 }, new object[] { 2, "FB-2", 1 } })
                Exec("insert into ActChargeSpec(BaseId, [Identity], AlcCode, Quantity, FormB, QuantityMl) values(@id, @pos, @a, @q, @fb, 0)", "@id", act.Id, "@pos", pos[0], "@a", Vodka, "@q", pos[2], "@fb", pos[1]);
            foreach (var mark in new[] { new object[] { 1, 1, "B1" }, new object[] { 1, 2, "B2" }, new object[] { 2, 3, "B1" } })
                Exec("insert into MarkCode(BaseId, PosId, MarkCode, BoxNumber) values(@id, @pos, @m, @box)", "@id", act.Id, "@pos", mark[0], "@m", Mark((int)mark[1]), "@box", mark[2]);

            var form = new Form();
            // the box number is entered once, then the dialog, kept open, is closed
            int entered = 0;
            // The first time DNewMark shows, it gets "B1" and OK; any later time it is cancelled,
            // so the handler ends after one box.
            var box = new Timer { Interval = 200 };
            box.Tick += (s, e) =>
            {
                var d = Application.OpenForms.OfType<EGAIS.Dialog.DNewMark>().SingleOrDefault();
                if (d == null) return;
                Get<TextBox>(d, "tbMarkCode").Text = "B1";
                d.DialogResult = entered++ == 0 ? DialogResult.OK : DialogResult.Cancel;
            };
            box.Start();
            var panel = new PanelActBalans { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            form.Show();
            panel.Init();
            var acts = Get<DataGridView>(panel, "tableActs");
            acts.CurrentCell = acts.Rows[0].Cells[1];
            Call(panel, "btnOpen_Click", null, EventArgs.Empty);
            Application.DoEvents();
            // the first position is current, one of its two marks selected
            var spec = Get<DataGridView>(panel, "tableActSpec");
            // Position 1 is made current before the delete handler runs.
            spec.CurrentCell = spec.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value + string.Empty == "1").Cells[0];
            Call(panel, "btnDelMark_Click", null, EventArgs.Empty);
            // The timer and form are disposed before reading the database, so no further tick
            // answers a dialog.
            box.Dispose();
            form.Dispose();
            var lines = DbFunc.GetObjects("select [Identity], Quantity from ActChargeSpec where BaseId=" + act.Id, null);
            // Deleting B1 removes marks 1 and 3. Position 1 drops from 2 to 1, and position 2
            // drops from 1 to 0 and its line is gone, leaving only "1 1".
            Assert.Equal(new[] { "1 1" }, lines.Select(r => r[0] + " " + Convert.ToInt32(r[1])).ToArray());
        }
    }
}
