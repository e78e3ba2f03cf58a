using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using libMain.Database;
using talveRia.MoreClass;

namespace libMain
{
    /// <summary>
    /// Program working requisites. Settings come from appSettings of the program's config file
    /// (written by the «Параметры» dialog); the current UTM (FsrarId, UtmAddress, UtmId, Utm) is set
    /// by the main window from user settings and its Utms row.
    /// </summary>
    public static class Requisites
    {
        public static string FsrarId { get; set; } = GetSetting("Fsrar_Id", "000000000000");
        public static string UtmAddress { get; set; } = GetSetting("UtmAddress", "http://localhost:8080/");
        public static int UtmId { get; set; }
        /// <summary>
        /// Utms row of current UTM.
        /// </summary>
        public static Utms Utm { get; set; }

        /// <summary>
        /// Incoming files folder, relative to the program folder (UtilCurl.CurlRun checks the path starts with "in\\");
        /// platform separator: Mono creates "in\\" as a folder name, while files go to "in/".
        /// </summary>
        public static string FIn { get; set; } = "in" + System.IO.Path.DirectorySeparatorChar;
        /// <summary>
        /// Outgoing files folder.
        /// </summary>
        public static string FOut { get; set; } = "out" + System.IO.Path.DirectorySeparatorChar;

        /// <summary>
        /// Password for service actions (appSettings "Pass"); if unset - null, and no entered password matches.
        /// </summary>
        public static string Pass { get; } = GetSetting("Pass", null);

        public static bool AutoQueryUtm { get; set; } = GetBool("AutoQueryUtm");
        /// <summary>
        /// UTM polling period, s (0 - 10 min).
        /// </summary>
        public static int PeriodQueryUtm { get; set; } = GetInt("AutoPeriodQuery", 0);
        public static bool AutoDeleteUtm { get; set; } = GetBool("AutoDeleteUtm");
        public static bool AutoQueryFormAB { get; set; } = GetBool("AutoQueryFormAB");
        public static bool PMinimizeToTray { get; set; } = GetBool("PMinimizeToTray");
        public static bool AutoUpdate { get; set; } = GetBool("AutoUpdate");
        /// <summary>
        /// Own updates address; empty - the default address.
        /// </summary>
        public static string AutoUpdateAddress { get; set; } = GetSetting("AutoUpdateAddress", string.Empty);
        public static bool UpdateUITables { get; set; } = GetBool("UpdateUITables");
        public static bool UseCurl { get; set; } = GetBool("UseCurl");
        public static bool QueryNewAp { get; set; } = GetBool("QueryNewAp");
        /// <summary>
        /// How many days of queries to show (0 - not set, 7 days).
        /// </summary>
        public static int ViewCountDaysQueryList { get; set; } = GetInt("ViewCountDaysQueryList", 7);
        public static bool AutoTitleCheck { get; set; } = GetBool("AutoTitleCheck");
        public static bool CheckDoublePDF417 { get; set; } = GetBool("CheckDoublePDF417");
        public static string CashNumber { get; set; } = GetSetting("CashNumber", string.Empty);
        public static bool SendAllChecks { get; set; } = GetBool("SendAllChecks");
        public static bool ShowErrorLink { get; set; } = GetBool("ShowErrorLink");
        public static bool DelFileXmlHandLoad { get; set; } = GetBool("DelFileXmlHandLoad");

        /// <summary>
        /// Log queries to the linked database.
        /// </summary>
        public static bool ExtQueryToLog { get; } = GetBool("ExtQueryToLog");
        /// <summary>
        /// Colour documents by status.
        /// </summary>
        public static bool UseColorTTN { get; } = GetBool("UseColorTTN");
        /// <summary>
        /// Selected table row colour.
        /// </summary>
        public static Color ColorSelectedRow { get; } = Color.LightSkyBlue;

        /// <summary>
        /// Stop background threads.
        /// </summary>
        public static volatile bool ThreadQueryToUtmWriteBaseStop;

        /// <summary>
        /// Create a transfer to the shop floor (current UTM's Utms.AutoTransToShop column).
        /// </summary>
        public static bool AutoTransToShop => GetUtmFlag("AutoTransToShop");
        /// <summary>
        /// Transfer to the shop floor is required (current UTM's Utms.ForciblyTransToShop column).
        /// </summary>
        public static bool ForciblyTransToShop => GetUtmFlag("ForciblyTransToShop");

        private static bool GetUtmFlag(string column)
        {
            var o = DbFunc.GetObject("select " + column + " from Utms where id=@id", new[] { new SqlParameter("@id", UtmId) });
            return o != null && Convert.ToBoolean(o);
        }

        /// <summary>
        /// appSettings value; an empty value means not set.
        /// </summary>
        private static string GetSetting(string key, string defaultValue)
        {
            try
            {
                var value = ConfigurationManager.AppSettings[key];
                return string.IsNullOrEmpty(value) ? defaultValue : value;
            }
            catch (ConfigurationErrorsException)
            {
                return defaultValue;
            }
        }

        private static bool GetBool(string key)
        {
            return bool.TryParse(GetSetting(key, null), out var value) && value;
        }

        private static int GetInt(string key, int defaultValue)
        {
            return int.TryParse(GetSetting(key, null), out var value) ? value : defaultValue;
        }
    }
}
