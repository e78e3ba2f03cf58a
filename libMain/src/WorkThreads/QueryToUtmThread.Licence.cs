using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using libMain.Database;
using talveRia.Utils;

namespace libMain.WorkThreads
{
    /// <summary>
    /// Licence. License.lic in the current folder is issued by the licence server (appSetting LicenseServer,
    /// host:port; MainForm gets it the same way): lines "fsrarid;yyyy-MM-dd" for each licensed UTM, then
    /// a signature of those lines by the server key (base64, RSA PKCS#1 SHA-256). Checked with the server's
    /// public key; the program lacks the private key, so files not written by the server are refused. Each
    /// FSRAR ID term is in Utms.LicenseToDate.
    /// </summary>
    public static partial class QueryToUtmThread
    {
        private const string LicenseFile = "License.lic";

        private const string LicenseServerKey = "<RSAKeyValue><Modulus>pQy0x2ilx6tGYrP4aYWdS4M+ub6Wri1IJIeqL7xXrbpiRL0ooPXyKMD6n8p4EdH58J58ojcqBMVK4DsU6okbuM+MRQnp948AYt4JBeXSxrJHvWopjcNzBsVs1P+Nr9235wVCfN4Z0YK0KLTN+xAvxXxHjE/iYnlz1Q52Gs1/b8SANDytRcsuiZydXoq4VwaZCNsvDmX34e/EB2G6KodKW7Vbh5WfaI0O4wot3kY4TT85uXkNq9rFuw7iy+v0XBEEUAzFx6qz9RG9SRCiUdNhRT2AFH4q4j117RJaFYEEbQ+RWGL5GOV258BT9zPHDnWdBlQv3ckYBColZbrFLON1jQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Licence check: terms from License.lic are written to Utms.LicenseToDate
        /// </summary>
        /// <returns>true if the server-signed licence is valid for the current FSRAR ID</returns>
        public static bool Init()
        {
            if (!File.Exists(LicenseFile)) return false;
            var licence = ReadLicense(File.ReadAllBytes(LicenseFile));
            if (licence == null)
            {
                Log.Add("Файл лицензии не выдан сервером лицензий");
                return false;
            }
            foreach (var item in licence)
            {
                DbFunc.ExecuteNonQuery("update Utms set LicenseToDate=@date where fsrarid=@fsrarid", new SqlParameter("@date", item.Value), new SqlParameter("@fsrarid", item.Key));
            }
            return licence.TryGetValue(Requisites.FsrarId, out var toDate) && toDate >= DateTime.Today;
        }

        /// <summary>
        /// Days left on the FSRAR ID licence per Utms.LicenseToDate (0 if no term)
        /// </summary>
        public static int GetCountDayLicense(string fsrarId)
        {
            var toDate = DbFunc.GetObject("select LicenseToDate from Utms where fsrarid=@fsrarid", new[] { new SqlParameter("@fsrarid", fsrarId) });
            return toDate is DateTime date ? (date.Date - DateTime.Today).Days : 0;
        }

        /// <summary>
        /// Background query for a new licence; an accepted licence replaces License.lic and the terms in Utms
        /// </summary>
        public static Thread StartCheckLicense(string fsrarId)
        {
            var thread = new Thread(() =>
            {
                try
                {
                    var server = ConfigurationManager.AppSettings["LicenseServer"].Split(':');
                    byte[] reply;
                    using (var client = new TcpClient(server[0], int.Parse(server[1])) { ReceiveTimeout = 20000 })
                    using (var stream = client.GetStream())
                    using (var ms = new MemoryStream())
                    {
                        var bdata = Encoding.Unicode.GetBytes(fsrarId);
                        stream.Write(bdata, 0, bdata.Length);
                        stream.CopyTo(ms);
                        reply = ms.ToArray();
                    }
                    if (ReadLicense(reply) == null)
                    {
                        Log.Add("Сервер лицензий не выдал лицензию для " + fsrarId);
                        return;
                    }
                    File.WriteAllBytes(LicenseFile, reply);
                    Init();
                }
                catch (Exception err)
                {
                    Log.Add("Ошибка запроса лицензии", err.Message);
                }
            }) { IsBackground = true };
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Where to get a licence: the licence server's site (appSetting LicenseUrl)
        /// </summary>
        public static string GetContactLicense()
        {
            return Uri.TryCreate(ConfigurationManager.AppSettings["LicenseUrl"], UriKind.Absolute, out var url) ? url.GetLeftPart(UriPartial.Authority) + "/" : string.Empty;
        }

        /// <summary>
        /// FSRAR ID of the first UTM in the DB (empty if no UTM)
        /// </summary>
        public static string GetFirstFsrarId()
        {
            return DbFunc.GetObject("select top 1 fsrarid from Utms order by id")?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Licence terms by FSRAR ID; null if the server signature fails
        /// </summary>
        private static Dictionary<string, DateTime> ReadLicense(byte[] content)
        {
            try
            {
                var text = Encoding.UTF8.GetString(content).TrimEnd();
                int last = text.LastIndexOf('\n');
                if (last < 0) return null;
                var data = text.Substring(0, last + 1);
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(LicenseServerKey);
                    if (!rsa.VerifyData(Encoding.UTF8.GetBytes(data), Convert.FromBase64String(text.Substring(last + 1).Trim()), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                        return null;
                }
                var licence = new Dictionary<string, DateTime>();
                foreach (var line in data.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = line.Split(';');
                    licence[parts[0].Trim()] = DateTime.ParseExact(parts[1].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                return licence;
            }
            catch
            {
                return null;
            }
        }
    }
}
