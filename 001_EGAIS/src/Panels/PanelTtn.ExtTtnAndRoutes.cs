/*
 * These are the event handlers of a WinForms panel that edits a waybill (`currentTtn`) and its
 * specification grid (`tableTTNSpec`). One group links specification rows to an external waybill,
 * removes that link, or flags a row as having no external counterpart. Another group creates,
 * edits, sends and cancels routes for the waybill. The handlers share the grids, `currentTtn`,
 * `Requisites` and the `isModify`/`isCellEdit` flags. After any database or UTM change they call
 * `tabControl2_SelectedIndexChanged`, which reloads only the bottom tab that is currently visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using libMain;
using libMain.Database;
using libMain.QueriesToUtm;
using talveRia.Dialog;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;
using EGAIS.Properties;
using EGAIS.Utils;

namespace EGAIS.Panels
{
	public partial class PanelTtn : MainPanelClass
	{
		/// <summary>
		/// When a row is added to the external-waybill grid, this looks for the specification row
		/// whose external-item cell equals the new row's first cell. If one is found, it greys out
		/// the new row, runs `CheckExtTtnSpec` on the pair and copies the specification id into the
		/// new row's second cell.
		/// </summary>
		private void tableExtTtn_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// `IndexOf` returns -1 when no row matches, and in that case the added row is left
			// untouched.
			int num = UtilsDataGrid.IndexOf(tableTTNSpec, colTtnSpecExtTtnItem.Index, tableExtTtn.Rows[e.RowIndex].Cells[0].Value.ToString());
			if (num != -1)
			{
				tableExtTtn.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGray;
				CheckExtTtnSpec(num, e.RowIndex);
				tableExtTtn.Rows[e.RowIndex].Cells[1].Value = tableTTNSpec.Rows[num].Cells[ColTtnSpecId.Index].Value;
			}
		}

		/// <summary>
		/// Removes the external-waybill link, both from the database and from the screen. A null
		/// `sender` skips the confirmation question, so the method can also be called from code.
		/// </summary>
		private void btnDelExtTtn_Click(object sender, EventArgs e)
		{
			// Nothing happens when `LinkToExtTtn` is set and the waybill `Type` is 1.
			if (!Requisites.Utm.LinkToExtTtn || currentTtn.Type != 1)
			{
				if (btnSave.Enabled && !string.IsNullOrEmpty(tbExtTtnNumber.Text) && (sender == null || Messages.Question(this, "Удалить связь с ТТН?") != DialogResult.No))
				{
					DbFunc.ExecuteNonQuery("update WayBill set ExtTtn=null where id=" + currentTtn.Id, (SqlParameter[])null);
					tbExtTtnNumber.Text = string.Empty;
					splitContainerExtTTN.Panel2.Visible = false;
					// Moving the splitter to the container's full width collapses the external
					// panel, so the area goes back to its unlinked layout.
					splitContainerExtTTN.SplitterDistance = splitContainerExtTTN.Width;
					// Clearing each row's external-item cell and row colour undoes what
					// `tableExtTtn_RowsAdded` set when the rows were linked.
					foreach (DataGridViewRow row in (IEnumerable)tableTTNSpec.Rows)
					{
						row.Cells[colTtnSpecExtTtnItem.Index].Value = null;
						row.DefaultCellStyle.BackColor = Color.Empty;
					}
					// Refreshes the views that depend on the selected specification row, now that
					// the links are cleared.
					tableTTNSpec_SelectionChanged(sender, e);
				}
			}
		}

		/// <summary>
		/// Marks the current specification row as having no counterpart in the external waybill. It
		/// writes 0 to the external-item cell, so the cell is no longer empty, which blocks a
		/// second run and tells the row apart from one that was never linked.
		/// </summary>
		private void btnExtNull_Click(object sender, EventArgs e)
		{
			// `?.ToString() + string.Empty` turns a null cell into "". A row that is unlinked,
			// whether null or empty, is the only kind that passes.
			if (btnSave.Enabled && tableTTNSpec.CurrentRow != null && currentTtn.Type != 1 && string.IsNullOrEmpty(tableTTNSpec.CurrentRow.Cells[colTtnSpecExtTtnItem.Index].Value?.ToString() + string.Empty))
			{
				tableTTNSpec.CurrentRow.Cells[colTtnSpecExtTtnItem.Index].Value = 0;
				tableTTNSpec.CurrentRow.Cells[ColTtnSpecArticle.Index].Value = null;
				// The fact quantity is set to 0 and highlighted, showing that nothing was received
				// for this position.
				tableTTNSpec.CurrentRow.Cells[ColTtnSpecQuantityFact.Index].Value = 0;
				tableTTNSpec.CurrentRow.Cells[ColTtnSpecQuantityFact.Index].Style.BackColor = Color.OrangeRed;
				tableTTNSpec.CurrentRow.DefaultCellStyle.BackColor = Color.LightGray;
				string posId = tableTTNSpec.CurrentRow.Cells[ColTtnSpecId.Index].Value?.ToString() ?? string.Empty;
				// Marks loaded from the waybill itself are kept but set back to unscanned. A
				// return value of -2 is treated as a failed statement.
				if (DbFunc.ExecuteNonQuery("update WayBillMark set IsScanned=0 where IsTTN=1 and PosId=@PosId and BaseId=" + currentTtn.Id, new SqlParameter[] { new SqlParameter("@PosId", posId) }) == -2)
				{
					Messages.Error(this, Resources.ErrorRunScript);
				}
				// Marks not flagged `IsTTN` are deleted for this position.
				if (DbFunc.ExecuteNonQuery("delete from WayBillMark where (IsTTN is null or IsTTN=0) and PosId=@PosId and BaseId=" + currentTtn.Id, new SqlParameter[] { new SqlParameter("@PosId", posId) }) == -2)
				{
					Messages.Error(this, Resources.ErrorRunScript);
				}
				// Reloads the marks grid so it shows the database changes made above.
				FillTableMarkCode(tableTTNSpec.CurrentRow.Cells[ColTtnSpecId.Index].Value.ToString());
			}
		}

		/// <summary>
		/// Double-clicking the transport-id cell of an act opens a new query tab filtered by that
		/// id.
		/// </summary>
		private void tableWayBillActs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex == colActsTransportId.Index)
			{
				Dictionary<EnumFilter, string> dictionary = new Dictionary<EnumFilter, string>();
				dictionary[EnumFilter.ByTransportId] = tableWayBillActs.Rows[e.RowIndex].Cells[colActsTransportId.Index].Value.ToString();
				MainForm.ExecCreateNewTab(dictionary, EnumTabType.Query);
			}
		}

		/// <summary>
		/// Linking goes through the same handler as the menu item, so both entry points behave the
		/// same way.
		/// </summary>
		private void btnLinkExtTtn_Click(object sender, EventArgs e)
		{
			miChoiceExtTTN_Click(sender, e);
		}

		/// <summary>
		/// Clears the editing flag that other handlers check while a cell is being edited.
		/// </summary>
		private void tableTTNSpec_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			isCellEdit = false;
		}

		private void IsModify_TextChanged(object sender, EventArgs e)
		{
			isModify = true;
		}

		private void cbOwnership_CheckedChanged(object sender, EventArgs e)
		{
			isModify = true;
		}

		/// <summary>
		/// Creates a route from the selected waybill. The guard lets type 0 through only with
		/// status 0, type 1 only with status 3, and any other type freely. It also needs a
		/// non-empty InformB registration id.
		/// </summary>
		private void btnRouteCreate_Click(object sender, EventArgs e)
		{
			if (tableTTN.CurrentRow != null && (currentTtn.Type != 0 || currentTtn.Status == 0) && (currentTtn.Type != 1 || currentTtn.Status == 3) && !string.IsNullOrEmpty(tableTTN.CurrentRow.Cells[colTtnInformBReg.Index].Value?.ToString() + string.Empty))
			{
				talveRia.xsd_V2.v4.Route route = new talveRia.xsd_V2.v4.Route();
				// The parent route is the waybill's existing route id when there is one, otherwise
				// its InformB registration id. The number is the waybill number in both cases.
				if (string.IsNullOrEmpty(tableTTN.CurrentRow.Cells[colTtnRouteId.Index].Value?.ToString() + string.Empty))
				{
					route.ParentRoutes = new string[1]
					{
						tableTTN.CurrentRow.Cells[colTtnInformBReg.Index].Value.ToString()
					};
					route.NUMBER = tableTTN.CurrentRow.Cells[colTtnNumber.Index].Value.ToString();
				}
				else
				{
					route.ParentRoutes = new string[1]
					{
						tableTTN.CurrentRow.Cells[colTtnRouteId.Index].Value.ToString()
					};
					route.NUMBER = tableTTN.CurrentRow.Cells[colTtnNumber.Index].Value.ToString();
				}
				DNewRoute dNewRoute = new DNewRoute(route);
				if (dNewRoute.ShowDialog() == DialogResult.OK)
				{
					route = dNewRoute.GetRoute();
					// `WBRegId` is set after the dialog closes, so the dialog cannot change it.
					route.WBRegId = tableTTN.CurrentRow.Cells[colTtnInformBReg.Index].Value.ToString();
					// The quantity is the sum of `RealQuantity` over the specification rows. A
					// null sum becomes "", and the quantity ends up 0.
					string value = DbFunc.GetObject("select SUM(RealQuantity) from DocSpec where DocId=" + currentTtn.Id, (SqlParameter[])null)?.ToString() + string.Empty;
					decimal result;
					if (!decimal.TryParse(value, out result))
					{
						// Second try for a culture that uses a comma as the decimal separator. For
						// example, "12.5" fails the first parse there, and "12,5" then parses to
						// 12.5. If both parses fail, the result is 0.
						decimal.TryParse(value.Replace('.', ','), out result);
					}
					route.Quantity = result;
					// Passes 0 as the route id, whereas `btnEdit_Click` passes the id of the
					// selected route row.
					ResultFunc resultFunc = DbFunc.SaveRoute(route, 0, currentTtn.Id);
					if (!resultFunc.Result)
					{
						Messages.Error(this, resultFunc.Mess);
					}
					else
					{
						tabControl2_SelectedIndexChanged(sender, e);
					}
				}
			}
		}

		/// <summary>
		/// Loads data only for the selected bottom tab, each query filtered by `BaseId` =
		/// `currentTtn.Id`. Any other tab leaves the grids as they are.
		/// </summary>
		private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControlBottom.SelectedTab == tabPageRoute)
			{
				string query = "select id, Number, Date, Ownership, RegId, ParentRouteId, Status, Quantity, TransportId, FName, Error from Route where BaseId=" + currentTtn.Id + " order by id desc";
				DbFunc.GetTable(tableRoute, query, (SqlParameter[])null);
			}
			else if (tabControlBottom.SelectedTab == tabPageTikets)
			{
				// Joins four ticket sources with union: waybill tickets, confirm tickets, tickets
				// of the waybill's acts and tickets of its repeal requests. Each branch has the
				// same number of columns in the same order. ConfirmTicket rows put the literal
				// 'ConfirmTiket' in the TransportId column and '' in DocType.
				string query2 = "select id, [identity], TicketDate, DocId, TransportId, RegID, DocType, coalesce(ResultConclusion, OperationResult), coalesce(ResultComment, OperationComment), OperationName, fname from Tickets where DocType in ('WayBill','WAYBILL_V2','WAYBILL_V3','WAYBILL_V4') and BaseId=" + currentTtn.Id + " union select id, [Identity], TicketDate, TicketNumber, 'ConfirmTiket', WBRegId, '', IsConfirm, Note, '', fname from ConfirmTicket where BaseId=" + currentTtn.Id + " union select t.id, t.[identity], t.TicketDate, t.DocId, t.TransportId, t.RegID, t.DocType, coalesce(t.ResultConclusion, t.OperationResult), coalesce(t.ResultComment, t.OperationComment), t.OperationName, t.fname from Tickets t, WayBillAct w where t.DocType in ('waybillact', 'WayBillAct_v2', 'WayBillAct_v3', 'WAYBILLTICKET', 'WayBillAct_v4') and t.BaseId=w.Id and w.BaseId=" + currentTtn.Id + " union select t.id, t.[identity], t.TicketDate, t.DocId, t.TransportId, t.RegID, t.DocType, coalesce(t.ResultConclusion, t.OperationResult), coalesce(t.ResultComment, t.OperationComment), t.OperationName, t.fname from Tickets t, RequestRepealWB w where t.DocType in ('RequestRepealWB', 'ConfirmRepealWB') and t.BaseId=w.Id and w.BaseId=" + currentTtn.Id + " order by TicketDate";
				DbFunc.GetTable(tableWayBillTikets, query2, (SqlParameter[])null);
			}
			else if (tabControlBottom.SelectedTab == tabPageActs)
			{
				string query3 = "select id, ActNumber, ActDate, IsAccepted, Note, Status, fname, TransportId from WayBillAct where BaseId=" + currentTtn.Id + " order by ActDate";
				DbFunc.GetTable(tableWayBillActs, query3, (SqlParameter[])null);
			}
			else if (tabControlBottom.SelectedTab == tabPage3)
			{
				string query4 = "select RequestNumber, RequestDate, [Status], [type], note, TransportId, fname from RequestRepealWB where baseid=" + currentTtn.Id + " order by id";
				DbFunc.GetTable(tableRequestRepealWB, query4, (SqlParameter[])null);
			}
		}

		/// <summary>
		/// Edits the selected route. It uses the same waybill guard as creation and accepts only a
		/// route row whose status is "0".
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (tableTTN.CurrentRow != null && (currentTtn.Type != 0 || currentTtn.Status == 0) && (currentTtn.Type != 1 || currentTtn.Status == 3) && !string.IsNullOrEmpty(tableTTN.CurrentRow.Cells[colTtnInformBReg.Index].Value?.ToString() + string.Empty) && tableRoute.CurrentRow != null && tableRoute.CurrentRow.Cells[colRouteStatus.Index].Value.ToString().Equals("0"))
			{
				ResultFunc route = DbFunc.GetRoute(tableRoute.CurrentRow.Cells[colRouteId.Index].Value.ToString());
				if (route.Result)
				{
					DNewRoute dNewRoute = new DNewRoute((talveRia.xsd_V2.v4.Route)route.Obj);
					if (dNewRoute.ShowDialog() == DialogResult.OK)
					{
						talveRia.xsd_V2.v4.Route route2 = dNewRoute.GetRoute();
						// Quantity and `WBRegId` come from the stored route, not from the dialog,
						// so editing cannot change them.
						route2.Quantity = ((talveRia.xsd_V2.v4.Route)route.Obj).Quantity;
						route2.WBRegId = ((talveRia.xsd_V2.v4.Route)route.Obj).WBRegId;
						// The `route` variable is reused to hold the save result.
						route = DbFunc.SaveRoute(route2, int.Parse(tableRoute.CurrentRow.Cells[colRouteId.Index].Value.ToString()), currentTtn.Id);
						if (route.Result)
						{
							tabControl2_SelectedIndexChanged(sender, e);
						}
						else
						{
							Messages.Error(this, route.Mess);
						}
					}
				}
				else
				{
					Messages.Error(this, route.Mess);
				}
			}
		}

		/// <summary>
		/// Clicking the file-name cell opens that file. Clicking a non-empty error cell shows its
		/// text in a log dialog.
		/// </summary>
		private void tableRoute_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex != -1)
			{
				if (e.ColumnIndex == colRouteFName.Index)
				{
					UtilsMore.OpenFile(tableRoute.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
				}
				else if (e.ColumnIndex == colRouteError.Index && !string.IsNullOrEmpty(tableRoute.Rows[e.RowIndex].Cells[colRouteError.Index].Value.ToString()))
				{
					new DLog(tableRoute.Rows[e.RowIndex].Cells[colRouteError.Index].Value.ToString()).ShowDialog();
				}
			}
		}

		/// <summary>
		/// Double-clicking a route's transport id opens a query tab filtered by that id, just as
		/// the acts grid does.
		/// </summary>
		private void tableRoute_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex == colRouteTransportId.Index)
			{
				Dictionary<EnumFilter, string> dictionary = new Dictionary<EnumFilter, string>();
				dictionary[EnumFilter.ByTransportId] = tableRoute.Rows[e.RowIndex].Cells[colRouteTransportId.Index].Value.ToString();
				MainForm.ExecCreateNewTab(dictionary, EnumTabType.Query);
			}
		}

		/// <summary>
		/// Sends a route with status "0" to UTM, after confirmation. The route is reloaded from the
		/// database and placed in a `Documents` envelope with the organisation's FSRAR id.
		/// </summary>
		private void btnRouteSend_Click(object sender, EventArgs e)
		{
			if (tableTTN.CurrentRow != null && (currentTtn.Type != 0 || currentTtn.Status == 0) && (currentTtn.Type != 1 || currentTtn.Status == 3) && tableRoute.CurrentRow != null && tableRoute.CurrentRow.Cells[colRouteStatus.Index].Value.ToString().Equals("0") && Messages.Question(this, EGAIS.Properties.Resources.QuestionSendDocToEgais) != DialogResult.No)
			{
				ResultFunc route = DbFunc.GetRoute(tableRoute.CurrentRow.Cells[colRouteId.Index].Value.ToString());
				if (!route.Result)
				{
					Messages.Error(this, route.Mess);
					return;
				}
				Documents documents = new Documents();
				documents.Owner = new SenderInfo
				{
					FSRAR_ID = Requisites.FsrarId
				};
				documents.Version = "1.0";
				documents.Document = new DocBody();
				documents.Document.Item = route.Obj;
				documents.Document.ItemElementName = ItemChoiceType.Route;
				// The wait cursor covers the call to UTM and is set back to the default once it
				// returns.
				base.Cursor = Cursors.WaitCursor;
				route = QueryToUtm.SendRoute(documents, int.Parse(tableRoute.CurrentRow.Cells[colRouteId.Index].Value.ToString()));
				base.Cursor = Cursors.Default;
				if (route.Result)
				{
					Messages.Information(this, EGAIS.Properties.Resources.DocSended);
					tabControl2_SelectedIndexChanged(sender, e);
				}
				else
				{
					Messages.Error(this, EGAIS.Properties.Resources.DocNotSended + route.Mess);
				}
			}
		}

		/// <summary>
		/// Cancels a route whose status is "3"; `3.ToString()` gives "3". The cancel document
		/// carries the route's registration id and today's date, while the local row id is passed
		/// to `SendCancelRoute`.
		/// </summary>
		private void btnRouteCancel_Click(object sender, EventArgs e)
		{
			if (tableTTN.CurrentRow != null && (currentTtn.Type != 0 || currentTtn.Status == 0) && (currentTtn.Type != 1 || currentTtn.Status == 3) && tableRoute.CurrentRow != null && tableRoute.CurrentRow.Cells[colRouteStatus.Index].Value.ToString().Equals(3.ToString()) && Messages.Question(this, "Отменить выделенную транспортную накладную?") != DialogResult.No)
			{
				talveRia.xsd_V2.v4.CancelRoute cancelRoute = new talveRia.xsd_V2.v4.CancelRoute();
				cancelRoute.Date = DateTime.Now;
				cancelRoute.RouteId = tableRoute.CurrentRow.Cells[colRouteRegId.Index].Value.ToString();
				Documents documents = new Documents();
				documents.Owner = new SenderInfo
				{
					FSRAR_ID = Requisites.FsrarId
				};
				documents.Version = "1.0";
				documents.Document = new DocBody();
				documents.Document.Item = cancelRoute;
				documents.Document.ItemElementName = ItemChoiceType.CancelRoute;
				base.Cursor = Cursors.WaitCursor;
				ResultFunc resultFunc = QueryToUtm.SendCancelRoute(documents, tableRoute.CurrentRow.Cells[colRouteId.Index].Value.ToString());
				base.Cursor = Cursors.Default;
				if (resultFunc.Result)
				{
					Messages.Information(this, EGAIS.Properties.Resources.DocSended);
					tabControl2_SelectedIndexChanged(sender, e);
				}
				else
				{
					Messages.Error(this, EGAIS.Properties.Resources.DocNotSended + resultFunc.Mess);
				}
			}
		}

		/// <summary>
		/// `KeyData` equal to Return means Enter with no modifier keys; that key starts the mark
		/// search.
		/// </summary>
		private void tbFindMark_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
			{
				btnFindMark_Click(sender, e);
			}
		}

		/// <summary>
		/// Accepts only codes of length 68 or 150; anything else is ignored and the text stays
		/// unselected.
		/// </summary>
		private void btnFindMark_Click(object sender, EventArgs e)
		{
			string text = tbFindMark.Text.Trim();
			if (text.Length == 68 || text.Length == 150)
			{
				// `MarkContains` returns a value that is then looked up in the specification id
				// column, so it selects the position that holds the mark.
				string value = MarkContains(text);
				int num = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecId.Index, value);
				if (num != -1)
				{
					tableTTNSpec.CurrentCell = tableTTNSpec.Rows[num].Cells[ColTtnSpecId.Index];
					// Reloading the selection fills the marks grid for that position before the
					// mark itself is searched for in it.
					tableTTNSpec_SelectionChanged(sender, e);
					num = UtilsDataGrid.IndexOf(tableMarks, colMarkCode.Index, text);
					if (num != -1)
					{
						tableMarks.CurrentCell = tableMarks.Rows[num].Cells[colMarkCode.Index];
					}
				}
				// Selecting all the text lets the next scan or typed code replace it.
				tbFindMark.SelectAll();
			}
		}

		/// <summary>
		/// Standard designer disposal: the `components` container is disposed when `disposing` is
		/// true, then the base class is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
