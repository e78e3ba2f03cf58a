using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EGAIS.Dialog;
using EGAIS.Panels;
using EGAIS.Tests.Database;
using libMain.Database;
using talveRia.Enums;
using talveRia.xsdV2;
using Xunit;

namespace EGAIS.Tests.Directories
{
    /// <summary>
    /// Marks of forms A and B, alcohol product history and the ticket for a mark query, as
    /// the panels and the dialog show them.
    /// </summary>
    [Collection("Database")]
    public class DirectoryPanelsTests
    {
        /// <summary>
        /// Reads a non-public instance field by name from the object's runtime type only. GetField
        /// with these flags does not return private fields declared on base classes, so such a name
        /// gives null and GetValue then throws NullReferenceException.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// The assertion rejects only -2 from ExecuteNonQuery; any other count passes, including 0
        /// rows affected.
        /// </summary>
        private static void Exec(string sql)
        {
            Assert.NotEqual(-2, DbFunc.ExecuteNonQuery(sql));
        }

        [Fact]
        public void EachFormShowsOnlyItsOwnMarks()
        {
            using (var server = new SqlServerStandIn(SqlServerStandIn.Schema))
            {
                Assert.True(DbFunc.Connect(server.ConnectionString).Result);
                // form A and form B with the same id
                Exec("insert into Form1(InformRegId, DocNumber, Client, AlcCode, DocDate, Quantity) values('FA-1', '1', '010000000001', '0001', '20240101', 10)");
                Exec("insert into FormAB(InformRegId, AlcCode, Quantity) values('FB-1', '0001', 5)");
                // Both marks use DocId 1 and Identity '1', so only DocType (8 or 4) can tell the
                // form A row (rank 100) from the form B row (rank 200).
                Exec("insert into MarkInfo(DocType, [Identity], Rank, Start, Last, DocId) values(8, '1', '100', '000000001', '000000010', 1)");
                Exec("insert into MarkInfo(DocType, [Identity], Rank, Start, Last, DocId) values(4, '1', '200', '000000001', '000000005', 1)");

                var form1 = new PanelForm1();
                // Both panels are filled with the same id "1", so a single row in each grid shows
                // that each panel filters by its own document type.
                form1.GetType().GetMethod("FillTableMarks", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form1, new object[] { "1" });
                var marks1 = Get<DataGridView>(form1, "tableMarkF1");
                Assert.Equal(1, marks1.RowCount);
                // Column 2 holds the rank, 100 from the DocType 8 row.
                Assert.Equal("100", marks1.Rows[0].Cells[2].Value);

                var form2 = new PanelFormAB();
                form2.GetType().GetMethod("FillTableMarks", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form2, new object[] { "1" });
                var marks2 = Get<DataGridView>(form2, "tableMark");
                Assert.Equal(1, marks2.RowCount);
                Assert.Equal("200", marks2.Rows[0].Cells[2].Value);
                DbFunc.Disconnect();
            }
        }

        [Fact]
        public void ProductHistoryShowsProducerAndImporterUnderTheirHeaders()
        {
            using (var server = new SqlServerStandIn(SqlServerStandIn.Schema))
            {
                Assert.True(DbFunc.Connect(server.ConnectionString).Result);
                // One current Ap row plus one ApChanges row for the same code, so the history grid
                // is expected to hold two rows.
                Exec("insert into Ap(AlcCode, FullName, Capacity, AlcVolume, ProductVCode, ClientRegIdProducer, ClientRegIdImp) " +
                     "values('0001', 'Коньяк', 0.5, 40, '229', '010000000077', '050000000001')");
                Exec("insert into ApChanges(AlcCode, FullName, Capacity, AlcVolume, ProductVCode, ClientRegIdProducer, ClientRegIdImp, Change) " +
                     "values('0001', 'Коньяк старый', 0.5, 40, '229', '010000000077', '050000000001', '20240101')");

                // Nothing fills the grid except the constructor, so the rows asserted below must
                // come from construction with the alcohol code.
                using (var d = new DHistoryAp("0001"))
                {
                    var grid = Get<DataGridView>(d, "tableHistoryAp");
                    Assert.Equal(2, grid.RowCount);
                    // Columns are found by their Index rather than a fixed position, so the checks
                    // still hold if the column order of the designer changes.
                    Assert.Equal("010000000077", grid.Rows[0].Cells[Get<DataGridViewColumn>(d, "colListApProducer").Index].Value);
                    Assert.Equal("050000000001", grid.Rows[0].Cells[Get<DataGridViewColumn>(d, "colListApImporter").Index].Value);
                }
                DbFunc.Disconnect();
            }
        }

