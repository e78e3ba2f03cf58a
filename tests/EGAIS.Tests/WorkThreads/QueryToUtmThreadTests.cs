/*
 * Tests that drive QueryToUtmThread against a fresh database from SqlServerStandIn and, where a
 * test needs one, a local UtmStandIn. They cover parsing incoming XML files into the tables the
 * panels read, one Exchange cycle over the inbox, sending queued documents and due schedule
 * entries, routing form A and B replies, and stopping the worker threads. Every test runs inside
 * WithDb. WithDb swaps the static Requisites settings for a temp work folder and the inserted Utms
 * row, then restores them afterwards. Because Requisites and DbFunc are static and shared, the
 * class joins the "Database" collection, so xUnit does not run its tests in parallel with others
 * in that collection.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using EGAIS.Tests.Database;
using EGAIS.Tests.QueriesToUtm;
using libMain;
using libMain.Database;
using libMain.WorkThreads;
using talveRia.Enums;
using talveRia.Utils;
using talveRia.xsdV2;
using Xunit;

namespace EGAIS.Tests.WorkThreads
{
    /// <summary>
    /// Receiving from EGAIS: incoming documents parsed into the tables the panels read, one exchange cycle against
    /// the UTM stand-in, the send queue and the schedule.
    /// </summary>
    [Collection("Database")]
    public class QueryToUtmThreadTests
    {
        /// <summary>
        /// Written into Utms and Requisites and passed to UtmStandIn; the FormAB assertion expects
        /// this same value as the consignee.
        /// </summary>
        private const string FsrarId = "030000123456";
        /// <summary>
        /// Folder of sample inputs (waybill, registration, ticket, rests, form replies), resolved
        /// from the repository root that SqlServerStandIn reports.
        /// </summary>
        private static readonly string Data = Path.Combine(SqlServerStandIn.Root, "tests", "EGAIS.Tests", "Data");

        /// <summary>
        /// Runs test against a new database. When utm is null, Utms stores a fixed loopback address
        /// on port 1 and Requisites.UtmAddress becomes null, so only local parsing is exercised.
        /// </summary>
        private static void WithDb(UtmStandIn utm, Action test)
        {
            // The "N" Guid format gives 32 hex digits without hyphens, so each run gets its own in
            // and out folders.
            string work = Path.Combine(Path.GetTempPath(), "q2thread" + Guid.NewGuid().ToString("N"));
            // Snapshot of the global settings so the finally block can put them back whatever the
            // test does.
            string address = Requisites.UtmAddress, fsrar = Requisites.FsrarId, fin = Requisites.FIn, fout = Requisites.FOut;
            int utmId = Requisites.UtmId;
            // Saved separately because the inbox test switches AutoDeleteUtm on.
            bool delete = Requisites.AutoDeleteUtm;
            using (var server = new SqlServerStandIn(SqlServerStandIn.Schema))
            {
                // The result is asserted so that a failed connection stops the test before the
                // insert runs on no connection.
                Assert.True(DbFunc.Connect(server.ConnectionString).Result);
                // In the new schema this is the first Utms row. The tests rely on it having id 1,
                // matching UtmId = 1 below and the "where id=1" queries.
                DbFunc.ExecuteNonQuery("insert into Utms(fsrarid, UtmAddress) values(@id, @address)",
                    new SqlParameter("@id", FsrarId), new SqlParameter("@address", utm?.Address ?? "http://127.0.0.1:1/"));
                Requisites.UtmAddress = utm?.Address;
                Requisites.FsrarId = FsrarId;
                Requisites.UtmId = 1;
                // The trailing separator matters because callers append file names directly, as in
                // Requisites.FIn + "WayBill_v4_2.xml".
                Requisites.FOut = Path.Combine(work, "out") + Path.DirectorySeparatorChar;
                Requisites.FIn = Path.Combine(work, "in") + Path.DirectorySeparatorChar;
                try
                {
                    test();
                }
                finally
                {
                    // Restored in finally so that a failing assertion does not leave the next test
                    // pointing at this run's folders and FSRAR id.
                    Requisites.UtmAddress = address; Requisites.FsrarId = fsrar; Requisites.FIn = fin; Requisites.FOut = fout; Requisites.UtmId = utmId;
                    Requisites.AutoDeleteUtm = delete;
                    DbFunc.Disconnect();
                    // Recursive delete. The Exists check covers tests that never create the work
                    // folder.
                    if (Directory.Exists(work)) Directory.Delete(work, true);
                }
            }
        }

        /// <summary>
        /// Returns the only row of the query. Assert.Single fails on zero rows or on more than one,
        /// so each use also checks uniqueness.
        /// </summary>
        private static object[] Row(string sql, params SqlParameter[] parameters)
        {
            return Assert.Single(DbFunc.GetObjects(sql, parameters));
        }

        [Fact]
        public void ParseDocument_StoresWayBillRegistrationTicketAndRests()
        {
            WithDb(null, () =>
            {
                // ParseDocument(path, note, utmId) reports success in Result, the error text in
                // Mess and, for a waybill, its WayBill id in Obj.
                var result = QueryToUtmThread.ParseDocument(Path.Combine(Data, "WayBill_v4.xml"), "Загружен из файла", 1);
                Assert.True(result.Result, result.Mess);
                int wbId = (int)result.Obj;
                // A second parse of the same file must return the same id. Together with the later
                // count of one WayBill row, this shows that re-import does not duplicate the
                // waybill.
                Assert.Equal(wbId, QueryToUtmThread.ParseDocument(Path.Combine(Data, "WayBill_v4.xml"), "Загружен из файла", 1).Obj);

                // PanelTtn list and spec: incoming (DocType 0), no status, supplier name from Clients, lines with product and forms.
                var wb = Row("select a.Number, a.DocType, a.Status, a.StatusAct, coalesce(b.ShortName, a.ClientRegIdSender), a.XsdVersion, a.TotalSum, a.TranChangeOwnership, a.TranType " +
                             "from WayBill a left join Clients b on b.ClientRegId=a.ClientRegIdSender where a.UtmId=1");
                // The expected values follow the select's column order. smallint columns come back
                // as short, so they need the (short) casts, because object arrays compare element
                // types as well as values.
                Assert.Equal(new object[] { "1001", 0, (short)0, (short)0, "Поставщик", (short)4, 600m, (short)0, "413" }, wb);
                var spec = Row("select sp.[Identity], sp.AlcCode, ap.FullName, sp.Quantity, sp.RealQuantity, sp.RegId, sp.BRegId, cl.ShortName from waybill w " +
                               "inner join docspec sp on w.id=sp.Docid left join ap on sp.alccode=ap.alccode left join Clients cl on sp.Producer=cl.ClientRegId where w.id=@id",
                    new SqlParameter("@id", wbId));
                Assert.Equal(new object[] { "1", "0000000000012345", "Водка \"Пример\" 0,5 л", 2m, 2m, "FA-000000000000001", "FB-000000000000001", "Завод" }, spec);
                var marks = DbFunc.GetObjects("select MarkCode, BoxNumber, IsScanned, IsTTN from WayBillMark where PosId=@pos and BaseId=@id order by MarkCode",
                    new[] { new SqlParameter("@pos", "1"), new SqlParameter("@id", wbId) });
                // Both marks of position 1 come back, ordered by code. The next line checks that
                // each is in BOX-1 and flagged both scanned and from the TTN.
                Assert.Equal(new[] { "MARK0000000000000001", "MARK0000000000000002" }, marks.Select(m => m[0]));
                Assert.All(marks, m => Assert.Equal(new object[] { "BOX-1", true, true }, m.Skip(1)));
                // Rows are ordered by Id, so the pallet comes first with ParentId 0. The box's
                // ParentId must equal the pallet's Id, which shows the nesting was kept.
                var boxes = DbFunc.GetObjects("select Id, BoxNum, ParentId from WayBillBoxInfo where BaseId=@id order by Id", new[] { new SqlParameter("@id", wbId) });
                Assert.Equal(new object[] { "PAL-1", 0 }, boxes[0].Skip(1));
                Assert.Equal(new object[] { "BOX-1", boxes[0][0] }, boxes[1].Skip(1));

                // Form B registration: PanelInformBReg and the TTN's registration column.
                Assert.True(QueryToUtmThread.ParseDocument(Path.Combine(Data, "TTNInformF2Reg.xml"), "Загружен из файла", 1).Result);
                // The registration is parsed after the waybill and must attach to it through
                // BaseId. The join also picks position 1's form B id and bottling date.
                Assert.Equal(new object[] { "TTN-0000000001", "FB-000000000000101", new DateTime(2024, 1, 15) },
                    Row("select ib.WBRegId, ibsp.InformBRegId, ibsp.BottlingDate from WayBill a inner join TTNInformBReg ib on ib.BaseId=a.id " +
                        "inner join TTNInformBRegContent ibsp on ibsp.BaseId=ib.Id and ibsp.[Identity]=@pos", new SqlParameter("@pos", "1")));

                // The ticket finds the TTN by its registration and makes it «проведена»; the change is in LogDoc.
                Assert.True(QueryToUtmThread.ParseDocument(Path.Combine(Data, "Ticket.xml"), "Загружен из файла", 1).Result);
                // The ticket alone moves the waybill's status; nothing else changes it between
                // these lines.
                Assert.Equal((short)EnumStatusTtn.TTNOperationAccepted, DbFunc.GetObject("select Status from WayBill where id=" + wbId));
                Assert.Equal(new object[] { "Confirm", true },
                    Row("select OperationName, coalesce(ResultConclusion, OperationResult) from Tickets where DocType in ('WayBill','WAYBILL_V2','WAYBILL_V3','WAYBILL_V4') and BaseId=" + wbId));
                // The ticket's status change is logged as a single LogDoc row going from state 0
                // to state 5.
                Assert.Equal(new object[] { (short)EnumTabType.WayBill, (short)0, (short)5 }, Row("select DocType, OldState, NewState from LogDoc where DocId=" + wbId));

                // Register 1 rests: the reply, its lines and the current rests that PanelAp sums.
                Assert.True(QueryToUtmThread.ParseDocument(Path.Combine(Data, "ReplyRests_v2.xml"), "q-rests", 1).Result);
                // Quantity here is compared as a double, unlike the decimal quantities of the
                // waybill spec, because the columns differ in type.
                Assert.Equal(new object[] { "0000000000067890", 5.0, "FA-000000000000002", "FB-000000000000202" },
                    Row("select s.AlcCode, s.Quantity, s.InformARegId, s.InformBRegId from ReplyRests r inner join ReplyRestsSpec s on s.BaseId=r.id where r.utmid=1"));
                Assert.Equal(5.0, DbFunc.GetObject("select sum(quantity) from RestsTmp where utmid=1 and alccode='0000000000067890'"));

                // Five successful imports: the waybill twice, then the registration, the ticket
                // and the rests reply.
                Assert.Equal(5, DbFunc.GetObject("select count(*) from LogIncoming where result=1"));
                // A non-XML file must make ParseDocument report failure rather than throw.
                Assert.False(QueryToUtmThread.ParseDocument(Path.Combine(Data, "Downgrade220.sql"), "Загружен из файла", 1).Result);
            });
        }

        [Fact]
        public void Ticket_WithEmptyTransportId_LeavesIncomingWaybillsAlone()
        {
            WithDb(null, () =>
            {
                // as the exchange receives a waybill EGAIS sent on its own: no reply id, TransportId ''
                int wbId = (int)QueryToUtmThread.ParseDocument(Path.Combine(Data, "WayBill_v4.xml"), "", 1).Obj;
                // the ticket of a waybill not in the base
                var ticket = new TicketType { TicketDate = DateTime.Now, TransportId = "", RegID = "TTN-0000002002", DocType = "WAYBILL",
                    OperationResult = new OperationResultType { OperationName = "Confirm", OperationResult = ConclusionType1.Accepted, OperationDate = DateTime.Now } };
                // The ticket has an empty TransportId and a RegID that no stored waybill carries.
                // It must still be saved.
                Assert.True(DbFunc.SaveTicket(ticket, "ticket.xml", 1).Result);
                // The unrelated incoming waybill keeps its empty status; an empty TransportId must
                // not match it.
                Assert.Equal((short)EnumStatusTtn.TTNNoStatus, DbFunc.GetObject("select Status from WayBill where id=" + wbId));
                // BaseID -1 marks the stored ticket as linked to no document.
                Assert.Equal(-1, DbFunc.GetObject("select BaseID from Tickets"));
            });
        }

        [Fact]
        public void ExchangeCycle_ListsFetchesParsesAndDeletesInboxDocuments()
        {
            using (var utm = new UtmStandIn(FsrarId))
            {
                WithDb(utm, () =>
                {
                    // The registration is older than its TTN in the inbox; both are taken in the one cycle.
                    string reg = Path.Combine(utm.Dir, "out", "TTNInformF2Reg", "1.xml");
                    string wb = Path.Combine(utm.Dir, "out", "WayBill_v4", "2.xml");
                    Directory.CreateDirectory(Path.GetDirectoryName(reg));
                    Directory.CreateDirectory(Path.GetDirectoryName(wb));
                    File.Copy(Path.Combine(Data, "TTNInformF2Reg.xml"), reg);
                    File.Copy(Path.Combine(Data, "WayBill_v4.xml"), wb);
                    // Write times put the registration one minute before the waybill. The WBRegId
                    // assertion then shows that the registration still ends up linked to the
                    // waybill parsed in the same cycle.
                    File.SetLastWriteTimeUtc(reg, DateTime.UtcNow.AddMinutes(-2));
                    File.SetLastWriteTimeUtc(wb, DateTime.UtcNow.AddMinutes(-1));
                    // With auto-delete on, Exchange must remove each processed document from the
                    // UTM inbox, as the two File.Exists checks confirm.
                    Requisites.AutoDeleteUtm = true;

                    var result = QueryToUtmThread.Exchange();
                    Assert.True(result.Result, result.Mess);

                    Assert.Equal("TTN-0000000001", DbFunc.GetObject("select ib.WBRegId from WayBill a inner join TTNInformBReg ib on ib.BaseId=a.id where a.DocType=0"));
                    // The incoming copy is named type_number.xml in the FIn folder.
                    Assert.True(File.Exists(Requisites.FIn + "WayBill_v4_2.xml"));
                    Assert.False(File.Exists(reg));
                    Assert.False(File.Exists(wb));
                    Assert.Null(DbFunc.GetObject("select 1 from QueryList where IsLink=1"));
                    // After the cycle the Utms row is no longer marked busy (State false), and
                    // EndQuery holds the finish time.
                    var state = Row("select State, EndQuery from Utms where id=1");
                    Assert.Equal(false, state[0]);
                    Assert.IsType<DateTime>(state[1]);
                    Assert.Equal(1, DbFunc.GetObject("select count(*) from WayBill"));
                });
            }
        }

        [Fact]
        public void ExchangeCycle_SendsQueuedDocumentAndDueScheduleAndLogsThem()
        {
            using (var utm = new UtmStandIn(FsrarId))
            {
                WithDb(utm, () =>
                {
                    // A queued resend request for the waybill whose registration is in Value;
                    // DocId 0 means no local document is attached.
                    DbFunc.ExecuteNonQuery("insert into DocToSend(DocType, DocId, UtmId, Value) values(@type, 0, 1, 'TTN-0000000101')",
                        new SqlParameter("@type", (int)EnumDocSend.QUERTTN));
                    // A daily rests schedule starting today, so it is due at once. The (object)
                    // cast selects the value overload of SqlParameter rather than the SqlDbType
                    // one.
                    DbFunc.ExecuteNonQuery("insert into Schedule(UtmId, Type, PeriodDay, FromTime) values(1, @type, 1, @from)",
                        new SqlParameter("@type", (object)(int)EnumScheduleType.Rests), new SqlParameter("@from", DateTime.Today));

                    // Two cycles run. The single-post assertions below prove that the second cycle
                    // neither resends the queued document nor repeats the schedule.
                    Assert.True(QueryToUtmThread.Exchange().Result);
                    Assert.True(QueryToUtmThread.Exchange().Result);

                    // The posted body is parsed back into Documents to check the parameter EGAIS
                    // will read.
                    var query = ParseXml<Documents>.Parse(Assert.Single(utm.Posted("QueryResendDoc")));
                    var parameter = Assert.Single(((QueryParameters)query.Document.Item).Parameters);
                    Assert.Equal("WBREGID", parameter.Name);
                    Assert.Equal("TTN-0000000101", parameter.Value);
                    Assert.Single(utm.Posted("QueryRests_v2"));
                    Assert.Null(DbFunc.GetObject("select 1 from DocToSend"));
                    Assert.NotNull(DbFunc.GetObject("select LastStart from Schedule where UtmId=1"));
                    // Ordered by id, so the log shows the queued document first and the schedule
                    // second, each without error.
                    var log = DbFunc.GetObjects("select Operation, isError from DocToSendLog where UtmId=1 order by id", null);
                    Assert.Equal(new[] { "Повторный запрос ТТН", "Запрос остатков регистр1(дни)" }, log.Select(r => r[0]));
                    Assert.All(log, r => Assert.Equal(false, r[1]));
                });
            }
        }
        [Fact]
        public void RepliesToFormAAndFormBQueries_LandInForm1AndFormAB()
        {
            using (var utm = new UtmStandIn(FsrarId))
            {
                WithDb(utm, () =>
                {
                    // «Запрос Справки 1», «Запрос Справки 2»; EGAIS answers each query with its reply id
                    Assert.True(libMain.QueriesToUtm.QueryToUtm.QueryFormAB(ItemChoiceType.QueryFormA, "FA-000000000000101", FsrarId).Result);
                    Assert.True(libMain.QueriesToUtm.QueryToUtm.QueryFormAB(ItemChoiceType.QueryFormB, "FB-000000000000101", FsrarId).Result);
                    var urls = DbFunc.GetObjects("select Url from Requests order by id", null);
                    foreach (var reply in new[] { "ReplyFormA", "ReplyFormB" })
                    {
                        string file = Path.Combine(utm.Dir, "out", reply, "1.xml");
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        File.Copy(Path.Combine(Data, reply + ".xml"), file);
                        // The .replyid file beside each reply holds its request's Url, which ties
                        // the reply to the query that asked for it.
                        File.WriteAllText(Path.ChangeExtension(file, ".replyid"), urls[reply == "ReplyFormA" ? 0 : 1][0].ToString());
                    }

                    var result = QueryToUtmThread.Exchange();
                    Assert.True(result.Result, result.Mess);

                    Assert.Equal(new object[] { "П-77", "010000000001", "0000000000012345", 120.0, "24-000101", new DateTime(2024, 1, 15) },
                        Row("select DocNumber, Client, AlcCode, Quantity, EGAISNumber, BottlingDate from Form1 where InformRegId='FA-000000000000101'"));
                    Assert.Equal(new object[] { "П-77", "010000000001", "030000123456", "0000000000012345", 120.0 },
                        Row("select TTNNumber, ClientIdShipper, ClientIdConsignee, AlcCode, Quantity from FormAB where InformRegId='FB-000000000000101'"));
                    // Both requests must be marked answered.
                    Assert.Equal(0, DbFunc.GetObject("select count(*) from Requests where DateReply is null"));
                    // Only the two replies were imported in this database, so exactly two
                    // successful LogIncoming rows are expected.
                    Assert.Equal(2, DbFunc.GetObject("select count(*) from LogIncoming where result=1"));
                });
            }
        }

        [Fact]
        public void StoppingTheExchange_EndsTheErrorLinkThread()
        {
            WithDb(null, () =>
            {
                // ShowErrorLink is forced on so StartErrorLink actually starts its thread; the old
                // value is restored in finally.
                bool show = Requisites.ShowErrorLink;
                Requisites.ShowErrorLink = true;
                try
                {
                    QueryToUtmThread.StartStatusServiceQuery();
                    EGAIS.WorkThreads.JThreads.StartErrorLink();
                    // The thread is read from a private static field by reflection so the test can
                    // wait on it after stopping.
                    var errorLink = (System.Threading.Thread)typeof(EGAIS.WorkThreads.JThreads)
                        .GetField("_threadErrorLink", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                    // Gives both threads time to start before they are stopped.
                    System.Threading.Thread.Sleep(500);
                    // as MainForm_FormClosing
                    QueryToUtmThread.Stop();
                    EGAIS.WorkThreads.JThreads.Stop();
                    // Join returns false if the thread is still running after 5000 ms, which fails
                    // the test with the given message.
                    Assert.True(errorLink.Join(5000), "ThreadErrorLink still runs");
                }
                finally
                {
                    Requisites.ShowErrorLink = show;
                }
            });
        }
    }
}
