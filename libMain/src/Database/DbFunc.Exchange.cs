using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using talveRia.MoreClass;

namespace libMain.Database
{
    /// <summary>
    /// Exchange with UTM: UTM link lists (QueryList), queue of documents to send (DocToSend), log of
    /// auto operations (DocToSendLog), task schedule (Schedule) and UTM poll state (Utms.State, EndQuery).
    /// </summary>
    public static partial class DbFunc
    {
        /// <summary>
        /// UTM link list in QueryList: new links are added, links no longer in UTM are deleted
        /// </summary>
        /// <param name="isLink">0 - queries sent to EGAIS (opt/in), 1 - incoming documents (opt/out)</param>
        public static bool SaveQueryList(List<UtmLink> links, int isLink, int utmId)
        {
            var rows = GetQueryList(isLink, utmId);
            if (rows == null) return false;
            var urls = new HashSet<string>(links.Select(l => l.Url));
            foreach (var row in rows.Where(r => !urls.Contains(r[1] + string.Empty)))
            {
                DelLink(row[1].ToString(), utmId, isLink);
            }
            var known = new HashSet<string>(rows.Select(r => r[1] + string.Empty));
            foreach (var link in links.Where(l => !known.Contains(l.Url)))
            {
                known.Add(link.Url);
                if (ExecuteNonQuery("insert into QueryList(ReplyId, Url, IsReceived, IsError, IsLink, UtmId, Attempt) values(@replyId, @url, 0, 0, @isLink, @utmId, 0)",
                        new SqlParameter("@replyId", (object)link.ReplyId ?? DBNull.Value), new SqlParameter("@url", link.Url),
                        new SqlParameter("@isLink", isLink == 1), new SqlParameter("@utmId", utmId)) == -2)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// QueryList rows: ReplyId, Url, IsReceived, IsError, fname, Attempt
        /// </summary>
        public static object[][] GetQueryList(int isLink, int utmId)
        {
            return GetObjects("select ReplyId, Url, coalesce(IsReceived, 0), coalesce(IsError, 0), fname, coalesce(Attempt, 0) from QueryList where IsLink=@isLink and UtmId=@utmId",
                new[] { new SqlParameter("@isLink", isLink == 1), new SqlParameter("@utmId", utmId) });
        }

        /// <summary>
        /// File holding the incoming document of the link
        /// </summary>
        public static void SetLinkFileName(string url, int utmId, string fname)
        {
            ExecuteNonQuery("update QueryList set fname=@fname where Url=@url and IsLink=1 and UtmId=@utmId",
                new SqlParameter("@fname", fname), new SqlParameter("@url", url), new SqlParameter("@utmId", utmId));
        }

        /// <summary>
        /// Marks an incoming document received or failed with the error text; sets time and attempt count
        /// </summary>
        public static void UpdateTableListLinkReceived(string replyId, string url, bool result, int utmId, string error)
        {
            ExecuteNonQuery("update QueryList set IsReceived=@received, IsError=@isError, error=@error, ReceiptDate=getdate(), Attempt=coalesce(Attempt, 0)+1 " +
                            "where Url=@url and IsLink=1 and UtmId=@utmId",
                new SqlParameter("@received", result), new SqlParameter("@isError", !result),
                new SqlParameter("@error", result ? (object)DBNull.Value : CutText(error ?? "Ошибка приёма документа " + replyId, 300)),
                new SqlParameter("@url", url), new SqlParameter("@utmId", utmId));
        }

        /// <summary>
        /// Delete a link from the QueryList
        /// </summary>
        public static void DelLink(string url, int utmId, int isLink)
        {
            ExecuteNonQuery("delete from QueryList where Url=@url and UtmId=@utmId and IsLink=@isLink",
                new SqlParameter("@url", url), new SqlParameter("@utmId", utmId), new SqlParameter("@isLink", isLink == 1));
        }

        /// <summary>
        /// Reply date of the query that got a reply (Requests.Url is the query id in UTM)
        /// </summary>
        public static void SetRequestReplied(string replyId, int utmId)
        {
            if (string.IsNullOrEmpty(replyId)) return;
            ExecuteNonQuery("update Requests set DateReply=getdate() where Url=@url and UtmId=@utmId and DateReply is null",
                new SqlParameter("@url", replyId), new SqlParameter("@utmId", utmId));
        }

        /// <summary>
        /// UTM poll result: State=1 - error, EndQuery - poll end time
        /// </summary>
        public static void SetUtmState(int utmId, bool isError)
        {
            ExecuteNonQuery("update Utms set State=@state, EndQuery=getdate() where id=@id",
                new SqlParameter("@state", isError), new SqlParameter("@id", utmId));
        }

        /// <summary>
        /// Last UTM poll result: State, EndQuery; null if the UTM is not found
        /// </summary>
        public static object[] GetUtmState(int utmId)
        {
            return GetObjects("select coalesce(State, 0), EndQuery from Utms where id=@id", new[] { new SqlParameter("@id", utmId) })?.FirstOrDefault();
        }

        /// <summary>
        /// UTM queue documents due to be sent: id, DocType, DocId, Value
        /// </summary>
        public static object[][] GetDocToSend(int utmId)
        {
            return GetObjects("select id, DocType, DocId, Value from DocToSend where UtmId=@utmId and (AfterDate is null or AfterDate<=getdate()) order by id",
                new[] { new SqlParameter("@utmId", utmId) });
        }

        /// <summary>
        /// Document sent: remove from the queue
        /// </summary>
        public static void DelDocToSend(int id)
        {
            ExecuteNonQuery("delete from DocToSend where id=@id", new SqlParameter("@id", id));
        }

        /// <summary>
        /// Postpone sending a queued document until afterDate
        /// </summary>
        public static void PostponeDocToSend(int id, DateTime afterDate)
        {
            ExecuteNonQuery("update DocToSend set AfterDate=@date where id=@id", new SqlParameter("@date", afterDate), new SqlParameter("@id", id));
        }

        /// <summary>
        /// Auto operation log entry
        /// </summary>
        public static void AddDocToSendLog(int utmId, string operation, ResultFunc result, string description)
        {
            ExecuteNonQuery("insert into DocToSendLog(Date, UtmId, Error, Description, Operation, isError) values(getdate(), @utmId, @error, @description, @operation, @isError)",
                new SqlParameter("@utmId", utmId), new SqlParameter("@error", CutText(result.Result ? "Выполнено" : result.Mess ?? "Ошибка", 100)),
                new SqlParameter("@description", (object)CutText(description, 2000) ?? DBNull.Value), new SqlParameter("@operation", CutText(operation, 100)),
                new SqlParameter("@isError", !result.Result));
        }

        /// <summary>
        /// UTM tasks: Type, PeriodDay, LastStart, FromTime, ToTime
        /// </summary>
        public static object[][] GetSchedule(int utmId)
        {
            return GetObjects("select [Type], PeriodDay, LastStart, FromTime, ToTime from Schedule where UtmId=@utmId and PeriodDay>0 order by [Type]",
                new[] { new SqlParameter("@utmId", utmId) });
        }

        /// <summary>
        /// Task start time; on error also the error time
        /// </summary>
        public static void SetScheduleStart(int utmId, int type, bool isError)
        {
            ExecuteNonQuery("update Schedule set LastStart=getdate()" + (isError ? ", ErrorStart=getdate()" : string.Empty) + " where UtmId=@utmId and [Type]=@type",
                new SqlParameter("@utmId", utmId), new SqlParameter("@type", type));
        }

        /// <summary>
        /// Incoming UTM waybills to auto-accept: registered, with no status and no act, not in mark scanning,
        /// received at least Utms.TimeOutActAccept hours ago; with mark scan acceptance only waybills without marks
        /// </summary>
        public static int[] GetTtnToAutoAccept(int utmId, bool isMarkScan)
        {
            return (GetObjects("select w.id from WayBill w inner join TTNInformBReg ib on ib.BaseId=w.id inner join Utms u on u.id=w.utmid " +
                               "where w.utmid=@utmid and w.DocType=0 and w.Status=0 and w.StatusAct=0 and w.MarkScan=0 " +
                               "and (w.DateChangeState is null or dateadd(hh, u.TimeOutActAccept, w.DateChangeState)<=getdate()) " +
                               "and (@markScan=0 or w.id not in (select BaseId from WayBillMark)) order by w.id",
                       new[] { new SqlParameter("@utmid", utmId), new SqlParameter("@markScan", isMarkScan) }) ?? new object[0][])
                .Select(r => Convert.ToInt32(r[0])).ToArray();
        }

        /// <summary>
        /// An incoming waybill without an act matching an accounting system document (supplier INN and KPP, waybill
        /// number and date) is linked to it (ExtTtn); returns the waybill id or null
        /// </summary>
        public static int? LinkIncomingTtnToExtDoc(string extId, string inn, string kpp, string number, DateTime date, int utmId)
        {
            var id = GetObject("select max(w.id) from WayBill w inner join Clients c on c.ClientRegId=w.ClientRegIdSender where w.utmid=@utmid and w.DocType=0 " +
                               "and w.Status=0 and w.StatusAct=0 and c.INN=@inn and coalesce(c.KPP,'')=@kpp and w.Number=@number and w.Date=@date",
                new[] { new SqlParameter("@utmid", utmId), new SqlParameter("@inn", inn ?? string.Empty), new SqlParameter("@kpp", kpp ?? string.Empty),
                    new SqlParameter("@number", number ?? string.Empty), new SqlParameter("@date", date.Date) });
            if (id == null) return null;
            ExecuteNonQuery("update WayBill set ExtTtn=@ext, ExtTtnType='WI' where id=@id", new SqlParameter("@ext", CutText(extId, 50)), new SqlParameter("@id", id));
            return Convert.ToInt32(id);
        }

        private static string CutText(string text, int length)
        {
            return text == null || text.Length <= length ? text : text.Substring(0, length);
        }
    }
}