        [Fact]
        public void ProductDocumentsTellSaleChequeFromReturn()
        {
            using (var server = new SqlServerStandIn(SqlServerStandIn.Schema))
            using (var form = new Form())
            {
                Assert.True(DbFunc.Connect(server.ConnectionString).Result);
                // The seeded cheques and act carry utmId 1, so the shared UtmId is set to 1 to
                // match them and restored in finally.
                int utmId = libMain.Requisites.UtmId;
                libMain.Requisites.UtmId = 1;
                try
                {
                    Exec("insert into Ap(AlcCode, FullName, Capacity, AlcVolume, ProductVCode) values('0001', 'Водка', 0.5, 40, '200')");
                    // Checks.Type holds IsSale
                    Exec("insert into Checks(kassa, shift, number, datetime, url, utmId, Type) values('1', 1, 1, getdate(), 'u1', 1, 1)");
                    // Cheque 1 has Type 1 and cheque 2 has Type 0. The insert-select below gives
                    // each cheque one line of product '0001', with barcodes 'b1' and 'b2'.
                    Exec("insert into Checks(kassa, shift, number, datetime, url, utmId, Type) values('1', 1, 2, getdate(), 'u2', 1, 0)");
                    Exec("insert into CheckItems(BaseId, Price, barcode, AlcCode, Quantity) select id, 100, 'b' + cast(number as nvarchar), '0001', 1 from Checks");
                    // a write-off act with two equal lines of the product
                    Exec("insert into ActChargeOn(ActDate, status, Type, utmid, Number) values(getdate(), 4, 1, 1, 'А-7')");
                    // Two act lines with Identity 1 and 2 give two document rows. With the two
                    // cheques that makes the 4 rows asserted below.
                    Exec("insert into ActChargeSpec(BaseId, [Identity], AlcCode, Quantity) select id, 1, '0001', 2 from ActChargeOn");
                    Exec("insert into ActChargeSpec(BaseId, [Identity], AlcCode, Quantity) select id, 2, '0001', 2 from ActChargeOn");

                    var panel = new PanelAp { Dock = DockStyle.Fill };
                    form.Controls.Add(panel);
                    // The form is shown and messages are pumped so the panel has a handle before
                    // Init and before the tab change is processed.
                    form.Show();
                    panel.Init();
                    Application.DoEvents();
                    // The documents grid is read only after tab index 1 is selected and the
                    // message queue is drained again.
                    Get<TabControl>(panel, "tabControlProp").SelectedIndex = 1;
                    Application.DoEvents();
                    var docs = Get<DataGridView>(panel, "tableApDocs");
                    int number = Get<DataGridViewColumn>(panel, "colDocsNumber").Index, type = Get<DataGridViewColumn>(panel, "colDocsDocType").Index;
                    Assert.Equal(4, docs.RowCount);
                    // Act rows (number А-7) are skipped. Cheque number "1" (Type 1) must end with
                    // " продажа" and number "2" (Type 0) with " возврат".
                    foreach (DataGridViewRow row in docs.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[number].Value.ToString() != "А-7"))
                        Assert.EndsWith(row.Cells[number].Value.ToString() == "1" ? " продажа" : " возврат", row.Cells[type].Value.ToString());
                }
                finally
                {
                    libMain.Requisites.UtmId = utmId;
                    DbFunc.Disconnect();
                }
            }
        }

