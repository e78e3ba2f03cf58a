using System;
using System.Data.SqlClient;
using talveRia.MoreClass;
using talveRia.xsdV2;

namespace libMain.Database
{
    /// <summary>
    /// Log of queries to UTM (Requests table).
    /// </summary>
    public static partial class DbFunc
    {
        /// <summary>
        /// New record of a current UTM query; record id or -1 on error.
        /// </summary>
        public static int NewRequestClient(string queryType, string value)
        {
            var id = GetObject("insert into Requests(QueryType, Value, Date, UtmId, SystemUser, HostName) values(@type, @value, getdate(), @utmid, @user, @host); select @@IDENTITY",
                new[]
                {
                    new SqlParameter("@type", queryType),
                    new SqlParameter("@value", (object)value ?? DBNull.Value),
                    new SqlParameter("@utmid", Requisites.UtmId),
                    new SqlParameter("@user", Environment.UserDomainName + "\\" + Environment.UserName),
                    new SqlParameter("@host", Environment.MachineName)
                });
            return id == null ? -1 : Convert.ToInt32(id);
        }

        /// <summary>
        /// Send result code (0 - sent, 1 - error) and query file.
        /// </summary>
        public static void UpdateResultCode(int resultCode, int queryId, string fname)
        {
            ExecuteNonQuery("update Requests set ResultCode=@code, fname=@fname where id=@id",
                new SqlParameter("@code", resultCode), new SqlParameter("@fname", fname), new SqlParameter("@id", queryId));
        }

        /// <summary>
        /// Id and signature from the UTM reply.
        /// </summary>
        public static bool UpdateUrlSign(UtmReply reply, int queryId)
        {
            return ExecuteNonQuery("update Requests set Url=@url, Sign=@sign where id=@id",
                new SqlParameter("@url", reply.Url), new SqlParameter("@sign", (object)reply.Sign_ReplyId ?? DBNull.Value), new SqlParameter("@id", queryId)) > 0;
        }

        /// <summary>
        /// Whether a query may be sent: EGAIS takes a rests query at most hourly, and a query
        /// for unprocessed waybills (QueryAP from the menu) every 12 hours.
        /// </summary>
        public static bool CheckLastQueryRests(ItemChoiceType type)
        {
            string queryType;
            int hours = 1;
            switch (type)
            {
                case ItemChoiceType.QueryAP:
                case ItemChoiceType.QueryNATTN:
                    queryType = "QueryNATTN";
                    hours = 12;
                    break;
                case ItemChoiceType.RequestShopRests:
                    queryType = "QueryRestsShop_v2";
                    break;
                default:
                    queryType = type.ToString();
                    break;
            }
            return GetObject("select 1 from Requests where QueryType=@type and UtmId=@utmid and ResultCode=0 and Date>dateadd(hh, @hours, getdate())",
                new[] { new SqlParameter("@type", queryType), new SqlParameter("@utmid", Requisites.UtmId), new SqlParameter("@hours", -hours) }) == null;
        }
    }
}
