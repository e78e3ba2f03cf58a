using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using libMain.Database;
using talveRia.MoreClass;
using talveRia.Utils;

namespace libMain.WorkThreads
{
    /// <summary>
    /// Background exchange with the current UTM (Requisites.UtmId): queue of documents to send, schedule
    /// tasks, UTM link lists (opt/in - sent queries, opt/out - incoming documents), receiving and parsing
    /// incoming documents. Poll period - Requisites.PeriodQueryUtm, sec (0 - 10 minutes). When a service polls
    /// UTM, the thread only shows the result of the last poll (Utms.State, EndQuery).
    /// </summary>
    public static partial class QueryToUtmThread
    {
        private const int MaxAttempts = 10;
        private static readonly object threadLock = new object();
        private static readonly object exchangeLock = new object();
        private static Thread thread;
        private static ManualResetEvent stopEvent;

        /// <summary>
        /// Starts automatic exchange with UTM
        /// </summary>
        public static void Start()
        {
            StartThread(false);
        }

        /// <summary>
        /// Starts showing the service's UTM poll state (every minute)
        /// </summary>
        public static void StartStatusServiceQuery()
        {
            StartThread(true);
        }

        /// <summary>
        /// Stops the thread; a running exchange cycle ends, no new one starts. Also the stop signal of the other work threads.
        /// </summary>
        public static void Stop()
        {
            lock (threadLock)
            {
                Requisites.ThreadQueryToUtmWriteBaseStop = true;
                if (thread == null) return;
                stopEvent.Set();
                if (thread != Thread.CurrentThread) thread.Join(2000);
                thread = null;
                stopEvent = null;
            }
        }

        private static void StartThread(bool statusOnly)
        {
            lock (threadLock)
            {
                Stop();
                Requisites.ThreadQueryToUtmWriteBaseStop = false;
                var stop = new ManualResetEvent(false);
                stopEvent = stop;
                thread = new Thread(() => Run(statusOnly, stop)) { Name = statusOnly ? "ThreadStatusServiceUtm" : "ThreadQueryToUtm", IsBackground = true };
                thread.Start();
            }
        }

        private static void Run(bool statusOnly, ManualResetEvent stop)
        {
            Log.Add(statusOnly ? "Опрос состояния УТМ запущен" : "Обмен с УТМ запущен");
            do
            {
                try
                {
                    if (statusOnly)
                        ShowServiceStatus();
                    else
                        Exchange();
                }
                catch (Exception e)
                {
                    Log.Add("Ошибка обмена с УТМ", e.Message, e);
                }
            }
            while (!Requisites.ThreadQueryToUtmWriteBaseStop &&
                   !stop.WaitOne(statusOnly ? TimeSpan.FromMinutes(1) : TimeSpan.FromSeconds(Requisites.PeriodQueryUtm > 0 ? Requisites.PeriodQueryUtm : 600)));
            Log.Add(statusOnly ? "Опрос состояния УТМ остановлен" : "Обмен с УТМ остановлен");
        }

        /// <summary>
        /// Last UTM poll result by the service
        /// </summary>
        private static void ShowServiceStatus()
        {
            var state = DbFunc.GetUtmState(Requisites.UtmId);
            if (state == null) return;
            SetStatusText(!Convert.ToBoolean(state[0]), state[1] is DateTime date ? date : DateTime.MinValue, false);
        }

        /// <summary>
        /// One exchange cycle with the current UTM: send queue, schedule, link lists, receiving incoming documents
        /// (links of received documents deleted with «Удалять ссылки полученных документов»). The poll result goes
        /// to Utms and the status bar; error only if UTM is unreachable.
        /// </summary>
        public static ResultFunc Exchange()
        {
            lock (exchangeLock)
            {
                int utmId = Requisites.UtmId;
                SendQueue(utmId);
                RunSchedule(utmId);
                var errors = new List<string>();
                var queries = GetListQueryToUtm("GetQueryList.xml");
                if (!queries.Result) errors.Add(queries.Mess);
                var links = GetListLinkFromEgais("GetLinkListFromEgais.xml");
                if (links.Result)
                    ReceiveDocuments((List<UtmLink>)links.Obj, utmId);
                else
                    errors.Add(links.Mess);
                DbFunc.SetUtmState(utmId, errors.Count > 0);
                SetStatusText(errors.Count == 0, DateTime.Now, false);
                return errors.Count == 0 ? new ResultFunc() : new ResultFunc(string.Join("\n", errors.Distinct()));
            }
        }

        /// <summary>
        /// List of queries sent to EGAIS (UTM opt/in) into QueryList (IsLink=0). Obj - the link list.
        /// </summary>
        public static ResultFunc GetListQueryToUtm(string fileName)
        {
            return GetList("opt/in", fileName, 0);
        }

        /// <summary>
        /// List of incoming documents (UTM opt/out; replies carry the query's replyId) into QueryList (IsLink=1).
        /// Obj - the link list.
        /// </summary>
        public static ResultFunc GetListLinkFromEgais(string fileName)
        {
            return GetList("opt/out", fileName, 1);
        }