        [Fact]
        public void TicketOfMarksQueryGoesToTheQueryWhenTheReplyCameFirst()
        {
            using (var server = new SqlServerStandIn(SqlServerStandIn.Schema))
            {
                Assert.True(DbFunc.Connect(server.ConnectionString).Result);
                // The query is stored as sent, with TransportId 'T-1' and Type 0, which the final
                // status check selects on.
                Exec("insert into QueryQrCode(QueryNumber, Date, Type, TransportId, UtmId, Status) values('1', '20261213', 0, 'T-1', 1, " + (int)EnumStatusDocument.Sended + ")");
                // the EGAIS reply keeps the query id as its TransportId
                Assert.True(DbFunc.SaveReplyBarcode(new ReplyBarcode { QueryNumber = "1", Date = new DateTime(2026, 12, 13, 16, 0, 0) }, "T-1", "r.xml", 1).Result);

                var ticket = new TicketType
                {
                    TicketDate = new DateTime(2026, 12, 13, 16, 1, 0), TransportId = "T-1", DocType = "QueryBarcode",
                    OperationResult = new OperationResultType { OperationName = "QueryBarcode", OperationResult = ConclusionType1.Accepted }
                };
                // The ticket arrives after the reply and carries the same TransportId. The next
                // assertions expect it to be stored under BaseID 1 and to move the query to
                // OperationAccepted.
                Assert.True(DbFunc.SaveTicket(ticket, "t.xml", 1).Result);
                Assert.Equal(1, Convert.ToInt32(DbFunc.GetObject("select BaseID from Tickets")));
                Assert.Equal((int)EnumStatusDocument.OperationAccepted, Convert.ToInt32(DbFunc.GetObject("select Status from QueryQrCode where Type=0")));
                DbFunc.Disconnect();
            }
        }

        [Fact]
        public void ArticleIsLinkedToAProductWithoutCapacityAndAClearedCoefficientIsOne()
        {
            // The external database holds one article whose capacity is an empty string, as for a
            // product sold on draught.
            var ext = EGAIS.Tests.Service.ExternalDbTests.CreateLinkedDb("create table goods(article text, name text, capacity text, alcvolume text, vcode text)",
                "insert into goods values('A-1', 'Пиво разливное', '', '5', '500')");
            using (var server = new SqlServerStandIn(SqlServerStandIn.Schema))
            using (var form = new Form())
            {
                Assert.True(DbFunc.Connect(server.ConnectionString).Result);
                var utm = libMain.Requisites.Utm;
                // A Windows Forms timer raises ticks through the message loop, so it can find and
                // close the DExtTable dialog while btnAdd_Click below is still waiting on it.
                var pick = new Timer { Interval = 200 };
                try
                {
                    // draught beer has no capacity
                    Exec("insert into Ap(AlcCode, FullName, AlcVolume, ProductVCode) values('0002', 'Пиво', 5, '500')");
                    // The stored query takes two parameters. In SQL '''' inside a literal is two
                    // quotes, so the condition reads "? > ''". A row matches only when the first
                    // parameter is null or 0 and the second is a non-empty string; for product
                    // '0002' that means no capacity and a non-empty value.
                    Exec("update ExtQuery set Query='select * from goods where coalesce(?, 0) = 0 and ? > ''''' where Id=1");
                    // ExtConnType 1 is set on a fresh Utms before ExternalDb.Connect. The original
                    // Utm is restored in finally.
                    libMain.Requisites.Utm = new talveRia.MoreClass.Utms { ExtConnType = 1 };
                    Assert.True(ExternalDb.Connect(ext, false));
                    var panel = new PanelAp { Dock = DockStyle.Fill };
                    form.Controls.Add(panel);
                    form.Show();
                    panel.Init();
                    Application.DoEvents();
                    pick.Tick += (s, e) =>
                    {
                        // Ticks before the dialog opens find nothing and return. The timer is
                        // stopped before the click so the dialog is handled once.
                        var dialog = Application.OpenForms.OfType<DExtTable>().SingleOrDefault();
                        if (dialog == null) return;
                        pick.Stop();
                        Get<DataGridView>(dialog, "tableExt").SelectAll();
                        Get<Button>(dialog, "btnOk").PerformClick();
                    };
                    pick.Start();
                    panel.GetType().GetMethod("btnAdd_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { null, EventArgs.Empty });
                    Assert.Equal("A-1", DbFunc.GetObject("select Article from ApLinks where AlcCode='0002'"));

                    // Koef is forced to 3 first, so the 1.0 read back can come only from
                    // committing the cleared cell, not from the link insert.
                    Exec("update ApLinks set Koef=3");
                    var links = Get<DataGridView>(panel, "tableApLinksExt");
                    // a cleared cell, as .NET commits it
                    links.Rows[0].Cells[Get<DataGridViewColumn>(panel, "colKoef").Index].Value = DBNull.Value;
                    Assert.Equal(1.0, DbFunc.GetObject("select Koef from ApLinks where AlcCode='0002'"));
                }
                finally
                {
                    // The timer is disposed before disconnecting, so no further tick runs against
                    // closed connections. Then the Utm is restored.
                    pick.Dispose();
                    ExternalDb.Disconnect();
                    libMain.Requisites.Utm = utm;
                    DbFunc.Disconnect();
                }
            }
        }
    }
}
