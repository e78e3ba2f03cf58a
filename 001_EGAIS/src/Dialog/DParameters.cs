/*
 * Settings dialog that moves application settings between the shared libMain.Requisites object and
 * its controls, in both directions. The constructor fills the controls from Requisites and from
 * the user settings. The OK handler checks the input, writes every value back to Requisites, and
 * then stores the UTM address and period in the utms database table. It then saves everything to
 * the exe's appSettings through SaveParams, which reads only from Requisites and so must run after
 * they are updated. The remaining handlers test the UTM connection, turn dependent controls on or
 * off, and limit the register number box to digits.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;
using libMain.Database;
using EGAIS.Utils;
using talveRia.MoreClass;
using talveRia.Utils;

namespace EGAIS.Dialog
{
    public partial class DParameters : JDialog
    {
        public DParameters()
        {
            // InitializeComponent must run first so that the controls exist and their event
            // handlers are attached. Because of that, setting cbQueryUtm.Checked to true in
            // LoadParams raises cbQueryUtm_CheckedChanged and enables the period box and
            // cbUTMDelete. A stored false raises no event, so those controls stay disabled as the
            // designer left them.
            InitializeComponent();
            LoadParams();       
        }

        /// <summary>
        /// Reads Requisites and the user settings into the controls and saves nothing; changes only
        /// take effect through btnOk_Click.
        /// </summary>
        private void LoadParams()
        {
            tbAddressUtm.Text = libMain.Requisites.UtmAddress;
            tbFsrarId.Text = libMain.Requisites.FsrarId;

            cbQueryUtm.Checked = libMain.Requisites.AutoQueryUtm;
            cbUTMDelete.Checked = libMain.Requisites.AutoDeleteUtm;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range,
            // which the designer sets to 0..3600 for this control.
            numericUpPeriodQuery.Value = libMain.Requisites.PeriodQueryUtm;

            cbAutoQueryFormAB.Checked = libMain.Requisites.AutoQueryFormAB;

            cbMinimizeTray.Checked = libMain.Requisites.PMinimizeToTray;
            cbAutoUpdate.Checked = libMain.Requisites.AutoUpdate;

            cbUpdateUITables.Checked = libMain.Requisites.UpdateUITables;

            cbCurl.Checked = libMain.Requisites.UseCurl;
            cbQueryNewAp.Checked = libMain.Requisites.QueryNewAp;
            // A stored 0 is shown as 7, and OK then writes 7 back. Any other value must fit
            // numericViewCountQuery's range, which is the default 0..100 since the designer sets
            // no Maximum.
            numericViewCountQuery.Value = (libMain.Requisites.ViewCountDaysQueryList == 0) ? 7 : libMain.Requisites.ViewCountDaysQueryList;

            cbAutoTitleCheck.Checked = libMain.Requisites.AutoTitleCheck;
            cbCheckDublPDF417.Checked = libMain.Requisites.CheckDoublePDF417;
            tbCashNumber.Text = libMain.Requisites.CashNumber;
            cbCheckSendAll.Checked = libMain.Requisites.SendAllChecks;
            cbShowErrorLink.Checked = libMain.Requisites.ShowErrorLink;
            cbDelFileXmlHandLoad.Checked = libMain.Requisites.DelFileXmlHandLoad;
            // An empty stored address and one equal to the built-in default literal are treated
            // the same: the box is unchecked and locked, and it shows the default. This mirrors
            // btnOk_Click, which stores an empty string whenever the default or an invalid address
            // would otherwise be kept.
            if (string.IsNullOrEmpty(libMain.Requisites.AutoUpdateAddress) || libMain.Requisites.AutoUpdateAddress.Equals("http://updates.example/proga/"))
            {
                cbAutoUpdateAddress.Checked = false;
                tbAutoUpdateAddress.ReadOnly = true;
                tbAutoUpdateAddress.Text = "http://updates.example/proga/";
            }
            else
            {
                cbAutoUpdateAddress.Checked = true;
                tbAutoUpdateAddress.ReadOnly = false;
                tbAutoUpdateAddress.Text = libMain.Requisites.AutoUpdateAddress;
            }
            
            // The working directory comes from the user settings, not from Requisites, and is
            // written back in btnOk_Click before SaveParams calls Settings.Default.Save.
            tbCurrentDir.Text = EGAIS.Properties.Settings.Default.CurrentDir;
        }

        //Сохранить параметры
        private static void SaveParams()
        {
            // ConfigurationUserLevel.None opens the configuration file that belongs to the
            // executable itself, not a per-user file.
            System.Configuration.Configuration oConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            EGAIS.Properties.Settings.Default.FsrarId = libMain.Requisites.FsrarId;
            EGAIS.Properties.Settings.Default.UtmAddress = libMain.Requisites.UtmAddress;
            // Save persists every user setting, including CurrentDir, which btnOk_Click assigned
            // just before this call.
            EGAIS.Properties.Settings.Default.Save();
            
            // These two keys are written through the indexer with no null check, so they must
            // already exist in appSettings. The keys below are added when missing.
            oConfig.AppSettings.Settings["UtmAddress"].Value = libMain.Requisites.UtmAddress;
            oConfig.AppSettings.Settings["Fsrar_Id"].Value = libMain.Requisites.FsrarId;
            
            // Each key follows the same add-or-update pattern. Boolean values are stored as the
            // text of bool.ToString, that is "True" or "False".
            if (oConfig.AppSettings.Settings["AutoQueryUtm"] == null)
                oConfig.AppSettings.Settings.Add("AutoQueryUtm", libMain.Requisites.AutoQueryUtm.ToString());
            else
                oConfig.AppSettings.Settings["AutoQueryUtm"].Value = libMain.Requisites.AutoQueryUtm.ToString();

            // The key name AutoPeriodQuery differs from the property name PeriodQueryUtm; any
            // reader of this setting has to use the key name.
            if (oConfig.AppSettings.Settings["AutoPeriodQuery"] == null)
                oConfig.AppSettings.Settings.Add("AutoPeriodQuery", libMain.Requisites.PeriodQueryUtm.ToString());
            else
                oConfig.AppSettings.Settings["AutoPeriodQuery"].Value = libMain.Requisites.PeriodQueryUtm.ToString();

            if (oConfig.AppSettings.Settings["AutoDeleteUtm"] == null)
                oConfig.AppSettings.Settings.Add("AutoDeleteUtm", libMain.Requisites.AutoDeleteUtm.ToString());
            else
                oConfig.AppSettings.Settings["AutoDeleteUtm"].Value = libMain.Requisites.AutoDeleteUtm.ToString();

            if (oConfig.AppSettings.Settings["AutoQueryFormAB"] == null)
                oConfig.AppSettings.Settings.Add("AutoQueryFormAB", libMain.Requisites.AutoQueryFormAB.ToString());
            else
                oConfig.AppSettings.Settings["AutoQueryFormAB"].Value = libMain.Requisites.AutoQueryFormAB.ToString();

            // Параметр трей
            if (oConfig.AppSettings.Settings["PMinimizeToTray"] == null)
                oConfig.AppSettings.Settings.Add("PMinimizeToTray", libMain.Requisites.PMinimizeToTray.ToString());
            else
                oConfig.AppSettings.Settings["PMinimizeToTray"].Value = libMain.Requisites.PMinimizeToTray.ToString();

            if (oConfig.AppSettings.Settings["AutoUpdate"] == null)
                oConfig.AppSettings.Settings.Add("AutoUpdate", libMain.Requisites.AutoUpdate.ToString());
            else
                oConfig.AppSettings.Settings["AutoUpdate"].Value = libMain.Requisites.AutoUpdate.ToString();

            if (oConfig.AppSettings.Settings["UpdateUITables"] == null)
                oConfig.AppSettings.Settings.Add("UpdateUITables", libMain.Requisites.UpdateUITables.ToString());
            else
                oConfig.AppSettings.Settings["UpdateUITables"].Value = libMain.Requisites.UpdateUITables.ToString();
            
            if (oConfig.AppSettings.Settings["UseCurl"] == null)
                oConfig.AppSettings.Settings.Add("UseCurl", libMain.Requisites.UseCurl.ToString());
            else
                oConfig.AppSettings.Settings["UseCurl"].Value = libMain.Requisites.UseCurl.ToString();

            if (oConfig.AppSettings.Settings["QueryNewAp"] == null)
                oConfig.AppSettings.Settings.Add("QueryNewAp", libMain.Requisites.QueryNewAp.ToString());
            else
                oConfig.AppSettings.Settings["QueryNewAp"].Value = libMain.Requisites.QueryNewAp.ToString();

            if (oConfig.AppSettings.Settings["ViewCountDaysQueryList"] == null)
                oConfig.AppSettings.Settings.Add("ViewCountDaysQueryList", libMain.Requisites.ViewCountDaysQueryList.ToString());
            else
                oConfig.AppSettings.Settings["ViewCountDaysQueryList"].Value = libMain.Requisites.ViewCountDaysQueryList.ToString();

            if (oConfig.AppSettings.Settings["AutoTitleCheck"] == null)
                oConfig.AppSettings.Settings.Add("AutoTitleCheck", libMain.Requisites.AutoTitleCheck.ToString());
            else
                oConfig.AppSettings.Settings["AutoTitleCheck"].Value = libMain.Requisites.AutoTitleCheck.ToString();
            
            if (oConfig.AppSettings.Settings["CheckDoublePDF417"] == null)
                oConfig.AppSettings.Settings.Add("CheckDoublePDF417", libMain.Requisites.CheckDoublePDF417.ToString());
            else
                oConfig.AppSettings.Settings["CheckDoublePDF417"].Value = libMain.Requisites.CheckDoublePDF417.ToString();
            
            if (oConfig.AppSettings.Settings["CashNumber"] == null)
                oConfig.AppSettings.Settings.Add("CashNumber", libMain.Requisites.CashNumber);
            else
                oConfig.AppSettings.Settings["CashNumber"].Value = libMain.Requisites.CashNumber;

            if (oConfig.AppSettings.Settings["SendAllChecks"] == null)
                oConfig.AppSettings.Settings.Add("SendAllChecks", libMain.Requisites.SendAllChecks.ToString());
            else
                oConfig.AppSettings.Settings["SendAllChecks"].Value = libMain.Requisites.SendAllChecks.ToString();

            if (oConfig.AppSettings.Settings["ShowErrorLink"] == null)
                oConfig.AppSettings.Settings.Add("ShowErrorLink", libMain.Requisites.ShowErrorLink.ToString());
            else
                oConfig.AppSettings.Settings["ShowErrorLink"].Value = libMain.Requisites.ShowErrorLink.ToString();

            if (oConfig.AppSettings.Settings["DelFileXmlHandLoad"] == null)
                oConfig.AppSettings.Settings.Add("DelFileXmlHandLoad", libMain.Requisites.DelFileXmlHandLoad.ToString());
            else
                oConfig.AppSettings.Settings["DelFileXmlHandLoad"].Value = libMain.Requisites.DelFileXmlHandLoad.ToString();

            // When the default update address is in use, this stores an empty string, which
            // LoadParams turns back into the default.
            if (oConfig.AppSettings.Settings["AutoUpdateAddress"] == null)
                oConfig.AppSettings.Settings.Add("AutoUpdateAddress", libMain.Requisites.AutoUpdateAddress);
            else
                oConfig.AppSettings.Settings["AutoUpdateAddress"].Value = libMain.Requisites.AutoUpdateAddress;

            // Запись конфигурационного файла
            oConfig.Save(ConfigurationSaveMode.Modified);

            // Drops the cached appSettings section so that later reads through
            // ConfigurationManager.AppSettings see the values just saved.
            ConfigurationManager.RefreshSection("appSettings");
            

        }

        /// <summary>
        /// Runs in a fixed order: validate the ID and the directory, copy the controls into
        /// Requisites, sync the utms table, optionally check the UTM, then persist. Each early
        /// return sets DialogResult to None so the dialog stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //Проверка корректности введенного ФСРАР Ид
            string newFsrarId = tbFsrarId.Text.Trim();
            long tempLong;
            // The ID needs exactly 12 characters after trimming, must parse as Int64, and must not
            // equal the single literal rejected here. For example, an 11-digit value fails the
            // length test, and "0102030405AB" fails the parse.
            if (newFsrarId.Equals("000000000000") || newFsrarId.Length != 12 || !Int64.TryParse(newFsrarId, out tempLong))
            {
                Messages.Warning(this, "Некорректно введён ФСРАРИД");
                tbFsrarId.Focus();
                tbFsrarId.SelectAll();
                DialogResult = DialogResult.None;
                return;
            }

            // An empty directory is accepted: the process directory is left unchanged and an empty
            // CurrentDir is stored. An existing directory becomes the process's current directory
            // at once, before any other setting is applied.
            if (System.IO.Directory.Exists(tbCurrentDir.Text))
                System.IO.Directory.SetCurrentDirectory(tbCurrentDir.Text);
            else if (!string.IsNullOrEmpty(tbCurrentDir.Text))
            {
                Messages.Error(this, "Неверно задан каталог работы программы");
                DialogResult = DialogResult.None;
                return;
            }

            EGAIS.Properties.Settings.Default.CurrentDir = tbCurrentDir.Text;

            // The comparison runs before the trailing slash is added. A stored "host:8080/"
            // against a typed "host:8080" therefore counts as a change, and the table is updated
            // even though the final value is the same.
            bool updateAddressUtm = !libMain.Requisites.UtmAddress.Equals(tbAddressUtm.Text.Trim());
            libMain.Requisites.UtmAddress = tbAddressUtm.Text.Trim();
            if (!libMain.Requisites.UtmAddress.EndsWith(@"/"))
                libMain.Requisites.UtmAddress += "/";
            libMain.Requisites.FsrarId = newFsrarId;
            
            libMain.Requisites.AutoQueryUtm = cbQueryUtm.Checked;
            
            // The casts from decimal to int are exact, because both boxes allow only whole numbers
            // within small ranges.
            libMain.Requisites.PeriodQueryUtm = (int)numericUpPeriodQuery.Value;
            
            libMain.Requisites.AutoDeleteUtm = cbUTMDelete.Checked;
            
            libMain.Requisites.AutoQueryFormAB = cbAutoQueryFormAB.Checked;
            
            libMain.Requisites.PMinimizeToTray = cbMinimizeTray.Checked;
            
            libMain.Requisites.AutoUpdate = cbAutoUpdate.Checked;

            libMain.Requisites.UpdateUITables = cbUpdateUITables.Checked;
            
            libMain.Requisites.UseCurl = cbCurl.Checked;
            
            libMain.Requisites.QueryNewAp = cbQueryNewAp.Checked;
            
            libMain.Requisites.ViewCountDaysQueryList = (int)numericViewCountQuery.Value;
            
            libMain.Requisites.AutoTitleCheck = cbAutoTitleCheck.Checked;
            
            libMain.Requisites.CheckDoublePDF417 = cbCheckDublPDF417.Checked;
            
            libMain.Requisites.CashNumber = tbCashNumber.Text.Trim();
            
            libMain.Requisites.SendAllChecks = cbCheckSendAll.Checked;

            libMain.Requisites.ShowErrorLink = cbShowErrorLink.Checked;
            
            libMain.Requisites.DelFileXmlHandLoad = cbDelFileXmlHandLoad.Checked;
            
            // A custom update address is kept only when the box is checked, UtilCurl.CheckURLValid
            // accepts the address, and it differs from the default literal. In every other case an
            // empty string is stored.
            if (cbAutoUpdateAddress.Checked && UtilCurl.CheckURLValid(tbAutoUpdateAddress.Text.Trim()) && !tbAutoUpdateAddress.Text.Trim().Equals("http://updates.example/proga/"))
                libMain.Requisites.AutoUpdateAddress = tbAutoUpdateAddress.Text.Trim();
            else
                libMain.Requisites.AutoUpdateAddress = string.Empty;


            // A null result means no utms row exists for this ID. A new row is inserted with
            // Active set to 0, and the period and the two flags are placed in the SQL text as
            // numbers, with each flag written as 1 or 0.
            if (DbFunc.GetObject("select 1 from utms where fsrarid=@fsrarid",
                                 new SqlParameter[] { new SqlParameter("@fsrarid", libMain.Requisites.FsrarId) }) == null)
            {
                if (DbFunc.ExecuteNonQuery("insert into utms([fsrarid],[UtmAddress],[Period],[DeleteLinks],[QueryFormAB],[Active])" +
                                           "values(@fsrarid,@utmAddress," +
                                           libMain.Requisites.PeriodQueryUtm + "," +
                                           (libMain.Requisites.AutoDeleteUtm ? "1" : "0") + "," +
                                           (libMain.Requisites.AutoQueryFormAB ? "1" : "0") + ",0)",
                                           new SqlParameter[]
                                           {
                                               new SqlParameter("@fsrarid", libMain.Requisites.FsrarId),
                                               new SqlParameter("@utmAddress", libMain.Requisites.UtmAddress)
                                           }) == -2)
                {
                    // A return value of -2 is the only one reported as a failure, and even then
                    // the handler carries on and saves the rest.
                    Messages.Error(this, "Ошибка сохранения в таблицу Utms");
                }
            }
            else if (updateAddressUtm)
                DbFunc.ExecuteNonQuery("update utms set UtmAddress=@utmAddress where id=" + libMain.Requisites.UtmId,
                                       new SqlParameter[] { new SqlParameter("@utmAddress", libMain.Requisites.UtmAddress) });

            // The UTM check runs only when automatic polling is on. A failed check shows its
            // message but does not stop the save or the OK result.
            if (cbQueryUtm.Checked)
            {
                ResultFunc res = UtilCurl.CheckUtm(libMain.Requisites.UtmAddress, libMain.Requisites.FsrarId);
                if (!res.Result)
                {
                    Messages.Error(this, res.Mess);
                }
            }
            
            SaveParams();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Keeps the polling period and link deletion editable only while automatic polling is
        /// checked.
        /// </summary>
        private void cbQueryUtm_CheckedChanged(object sender, EventArgs e)
        {
            numericUpPeriodQuery.Enabled = cbQueryUtm.Checked;
            cbUTMDelete.Enabled = cbQueryUtm.Checked;
        }

        /// <summary>
        /// The directory box is read-only, so this picker is the only way to change it. Cancelling
        /// the picker leaves the current text unchanged.
        /// </summary>
        private void btnChoiseCurrentDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            if (fb.ShowDialog() == DialogResult.OK)
                tbCurrentDir.Text = fb.SelectedPath;
        }

        /// <summary>
        /// Tests the values as typed: they are not saved, and no trailing slash is added as OK
        /// would add one.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            ResultFunc res = UtilCurl.CheckUtm(tbAddressUtm.Text.Trim(), tbFsrarId.Text.Trim());
            if(res.Result)
                Messages.Information(this,"Соединение успешно");
            else
                Messages.Error(this, res.Mess);
            

        }

        /// <summary>
        /// Unchecking restores the default address literal and locks the box. Checking unlocks it
        /// but keeps whatever text is already there.
        /// </summary>
        private void cbAutoUpdateAddress_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAutoUpdateAddress.Checked)
            {
                tbAutoUpdateAddress.ReadOnly = false;
            }
            else
            {                
                tbAutoUpdateAddress.ReadOnly = true;
                tbAutoUpdateAddress.Text = "http://updates.example/proga/";
            }
        }

        /// <summary>
        /// Only characters for which char.IsDigit is true get through. Every other KeyPress
        /// character is marked as handled and dropped.
        /// </summary>
        private void tbCashNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar))
                e.Handled = true;
        }
    }
}