        private static ResultFunc GetList(string path, string fileName, int isLink)
        {
            string file = Requisites.FIn + fileName;
            // The old list is not needed: without it GetFile leaves no .bak copy of it on every poll.
            UtilsMore.DeleteFile(file);
            var result = UtilCurl.GetFile(Requisites.UtmAddress + path, file);
            if (!result.Result) return result;
            var links = ParseXml<bool>.GetReturnQueryList(file);
            if (!DbFunc.SaveQueryList(links, isLink, Requisites.UtmId))
                return new ResultFunc("Ошибка записи списка ссылок УТМ");
            return new ResultFunc((object)links);
        }

        /// <summary>
        /// Receives unreceived list documents in UTM list order. A document refused because another document
        /// is not yet in (e.g. movement registration before its waybill) is parsed again this cycle.
        /// </summary>
        private static void ReceiveDocuments(List<UtmLink> links, int utmId)
        {
            var state = (DbFunc.GetQueryList(1, utmId) ?? new object[0][]).GroupBy(r => r[1].ToString()).ToDictionary(g => g.Key, g => g.First());
            var failed = new List<UtmLink>();
            bool received = false;
            foreach (var link in links)
            {
                if (!state.TryGetValue(link.Url, out var row)) continue;
                if (Convert.ToBoolean(row[2]))
                {
                    DeleteReceivedLink(link.Url, utmId);
                    continue;
                }
                if (Convert.ToInt32(row[5]) >= MaxAttempts) continue;
                if (ReceiveDocument(link, row[4] as string, utmId))
                    received = true;
                else
                    failed.Add(link);
            }
            if (!received) return;
            foreach (var link in failed)
            {
                var row = DbFunc.GetQueryList(1, utmId)?.FirstOrDefault(r => r[1].ToString() == link.Url);
                string file = row?[4] as string;
                if (string.IsNullOrEmpty(file) || !File.Exists(file)) continue;
                var result = ParseDocument(file, link.ReplyId, utmId);
                DbFunc.UpdateTableListLinkReceived(link.ReplyId, link.Url, result.Result, utmId, result.Mess);
                if (result.Result) DeleteReceivedLink(link.Url, utmId);
            }
        }

        /// <summary>
        /// Gets a linked document into Requisites.FIn (name - the address after opt/out/, '/' replaced by '_'),
        /// parses it and marks it in QueryList. A document UTM fails to give is parsed from the earlier file.
        /// </summary>
        private static bool ReceiveDocument(UtmLink link, string oldFile, int utmId)
        {
            int i = link.Url.IndexOf("opt/out/", StringComparison.OrdinalIgnoreCase);
            string tail = i >= 0 ? link.Url.Substring(i + "opt/out/".Length) : link.Url.Substring(link.Url.LastIndexOf('/') + 1);
            string file = Requisites.FIn + tail.Replace('/', '_') + ".xml";
            var download = UtilCurl.GetFile(link.Url, file);
            ResultFunc result;
            if (download.Result)
            {
                DbFunc.SetLinkFileName(link.Url, utmId, file);
                result = ParseDocument(file, link.ReplyId, utmId);
            }
            else if (!string.IsNullOrEmpty(oldFile) && File.Exists(oldFile))
                result = ParseDocument(oldFile, link.ReplyId, utmId);
            else
                result = new ResultFunc("Документ не получен из УТМ " + download.Mess);
            DbFunc.UpdateTableListLinkReceived(link.ReplyId, link.Url, result.Result, utmId, result.Mess);
            if (result.Result) DeleteReceivedLink(link.Url, utmId);
            return result.Result;
        }

        /// <summary>
        /// Deletes a received document's link in UTM and from the list if «Удалять ссылки полученных документов» is on
        /// </summary>
        private static void DeleteReceivedLink(string url, int utmId)
        {
            if (Requisites.AutoDeleteUtm && UtilCurl.DeleteLink(url))
                DbFunc.DelLink(url, utmId, 1);
        }

        /// <summary>
        /// Main window status bar ("StatusBar" component): errorLink=false - result of the UTM poll (first label),
        /// errorLink=true - whether incoming documents have a receive error (third label). ok=false is shown in red.
        /// </summary>
        public static void SetStatusText(bool ok, DateTime date, bool errorLink)
        {
            if (!(Components.GetComponent("StatusBar") is StatusStrip bar) || bar.IsDisposed || !bar.IsHandleCreated) return;
            string text = errorLink
                ? (ok ? string.Empty : "Ошибки приёма документов на " + date.ToString("dd.MM.yyyy HH:mm"))
                : date == DateTime.MinValue ? "Опрос УТМ не выполнялся"
                : "Опрос УТМ " + date.ToString("dd.MM.yyyy HH:mm:ss") + (ok ? string.Empty : " - ошибка");
            Action show = () =>
            {
                int index = errorLink ? bar.Items.Count - 1 : 0;
                if (index < 0) return;
                bar.Items[index].Text = text;
                bar.Items[index].ForeColor = ok ? SystemColors.ControlText : Color.Red;
            };
            try
            {
                if (bar.InvokeRequired)
                    bar.BeginInvoke(show);
                else
                    show();
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
