/*
 * Tests cheque handling in DbFunc against a freshly created database. One test reads a cheque
 * header, then sends the cheque to the UTM's xml/ address by the same steps the panel takes and
 * stores the reply's url and sign in Requests. The other removes sold marks listed in a csv from
 * RestsReg3, but only for the current UTM. Both tests change static Requisites values and the
 * DbFunc connection and restore them in finally.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Linq;
using EGAIS.Tests.Database;
using EGAIS.Tests.QueriesToUtm;
using libMain;
using libMain.Database;
using talveRia.Utils;
using Xunit;

namespace EGAIS.Tests.Checks
{
    /// <summary>
    /// Cheques via DbFunc: sending a v3 cheque to the UTM as the panel does, cheque header, sold marks from csv.
    /// </summary>
    [Collection("Database")]
    public class ChecksTests
    {
        private const string FsrarId = "030000123456";

        /// <summary>
        /// -2 from ExecuteNonQuery fails the test; any other value passes, a count of zero
        /// included.
        /// </summary>
        private static void Exec(string sql)
        {
            Assert.NotEqual(-2, DbFunc.ExecuteNonQuery(sql));
        }

        /// <summary>
        /// Each mark is 150 copies of one letter, so different letters give distinct marks.
        /// </summary>
        private static string Mark(char c)
        {
            return new string(c, 150);
        }

        [Fact]
        public void ChequeV3_PostedToUtmXml_ReplyUrlAndSignStoredInRequests()
        {
            // The trailing separator lets file names be appended to work by plain concatenation.
            string work = Path.Combine(Path.GetTempPath(), "chk" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            string address = Requisites.UtmAddress;
            int utmId = Requisites.UtmId;
            Directory.CreateDirectory(work);
            using (var server = new SqlServerStandIn(SqlServerStandIn.Schema))
            using (var utm = new UtmStandIn(FsrarId))
            {
                try
                {
                    Assert.True(DbFunc.Connect(server.ConnectionString).Result);
                    Requisites.UtmAddress = utm.Address;
                    Requisites.UtmId = 1;
                    // The date literal '20240110 10:30' is read back below as 10 January 2024
                    // 10:30, and Type 1 is read back as a sale.
                    Exec("insert into Checks(kassa, shift, number, [datetime], utmId, Type, Comment) values('7', 2, 15, '20240110 10:30', 1, 1, 'к')");
                    Exec("insert into CheckItems(BaseId, Price, barcode, ean, AlcCode) values(1, 499.9, '" + Mark('A') + "', '', '0001')");

                    var check = DbFunc.GetCheck("1");
                    Assert.Equal("7", check.Kassa);
                    Assert.Equal(2, check.Shift);
                    Assert.Equal(15, check.Number);
                    Assert.Equal(new DateTime(2024, 1, 10, 10, 30, 0), check.Date);
                    Assert.True(check.IsSale);
                    // Only one Checks row exists, so id 2 must give null rather than an empty
                    // cheque.
                    Assert.Null(DbFunc.GetCheck("2"));

                    // The steps of PanelChecks.SendCheck: the cheque file, its Requests row, POST to {UtmAddress}xml/, the reply.
                    string file = work + "Check10012024103000.xml", reply = work + "Reply_Check10012024103000.xml";
                    // The datetime attribute takes ddMMyyHHmm, so 2024-01-10 10:30 becomes
                    // "1001241030".
                    new XElement("Cheque", new XAttribute("inn", "7700000000"), new XAttribute("kpp", "770001001"), new XAttribute("address", "Москва"),
                        new XAttribute("name", "Магазин"), new XAttribute("kassa", check.Kassa), new XAttribute("shift", check.Shift), new XAttribute("number", check.Number),
                        new XAttribute("datetime", check.Date.ToString("ddMMyyHHmm")),
                        new XElement("Bottle", new XAttribute("price", "499.90"), new XAttribute("barcode", Mark('A')))).Save(file);
                    // The returned id names the Requests row of type "Check" that the later calls
                    // update and the final query reads.
                    int queryId = DbFunc.NewRequestClient("Check", "7700000000");
                    // PutFile posts the file and writes the UTM's answer to reply; on failure,
                    // Mess becomes the assertion message.
                    var sent = UtilCurl.PutFile(Requisites.UtmAddress + "xml/", file, reply);
                    Assert.True(sent.Result, sent.Mess);
                    // This stores ResultCode 0 and the file path, both expected in the row checked
                    // below.
                    DbFunc.UpdateResultCode(0, queryId, file);
                    // Url and Sign_ReplyId are read from the saved reply for storing in Requests.
                    var answer = ParseXml<bool>.GetReturnQueryClient(reply);
                    Assert.True(DbFunc.UpdateUrlSign(answer, queryId));

                    string posted = Assert.Single(utm.Posted("xml"));
                    // The UTM's answer url must be the name, without extension, of the stored
                    // posted document.
                    Assert.Equal(Path.GetFileNameWithoutExtension(posted), answer.Url);
                    Assert.Equal(Mark('A'), XDocument.Load(posted).Root.Element("Bottle").Attribute("barcode").Value);
                    var row = DbFunc.GetObjects("select QueryType, ResultCode, Url, Sign, fname from Requests where id=@id", new[] { new SqlParameter("@id", queryId) })[0];
                    // The columns must match in the order selected: type, result code, url, sign,
                    // file name.
                    Assert.Equal(new object[] { "Check", 0, answer.Url, answer.Sign_ReplyId, file }, row);
                    Assert.False(string.IsNullOrEmpty(answer.Sign_ReplyId));
                }
                finally
                {
                    Requisites.UtmAddress = address;
                    Requisites.UtmId = utmId;
                    DbFunc.Disconnect();
                    Directory.Delete(work, true);
                }
            }
        }

        [Fact]
        public void SoldMarksFromCsv_LeaveRegister3OfCurrentUtm_WrongCodesReported()
        {
            // GetTempFileName creates an empty file, which the test overwrites and deletes in
            // finally.
            string csv = Path.GetTempFileName();
            int utmId = Requisites.UtmId;
            using (var server = new SqlServerStandIn(SqlServerStandIn.Schema))
            {
                try
                {
                    Assert.True(DbFunc.Connect(server.ConnectionString).Result);
                    Requisites.UtmId = 1;
                    // Marks A and B are in UTM 1 and mark A also in UTM 2, so a removal that
                    // ignores the current UTM would show.
                    Exec("insert into RestsReg3(AlcCode, BRegId, MarkCode, UtmId) values('0001', 'FB-1', '" + Mark('A') + "', 1)");
                    Exec("insert into RestsReg3(AlcCode, BRegId, MarkCode, UtmId) values('0001', 'FB-1', '" + Mark('B') + "', 1)");
                    Exec("insert into RestsReg3(AlcCode, BRegId, MarkCode, UtmId) values('0001', 'FB-2', '" + Mark('A') + "', 2)");

                    // The first line has a quoted mark followed by semicolon fields and the second
                    // is blank; the expected count of 1 shows the blank line is not counted.
                    File.WriteAllLines(csv, new[] { "\"" + Mark('A') + "\";2024-01-10;1", "" });
                    var res = DbFunc.LoadSaleMarkFromCsv(csv);
                    Assert.True(res.Result, res.Mess);
                    Assert.Equal(1, res.Obj);
                    // Only mark B remains for UTM 1, while UTM 2 keeps its own copy of mark A.
                    Assert.Equal(Mark('B'), DbFunc.GetObject("select MarkCode from RestsReg3 where UtmId=1"));
                    Assert.Equal(1, Convert.ToInt32(DbFunc.GetObject("select count(*) from RestsReg3 where UtmId=2")));

                    // B is unquoted and "abc" is not a valid code: Result turns false and names
                    // abc, yet B is still removed from UTM 1.
                    File.WriteAllLines(csv, new[] { Mark('B'), "abc" });
                    res = DbFunc.LoadSaleMarkFromCsv(csv);
                    Assert.False(res.Result);
                    Assert.Contains("abc - неверный код", res.Mess);
                    Assert.Null(DbFunc.GetObject("select 1 from RestsReg3 where UtmId=1"));

                    // A file that does not exist gives Result false.
                    Assert.False(DbFunc.LoadSaleMarkFromCsv(csv + ".none").Result);
                }
                finally
                {
                    Requisites.UtmId = utmId;
                    DbFunc.Disconnect();
                    File.Delete(csv);
                }
            }
        }
    }
}
