/*
 * Manages register-1 inventory documents: it lists them, opens one for editing, collects excise
 * marks into its lines, and finishes or deletes it. The first tab page lists Invent rows with
 * DocType 2 or 3 for the current UTM. The second page shows one open document as lines
 * (InventSpec) plus the marks of the selected line (InventMark). Every mark source (scanner
 * dialog, text file, counting process, external system) goes through AddMark. AddMark resolves the
 * alc code and BRegId, creates the line if needed, stores the mark and recounts RealQuantity.
 * Shared state: currentAct keys almost every SQL statement, tbRestEgaisDate.Tag holds the chosen
 * rests id, notUpdateTiket suppresses selection handling during reloads, and isModify tracks
 * unsaved header edits.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Configuration;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Dialog;
using libMain;
using talveRia.Panel;
using libReport;
using talveRia.Utils;
using talveRia.xsdV2;
using EGAIS.Dialog;
using EGAIS.Utils;
using EGAIS.Properties;
using libMain.Database;
using libMain.QueriesToUtm;

namespace EGAIS.Panels
{
	/// <summary>
	/// Панель инвентаризации рег.1.
	/// </summary>
	public class PanelInventoryR1 : MainPanelClass
	{
		/// <summary>
		/// Изменения в открытом документе.
		/// </summary>
		private bool isModify;
		/// <summary>
		/// Открытый документ, - идентификатор и номер.
		/// </summary>
		private DocIdNumberType currentAct = new DocIdNumberType();

		/// <summary>
		/// Не обновлять данные в таблице справок.
		/// </summary>
		private bool notUpdateTiket;

		/// <summary>
		/// Фактическое количество до начала редактирования ячейки.
		/// </summary>
		private decimal realQuantity;

		/// <summary>
		/// Список запросов на получение товаров по алкокоду.
		/// </summary>
		private readonly List<string> queryAlcCodes = new List<string>();
		/// <summary>
		/// These menu items are fields so that SetStatusControl and btnClose_Click can switch them.
		/// Init creates them disabled, and they are enabled only while an editable document is
		/// open.
		/// </summary>
		private readonly ToolStripMenuItem miLoadFromFile = new ToolStripMenuItem("марок из файла");
		private readonly ToolStripMenuItem miReloadRests = new ToolStripMenuItem("Обновить плановые остатки");
		private readonly ToolStripMenuItem miMarkLoadPdfFromUs = new ToolStripMenuItem("марки из учётной системы");
		private readonly ToolStripMenuItem miArticleFromSM = new ToolStripMenuItem("Добавить товар из СМ+");

		/// <summary>
		/// Built once in Init and handed out by GetMenu, so it is null until Init has run.
		/// </summary>
		private ToolStripItem[] menuItems;

		/// <summary>
		/// Фильтры.
		/// </summary>
		private readonly Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();


		public PanelInventoryR1()
		{
			InitializeComponent();
			// Shrinks the tab headers of the main tab control, so the list page and the document
			// page are switched from code with SelectTab and SelectedIndex rather than by the
			// user.
			tabControlMain.ItemSize = new Size(0, 1);
		}

		/// <summary>
		/// Возвращает тип панели.
		/// </summary>
		/// <returns>Тип панели.</returns>
		public override EnumTabType GetTabType()
		{
			return EnumTabType.InventoryR1;
		}

		/// <summary>
		/// Возвращает идентификатор документа панели.
		/// </summary>
		/// <returns>Всегда -1.</returns>
		public override int GetDocId()
		{
			return -1;
		}

		#region ВСПОМОГАЛЬНЫЕ

		/// <summary>
		/// Заполняет таблицу данных.
		/// </summary>
		private void FillTable()
		{
			// Returns at once while another reload or a programmatic selection has the flag set,
			// so a nested call does not re-query the list.
			if (notUpdateTiket)
			{
				return;
			}

			// The selected columns follow the 14 grid columns in order. The empty strings are
			// placeholders for the status and type texts that tableActs_RowsAdded fills in.
			// DocType-2 turns type 2 into 0 (full) and 3 into 1 (partial). The rests date is
			// shifted by the server's local UTC offset minus 3 hours; for example, with an offset
			// of +5 the date moves 2 hours forward.
			string sql =
				"SELECT i.id, i.date, i.note, i.status, '', i.DocType-2, '', i.ActChargeOnId, i.ActWriteOffId, i.RestId, dateadd(hh,(datediff(hh, getutcdate(), getdate())-3),r.restsdate) , i.TypeAp, i.ActR3Id, i.ActR3Id2 from Invent i left join ReplyRests r on i.RestId=r.id where i.UtmId=" + Requisites.UtmId + " and i.DocType in (2,3) ";


			// запоминаем поле для сортировки
			var sortColumn = tableInvent.SortedColumn;
			// The sort column and direction are re-applied after the reload, because GetTable
			// replaces the rows.
			var sortOrder = tableInvent.SortOrder;

			// The date entries are removed and re-added from the pickers on each call, so an
			// unchecked picker drops its condition.
			var pars = new List<SqlParameter>();
			filter.Remove(EnumFilter.ByDateFrom);
			if (dateTimeFrom.Checked)
			{
				// The date is stored as text in the current culture and parsed back in the loop
				// below.
				filter.Add(EnumFilter.ByDateFrom, dateTimeFrom.Value.Date.ToString());
			}

			filter.Remove(EnumFilter.ByDateTo);
			if (dateTimeTo.Checked)
			{
				filter.Add(EnumFilter.ByDateTo, dateTimeTo.Value.Date.ToString());
			}

			// Only the two date keys are turned into SQL here; any other key in the dictionary
			// adds no condition.
			foreach (var par in filter)
			{
				DateTime date;
				switch (par.Key)
				{
					case EnumFilter.ByDateFrom:
						if (DateTime.TryParse(par.Value, out date))
						{
							sql += " and Date>=@date";
							// The values are passed as parameters, not concatenated into the SQL
							// text.
							pars.Add(new SqlParameter("@date", date.Date));
						}
						break;

					case EnumFilter.ByDateTo:
						if (DateTime.TryParse(par.Value, out date))
						{
							sql += " and Date<=@dateTo";
							pars.Add(new SqlParameter("@dateTo", date.Date));
						}
						break;
				}
			}

			// Newest documents first, by id.
			sql += " order by id desc";

			// The flag is held around GetTable so that SelectionChanged, which fires while rows
			// are replaced, does not query linked acts for each intermediate row.
			notUpdateTiket = true;
			DbFunc.GetTable(tableInvent, sql, pars.ToArray());
			notUpdateTiket = false;

			// возвращаем признак сортировки после обновления
			if (sortColumn != null && sortOrder != System.Windows.Forms.SortOrder.None)
			{
				// Maps the grid's SortOrder onto the ListSortDirection that DataGridView.Sort
				// expects.
				tableInvent.Sort(sortColumn, sortOrder == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
			}

			// Called by hand once after the reload, because the selection events fired during
			// GetTable were ignored.
			tableActs_SelectionChanged(null, null);
		}

		/// <summary>
		/// Возвращает описание панели.
		/// </summary>
		/// <returns>Описание панели.</returns>
		public override string GetTip()
		{
			return "Инвентаризация Рег1";
		}

		/// <summary>
		/// Вызывается при закрытии панели. В случае неудачи панель закрыта не будет. В этом методе необходимо предусмотреть запись состояния данных в свойства Requisites, если это необходимо.
		/// </summary>
		/// <returns>Да - панель закроется.</returns>
		public override bool Closing()
		{
			// сохраняем размеры сплиттера
			return CheckModify();
		}

		/// <summary>
		/// Инициализация панели. Вызывается при создании новой панели.
		/// </summary>
		public override void Init()
		{
			// The list is filled before the menu is built. The menu only needs the handlers wired
			// and does not depend on any open document.
			FillTable();

			miLoadFromFile.Click += miLoadFromFile_Click;
			// Enabled later by SetStatusControl when a document with editable status is opened.
			miLoadFromFile.Enabled = false;

			miReloadRests.Click += miReloadRests_Click;
			miReloadRests.Enabled = false;

			miMarkLoadPdfFromUs.Click += miMarkLoadPdfFromUs_Click;
			miMarkLoadPdfFromUs.Enabled = false;

			miArticleFromSM.Click += miArticleFromSM_Click;
			miArticleFromSM.Enabled = false;

			// This item and the stock-loading item are never disabled. Their handlers check
			// btnAddMark.Enabled or btnSave.Enabled themselves instead.
			var miLoadFromProcess = new ToolStripMenuItem("строк процесса подсчёта марок");
			miLoadFromProcess.Click += miImportFromProcess_Click;

			var miGoodFromSM = new ToolStripMenuItem("Загрузить остатки из учётной системы");
			miGoodFromSM.Click += miLoadGoodFromSM_Click;

			var miImport = new ToolStripMenuItem("Импорт");
			miImport.DropDownItems.AddRange(new ToolStripItem[] { miLoadFromFile, miMarkLoadPdfFromUs, miLoadFromProcess, miArticleFromSM });

			var miCopy = new ToolStripMenuItem("Создать копию документа");
			miCopy.Click += miCopy_Click;

			// These items appear in the host's menu in this order; the file, process,
			// external-system and article imports sit under the Import submenu.
			menuItems = new ToolStripItem[] {
				miCopy,
				miImport,
				miReloadRests,
				miGoodFromSM
			};
		}

		/// <summary>
		/// Добавляет товар из СМ+.
		/// </summary>
		private void miArticleFromSM_Click(object sender, EventArgs e)
		{
			// Adds every alc code linked to each selected article as a new line of the open
			// document.
			var dialog = new DCardGroup();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				var indexes = dialog.GetSelectedRows();
				// The cursor and the DLog report are handled once for the whole batch of selected
				// articles.
				Cursor = Cursors.WaitCursor;
				var info = string.Empty;
				foreach (var index in indexes)
				{
					// Next free line number, or 1 for an empty document because of the coalesce.
					var item = DbFunc.GetObject("select coalesce(MAX(item), 0) + 1 from InventSpec where BaseId=" + currentAct.Id, null);
					// Inserts one line per ApLinks row of the article whose alc code is not yet in
					// the document. Numbers run item-1+ROW_NUMBER, so with a current maximum of 7
					// and two new alc codes the lines get 8 and 9. Quantity comes from the chosen
					// rests, or 0 when the rests have no such code, and RealQuantity starts at 0.
					// A result of -2 is this code's error signal.
					if (DbFunc.ExecuteNonQuery("insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article, BRegId) select " + currentAct.Id + ", " + item + "-1+(ROW_NUMBER() OVER(ORDER BY l.alccode)) AS Row, l.alccode, coalesce(r.Quantity, 0), 0, l.Article, InformBRegId from ApLinks l left join ReplyRestsSpec r ON r.AlcCode=l.AlcCode and r.BaseId=" + tbRestEgaisDate.Tag + " where l.Article=@article and l.AlcCode not in (select AlcCode from InventSpec where BaseId=" + currentAct.Id + ")", new[] { new SqlParameter("@article", dialog.GetValue(index, DCardGroup.EnumColumns.Артикул) + string.Empty) }) == -2)
					{
						Messages.Error(this, Resources.ErrorRunScript);
						return;
					}

					// Articles with no ApLinks row add nothing and are listed in the report shown
					// afterwards.
					if (DbFunc.GetObject("select 1 from ApLinks where Article=@article", new[] { new SqlParameter("@article", dialog.GetValue(index, DCardGroup.EnumColumns.Артикул) + string.Empty) }) == null)
					{
						info += dialog.GetValue(index, DCardGroup.EnumColumns.Артикул) + " " + dialog.GetValue(index, DCardGroup.EnumColumns.Наименование) + "\n";
					}
				}

				// One reload after all inserts instead of one per article.
				FillTableSpec();
				Cursor = Cursors.Default;
				if (!string.IsNullOrEmpty(info))
				{
					new DLog("Нет привязки для артикулов:\n" + info).Show();
				}
			}
		}

		/// <summary>
		/// Загружаем остатки из учётной системы.
		/// </summary>
		private void miLoadGoodFromSM_Click(object sender, EventArgs e)
		{
			// Works only while the open document is editable (save button enabled) and the
			// document page is shown.
			if (btnSave.Enabled)
			{
				if (tabControlMain.SelectedIndex == 0)
				{
					return;
				}

				// Only for documents created with TypeAp 2, which btnNew_Click sets when the owner
				// dialog answers No.
				if (currentAct.TypeAp == 2)
				{
					var dialog = new InputDialog("№ документа");
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						// InputDialog returns the typed document number through GetPassword;
						// surrounding spaces are trimmed.
						LoadGoodFromSm(dialog.GetPassword().Trim());
						FillTableSpec();
					}
				}
			}
		}

		/// <summary>
		/// Загружаем остатки из учётной системы.
		/// </summary>
		private void LoadGoodFromSm(string id)
		{
			// Reads article/quantity pairs from the external database and adds each quantity to
			// RealQuantity of the lines linked to that article. Lines are taken in descending
			// BRegId order, and each gets at most its shortfall (Quantity-RealQuantity). Whatever
			// is left goes to the first line. Example: 10 units over lines (plan 6, real 2), (5,
			// 5), (3, 0) gives +4, +0, +3, and the remaining 3 go to the first line, which ends at
			// 9.
			try
			{
				using (var sqlCommand = ExternalDb.GetDb().CreateCommand())
				{
					// The parameter set is built by ExternalDb for the current UTM settings, with
					// the document number under the name docid.
					sqlCommand.Parameters.AddRange(
						ExternalDb.GetParameters(new Dictionary<string, object> {
							{ "docid", id }
						}, Requisites.Utm));

					sqlCommand.CommandText = DbFunc.GetExtSQL(EnumExtQueryType.LoadGoodFromSm);
					// When enabled in settings, the external query text and the document number
					// are written to the log.
					if (Requisites.ExtQueryToLog)
					{
						Log.Add(sqlCommand.CommandText + "/docid=" + id);
					}

					using (var reader = sqlCommand.ExecuteReader())
					{
						var info = string.Empty;
						while (reader.Read())
						{
							var article = reader.GetValue(0) + string.Empty;
							// The quantity is parsed as text in the current culture; an unparsable
							// value throws and ends the whole import through the catch below.
							var quantity = decimal.Parse(reader.GetValue(1) + string.Empty);
							// Matches document lines to the article through ApLinks by alc code,
							// highest BRegId first.
							var markList = DbFunc.GetObjects("select s.Item, s.Quantity, s.RealQuantity from ApLinks al, InventSpec s where al.Article=@article and al.AlcCode=s.AlcCode and s.BaseId=" + currentAct.Id + " order by s.BRegId desc", new[] { new SqlParameter("@article", article) });
							if (markList != null)
							{
								if (markList.Length == 0)
								{
									// An article with no matching line is only reported and adds
									// nothing.
									info += "Артикул " + article + " кол-во " + quantity + " не найден в инвентаризации\r\n";
								}
								else
								{
									foreach (var markArr in markList)
									{
										// Stops as soon as the article's quantity is fully spread.
										if (quantity == 0)
										{
											break;
										}

										var item = markArr[0];
										var docQuantity = decimal.Parse(markArr[1] + string.Empty);
										var realQuantity = decimal.Parse(markArr[2] + string.Empty);
										if (docQuantity > realQuantity)
										{
											var pars = new[] {
												new SqlParameter("@plus", quantity > docQuantity - realQuantity ? docQuantity - realQuantity : quantity),
												new SqlParameter("@article", article),
											};

											// Besides adding quantity, the article is appended to
											// the line's Article text after a slash. The amount
											// counts as placed only when exactly one row was
											// updated.
											if (DbFunc.ExecuteNonQuery("update InventSpec set Article=Article+'/'+@article, RealQuantity=RealQuantity+@plus where BaseId=" + currentAct.Id + " and Item=" + item, pars) == 1)
											{
												quantity -= quantity > docQuantity - realQuantity ? docQuantity - realQuantity : quantity;
											}
										}
									}

									// The remainder goes to markList[0], the line with the highest
									// BRegId, even if that takes it above its plan.
									if (quantity > 0)
									{
										var pars = new[] {
											new SqlParameter("@plus", quantity),
										};

										DbFunc.ExecuteNonQuery("update InventSpec set RealQuantity=RealQuantity+@plus where BaseId=" + currentAct.Id + " and Item=" + markList[0][0], pars);
									}
								}
							}
						}

						if (!string.IsNullOrEmpty(info))
						{
							new DLog(info).Show();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception ends the import. Lines updated before it keep their new values,
				// and the message is both logged and shown.
				Log.Add(ex.Message, ex.StackTrace);
				Messages.Error(this, ex.Message);
			}
		}

		/// <summary>
		/// Копирует документ.
		/// </summary>
		private void miCopy_Click(object sender, EventArgs e)
		{
			if (tableInvent.CurrentRow == null)
			{
				return;
			}

			// Copying needs the user's confirmation and, below, the OperationAccepted status.
			if (Messages.Question(this, Resources.QuestionCopyDoc) == DialogResult.No)
			{
				return;
			}

			EnumStatusDocument status;
			if (!Enum.TryParse(tableInvent.CurrentRow.Cells[colStatus.Index].Value.ToString(), out status))
			{
				Messages.Error(this, "Ошибка каста статуса документа");
				return;
			}

			if (status != EnumStatusDocument.OperationAccepted)
			{
				Messages.Warning(this, "Недопустимый статус документа");
				return;
			}

			int.TryParse(tableInvent.CurrentRow.Cells[colActId.Index].Value.ToString(), out currentAct.Id);

			// CopyInvent returns the new document's id. It replaces currentAct so that
			// SelectRowInTable highlights the copy after the reload.
			var copyAct = DbFunc.CopyInvent(currentAct.Id);
			if (copyAct == null)
			{
				Messages.Error(this, Resources.ErrorSaveDoc);
				return;
			}
			currentAct = copyAct;

			FillTable();
			// обновляем
			SelectRowInTable();
			// Stays on the list page; the copy is not opened.
			tabControlMain.SelectedIndex = 0;
		}

		/// <summary>
		/// Добавление марок из процесса подсчёта марок.
		/// </summary>
		private void miImportFromProcess_Click(object sender, EventArgs e)
		{
			// The menu item itself stays enabled, so editability is taken from the add-mark
			// button, which SetStatusControl sets.
			if (btnAddMark.Enabled)
			{
				if (tabControlMain.SelectedIndex == 0)
				{
					return;
				}

				// Status is re-read from the database before any mark is written.
				if (!CheckStatusDoc())
				{
					return;
				}

				var dialog = new DProcessMark();
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					Cursor = Cursors.WaitCursor;
					var message = string.Empty;
					var indexes = dialog.GetSelectedRows();
					foreach (var index in indexes)
					{
						// Loads all mark codes of each selected counting process.
						var arr = DbFunc.GetObjects("select MarkCode from ProcessMarkSpec where BaseId=" + dialog.GetValue(index), null);
						foreach (var mass in arr)
						{
							if (mass == null || mass.Length == 0)
							{
								continue;
							}

							var code = (mass[0] + string.Empty).Trim();
							// Codes failing the format check are reported and skipped without
							// calling AddMark.
							if (!UtilsMore.CheckMarkCode(code))
							{
								message += code + " - неверный код\n";
							}
							else
							{
								// The cursor is the wait cursor here, so AddMark skips its
								// per-mark grid updates and the spec grid is reloaded once
								// afterwards. A non-empty result is an error text.
								var result = AddMark(code, string.Empty);
								if (!string.IsNullOrEmpty(result))
								{
									message += code + " - " + result + "\n";
								}

								// Set for every well-formed code, whether or not AddMark accepted
								// it.
								isModify = true;
							}
						}
					}

					FillTableSpec();
					Cursor = Cursors.Default;
					if (!string.IsNullOrEmpty(message))
					{
						new DLog(message).Show();
					}
				}
			}
		}

		/// <summary>
		/// Добавление марок из учётной системы.
		/// </summary>
		private void miMarkLoadPdfFromUs_Click(object sender, EventArgs e)
		{
			if (btnAddMark.Enabled)
			{
				if (tabControlMain.SelectedIndex == 0)
				{
					return;
				}

				if (!CheckStatusDoc())
				{
					return;
				}

				var dialog = new DExtTable();
				// The list query comes from the configured external SQL. The FSRAR id is passed
				// only when the text contains a '?' or ':' character.
				var sql = DbFunc.GetExtSQL(EnumExtQueryType.GetListProccessCountingAlc);
				var pars = new Dictionary<string, object>();
				if (sql.Count(x => x == '?' || x == ':') > 0)
				{
					pars.Add("fsrarid", Requisites.FsrarId);
				}

				dialog.UpdateTable(sql, pars);
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// Column 0 of the selected dialog row identifies the counting process whose
					// marks are fetched.
					var parameters = new Dictionary<string, object>
					{
						{"id", dialog.GetValue(0)},
					};

					var markList = ExternalDb.GetListArrays(DbFunc.GetExtSQL(EnumExtQueryType.GetMarksFromProccessCountingAlc), ExternalDb.GetParameters(parameters, Requisites.Utm));

					// A null list means the external query failed and is reported below; an empty
					// list just reloads the lines.
					if (markList != null)
					{
						Cursor = Cursors.WaitCursor;
						var message = string.Empty;
						foreach (var mass in markList)
						{
							if (mass == null || mass.Length == 0)
							{
								continue;
							}

							var code = (mass[0] + string.Empty).Trim();
							if (!UtilsMore.CheckMarkCode(code))
							{
								message += code + " - неверный код\n";
							}
							else
							{
								// As in the process import, AddMark runs under the wait cursor and
								// the grid is refreshed once after the loop.
								var result = AddMark(code, string.Empty);
								if (!string.IsNullOrEmpty(result))
								{
									message += code + " - " + result + "\n";
								}

								isModify = true;
							}
						}

						FillTableSpec();
						Cursor = Cursors.Default;
						if (!string.IsNullOrEmpty(message))
						{
							new DLog(message).Show();
						}
					}
					else
					{
						Messages.Error(this, "Ошибка получения списка марок");
					}
				}
			}
		}

		/// <summary>
		/// Обновляет плановые остатки.
		/// </summary>
		private void miReloadRests_Click(object sender, EventArgs e)
		{
			// Plan quantities can be replaced only while the database still shows the document as
			// editable.
			if (!CheckStatusDoc())
			{
				return;
			}

			if (Messages.Question(this, "Обновить плановый остаток?") == DialogResult.No)
			{
				return;
			}

			var restDialog = new DRestsChoise(false);
			if (restDialog.ShowDialog() == DialogResult.OK)
			{
				var restId = restDialog.GetId();
				// GetId returns 0 when the dialog closed with no rests selected.
				if (restId == 0)
				{
					Messages.Error(this, "Не выбраны данные об остатках");
					return;
				}

				// The third argument is true for a full inventory (Type 0) and false for a partial
				// one.
				var result = DbFunc.UpdateInventoryRests(currentAct.Id, restId, currentAct.Type == 0);
				if (!result.Result)
				{
					Messages.Error(this, "Ошибка заполнения документа остатками\n" + result.Mess);
					return;
				}

				tbRestEgaisDate.Text = restDialog.GetDate();
				// The Tag keeps the rests id that AddMark and the RFU2 choice put into their SQL,
				// so it must match the rests just applied.
				tbRestEgaisDate.Tag = restDialog.GetId();
				FillTableSpec();
			}
		}

		/// <summary>
		/// Ищет и добавляет марку по коду.
		/// </summary>
		/// <param name="code">Искомый код марки.</param>
		/// <param name="bar">Штриход.</param>
		/// <param name="boxNumber">Номер коробки</param>
		/// <returns>Null - код добавлен, иначе описание ошибки.</returns>
		private string AddMark(string code, string bar, string boxNumber = null)
		{
			// Adds one mark to the open document and returns null on success or a text describing
			// why not. Callers tell batch mode from interactive mode by whether the cursor is the
			// wait cursor.
			string returnString = null;
			// A code that fails the mark format check is treated as a box number. Every mark in
			// that box on accepted incoming waybills (Status 5, DocType 0) is added by a recursive
			// call that records the box number. Per-mark errors are joined one per line. For
			// example, a box of three marks where one is already in the document returns only that
			// mark's line.
			if (!UtilsMore.CheckMarkCode(code.ToUpper()))
			{
				var sql = "select MarkCode from WayBillMark wm, WayBill w where w.Status=5 and w.DocType=0 and wm.BaseId=w.id and wm.BoxNumber=@code";
				var arr = DbFunc.GetObjects(sql, new[] { new SqlParameter("@code", code) });
				if (arr != null && arr.Length > 0)
				{
					foreach (var mass in arr)
					{
						var result = AddMark(mass[0].ToString(), string.Empty, code);
						if (!string.IsNullOrEmpty(result))
						{
							// собираем информацию по добавленным кодам
							returnString += mass[0] + " " + result + "\r\n";
						}
					}
				}
				else
				{
					// No waybill mark carries that box number, so nothing is added.
					returnString = "Номер коробки не найден";
				}

				return returnString;
			}

			// A mark may appear in a document only once; MarkContains returns its line number or
			// an empty string.
			var posId = MarkContains(code);
			if (!string.IsNullOrEmpty(posId))
			{
				// In interactive mode the existing line and mark are selected so the user can see
				// where the duplicate is.
				if (Cursor != Cursors.WaitCursor)
				{
					var rowIndex = UtilsDataGrid.IndexOf(tableInventSpec, colSpecItem.Index, posId);
					if (rowIndex != -1)
					{
						tableInventSpec.CurrentCell = tableInventSpec.Rows[rowIndex].Cells[colSpecItem.Index];
						// нужно обновить фактическое количество
						tableActSpec_SelectionChanged(null, null);

						// если марка была только что добавлена
						rowIndex = UtilsDataGrid.IndexOf(tableInventMarks, colMarkCode.Index, code);
						if (rowIndex != -1)
						{
							tableInventMarks.CurrentCell = tableInventMarks.Rows[rowIndex].Cells[colMarkCode.Index];
						}
					}
				}

				return "Эта марка уже есть в документе";
			}

			string alcCode = string.Empty, informBRegId = string.Empty;
			// The first source is the register-3 rests of the current UTM, which give the alc code
			// and BRegId of the mark.
			var sql2 = "select AlcCode, BRegId from RestsReg3 where MarkCode=@code and utmid=" + Requisites.UtmId;
			var objectList = DbFunc.GetObjects(sql2, new[] { new SqlParameter("@code", code) });
			if (objectList == null || objectList.Length == 0)
			{
				// If the mark is not on the rests, it is looked up in charge-on and shop-balance
				// acts with Status 4 and Type 1. The newest match is formatted as its number plus
				// "от" and the date in dd.mm.yyyy style (CONVERT style 104). GetObject returns the
				// first column of the first row.
				sql2 = "select a.Number+' от '+CONVERT(nvarchar, a.ActDate, 104), a.id from ActChargeOn a, MarkCode m where a.id=m.baseid and m.MarkCode=@code and a.[Status]=4 and a.[Type]=1 and a.utmid=" + Requisites.UtmId + " union select a.Number+' от '+CONVERT(nvarchar, a.ActDate, 104), a.id from ActBalansShop a, ActBalansShopMark m where a.id=m.baseid and m.MarkCode=@code and a.[Status]=4 and a.[Type]=1 and a.utmid=" + Requisites.UtmId + " order by a.id desc";
				var act = DbFunc.GetObject(sql2, new[] { new SqlParameter("@code", code) });
				if (act != null)
				{
					return "Данная марка не числится на остатках регистра 1\nБыла ранее списана в акте №" + act;
				}

				// определяем не ввозная ли марка
				if (code.Length == 68)
				{
					sql2 = "select s.AlcCode, ic.InformBRegId from WayBill w, WayBillMark m, DocSpec s, TTNInformBReg i, TTNInformBRegContent ic, ReplyRestsSpec r where m.BaseId=s.DocId and m.PosId=s.[Identity] and m.IsScanned=1 and i.baseid=m.BaseId and i.Id=ic.BaseId and ic.[Identity]=m.PosId and w.utmid=" + Requisites.UtmId + " and w.DocType=0 and w.[Status]=5 and w.Id=s.DocId and m.MarkCode=@code and r.AlcCode=s.AlcCode and r.InformBRegId=ic.InformBRegId and r.baseid=" + tbRestEgaisDate.Tag + " order by InformBRegId desc";
					objectList = DbFunc.GetObjects(sql2, new[] { new SqlParameter("@code", code) });
					if (objectList == null || objectList.Length == 0)
					{
						return "Данная марка не числится на остатках регистра 1";
					}
				}
				else
				{
					return "Данная марка не числится на остатках регистра 1";
				}
			}
			if (string.IsNullOrEmpty(objectList[0] + string.Empty))
			{
				if (code.Length == 68)
				{
					alcCode = Base36.DecodeAlcCode(code);
				}
				else
				{
					return "Не найден алкокод для данной марки";
				}
			}
			else
			{
				// The alc code comes from the first column of the first row, and BRegId from the
				// second column when the row has one.
				alcCode = objectList[0][0] + string.Empty;
				if (objectList[0].Length > 1)
				{
					informBRegId = objectList[0][1] + string.Empty;
				}
			}

			//ищем алкод в апинфо - если его нет, запрашиваем данные по алкокоду
			var productInfo = DbFunc.GetAp(alcCode);
			if (productInfo == null)
			{
				// queryAlcCodes lets each alc code be queried at most once per panel instance,
				// even if the query failed.
				if (!queryAlcCodes.Contains(alcCode))
				{
					var parames = new Parameter[1];
					parames[0] = new Parameter
					{
						Name = "КОД",
						Value = alcCode
					};

					// A failed query does not stop the mark from being added; its text becomes the
					// return value, so the caller still reports it.
					var result = QueryToUtm.QueryAP(parames, Requisites.FsrarId);
					if (!result.Result)
					{
						returnString = code + " " + Resources.ErrorSendedQuery + result.Mess;
					}

					queryAlcCodes.Add(alcCode);
				}

				productInfo = new ProductInfo {
					AlcCode = alcCode,
				};
			}

			// A line is identified by the pair (alc code, BRegId), so one alc code with two
			// BRegIds gives two lines.
			sql2 = "select item from InventSpec where baseid=" + currentAct.Id + " and alccode=@alcCode and BRegId=@bRegId";
			var item = DbFunc.GetObject(sql2, new[] {
				new SqlParameter("@alcCode", alcCode),
				new SqlParameter("@bRegId", informBRegId),
			});
			var isNew = false;
			if (item == null)
			{
				isNew = true;
				// New line number is the current maximum plus one, or 1 for an empty document.
				sql2 = "select coalesce(MAX(item), 0) + 1 from InventSpec where BaseId=" + currentAct.Id;
				item = DbFunc.GetObject(sql2);
				// Rows flagged IsMain are preferred when one alc code has several articles.
				sql2 = "select Article from ApLinks where AlcCode=@alcCode order by IsMain desc";
				var article = DbFunc.GetObject(sql2, new[] { new SqlParameter("@alcCode", alcCode) });
				string quantity = "0";
				// The plan quantity is taken from the chosen rests only when both the rests id and
				// the BRegId are known; otherwise the line starts with plan 0.
				if (!string.IsNullOrEmpty(tbRestEgaisDate.Tag + string.Empty) && !string.IsNullOrEmpty(informBRegId))
				{
					sql2 = "select Quantity from ReplyRestsSpec where BaseId=" + tbRestEgaisDate.Tag + " and AlcCode=@alcCode and InformBRegId=@bRegId";
					var quan = DbFunc.GetObject(sql2, new[] {
						new SqlParameter("@alcCode", alcCode),
						new SqlParameter("@bRegId", informBRegId),
					});
					if (!string.IsNullOrEmpty(quan + string.Empty))
					{
						// The quantity is concatenated into the SQL text, so a decimal comma
						// becomes a dot; for example 12,5 becomes 12.5.
						quantity = quan.ToString().Replace(',', '.');
					}
				}

				// The initial RealQuantity of 1 is overwritten by the recount below.
				sql2 = "insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article, BRegId) values(" + currentAct.Id + ", " + item + ", @alcCode, " + quantity + ", 1, @article, @bRegId)";
				var specPars = new[] {
					new SqlParameter("@alcCode", alcCode),
					new SqlParameter("@article", article + string.Empty),
					new SqlParameter("@bRegId", informBRegId),
				};
				if (DbFunc.ExecuteNonQuery(sql2, specPars) == -2)
				{
					return "Ошибка выполнения запроса добавление алкокода в базу данных";
				}
			}

			// PosId links the mark to its line's Item number; bar and box number are stored as
			// empty strings when missing.
			sql2 = "insert into InventMark(BaseId, PosId, MarkCode, AlcCode, BarCode, BoxNumber) values(" + currentAct.Id + "," + item + ", @code, @alcCode, @bar, @boxNumber)";
			var markPars = new[] {
				new SqlParameter("@code", code),
				new SqlParameter("@alcCode", alcCode),
				new SqlParameter("@bar", bar ?? string.Empty),
				new SqlParameter("@boxNumber", boxNumber ?? string.Empty),
			};
			if (DbFunc.ExecuteNonQuery(sql2, markPars) == -2)
			{
				return "Ошибка выполнения запроса добавление марки в базу данных";
			}

			// RealQuantity is recounted from InventMark rather than incremented, so it matches the
			// stored marks; a line with 4 marks gets 4.
			sql2 = "update InventSpec set RealQuantity=(select COUNT(1) from InventMark where BaseId=" + currentAct.Id + " and PosId=" + item + ") where BaseId=" + currentAct.Id + " and Item=" + item;
			if (DbFunc.ExecuteNonQuery(sql2) == -2)
			{
				return "Ошибка обновления фактического количества";
			}

			// Only interactive calls touch the grid, and then just the one affected row instead of
			// reloading the whole table.
			if (Cursor != Cursors.WaitCursor)
			{
				// Same column list as FillTableSpec, restricted to the one line.
				sql2 = "select s.item, s.AlcCode, a.FullName, s.Quantity, s.RealQuantity, s.RealQuantity-s.Quantity, s.BRegId, '', a.ProductVCode, a.Capacity, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.FullName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), c.Inn+'/'+c.KPP, s.Article, '' from InventSpec s left join Ap a on s.AlcCode=a.AlcCode left join Clients c on coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=c.ClientRegId where s.BaseId=" + currentAct.Id + " and s.item=" + item;
				if (isNew)
				{
					// A new line is appended as a grid row; an existing one is refreshed in place.
					var rowIndex = DbFunc.AddTableRow(tableInventSpec, sql2);
					if (rowIndex != -1)
					{
						tableInventSpec.CurrentCell = tableInventSpec.Rows[rowIndex].Cells[colSpecItem.Index];
					}
				}
				else
				{
					var rowIndex = UtilsDataGrid.IndexOf(tableInventSpec, colSpecItem.Index, item.ToString());
					if (rowIndex != -1)
					{
						tableInventSpec.CurrentCell = tableInventSpec.Rows[rowIndex].Cells[colSpecItem.Index];
						DbFunc.UpdateTableRow(tableInventSpec.Rows[rowIndex], sql2);
					}
				}

				// нужно обновить фактичекое количество
				tableActSpec_SelectionChanged(null, null);
			}

			// Null means success. Otherwise it holds the joined box errors or the UTM query error
			// from above.
			return returnString;
		}

		/// <summary>
		/// Добавление марок из файла.
		/// </summary>
		private void miLoadFromFile_Click(object sender, EventArgs e)
		{
			// Each selected text file holds one mark per line, optionally followed by a space and
			// a barcode.
			var openFile = new OpenFileDialog {
				Multiselect = true,
			};

			if (openFile.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			Cursor = Cursors.WaitCursor;

			// Sets the process's current directory from the saved setting, or the application
			// folder when the setting is empty.
			if (string.IsNullOrEmpty(Settings.Default.CurrentDir))
			{
				Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
			}
			else
			{
				Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
			}

			foreach (var fileName in openFile.FileNames)
			{
				// The whole file is read at once.
				var codes = File.ReadAllLines(fileName);
				var isWarning = false;
				using (var warningText = new StringWriter())
				{
					// The database status is checked again for each file; a failed check ends the
					// import.
					if (!CheckStatusDoc())
					{
						return;
					}

					foreach (var line in codes)
					{
						var code = line.Trim();
						var barcode = string.Empty;
						// Only the first two space-separated parts are used, and the barcode is
						// cut to 20 characters. For example, a 24-digit barcode keeps its first 20
						// digits.
						if (code.IndexOf(' ') != -1)
						{
							var massCodes = code.Split(' ');
							if (massCodes.Length < 2)
							{
								continue;
							}

							code = massCodes[0].Trim(); // код марки
							barcode = massCodes[1].Trim(); // штриход
							if (barcode.Length > 20)
							{
								barcode = barcode.Substring(0, 20);
							}
						}

						if (!UtilsMore.CheckMarkCode(code))
						{
							isWarning = true;
							warningText.WriteLine(code + " - неверный код");
						}
						else
						{
							// Runs under the wait cursor, so the grids are refreshed once after
							// all files.
							var result = AddMark(code, barcode);
							if (!string.IsNullOrEmpty(result))
							{
								isWarning = true;
								warningText.WriteLine(code + " - " + result);
							}
						}
					}

					warningText.Flush();
					if (isWarning)
					{
						// The warning report is written beside the first selected file, named
						// after the processed file, overwriting any earlier report, and then
						// opened. For example, C:\scan\a.txt produces
						// C:\scan\WarningMarkCode_a.txt.txt.
						var directory = Path.GetDirectoryName(openFile.FileName);
						if (directory != null && !directory.EndsWith("\\"))
						{
							directory += @"\";
						}

						var fileError = directory + "WarningMarkCode_" + Path.GetFileName(fileName) + ".txt";
						using (var file = new StreamWriter(fileError, false))
						{
							file.Write(warningText.ToString());
						}

						UtilsMore.OpenFile(fileError);
					}
				}
			}

			FillTableSpec();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Обновляет панель. Вызывается при переходе между панелями или при иных событиях, свидетельствующих о том, что необходимо перечитать данные в панели, -  фокусе мыши, обновлении содержимого панели, и т.д.
		/// </summary>
		/// <param name="noCloseDoc">Не закрывать открытый документ.</param>
		public override void UpdatePanel(bool noCloseDoc = false)
		{
			// With noCloseDoc the list is refreshed only if it is the visible page. Otherwise the
			// panel is forced back to the list without asking about unsaved edits.
			if (noCloseDoc)
			{
				if (tabControlMain.SelectedIndex == 0)
				{
					FillTable();
				}
			}
			else
			{
				tabControlMain.SelectTab(0);
				FillTable();
			}
		}

		/// <summary>
		/// Фильтрует данные.
		/// </summary>
		/// <param name="filter">Заданные фильтры.</param>
		public override void Find(Dictionary<EnumFilter, string> filter)
		{
		}

		/// <summary>
		/// Возвращает массив с элементами меню.
		/// </summary>
		/// <returns>Массив с элементами меню.</returns>
		public override ToolStripItem[] GetMenu()
		{
			// Returns null if called before Init.
			return menuItems;
		}

		/// <summary>
		/// Получает элемент управления для проверки ШК.
		/// </summary>
		/// <returns>Элемент управления для ввода ШК вручную.</returns>
		public override Control GetBarcodeControl()
		{
			return null;
		}

		#endregion

		#region ДОКУМЕНТЫ

		/// <summary>
		/// Обновляет список документов.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			// The selected document's id is kept so the same row can be selected again after the
			// reload.
			if (tableInvent.CurrentRow != null)
			{
				int.TryParse(tableInvent.CurrentRow.Cells[colId.Index].Value.ToString(), out currentAct.Id);
			}

			FillTable();
			// обновляем
			SelectRowInTable();
		}

		/// <summary>
		/// Проверяет данные на изменения.
		/// </summary>
		private bool CheckModify()
		{
			// сохраняем размеры сплиттера
			Settings.Default.SplitterAct = splitContainer1.SplitterDistance;
			// The marks-panel splitter position is saved on every close attempt, before any
			// question is asked.
			Settings.Default.Save();

			if (isModify)
			{
				// Cancel keeps the document open. Yes closes only if saving succeeds. No drops the
				// header edits; marks and lines are already in the database.
				var result = Messages.QuestionYNC(this, Resources.QuestionSaveDoc);
				if (result == DialogResult.Cancel)
				{
					return false;
				}

				if (result == DialogResult.Yes)
				{
					return Save();
				}
			}

			return true;
		}

		/// <summary>
		/// Выбирает в таблице сохранённый документ.
		/// </summary>
		private void SelectRowInTable()
		{
			// Id 0 means no document is remembered.
			if (currentAct.Id == 0)
			{
				return;
			}

			var index = UtilsDataGrid.IndexOf(tableInvent, colId.Index, currentAct.Id.ToString());
			if (index != -1)
			{
				// The flag keeps the CurrentCell change from running the selection handler; it is
				// then called once by hand.
				notUpdateTiket = true;
				tableInvent.CurrentCell = tableInvent.Rows[index].Cells[colDate.Index];
				notUpdateTiket = false;
				tableActs_SelectionChanged(null, null);
			}
		}

		/// <summary>
		/// Закрытие документа.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			if (CheckModify())
			{
				// The list is reloaded and the document reselected before switching back to page
				// 0.
				FillTable();
				SelectRowInTable();
				tabControlMain.SelectTab(0);
				isModify = false;
				// Отключение дополнительных пунктов меню
				miMarkLoadPdfFromUs.Enabled = false;
				miLoadFromFile.Enabled = false;
				miReloadRests.Enabled = false;
				miArticleFromSM.Enabled = false;
			}
		}

		/// <summary>
		/// Сохраняем документ.
		/// </summary>
		/// <returns>Да - нет ошибок.</returns>
		private bool Save()
		{
			// A document that is no longer editable counts as saved, so closing can go on;
			// CheckStatusDoc has already warned.
			if (!CheckStatusDoc())
			{
				return true;
			}

			// Only the date and note are saved here; lines and marks are written straight to the
			// database by the other handlers.
			var inventory = new Inventory {
				Date = dateTimeAct.Value,
				Note = tbNote.Text
			};

			var result = DbFunc.SaveInventory(inventory, currentAct.Id);
			if (!result.Result)
			{
				Messages.Error(this, Resources.ErrorSaveDoc + "\n" + result.Mess);
				return false;
			}

			// Cleared only after a successful save, so a failed save leaves the close question in
			// place.
			isModify = false;
			return true;
		}

		/// <summary>
		/// Нажатие кнопи "Сохранить".
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			Save();
		}

		/// <summary>
		/// Создание нового документа.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			// Creating a document follows this order: new-document dialog, rests choice, owner
			// choice for full inventories, duplicate check, creation, filling from rests, then
			// linking the rests and opening.
			var newAct = new DNewInvent();
			if (newAct.ShowDialog() == DialogResult.OK)
			{
				// Clears the previous document's rests id so nothing uses it before the new one is
				// set.
				tbRestEgaisDate.Tag = null;

				// создаем документ
				var invent = new Inventory {
					Date = newAct.GetDate(),
					Note = newAct.GetNote(),
					DocType = 2 + newAct.GetDocType(),
				};

				var restDialog = new DRestsChoise(false);
				if (restDialog.ShowDialog() == DialogResult.OK)
				{
					var ownerResult = DialogResult.OK;
					// Only full inventories ask for the owner; Yes gives TypeAp 1 and No gives
					// TypeAp 2.
					if (invent.DocType == 2)
					{
						var ownerDialog = new DIsMark(true);
						ownerResult = ownerDialog.ShowDialog();
						if (ownerResult == DialogResult.Cancel)
						{
							return;
						}

						if (ownerResult == DialogResult.No)
						{
							invent.TypeAp = 2;
							currentAct.TypeAp = 2;
						}
						else if (ownerResult == DialogResult.Yes)
						{
							invent.TypeAp = 1;
							currentAct.TypeAp = 1;
						}
					}

					// проверка на "полноту" наличия незаконченного документа на сервере
					if (DbFunc.GetObject("select 1 from Invent where [status]=" + (int)EnumStatusDocument.NoStatus + " and DocType=2 and TypeAp=" + invent.TypeAp + " and utmid=" + Requisites.UtmId) != null)
					{
						Messages.Warning(this, "В базе имеется незавершённая ПОЛНАЯ инвентаризация");
						FillTable();
						return;
					}

					// создаём акт
					var result = DbFunc.SaveInventory(invent);
					if (!result.Result)
					{
						Messages.Error(this, result.Mess);
						return;
					}

					currentAct.Id = ((DocIdNumberType)result.Obj).Id;
					currentAct.Type = newAct.GetDocType();

					var restsId = restDialog.GetId();
					if (restsId == 0)
					{
						Messages.Error(this, "Не выбраны данные об остатках");
						return;
					}

					// заполняем остатками
					if (invent.DocType == 2)
					{
						// A full inventory is filled with every rests line up front; the owner
						// answer is passed along.
						result = DbFunc.FillInventoryRests(currentAct.Id, restsId, ownerResult);
						if (!result.Result)
						{
							// удаляем созданный документ
							DbFunc.DelInventory(currentAct.Id);

							Messages.Error(this, "Ошибка заполнения документа остатками\n" + result.Mess);
							return;
						}
					}

					DbFunc.ExecuteNonQuery("update Invent set RestId=" + restsId + " where id=" + currentAct.Id);
					// The rests id is stored on the document, and the rests record is flagged
					// DenyDelete.
					DbFunc.ExecuteNonQuery("update ReplyRests set DenyDelete=1 where id=" + restsId);

					tbRestEgaisDate.Text = restDialog.GetDate();
					tbRestEgaisDate.Tag = restDialog.GetId();

					tbNote.Text = newAct.GetNote();
					dateTimeAct.Value = newAct.GetDate();
					// The combo box index equals the 0/1 document type.
					cbType.SelectedIndex = newAct.GetDocType();
					FillTableSpec();
					tableInventMarks.Rows.Clear();
					SetStatusControl(true);
					tabControlMain.SelectTab(1);
					// Cleared last because setting the note and date above raises their change
					// handlers, which set isModify.
					isModify = false;
				}
			}
		}

		/// <summary>
		/// Добавление нового товара.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Открывает выбранную накладную.
		/// </summary>
		private void btnOpen_Click(object sender, EventArgs e)
		{
			if (tableInvent.CurrentRow == null)
			{
				return;
			}

			// The header fields are taken from the selected list row, not re-read from the
			// database.
			tbNote.Text = tableInvent.CurrentRow.Cells[colNote.Index].Value.ToString();
			DateTime date;
			if (DateTime.TryParse(tableInvent.CurrentRow.Cells[colDate.Index].Value.ToString(), out date))
			{
				dateTimeAct.Value = date;
			}

			// A fresh object, so the TypeAp or Type of a previously opened document does not carry
			// over.
			currentAct = new DocIdNumberType();
			int.TryParse(tableInvent.CurrentRow.Cells[colId.Index].Value.ToString(), out currentAct.Id);
			// colDocTypeId holds DocType-2, so 0 means full and 1 partial, which is also the combo
			// box index.
			currentAct.Type = int.Parse(tableInvent.CurrentRow.Cells[colDocTypeId.Index].Value.ToString());
			cbType.SelectedIndex = currentAct.Type;
			currentAct.TypeAp = int.Parse(tableInvent.CurrentRow.Cells[colTypeAp.Index].Value.ToString());
			tbRestEgaisDate.Text = tableInvent.CurrentRow.Cells[colRestDate.Index].Value + string.Empty;
			// The Tag may hold a database null when the document has no rests linked.
			tbRestEgaisDate.Tag = tableInvent.CurrentRow.Cells[colRestId.Index].Value;
			FillTableSpec();
			// Reset after the note and date are set, since those assignments mark the document as
			// modified.
			isModify = false;

			// проверяем, может ли открыть документ, код статуса равен 0
			var ret = tableInvent.CurrentRow.Cells[colStatus.Index].Value.ToString().Equals("0");
			SetStatusControl(ret);

			tabControlMain.SelectTab(1);
			// Documents with TypeAp 2 hide the marks panel and give the whole height to the lines
			// grid.
			if (currentAct.TypeAp == 2)
			{
				// скрываем панель остатков
				splitContainer1.Panel2.Visible = false;
				splitContainer1.SplitterDistance = splitContainer1.Height;
			}
			else
			{
				splitContainer1.Panel2.Visible = true;
				// The saved splitter position is used when there is one; otherwise the marks panel
				// gets 150 pixels at the bottom.
				if (Settings.Default.SplitterAct != 0)
				{
					splitContainer1.SplitterDistance = Settings.Default.SplitterAct;
				}
				else
				{
					splitContainer1.SplitterDistance = splitContainer1.Height - 150;
				}
			}
		}

		/// <summary>
		/// Заполняет таблицу товаров.
		/// </summary>
		private void FillTableSpec()
		{
			// The 15 columns match the grid. The empty strings fill the two button columns, the
			// difference is RealQuantity minus plan, and the importer id is preferred over the
			// producer id, with the client name falling back to that id.
			var sql = "select i.Item, i.AlcCode, a.FullName, i.Quantity, i.RealQuantity, i.RealQuantity-i.Quantity, i.BRegId, '', a.ProductVCode, a.Capacity, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.FullName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), c.Inn+'/'+c.KPP, i.Article, '' from InventSpec i left join Ap a on i.AlcCode=a.AlcCode left join Clients c ON coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)=c.ClientRegId where i.BaseId=" + currentAct.Id;
			DbFunc.GetTable(tableInventSpec, sql);
			// Marks are reloaded for whatever line becomes current after the reload.
			FillTableMarkCode();
		}

		/// <summary>
		/// Делаем таблицу редактируемой или нет.
		/// </summary>
		/// <param name="status">Делаем таблицу открытой или нет.</param>
		private void SetStatusControl(bool status)
		{
			// Line deletion is offered only for partial inventories (Type 1).
			btnDel.Visible = currentAct.Type == 1;
			btnDel.Enabled = status;
			btnAddMark.Enabled = status;
			btnDelMark.Enabled = status;
			dateTimeAct.Enabled = status;
			tbNote.ReadOnly = !status;
			btnSave.Enabled = status;
			// При открытом документе, откдючение пунктов меню для инвентаризации рег.1
			miMarkLoadPdfFromUs.Enabled = status;
			miLoadFromFile.Enabled = status;
			miReloadRests.Enabled = status;
			// Adding lines by article is likewise limited to editable partial inventories.
			miArticleFromSM.Enabled = status && currentAct.Type == 1;
		}

		/// <summary>
		/// Удаляем позицию в документе.
		/// </summary>
		private void btnDel_Click(object sender, EventArgs e)
		{
			if (!CheckStatusDoc())
			{
				return;
			}

			// Needs either selected rows or a current row.
			if (tableInventSpec.SelectedRows.Count == 0 && tableInventSpec.CurrentRow == null)
			{
				return;
			}

			if (Messages.Question(this, Resources.QuestionDelPosition) == DialogResult.No)
			{
				return;
			}
			
			// Without a full-row selection only the current line is deleted.
			if (tableInventSpec.SelectedRows.Count == 0)
			{
				// полная инвентаризация - проверяем нулевой плановый остаток
				if (currentAct.Type == 0 && float.Parse(tableInventSpec.CurrentRow.Cells[colSpecQuantity.Index].Value.ToString()) > 0)
				{
					Messages.Warning(this, "Запрещено удалять позиции с плановым остатком больше нуля");
					return;
				}
				
				// The line's marks are deleted before the line itself, so no mark is left pointing
				// at a missing Item.
				if (DbFunc.ExecuteNonQuery("delete from InventMark where baseid=" + currentAct.Id + " and posid=" + tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value) == -2)
				{
					Messages.Error(this, Resources.ErrorRunScript);
					return;
				}
				if (DbFunc.ExecuteNonQuery("delete from InventSpec where baseid=" + currentAct.Id + " and Item=" + tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value) == -2)
				{
					Messages.Error(this, Resources.ErrorRunScript);
					return;
				}

				// Удаляем запись из таблицы
				tableInventSpec.Rows.RemoveAt(tableInventSpec.CurrentRow.Index);
				return;
			}

			// In multi-row deletion, lines with a positive plan in a full inventory are skipped
			// and only counted in the total. For example, 5 selected with 2 protected reports 3 of
			// 5.
			var delCount = 0;
			var allCount = tableInventSpec.SelectedRows.Count;
			foreach (DataGridViewRow row in tableInventSpec.SelectedRows)
			{
				// полная инвентаризация - проверяем нулевой плановый остаток
				if (currentAct.Type == 0 && float.Parse(row.Cells[colSpecQuantity.Index].Value.ToString()) > 0)
				{
					continue;
				}

				if (DbFunc.ExecuteNonQuery("delete from InventMark where baseid=" + currentAct.Id + " and posid=" + row.Cells[colSpecItem.Index].Value) == -2)
				{
					Messages.Error(this, Resources.ErrorRunScript);
					return;
				}

				if (DbFunc.ExecuteNonQuery("delete from InventSpec where baseid=" + currentAct.Id + " and item=" + row.Cells[colSpecItem.Index].Value) == -2)
				{
					Messages.Error(this, Resources.ErrorRunScript);
					return;
				}
				delCount++;
				tableInventSpec.Rows.RemoveAt(row.Index);
			}

			Messages.Information(this, "Удалено " + delCount + " из " + allCount + " строк");
		}

		/// <summary>
		/// Контроль вводимых значений.
		/// </summary>
		private void tableActSpec_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Only the actual-quantity column is checked; it must parse as a number of at least
			// zero.
			if (e.ColumnIndex != colSpecRealQuantity.Index || e.RowIndex < 0)
			{
				return;
			}

			float qnty;
			if (!float.TryParse(e.FormattedValue.ToString(), out qnty) || qnty < 0)
			{
				// Cancelling keeps the cell in edit mode until a valid value is entered.
				e.Cancel = true;
				Messages.Error(this, Resources.NoCorrectEnter);
			}
		}
		#endregion

		#region ТОВАР

		/// <summary>
		/// Проверяет наличие марки в документе.
		/// </summary>
		/// <param name="code">Код марки</param>
		/// <returns>Возвращается item. Если нет, то вернется строка нулевой длины.</returns>
		private string MarkContains(string code)
		{
			// The lookup is limited to the open document.
			var sql = "select posid from InventMark where BaseId=" + currentAct.Id + " and MarkCode=@code";
			// A missing row gives null, and null plus an empty string is an empty string, which
			// callers treat as "not found".
			string posId = DbFunc.GetObject(sql, new[] { new SqlParameter("@code", code + string.Empty) }) + string.Empty;
			return posId;
		}

		/// <summary>
		/// Проверяет статус документа.
		/// </summary>
		/// <returns>False - статус документа недопустимый.</returns>
		private bool CheckStatusDoc()
		{
			// проверяем, может ли открыть документ, код статуса равен 0
			if (DbFunc.GetObject("select 1 from Invent where [status]=" + (int)EnumStatusDocument.NoStatus + " and id=" + currentAct.Id) == null)
			{
				SetStatusControl(false);
				Messages.Warning(this, "Документ запрещён для редактирования");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Добавление марки в результат инвентаризации.
		/// </summary>
		private void btnAddMark_Click(object sender, EventArgs e)
		{
			var dialog = new DNewMark(true, true);
			var isContinue = true;
			// The dialog is reused while the user keeps its "do not close" option checked; each
			// pass adds one scanned code.
			while (isContinue && dialog.ShowDialog() == DialogResult.OK)
			{
				if (!CheckStatusDoc())
				{
					return;
				}

				isContinue = dialog.GetNoCloseChecked();
				var code = dialog.GetMarkCode();
				// Called outside the wait cursor, so AddMark selects and refreshes the affected
				// row itself.
				var returnStr = AddMark(code, dialog.GetBarCode());
				if (!string.IsNullOrEmpty(returnStr))
				{
					// выводим сообщение об ошибке добавления марки
					Messages.Warning(this, returnStr);
				}

				// Clears the entered code so the next scan starts empty.
				dialog.ClearCode();
			}
		}

		/// <summary>
		/// Заполняет таблицу марок по выбранному коду.
		/// </summary>
		private void FillTableMarkCode()
		{
			if (tableInventSpec.CurrentRow != null)
			{
				// Shows only the marks of the current line, through PosId.
				var sql = "select MarkCode, BarCode, BoxNumber from InventMark where PosId=" + tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value + " and BaseId=" + currentAct.Id;
				DbFunc.GetTable(tableInventMarks, sql);
			}
			else
			{
				tableInventMarks.Rows.Clear();
			}
		}

		/// <summary>
		/// При смене строки в таблице товаров выводит информацию о товаре и заполняет таблицу марок.
		/// </summary>
		private void tableActSpec_SelectionChanged(object sender, EventArgs e)
		{
			// Runs first so the marks grid is cleared even when no line is current.
			FillTableMarkCode();

			if (tableInventSpec.CurrentRow == null)
			{
				return;
			}

			// Exactly one row keeps the highlight color: the previous one is reset before the
			// current one is painted.
			foreach (DataGridViewRow row in tableInventSpec.Rows)
			{
				if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
				{
					row.DefaultCellStyle.BackColor = Color.Empty;
				}
			}

			tableInventSpec.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
			FillProductProperty();
		}

		/// <summary>
		/// Заполнить свойства выбранного алкокода в таблице актов.
		/// </summary>
		private void FillProductProperty()
		{
			if (tableInventSpec.CurrentRow == null)
			{
				return;
			}

			// If no product card exists, the description box keeps its previous text.
			var productInfo = DbFunc.GetAp(tableInventSpec.CurrentRow.Cells[colSpecAlcCode.Index].Value.ToString());
			if (productInfo != null)
			{
				// выводим свойства алкокода
				richTbDescription.Text = "Ёмкость: " + productInfo.Capacity + "\nСодержание спирта: " + productInfo.AlcVolume + "\nКод алк. продукции: " + productInfo.ProductVCode;
			}
		}


		/// <summary>
		/// Обновить строку спецификации.
		/// </summary>
		private void UpdateSpecRow(string item)
		{
			// Same recount rule as AddMark, so RealQuantity equals the number of stored marks for
			// the line.
			var sql = "update InventSpec set RealQuantity=(select count(1) from InventMark where BaseId=" + currentAct.Id + " and PosId=" + item + ") where BaseId=" + currentAct.Id + " and item=" + item;
			if (DbFunc.ExecuteNonQuery(sql) == -2)
			{
				Messages.Error(this, Resources.ErrorRunScript);
				return;
			}

			sql = "select s.item, s.AlcCode, a.FullName, s.Quantity, s.RealQuantity, s.RealQuantity-s.Quantity, s.BRegId, '', a.ProductVCode, a.Capacity, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer), coalesce(c.FullName, coalesce(a.ClientRegIdImp, a.ClientRegIdProducer)), " + " c.Inn+'/'+c.KPP, s.Article, '' from InventSpec s, Ap a left join Clients c on a.ClientRegIdProducer=c.ClientRegId left join Clients c1 on a.ClientRegIdImp=c1.ClientRegId where s.AlcCode=a.AlcCode and BaseId=" + currentAct.Id + " and item=" + item;
			// Refreshes tableInventSpec.CurrentRow, so the caller must have made the recounted
			// line current first.
			DbFunc.UpdateTableRow(tableInventSpec.CurrentRow, sql);
		}

		/// <summary>
		/// Удаление марок из таблицы товаров.
		/// </summary>
		private void btnDelMark_Click(object sender, EventArgs e)
		{
			if (!CheckStatusDoc())
			{
				return;
			}

			if (tableInventSpec.CurrentRow == null)
			{
				return;
			}

			// If not every mark row is selected, a scan-to-delete loop runs. If all are selected,
			// including an empty grid where 0 equals 0, all marks of the line are deleted after
			// confirmation.
			if (tableInventMarks.SelectedRows.Count != tableInventMarks.RowCount)
			{
				var dialog = new DNewMark(true, false, " для удаления");
				var isContinue = true;
				while (isContinue && dialog.ShowDialog() == DialogResult.OK)
				{
					if (!CheckStatusDoc())
					{
						return;
					}

					isContinue = dialog.GetNoCloseChecked();
					var code = dialog.GetMarkCode();
					// The scanned mark may belong to any line; its line is found and selected
					// first.
					var posId = MarkContains(code);
					if (!string.IsNullOrEmpty(posId))
					{
						// опускаемся к конкретной строке в товарах, проверяем может случайно пользователь находится в нужной строке
						var rowIndex = UtilsDataGrid.IndexOf(tableInventSpec, colSpecItem.Index, posId);
						if (rowIndex != -1)
						{
							tableInventSpec.CurrentCell = tableInventSpec.Rows[rowIndex].Cells[colSpecItem.Index];
							tableActSpec_SelectionChanged(null, null);
							rowIndex = UtilsDataGrid.IndexOf(tableInventMarks, colMarkCode.Index, code);
							if (rowIndex != -1)
							{
								// устанавливаем текущую ячейку в таблице марок
								tableInventMarks.CurrentCell = tableInventMarks.Rows[rowIndex].Cells[colMarkCode.Index];
								var row = tableInventMarks.Rows[rowIndex];
								// Mark codes are unique per document, so deleting by code and
								// document removes just this mark.
								var query = "delete from InventMark where MarkCode=@code and BaseId=" + currentAct.Id;
								if (DbFunc.ExecuteNonQuery(query, new[] { new SqlParameter("@code", code) }) == -2)
								{
									Messages.Error(this, Resources.ErrorRunScript);
									return;
								}

								tableInventMarks.Rows.RemoveAt(row.Index);
								// Recounts the line; it was made current at the CurrentCell
								// assignment above.
								UpdateSpecRow(posId);
								dialog.ClearCode();
								continue;
							}
						}
					}

					// Reached when the mark or its line is not found.
					Messages.Warning(this, "Марка не найдена в документе");
					dialog.ClearCode();
				}
			}
			else
			{
				if (Messages.Question(this, "Удалить выделенные марки?") == DialogResult.Yes)
				{
					// Deletes every mark of the current line, then recounts it.
					if (DbFunc.ExecuteNonQuery("delete from InventMark where PosId=" + tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value + " and BaseId=" + currentAct.Id) == -2)
					{
						Messages.Error(this, Resources.ErrorRunScript);
						return;
					}

					tableInventMarks.Rows.Clear();

					// обновляем документ
					UpdateSpecRow(tableInventSpec.CurrentRow.Cells[colSpecItem.Index].Value.ToString());
				}
			}
		}
		#endregion

		#region СОБЫТИЯ

		/// <summary>
		/// Событие, возникающее при изменении примечания.
		/// </summary>
		private void tbNote_TextChanged(object sender, EventArgs e)
		{
			// Also raised when code sets the note, which is why the open and new handlers reset
			// isModify afterwards.
			isModify = true;
		}

		/// <summary>
		/// Событие, возникающее при изменении даты.
		/// </summary>
		private void dateTimeAct_ValueChanged(object sender, EventArgs e)
		{
			isModify = true;
		}

		/// <summary>
		/// Событие, возникающее при изменении фактического количества в таблице товаров.
		/// </summary>
		private void tableActSpec_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// проверка на существование строки
			if (e.RowIndex == -1)
			{
				return;
			}

			// Actual-quantity edits reach this point only for beer product codes; CellBeginEdit
			// cancels all others.
			if (e.ColumnIndex == colSpecRealQuantity.Index)
			{
				if (ProductVCodeBeer.Codes.Contains(tableInventSpec.Rows[e.RowIndex].Cells[colSpecProductVCode.Index].Value + string.Empty))
				{
					// используем механизм единомоментного изменения записей в таблице
					var queryCheck = "select RealQuantity from InventSpec where RealQuantity!=@rquan and BaseId=" + currentAct.Id + " and Item=" + tableInventSpec.Rows[e.RowIndex].Cells[colSpecItem.Index].Value;
					var paramsCheck = new[] {
						new SqlParameter("@rquan", realQuantity),
					};

					var newQnty = DbFunc.GetObject(queryCheck, paramsCheck);
					if (newQnty != null)
					{
						// выбранный результат отличается - перезаписываем строку открытую
						tableInventSpec.Rows[e.RowIndex].Cells[colSpecRealQuantity.Index].Value = newQnty;

						Messages.Warning(this, "Ваши данные не сохранены, т.к. фактическое количество было изменено другим пользователем" + "\n" + "Данные в таблице обновлены, проверьте фактическое количество");
					}
					else
					{
						queryCheck = "update InventSpec set RealQuantity=@rquan where baseid=" + currentAct.Id + " and item=" + tableInventSpec.Rows[e.RowIndex].Cells[colSpecItem.Index].Value;
						// Example: the value was 3 when editing began, the database still has 3
						// and the user typed 5, so the line is set to 5.
						var qnty = float.Parse(tableInventSpec.Rows[e.RowIndex].Cells[colSpecRealQuantity.Index].Value.ToString());
						paramsCheck = new[] {
							new SqlParameter("@rquan", qnty),
						};
						if (DbFunc.ExecuteNonQuery(queryCheck, paramsCheck) == -2)
						{
							Messages.Error(this, Resources.ErrorRunScript);
							return;
						}

						// The difference column is recomputed locally as actual minus plan instead
						// of reloading the row.
						tableInventSpec.Rows[e.RowIndex].Cells[colSpecDiff.Index].Value = float.Parse(tableInventSpec.Rows[e.RowIndex].Cells[colSpecRealQuantity.Index].Value.ToString()) -
							float.Parse(tableInventSpec.Rows[e.RowIndex].Cells[colSpecQuantity.Index].Value.ToString());
					}
				}
			}
			else if (e.ColumnIndex == colSpecArticle.Index)
			{
				// Article edits are written at once. Values put in by the article-choice button
				// also come through here, because setting a cell value raises this event.
				var info = "update InventSpec set article=@article where baseid=" + currentAct.Id + " and Item=" + tableInventSpec.Rows[e.RowIndex].Cells[colSpecItem.Index].Value;
				if (DbFunc.ExecuteNonQuery(info, new[] { new SqlParameter("@article", tableInventSpec.Rows[e.RowIndex].Cells[colSpecArticle.Index].Value + string.Empty) }) == -2)
				{
					Messages.Error(this, Resources.ErrorRunScript);
					return;
				}
			}
			else if (e.ColumnIndex == colSpecForm2.Index)
			{
				// BRegId edits, including those set by the RFU2 choice button, are written at
				// once.
				var info = "update InventSpec set BRegId=@bRegId where baseid=" + currentAct.Id + " and Item=" + tableInventSpec.Rows[e.RowIndex].Cells[colSpecItem.Index].Value;
				if (DbFunc.ExecuteNonQuery(info, new[] { new SqlParameter("@bRegId", tableInventSpec.Rows[e.RowIndex].Cells[colSpecForm2.Index].Value + string.Empty) }) == -2)
				{
					Messages.Error(this, Resources.ErrorRunScript);
				}
			}
		}

		/// <summary>
		/// Нажатие на кнопку "Завершить инвентаризацию".
		/// </summary>
		private void btnSend_Click(object sender, EventArgs e)
		{
			if (tableInvent.CurrentRow == null)
			{
				return;
			}

			// проверяем ид остатка, если нет предупреждение 
			if (string.IsNullOrEmpty(tableInvent.CurrentRow.Cells[colRestId.Index].Value + string.Empty))
			{
				Messages.Warning(this, "Невозможно завершить инвентаризация без заполнения планового остатка");
				return;
			}

			if (Messages.Question(this, "Завершить инвентаризацию?\nУбедитесь что весь товар посчитан!!!") == DialogResult.No)
			{
				return;
			}

			// The id comes from the selected list row, not from the open document.
			int.TryParse(tableInvent.CurrentRow.Cells[colId.Index].Value.ToString(), out currentAct.Id);

			// Проверяем заполнение РФУ2 для списания
			var query = "select Item from InventSpec where RealQuantity-Quantity<0 and (BRegId='' or BRegId is null) and BaseId=" + currentAct.Id;
			var wrongPosition = DbFunc.GetObject(query);
			if (wrongPosition != null)
			{
				Messages.Warning(this, "Не заполнена РФУ2 для списания позиции № " + wrongPosition);
				return;
			}

			// The posting itself is done inside DbFunc.AcceptInventortR1; on success the list is
			// reloaded and the row reselected.
			var msg = DbFunc.AcceptInventortR1(currentAct.Id);
			if (!msg.Result)
			{
				Messages.Error(this, "Ошибка проведения документа " + msg.Mess);
				return;
			}

			FillTable();
			// обновляем
			SelectRowInTable();
		}

		/// <summary>
		/// Нажатие на кнопку "Удалить".
		/// </summary>
		private void btnDelAct_Click(object sender, EventArgs e)
		{
			if (tableInvent.CurrentRow == null)
			{
				return;
			}

			if (Messages.Question(this, Resources.QuestionDelDoc) == DialogResult.Yes)
			{
				// проверяем статус документа
				EnumStatusDocument status;
				// An unparsable status cancels the deletion silently.
				if (!Enum.TryParse(tableInvent.CurrentRow.Cells[colStatus.Index].Value.ToString(), out status))
				{
					return;
				}

				// The password is asked when the UTM requires it for every deletion, or when the
				// status is neither NoStatus nor OperationReject; an accepted document, for
				// example, needs it.
				if (Requisites.Utm.DelWithPass || (status != EnumStatusDocument.NoStatus && status != EnumStatusDocument.OperationReject))
				{
					// запрос пароля
					var passForm = new InputDialog("Введите пароль", true);
					if (passForm.ShowDialog() == DialogResult.OK)
					{
						if (!passForm.GetPassword().Equals(Requisites.Pass))
						{
							return;
						}
					}
					else
					{
						return;
					}
				}

				int id;
				if (int.TryParse(tableInvent.CurrentRow.Cells[colId.Index].Value.ToString(), out id))
				{
					// удаляем документ
					var msg = DbFunc.DelInventory(id);
					if (!msg.Result)
					{
						Messages.Error(this, Resources.ErrorDelDoc + msg.Mess);
					}
				}

				// The list is reloaded even if the deletion failed.
				FillTable();
			}
		}

		/// <summary>
		/// Даём полям названия согласно тегу, а также добавляем к документам идентификатор.
		/// </summary>
		private void tableActs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// статус
			EnumStatusDocument status;
			// Turns the hidden numeric status into its enum description for the visible column.
			if (Enum.TryParse(tableInvent.Rows[e.RowIndex].Cells[colStatus.Index].Value.ToString(), out status))
			{
				tableInvent.Rows[e.RowIndex].Cells[colStatusView.Index].Value = UtilEnums<EnumStatusDocument>.GetDescription(status.ToString());
			}

			// тип документа
			if (tableInvent.Rows[e.RowIndex].Cells[colDocTypeId.Index].Value.ToString().Equals("0"))
			{
				tableInvent.Rows[e.RowIndex].Cells[colDocType.Index].Value = "Полная";
			}
			else
			{
				tableInvent.Rows[e.RowIndex].Cells[colDocType.Index].Value = "Частичная";
			}

			// With colored documents enabled, the id cell of an unfinished document is orange and
			// of an accepted one green.
			if (Requisites.UseColorTTN)
			{
				if (status == EnumStatusDocument.NoStatus)
				{
					tableInvent.Rows[e.RowIndex].Cells[colId.Index].Style.BackColor = Color.Orange;
				}
				else if (status == EnumStatusDocument.OperationAccepted)
				{
					tableInvent.Rows[e.RowIndex].Cells[colId.Index].Style.BackColor = Color.MediumSeaGreen;
				}
			}
		}

		/// <summary>
		/// Запоминаем предыдущее значение.
		/// </summary>
		private void tableActSpec_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// проверка на возможность редактирования колонки colRealQuantity
			if (!btnSave.Enabled && e.ColumnIndex == colSpecRealQuantity.Index)
			{
				e.Cancel = true;
			}
			else if (e.ColumnIndex == colSpecRealQuantity.Index)
			{
				if (!ProductVCodeBeer.Codes.Contains(tableInventSpec.Rows[e.RowIndex].Cells[colSpecProductVCode.Index].Value + string.Empty))
				{
					e.Cancel = true;
				}
			}

			// проверку, что документ в статусе "0" и разрешено править колонку colRealQuantity
			if (btnSave.Enabled && e.ColumnIndex == colSpecRealQuantity.Index)
			{
				if (!CheckStatusDoc())
				{
					e.Cancel = true;
					return;
				}

				realQuantity = decimal.Parse(tableInventSpec.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
			}
		}

		/// <summary>
		/// Нажатие на ячейку в таблице накладных.
		/// </summary>
		private void tableActs_SelectionChanged(object sender, EventArgs e)
		{
			// Cleared first, so the linked-acts grid is empty whenever the refresh is skipped.
			tableInventActs.Rows.Clear();
			if (tableInvent.CurrentRow == null || notUpdateTiket)
			{
				return;
			}

			// окрашиваем новый выбранный рядок
			foreach (DataGridViewRow row in tableInvent.Rows)
			{
				if (row.DefaultCellStyle.BackColor.Equals(Requisites.ColorSelectedRow))
				{
					row.DefaultCellStyle.BackColor = Color.Empty;
				}
			}

			tableInvent.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;
			// статус
			EnumStatusDocument status;
			Enum.TryParse(tableInvent.CurrentRow.Cells[colStatus.Index].Value.ToString(), out status);
			// Кнопка "Отправить"
			btnAccept.Enabled = status == EnumStatusDocument.NoStatus;
			// Four single-id lookups joined with union. An empty id is replaced by 0 so the SQL
			// text stays valid. ActBarcode rows get their type plus 2, which
			// tableInventActs_CellDoubleClick uses to tell the two act kinds apart.
			var sql = "select id, Number, ActDate, [type], '', note from ActChargeOn where id=" +

				// id акта постановки на баланс.
				(string.IsNullOrEmpty(tableInvent.CurrentRow.Cells[colActChargeOnId.Index].Value + string.Empty) ? 0 : tableInvent.CurrentRow.Cells[colActChargeOnId.Index].Value) +
				" union select id, Number, ActDate, [type], '', note from ActChargeOn where id=" +

				// id акта списания с баланса
				(string.IsNullOrEmpty(tableInvent.CurrentRow.Cells[colActWriteOffId.Index].Value + string.Empty) ? 0 : tableInvent.CurrentRow.Cells[colActWriteOffId.Index].Value) +
				" union select id, Number, ActDate, [type]+2, '', note from ActBarcode where id=" +

				// id акта нанесения акцизной метки
				(string.IsNullOrEmpty(tableInvent.CurrentRow.Cells[colActR3Id.Index].Value + string.Empty) ? 0 : tableInvent.CurrentRow.Cells[colActR3Id.Index].Value) +
				" union select id, Number, ActDate, [type]+2, '', note from ActBarcode where id=" +

				// id акта отмены акцизной метки
				(string.IsNullOrEmpty(tableInvent.CurrentRow.Cells[colActR3Id2.Index].Value + string.Empty) ? 0 : tableInvent.CurrentRow.Cells[colActR3Id2.Index].Value);

			DbFunc.GetTable(tableInventActs, sql);
		}

		/// <summary>
		/// Двойной клик в таблице.
		/// </summary>
		private void tableActSpec_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex == -1)
			{
				return;
			}

			// открываем карточку алкокода
			if (e.ColumnIndex == colSpecAlcCode.Index || e.ColumnIndex == colSpecName.Index)
			{
				// The alc code and name columns open the product card filtered by alc code.
				MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> {
					{ EnumFilter.ByAlcCode, tableInventSpec.Rows[e.RowIndex].Cells[colSpecAlcCode.Index].Value.ToString() }
				}, EnumTabType.Ap);
			}
			// открываем карточку организации
			else if (e.ColumnIndex == colSpecProducerImp.Index || e.ColumnIndex == colSpecProducerInnKpp.Index)
			{
				// Producer columns open the counterparty filtered by the hidden importer/producer
				// id.
				MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> {
					{ EnumFilter.ByRegId, tableInventSpec.Rows[e.RowIndex].Cells[colSpecProducerImpId.Index].Value.ToString() }
				}, EnumTabType.Kontragent);
			}
			else if(e.ColumnIndex == colSpecForm2.Index)
			{
				MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> {
					{ EnumFilter.ByRegId, tableInventSpec.Rows[e.RowIndex].Cells[colSpecForm2.Index].Value.ToString() }
				}, EnumTabType.Form2);
			}
		}

		/// <summary>
		/// Двойной клик в таблице.
		/// </summary>
		private void tableActs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e == null || e.RowIndex == -1 || e.ColumnIndex == -1)
			{
				return;
			}

			// проверяем не колонка RestId
			if (e.ColumnIndex == colRestDate.Index)
			{
				MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> {
					{ EnumFilter.ById, tableInvent.Rows[e.RowIndex].Cells[colRestId.Index].Value.ToString() }
				}, EnumTabType.Rests);
			}
			else
			{
				btnOpen_Click(sender, null);
			}
		}

		/// <summary>
		/// Отслеживает клики по ячейкам в таблице товаров.
		/// </summary>
		private void tableInventSpec_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}

			// выбор артикула
			if (e.ColumnIndex == colSpecChoiseArticle.Index)
			{
				// The chosen article is put into the cell, and CellValueChanged then saves it.
				var metodic = new DFindApLinks(tableInventSpec.Rows[e.RowIndex].Cells[colSpecAlcCode.Index].Value.ToString());
				if (metodic.ShowDialog() == DialogResult.OK)
				{
					tableInventSpec.Rows[e.RowIndex].Cells[colSpecArticle.Index].Value = metodic.GetArticle();
				}

				metodic.Dispose();
			}

			// выбор справки 2
			else if (e.ColumnIndex == colSpecForm2Choice.Index)
			{
				string sqlReference;
				// Without linked rests, candidates come from RFU2 records for the alc code with
				// this organization as consignee. With rests, they come from that rests' lines for
				// the alc code.
				if (string.IsNullOrEmpty(tbRestEgaisDate.Text))
				{
					sqlReference = "select ds.RegId Справка1, f2.InformRegId Справка2, f2.TTNDate ДатаТТН, f2.TTNNumber НомерТТН, coalesce(cl.FullName, f2.ClientIdShipper) Поставщик, coalesce(f2.realbottlingdate,f1.realbottlingdate, f1.BottlingDate) ДатаРозлива, ds.RealQuantity Количество from FormAB f2 left join Clients cl on f2.ClientIdShipper=cl.ClientRegId left join TTNInformBRegContent ibc on ibc.InformBRegId=f2.InformRegId left join TTNInformBReg ib on ib.Id=ibc.BaseId and ib.utmid="+ Requisites.UtmId+ " left join DocSpec ds on ds.DocId=ib.BaseId and ibc.[Identity]=ds.[Identity] left join Form1 f1 on f1.InformRegId=ds.RegId where f2.AlcCode='" + tableInventSpec.Rows[e.RowIndex].Cells[colSpecAlcCode.Index].Value + "' and f2.ClientIdConsignee='" + Requisites.FsrarId + "'";
				}
				else
				{
					sqlReference = "select r.InformARegId Справка1, r.InformBRegId Справка2, f2.TTNDate ДатаТТН, f2.TTNNumber НомерТТН, coalesce(cl.FullName, f2.ClientIdShipper) Поставщик, coalesce(f2.realbottlingdate,f1.realbottlingdate, f1.BottlingDate) ДатаРозлива, r.Quantity Остаток from ReplyRestsSpec r left join FormAB f2 ON r.InformBRegId=f2.InformRegId left join Clients cl on f2.ClientIdShipper=cl.ClientRegId left join Form1 f1 on f1.InformRegId=r.InformARegId where r.AlcCode='" + tableInventSpec.Rows[e.RowIndex].Cells[colSpecAlcCode.Index].Value + "' and r.BaseId=" + tbRestEgaisDate.Tag;
				}
				var referencechoice = new DUniversnalTable(this, sqlReference, false);
				if (referencechoice.ShowDialog() == DialogResult.OK)
				{
					// проверяем, есть ли уже строка с такой справкой
					var retIndex = UtilsDataGrid.IndexOf(tableInventSpec, colSpecForm2.Index, referencechoice.GetValue(1));
					if (retIndex == e.RowIndex)
					{
						retIndex = UtilsDataGrid.IndexOf(tableInventSpec, colSpecForm2.Index, referencechoice.GetValue(1), retIndex + 1);
					}

					if (retIndex != -1)
					{
						Messages.Error(this, "Выбранная справка имеется в документе в позиции №" + tableInventSpec.Rows[retIndex].Cells[colSpecItem.Index].Value);
						return;
					}

					// Setting the cell raises CellValueChanged, which writes the new BRegId to the
					// database.
					tableInventSpec.Rows[e.RowIndex].Cells[colSpecForm2.Index].Value = referencechoice.GetValue(1);
				}
			}
		}

		/// <summary>
		/// Событие, возникающее при добавлении строки в таблицу ActsInv
		/// </summary>
		private void tableInventActs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// документ
			EnumActCharge status;
			// The hidden numeric act type is shown through its EnumActCharge description.
			if (Enum.TryParse(tableInventActs.Rows[e.RowIndex].Cells[colActDocType.Index].Value.ToString(), out status))
			{
				tableInventActs.Rows[e.RowIndex].Cells[colActDocTypeView.Index].Value = UtilEnums<EnumActCharge>.GetDescription(status.ToString());
			}
		}
		
		/// <summary>
		/// Событие, возникающее при двойном клике на строку в таблице ActsInv
		/// </summary>
		private void tableInventActs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				// Types below 2 come from ActChargeOn and open the act tab; ActBarcode rows,
				// raised by 2, open the register-3 act tab.
				if (int.Parse(tableInventActs.Rows[e.RowIndex].Cells[colActDocType.Index].Value.ToString())<2)
				{
					MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> {
						{ EnumFilter.ById, tableInventActs.Rows[e.RowIndex].Cells[colActId.Index].Value.ToString() }
					}, EnumTabType.Act);
				}
				else
				{
					MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> {
						{ EnumFilter.ById, tableInventActs.Rows[e.RowIndex].Cells[colActId.Index].Value.ToString() }
					}, EnumTabType.ActR3);
				}
			}
		}

		/// <summary>
		/// Открывает форму поиска алкокода.
		/// </summary>
		private void tableInventSpec_KeyPress(object sender, KeyPressEventArgs e)
		{
			// фильтруем на основании колонки
			var columns = new[] { colSpecAlcCode.Index, colSpecName.Index };
			// The popup search starts only from the alc code and name columns.
			if (tableInventSpec.CurrentCell == null || !columns.Contains(tableInventSpec.CurrentCell.ColumnIndex))
			{
				return;
			}

			// отсекаем Keys.ControlKey, Keys.Delete, ...
			if (char.IsControl(e.KeyChar))
			{
				return;
			}


			// отдельно для наименования указываем колонку поиска
			var selectColumnIndex = 0;
			if (tableInventSpec.CurrentCell.ColumnIndex == colSpecName.Index)
			{
				selectColumnIndex = 1;
			}

			var point = MainForm.OnGetLocation();
			// The search window is placed from the main form's location and the button panel's
			// offset plus 175 pixels, and starts with the typed character.
			var findSpec = new FindSpec(point.X + panelButtonsAddDel.Location.X, point.Y + panelButtonsAddDel.Location.Y + 175, e.KeyChar, tableInventSpec, columns, selectColumnIndex);
			findSpec.Show();
		}

		#endregion

		#region ПЕЧАТЬ

		/// <summary>
		/// Нажатие на кнопку "Печать".
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			if (!UtilsMore.CheckFilesReport())
			{
				return;
			}

			if (tableInvent.CurrentRow == null)
			{
				return;
			}

			// The report template is loaded from the reports folder with the configured connection
			// string; its id parameter is the selected list row.
			var report = new ReportFR("reports/Inventory.frx", ConfigurationManager.ConnectionStrings["DbConnectionString"].ConnectionString);

			report.SetParameter("id", tableInvent.CurrentRow.Cells[colId.Index].Value);

			var msg = report.Show();
			if (!msg.Result)
			{
				Messages.Error(this, "Ошибка формирования отчёта" + "\n" + msg.Mess);
			}
		}

		#endregion

		#region ЭЛЕМЕНТЫ УПРАВЛЕНИЯ

		/// <summary>
		/// Page 0 holds the document list and page 1 the open document; pages are switched only
		/// from code.
		/// </summary>
		private HackedTabControl tabControlMain;
		private TabPage tabPageDocs;
		private SplitContainer splitContainer2;
		private Button btnAccept;
		private FlowLayoutPanel flowLayoutPanel1;
		private Button btnNew;
		private Button btnOpen;
		private Button btnRefresh;
		private Button btnDelAct;
		private TabPage tabPageActSpec;
		private SplitContainer splitContainer1;
		private System.Windows.Forms.Panel panel3;
		private FlowLayoutPanel panelButtonsAddDel;
		private Button btnAdd;
		private Button btnDel;
		private System.Windows.Forms.Panel panel4;
		/// <summary>
		/// Marks of the current line of tableInventSpec, filled by FillTableMarkCode.
		/// </summary>
		private GfDataGridView tableInventMarks;
		private FlowLayoutPanel flowLayoutPanel4;
		private Button btnAddMark;
		private Button btnDelMark;
		private System.Windows.Forms.Panel panel2;
		private Label label3;
		private Label label2;
		private TextBox tbNote;
		private DateTimePicker dateTimeAct;
		private FlowLayoutPanel flowLayoutPanel2;
		private Button btnSave;
		private Button btnClose;
		/// <summary>
		/// List of inventory documents filled by FillTable; its hidden columns carry ids and raw
		/// codes for the handlers.
		/// </summary>
		private GfDataGridView tableInvent;
		/// <summary>
		/// Lines of the open document, keyed by colSpecItem, which InventMark rows reference as
		/// PosId.
		/// </summary>
		private GfDataGridView tableInventSpec;
		private TableLayoutPanel tableLayoutPanel1;
		private GroupBox groupBox1;
		private TableLayoutPanel tableLayoutPanel2;
		private FlowLayoutPanel flowLayoutPanel5;
		private Label label24;
		private DateTimePicker dateTimeFrom;
		private Label label25;
		private DateTimePicker dateTimeTo;
		private RichTextBox richTbDescription;
		private Label label5;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private GfDataGridView tableInventActs;
		private Label label1;
		private ComboBox cbType;
		private Label label6;
		/// <summary>
		/// Text shows the rests date, and Tag holds the rests id that AddMark, the RFU2 choice and
		/// the article import put into their SQL.
		/// </summary>
		private TextBox tbRestEgaisDate;
		/// <summary>
		/// Line number within the document; it is the value stored in InventMark.PosId.
		/// </summary>
		private DataGridViewTextBoxColumn colSpecItem;
		private DataGridViewTextBoxColumn colSpecAlcCode;
		private DataGridViewTextBoxColumn colSpecName;
		private DataGridViewTextBoxColumn colSpecQuantity;
		/// <summary>
		/// Editable only for beer product codes on editable documents; otherwise it is recounted
		/// from marks.
		/// </summary>
		private DataGridViewTextBoxColumn colSpecRealQuantity;
		private DataGridViewTextBoxColumn colSpecDiff;
		/// <summary>
		/// BRegId of the line, required for lines with a shortfall before finishing.
		/// </summary>
		private DataGridViewTextBoxColumn colSpecForm2;
		private DataGridViewButtonColumn colSpecForm2Choice;
		private DataGridViewTextBoxColumn colSpecProductVCode;
		private DataGridViewTextBoxColumn colSpecCapacity;
		private DataGridViewTextBoxColumn colSpecProducerImpId;
		private DataGridViewTextBoxColumn colSpecProducerImp;
		private DataGridViewTextBoxColumn colSpecProducerInnKpp;
		private DataGridViewTextBoxColumn colSpecArticle;
		private DataGridViewButtonColumn colSpecChoiseArticle;
		private DataGridViewTextBoxColumn colActId;
		private DataGridViewTextBoxColumn colActNumber;
		private DataGridViewTextBoxColumn colActDate;
		/// <summary>
		/// Hidden numeric act type, raised by 2 for ActBarcode rows.
		/// </summary>
		private DataGridViewTextBoxColumn colActDocType;
		private DataGridViewTextBoxColumn colActDocTypeView;
		private DataGridViewTextBoxColumn colActNote;
		private DataGridViewTextBoxColumn colId;
		private DataGridViewTextBoxColumn colDate;
		private DataGridViewTextBoxColumn colNote;
		/// <summary>
		/// Hidden numeric status, turned into text by tableActs_RowsAdded and compared with "0" to
		/// decide editability.
		/// </summary>
		private DataGridViewTextBoxColumn colStatus;
		private DataGridViewTextBoxColumn colStatusView;
		/// <summary>
		/// Hidden DocType-2 value: 0 for full, 1 for partial.
		/// </summary>
		private DataGridViewTextBoxColumn colDocTypeId;
		private DataGridViewTextBoxColumn colDocType;
		private DataGridViewTextBoxColumn colActChargeOnId;
		private DataGridViewTextBoxColumn colActWriteOffId;
		/// <summary>
		/// Hidden rests id; finishing requires it to be non-empty.
		/// </summary>
		private DataGridViewTextBoxColumn colRestId;
		private DataGridViewTextBoxColumn colRestDate;
		/// <summary>
		/// Hidden owner type; value 2 hides the marks panel and allows loading stock from the
		/// external system.
		/// </summary>
		private DataGridViewTextBoxColumn colTypeAp;
		private DataGridViewTextBoxColumn colActR3Id;
		private DataGridViewTextBoxColumn colActR3Id2;
		private Button btnPrint;
		/// <summary>
		/// Mark code column, searched by UtilsDataGrid.IndexOf when a scanned mark has to be
		/// located.
		/// </summary>
		private DataGridViewTextBoxColumn colMarkCode;
		private DataGridViewTextBoxColumn colMarkBar;
		private DataGridViewTextBoxColumn colMarkBoxNumber;

		/// <summary>
		/// Создаёт элементы управления панели.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
			tabControlMain = new HackedTabControl();
			tabPageDocs = new TabPage();
			splitContainer2 = new SplitContainer();
			tableInvent = new GfDataGridView();
			colId = new DataGridViewTextBoxColumn();
			colDate = new DataGridViewTextBoxColumn();
			colNote = new DataGridViewTextBoxColumn();
			colStatus = new DataGridViewTextBoxColumn();
			colStatusView = new DataGridViewTextBoxColumn();
			colDocTypeId = new DataGridViewTextBoxColumn();
			colDocType = new DataGridViewTextBoxColumn();
			colActChargeOnId = new DataGridViewTextBoxColumn();
			colActWriteOffId = new DataGridViewTextBoxColumn();
			colRestId = new DataGridViewTextBoxColumn();
			colRestDate = new DataGridViewTextBoxColumn();
			colTypeAp = new DataGridViewTextBoxColumn();
			colActR3Id = new DataGridViewTextBoxColumn();
			colActR3Id2 = new DataGridViewTextBoxColumn();
			tabControl1 = new TabControl();
			tabPage1 = new TabPage();
			tableInventActs = new GfDataGridView();
			colActId = new DataGridViewTextBoxColumn();
			colActNumber = new DataGridViewTextBoxColumn();
			colActDate = new DataGridViewTextBoxColumn();
			colActDocType = new DataGridViewTextBoxColumn();
			colActDocTypeView = new DataGridViewTextBoxColumn();
			colActNote = new DataGridViewTextBoxColumn();
			tableLayoutPanel1 = new TableLayoutPanel();
			groupBox1 = new GroupBox();
			btnAccept = new Button();
			tableLayoutPanel2 = new TableLayoutPanel();
			flowLayoutPanel1 = new FlowLayoutPanel();
			btnNew = new Button();
			btnOpen = new Button();
			btnRefresh = new Button();
			btnDelAct = new Button();
			btnPrint = new Button();
			flowLayoutPanel5 = new FlowLayoutPanel();
			label24 = new Label();
			dateTimeFrom = new DateTimePicker();
			label25 = new Label();
			dateTimeTo = new DateTimePicker();
			tabPageActSpec = new TabPage();
			splitContainer1 = new SplitContainer();
			panel3 = new System.Windows.Forms.Panel();
			tableInventSpec = new GfDataGridView();
			colSpecItem = new DataGridViewTextBoxColumn();
			colSpecAlcCode = new DataGridViewTextBoxColumn();
			colSpecName = new DataGridViewTextBoxColumn();
			colSpecQuantity = new DataGridViewTextBoxColumn();
			colSpecRealQuantity = new DataGridViewTextBoxColumn();
			colSpecDiff = new DataGridViewTextBoxColumn();
			colSpecForm2 = new DataGridViewTextBoxColumn();
			colSpecForm2Choice = new DataGridViewButtonColumn();
			colSpecProductVCode = new DataGridViewTextBoxColumn();
			colSpecCapacity = new DataGridViewTextBoxColumn();
			colSpecProducerImpId = new DataGridViewTextBoxColumn();
			colSpecProducerImp = new DataGridViewTextBoxColumn();
			colSpecProducerInnKpp = new DataGridViewTextBoxColumn();
			colSpecArticle = new DataGridViewTextBoxColumn();
			colSpecChoiseArticle = new DataGridViewButtonColumn();
			panelButtonsAddDel = new FlowLayoutPanel();
			btnAdd = new Button();
			btnDel = new Button();
			panel4 = new System.Windows.Forms.Panel();
			tableInventMarks = new GfDataGridView();
			colMarkCode = new DataGridViewTextBoxColumn();
			colMarkBar = new DataGridViewTextBoxColumn();
			colMarkBoxNumber = new DataGridViewTextBoxColumn();
			flowLayoutPanel4 = new FlowLayoutPanel();
			btnAddMark = new Button();
			btnDelMark = new Button();
			panel2 = new System.Windows.Forms.Panel();
			label6 = new Label();
			tbRestEgaisDate = new TextBox();
			label5 = new Label();
			richTbDescription = new RichTextBox();
			label1 = new Label();
			label3 = new Label();
			cbType = new ComboBox();
			label2 = new Label();
			tbNote = new TextBox();
			dateTimeAct = new DateTimePicker();
			flowLayoutPanel2 = new FlowLayoutPanel();
			btnSave = new Button();
			btnClose = new Button();
			tabControlMain.SuspendLayout();
			tabPageDocs.SuspendLayout();
			((ISupportInitialize)splitContainer2).BeginInit();
			splitContainer2.Panel1.SuspendLayout();
			splitContainer2.Panel2.SuspendLayout();
			splitContainer2.SuspendLayout();
			((ISupportInitialize)tableInvent).BeginInit();
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			((ISupportInitialize)tableInventActs).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			groupBox1.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			flowLayoutPanel1.SuspendLayout();
			flowLayoutPanel5.SuspendLayout();
			tabPageActSpec.SuspendLayout();
			((ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			panel3.SuspendLayout();
			((ISupportInitialize)tableInventSpec).BeginInit();
			panelButtonsAddDel.SuspendLayout();
			panel4.SuspendLayout();
			((ISupportInitialize)tableInventMarks).BeginInit();
			flowLayoutPanel4.SuspendLayout();
			panel2.SuspendLayout();
			flowLayoutPanel2.SuspendLayout();
			SuspendLayout();
			// 
			// tabControlMain
			// 
			tabControlMain.Appearance = TabAppearance.FlatButtons;
			tabControlMain.Controls.Add(tabPageDocs);
			tabControlMain.Controls.Add(tabPageActSpec);
			tabControlMain.Dock = DockStyle.Fill;
			tabControlMain.ItemSize = new Size(20, 20);
			tabControlMain.Location = new Point(0, 0);
			tabControlMain.Name = "tabControlMain";
			tabControlMain.SelectedIndex = 0;
			tabControlMain.Size = new Size(943, 420);
			tabControlMain.SizeMode = TabSizeMode.Fixed;
			tabControlMain.TabIndex = 7;
			// 
			// tabPageDocs
			// 
			tabPageDocs.Controls.Add(splitContainer2);
			tabPageDocs.Controls.Add(tableLayoutPanel1);
			tabPageDocs.Location = new Point(4, 24);
			tabPageDocs.Name = "tabPageDocs";
			tabPageDocs.Padding = new Padding(3);
			tabPageDocs.Size = new Size(935, 392);
			tabPageDocs.TabIndex = 0;
			tabPageDocs.Text = "tabPage1";
			tabPageDocs.UseVisualStyleBackColor = true;
			// 
			// splitContainer2
			// 
			splitContainer2.Dock = DockStyle.Fill;
			splitContainer2.Location = new Point(3, 79);
			splitContainer2.Name = "splitContainer2";
			splitContainer2.Orientation = Orientation.Horizontal;
			splitContainer2.Panel1.Controls.Add(tableInvent);
			splitContainer2.Panel2.Controls.Add(tabControl1);
			splitContainer2.Size = new Size(929, 310);
			splitContainer2.SplitterDistance = 200;
			splitContainer2.TabIndex = 6;
			// 
			// tableInvent
			// 
			tableInvent.AllowUserToAddRows = false;
			tableInvent.AllowUserToDeleteRows = false;
			tableInvent.AllowUserToOrderColumns = true;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = SystemColors.Control;
			dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
			tableInvent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			tableInvent.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			tableInvent.Columns.AddRange(new DataGridViewColumn[] {
				colId,
				colDate,
				colNote,
				colStatus,
				colStatusView,
				colDocTypeId,
				colDocType,
				colActChargeOnId,
				colActWriteOffId,
				colRestId,
				colRestDate,
				colTypeAp,
				colActR3Id,
				colActR3Id2});
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			tableInvent.DefaultCellStyle = dataGridViewCellStyle2;
			tableInvent.Dock = DockStyle.Fill;
			tableInvent.Location = new Point(0, 0);
			tableInvent.Name = "tableInvent";
			tableInvent.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Control;
			dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			tableInvent.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			tableInvent.RowHeadersWidth = 25;
			tableInvent.Size = new Size(929, 200);
			tableInvent.TabIndex = 5;
			tableInvent.CellDoubleClick += tableActs_CellDoubleClick;
			tableInvent.RowsAdded += tableActs_RowsAdded;
			tableInvent.SelectionChanged += tableActs_SelectionChanged;
			// 
			// colId
			// 
			colId.HeaderText = "Ид";
			colId.Name = "colId";
			colId.ReadOnly = true;
			// 
			// colDate
			// 
			dataGridViewCellStyle4.Format = "dd.MM.yyyy";
			colDate.DefaultCellStyle = dataGridViewCellStyle4;
			colDate.HeaderText = "Дата";
			colDate.Name = "colDate";
			colDate.ReadOnly = true;
			// 
			// colNote
			// 
			colNote.HeaderText = "Примечание";
			colNote.Name = "colNote";
			colNote.ReadOnly = true;
			// 
			// colStatus
			// 
			colStatus.HeaderText = "СтатусId";
			colStatus.Name = "colStatus";
			colStatus.ReadOnly = true;
			colStatus.Visible = false;
			// 
			// colStatusView
			// 
			colStatusView.HeaderText = "Статус";
			colStatusView.Name = "colStatusView";
			colStatusView.ReadOnly = true;
			// 
			// colDocTypeId
			// 
			colDocTypeId.HeaderText = "DocTypeId";
			colDocTypeId.Name = "colDocTypeId";
			colDocTypeId.ReadOnly = true;
			colDocTypeId.Visible = false;
			// 
			// colDocType
			// 
			colDocType.HeaderText = "Тип документа";
			colDocType.Name = "colDocType";
			colDocType.ReadOnly = true;
			// 
			// colActChargeOnId
			// 
			colActChargeOnId.HeaderText = "ActChargeOnId";
			colActChargeOnId.Name = "colActChargeOnId";
			colActChargeOnId.ReadOnly = true;
			colActChargeOnId.Visible = false;
			// 
			// colActWriteOffId
			// 
			colActWriteOffId.HeaderText = "ActWriteOffId";
			colActWriteOffId.Name = "colActWriteOffId";
			colActWriteOffId.ReadOnly = true;
			colActWriteOffId.Visible = false;
			// 
			// colRestId
			// 
			colRestId.HeaderText = "colRestId";
			colRestId.Name = "colRestId";
			colRestId.ReadOnly = true;
			colRestId.Visible = false;
			// 
			// colRestDate
			// 
			colRestDate.HeaderText = "Дата остатков(местное)";
			colRestDate.Name = "colRestDate";
			colRestDate.ReadOnly = true;
			// 
			// colTypeAp
			// 
			colTypeAp.HeaderText = "colTypeAp";
			colTypeAp.Name = "colTypeAp";
			colTypeAp.ReadOnly = true;
			colTypeAp.Visible = false;
			// 
			// colActR3Id
			// 
			colActR3Id.HeaderText = "colActR3Id";
			colActR3Id.Name = "colActR3Id";
			colActR3Id.ReadOnly = true;
			colActR3Id.Visible = false;
			// 
			// colActR3Id2
			// 
			colActR3Id2.HeaderText = "colActR3Id2";
			colActR3Id2.Name = "colActR3Id2";
			colActR3Id2.ReadOnly = true;
			colActR3Id2.Visible = false;
			// 
			// tabControl1
			// 
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Dock = DockStyle.Fill;
			tabControl1.Location = new Point(0, 0);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size(929, 106);
			tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			tabPage1.Controls.Add(tableInventActs);
			tabPage1.Location = new Point(4, 22);
			tabPage1.Name = "tabPage1";
			tabPage1.Padding = new Padding(3);
			tabPage1.Size = new Size(921, 80);
			tabPage1.TabIndex = 0;
			tabPage1.Text = "Акты постановки/списания";
			tabPage1.UseVisualStyleBackColor = true;
			// 
			// tableInventActs
			// 
			tableInventActs.AllowUserToAddRows = false;
			tableInventActs.AllowUserToDeleteRows = false;
			tableInventActs.AllowUserToOrderColumns = true;
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = SystemColors.Control;
			dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
			tableInventActs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			tableInventActs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			tableInventActs.Columns.AddRange(new DataGridViewColumn[] {
				colActId,
				colActNumber,
				colActDate,
				colActDocType,
				colActDocTypeView,
				colActNote});
			dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = SystemColors.Window;
			dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
			tableInventActs.DefaultCellStyle = dataGridViewCellStyle6;
			tableInventActs.Dock = DockStyle.Fill;
			tableInventActs.Location = new Point(3, 3);
			tableInventActs.Name = "tableInventActs";
			tableInventActs.ReadOnly = true;
			tableInventActs.RowHeadersWidth = 25;
			tableInventActs.Size = new Size(915, 74);
			tableInventActs.TabIndex = 4;
			tableInventActs.CellDoubleClick += tableInventActs_CellDoubleClick;
			tableInventActs.RowsAdded += tableInventActs_RowsAdded;
			// 
			// colActId
			// 
			colActId.HeaderText = "Ид";
			colActId.Name = "colActId";
			colActId.ReadOnly = true;
			colActId.Visible = false;
			// 
			// colActNumber
			// 
			colActNumber.HeaderText = "Номер";
			colActNumber.Name = "colActNumber";
			colActNumber.ReadOnly = true;
			// 
			// colActDate
			// 
			dataGridViewCellStyle7.Format = "dd.MM.yyyy";
			colActDate.DefaultCellStyle = dataGridViewCellStyle7;
			colActDate.HeaderText = "Дата";
			colActDate.Name = "colActDate";
			colActDate.ReadOnly = true;
			// 
			// colActDocType
			// 
			colActDocType.HeaderText = "colActDocType";
			colActDocType.Name = "colActDocType";
			colActDocType.ReadOnly = true;
			colActDocType.Visible = false;
			// 
			// colActDocTypeView
			// 
			colActDocTypeView.HeaderText = "Тип документа";
			colActDocTypeView.Name = "colActDocTypeView";
			colActDocTypeView.ReadOnly = true;
			// 
			// colActNote
			// 
			colActNote.HeaderText = "Примечание";
			colActNote.Name = "colActNote";
			colActNote.ReadOnly = true;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 2;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
			tableLayoutPanel1.Controls.Add(groupBox1, 1, 0);
			tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
			tableLayoutPanel1.Dock = DockStyle.Top;
			tableLayoutPanel1.Location = new Point(3, 3);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 1;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
			tableLayoutPanel1.Size = new Size(929, 76);
			tableLayoutPanel1.TabIndex = 7;
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(btnAccept);
			groupBox1.Dock = DockStyle.Fill;
			groupBox1.Location = new Point(782, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(144, 70);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Операции с актом";
			// 
			// btnAccept
			// 
			btnAccept.Location = new Point(6, 19);
			btnAccept.Name = "btnAccept";
			btnAccept.Size = new Size(132, 39);
			btnAccept.TabIndex = 3;
			btnAccept.Text = "Завершить инвентаризацию";
			btnAccept.UseVisualStyleBackColor = true;
			btnAccept.Click += btnSend_Click;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 1;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.Controls.Add(flowLayoutPanel1, 0, 0);
			tableLayoutPanel2.Controls.Add(flowLayoutPanel5, 0, 1);
			tableLayoutPanel2.Dock = DockStyle.Fill;
			tableLayoutPanel2.Location = new Point(3, 3);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 2;
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tableLayoutPanel2.Size = new Size(773, 70);
			tableLayoutPanel2.TabIndex = 1;
			// 
			// flowLayoutPanel1
			// 
			flowLayoutPanel1.Controls.Add(btnNew);
			flowLayoutPanel1.Controls.Add(btnOpen);
			flowLayoutPanel1.Controls.Add(btnRefresh);
			flowLayoutPanel1.Controls.Add(btnDelAct);
			flowLayoutPanel1.Controls.Add(btnPrint);
			flowLayoutPanel1.Dock = DockStyle.Fill;
			flowLayoutPanel1.Location = new Point(3, 3);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Size = new Size(767, 29);
			flowLayoutPanel1.TabIndex = 5;
			// 
			// btnNew
			// 
			btnNew.Location = new Point(3, 3);
			btnNew.Name = "btnNew";
			btnNew.Size = new Size(75, 23);
			btnNew.TabIndex = 0;
			btnNew.Text = "Новый";
			btnNew.UseVisualStyleBackColor = true;
			btnNew.Click += btnNew_Click;
			// 
			// btnOpen
			// 
			btnOpen.Location = new Point(84, 3);
			btnOpen.Name = "btnOpen";
			btnOpen.Size = new Size(75, 23);
			btnOpen.TabIndex = 1;
			btnOpen.Text = "Открыть";
			btnOpen.UseVisualStyleBackColor = true;
			btnOpen.Click += btnOpen_Click;
			// 
			// btnRefresh
			// 
			btnRefresh.Location = new Point(165, 3);
			btnRefresh.Name = "btnRefresh";
			btnRefresh.Size = new Size(75, 23);
			btnRefresh.TabIndex = 2;
			btnRefresh.Text = "Перечитать";
			btnRefresh.UseVisualStyleBackColor = true;
			btnRefresh.Click += btnRefresh_Click;
			// 
			// btnDelAct
			// 
			btnDelAct.Location = new Point(246, 3);
			btnDelAct.Name = "btnDelAct";
			btnDelAct.Size = new Size(75, 23);
			btnDelAct.TabIndex = 4;
			btnDelAct.Text = "Удалить";
			btnDelAct.UseVisualStyleBackColor = true;
			btnDelAct.Click += btnDelAct_Click;
			// 
			// btnPrint
			// 
			btnPrint.Location = new Point(327, 3);
			btnPrint.Name = "btnPrint";
			btnPrint.Size = new Size(75, 23);
			btnPrint.TabIndex = 5;
			btnPrint.Text = "Печать";
			btnPrint.UseVisualStyleBackColor = true;
			btnPrint.Click += btnPrint_Click;
			// 
			// flowLayoutPanel5
			// 
			flowLayoutPanel5.Controls.Add(label24);
			flowLayoutPanel5.Controls.Add(dateTimeFrom);
			flowLayoutPanel5.Controls.Add(label25);
			flowLayoutPanel5.Controls.Add(dateTimeTo);
			flowLayoutPanel5.Dock = DockStyle.Fill;
			flowLayoutPanel5.Location = new Point(3, 38);
			flowLayoutPanel5.Name = "flowLayoutPanel5";
			flowLayoutPanel5.Size = new Size(767, 29);
			flowLayoutPanel5.TabIndex = 6;
			// 
			// label24
			// 
			label24.AutoSize = true;
			label24.Location = new Point(3, 7);
			label24.Margin = new Padding(3, 7, 3, 0);
			label24.Name = "label24";
			label24.Size = new Size(13, 13);
			label24.TabIndex = 80;
			label24.Text = "с";
			// 
			// dateTimeFrom
			// 
			dateTimeFrom.Checked = false;
			dateTimeFrom.CustomFormat = "";
			dateTimeFrom.Format = DateTimePickerFormat.Short;
			dateTimeFrom.Location = new Point(22, 3);
			dateTimeFrom.Name = "dateTimeFrom";
			dateTimeFrom.ShowCheckBox = true;
			dateTimeFrom.Size = new Size(99, 20);
			dateTimeFrom.TabIndex = 79;
			// 
			// label25
			// 
			label25.AutoSize = true;
			label25.Location = new Point(127, 7);
			label25.Margin = new Padding(3, 7, 3, 0);
			label25.Name = "label25";
			label25.Size = new Size(19, 13);
			label25.TabIndex = 82;
			label25.Text = "по";
			// 
			// dateTimeTo
			// 
			dateTimeTo.Checked = false;
			dateTimeTo.CustomFormat = "";
			dateTimeTo.Format = DateTimePickerFormat.Short;
			dateTimeTo.Location = new Point(152, 3);
			dateTimeTo.Name = "dateTimeTo";
			dateTimeTo.ShowCheckBox = true;
			dateTimeTo.Size = new Size(100, 20);
			dateTimeTo.TabIndex = 81;
			// 
			// tabPageActSpec
			// 
			tabPageActSpec.Controls.Add(splitContainer1);
			tabPageActSpec.Controls.Add(panel2);
			tabPageActSpec.Location = new Point(4, 24);
			tabPageActSpec.Name = "tabPageActSpec";
			tabPageActSpec.Padding = new Padding(3);
			tabPageActSpec.Size = new Size(935, 392);
			tabPageActSpec.TabIndex = 1;
			tabPageActSpec.Text = "tabPage2";
			tabPageActSpec.UseVisualStyleBackColor = true;
			// 
			// splitContainer1
			// 
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.Location = new Point(3, 114);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Orientation = Orientation.Horizontal;
			splitContainer1.Panel1.Controls.Add(panel3);
			splitContainer1.Panel1.Controls.Add(panelButtonsAddDel);
			splitContainer1.Panel2.Controls.Add(panel4);
			splitContainer1.Panel2.Controls.Add(flowLayoutPanel4);
			splitContainer1.Size = new Size(929, 275);
			splitContainer1.SplitterDistance = 141;
			splitContainer1.TabIndex = 3;
			// 
			// panel3
			// 
			panel3.Controls.Add(tableInventSpec);
			panel3.Dock = DockStyle.Fill;
			panel3.Location = new Point(0, 33);
			panel3.Name = "panel3";
			panel3.Size = new Size(929, 108);
			panel3.TabIndex = 10;
			// 
			// tableInventSpec
			// 
			tableInventSpec.AllowUserToAddRows = false;
			tableInventSpec.AllowUserToDeleteRows = false;
			tableInventSpec.AllowUserToOrderColumns = true;
			dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle8.BackColor = SystemColors.Control;
			dataGridViewCellStyle8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle8.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
			tableInventSpec.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
			tableInventSpec.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			tableInventSpec.Columns.AddRange(new DataGridViewColumn[] {
				colSpecItem,
				colSpecAlcCode,
				colSpecName,
				colSpecQuantity,
				colSpecRealQuantity,
				colSpecDiff,
				colSpecForm2,
				colSpecForm2Choice,
				colSpecProductVCode,
				colSpecCapacity,
				colSpecProducerImpId,
				colSpecProducerImp,
				colSpecProducerInnKpp,
				colSpecArticle,
				colSpecChoiseArticle});
			dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = SystemColors.Window;
			dataGridViewCellStyle9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle9.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = DataGridViewTriState.False;
			tableInventSpec.DefaultCellStyle = dataGridViewCellStyle9;
			tableInventSpec.Dock = DockStyle.Fill;
			tableInventSpec.Location = new Point(0, 0);
			tableInventSpec.Name = "tableInventSpec";
			dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.BackColor = SystemColors.Control;
			dataGridViewCellStyle10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
			tableInventSpec.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
			tableInventSpec.RowHeadersWidth = 25;
			tableInventSpec.Size = new Size(929, 108);
			tableInventSpec.TabIndex = 6;
			tableInventSpec.CellBeginEdit += tableActSpec_CellBeginEdit;
			tableInventSpec.CellContentClick += tableInventSpec_CellContentClick;
			tableInventSpec.CellDoubleClick += tableActSpec_CellDoubleClick;
			tableInventSpec.CellValidating += tableActSpec_CellValidating;
			tableInventSpec.CellValueChanged += tableActSpec_CellValueChanged;
			tableInventSpec.SelectionChanged += tableActSpec_SelectionChanged;
			tableInventSpec.KeyPress += tableInventSpec_KeyPress;
			// 
			// colSpecItem
			// 
			colSpecItem.HeaderText = "Ид";
			colSpecItem.Name = "colSpecItem";
			colSpecItem.ReadOnly = true;
			// 
			// colSpecAlcCode
			// 
			colSpecAlcCode.HeaderText = "Алккод";
			colSpecAlcCode.Name = "colSpecAlcCode";
			colSpecAlcCode.ReadOnly = true;
			// 
			// colSpecName
			// 
			colSpecName.HeaderText = "Наименование";
			colSpecName.Name = "colSpecName";
			colSpecName.ReadOnly = true;
			// 
			// colSpecQuantity
			// 
			dataGridViewCellStyle11.Format = "F";
			colSpecQuantity.DefaultCellStyle = dataGridViewCellStyle11;
			colSpecQuantity.HeaderText = "Количество";
			colSpecQuantity.Name = "colSpecQuantity";
			colSpecQuantity.ReadOnly = true;
			// 
			// colSpecRealQuantity
			// 
			dataGridViewCellStyle12.Format = "F";
			colSpecRealQuantity.DefaultCellStyle = dataGridViewCellStyle12;
			colSpecRealQuantity.HeaderText = "Факт. кол-во";
			colSpecRealQuantity.Name = "colSpecRealQuantity";
			// 
			// colSpecDiff
			// 
			colSpecDiff.HeaderText = "Разница";
			colSpecDiff.Name = "colSpecDiff";
			colSpecDiff.ReadOnly = true;
			// 
			// colSpecForm2
			// 
			colSpecForm2.HeaderText = "РФУ2";
			colSpecForm2.Name = "colSpecForm2";
			// 
			// colSpecForm2Choice
			// 
			colSpecForm2Choice.HeaderText = "Выбрать РФУ2";
			colSpecForm2Choice.Name = "colSpecForm2Choice";
			colSpecForm2Choice.Resizable = DataGridViewTriState.True;
			colSpecForm2Choice.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// colSpecProductVCode
			// 
			colSpecProductVCode.HeaderText = "КАП";
			colSpecProductVCode.Name = "colSpecProductVCode";
			colSpecProductVCode.ReadOnly = true;
			// 
			// colSpecCapacity
			// 
			colSpecCapacity.HeaderText = "Ёмкость";
			colSpecCapacity.Name = "colSpecCapacity";
			colSpecCapacity.ReadOnly = true;
			// 
			// colSpecProducerImpId
			// 
			colSpecProducerImpId.HeaderText = "colSpecProducerImpId";
			colSpecProducerImpId.Name = "colSpecProducerImpId";
			colSpecProducerImpId.Visible = false;
			// 
			// colSpecProducerImp
			// 
			colSpecProducerImp.HeaderText = "Производитель/Импортёр";
			colSpecProducerImp.Name = "colSpecProducerImp";
			colSpecProducerImp.ReadOnly = true;
			// 
			// colSpecProducerInnKpp
			// 
			colSpecProducerInnKpp.HeaderText = "ИНН/КПП производитель/импортёр";
			colSpecProducerInnKpp.Name = "colSpecProducerInnKpp";
			colSpecProducerInnKpp.ReadOnly = true;
			// 
			// colSpecArticle
			// 
			colSpecArticle.HeaderText = "Артикул";
			colSpecArticle.Name = "colSpecArticle";
			// 
			// colSpecChoiseArticle
			// 
			colSpecChoiseArticle.HeaderText = "Выбор артикула";
			colSpecChoiseArticle.Name = "colSpecChoiseArticle";
			// 
			// panelButtonsAddDel
			// 
			panelButtonsAddDel.Controls.Add(btnAdd);
			panelButtonsAddDel.Controls.Add(btnDel);
			panelButtonsAddDel.Dock = DockStyle.Top;
			panelButtonsAddDel.Location = new Point(0, 0);
			panelButtonsAddDel.Name = "panelButtonsAddDel";
			panelButtonsAddDel.Size = new Size(929, 33);
			panelButtonsAddDel.TabIndex = 9;
			// 
			// btnAdd
			// 
			btnAdd.Enabled = false;
			btnAdd.Location = new Point(3, 3);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new Size(75, 23);
			btnAdd.TabIndex = 0;
			btnAdd.Text = "Добавить";
			btnAdd.UseVisualStyleBackColor = true;
			btnAdd.Visible = false;
			btnAdd.Click += btnAdd_Click;
			// 
			// btnDel
			// 
			btnDel.Location = new Point(84, 3);
			btnDel.Name = "btnDel";
			btnDel.Size = new Size(75, 23);
			btnDel.TabIndex = 1;
			btnDel.Text = "Удалить";
			btnDel.UseVisualStyleBackColor = true;
			btnDel.Visible = false;
			btnDel.Click += btnDel_Click;
			// 
			// panel4
			// 
			panel4.Controls.Add(tableInventMarks);
			panel4.Dock = DockStyle.Fill;
			panel4.Location = new Point(0, 34);
			panel4.Name = "panel4";
			panel4.Size = new Size(929, 96);
			panel4.TabIndex = 8;
			// 
			// tableInventMarks
			// 
			tableInventMarks.AllowUserToAddRows = false;
			tableInventMarks.AllowUserToDeleteRows = false;
			tableInventMarks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle13.BackColor = SystemColors.Control;
			dataGridViewCellStyle13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle13.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle13.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle13.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle13.WrapMode = DataGridViewTriState.True;
			tableInventMarks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
			tableInventMarks.ColumnHeadersHeight = 21;
			tableInventMarks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			tableInventMarks.Columns.AddRange(new DataGridViewColumn[] {
				colMarkCode,
				colMarkBar,
				colMarkBoxNumber});
			dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle14.BackColor = SystemColors.Window;
			dataGridViewCellStyle14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle14.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle14.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle14.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle14.WrapMode = DataGridViewTriState.False;
			tableInventMarks.DefaultCellStyle = dataGridViewCellStyle14;
			tableInventMarks.Dock = DockStyle.Fill;
			tableInventMarks.Location = new Point(0, 0);
			tableInventMarks.Name = "tableInventMarks";
			tableInventMarks.ReadOnly = true;
			dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle15.BackColor = SystemColors.Control;
			dataGridViewCellStyle15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle15.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle15.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle15.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle15.WrapMode = DataGridViewTriState.True;
			tableInventMarks.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
			tableInventMarks.RowHeadersWidth = 25;
			tableInventMarks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			tableInventMarks.Size = new Size(929, 96);
			tableInventMarks.TabIndex = 6;
			// 
			// colMarkCode
			// 
			colMarkCode.HeaderText = "Коды марок";
			colMarkCode.Name = "colMarkCode";
			colMarkCode.ReadOnly = true;
			// 
			// colMarkBar
			// 
			colMarkBar.HeaderText = "ШК";
			colMarkBar.Name = "colMarkBar";
			colMarkBar.ReadOnly = true;
			// 
			// colMarkBoxNumber
			// 
			colMarkBoxNumber.HeaderText = "Номер коробки";
			colMarkBoxNumber.Name = "colMarkBoxNumber";
			colMarkBoxNumber.ReadOnly = true;
			// 
			// flowLayoutPanel4
			// 
			flowLayoutPanel4.Controls.Add(btnAddMark);
			flowLayoutPanel4.Controls.Add(btnDelMark);
			flowLayoutPanel4.Dock = DockStyle.Top;
			flowLayoutPanel4.Location = new Point(0, 0);
			flowLayoutPanel4.Name = "flowLayoutPanel4";
			flowLayoutPanel4.Size = new Size(929, 34);
			flowLayoutPanel4.TabIndex = 7;
			// 
			// btnAddMark
			// 
			btnAddMark.Location = new Point(3, 3);
			btnAddMark.Name = "btnAddMark";
			btnAddMark.Size = new Size(75, 23);
			btnAddMark.TabIndex = 0;
			btnAddMark.Text = "Добавить";
			btnAddMark.UseVisualStyleBackColor = true;
			btnAddMark.Click += btnAddMark_Click;
			// 
			// btnDelMark
			// 
			btnDelMark.Location = new Point(84, 3);
			btnDelMark.Name = "btnDelMark";
			btnDelMark.Size = new Size(75, 23);
			btnDelMark.TabIndex = 1;
			btnDelMark.Text = "Удалить";
			btnDelMark.UseVisualStyleBackColor = true;
			btnDelMark.Click += btnDelMark_Click;
			// 
			// panel2
			// 
			panel2.Controls.Add(label6);
			panel2.Controls.Add(tbRestEgaisDate);
			panel2.Controls.Add(label5);
			panel2.Controls.Add(richTbDescription);
			panel2.Controls.Add(label1);
			panel2.Controls.Add(label3);
			panel2.Controls.Add(cbType);
			panel2.Controls.Add(label2);
			panel2.Controls.Add(tbNote);
			panel2.Controls.Add(dateTimeAct);
			panel2.Controls.Add(flowLayoutPanel2);
			panel2.Dock = DockStyle.Top;
			panel2.Location = new Point(3, 3);
			panel2.Name = "panel2";
			panel2.Size = new Size(929, 111);
			panel2.TabIndex = 2;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new Point(3, 88);
			label6.Name = "label6";
			label6.Size = new Size(92, 13);
			label6.TabIndex = 54;
			label6.Text = "Остатки на дату:";
			// 
			// tbRestEgaisDate
			// 
			tbRestEgaisDate.Location = new Point(110, 85);
			tbRestEgaisDate.Name = "tbRestEgaisDate";
			tbRestEgaisDate.ReadOnly = true;
			tbRestEgaisDate.Size = new Size(152, 20);
			tbRestEgaisDate.TabIndex = 53;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new Point(568, 2);
			label5.Name = "label5";
			label5.Size = new Size(98, 13);
			label5.TabIndex = 31;
			label5.Text = "Описание товара:";
			// 
			// richTbDescription
			// 
			richTbDescription.Location = new Point(571, 21);
			richTbDescription.Name = "richTbDescription";
			richTbDescription.ReadOnly = true;
			richTbDescription.Size = new Size(333, 77);
			richTbDescription.TabIndex = 30;
			richTbDescription.Text = "";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(342, 34);
			label1.Name = "label1";
			label1.Size = new Size(86, 13);
			label1.TabIndex = 25;
			label1.Text = "Тип документа:";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new Point(3, 62);
			label3.Name = "label3";
			label3.Size = new Size(73, 13);
			label3.TabIndex = 25;
			label3.Text = "Примечание:";
			// 
			// cbType
			// 
			cbType.DropDownStyle = ComboBoxStyle.DropDownList;
			cbType.Enabled = false;
			cbType.FormattingEnabled = true;
			cbType.Items.AddRange(new object[] {
				"Полная",
				"Частичная"});
			cbType.Location = new Point(444, 31);
			cbType.Name = "cbType";
			cbType.Size = new Size(121, 21);
			cbType.TabIndex = 24;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(3, 39);
			label2.Name = "label2";
			label2.Size = new Size(93, 13);
			label2.TabIndex = 24;
			label2.Text = "Дата документа:";
			// 
			// tbNote
			// 
			tbNote.Location = new Point(110, 59);
			tbNote.Name = "tbNote";
			tbNote.Size = new Size(455, 20);
			tbNote.TabIndex = 23;
			tbNote.TextChanged += tbNote_TextChanged;
			// 
			// dateTimeAct
			// 
			dateTimeAct.CustomFormat = "";
			dateTimeAct.Format = DateTimePickerFormat.Short;
			dateTimeAct.Location = new Point(110, 33);
			dateTimeAct.Name = "dateTimeAct";
			dateTimeAct.Size = new Size(100, 20);
			dateTimeAct.TabIndex = 22;
			dateTimeAct.ValueChanged += dateTimeAct_ValueChanged;
			// 
			// flowLayoutPanel2
			// 
			flowLayoutPanel2.Controls.Add(btnSave);
			flowLayoutPanel2.Controls.Add(btnClose);
			flowLayoutPanel2.Location = new Point(0, 0);
			flowLayoutPanel2.Name = "flowLayoutPanel2";
			flowLayoutPanel2.Size = new Size(565, 30);
			flowLayoutPanel2.TabIndex = 0;
			// 
			// btnSave
			// 
			btnSave.Location = new Point(3, 3);
			btnSave.Name = "btnSave";
			btnSave.Size = new Size(75, 23);
			btnSave.TabIndex = 0;
			btnSave.Text = "Сохранить";
			btnSave.UseVisualStyleBackColor = true;
			btnSave.Click += btnSave_Click;
			// 
			// btnClose
			// 
			btnClose.Location = new Point(84, 3);
			btnClose.Name = "btnClose";
			btnClose.Size = new Size(75, 23);
			btnClose.TabIndex = 1;
			btnClose.Text = "Закрыть";
			btnClose.UseVisualStyleBackColor = true;
			btnClose.Click += btnClose_Click;
			// 
			// PanelInventoryR1
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tabControlMain);
			Name = "PanelInventoryR1";
			Size = new Size(943, 420);
			tabControlMain.ResumeLayout(false);
			tabPageDocs.ResumeLayout(false);
			splitContainer2.Panel1.ResumeLayout(false);
			splitContainer2.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer2).EndInit();
			splitContainer2.ResumeLayout(false);
			((ISupportInitialize)tableInvent).EndInit();
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			((ISupportInitialize)tableInventActs).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			flowLayoutPanel1.ResumeLayout(false);
			flowLayoutPanel5.ResumeLayout(false);
			flowLayoutPanel5.PerformLayout();
			tabPageActSpec.ResumeLayout(false);
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			panel3.ResumeLayout(false);
			((ISupportInitialize)tableInventSpec).EndInit();
			panelButtonsAddDel.ResumeLayout(false);
			panel4.ResumeLayout(false);
			((ISupportInitialize)tableInventMarks).EndInit();
			flowLayoutPanel4.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			flowLayoutPanel2.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}
