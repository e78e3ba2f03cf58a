/*
 * Lists Form1 records, joined with product (ap) and client data, in the main grid; the selected
 * record's MarkInfo rows and Form1LinkFiles rows go to two lower grids. The filter dictionary
 * decides which WHERE clause FillTableFormAB adds. The constructor, Find, the search box and the
 * refresh button change that dictionary. Edits to the real bottling date, GTD and entry date cells
 * are written to Form1 as soon as they change; CellValidating first rejects dates that do not
 * parse. Attached files are added, deleted, commented and reordered with direct database commands,
 * and the file grid is then reread from the current main row's id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using talveRia.Enums;
using talveRia.Utils;
using talveRia.Panel;

namespace EGAIS.Panels
{
	[SuppressMessage("ReSharper", "LocalizableElement")]
	public partial class PanelForm1 : MainPanelClass
	{
		/// <summary>
		/// Shared by FillTableFormAB and the handlers that change it; empty means no WHERE clause.
		/// After the second constructor or Find it is the caller's own dictionary instance, so the
		/// Clear calls below empty that same instance.
		/// </summary>
		private Dictionary<EnumFilter, string> filter = new Dictionary<EnumFilter, string>();

		public PanelForm1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs the default constructor first so the grids exist; no query runs until Init.
		/// </summary>
		public PanelForm1(Dictionary<EnumFilter, string> f) : this()
		{
			filter = f;
		}

		/// <summary>
		/// Every recognised filter key appends its own " where" fragment and replaces sp; keys not
		/// handled here add nothing.
		/// </summary>
		private void FillTableFormAB()
		{
			// The twenty selected columns follow the order of the grid's twenty columns. When KPP
			// is null, coalesce yields "INN/" rather than null.
			string q = @"SELECT f.id, f.[informregid], f.DocNumber, f.DocDate, f.Client, cl1.shortname, cl1.inn+'/'+coalesce(cl1.kpp,''), f.alccode, a.shortname, f.quantity, f.bottlingdate, f.egaisdate, f.egaisnumber, f.marktype, f.GTDNUMBER, f.GTDDate, f.RealBottlingDate, f.gtd, f.DateEntry, a.Capacity FROM Form1 f left join ap a on f.alccode=a.alccode left join Clients cl1 on f.Client=cl1.clientregid ";

			SqlParameter[] sp = null;
			foreach (KeyValuePair<EnumFilter, string> pair in filter)
			{
				switch (pair.Key)
				{
					case EnumFilter.ByRegId:
						q += " where f.informregid=@informregid";
						sp = new[] { new SqlParameter("@informregid", pair.Value) };
						break;
					case EnumFilter.ByRegIds:
						List<SqlParameter> listParams = new List<SqlParameter>();
						q += " where f.informregid in (" + BuildInList(pair.Value, listParams) + ")";
						sp = listParams.ToArray();
						break;
					case EnumFilter.ByNameAlcCode:
						q += " where f.InformRegId like @text or f.AlcCode like @text";
						// The % on both sides lets LIKE match the text anywhere in the
						// registration id or the alcohol code.
						sp = new[] { new SqlParameter("@text", "%" + pair.Value + "%") };
						break;
				}
			}

			DbFunc.GetTable(tableForm1, q, sp);
			// The previous mark rows belonged to a row that may no longer be shown.
			tableMarkF1.Rows.Clear();
		}

		private static string BuildInList(string list, List<SqlParameter> parameters)
		{
			List<string> names = new List<string>();
			foreach (string part in (list ?? string.Empty).Split(','))
			{
				string item = part.Trim();
				if (item.Length == 0)
					continue;
				if (item.Length >= 3 && (item[0] == 'N' || item[0] == 'n') && item[1] == '\'')
					item = item.Substring(1);
				if (item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\'')
					item = item.Substring(1, item.Length - 2).Replace("''", "'");
				// Naming by the list's current count gives sequential, unique names.
				string name = "@list" + parameters.Count;
				parameters.Add(new SqlParameter(name, item));
				names.Add(name);
			}
			return names.Count == 0 ? "null" : string.Join(", ", names.ToArray());
		}

		/// <summary>
		/// The id is joined into the query text, so it must be the numeric id taken from the main
		/// grid.
		/// </summary>
		private void FillTableMarks(string id)
		{
			string q = "select [identity], last, rank, start from MarkInfo where DocType=" + (int)EnumTabType.Form1 + " and DocId=" + id;
			DbFunc.GetTable(tableMarkF1, q, null);
		}

		#region MainPanelClass+

		public override EnumTabType GetTabType()
		{
			return EnumTabType.Form1;
		}

		public override int GetDocId()
		{
			// Returns -1 rather than the id of any single record.
			return -1;
		}

		public override string GetTip()
		{
			return "Форма 1 (Справка А)";
		}

		public override bool Closing()
		{
			// Closing is never blocked, because each edit is saved as soon as it is made.
			return true;
		}

		public override void Init()
		{
			FillTableFormAB();
		}

		public override void UpdatePanel(bool noCloseDoc = false)
		{
		}

		public override void Find(Dictionary<EnumFilter, string> f)
		{
			filter = f;
			FillTableFormAB();
		}

		public override ToolStripItem[] GetMenu()
		{
			return null;
		}

		#endregion

		public override Control GetBarcodeControl()
		{
			return null;
		}

		/// <summary>
		/// Clicks on the header row (-1) are ignored. The name or alcohol-code column opens an Ap
		/// tab for that code. The producer column opens a Kontragent tab using the hidden producer
		/// id. Any other column loads the row's marks.
		/// </summary>
		private void tableFormAB_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e == null || e.RowIndex == -1)
				return;

			//перейти к просмотру алкогольной продукции
			if (e.ColumnIndex == colFormABAPName.Index || e.ColumnIndex == colFormABAlcCode.Index)
			{
				EGAIS.MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>
				                                {
					                                {
						                                EnumFilter.ByAlcCode,
						                                tableForm1.Rows[e.RowIndex].Cells[colFormABAlcCode.Index].Value.ToString()
					                                }
				                                },
				                                EnumTabType.Ap);
			}
			else if (e.ColumnIndex == colFormABProducer.Index)
			{
				EGAIS.MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string>
				                                {
					                                {
						                                EnumFilter.ByRegId,
						                                tableForm1.Rows[e.RowIndex].Cells[colFormABProducerId.Index].Value.ToString
						                                ()
					                                }
				                                } ,EnumTabType.Kontragent);
			}
			else
			{
				string id = tableForm1.Rows[e.RowIndex].Cells[colFormABId.Name].Value.ToString();
				FillTableMarks(id);
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			// Clearing the filter makes the reload return every record.
			filter.Clear();
			FillTableFormAB();
			tableMarkF1.Rows.Clear();
		}

		/// <summary>
		/// When both values are non-null they are compared as ordinal text, so numbers sort as
		/// strings: "10" comes before "9". If either value is null, the grid's own comparison is
		/// used.
		/// </summary>
		private void tableFormAB_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			if (e.CellValue1 == null || e.CellValue2 == null)
			{
				e.Handled = false;
				return;
			}

			e.SortResult = String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString(), StringComparison.Ordinal);
			e.Handled = true;
		}

		/// <summary>
		/// Writes an edited cell straight to Form1, keyed by the hidden id column. Date text that
		/// is null or does not parse is stored as NULL.
		/// </summary>
		private void tableFormAB_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex == -1)
				return;

			if (e.ColumnIndex == colFormABRealBottlingDate.Index)
			{
				DateTime dateResult;
				DateTime? dValue = tableForm1.Rows[e.RowIndex].Cells[colFormABRealBottlingDate.Index].Value != null && DateTime.TryParse(tableForm1.Rows[e.RowIndex].Cells[colFormABRealBottlingDate.Index].Value.ToString(), out dateResult) ? (DateTime?)dateResult : null;
				string q = "update Form1 set RealBottlingDate=@RealBottlingDate where id=" + tableForm1.Rows[e.RowIndex].Cells[colFormABId.Index].Value;
				SqlParameter[] sp = new[] { new SqlParameter("@RealBottlingDate", dValue ?? (object)DBNull.Value) };
				DbFunc.ExecuteNonQuery(q, sp);
			}
			else if (e.ColumnIndex == colFormABGTD.Index)
			{
				string q = "update Form1 set gtd=@gtd where id=" + tableForm1.Rows[e.RowIndex].Cells[colFormABId.Index].Value;
				// A null GTD cell is sent as DBNull; any other value is passed unchanged.
				SqlParameter[] sp = new[] { new SqlParameter("@gtd", tableForm1.Rows[e.RowIndex].Cells[colFormABGTD.Index].Value ?? DBNull.Value) };
				DbFunc.ExecuteNonQuery(q, sp);
			}
			else if (e.ColumnIndex == colFormABDateEntry.Index)
			{
				DateTime dateResult;
				DateTime? dValue = tableForm1.Rows[e.RowIndex].Cells[colFormABDateEntry.Index].Value != null && DateTime.TryParse(tableForm1.Rows[e.RowIndex].Cells[colFormABDateEntry.Index].Value.ToString(), out dateResult) ? (DateTime?)dateResult : null;
				string q = "update Form1 set DateEntry=@DateEntry where id=" + tableForm1.Rows[e.RowIndex].Cells[colFormABId.Index].Value;
				SqlParameter[] sp = new[] { new SqlParameter("@DateEntry", dValue ?? (object)DBNull.Value) };
				DbFunc.ExecuteNonQuery(q, sp);
			}
		}

		/// <summary>
		/// Only the two editable date columns are checked. Empty text is accepted and later saved
		/// as NULL; text that is not a date cancels the edit and keeps focus in the cell.
		/// </summary>
		private void tableFormAB_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex != colFormABDateEntry.Index && e.ColumnIndex != colFormABRealBottlingDate.Index)
				return;

			if (e.FormattedValue == null || string.IsNullOrEmpty(e.FormattedValue.ToString()))
				return;

			DateTime dateResult;
			if (!DateTime.TryParse(e.FormattedValue.ToString(), out dateResult))
				e.Cancel = true;
		}

		/// <summary>
		/// Only one row is painted: any row carrying the selection colour is reset before the
		/// current row is coloured. Its attached files are then loaded.
		/// </summary>
		private void tableFormAB_SelectionChanged(object sender, EventArgs e)
		{
			if (tableForm1.CurrentRow == null)
				return;
			foreach (DataGridViewRow row in tableForm1.Rows)
			{
				if (row.DefaultCellStyle.BackColor == Requisites.ColorSelectedRow)
				{
					row.DefaultCellStyle.BackColor = Color.Empty;
				}
			}

			tableForm1.CurrentRow.DefaultCellStyle.BackColor = Requisites.ColorSelectedRow;

			FillTableLinkFiles(tableForm1.CurrentRow.Cells[colFormABId.Index].Value.ToString());
		}

		private void FillTableLinkFiles(string id)
		{
			// Sorted by Position, the value edited in the file grid's Position column.
			string s =
				"select id, Comment, [Print], FName, Position from Form1LinkFiles where baseid=" + id + " order by Position";
			DbFunc.GetTable(tableForm1Files, s, null);
		}

		/// <summary>
		/// Needs a main row, a current or selected file row, and a Yes answer. With no selected
		/// rows, the current file row is deleted. Otherwise each selected row is deleted, stopping
		/// at the first command that returns -2. The final reread makes the grid match the table
		/// even after a partial failure.
		/// </summary>
		private void btnFDel_Click(object sender, EventArgs e)
		{
			if (tableForm1.CurrentRow == null || (tableForm1Files.CurrentRow == null && tableForm1Files.SelectedRows.Count == 0) || Messages.Question(this, EGAIS.Properties.Resources.QuestionDelPosition) == DialogResult.No)
				return;

			if (tableForm1Files.SelectedRows.Count == 0)
			{
				// ReSharper disable once PossibleNullReferenceException
				if (DbFunc.ExecuteNonQuery("delete from Form1LinkFiles where id=" + tableForm1Files.CurrentRow.Cells[colFileId.Index].Value, null) == -2)
					Messages.Error(this, EGAIS.Properties.Resources.ErrorRunScript);
				else
					tableForm1Files.Rows.RemoveAt(tableForm1Files.CurrentRow.Index);
			}
			else
			{
				foreach (DataGridViewRow row in tableForm1Files.SelectedRows)
				{
					// ReSharper disable once PossibleNullReferenceException
					if (DbFunc.ExecuteNonQuery("delete from Form1LinkFiles where id=" + row.Cells[colFileId.Index].Value, null) == -2)
					{
						Messages.Error(this, EGAIS.Properties.Resources.ErrorRunScript);
						break;
					}
					else
						tableForm1Files.Rows.RemoveAt(row.Index);
				}
			}
			FillTableLinkFiles(tableForm1.CurrentRow.Cells[colFormABId.Index].Value.ToString());
		}

		private void tableForm1Files_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// The button cell holds the stored file path, which is handed to UtilsMore.OpenFile.
			if (e.RowIndex != -1 && e.ColumnIndex == colFileFName.Index)
				UtilsMore.OpenFile(tableForm1Files.Rows[e.RowIndex].Cells[colFileFName.Index].Value.ToString());
		}

		private void tableForm1Files_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// A change to either the comment or the print flag saves both columns together for
			// that row.
			if (e.RowIndex == -1 || (e.ColumnIndex != colFileComment.Index && e.ColumnIndex != colFilePrint.Index))
				return;
			string s = "update Form1LinkFiles set Comment=@Comment, [Print]=@print where id=" + tableForm1Files.Rows[e.RowIndex].Cells[colFileId.Index].Value;
			SqlParameter[] sp = new[]
			                    {
				                    new SqlParameter("@Comment", tableForm1Files.Rows[e.RowIndex].Cells[colFileComment.Index].Value),
				                    new SqlParameter("@print", tableForm1Files.Rows[e.RowIndex].Cells[colFilePrint.Index].Value)
			                    };
			if (DbFunc.ExecuteNonQuery(s, sp) == -2)
				Messages.Error(this, EGAIS.Properties.Resources.ErrorRunScript);
		}

		/// <summary>
		/// Inserts each file picked in the dialog with Print=1 and Position=0, but only if no row
		/// with the same FName and BaseId exists. A failed insert is reported and the loop goes on
		/// to the next file. The process's current directory is set from CurrentDir, or from the
		/// application folder when that setting is empty, before the inserts.
		/// </summary>
		private void btnFAdd_Click(object sender, EventArgs e)
		{
			if (tableForm1.CurrentRow == null)
				return;
			const string q = "insert into Form1LinkFiles(BaseId, FName, [Print], Position)values({0}, @fname, 1, 0)";
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Multiselect = true;
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				if (string.IsNullOrEmpty(Properties.Settings.Default.CurrentDir))
					System.IO.Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
				else
					System.IO.Directory.SetCurrentDirectory(Properties.Settings.Default.CurrentDir);
				foreach (string fileName in dialog.FileNames)
				{
					const string qs = "select 1 from Form1LinkFiles where FName=@fname and BaseId=";
					SqlParameter[] sp = new[]
					                    {
						                    new SqlParameter("@fname", fileName)
					                    };
					if (DbFunc.GetObject(qs + tableForm1.CurrentRow.Cells[colFormABId.Index].Value, sp) == null)
					{
						SqlParameter[] spi = new[]
						                     {
							                     new SqlParameter("@fname", fileName)
						                     };
						if (DbFunc.ExecuteNonQuery(string.Format(q, tableForm1.CurrentRow.Cells[colFormABId.Index].Value), spi) == -2)
						{
							Messages.Error(this, EGAIS.Properties.Resources.ErrorRunScript);
						}
					}
				}
				FillTableLinkFiles(tableForm1.CurrentRow.Cells[colFormABId.Index].Value.ToString());
			}
		}

		private void tableForm1Files_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Position is saved here at validation time, because CellValueChanged does not handle
			// this column.
			if (e.RowIndex == -1 || e.ColumnIndex != colFilePosition.Index)
				return;
			int iValue;
			// "3" runs "update ... Position=3"; "-1" or "x" cancels the edit and shows an error.
			if (int.TryParse(e.FormattedValue.ToString(), out iValue) && iValue >= 0)
			{
				if (DbFunc.ExecuteNonQuery("update Form1LinkFiles set Position=" + iValue +
							   " where id=" + tableForm1Files.Rows[e.RowIndex].Cells[colFileId.Index].Value, null) == -2)
				{
					Messages.Error(this, EGAIS.Properties.Resources.ErrorRunScript);
				}
			}
			else
			{
				e.Cancel = true;
				Messages.Error(this, EGAIS.Properties.Resources.NoCorrectEnter);
			}
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			string text = tbFilter.Text;
			// A 68-character text without spaces is replaced by Base36.DecodeAlcCode's result and
			// selected in the box.
			if (text.Length == 68 && text.IndexOf(' ') == -1)
			{
				text = Base36.DecodeAlcCode(text);
				tbFilter.Text = text;
				tbFilter.SelectAll();
			}
			// The length test uses the untrimmed text, so a single character does nothing. Two
			// spaces pass the test, then Trim leaves an empty search, which becomes LIKE '%%'.
			if (tbFilter.Text.Length > 1)
			{
					filter.Clear();
					filter.Add(EnumFilter.ByNameAlcCode, tbFilter.Text.Trim());
					FillTableFormAB();
			}
			else if (string.IsNullOrEmpty(tbFilter.Text))
			{
					filter.Clear();
					FillTableFormAB();
			}
		}

		private void tbFilter_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter runs the search; the null EventArgs is not read by btnSearch_Click.
			if (e.KeyData == Keys.Return)
				btnSearch_Click(sender, null);
		}

		private void btnDel_Click_1(object sender, EventArgs e)
		{
			if (tableForm1.CurrentRow == null)
				return;
			// After confirmation, DbFunc.DeleteForm1 is given the current row's id and the list is
			// reloaded with the same filter.
			if (Messages.Question(this, "Удалить выделенную справку?") == DialogResult.Yes)
			{
				DbFunc.DeleteForm1(tableForm1.Rows[tableForm1.CurrentRow.Index].Cells[colFormABId.Name].Value.ToString());
				FillTableFormAB();
			}
		}
	}
}
