/*
 * Main window of the application: it hosts panels as closable tabs, builds the Func menu for
 * whichever panel is selected, and drives connection to the database and the UTM. MainForm_Shown
 * connects to the database, checks the license, picks the active UTM record into the static
 * Requisites, then starts the background query threads. The menu handlers either open a panel
 * through AddTab, which reuses an open tab whose panel has the same ToString, or send one request
 * to the UTM and report the result. Static events bound in the constructor let code that holds no
 * form reference open a filtered tab, close every tab, read the window position or refresh all
 * tables. Tab pages are expected to hold one MainPanelClass at Controls[0], which AddTab
 * guarantees and every loop over pages relies on.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Configuration;
using System.Windows.Forms.VisualStyles;
using EGAIS.Dialog;
using EGAIS.Properties;
using EGAIS.Panels;
using EGAIS.Panels.ExtDb;
using EGAIS.Utils;
using EGAIS.WorkThreads;
using libMain;
using libMain.Database;
using libMain.QueriesToUtm;
using libMain.WorkThreads;
using talveRia;
using talveRia.CTabControl;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using Timer = System.Windows.Forms.Timer;

namespace EGAIS
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Signature of the static event through which other code reads the main window's screen
        /// position.
        /// </summary>
        private delegate Point MethodLocation();
        /// <summary>
        /// Bound to GetMainLocation in the constructor. Because it is static, it stays empty until
        /// a MainForm has been built.
        /// </summary>
        private static event MethodLocation GetLocation;
        public static Point OnGetLocation()
        {
            // The handler is copied to a local first, so the null check and the call act on the
            // same delegate even if a subscriber is removed in between.
            var handler = GetLocation;
            // With no subscriber the origin (0,0) is returned rather than throwing.
            return handler != null ? handler() : new Point(0, 0);
        }

        // действия закрытия панелей, возврат : можно ли закрывать
        private delegate bool MethodContainerCloseAllTab();
        /// <summary>
        /// Bound to CloseAllTabs in the constructor.
        /// </summary>
        private static event MethodContainerCloseAllTab CloseAllTabProgram;
        /// <summary>
        /// Returns false when nobody is subscribed, so a caller never goes on as though every tab
        /// had closed.
        /// </summary>
        public static bool OnCloseAllTab()
        {
            var handler = CloseAllTabProgram;
            return handler != null && handler();
        }

        //------------------------------------------------------
        //вызов обновления таблиц
        private delegate void MethodContainerUpdateUITables();
        /// <summary>
        /// Bound to MainForm_UpdateUITables in the constructor. It may be raised from worker
        /// threads, which is why that handler marshals each panel update.
        /// </summary>
        private static event MethodContainerUpdateUITables UpdateUITables;
        /// <summary>
        /// Does nothing when no form has subscribed yet.
        /// </summary>
        public static void OnUpdateUITables()
        {
            var handler = UpdateUITables;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Returns a fresh Point built from the current coordinates. It reads Location when
        /// invoked, not when it was subscribed.
        /// </summary>
        private Point GetMainLocation()
        {
            return new Point(Location.X, Location.Y);
        }

        /// <summary>
        /// The "Запросы в ЕГАИС" submenu, built once in the constructor and appended to the Func
        /// menu after each panel's own items.
        /// </summary>
        private ToolStripItem menuAction;
        /// <summary>
        /// A single instance shared by all tabs. AddMenuItemToAction adds it to the Func menu again
        /// after every rebuild.
        /// </summary>
        private ToolStripItem miNewWindow = new ToolStripMenuItem("Новое окно раздела");
        /// <summary>
        /// Also shared across tabs; it opens the history dialog for the document selected in the
        /// current panel.
        /// </summary>
        private ToolStripItem miHistoryDoc = new ToolStripMenuItem("История документа");

        /// <summary>
        /// Order matters here: settings are loaded, repaired and migrated, and Requisites is seeded
        /// before InitializeComponent runs. After it, the code-built menus are attached and the
        /// static events bound.
        /// </summary>
        public MainForm()
        {

            // Opening the per-user configuration early brings a corrupt user settings file to
            // light as ConfigurationErrorsException. The file named in the exception is then
            // deleted so the settings can load from defaults.
            try
            {
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (ConfigurationErrorsException err)
            {
                Log.Add(err.Message);
                UtilsMore.DeleteFile(err.Filename);
            }

            // CallUpgrade being true triggers Upgrade on all three settings stores. It is then
            // cleared and saved, so the migration runs at most once.
            if (Settings.Default.CallUpgrade)
            {
                GfDataGridViewSetting.Default.Upgrade();
                JDialogSetting.Default.Upgrade();
                Settings.Default.Upgrade();
                Settings.Default.CallUpgrade = false;
                Settings.Default.Save();
            }

            // The working directory is switched only when the stored path still exists, so a stale
            // setting leaves it unchanged.
            if (Directory.Exists(Settings.Default.CurrentDir))
            {
                Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
            }

            // Both values must be non-empty to be copied. If only one is set, Requisites keeps its
            // existing FsrarId and UtmAddress.
            if (!string.IsNullOrEmpty(Settings.Default.FsrarId) && !string.IsNullOrEmpty(Settings.Default.UtmAddress))
            {
                Requisites.FsrarId = Settings.Default.FsrarId;
                Requisites.UtmAddress = Settings.Default.UtmAddress;
            }
            // Designer-generated controls exist only after this call, so every later line that
            // touches controls must come after it.
            InitializeComponent();

            // The saved integer is cast straight to FormWindowState. MainForm_FormClosing writes
            // it back on close.
            WindowState = (FormWindowState)Settings.Default.WinState;

            // These query items exist only in code, not in the designer. Each one sends a request
            // to the UTM from a handler further down.
            ToolStripMenuItem miQueryForm1 = new ToolStripMenuItem("Запрос Справки 1");
            miQueryForm1.Click += miQueryForm1_Click;
            ToolStripMenuItem miQueryForm2 = new ToolStripMenuItem("Запрос Справки 2");
            miQueryForm2.Click += miQueryForm2_Click;
            ToolStripMenuItem miQueryRests1 = new ToolStripMenuItem("Запрос остатков Регистра 1");
            miQueryRests1.Click += miQueryRests1_Click;
            ToolStripMenuItem miQueryRests2 = new ToolStripMenuItem("Запрос остатков Регистра 2");
            miQueryRests2.Click += miQueryRests2_Click;

            ToolStripMenuItem miQueryNewProduct = new ToolStripMenuItem("Запрос на добавление новой продукции");
            miQueryNewProduct.Click += miQueryNewProduct_Click;

            ToolStripMenuItem miQueryHistoryFormB = new ToolStripMenuItem("Запрос истории движения по форме 2");
            miQueryHistoryFormB.Click += miQueryHistoryFormB_Click;

            ToolStripMenuItem miRetryQueryTtn = new ToolStripMenuItem("Повторный запрос ТТН");
            miRetryQueryTtn.Click += miRetryQueryTTN_Click;

            ToolStripMenuItem miQueryNoAnswerTtn = new ToolStripMenuItem("Запрос необработанных ТТН");
            miQueryNoAnswerTtn.Click += miQueryNoAnswerTTN_Click;

            ToolStripMenuItem miQueryHistoryShop = new ToolStripMenuItem("Запрос истории движения между регистрами");
            miQueryHistoryShop.Click += miQueryHistoryShop_Click;

            ToolStripMenuItem miInfoVersionTTN = new ToolStripMenuItem("Информировать об использовании ТТН версии N");
            miInfoVersionTTN.Click += miInfoVersionTTN_Click;

            // All ten items are grouped under one submenu, which becomes menuAction.
            var mItem = new ToolStripMenuItem("Запросы в ЕГАИС");
            mItem.DropDownItems.AddRange(new ToolStripItem[] { miQueryForm1, miQueryForm2, miQueryRests1, miQueryRests2, miQueryNewProduct, miQueryHistoryFormB, miRetryQueryTtn, miQueryNoAnswerTtn, miQueryHistoryShop, miInfoVersionTTN });

            // Bound once here, so the click stays wired while the item moves between successive
            // Func menu rebuilds.
            miNewWindow.Click += miNewWindow_Click;

            miHistoryDoc.Click += miHistoryDoc_Click;

            menuAction = mItem;
            // The static events are bound last, after the form is fully built, so callers going
            // through the static On* methods reach a usable instance.
            CreateNewTab += CreateTabWithFilter;
            CloseAllTabProgram += CloseAllTabs;
            GetLocation += GetMainLocation;
            UpdateUITables += MainForm_UpdateUITables;
        }

        /// <summary>
        /// Callback type used to re-enter UpdatePanel on the panel's UI thread.
        /// </summary>
        private delegate void UpdatePanelCallBack(MainPanelClass noCloseDoc);
        /// <summary>
        /// Refreshes a panel from any thread. Off the UI thread it re-invokes itself through
        /// Invoke, so panel.UpdatePanel(true) always runs on the thread that owns the control.
        /// </summary>
        private void UpdatePanel(MainPanelClass panel)
        {
            if (panel.InvokeRequired)
            {
                var passCallBack = new UpdatePanelCallBack(UpdatePanel);
                // Any exception from Invoke, for example a panel whose handle is already gone, is
                // swallowed, so one failing tab does not stop the refresh of the rest.
                try
                {
                    panel.Invoke(passCallBack, panel);
                }
                catch
                {
                    //
                }
            }
            else
            {
                panel.UpdatePanel(true);
            }
        }

        /// <summary>
        /// Target of OnUpdateUITables: walks every tab page and forces a full refresh of its panel.
        /// </summary>
        void MainForm_UpdateUITables()
        {
            foreach (TabPage page in tabControlMain.TabPages)
            {
                // Pages without child controls are skipped. Any page that has one must hold a
                // MainPanelClass at index 0, or the cast throws.
                if (page.Controls.Count > 0)
                {
                    var main = (MainPanelClass)page.Controls[0];
                    UpdatePanel(main);
                }
            }
        }


        /// <summary>
        /// Only the document types that break out of the switch open the history dialog.
        /// Form1, RestsShop and any unlisted type return without action.
        /// </summary>
        private void miHistoryDoc_Click(object sender, EventArgs e)
        {
            // Both calls assume a tab is selected. The item can only be reached from the Func
            // menu, and that menu is cleared when the last tab closes.
            var tabType = ((MainPanelClass)tabControlMain.GetSelectedComponent()).GetTabType();
            int id = ((MainPanelClass)tabControlMain.GetSelectedComponent()).GetDocId();

            switch (tabType)
            {
                case EnumTabType.WayBill: break;
                case EnumTabType.Form1: return;
                case EnumTabType.ActShop: break;
                case EnumTabType.Transfer: break;
                case EnumTabType.Act: break;
                case EnumTabType.RestsShop: return;
                case EnumTabType.ActR3: break;
                default: return;
            }

            // The dialog receives the selected panel's type and document id. It is disposed as
            // soon as it closes.
            var dialog = new Dialog.DHistoryDoc(this, tabType, id);
            dialog.ShowDialog();
            dialog.Dispose();
        }

        /// <summary>
        /// The request is sent only if the dialog closes with OK. The product built in the dialog
        /// goes to the UTM synchronously.
        /// </summary>
        private void miQueryNewProduct_Click(object sender, EventArgs e)
        {
            var newProduct = new DNewProduct(Requisites.FsrarId);
            if (newProduct.ShowDialog() == DialogResult.OK)
            {
                // The wait cursor stays on while the UTM call blocks the UI thread.
                Cursor = Cursors.WaitCursor;
                var mResult = QueryToUtm.QueryNewProduct(newProduct.GetNewProduct());
                Cursor = Cursors.Default;
                if (mResult.Result)
                {
                    Messages.Information(this, Resources.QuerySended);
                }
                else
                {
                    Messages.Error(this, Resources.ErrorSendedQuery + mResult.Mess);
                }
            }
        }

        /// <summary>
        /// Asks for a form 2 reference. The input dialog opens prefilled with "FB-", and the text
        /// is trimmed before being sent as a QueryFormB request.
        /// </summary>
        private void miQueryForm2_Click(object sender, EventArgs e)
        {
            var idfa = new InputDialog("Введите идентификатор справки", false, "FB-");
            if (idfa.ShowDialog() == DialogResult.OK)
            {

                // GetPassword returns the text entered in the dialog; the dialog is created with
                // masking turned off.
                string replyId = idfa.GetPassword().Trim();
                Cursor = Cursors.WaitCursor;
                var mResult = QueryToUtm.QueryFormAB(talveRia.xsdV2.ItemChoiceType.QueryFormB, replyId, Requisites.FsrarId);
                Cursor = Cursors.Default;
                if (mResult.Result)
                {
                    Messages.Information(this, Resources.QuerySended);
                }
                else
                {
                    Messages.Error(this, Resources.ErrorSendedQuery + mResult.Mess);
                }
            }
        }

        /// <summary>
        /// The form 1 counterpart of miQueryForm2_Click: same flow, with prefix "FA-" and
        /// QueryFormA.
        /// </summary>
        private void miQueryForm1_Click(object sender, EventArgs e)
        {
            var idfa = new InputDialog("Введите идентификатор справки", false, "FA-");
            if (idfa.ShowDialog() == DialogResult.OK)
            {

                string replyId = idfa.GetPassword().Trim();
                Cursor = Cursors.WaitCursor;
                var mResult = QueryToUtm.QueryFormAB(talveRia.xsdV2.ItemChoiceType.QueryFormA, replyId, Requisites.FsrarId);
                Cursor = Cursors.Default;
                if (mResult.Result)
                {
                    Messages.Information(this, Resources.QuerySended);
                }
                else
                {
                    Messages.Error(this, Resources.ErrorSendedQuery + mResult.Mess);
                }
            }
        }

        /// <summary>
        /// Two gates come before sending: a version chosen in DInvoVersionWB, then a password that
        /// must equal Requisites.Pass. Cancelling either dialog, or a wrong password, returns
        /// silently with no message.
        /// </summary>
        private void miInfoVersionTTN_Click(object sender, EventArgs e)
        {
            var inputVersionWb = new DInvoVersionWB();
            if (inputVersionWb.ShowDialog() == DialogResult.OK)
            {
                var pasw = new InputDialog("Введите пароль", true, null);
                if (pasw.ShowDialog() == DialogResult.OK)
                {
                    // The comparison is exact and case-sensitive, with no trimming.
                    if (!pasw.GetPassword().Equals(Requisites.Pass))
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }

                // Reached only when both dialogs returned OK and the password matched.
                Cursor = Cursors.WaitCursor;
                var mResult = QueryToUtm.QueryInfoVersionTTN(Requisites.FsrarId, inputVersionWb.GetVersion());
                Cursor = Cursors.Default;
                if (mResult.Result)
                {
                    Messages.Information(this, Resources.QuerySended);
                }
                else
                {
                    Messages.Error(this, Resources.ErrorSendedQuery + mResult.Mess);
                }
            }
        }

        /// <summary>
        /// Sends history-between-registers requests for one alcohol code and year. The month comes
        /// from the dialog; if none is given, all twelve are requested one after another.
        /// </summary>
        private void miQueryHistoryShop_Click(object sender, EventArgs e)
        {
            var dQueryHist = new DQueryHistoryShop();
            if (dQueryHist.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                ResultFunc mResult;
                // An empty month means the whole year. The months are requested in order "01" to
                // "12", each only if the one before succeeded. Example: if "05" fails, "06" to
                // "12" are never sent, and the error shown carries the message for "05".
                if (string.IsNullOrEmpty(dQueryHist.GetMonth()))
                {
                    mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "01");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "02");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "03");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "04");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "05");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "06");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "07");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "08");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "09");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "10");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "11");
                    if (mResult.Result)
                        mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), "12");

                }
                else
                {
                    // A single month is sent exactly as the dialog returns it, with no padding or
                    // validation here.
                    mResult = QueryToUtm.QueryHistoryShop(dQueryHist.GetAlcCode(), dQueryHist.GetYear(), dQueryHist.GetMonth());
                }
                Cursor = Cursors.Default;
                // In the whole-year case this reflects only the last request attempted, so success
                // means all twelve went through.
                if (mResult.Result)
                {
                    Messages.Information(this, Resources.QuerySended);
                }
                else
                {
                    Messages.Error(this, Resources.ErrorSendedQuery + mResult.Mess);
                }
            }
        }

        /// <summary>
        /// Opens another tab of the same panel type as the selected one, even when one is already
        /// open.
        /// </summary>
        private void miNewWindow_Click(object sender, EventArgs e)
        {

            // Activator.CreateInstance needs a public parameterless constructor on the panel type,
            // and newTab = true skips AddTab's reuse lookup.
            AddTab((MainPanelClass)Activator.CreateInstance(tabControlMain.GetSelectedComponent().GetType()), true);

        }

        /// <summary>
        /// Asks for a form B identifier, with no prefix, and requests its movement history from the
        /// UTM.
        /// </summary>
        private void miQueryHistoryFormB_Click(object sender, EventArgs e)
        {
            var idfb = new InputDialog("Введите идентификатор справки Б", false, null);
            if (idfb.ShowDialog() == DialogResult.OK)
            {

                string replyId = idfb.GetPassword().Trim();
                Cursor = Cursors.WaitCursor;
                var mResult = QueryToUtm.QueryHistFromB(Requisites.FsrarId, replyId);
                Cursor = Cursors.Default;
                if (mResult.Result)
                {
                    Messages.Information(this, Resources.QuerySended);
                }
                else
                {
                    Messages.Error(this, Resources.ErrorSendedQuery + mResult.Mess);
                }
            }
        }

        /// <summary>
        /// Requests the list of unanswered waybills, but only after a database check on the last
        /// query allows it.
        /// </summary>
        private void miQueryNoAnswerTTN_Click(object sender, EventArgs e)
        {

            // The check is made against the QueryAP query type. When it fails, the user gets the
            // 12-hour warning and nothing is sent.
            if (!DbFunc.CheckLastQueryRests(talveRia.xsdV2.ItemChoiceType.QueryAP))
            {
                Messages.Warning(this, "Запрос необработанных документов можно отправлять в ЕГАИС не чаще, чем раз в 12 часов");
                return;
            }

            Cursor = Cursors.WaitCursor;
            var mResult = QueryToUtm.SendQueryNoAnswerTTN();
            Cursor = Cursors.Default;
            if (mResult.Result)
            {
                Messages.Information(this, Resources.QuerySended);
            }
            else
            {
                // A failure here is shown as a warning, not as the error dialog the other query
                // handlers use.
                Messages.Warning(this, Resources.ErrorSendedQuery + mResult.Mess);
            }

        }

        /// <summary>
        /// Unlike the other queries, this one is not sent straight away. It is queued in DocToSend
        /// as a QUERTTN row for the active UTM, and a sender working from that queue dispatches it.
        /// </summary>
        private void miRetryQueryTTN_Click(object sender, EventArgs e)
        {
            var idfa = new InputDialog("Введите регистрацию движения", false, "TTN-");
            if (idfa.ShowDialog() == DialogResult.OK)
            {

                string replyId = idfa.GetPassword().Trim();
                // The waybill reference goes in as the @value parameter; the type code and UtmId
                // are numbers concatenated into the text. Any result other than the ERROR sentinel
                // counts as queued.
                if (DbFunc.ExecuteNonQuery("insert into DocToSend(DocType, DocId, UtmId, Value)" +
                                           "values(" + ((int)EnumDocSend.QUERTTN).ToString() + ", 0, " +
                                           Requisites.UtmId.ToString() + ", @value)",
                                           new[] { new SqlParameter("@value", replyId) })
                    != (int)EnumExecGetObject.ERROR)
                    Messages.Information(this, "Запрос поставлен в очередь на отсылку");
                else
                    Messages.Error(this, "Ошибка постановки запроса в очередь");
            }
        }
        /// <summary>
        /// Requests register 1 stock for the current FSRAR id. The result boxes are shown with a
        /// null owner.
        /// </summary>
        private void miQueryRests1_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var mResult = QueryToUtm.QueryRests(Requisites.FsrarId);
            Cursor = Cursors.Default;
            if (mResult.Result)
            {
                Messages.Information(null, Resources.QuerySended);
            }
            else
            {
                Messages.Error(null, Resources.ErrorSendedQuery + mResult.Mess);
            }

        }

        /// <summary>
        /// Register 2 counterpart of miQueryRests1_Click, sent through SendQueryRestsShop.
        /// </summary>
        private void miQueryRests2_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var mResult = QueryToUtm.SendQueryRestsShop(Requisites.FsrarId);
            Cursor = Cursors.Default;
            if (mResult.Result)
            {
                Messages.Information(null, Resources.QuerySended);
            }
            else
            {
                Messages.Error(null, Resources.ErrorSendedQuery + mResult.Mess);
            }

        }

        /// <summary>
        /// Writes to the first item of the status strip found in the Components registry under
        /// "StatusBar". MainForm_Shown registers it only after a successful database connection, so
        /// this must not run before that.
        /// </summary>
        private static void SetStatus(string text)
        {
            ((StatusStrip)Components.GetComponent("StatusBar")).Items[0].Text = text;
        }

        /// <summary>
        /// Target of the CreateNewTab event. It maps a tab type to a panel built with the filter,
        /// then focuses an existing equal panel or opens a new tab.
        /// </summary>
        private void CreateTabWithFilter(Dictionary<EnumFilter, string> filter, EnumTabType obj)
        {
            MainPanelClass container = null;
            // Tab types not listed here leave container null, and the request is ignored.
            switch (obj)
            {
                case EnumTabType.Kontragent:
                    container = new PanelKontragents(filter);
                    break;

                case EnumTabType.Ap:
                    container = new PanelAp(filter);
                    break;

                case EnumTabType.Query:
                    container = new PanelQuery(filter);
                    break;

                case EnumTabType.Form2:
                    container = new PanelFormAB(filter);
                    break;

                case EnumTabType.Form1:
                    container = new PanelForm1(filter);
                    break;

                case EnumTabType.InformBReg:
                    container = new PanelInformBReg(filter);
                    break;

                case EnumTabType.HistoryFormB:
                    container = new PanelHistoryFormB(filter);
                    break;

                case EnumTabType.WayBill:
                    container = new PanelTtn(filter);
                    break;

                case EnumTabType.ActShop:
                    container = new PanelActChargeShop(filter);
                    break;

                case EnumTabType.Act:
                    container = new PanelActBalans(filter);
                    break;

                case EnumTabType.Transfer:
                    container = new PanelTransferToFromShop(filter);
                    break;

                case EnumTabType.RestsShop:
                    container = new PanelRestsShop(filter);
                    break;

                case EnumTabType.Rests:
                    container = new PanelRests(filter);
                    break;
                case EnumTabType.MessagesPeresort:
                    container = new PanelR3Peresort(filter);
                    break;

                case EnumTabType.ActR3:
                    container = new PanelR3Acts(filter);
                    break;
            }

            if (container != null)
            {
                // Panels are matched by ToString, so an open panel of the same kind is reused, and
                // the freshly built container is never added or initialised.
                var component = TabPanels.GetAllTabPanels().FirstOrDefault(v => v.ToString().Equals(container.ToString()));
                if (component != null)
                {
                    tabControlMain.SetSelectedComponent(component);
                    SetTitle(component.GetTip());
                    // The reused panel gets the new filter through Find, rather than being
                    // rebuilt.
                    component.Find(filter);
                }
                else
                {
                    // newTab = true avoids repeating the lookup that was just done.
                    AddTab(container, true);
                }
            }

        }

        /// <summary>
        /// Static entry point used by panels and by this form to open a filtered tab. Synchronized
        /// on a static method locks on the type, so concurrent callers run one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ExecCreateNewTab(Dictionary<EnumFilter, string> filter, EnumTabType obj)
        {
            // Raises CreateNewTab directly, with no null check, so it depends on the constructor
            // having bound CreateTabWithFilter.
            CreateNewTab(filter, obj);
        }

        private delegate void MethodContainer(Dictionary<EnumFilter, string> filter, EnumTabType obj);
        /// <summary>
        /// A single subscriber is expected: the constructor's CreateTabWithFilter.
        /// </summary>
        private static event MethodContainer CreateNewTab;

        /// <summary>
        /// Handles the closer button on a tab. The selected panel decides through Closing() whether
        /// it may go; if it refuses, the close is cancelled.
        /// </summary>
        private void mainTabControl_TabClosing(object sender, TabControlCancelEventArgs e)
        {
            // The panel acted on is the selected component, not one taken from the event
            // arguments.
            var container = (MainPanelClass)tabControlMain.GetSelectedComponent();
            if (container.Closing())
            {
                TabPanels.DelViews(container);
                // The barcode control registered for this panel is dropped. SelectedIndexChanged
                // registers the next panel's one if another tab becomes selected.
                Components.DelComponent("BarControl");
                tabControlMain.TabPages.Remove(tabControlMain.SelectedTab);
                // The panel is disposed only after its page is removed from the tab control.
                container.Dispose();
                // With no tab left, the title loses its section part and the Func menu is emptied,
                // which also removes the shared items.
                if (tabControlMain.SelectedTab == null)
                {
                    SetTitle(string.Empty);
                    MIFunc.DropDownItems.Clear();
                }
                else
                {
                    SetTitle(((MainPanelClass)tabControlMain.GetSelectedComponent()).GetTip());
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Passes straight through to base.Text. Sealing it fixes the behaviour SetTitle relies on
        /// when it writes the window caption.
        /// </summary>
        public sealed override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Asks every panel in tab order whether it may close, stopping at the first refusal. Tabs
        /// are left open either way; the result says whether all agreed. Used before switching to
        /// another UTM.
        /// </summary>
        private bool SaveAllTabs()
        {
            bool doFlag = true;
            if (tabControlMain.TabCount > 0)
            {
                for (int i = 0; i < tabControlMain.TabCount; i++)
                {
                    if (!((MainPanelClass)tabControlMain.TabPages[i].Controls[0]).Closing())
                    {
                        doFlag = false;
                        break;
                    }
                }
            }
            return doFlag;
        }

        /// <summary>
        /// Refreshes every open panel with UpdatePanel(false) on the calling thread, unlike
        /// MainForm_UpdateUITables, which passes true and marshals.
        /// </summary>
        private void UpdateAllTabs()
        {
            if (tabControlMain.TabCount > 0)
            {
                for (int i = 0; i < tabControlMain.TabCount; i++)
                {
                    ((MainPanelClass)tabControlMain.TabPages[i].Controls[0]).UpdatePanel(false);
                }
            }
        }

        /// <summary>
        /// Closes tabs from the front until one refuses. Panels that agreed stay closed even when a
        /// later one refuses.
        /// </summary>
        private bool CloseAllTabs()
        {
            var result = true;

            if (tabControlMain.TabCount > 0)
            {
                // The count is taken once because TabCount shrinks as pages are removed. Example:
                // with 3 tabs, the loop runs at most 3 times, always working on index 0.
                int ic = tabControlMain.TabCount;
                for (int i = 0; i < ic; i++)
                {
                    // The first page is always selected, so GetSelectedComponent returns the panel
                    // being closed.
                    tabControlMain.SelectTab(0);
                    if (( (MainPanelClass)tabControlMain.GetSelectedComponent() ).Closing())
                    {
                        TabPanels.DelViews((MainPanelClass)tabControlMain.GetSelectedComponent());
                        tabControlMain.GetSelectedComponent().Dispose();
                        tabControlMain.TabPages.RemoveAt(0);
                    }
                    else
                    {
                        // Example: with 3 tabs where the second refuses, the first is removed, the
                        // loop stops, false is returned and 2 tabs remain.
                        result = false;
                        break;
                    }
                }
            }
            // The Func menu is cleared only when nothing is left open, so a refusal keeps the menu
            // of the remaining panels.
            if (tabControlMain.TabCount == 0)
            {
                MIFunc.DropDownItems.Clear();
            }
            return result;
        }

        /// <summary>
        /// Closing the window first tries to close every tab. Only if all agree are the background
        /// workers stopped, the window state saved and both database connections closed.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var result = CloseAllTabs();
            if (result)
            {
                Requisites.AutoQueryUtm = false;
                QueryToUtmThread.Stop();
                JThreads.Stop();
                CheckUpdate.Stop();
                Components.Clear();
                Settings.Default.WinState = (int)WindowState;
                Settings.Default.Save();
                QueryToUtmThread.Stop();
                ExternalDb.Disconnect();
                DbFunc.Disconnect();
            }
            // A refusal from any panel cancels the form close, leaving the application running
            // with its threads intact.
            e.Cancel = !result;
        }

        /// <summary>
        /// Keeps the title, the Func menu and the registered barcode control in step with the newly
        /// selected panel.
        /// </summary>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlMain.SelectedTab != null)
            {
                var container = (MainPanelClass)tabControlMain.GetSelectedComponent();
                SetTitle(container.GetTip());

                // Cleared before refilling so the panel's items and the shared items appear only
                // once.
                MIFunc.DropDownItems.Clear();
                var mItems = container.GetMenu();
                if (mItems != null)
                {
                    MIFunc.DropDownItems.AddRange(mItems);
                }
                AddMenuItemToAction();

                // Any previous entry is removed first, so "BarControl" always names the selected
                // panel's barcode control.
                Components.DelComponent("BarControl");
                Components.AddComponent(container.GetBarcodeControl(), "BarControl");
            }
        }

        private void MIExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// After the parameters dialog is accepted, the UTM record for the current FSRAR id is
        /// reloaded. Requisites, the external database and the background threads are all reset
        /// from it; if no record is found, nothing is reapplied.
        /// </summary>
        private void MIParameters_Click(object sender, EventArgs e)
        {
            var dParameters = new DParameters();
            if (dParameters.ShowDialog() == DialogResult.OK)
            {
                // This item sits under the Service menu, which MainForm_Shown disables when the
                // database connection fails, so the "StatusBar" component is registered by the
                // time this runs.
                SetStatus(string.Empty);
                var utm = DbFunc.GetUtm(Requisites.FsrarId);
                if (utm != null)
                {
                    // Both top-level menus are re-enabled here, since MainForm_Shown may have
                    // disabled them.
                    MIRazdels.Enabled = true;
                    MIService.Enabled = true;
                    SetTitle(string.Empty);
                    Requisites.UtmId = utm.Id;
                    Requisites.UtmAddress = utm.UtmAddress;
                    Requisites.Utm = utm;
                    var connectionStrExt = utm.ExtConnStr;
                    // The external database is always disconnected first. It is reconnected only
                    // when the UTM record has a non-empty connection string.
                    ExternalDb.Disconnect();
                    if (!string.IsNullOrEmpty(connectionStrExt))
                        if (!ExternalDb.Connect(connectionStrExt, false))
                        {
                            Messages.Error(this, "Ошибка подключения к связанной БД");
                        }
                    // The workers are stopped and restarted so they pick up the new UTM settings.
                    // Whether the full query loop or only the status service starts depends on
                    // AutoQueryUtm.
                    QueryToUtmThread.Stop();
                    Thread.Sleep(500);
                    JThreads.Stop();
                    if (Requisites.AutoQueryUtm)
                    {
                        QueryToUtmThread.Start();
                    }
                    else
                    {
                        QueryToUtmThread.StartStatusServiceQuery();
                    }
                    JThreads.StartErrorLink();
                    // A failed license check is reported, but the UTM settings stay applied.
                    if (!QueryToUtmThread.Init())
                    {
                        Messages.Error(this, "Ошибка проверки лицензии для " + Requisites.FsrarId);
                    }
                    if (Requisites.AutoUpdate)
                    {
                        CheckUpdate.Start(0);
                    }
                    // The outgoing and incoming folders are created if missing. An I/O failure is
                    // only logged.
                    try
                    {
                        if (!Directory.Exists(Requisites.FOut))
                        {
                            Directory.CreateDirectory(Requisites.FOut);
                        }

                        if (!Directory.Exists(Requisites.FIn))
                        {
                            Directory.CreateDirectory(Requisites.FIn);
                        }
                    }
                    catch (Exception err)
                    {
                        Log.Add(err.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Loads one or more XML documents picked by the user and parses each as if it had arrived
        /// from the UTM. Successes are counted and failures collected for a single summary.
        /// </summary>
        private void MITest_Click(object sender, EventArgs e)
        {
            var openDialog = new OpenFileDialog { Multiselect = true };
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // The working directory is reset before parsing, to the stored directory or the
                // executable's folder, so relative paths used during parsing resolve consistently.
                if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
                {
                    Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                }
                else
                {
                    Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
                }
                int j = 0;
                string error = string.Empty;
                foreach (string fileName in openDialog.FileNames)
                {
                    // Only files where GetReturnQueryList finds nothing are parsed. Files with a
                    // non-empty list are skipped, and neither counted nor reported as errors.
                    if (ParseXml<bool>.GetReturnQueryList(fileName).Count <= 0)
                    {
                        var mResult = QueryToUtmThread.ParseDocument(fileName, "Загружен из файла", Requisites.UtmId);
                        if (mResult.Result)
                        {
                            j++;
                            // A parsed file is deleted only when the setting allows it and its
                            // path does not contain the FIn folder, a case-insensitive substring
                            // test.
                            if (Requisites.DelFileXmlHandLoad && fileName.IndexOf(Requisites.FIn, StringComparison.CurrentCultureIgnoreCase) == -1)
                            {
                                UtilsMore.DeleteFile(fileName);
                            }
                        }
                        else
                        {
                            error += mResult.Mess + "\r\n";
                        }
                    }
                }
                // Example: if 2 of 3 chosen files parse, the message reads "Успешно обработано 2
                // документов из 3". If none succeed, the collected errors are shown instead.
                if (j > 0)
                    Messages.Information(this, "Успешно обработано " + j + " документов из " + openDialog.FileNames.Count());
                else
                    Messages.Warning(this, "Ошибка загрузки документов\r\n" + error);
            }
        }

        /// <summary>
        /// Builds the caption from the product version, a name for the current database and the
        /// section title. Each call reads the name from the database again.
        /// </summary>
        private void SetTitle(string title)
        {
            var obj = DbFunc.GetObject("select Comment from Utms where fsrarid=@fsrarid", new[] { new SqlParameter("@fsrarid", Requisites.FsrarId) });
            // Name fallback order: the Comment of the Utms row for this FSRAR id if it is
            // non-empty, else ShortName when GetClientShort returns an OrgInfo, else the FSRAR id
            // itself.
            string nameDb = (obj != null && !string.IsNullOrEmpty(obj.ToString()) ? obj.ToString() : (DbFunc.GetClientShort(Requisites.FsrarId) is talveRia.xsdV2.OrgInfo fullName ? fullName.ShortName : Requisites.FsrarId));
            Text = "EgaisHelper SQL Server " + Application.ProductVersion + " " + nameDb + " " + title;
        }

        /// <summary>
        /// Shows a panel in a tab. With newTab false, an open panel with the same ToString is
        /// selected instead, and the passed container is dropped without Init.
        /// </summary>
        private void AddTab(MainPanelClass container, bool newTab = false)
        {
            if (!newTab)
            {
                var component = TabPanels.GetAllTabPanels().FirstOrDefault(v => v.ToString().Equals(container.ToString()));
                if (component != null)
                {
                    tabControlMain.SetSelectedComponent(component);
                    SetTitle(component.GetTip());

                    MIFunc.DropDownItems.Clear();
                    var mItems = component.GetMenu();
                    if (mItems != null)
                    {
                        MIFunc.DropDownItems.AddRange(mItems);
                    }
                    AddMenuItemToAction();
                    return;
                }
            }

            // Init runs only for panels that will actually be shown. It comes before AddViews and
            // before the page is created from GetTip.
            container.Init();
            container.Dock = DockStyle.Fill;
            TabPanels.AddViews(container);
            var tabPage = new TabPage(container.GetTip());
            tabControlMain.Controls.Add(tabPage);
            tabPage.Controls.Add(container);
            // Selecting the page can raise SelectedIndexChanged, which already builds the Func
            // menu.
            tabControlMain.SelectTab(tabPage);
            SetTitle(container.GetTip());

            // Clearing first means the rebuild here does not duplicate items the
            // SelectedIndexChanged handler may already have added.
            MIFunc.DropDownItems.Clear();
            var mItem = container.GetMenu();
            if (mItem != null)
            {
                MIFunc.DropDownItems.AddRange(mItem);
            }
            AddMenuItemToAction();

        }

        /// <summary>
        /// Appends the shared items to the Func menu after the panel's own items.
        /// </summary>
        private void AddMenuItemToAction()
        {
            // A separator is added only when the panel supplied items, so a panel without a menu
            // gets no leading separator.
            if (MIFunc.DropDownItems.Count>0)
            {
                var sep = new ToolStripSeparator();
                MIFunc.DropDownItems.Add(sep);
            }
            // The same three item instances are reused for every panel. Clearing the menu
            // beforehand lets them be added again.
            MIFunc.DropDownItems.AddRange(new ToolStripItem[] { menuAction, miHistoryDoc, miNewWindow });
        }

        /// <summary>
        /// Like the menu handlers below, it builds a new panel and passes it to AddTab without
        /// newTab, so an already open panel of that kind is focused instead.
        /// </summary>
        private void MIQuery_Click(object sender, EventArgs e)
        {
            AddTab(new PanelQuery());
        }
        private void MIKontragents_Click(object sender, EventArgs e)
        {
            AddTab(new PanelKontragents());
        }
        private void MIAP_Click(object sender, EventArgs e)
        {
            AddTab(new PanelAp());
        }
        private void MITtn_Click(object sender, EventArgs e)
        {
            AddTab(new PanelTtn());
        }
        private void MIInformBReg_Click(object sender, EventArgs e)
        {
            AddTab(new PanelInformBReg());
        }

        private void MIRests_Click(object sender, EventArgs e)
        {
            AddTab(new PanelRests());
        }

        private void MIInformAB_Click(object sender, EventArgs e)
        {
            AddTab(new PanelFormAB());
        }
        private void MIActs_Click(object sender, EventArgs e)
        {
            AddTab(new PanelActBalans());
        }
        /// <summary>
        /// Tray icon click, active only when minimise-to-tray is enabled. A left click toggles
        /// between minimised, which Resize then hides into the tray, and restored.
        /// </summary>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (!Requisites.PMinimizeToTray)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // The current state is saved before minimising so the next click can restore it.
                if (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized)
                {
                    oldFormState = WindowState;
                    WindowState = FormWindowState.Minimized;
                }
                else
                {
                    // If the window was minimised some other way, oldFormState still holds the
                    // last saved value, or Normal as the enum default when none was saved.
                    Show();
                    WindowState = oldFormState;
                    iconTray.Visible = false;
                }

            }
        }

        /// <summary>
        /// Written only by the tray click handler. It holds the state to return to when the tray
        /// icon brings the window back.
        /// </summary>
        private FormWindowState oldFormState;

        /// <summary>
        /// When minimise-to-tray is enabled, minimising hides the window from the taskbar, shows
        /// the tray icon and pops a short balloon tip.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (!Requisites.PMinimizeToTray)
            {
                return;
            }
            if (FormWindowState.Minimized == WindowState)
            {
                Hide();
                iconTray.Visible = true;
                iconTray.BalloonTipText = "Программа свернута в трей\nДля восстановления нажмите на значок";
                iconTray.ShowBalloonTip(System.Convert.ToInt32(5));
            }
        }

        private void MIHelpStr_Click(object sender, EventArgs e)
        {
            new About().ShowDialog();
        }

        /// <summary>
        /// The MICheckUpdate flag marks the check as started from the menu before the checker runs
        /// with a delay of 0.
        /// </summary>
        private void MICheckUpdate_Click(object sender, EventArgs e)
        {
            CheckUpdate.MICheckUpdate = true;
            CheckUpdate.Start(0);
        }

        private void MICards_Click(object sender, EventArgs e)
        {

        }

        private void MISuppliers_Click(object sender, EventArgs e)
        {

        }

        private void MIClassidCards_Click(object sender, EventArgs e)
        {

        }

        private void MIClassifSuppliers_Click(object sender, EventArgs e)
        {

        }

        private void MIDirectory_Click(object sender, EventArgs e)
        {

        }

        private void MIWayBillI_Click(object sender, EventArgs e)
        {

        }

        private void MILoadCash_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets the user choose or edit the served UTM. A change of active UTM is applied only if
        /// every open tab agrees to close its work; a refusal keeps the old UTM. MainForm_Shown
        /// also calls this with a null sender when no UTM record is found.
        /// </summary>
        private void MIServiceUtm_Click(object sender, EventArgs e)
        {
            string urlAddress = Requisites.UtmAddress;
            string fsrarId = Requisites.FsrarId;
            int utmId = Requisites.UtmId;
            // The dialog gets true when this was called from code rather than from the menu.
            var dServiceUtm = new DServiceUtms(sender == null);
            dServiceUtm.ShowDialog(this);
            if (dServiceUtm.GetChange())
            {
                SetStatus(string.Empty);
                // The values the dialog left in Requisites are saved as the new selection, and the
                // old ones are put back. Nothing changes until the checks below pass.
                string urlAddress2 = Requisites.UtmAddress;
                string fsrarId2 = Requisites.FsrarId;
                int utmId2 = Requisites.UtmId;
                Requisites.UtmAddress = urlAddress;
                Requisites.FsrarId = fsrarId;
                Requisites.UtmId = utmId;
                // The new UTM is applied only when its id differs and SaveAllTabs gets agreement
                // from every panel. Open tabs stay open and are then refreshed for the new UTM.
                if (utmId != utmId2 && SaveAllTabs())
                {
                    Requisites.UtmAddress = urlAddress2;
                    Requisites.FsrarId = fsrarId2;
                    Requisites.UtmId = utmId2;
                    SetTitle(string.Empty);
                    if (!QueryToUtmThread.Init())
                    {
                        Messages.Error(this, "Ошибка проверки лицензии для " + Requisites.FsrarId);
                    }
                    UpdateAllTabs();
                    // The same check MainForm_Shown makes: a Tickets row for this UTM with BaseID
                    // 0 triggers the alert and opens the messages tab filtered by that row's id.
                    var objSeg = DbFunc.GetObject("select id from Tickets where utmid=" + Requisites.UtmId + " and BaseID=0");
                    if (objSeg != null)
                    {
                        Messages.Error(this, "ВНИМАНИЕ!!! Зарегистрирована пересортица!!!");
                        ExecCreateNewTab(new Dictionary<EnumFilter, string>() { { EnumFilter.ByActFixPeresort, objSeg.ToString() } }, EnumTabType.MessagesPeresort);
                    }
                }
                // The record is looked up by the FSRAR id chosen in the dialog. Unless the switch
                // above was refused, its address, id and external connection are then applied.
                var utmP = DbFunc.GetUtm(fsrarId2);
                // The condition holds when the switch above was accepted or the id did not change.
                // Example: active id 3, dialog picks 5, a tab refuses; Requisites.UtmId stays 3,
                // which differs from 5, so the old UTM stays fully active.
                if (utmP != null && Requisites.UtmId == utmId2)
                {
                    Requisites.UtmAddress = urlAddress2;
                    Requisites.UtmId = utmId2;
                    Requisites.Utm = utmP;
                    var connectionStrExt = utmP.ExtConnStr;
                    // Rest cleanup runs with the record's day count each time the record is
                    // applied.
                    DbFunc.DelRestsByDays(utmP.DelRestsByDay);
                    ExternalDb.Disconnect();
                    if (!string.IsNullOrEmpty(connectionStrExt))
                        if (!ExternalDb.Connect(connectionStrExt, false))
                        {
                            Messages.Error(this, "Ошибка подключения к связанной БД");
                        }
                }
                // The query workers restart after any change, even when the switch was refused.
                QueryToUtmThread.Stop();
                if (Requisites.AutoQueryUtm)
                {
                    QueryToUtmThread.Start();
                }
                else
                {
                    QueryToUtmThread.StartStatusServiceQuery();
                }

                try
                {
                    if (!Directory.Exists(Requisites.FOut))
                    {
                        Directory.CreateDirectory(Requisites.FOut);
                    }

                    if (!Directory.Exists(Requisites.FIn))
                    {
                        Directory.CreateDirectory(Requisites.FIn);
                    }
                }
                catch (Exception err)
                {
                    Log.Add(err.Message);
                }

            }

            dServiceUtm.Dispose();
        }

        private void MIHistoryFormB_Click(object sender, EventArgs e)
        {
            AddTab(new PanelHistoryFormB());
        }
        private void MIRepProducer_Click(object sender, EventArgs e)
        {
            AddTab(new PanelRepProduced());
        }

        private void MIForm1_Click(object sender, EventArgs e)
        {
            AddTab(new PanelForm1());
        }

        private void MINoAnswerTTN_Click(object sender, EventArgs e)
        {
            AddTab(new PanelNoAnswerTTN());
        }

        private void MITransferToFromShop_Click(object sender, EventArgs e)
        {
            AddTab(new PanelTransferToFromShop());
        }

        private void MIRestsShop_Click(object sender, EventArgs e)
        {
            AddTab(new PanelRestsShop());
        }

        private void MIActChargeShop_Click(object sender, EventArgs e)
        {
            AddTab(new PanelActChargeShop());
        }

        private void MIExtQuery_Click(object sender, EventArgs e)
        {
            AddTab(new PanelExtQuery());
        }

        private void MIQueryQrCode_Click(object sender, EventArgs e)
        {
            AddTab(new PanelQueryQr());
        }

        private void MILoadFromCe_Click(object sender, EventArgs e)
        {

        }

        private void MIChecks_Click(object sender, EventArgs e)
        {
            AddTab(new PanelChecks());
        }

        private void MIInventory_Click(object sender, EventArgs e)
        {
            AddTab(new PanelInventory());
        }

        /// <summary>
        /// Start-up sequence, run once the window is visible. It connects to the database, updates
        /// its schema, checks the license, selects the UTM, then starts the workers. If no database
        /// or UTM is available, the sections are disabled or the window closes.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The connection string comes from the "DbConnectionString" entry of the application
            // configuration.
            var result = DbFunc.Connect(ConfigurationManager.ConnectionStrings["DbConnectionString"].ConnectionString);
            if (!result.Result)
            {
                Messages.Error(this, "Ошибка подключения к БД\n" + result.Mess);
                // With no database, the section and service menus are disabled and nothing else on
                // start-up runs.
                MIRazdels.Enabled = false;
                MIService.Enabled = false;
            }
            else
            {
                // A failed schema update is only a warning; start-up goes on.
                if (!Utils.Updater.Update())
                {
                    Messages.Warning(this, "Ошибка обновление базы данных! Программа может работать некорректно.");
                }

                // With a license file present, remaining days are checked early. Fewer than 14
                // starts a license check before the UTM record is loaded.
                if (File.Exists("License.lic"))
                {
                    var firsFsrarId = QueryToUtmThread.GetFirstFsrarId();
                    // The days are read for Requisites.FsrarId, which at this point was seeded
                    // from settings in the constructor.
                    var COUNT_DAY_LICENSE = QueryToUtmThread.GetCountDayLicense(Requisites.FsrarId);
                    if (COUNT_DAY_LICENSE < 14)
                    {
                        QueryToUtmThread.StartCheckLicense(firsFsrarId);
                        var objFullName = DbFunc.GetObject("select Comment from Utms where fsrarid=@fsrarid", new[] { new SqlParameter("@fsrarid", Requisites.FsrarId) });
                        string nameDb = (objFullName != null && !string.IsNullOrEmpty(objFullName.ToString()) ? objFullName.ToString() : (DbFunc.GetClientShort(Requisites.FsrarId) is talveRia.xsdV2.OrgInfo fullName ? fullName.ShortName : Requisites.FsrarId));
                        // Pauses two seconds after starting the license check before deciding
                        // which message to show.
                        Thread.Sleep(2000);
                        if ("010000000000".Equals(firsFsrarId))
                        {
                            COUNT_DAY_LICENSE = QueryToUtmThread.GetCountDayLicense(Requisites.FsrarId);
                            if (COUNT_DAY_LICENSE < 14)
                            {
                                // The day count shown is clamped at zero, so -3 remaining days
                                // reads as 0.
                                if (Messages.Question(this, string.Format("До окончания действия лицензии {0} дней\n{1}/{2}\nОткрыть страницу оплаты программы?", COUNT_DAY_LICENSE > 0 ? COUNT_DAY_LICENSE : 0, nameDb, Requisites.FsrarId)) == DialogResult.Yes)
                                {
                                    new DPayLic().ShowDialog();
                                }
                            }

                        }
                        else
                        {
                            // In this branch the count is not re-read after the pause; the warning
                            // names the license contact instead of offering payment.
                            Messages.Warning(this, string.Format("До окончания действия лицензии {0} дней\n{1}/{2}\nОбратитесь за продлением лицензии:\n{3}", COUNT_DAY_LICENSE > 0 ? COUNT_DAY_LICENSE : 0, nameDb, Requisites.FsrarId, QueryToUtmThread.GetContactLicense()));
                        }
                    }
                }

                // Registering the status bar here is what lets SetStatus work. It happens before
                // the UTM dialog below, which calls SetStatus.
                Components.AddComponent(statusBar, "StatusBar");
                // The tab control is added only now, and moved to child index 0 so it docks last
                // and fills the space left by the menu strip and the status bar.
                this.Controls.Add(this.tabControlMain);
                this.Controls.SetChildIndex(this.tabControlMain, 0);

                // If the current FSRAR id has no UTM record, the service dialog is offered up to
                // twice.
                int countR = 0;
                var objUtm = DbFunc.GetUtm(Requisites.FsrarId);
                while (objUtm == null && countR < 2)
                {
                    MIServiceUtm_Click(null, null);
                    objUtm = DbFunc.GetUtm(Requisites.FsrarId);
                    countR++;
                }

                // Still no UTM after two tries closes the window; none of the threads below are
                // started.
                if (objUtm == null)
                {
                    this.Close();
                    return;
                }

                Requisites.UtmId = objUtm.Id;
                Requisites.UtmAddress = objUtm.UtmAddress;
                Requisites.Utm = objUtm;
                // Rests are cleaned according to the day count stored in the UTM record.
                DbFunc.DelRestsByDays(objUtm.DelRestsByDay);
                
                var connectionStrExt = objUtm.ExtConnStr;
                if (!string.IsNullOrEmpty(connectionStrExt))
                    if (!ExternalDb.Connect(connectionStrExt, false))
                    {
                        Messages.Error(this, "Ошибка подключения к связанной БД");
                    }
                SetTitle(string.Empty);

                // With no license file, one is fetched over TCP from the server set in
                // "LicenseServer" as host:port.
                if (!File.Exists("License.lic"))
                {
                    try
                    {
                        // The value is split on ':'; a missing entry or a bad host or port throws
                        // and lands in the catch below.
                        var licenseServer = ConfigurationManager.AppSettings["LicenseServer"].Split(':');
                        int port = int.Parse(licenseServer[1]);
                        IPEndPoint ipPoint = new IPEndPoint(IPAddress.Parse(licenseServer[0]), port);
                        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        socket.Connect(ipPoint);

                        // The FSRAR id is sent as UTF-16 bytes, and the reply is written to
                        // License.lic.
                        byte[] bdata = Encoding.Unicode.GetBytes(Requisites.FsrarId);
                        socket.Send(bdata);

                        byte[] buffer = new byte[1024];
                        int bytes;
                        int sizeFile = 0;
                        FileStream fw = File.Create("License.lic");
                        // Reads chunks of up to 1024 bytes and keeps going while the socket
                        // reports more data available.
                        do
                        {
                            bytes = socket.Receive(buffer, buffer.Length, 0);
                            fw.Write(buffer, 0, bytes);
                            sizeFile += bytes;
                        }
                        while (socket.Available > 0);
                        fw.Close();
                        // A reply under 200 bytes is not kept: the file is deleted, as it also is
                        // on any exception.
                        if (sizeFile < 200)
                        {
                            UtilsMore.DeleteFile("License.lic");
                        }

                        socket.Shutdown(SocketShutdown.Both);
                        socket.Close();
                    }
                    catch (Exception err)
                    {
                        Log.Add(err.Message);
                        UtilsMore.DeleteFile("License.lic");
                    }

                    // If there is still no license, the user may send a request to the
                    // "LicenseUrl" address with the FSRAR id as a query parameter. Failures are
                    // only logged.
                    if (!File.Exists("License.lic") && Messages.Question(this, "Отсутствует файл лицензии. Запросить лицензию?") == DialogResult.Yes)
                    {
                        try
                        {
                            // TLS 1.2 is forced for the request; if setting it fails, the request
                            // goes ahead anyway.
                            try { ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12; } catch { }
                            new WebClient() { Proxy = WebRequest.DefaultWebProxy }.DownloadString(ConfigurationManager.AppSettings["LicenseUrl"] + "?fsrarid=" + Requisites.FsrarId);
                            Messages.Information(this, "Запрос на получение лицензии отправлен.\nВ течении 2 часов заявка будет обработна.\nЧерез 2 часа перезапустите программу");
                        }
                        catch (Exception err)
                        {
                            Log.Add(err.Message, err.StackTrace);
                        }
                    }

                    // Init runs here without acting on its result, unlike the branch where the
                    // license file exists.
                    QueryToUtmThread.Init();
                }
                else
                {
                    if (!QueryToUtmThread.Init())
                    {
                        Messages.Error(this, "Ошибка проверки лицензии для " + Requisites.FsrarId + "\nОбратитесь за продлением лицензии:\n" + QueryToUtmThread.GetContactLicense());
                    }
                }

                try
                {
                    if (!Directory.Exists(Requisites.FOut))
                    {
                        Directory.CreateDirectory(Requisites.FOut);
                    }

                    if (!Directory.Exists(Requisites.FIn))
                    {
                        Directory.CreateDirectory(Requisites.FIn);
                    }
                }
                catch (Exception err)
                {
                    Log.Add(err.Message);
                }

                // Either the full query loop or only the status service starts, as in the other
                // places that restart the workers.
                if (Requisites.AutoQueryUtm)
                {
                    QueryToUtmThread.Start();
                }
                else
                {
                    QueryToUtmThread.StartStatusServiceQuery();
                }

                JThreads.StartErrorLink();
                if (Requisites.AutoUpdate)
                {
                    // The update check is given a delay of 60 when automatic UTM queries are on,
                    // and 0 otherwise.
                    CheckUpdate.Start(Requisites.AutoQueryUtm ? (int)60 : 0);
                }
                // A file named "flag" is renamed to "flag.tmp", but only when "flag.tmp" does not
                // already exist, so an existing one is never overwritten.
                var flag = "flag";
                if (!File.Exists(flag + ".tmp") && File.Exists(flag))
                {
                    File.Move(flag, flag + ".tmp");
                }

                // Looks for a Tickets row for this UTM with BaseID 0. If one exists, the user is
                // alerted and a tab is opened filtered by its id.
                object obj = DbFunc.GetObject("select id from Tickets where utmid=" + Requisites.UtmId + " and BaseID=0");
                if (obj != null)
                {
                    Messages.Error(this, "ВНИМАНИЕ!!! Зарегистрирована пересортица!!!");
                    ExecCreateNewTab(new Dictionary<EnumFilter, string>() { { EnumFilter.ByActFixPeresort, obj.ToString() } }, EnumTabType.MessagesPeresort);
                }
                
                try
                {
                    // Reads the UTM's info list with a two-second timeout. Any failure, including
                    // a timeout or an unexpected reply, is swallowed by the empty catch.
                    var res = new TimeOutWebClient() { Timeout = 2000 }.DownloadString(Requisites.UtmAddress + "api/info/list");
                    // The reply is searched as plain text, not parsed as JSON. The value runs from
                    // after "ownerId":" up to the next ", sequence.
                    string tFsrarId = "\"ownerId\":\"";
                    var fi = res.IndexOf(tFsrarId, StringComparison.CurrentCultureIgnoreCase);
                    if(fi!=-1)
                    {
                        var fi2 = res.IndexOf("\",", fi, StringComparison.CurrentCultureIgnoreCase);
                        if (fi2 != -1)
                        {
                            var fsrarIdUtm = res.Substring(fi + tFsrarId.Length, fi2 - fi - tFsrarId.Length);
                            // Only a mismatch is reported. If the key is absent nothing is said.
                            if(!Requisites.FsrarId.Equals(fsrarIdUtm))
                            {
                                Messages.Warning(this, "ВНИМАНИЕ!!!\nФСРАРИД на УТМ и в EgaisHelper отличаются!");
                            }
                        }
                    }

                    // The expireDate searched for is the first one found after the "gost":{
                    // marker, so a date belonging to an earlier block is not picked up.
                    var infoName = "\"gost\":{";
                    fi = res.IndexOf(infoName, StringComparison.CurrentCultureIgnoreCase);
                    if (fi != -1)
                    {
                        var tBefore = "\"expireDate\":\"";
                        fi = res.IndexOf(tBefore, fi, StringComparison.CurrentCultureIgnoreCase);
                        if (fi != -1)
                        {
                            var fi2 = res.IndexOf("\",", fi, StringComparison.CurrentCultureIgnoreCase);
                            if (fi2 != -1)
                            {
                                var dateExpireGost = res.Substring(fi + tBefore.Length, fi2 - fi - tBefore.Length);
                                // The date is parsed with the current culture; text that does not
                                // parse is ignored without a warning.
                                if(DateTime.TryParse(dateExpireGost, out var dateEnd))
                                {
                                    // Warns when the certificate expires within 14 days or has
                                    // already expired. Example: an expiry 10 days from now falls
                                    // before Now + 14 days, so the warning appears.
                                    if(DateTime.Now.AddDays(14) > dateEnd)
                                    {
                                        Messages.Warning(this, "ВНИМАНИЕ!!!\nСертификат ГОСТ действителен до " + dateExpireGost);
                                    }
                                }
                            }
                        }
                    }


                }
                catch
                {
                    //
                }

            }

        }

        private void miDeclaration_Click(object sender, EventArgs e)
        {
            AddTab(new PanelDeclaration());
        }

        private void MIDocSendLog_Click(object sender, EventArgs e)
        {
            AddTab(new PanelDocLog());
        }

        private void MIHistoryShop_Click(object sender, EventArgs e)
        {
            AddTab(new PanelHistoryShop());
        }

        private void MIRestsQrCode_Click(object sender, EventArgs e)
        {
            AddTab(new PanelR3RestF2());
        }

        private void MIImportFromRetail_Click(object sender, EventArgs e)
        {
            AddTab(new PanelImpFromRetailDec());
        }

        private void MIReports_Click(object sender, EventArgs e)
        {
            AddTab(new PanelReport());
        }

        private void MIInventoryR1_Click(object sender, EventArgs e)
        {
            AddTab(new EGAIS.Panels.PanelInventoryR1());
        }

        private void MIMessPeresort_Click(object sender, EventArgs e)
        {
            AddTab(new EGAIS.Panels.PanelR3Peresort());
        }

        private void MIActReg3_Click(object sender, EventArgs e)
        {
            AddTab(new EGAIS.Panels.PanelR3Acts());
        }

        private void MIRestsR3_Click(object sender, EventArgs e)
        {
            AddTab(new EGAIS.Panels.PanelR3Rests());
        }

        private void MIDocToSend_Click(object sender, EventArgs e)
        {
            AddTab(new EGAIS.Panels.PanelDocToSend());
        }

        private void miConnectTap_Click(object sender, EventArgs e)
        {
            AddTab(new EGAIS.Panels.PanelConnectTap());
        }

        private void MICheckV4_Click(object sender, EventArgs e)
        {
            AddTab(new PanelChecksV4());
        }
    }
}
