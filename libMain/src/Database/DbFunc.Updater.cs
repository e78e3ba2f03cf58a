using System.Data.SqlClient;
using talveRia.Utils;

namespace libMain.Database
{
    /// <summary>
    /// Fills new fields when the database updates
    /// </summary>
    public static partial class DbFunc
    {
        /// <summary>
        /// A transfer's registration number is taken from its EGAIS registration ticket
        /// </summary>
        public static void SetRegIdToTransfers()
        {
            ExecuteNonQuery("update w set w.RegId=t.RegID from TransferToFromShop w inner join Tickets t on t.BaseID=w.id and t.utmid=w.UtmId " +
                            "and (t.DocType='TRANSFERFROMSHOP' or t.DocType='TRANSFERTOSHOP') where w.RegId is null and t.RegID is not null");
        }

        /// <summary>
        /// A register 3 mark's UTM comes from the form B consignee; other marks go to the first UTM
        /// </summary>
        public static void UpdateRestsReg3()
        {
            ExecuteNonQuery("update r set r.UtmId=u.id from RestsReg3 r inner join FormAB f on f.InformRegId=r.BRegId " +
                            "inner join Utms u on u.fsrarid=f.ClientIdConsignee where r.UtmId is null");
            ExecuteNonQuery("update RestsReg3 set UtmId=(select min(id) from Utms) where UtmId is null");
        }

        /// <summary>
        /// Cheque line alcohol code: from an old-style mark or from the incoming waybill it was scanned in
        /// </summary>
        public static void SetAlccodeToChecks()
        {
            var rows = GetObjects("select i.BaseId, i.barcode, c.utmId from CheckItems i inner join Checks c on c.id=i.BaseId where i.AlcCode is null", null);
            if (rows == null) return;
            foreach (var row in rows)
            {
                string mark = row[1].ToString();
                object alcCode = mark.Length == 68 ? Base36.DecodeAlcCode(mark) :
                    GetObject("select top 1 s.AlcCode from WayBillMark wm, WayBill w, DocSpec s where w.id=wm.BaseId and w.DocType=0 and wm.BaseId=s.DocId " +
                              "and s.[Identity]=wm.PosId and w.utmid=@utmId and wm.MarkCode=@markCode",
                        new[] { new SqlParameter("@utmId", row[2]), new SqlParameter("@markCode", mark) });
                if (alcCode == null) continue;
                ExecuteNonQuery("update CheckItems set AlcCode=@alcCode where BaseId=@baseId and barcode=@markCode",
                    new SqlParameter("@alcCode", alcCode), new SqlParameter("@baseId", row[0]), new SqlParameter("@markCode", mark));
            }
        }
    }
}
