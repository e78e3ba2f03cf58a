using System;

namespace talveRia.MoreClass
{
    /// <summary>
    /// UTM connection and its settings (a row of table Utms).
    /// </summary>
    public class Utms
    {
        public int Id;
        public string Fsrarid;
        public string UtmAddress;
        public string Comment;
        public int GroupId;
        /// <summary>
        /// Polls UTM automatically every Period.
        /// </summary>
        public bool Active;
        public int Period;
        public bool DeleteLinks;
        public bool QueryFormAB;
        /// <summary>
        /// Hours when sale is allowed; -1 in both fields - no limit.
        /// </summary>
        public int LimTimeFrom;
        public int LimTimeTo;
        public int DelRestsByDay;
        /// <summary>
        /// Linked accounting database: 0 - OLE DB, 1 - ODBC.
        /// </summary>
        public int ExtConnType;
        public string ExtConnStr;
        public int XsdVersion;
        public bool IsMarkScan;
        public bool DelWithPass;
        public bool DenySendCheckDate;
        public bool DenySendActOffQuantityMoreGood;
        public bool DenyAddDoubleAMToActOff;
        public bool DenySendOldTtn;
        public bool ActShopDefNewDocRealiz;
        public bool CheckPriceWriteShopRealiz;
        public bool CheckProductVCodeExtTtn;
        public bool LinkToExtTtn;
        public bool RunExtFuncSetLabel;
        public bool isCheckBottlingDate;
        public bool isActXsd4;
        public bool isHoReCa;
        /// <summary>
        /// CRPT token and the time it was received.
        /// </summary>
        public string CrptToken;
        public DateTime CrptTokenStart;
    }
}
