/*
 * Drives PanelChecks through its private members by reflection, against a database and a UTM
 * server created for the test. It checks two things: the one line of an unsent cheque has editable
 * price and EAN columns and a read-only PDF column, and SendCheck succeeds. After sending, the
 * Checks row must hold the posted document's id and a sign, its FName must name a file in the work
 * folder's out directory, and the sold mark must be gone from RestsReg3. The test changes the
 * current directory and static Requisites values, so finally restores them before disconnecting
 * and deleting the work folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EGAIS.Panels;
using EGAIS.Tests.Database;
using EGAIS.Tests.QueriesToUtm;
using libMain;
using libMain.Database;
using talveRia.MoreClass;
using Xunit;

namespace EGAIS.Tests.Checks
{
    /// <summary>
    /// «Чеки» through PanelChecks as MainForm creates it: the lines of an unsent cheque take a price,
    /// and sending writes the cheque into the out folder, posts it to {UtmAddress}xml/ and stores the reply.
    /// </summary>
    [Collection("Database")]
    public class ChecksPanelTests
    {
        /// <summary>
        /// One owner id is used for UtmStandIn, the Utms row, the Clients row and Requisites.Utm
        /// alike.
        /// </summary>
        private const string FsrarId = "030000000001";

        /// <summary>
        /// GetField returns null for an unknown name, so a renamed private field fails here with a
        /// NullReferenceException rather than an assertion.
        /// </summary>
        private static T Field<T>(object panel, string name)
        {
            return (T)panel.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
        }

        /// <summary>
        /// Only parameterless methods fit, since Invoke gets no arguments; the result comes back
        /// boxed, or null for a void method.
        /// </summary>
        private static object Call(object panel, string name)
        {
            return panel.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, null);
        }

        [Fact]
        public void UnsentChequeIsPricedAndSentFromTheOutFolder()
        {
            // The "N" format gives 32 hex digits without dashes, so each run gets its own folder
            // name.
            string work = Path.Combine(Path.GetTempPath(), "chp" + Guid.NewGuid().ToString("N"));
            // These values are saved so the finally block can put them back for other tests.
            string cwd = Directory.GetCurrentDirectory(), address = Requisites.UtmAddress;
            int utmId = Requisites.UtmId;
            var utm = Requisites.Utm;
            // The same 150-character mark goes into CheckItems.barcode and RestsReg3.MarkCode, so
            // sending the cheque can be seen to remove it from the register.
            string mark = new string('B', 150);
            Directory.CreateDirectory(work);
            using (var server = new SqlServerStandIn(SqlServerStandIn.Schema))
            using (var stand = new UtmStandIn(FsrarId))
            {
                try
                {
                    // With work as the current directory, Requisites.FOut and the stored FName
                    // resolve inside work, which is where the final assertion looks for out.
                    Directory.SetCurrentDirectory(work);
                    Directory.CreateDirectory(Requisites.FOut); // as MainForm does at start
                    Assert.True(DbFunc.Connect(server.ConnectionString).Result);
                    DbFunc.ExecuteNonQuery("insert into Utms(fsrarid, UtmAddress) values('" + FsrarId + "', '" + stand.Address + "')");
                    DbFunc.ExecuteNonQuery("insert into Clients(ClientRegId, INN, KPP, FullName, ShortName, Description, type) values('" + FsrarId +
                                           "', '7700000001', '770001001', 'ООО Магазин', 'Магазин', 'Москва', 0)");
                    // No url is given for the Checks row, so the cheque counts as unsent and its
                    // price cells stay editable.
                    DbFunc.ExecuteNonQuery("insert into Checks(kassa, shift, number, [datetime], utmId, Type) values('1', 1, 1, getdate(), 1, 1)");
                    DbFunc.ExecuteNonQuery("insert into CheckItems(BaseId, Price, barcode, ean, AlcCode) values(1, 350, '" + mark + "', '', '0001')");
                    DbFunc.ExecuteNonQuery("insert into RestsReg3(AlcCode, BRegId, MarkCode, UtmId) values('0001', 'FB-1', '" + mark + "', 1)");
                    // PanelChecks reads these statics, so they must point at the test's UTM before
                    // Init.
                    Requisites.UtmAddress = stand.Address;
                    Requisites.UtmId = 1;
                    Requisites.Utm = new Utms { Id = 1, Fsrarid = FsrarId };

                    using (var panel = new PanelChecks())
                    {
                        panel.Init();
                        // currentId picks Checks row 1 before SelectRowInTable loads its items
                        // into tableCheckItems.
                        panel.GetType().GetField("currentId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, 1);
                        Call(panel, "SelectRowInTable");
                        var items = Field<DataGridView>(panel, "tableCheckItems");
                        Assert.Equal(1, items.RowCount);
                        Assert.False(Field<DataGridViewColumn>(panel, "colSpecPrice").ReadOnly);
                        Assert.False(Field<DataGridViewColumn>(panel, "colSpecEAN").ReadOnly);
                        Assert.True(Field<DataGridViewColumn>(panel, "colSpecPDF").ReadOnly);

                        Assert.True((bool)Call(panel, "SendCheck"));
                    }

                    var row = DbFunc.GetObjects("select url, sign, FName from Checks where id=1", null)[0];
                    // The stored url must equal the name, without .xml, of the single document
                    // posted to xml/.
                    Assert.Equal(Path.GetFileNameWithoutExtension(Assert.Single(stand.Posted("xml"))), row[0]);
                    Assert.False(string.IsNullOrEmpty(row[1] + string.Empty));
                    Assert.True(File.Exists(Path.Combine(work, "out", Path.GetFileName(row[2].ToString()))), row[2] + " is not in the out folder");
                    // The only RestsReg3 row held the sold mark, so an empty table shows that
                    // sending removed it.
                    Assert.Null(DbFunc.GetObject("select 1 from RestsReg3"));
                }
                finally
                {
                    Directory.SetCurrentDirectory(cwd);
                    Requisites.UtmAddress = address;
                    Requisites.UtmId = utmId;
                    Requisites.Utm = utm;
                    DbFunc.Disconnect();
                    Directory.Delete(work, true);
                }
            }
        }
    }
}
