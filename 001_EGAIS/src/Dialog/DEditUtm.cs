/*
 * Edits one UTM settings record in a dialog. The constructor copies an existing Utms object into
 * the controls, or for a new record tries to read the owner id from a local UTM service.
 * btnOk_Click checks the id and address, and GetUtm and GetNumber rebuild the values from the
 * controls. The schedule tab works separately: its grid is loaded from the database each time the
 * tab is opened, and each edited cell is written straight to the Schedule table under the record
 * id held in tbFsrarId.Tag. Those writes happen even if the dialog is later cancelled, and nothing
 * is loaded or saved while Tag is null.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using talveRia.Enums;
using EGAIS.Utils;
using libMain.Database;
using talveRia.MoreClass;
using talveRia.Utils;
using talveRia;
using Messages = talveRia.Utils.Messages;
using libMain;

namespace EGAIS.Dialog
{
	public partial class DEditUtm : JDialog
    {
		/// <summary>
		/// FillGroup must run before the record is copied in, because cbGroup.SelectedValue can
		/// only select a row once the combo box is bound to the group table. NumericUpDown throws
		/// ArgumentOutOfRangeException for a value outside its range, so number must be from 0 to
		/// 3600.
		/// </summary>
		public DEditUtm(Utms u, int number)
		{
			InitializeComponent();

            FillGroup();

            numericNumber.Value = number;

			if (u != null)
			{
				// A non-null Tag marks an existing record; GetUtm copies it back as Id, and the
				// schedule grid uses it as @UtmId.
				tbFsrarId.Tag = u.Id;

				tbFsrarId.Text = u.Fsrarid;
				tbAddressUtm.Text = u.UtmAddress;
				// Setting Checked raises cbQueryUtm_CheckedChanged, which enables the period field
				// and the delete check box to match.
				cbQueryUtm.Checked = u.Active;
				// The period field accepts 0 to 3600 seconds; a stored value outside that range
				// throws here.
				numericUpPeriodQuery.Value = u.Period;
				cbUTMDelete.Checked = u.DeleteLinks;
				cbAutoQueryFormAB.Checked = u.QueryFormAB;
				tbComment.Text = u.Comment;
                tbExternalDb.Text = u.ExtConnStr;
                // Only indexes 0 and 1 exist, so any other stored value except -1 throws.
                cbConnectionType.SelectedIndex = u.ExtConnType;
                cbIsMarkScan.Checked = u.IsMarkScan;
                cbDenySendCheckDate.Checked = u.DenySendCheckDate;
				// Both hours must differ from -1 to count as a limit; ticking the box raises
				// checkBox1_CheckedChanged, which enables the two hour fields (range 0 to 23).
				if ((u.LimTimeFrom != -1) & (u.LimTimeTo != -1))
                {
					cbLimTimeCheck.Checked = true; ;
					numericLimTimeFrom.Value = u.LimTimeFrom;
					numericLimTimeTo.Value = u.LimTimeTo;
				}
				// The range is 1 to 365 days, so a stored 0 throws; new records keep the default
				// of 180.
				numericDelRestsByDay.Value = u.DelRestsByDay;
                cbDenySendActOffQuantityMoreGood.Checked = u.DenySendActOffQuantityMoreGood;
                cbDenyAddDoubleAMToActOff.Checked = u.DenyAddDoubleAMToActOff;
                cbActShopDefRealiz.Checked = u.ActShopDefNewDocRealiz;
                cbCheckPriceWriteShopRealiz.Checked = u.CheckPriceWriteShopRealiz;
                cbLinkToExtTtn.Checked = u.LinkToExtTtn;
                cbRunExtFuncSetLabel.Checked = u.RunExtFuncSetLabel;

                cbDenySendOldTTN.Checked = u.DenySendOldTtn;
                cbCheckProductVCode.Checked = u.CheckProductVCodeExtTtn;

                // Group 0 is the ' Все' row that FillGroup adds, so a record with no group shows
                // that row.
                cbGroup.SelectedValue = u.GroupId;

                cbCheckBottlingDate.Checked = u.isCheckBottlingDate;

                cbIsActXsd4.Checked = u.isActXsd4;

                cbHoreca.Checked = u.isHoReCa;
            }
            else
            {
                // The field is always empty here because the form sets no default text, so a new
                // record always tries the lookup.
                if (String.IsNullOrEmpty(tbFsrarId.Text.Trim()))
                {
                    // A one-second timeout keeps the dialog from hanging when no UTM is running;
                    // the empty catch leaves the field blank on any failure.
                    var client = new TimeOutWebClient { Timeout = 1000 };
                    try
                    {
                        var ret = client.DownloadString("http://localhost:8080/api/info/list");

                        // The value is read by plain text search rather than JSON parsing: for
                        // "ownerId":"ABC","x" the text between the template and the next
                        // quote-comma is ABC. If no quote-comma follows, nothing is set.
                        var template = "\"ownerId\":\"";
                        var pos = ret.IndexOf(template, StringComparison.CurrentCultureIgnoreCase);
                        if (pos != -1)
                        {

                            var pos2 = ret.IndexOf("\",", pos, StringComparison.CurrentCultureIgnoreCase);
                            if (pos2 != -1)
                            {
                                var beinId = ret.Substring(pos + template.Length, pos2 - pos - template.Length);

                                tbFsrarId.Text = beinId;
                            }

                        }
                    }
                    catch { }
                }
            }
		}

        private void FillGroup()
        {
            // The union adds a row with id 0 for all groups; its leading space makes it sort ahead
            // of the group names.
            const string qGroup = @"select 0 id, ' Все' name union select id, name from UtmGroups order by name";
            var dsGroup = DbFunc.GetDataSet(qGroup);
            // With no table returned the combo box stays unbound, SelectedValue is null, and
            // GetUtm stores group 0.
            if (dsGroup.Tables.Count > 0)
            {
                cbGroup.DataSource = dsGroup.Tables[0];
                cbGroup.DisplayMember = "name";
                cbGroup.ValueMember = "id";
            }
        }

		/// <summary>
		/// btnOk has no DialogResult of its own, so the form closes only when this handler sets OK.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			//  автодобавлений '/' с конца адреса УТМ
			if (!tbAddressUtm.Text.Trim().EndsWith("/"))
			{
				tbAddressUtm.Text = tbAddressUtm.Text.Trim() + "/";
			}  
			long l;
			string fsrArId = tbFsrarId.Text.Trim();
			// The id must be exactly 12 characters and parse as a long; otherwise the error is
			// shown and DialogResult.None keeps the dialog open for correction.
			if (fsrArId.Length != 12 || !long.TryParse(fsrArId, out l))
			{
				Messages.Error(this, "Некорректно введён ФСРАРИД");
				DialogResult = DialogResult.None;
				return;
			}

			// The live UTM check runs only when service polling is enabled, and a failed check
			// only shows its message; the dialog still closes with OK.
			if (cbQueryUtm.Checked)
			{
				ResultFunc res = UtilCurl.CheckUtm(tbAddressUtm.Text, tbFsrarId.Text.Trim());
				if (!res.Result) Messages.Error(this, res.Mess);
			}

			DialogResult = DialogResult.OK;
		}

		private void cbQueryUtm_CheckedChanged(object sender, EventArgs e)
		{
			numericUpPeriodQuery.Enabled = cbQueryUtm.Checked;
			cbUTMDelete.Enabled = cbQueryUtm.Checked;
		}

		public int GetNumber()
		{
			return (int)numericNumber.Value;
		}

		/// <summary>
		/// Builds a new object from the controls rather than editing the one passed to the
		/// constructor; Id stays at its default for a new record, and a Tag that does not parse
		/// gives 0.
		/// </summary>
		public Utms GetUtm()
		{
			Utms u = new Utms();
			
			if (tbFsrarId.Tag != null)
			{
				int id;
				int.TryParse(tbFsrarId.Tag.ToString(), out id);
				u.Id = id;
            }

			u.Fsrarid = tbFsrarId.Text.Trim();
			u.UtmAddress = tbAddressUtm.Text.Trim();
			u.Active = cbQueryUtm.Checked;
			u.Period = (int)numericUpPeriodQuery.Value;
			u.DeleteLinks = cbUTMDelete.Checked;
			u.QueryFormAB = cbAutoQueryFormAB.Checked;
			u.Comment = tbComment.Text.Trim();
            u.ExtConnStr = tbExternalDb.Text.Trim();
            // SelectedIndex is -1 when no connection type was chosen.
            u.ExtConnType = cbConnectionType.SelectedIndex;
            u.IsMarkScan = cbIsMarkScan.Checked;
            u.DenySendCheckDate = cbDenySendCheckDate.Checked;
			// -1 in both hours is the "no limit" value the constructor checks for.
			if (cbLimTimeCheck.Checked)
			{
				u.LimTimeFrom = (int)numericLimTimeFrom.Value;
				u.LimTimeTo = (int) numericLimTimeTo.Value;
			}
			else
			{
				u.LimTimeFrom = -1;
				u.LimTimeTo = -1;            
			}
			u.DelRestsByDay = (int)numericDelRestsByDay.Value;
            u.DenySendActOffQuantityMoreGood = cbDenySendActOffQuantityMoreGood.Checked;
            u.DenyAddDoubleAMToActOff = cbDenyAddDoubleAMToActOff.Checked;
            u.ActShopDefNewDocRealiz = cbActShopDefRealiz.Checked;
            u.CheckPriceWriteShopRealiz = cbCheckPriceWriteShopRealiz.Checked;
            u.LinkToExtTtn = cbLinkToExtTtn.Checked;
            u.RunExtFuncSetLabel = cbRunExtFuncSetLabel.Checked;
            // A bound drop-down list normally takes a selection from its first row; with no
            // selection (for example a stored group that no longer exists) 0, all groups, is used.
            u.GroupId = cbGroup.SelectedValue != null ? int.Parse(cbGroup.SelectedValue.ToString()) : 0;

            u.DenySendOldTtn = cbDenySendOldTTN.Checked;
            u.CheckProductVCodeExtTtn = cbCheckProductVCode.Checked;

            u.isCheckBottlingDate = cbCheckBottlingDate.Checked;

            u.isActXsd4 = cbIsActXsd4.Checked;

            u.isHoReCa = cbHoreca.Checked;

            return u;
		}

		/// <summary>
		/// Wired to cbLimTimeCheck despite its name; keeps the two hour fields usable only while
		/// the limit is ticked.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			numericLimTimeFrom.Enabled = cbLimTimeCheck.Checked;
			numericLimTimeTo.Enabled = cbLimTimeCheck.Checked;
		}

        /// <summary>
        /// The connection type is written to the shared Requisites.Utm, created first if null,
        /// before connecting; that change remains on the shared object after the test.
        /// </summary>
        private void btnTestConnect_Click(object sender, EventArgs e)
        {
            if (Requisites.Utm == null) Requisites.Utm = new Utms();
            Requisites.Utm.ExtConnType = cbConnectionType.SelectedIndex; 
            if (ExternalDb.Connect(tbExternalDb.Text.Trim()))
                Messages.Information(this, "Соединение успешно");
            else
                Messages.Error(this, "Ошибка установки соединения");
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The schedule page's TabIndex is 3 and it is also the fourth page, index 3, so the
            // two values match. The grid is reloaded on every visit.
            if (tabControl1.SelectedIndex == tabPageSched.TabIndex)
            {
                FillTableSchedule();
            }
        }

        /// <summary>
        /// The query returns one row per schedule type for this record. The left join keeps a row
        /// with defaults (period 0, start time now) when no Schedule entry exists yet.
        /// </summary>
        private void FillTableSchedule()
        {
            if (tbFsrarId.Tag != null)
            {
                // Columns follow the grid order: type id, an empty type name filled in by
                // tableSchedule_RowsAdded, period, unit, start, end ('' for day-based types), last
                // start. The last column, item, fixes the row order, so type 11 appears fifth,
                // after type 3.
                var query = @"select 0, '', coalesce(s.PeriodDay, 0), 'дни', coalesce(s.FromTime, getdate()), '', s.LastStart, 1 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=0 where u.Id=@UtmId"
                            + " union select 1, '', coalesce(s.PeriodDay, 0), 'дни', coalesce(s.FromTime, getdate()), '', s.LastStart, 2 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=1 where u.Id=@UtmId"
                            + " union select 2, '', coalesce(s.PeriodDay, 0), 'час', coalesce(s.FromTime, getdate()), coalesce(s.ToTime, getdate()), s.LastStart, 3 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=2 where u.Id=@UtmId"
                            + " union select 3, '', coalesce(s.PeriodDay, 0), 'час', coalesce(s.FromTime, getdate()), coalesce(s.ToTime, getdate()), s.LastStart, 4 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=3 where u.Id=@UtmId"
                            + " union select 11, '', coalesce(s.PeriodDay, 0), 'дни', coalesce(s.FromTime, getdate()), '', s.LastStart, 5 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=11 where u.Id=@UtmId"
                            + " union select 4, '', coalesce(s.PeriodDay, 0), 'дни', coalesce(s.FromTime, getdate()), '', s.LastStart, 6 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=4 where u.Id=@UtmId"
                            + " union select 5, '', coalesce(s.PeriodDay, 0), 'дни', coalesce(s.FromTime, getdate()), '', s.LastStart, 7 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=5 where u.Id=@UtmId"
                            + " union select 6, '', coalesce(s.PeriodDay, 0), 'час', coalesce(s.FromTime, getdate()), coalesce(s.ToTime, getdate()), s.LastStart, 8 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=6 where u.Id=@UtmId"
                            + " union select 7, '', coalesce(s.PeriodDay, 0), 'мин', coalesce(s.FromTime, getdate()), coalesce(s.ToTime, getdate()), s.LastStart, 9 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=7 where u.Id=@UtmId"
                            + " union select 8, '', coalesce(s.PeriodDay, 0), 'дни', coalesce(s.FromTime, getdate()), '', s.LastStart, 10 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=8 where u.Id=@UtmId"
                            + " union select 9, '', coalesce(s.PeriodDay, 0), 'час', coalesce(s.FromTime, getdate()), coalesce(s.ToTime, getdate()), s.LastStart, 11 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=9 where u.Id=@UtmId"
                            + " union select 10, '', coalesce(s.PeriodDay, 0), 'час', coalesce(s.FromTime, getdate()), coalesce(s.ToTime, getdate()), s.LastStart, 12 item from Utms u left join Schedule s on u.id=s.utmid and s.[Type]=10 where u.Id=@UtmId";
                query += " order by item";
                DbFunc.GetTable(tableSchedule, query, new[] { new SqlParameter("@UtmId", tbFsrarId.Tag) });
            }
        }

        /// <summary>
        /// Rejecting a value with e.Cancel keeps the cell in edit mode until a valid value is
        /// entered.
        /// </summary>
        private void tableSchedule_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == colSchedPeriodDay.Index)
            {
                int v;
                // Periods must be whole numbers of zero or more: "3" passes, "-1" and "1.5" are
                // rejected.
                if (!Int32.TryParse(e.FormattedValue.ToString(), out v) || v < 0)
                {
                    e.Cancel = true;
                    Messages.Warning(this, Properties.Resources.NoCorrectEnter);
                }
            }
            else if (e.ColumnIndex == colSchedFromTime.Index || e.ColumnIndex == colSchedToTime.Index)
            {
                DateTime v;
                if (!DateTime.TryParse(e.FormattedValue.ToString(), out v))
                {
                    e.Cancel = true;
                    Messages.Warning(this, Properties.Resources.NoCorrectEnter);
                }

                // The end time is compared with the start only for active rows whose unit is not
                // days, by hour and minute only: start 09:30 rejects an end of 09:30 or earlier
                // and accepts 09:31.
                if (e.ColumnIndex == colSchedToTime.Index)
                {
                    if (tableSchedule.CurrentRow != null && !tableSchedule.CurrentRow.Cells[colSchedPeriodDay.Index].Value.ToString().Equals("0") 
                        && !tableSchedule.CurrentRow.Cells[colSchedPerioName.Index].Value.ToString().Equals("дни"))
                    {
                        DateTime from;
                        if (DateTime.TryParse(tableSchedule.CurrentRow.Cells[colSchedFromTime.Index].Value.ToString(), out from)
                            && (from.Hour > v.Hour || (from.Hour == v.Hour && from.Minute >= v.Minute)))
                        {
                            e.Cancel = true;
                            Messages.Warning(this, "Время окончания должно быть больше времени начала");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each committed edit of period, start or end is saved at once, before the dialog closes.
        /// </summary>
        private void tableSchedule_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == colSchedFromTime.Index || e.ColumnIndex == colSchedPeriodDay.Index || e.ColumnIndex == colSchedToTime.Index)
                {
                    var query = @"update Schedule set FromTime=@FromTime, ToTime=@ToTime, PeriodDay=@Period where [Type]=@Type and UtmId=@UtmId";
                    var param = new[]
                                    {
                                        new SqlParameter("@Period", tableSchedule.Rows[e.RowIndex].Cells[colSchedPeriodDay.Index].Value),
                                        new SqlParameter("@FromTime", tableSchedule.Rows[e.RowIndex].Cells[colSchedFromTime.Index].Value),
                                        new SqlParameter("@ToTime", String.IsNullOrEmpty(tableSchedule.Rows[e.RowIndex].Cells[colSchedToTime.Index].Value.ToString()) ? (object)DBNull.Value : tableSchedule.Rows[e.RowIndex].Cells[colSchedToTime.Index].Value),
                                        new SqlParameter("@Type", tableSchedule.Rows[e.RowIndex].Cells[colSchedTypeId.Index].Value),
                                        new SqlParameter("@UtmId", tbFsrarId.Tag)
                                    };

                    // The update changes nothing when the type has no Schedule row yet, so an
                    // insert with the same values follows.
                    if (DbFunc.ExecuteNonQuery(query, param) == 0) //т.е. нет записи
                    {
                        query = @"insert Schedule(UtmId, [Type], PeriodDay, FromTime, ToTime) values (@UtmId, @Type, @Period, @FromTime, @ToTime)";
                        param = new[]
                                    {
                                        new SqlParameter("@Period", tableSchedule.Rows[e.RowIndex].Cells[colSchedPeriodDay.Index].Value),
                                        new SqlParameter("@FromTime", tableSchedule.Rows[e.RowIndex].Cells[colSchedFromTime.Index].Value),
                                        new SqlParameter("@ToTime", String.IsNullOrEmpty(tableSchedule.Rows[e.RowIndex].Cells[colSchedToTime.Index].Value.ToString()) ? (object)DBNull.Value : tableSchedule.Rows[e.RowIndex].Cells[colSchedToTime.Index].Value),
                                        new SqlParameter("@Type", tableSchedule.Rows[e.RowIndex].Cells[colSchedTypeId.Index].Value),
                                        new SqlParameter("@UtmId", tbFsrarId.Tag)
                                    };

                        // Only the insert reports failure, where DbFunc.ExecuteNonQuery returns
                        // -2; a failed update falls through to the insert.
                        if (DbFunc.ExecuteNonQuery(query, param) == -2)
                            Messages.Error(this, Properties.Resources.ErrorRunScript);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the numeric type id into its enum description for display; an id that is not an
        /// EnumScheduleType member leaves the type column empty.
        /// </summary>
        private void tableSchedule_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            EnumScheduleType v;
            if (Enum.TryParse(tableSchedule.Rows[e.RowIndex].Cells[colSchedTypeId.Index].Value.ToString(), out v))
                tableSchedule.Rows[e.RowIndex].Cells[colSchedType.Index].Value = talveRia.Utils.UtilEnums<EnumScheduleType>.GetDescription(v.ToString());
        }

        /// <summary>
        /// Day-based rows have no end time (the query returns '' for them), so editing that cell is
        /// blocked.
        /// </summary>
        private void tableSchedule_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == colSchedToTime.Index && tableSchedule.Rows[e.RowIndex].Cells[colSchedPerioName.Index].Value.Equals("дни"))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Unlike btnOk_Click, this test runs whether or not polling is enabled, using the trimmed
        /// address as entered, without the added slash.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            ResultFunc res = UtilCurl.CheckUtm(tbAddressUtm.Text.Trim(), tbFsrarId.Text.Trim());
            if (res.Result) 
                Messages.Information(this, "Соединение успешно");
            else Messages.Error(this, res.Mess);
        }
	}
}
