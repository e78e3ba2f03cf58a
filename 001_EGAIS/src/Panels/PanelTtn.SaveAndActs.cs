/*
 * Saves the edited waybill (ТТН) from the panel's controls back to the database, loads its
 * specification grid, and builds and sends acts for it through QueryToUtm: confirm tickets,
 * rejection acts for each schema version, repeal confirmations and prebuilt acceptance or
 * discrepancy acts. Control runs from btnSendAct_Click into SendTtnAct, which reads the document's
 * current status from WayBill and either answers a repeal, hands off to SendActWayBillOut when the
 * row's document type is "1", or sends the act returned by DbFunc.GetWayBillAct. The methods share
 * currentTtn (Id, XsdVersion, Type), the isModify flag and the notUpdateTiket flag, which is
 * raised only around FillTableTtn refreshes. CheckModify and Closing prompt for a save through
 * SaveTtn.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using libMain.Database;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Utils;
using talveRia.xsdV2;
using talveRia.xsd_V2.v4;
using libMain;
using talveRia;
using talveRia.Dialog;
using EGAIS.Properties;
using talveRia.Panel;
using libMain.QueriesToUtm;
using Newtonsoft.Json;
using SortOrder = System.Windows.Forms.SortOrder;

namespace EGAIS.Panels
{
	public partial class PanelTtn : MainPanelClass
	{
		/// <summary>
		/// Returns false only when the user asked to save and SaveTtn failed; declining the save
		/// clears isModify and returns true, so the unsaved edits are dropped.
		/// </summary>
		private bool CheckModify()
		{
			// Splitter positions are written to Settings only while the lower panel is shown;
			// Closing persists Settings.
			if (splitContainerSpec.Panel2.Visible)
				Properties.Settings.Default.SplitterWayBill = splitContainerSpec.SplitterDistance;
			if (splitContainerExtTTN.Panel2.Visible)
				Properties.Settings.Default.SplitterWayBillExtTtn = splitContainerExtTTN.SplitterDistance;

			if (isModify)
			{
				if (Messages.Question(this, Resources.QuestionSaveDoc) == DialogResult.Yes)
				{
					if (!SaveTtn())
					{
						Messages.Error(this, Resources.ErrorSaveDoc);
						// isModify stays set on this path, so the caller can keep the panel open
						// with the edits intact.
						return false;
					}
				}
				// Reached after a successful save or after the user declined one.
				isModify = false;
			}
			return true;
		}

		/// <summary>
		/// Loads the specification rows of waybill id into tableTTNSpec with a single query,
		/// joining product, producer, importer, form A/B and inform-B data plus current rests.
		/// </summary>
		private void FillTableTtnSpec(int id)
		{
			// Capacity is 0 when ap.UnitType=1 and otherwise ap.Capacity, falling back to
			// sp.Capacity only when that is null or there is no ap row; ExpireDay defaults to 180
			// and rest quantity to 0. The sum column is RealQuantity*Price, e.g. 12 * 150.00 =
			// 1800.00. The literal '' columns return empty text in their positions.
			string sqlText = "SELECT " +
				"sp.[Identity], " +
				"sp.AlcCode, " +
				"coalesce(ap.fullname, ap.shortname), " +
				"sp.RealQuantity, " +
				"sp.Quantity, " +
				"sp.Price, " +
				"coalesce(case when ap.UnitType=1 then 0 else ap.Capacity end, sp.Capacity), " +
				"coalesce(sp.ProductVCode, ap.ProductVCode), " +
				"coalesce(/*fab1.RealBottlingDate, fab.RealBottlingDate, */fab.BottlingDate, ibsp.BottlingDate), " +
				"sp.PackId, " +
				"sp.Party, " +
				"sp.RegId, " +
				"sp.BRegId, " +
				"ibsp.InformBRegId, " +
				"'', " +
				"coalesce(cl.shortname, sp.Producer), " +
                "sp.Producer, " +
				"cl.Inn+'/'+cl.KPP, " +

				"coalesce(coalesce(cl1.ShortName, ap.ClientRegIdImp), sp.ClientRegIdImp), " +
				"coalesce(ap.ClientRegIdImp, sp.ClientRegIdImp), " +
				"cl1.Inn+'/'+cl1.KPP, " +

				"fab.Client, " +
				"coalesce(clF1.ShortName, fab.Client), " +
				"clF1.Inn+'/'+clF1.KPP, " +

				"sp.RealQuantity*sp.Price, " +
				"sp.article, " +
				"'', " +
				"'', " +
				"'', " +
				"sp.ExtTtnItem, " +
				"f2.TTNNumber, "+
				"clF1.Description, "+
				"coalesce(ap.ExpireDay,180), "+
                "coalesce(rs.Quantity,0) " +

                "FROM waybill w " +
				"inner join docspec sp on w.id=sp.Docid " +
				"left join ap on sp.alccode=ap.alccode " +
				"left join Clients cl1 on coalesce(ap.ClientRegIdImp, sp.ClientRegIdImp)=cl1.ClientRegId " +

				"LEFT JOIN Clients cl ON sp.Producer=cl.ClientRegId " +
				"LEFT JOIN TTNInformBReg AS ib ON ib.BaseId=w.id " +
				"LEFT JOIN TTNInformBRegContent AS ibsp ON ibsp.[Identity] = sp.[Identity] AND ibsp.BaseId = ib.Id " +
                "left join RestsTmp rs ON rs.AlcCode=sp.AlcCode and rs.F2RegId=sp.BRegId and rs.UtmId=" + Requisites.UtmId.ToString() + " "+

				"left join Form1 fab on sp.RegId=fab.InformRegId " +
				"left join Clients clF1 on fab.Client=clF1.ClientRegId " +
				"left join FormAB f2 on sp.BRegId=f2.InformRegId " +


				"where w.id =" + id.ToString();

			// Reloading the grid can drop the user's sort, so the column and direction are
			// captured first and re-applied at the end.
			DataGridViewColumn sortedColumn = tableTTNSpec.SortedColumn;
			SortOrder sortOrder = tableTTNSpec.SortOrder;

			DbFunc.GetTable(tableTTNSpec,sqlText);

			// With no specification rows, the marks grid is cleared so it does not keep the
			// previous document's marks.
			if (tableTTNSpec.RowCount == 0)
				tableMarks.Rows.Clear();

			if (sortedColumn != null && sortOrder != SortOrder.None)
				tableTTNSpec.Sort(sortedColumn, sortOrder == SortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
		}

		/// <summary>
		/// Handles the branch for document type "1". An ActBias status produces a ConfirmTicket,
		/// and the dialog's Yes or No chooses Accept or NonAccept. For the accepted or rejected
		/// operation statuses with no act yet, it builds a rejection WayBillAct in the schema given
		/// by xsdVersion. Other status combinations do nothing.
		/// </summary>
		private void SendActWayBillOut(EnumStatusTtn statusTtn, EnumStatusAct statusAct, string ttnInformBReg, int xsdVersion)
		{
			if (statusAct == EnumStatusAct.ActBias)
			{
				ActBias actBias = new ActBias(Requisites.AutoTransToShop, false, 1);
				DialogResult dr = actBias.ShowDialog();

				Documents outDocs = new Documents()
				{
					Owner = new SenderInfo() { FSRAR_ID = Requisites.FsrarId },
					Version = "1.0",
					Document = new DocBody()
					{
						Item = new ConfirmTicketType()
						{
							Header = new ConfirmTicketTypeHeader()
							{
								WBRegId = ttnInformBReg,
								TicketDate = DateTime.Now
							}
						},
						ItemElementName = ItemChoiceType.ConfirmTicket
					}
				};
				// Note is set only when the dialog returned non-empty text; the ticket number is
				// built from the current time to the second.
				if (!string.IsNullOrEmpty(actBias.GetNote()))
					((ConfirmTicketType)outDocs.Document.Item).Header.Note = actBias.GetNote();
				((ConfirmTicketType)outDocs.Document.Item).Header.TicketNumber =  DateTime.Now.ToString("ddMMyyyy_HHmmss");

				// Only Yes or No sends a ticket; closing the dialog any other way returns without
				// sending or refreshing.
				if (dr == DialogResult.Yes)
					((ConfirmTicketType)outDocs.Document.Item).Header.IsConfirm = ConclusionType.Accept;
				else if (dr == DialogResult.No)
					((ConfirmTicketType)outDocs.Document.Item).Header.IsConfirm = ConclusionType.NonAccept;
				else
					return;

				Cursor = Cursors.WaitCursor;
				ResultFunc result = QueryToUtm.SendConfirmAct(outDocs);
				Cursor = Cursors.Default;

				if (result.Result)
					Messages.Information(this, Resources.QuerySended);
				else
					Messages.Error(this, Resources.ErrorSendedQuery + result.Mess);

				// notUpdateTiket is held true only for the duration of the refresh, then
				// SelectRowInTable restores the selection.
				notUpdateTiket = true;
				FillTableTtn();
				notUpdateTiket = false;
				SelectRowInTable();
			}
			else if (statusTtn == EnumStatusTtn.TTNResultAccepted || statusTtn == EnumStatusTtn.TTNOperationAccepted || statusTtn == EnumStatusTtn.TTNOperationReject)
			{
				if (statusAct == EnumStatusAct.NoAct)
				{
					// Only a No answer stops here; any other answer continues to the dialog.
					if (Messages.Question(this, "Отправить акт отказа?") == DialogResult.No)
						return;

					ActBias actBias = new ActBias(Requisites.AutoTransToShop, Requisites.ForciblyTransToShop, 3);
					if (actBias.ShowDialog() == DialogResult.Yes)
					{
						Documents outDocs = new Documents()
						{
							Owner = new SenderInfo() { FSRAR_ID = Requisites.FsrarId },
							Version = "1.0",
							Document = new DocBody()

						};

						ResultFunc result;

						// Version 4 also attaches Transport with ChangeOwnership N. Versions 2 to
						// 4 use NotAccepted, while version 1 uses Rejected and an empty Content
						// array.
						if (xsdVersion == 4)
						{
							outDocs.Document.ItemElementName = ItemChoiceType.WayBillAct_v4;
							WayBillActType_v4 wayBillAct = new WayBillActType_v4();
							wayBillAct.Header = new WayBillActType_v4Header();
							wayBillAct.Header.ACTNUMBER = DateTime.Now.ToString("OurddMMyyyy_HHmmss");
							wayBillAct.Header.ActDate = DateTime.Now;
							wayBillAct.Header.IsAccept = AcceptType3.NotAccepted;
							wayBillAct.Header.Note = actBias.GetNote();
							wayBillAct.Header.WBRegId = ttnInformBReg;
							wayBillAct.Transport = new TransportActType();
							wayBillAct.Transport.ChangeOwnership = WbChangeOwnershipType.N;
							outDocs.Document.Item = wayBillAct;
						}
						else if (xsdVersion == 3)
						{
							outDocs.Document.ItemElementName = ItemChoiceType.WayBillAct_v3;
							WayBillActType_v3 wayBillAct = new WayBillActType_v3();
							wayBillAct.Header = new WayBillActType_v3Header();
							wayBillAct.Header.ACTNUMBER = DateTime.Now.ToString("OurddMMyyyy_HHmmss");
							wayBillAct.Header.ActDate = DateTime.Now;
							wayBillAct.Header.IsAccept = AcceptType2.NotAccepted;
							wayBillAct.Header.Note = actBias.GetNote();
							wayBillAct.Header.WBRegId = ttnInformBReg;
							outDocs.Document.Item = wayBillAct;
						}
						else if (xsdVersion == 2)
						{
							outDocs.Document.ItemElementName = ItemChoiceType.WayBillAct_v2;
							WayBillActType_v2 wayBillAct = new WayBillActType_v2();
							wayBillAct.Header = new WayBillActType_v2Header();
							wayBillAct.Header.ACTNUMBER = DateTime.Now.ToString("OurddMMyyyy_HHmmss");
							wayBillAct.Header.ActDate = DateTime.Now;
							wayBillAct.Header.IsAccept = AcceptType1.NotAccepted;
							wayBillAct.Header.Note = actBias.GetNote();
							wayBillAct.Header.WBRegId = ttnInformBReg;
							outDocs.Document.Item = wayBillAct;
						}
						else if (xsdVersion == 1)
						{
							outDocs.Document.Item = new WayBillActType();
							outDocs.Document.ItemElementName = ItemChoiceType.WayBillAct;
							((WayBillActType)outDocs.Document.Item).Header = new WayBillActTypeHeader();
							((WayBillActType)outDocs.Document.Item).Header.IsAccept = AcceptType.Rejected;
							((WayBillActType)outDocs.Document.Item).Header.ACTNUMBER = DateTime.Now.ToString("OurddMMyyyy_HHmmss");
							((WayBillActType)outDocs.Document.Item).Header.ActDate = DateTime.Now;
							((WayBillActType)outDocs.Document.Item).Header.WBRegId = ttnInformBReg;
							((WayBillActType)outDocs.Document.Item).Header.Note = actBias.GetNote();
							((WayBillActType)outDocs.Document.Item).Content = new PositionType2[0];
						}
						else
							throw new Exception("Неверная версия xsd");

						Cursor = Cursors.WaitCursor;
						// currentTtn.Id must already be set, which SendTtnAct does before calling;
						// the dialog supplies the create-document-to-shop choice.
						result = QueryToUtm.SendWayBillAct(outDocs, currentTtn.Id, xsdVersion, actBias.GetIsCreateDocToShop());
						Cursor = Cursors.Default;

						if (result.Result)
							Messages.Information(this, Resources.QuerySended);
						else
							Messages.Error(this, Resources.ErrorSendedQuery + result.Mess);

						notUpdateTiket = true;
						FillTableTtn();
						notUpdateTiket = false;
						SelectRowInTable();
					}
				}
			}
		}

		/// <summary>
		/// Returns true when a send path ran to its end, so the click handler refreshes the list.
		/// It also returns true after SendActWayBillOut even if the user cancelled there.
		/// </summary>
		private bool SendTtnAct()
		{
			// Blocks sending when no row is selected, or when on the first tab the row has a
			// non-empty ExtWI cell and document type "0"; such a document must be opened first.
			// Appending string.Empty turns a null cell into "".
			if (tableTTN.CurrentRow == null || (tabControlMain.SelectedIndex == 0 && !string.IsNullOrEmpty(tableTTN.CurrentRow.Cells[colTtnExtWI.Index].Value?.ToString() + string.Empty) && tableTTN.CurrentRow.Cells[colTtnDocType.Index].Value.ToString().Equals("0")))
			{
				Messages.Warning(this, "Откройте документ для отправки акта со связанной ТТН");
				return false;
			}

			// Every act needs the inform-B registration id as WBRegId, so a missing one stops the
			// send.
			string ttnInformBReg = DbFunc.GetTtnInformBReg(tableTTN.CurrentRow.Cells[colTtnId.Index].Value?.ToString() ?? "");
			if (string.IsNullOrEmpty(ttnInformBReg))
			{
				Messages.Error(this, "Уведомление о регистрации движения не найдено. " + Resources.DocNotSended);
				return false;
			}

			// currentTtn is filled from the selected row here; SendActWayBillOut and
			// SendWayBillAct read it later.
			currentTtn.Id = int.Parse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString());
			currentTtn.XsdVersion = int.Parse(tableTTN.CurrentRow.Cells[colTtnXsdVersion.Index].Value.ToString());

			// Status and act status are read fresh from WayBill, not taken from the grid.
			// Enum.TryParse accepts a name or a numeric string, and failure of either lookup
			// reports an error and returns false.
			if (Enum.TryParse(DbFunc.GetObject("select Status from WayBill where id=" + currentTtn.Id.ToString())?.ToString() ?? "", out EnumStatusTtn statusTtn) &&
				Enum.TryParse(DbFunc.GetObject("select StatusAct from WayBill where id=" + currentTtn.Id.ToString())?.ToString() ?? "", out EnumStatusAct statusAct))
			{

				if (tableTTN.CurrentRow.Cells[colTtnDocType.Index].Value.ToString().Equals("1"))
				{
					// A repeal request is answered with ConfirmRepealWB, dated with the date part
					// only; Yes gives Accept and No gives NonAccept, each carrying the dialog's
					// note.
					if (statusTtn == EnumStatusTtn.TTNRepealWB)
					{
						ConfirmRepealWB wbRepeal = new ConfirmRepealWB();
						wbRepeal.Header = new ConfirmRepealWBHeader();
						wbRepeal.Header.ConfirmDate = DateTime.Now.Date;
						wbRepeal.Header.ConfirmNumber = DateTime.Now.ToString("ddMMyyyy_HHmmss");
						wbRepeal.Header.WBRegId = ttnInformBReg;

						ActBias actBias = new ActBias(Requisites.AutoTransToShop, false, 2);
						DialogResult dr = actBias.ShowDialog();
						if (dr == DialogResult.Yes)
						{
							wbRepeal.Header.IsConfirm = ConclusionType2.Accept;
							wbRepeal.Header.Note = actBias.GetNote();
						}
						else if (dr == DialogResult.No)
						{
							wbRepeal.Header.IsConfirm = ConclusionType2.NonAccept;
							wbRepeal.Header.Note = actBias.GetNote();
						}
						else
							return false;

						Cursor = Cursors.WaitCursor;
						ResultFunc result = QueryToUtm.SendConfirmRepealWB(wbRepeal);
						Cursor = Cursors.Default;

						if (result.Result)
							Messages.Information(this, Resources.QuerySended);
						else
							Messages.Error(this, Resources.ErrorSendedQuery + result.Mess);

						notUpdateTiket = true;
						FillTableTtn();
						notUpdateTiket = false;
						SelectRowInTable();
						return true;
					}
					else
						SendActWayBillOut(statusTtn, statusAct, ttnInformBReg, int.Parse(tableTTN.CurrentRow.Cells[colTtnXsdVersion.Index].Value.ToString()));
				}
				else
				{
					// For other document types the act is prebuilt by DbFunc.GetWayBillAct from
					// the stored document. Its IsAccept value picks the question shown:
					// NotAccepted means refuse the whole ТТН, Accepted means accept it fully, and
					// anything else means a discrepancy act.
					ResultFunc result = DbFunc.GetWayBillAct(currentTtn.Id.ToString(), Requisites.Utm);
					if (!result.Result)
					{
						Messages.Error(this, result.Mess);
						return false;
					}
					Documents outDocs = (Documents)result.Obj;

					bool isCreateDocTOshop;

					// Only versions 3 and 4 are handled, and any other version is refused with a
					// warning. The dialog supplies only the note and the shop choice, while
					// IsAccept stays as GetWayBillAct built it.
					if (currentTtn.XsdVersion == 3)
					{
						WayBillActType_v3 wayBillAct = (WayBillActType_v3)outDocs.Document.Item;
						int type;
						string mess;
						if (wayBillAct.Header.IsAccept == AcceptType2.NotAccepted)
						{
							// Dialog type codes 4, 0 and 5 are paired with the three messages in
							// the same order in both version branches.
							type = 4;
							mess = "Фактическое кол-во у всех позиций = 0, отказаться от получения всей ТТН?";
						}
						else if (wayBillAct.Header.IsAccept == AcceptType2.Accepted)
						{
							type = 0;
							mess = "Фактическое кол-во = кол-во по документу, принять ТТН полностью?";
						}
						else
						{
							type = 5;
							mess = "Имеются расхождения в кол-ве. Отправить акт расхождения?";
						}

						// Only a Yes answer proceeds; any other result returns false before
						// anything is sent.
						ActBias actBias = new ActBias(Requisites.AutoTransToShop, Requisites.ForciblyTransToShop, type, mess);
						if (actBias.ShowDialog() == DialogResult.Yes)
						{
							((WayBillActType_v3)outDocs.Document.Item).Header.Note = actBias.GetNote();
							isCreateDocTOshop = actBias.GetIsCreateDocToShop();
						}
						else
							return false;
					}
					else if (currentTtn.XsdVersion == 4)
					{
						WayBillActType_v4 wayBillAct = (WayBillActType_v4)outDocs.Document.Item;
						int type;
						string mess;
						if (wayBillAct.Header.IsAccept == AcceptType3.NotAccepted)
						{
							type = 4;
							mess = "Фактическое кол-во у всех позиций = 0, отказаться от получения всей ТТН?";
						}
						else if (wayBillAct.Header.IsAccept == AcceptType3.Accepted)
						{
							type = 0;
							mess = "Фактическое кол-во = кол-во по документу, принять ТТН полностью?";
						}
						else
						{
							type = 5;
							mess = "Имеются расхождения в кол-ве. Отправить акт расхождения?";
						}

						ActBias actBias = new ActBias(Requisites.AutoTransToShop, Requisites.ForciblyTransToShop, type, mess);
						if (actBias.ShowDialog() == DialogResult.Yes)
						{
							((WayBillActType_v4)outDocs.Document.Item).Header.Note = actBias.GetNote();
							isCreateDocTOshop = actBias.GetIsCreateDocToShop();
						}
						else
							return false;
					}
					else
					{
						Messages.Warning(this, "Версия xsd=" + currentTtn.XsdVersion.ToString() + " не обрабатывается");
						return false;
					}

					Cursor = Cursors.WaitCursor;
					// isCreateDocTOshop is assigned in both version branches before this call,
					// because every other path has already returned.
					ResultFunc result1 = QueryToUtm.SendWayBillAct(outDocs, currentTtn.Id, currentTtn.XsdVersion, isCreateDocTOshop);
					Cursor = Cursors.Default;

					if (result1.Result)
					{
						Messages.Information(this, Resources.QuerySended);
						// After a successful send, MarkScan moves from 1 to 2 for this waybill;
						// rows with any other MarkScan value are left as they are.
						DbFunc.ExecuteNonQuery("update WayBill set MarkScan=2 where MarkScan=1 and id=" + currentTtn.Id.ToString());
					}
					else
					{
						Messages.Error(this, Resources.ErrorSendedQuery + result1.Mess);
						return false;
					}
				}
				// Reached after either document-type branch finishes without an early return.
				return true;
			}
			else
				Messages.Error(this, "Ошибка получения статуса документа");
			return false;
		}

		/// <summary>
		/// Refreshes the list only when SendTtnAct reports success.
		/// </summary>
		private void btnSendAct_Click(object sender, EventArgs e)
		{
			if (tableTTN.CurrentRow == null)
				return;

			// When the UTM links to external ТТН and the row's document type is "0", the document
			// is opened instead of sending an act from the list.
			if (Requisites.Utm.LinkToExtTtn && tableTTN.CurrentRow.Cells[colTtnDocType.Index].Value.ToString().Equals("0"))
			{
				btnOpen_Click(sender, e);
				return;
			}

			if (SendTtnAct())
			{
				notUpdateTiket = true;
				FillTableTtn();
				notUpdateTiket = false;
				SelectRowInTable();
			}
		}

		/// <summary>
		/// For each specification row that has both an article and an external item, it checks
		/// whether the alc code–article pair exists in ApLinks. If the pair is missing, it inserts
		/// the link using the matching external ТТН row and logs the change against the product.
		/// </summary>
		private void UpdateLinkAlcCodeArticle()
		{
			foreach (DataGridViewRow row1 in tableTTNSpec.Rows)
			{
				if (!string.IsNullOrEmpty(row1.Cells[ColTtnSpecArticle.Index].Value?.ToString() + string.Empty))
				{
					if (!string.IsNullOrEmpty(row1.Cells[colTtnSpecExtTtnItem.Index].Value?.ToString() + string.Empty))
					{
						string sql = "select 1 from ApLinks where alccode=@alccode and article=@article";
						SqlParameter[] selectParams = new SqlParameter[]
						{
							new SqlParameter("@alccode", row1.Cells[ColTtnSpecAlcCode.Index].Value?.ToString() + string.Empty),
							new SqlParameter("@article", row1.Cells[ColTtnSpecArticle.Index].Value?.ToString() + string.Empty)
						};
						if (DbFunc.GetObject(sql, selectParams) == null)
						{
							// The external row is found by its column 0 value; -1 means no match
							// and the row is skipped without inserting.
							int ind = UtilsDataGrid.IndexOf(tableExtTtn, 0, row1.Cells[colTtnSpecExtTtnItem.Index].Value?.ToString() + string.Empty);
							if (ind != -1)
							{
								// The new link gets Koef 1 and AlcVolume 0; the name and capacity
								// come from columns 3 and 6 of the external row.
								sql = @"insert into ApLinks (article, alccode, Koef, GoodName, Capacity, AlcVolume) values(@article, @alccode, 1, @GoodName, @Capacity, 0)";
								SqlParameter[] sqlParams = new SqlParameter[]
								{
												new SqlParameter("@article", row1.Cells[ColTtnSpecArticle.Index].Value),
												new SqlParameter("@alccode", row1.Cells[ColTtnSpecAlcCode.Index].Value),
												new SqlParameter("@GoodName", tableExtTtn.Rows[ind].Cells[3].Value),
												new SqlParameter("@Capacity", tableExtTtn.Rows[ind].Cells[6].Value)
								};
								DbFunc.ExecuteNonQuery(sql, sqlParams);

								sql = "select id from Ap where AlcCode=@alccode";
								SqlParameter[] idParams = new SqlParameter[]
								{
									new SqlParameter("@alccode", row1.Cells[ColTtnSpecAlcCode.Index].Value?.ToString() + string.Empty)
								};
								object id = DbFunc.GetObject(sql, idParams);
								// The log entry is written only when the product exists in Ap; its
								// id is parsed as int.
								if (id != null)
								{
									DbFunc.AddToLogEvent(EnumTabType.Ap, int.Parse(id.ToString()), "+ Связанный артикул " + row1.Cells[ColTtnSpecArticle.Index].Value?.ToString(), this.ToString());
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// If CheckStatusDoc fails, it returns true without saving, so callers treat it as nothing
		/// to save. The total sum is written first. Type 0 documents stop there, and every other
		/// type is rebuilt from the form and passed to DbFunc.UpdateWayBill.
		/// </summary>
		private bool SaveTtn()
		{
			if (!CheckStatusDoc())
				return true;

			// Consignee and shipper are compared by their Tag values, which carry the client
			// registration ids.
			if (tbConsignee.Tag.Equals(tbShipper.Tag))
			{
				Messages.Warning(this, "Отправитель = Получатель");
				return false;
			}

			// The total is the sum of the sum column, e.g. rows of 1800 and 600 give 2400. It is
			// stored before the number check, so it is kept even when that check fails.
			string sql = "update waybill set totalsum=@totalsum where id=" + currentTtn.Id.ToString();
			SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[] {
				new System.Data.SqlClient.SqlParameter("@totalsum", UtilsDataGrid.Sum(this.tableTTNSpec, this.ColTtnSpecSum.Index))
			};
			DbFunc.ExecuteNonQuery(sql, sqlParams);

			List<DocSpec> docSpecs = new List<DocSpec>();

			if (currentTtn.Type == 0)
			{
				isModify = false;
				return true;
			}

			WayBillType waybill = new WayBillType();
			waybill.Header = new WayBillTypeHeader();
			waybill.Header.NUMBER = tbNumber.Text;
			if (string.IsNullOrEmpty(tbNumber.Text))
			{
				Messages.Warning(this, "Введите номер ТТН");
				tbNumber.Focus();
				return false;
			}
			waybill.Header.Date = dateTimeAct.Value;
			// Combo indices are cast straight to the enums, so the order of the combo items must
			// match the enum order.
			waybill.Header.Type = (WbType)cbType.SelectedIndex;
			waybill.Header.UnitType = (WbUnitType2)cbUnitType.SelectedIndex;
			waybill.Header.ShippingDate = dateTimeShipping.Value;
			// Consignee is set only when the text box is non-empty and takes its id from Tag.
			if (!string.IsNullOrEmpty(this.tbConsignee.Text))
			{
				waybill.Header.Consignee = new OrgInfo();
				waybill.Header.Consignee.ClientRegId = this.tbConsignee.Tag.ToString();
			}
			waybill.Header.Base = this.tbBase.Text.Trim();
			waybill.Header.Note = tbNote.Text.Trim();

			// Transport is created only when at least one of the ten transport fields has text;
			// then all ten are copied, with blank ones as "".
			if (!string.IsNullOrEmpty(this.tbTranCar.Text.Trim()) ||
				!string.IsNullOrEmpty(this.tbTranCompany.Text.Trim()) ||
				!string.IsNullOrEmpty(this.tbTranCustomer.Text.Trim()) ||
				!string.IsNullOrEmpty(this.tbTranDriver.Text.Trim()) ||
				!string.IsNullOrEmpty(this.tbTranForwarder.Text.Trim()) ||
				!string.IsNullOrEmpty(this.tbTranLoadPoint.Text.Trim()) ||
				!string.IsNullOrEmpty(this.tbTranRedirect.Text.Trim()) ||
				!string.IsNullOrEmpty(this.tbTranTrailer.Text.Trim()) ||
				!string.IsNullOrEmpty(this.tbTranType.Text.Trim()) ||
				!string.IsNullOrEmpty(this.tbTranUnloadPoint.Text.Trim()))
			{
				waybill.Header.Transport = new TransportType();
				waybill.Header.Transport.TRAN_CAR = this.tbTranCar.Text.Trim();
				waybill.Header.Transport.TRAN_COMPANY = this.tbTranCompany.Text.Trim();
				waybill.Header.Transport.TRAN_CUSTOMER = this.tbTranCustomer.Text.Trim();
				waybill.Header.Transport.TRAN_DRIVER = this.tbTranDriver.Text.Trim();
				waybill.Header.Transport.TRAN_FORWARDER = this.tbTranForwarder.Text.Trim();
				waybill.Header.Transport.TRAN_LOADPOINT = this.tbTranLoadPoint.Text.Trim();
				waybill.Header.Transport.TRAN_REDIRECT = this.tbTranRedirect.Text.Trim();
				waybill.Header.Transport.TRAN_TRAILER = this.tbTranTrailer.Text.Trim();
				waybill.Header.Transport.TRAN_TYPE = this.tbTranType.Text.Trim();
				waybill.Header.Transport.TRAN_UNLOADPOINT = this.tbTranUnloadPoint.Text.Trim();
			}

			// One position is built per grid row, in grid order.
			waybill.Content = new PositionType4[tableTTNSpec.RowCount];

			for (int i = 0; i < tableTTNSpec.RowCount; i++)
			{
				waybill.Content[i] = new PositionType4();

				waybill.Content[i].Identity = tableTTNSpec.Rows[i].Cells[ColTtnSpecId.Index].Value.ToString();

				// Product comes from the alc code; its producer is replaced by the client for the
				// producer id cell, looked up as "" when that cell is null.
				waybill.Content[i].Product = DbFunc.GetAp(tableTTNSpec.Rows[i].Cells[ColTtnSpecAlcCode.Index].Value.ToString());
				waybill.Content[i].Product.Producer = DbFunc.GetClient(tableTTNSpec.Rows[i].Cells[ColTtnSpecProducerId.Index].Value?.ToString() + string.Empty);

				// InformA and InformB are attached only when their cells are non-null.
				if (tableTTNSpec.Rows[i].Cells[ColTtnSpecARegId.Index].Value != null)
				{
					waybill.Content[i].InformA = new InformAType();
					waybill.Content[i].InformA.RegId = tableTTNSpec.Rows[i].Cells[ColTtnSpecARegId.Index].Value.ToString();
				}

				if (tableTTNSpec.Rows[i].Cells[ColTtnSpecBRegId.Index].Value != null)
				{
					waybill.Content[i].InformB = new InformBType();
					waybill.Content[i].InformB.InformBItem = new InformBTypeItem();
					waybill.Content[i].InformB.InformBItem.BRegId = tableTTNSpec.Rows[i].Cells[ColTtnSpecBRegId.Index].Value.ToString();
				}

				waybill.Content[i].Pack_ID = (tableTTNSpec.Rows[i].Cells[ColTtnSpecPackId.Index].Value != null) ? tableTTNSpec.Rows[i].Cells[ColTtnSpecPackId.Index].Value.ToString() : null;
				waybill.Content[i].Party = (tableTTNSpec.Rows[i].Cells[ColTtnSpecParty.Index].Value != null) ? tableTTNSpec.Rows[i].Cells[ColTtnSpecParty.Index].Value.ToString() : null;
				// Price and quantity use the current culture; when parsing fails the property
				// keeps its default. Quantity is read from the QuantityFact column.
				if (decimal.TryParse(tableTTNSpec.Rows[i].Cells[ColTtnSpecPrice.Index].Value.ToString(), out decimal price))
					waybill.Content[i].Price = price;
				if (decimal.TryParse(tableTTNSpec.Rows[i].Cells[ColTtnSpecQuantityFact.Index].Value.ToString(), out decimal quantity))
					waybill.Content[i].Quantity = quantity;

				// Only rows with an article are passed on as DocSpec entries, carrying the row id,
				// the article and the external item ("" when null).
				if (tableTTNSpec.Rows[i].Cells[ColTtnSpecArticle.Index].Value != null)
				{
					DocSpec docSpec = new DocSpec();
					docSpec.Id = tableTTNSpec.Rows[i].Cells[ColTtnSpecId.Index].Value.ToString();
					docSpec.Article = tableTTNSpec.Rows[i].Cells[ColTtnSpecArticle.Index].Value.ToString();
					docSpec.ExtItem = tableTTNSpec.Rows[i].Cells[colTtnSpecExtTtnItem.Index].Value?.ToString() + string.Empty;
					docSpecs.Add(docSpec);
				}

			}

			ResultFunc result = DbFunc.UpdateWayBill(waybill, currentTtn.Id, docSpecs, Requisites.FsrarId);

			if (!result.Result)
			{
				Messages.Error(this, Resources.ErrorSaveDoc + result.Mess);
				return false;
			}

			// The ownership flag is stored inverted: checked saves 0 and unchecked saves 1. It is
			// written only after UpdateWayBill succeeds.
			DbFunc.ExecuteNonQuery("update WayBill set TranChangeOwnership=" + (cbOwnership.Checked ? 0 : 1).ToString() + " where id=" + currentTtn.Id.ToString());

			// isModify is cleared only on the success paths.
			isModify = false;
			return true;
		}

		/// <summary>
		/// Returns the panel's caption text.
		/// </summary>
		public override string GetTip()
		{
			return "ТТН";
		}

		/// <summary>
		/// Persists Settings, then returns CheckModify's answer: false only when a save the user
		/// asked for failed.
		/// </summary>
		public override bool Closing()
		{
			Properties.Settings.Default.Save();
			return CheckModify();
		}
	}
}
