/*
 * Runs a single background thread that each minute checks QueryList for erroneous link rows of the
 * current UTM, reports the result to the status text and may refresh the UI tables; Stop wakes it,
 * and it exits once the shared stop flag is set.
 */
using System;
using System.Threading;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using EGAIS.Utils;
using talveRia.Utils;
using libMain.WorkThreads;
using libMain.Database;
using libMain;

namespace EGAIS.WorkThreads
{
    public static class JThreads
    {

        static Thread _threadErrorLink;

        public static void StartErrorLink()
        {
            // Repeated calls start nothing while the thread field is set.
            if (_threadErrorLink == null)
            {
                _threadErrorLink = new Thread(RunErrorLink) { Name = "ThreadErrorLink" };
                _threadErrorLink.Start();
            }
        }

        public static void Stop()
        {
            if (_threadErrorLink != null && _threadErrorLink.ThreadState != System.Threading.ThreadState.Unstarted)
            {
                _threadErrorLink.Interrupt();
                // Woken, the thread ends by itself once the exchange is stopped; an abort racing
                // the interrupt crashes Mono, so it comes only if the thread is still running.
                if (!_threadErrorLink.Join(1000)) _threadErrorLink.Abort();
            }

            // Cleared even for an unstarted thread, so a later start creates a new one.
            _threadErrorLink = null;
        }


        static void RunErrorLink()
        {
            Log.Add("ErrorLink запущен");

            while (!Requisites.ThreadQueryToUtmWriteBaseStop)
            {
                // True is passed when no row matches, meaning there is no erroneous link for this
                // UTM.
                if (Requisites.ShowErrorLink)
                    QueryToUtmThread.SetStatusText(DbFunc.GetObject("select 1 from QueryList where IsLink=1 and isError=1 and utmid=@utmid", new SqlParameter[] { new SqlParameter("@utmid", Requisites.UtmId) }) == null, DateTime.Now, true);
                if (Requisites.UpdateUITables)
                    MainForm.OnUpdateUITables();

                // An interrupt from Stop breaks this sleep, and the empty catch lets the loop
                // recheck the stop flag.
                try
                {
                    Thread.Sleep(TimeSpan.FromMinutes(1));
                }
                catch
                {}
            }

            Log.Add("ErrorLink остановлен");
        }

    }
}
