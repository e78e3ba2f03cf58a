/*
 * Stores documents received from a UTM in SQL tables: tickets, incoming waybills and their acts,
 * queries to cancel a posting and the replies to them, catalogue replies and other query replies.
 * Most Save methods first look for a stored copy and, if one exists, return success without
 * writing again. SaveTicket finds the document a ticket belongs to, stores the ticket in Tickets
 * and moves the document's status through SetDocState, which records each change in LogDoc.
 * Organizations and products pass through SaveIncomingClient and SaveIncomingProduct before rows
 * that refer to them are written. Several saves insert a header with InsertGetId, then its lines,
 * and treat an ExecuteNonQuery result of -2 as a failed write.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.xsdV2;
using talveRia.xsd_V2.v4;

namespace libMain.Database
{
    /// <summary>
    /// Incoming EGAIS documents: saved to the tables the panels show them from. A document already saved
    /// is not saved again (the result is success). A status change goes to LogDoc (DocType is the tab
    /// EnumTabType), each parsed file to LogIncoming.
    /// </summary>
    public static partial class DbFunc
    {
        #region Tickets

        /// <summary>
        /// EGAIS ticket: saved to Tickets linked to the document (BaseID), and the document status changes. The
        /// document is found by TransportId (UTM sending id) or registration number. A ticket for a fixation
        /// act not found in the database is a re-sort message (BaseID=0), other unfound tickets get BaseID=-1.
        /// </summary>
        public static ResultFunc SaveTicket(TicketType ticket, string fname, int utmId)
        {
            // Upper-casing makes the prefix and equality tests below ignore letter case, so
            // "WayBillAct_v3" becomes "WAYBILLACT_V3" and matches StartsWith("WAYBILLACT"). A null
            // DocType becomes an empty string, which matches no branch, so the ticket is stored
            // with BaseID -1.
            string docType = (ticket.DocType ?? string.Empty).ToUpperInvariant();
            // This one parameter object is passed to the duplicate check and to the document
            // lookups below, so every lookup is limited to the UTM the ticket came from. The Route
            // and RequestRepealWB lookups are the exceptions: they search by TransportId alone.
            var utm = new SqlParameter("@utmid", utmId);
            // An empty TransportId finds no document: incoming waybills are stored with ''.
            var transportId = new SqlParameter("@tid", string.IsNullOrEmpty(ticket.TransportId) ? (object)DBNull.Value : ticket.TransportId);
            // A missing RegID becomes an empty string, so the coalesce comparison in the duplicate
            // check can match it and the RegId lookups get a value that is not NULL.
            var regId = new SqlParameter("@regid", ticket.RegID ?? string.Empty);
            // A ticket counts as already saved when UTM, TransportId, DocType, ticket date, RegID
            // and operation name all match. Missing values are compared as empty strings on both
            // sides. When a repeated file matches, the method returns success and changes no
            // status.
            if (GetObject("select id from Tickets where utmid=@utmid and coalesce(TransportId,'')=coalesce(@tid,'') and coalesce(DocType,'')=@doctype and TicketDate=@date " +
                          "and coalesce(RegID,'')=@regid and coalesce(OperationName,'')=@opname",
                    new[] { utm, transportId, regId, new SqlParameter("@doctype", ticket.DocType ?? string.Empty), new SqlParameter("@date", IncDate(ticket.TicketDate)),
                        new SqlParameter("@opname", ticket.OperationResult?.OperationName ?? string.Empty) }) != null)
                return new ResultFunc();

            // This is the registration part of the ticket (Result). It is null when the part is
            // absent, so a ticket that carries only a posting result does not count as a
            // registration rejection.
            bool? conclusion = ticket.Result == null ? (bool?)null : ticket.Result.Conclusion == ConclusionType1.Accepted;
            // This is the posting part of the ticket (OperationResult). It is null when absent and
            // is stored in Tickets as OperationResult.
            bool? operation = ticket.OperationResult == null ? (bool?)null : ticket.OperationResult.OperationResult == ConclusionType1.Accepted;
            // The posting result takes precedence over the registration result. Result Accepted
            // with OperationResult Rejected gives false. A ticket with neither part also counts as
            // not accepted.
            bool accepted = operation ?? conclusion ?? false;
            // Document states: registration result (accepted, rejected), posting result (posted, not posted).
            int[] stateTtn = { (int)EnumStatusTtn.TTNResultAccepted, (int)EnumStatusTtn.TTNResultRejected, (int)EnumStatusTtn.TTNOperationAccepted, (int)EnumStatusTtn.TTNOperationReject };
            // The act and document state arrays use the same slot order as stateTtn, so one index
            // newState picks the matching status in whichever array the branch chooses.
            int[] stateAct = { (int)EnumStatusActCharge.ActAccepted, (int)EnumStatusActCharge.ActReject, (int)EnumStatusActCharge.ActOperationAccepted, (int)EnumStatusActCharge.ActOperationReject };
            // These are generic document states, used by transfers, mark queries, routes and
            // cancel-posting queries.
            int[] stateDoc = { (int)EnumStatusDocument.ResultAccepted, (int)EnumStatusDocument.ResultRejected, (int)EnumStatusDocument.OperationAccepted, (int)EnumStatusDocument.OperationReject };
            // newState is the slot index into the state arrays. The posting result wins: Rejected
            // gives 3, Accepted gives 2. Without a posting result, an accepted registration gives
            // 0 and a rejected one gives 1. With neither part, newState is null and no document
            // status is changed.
            int? newState = operation.HasValue ? (operation.Value ? 2 : 3) : conclusion.HasValue ? (conclusion.Value ? 0 : 1) : (int?)null;

            // baseId holds the id of the document the ticket belongs to. Branches that find it
            // themselves and leave table null also handle the status themselves. Branches that
            // only set table rely on the common lookup after the if-chain.
            object baseId = null;
            string table = null;
            // tab is the value written to LogDoc.DocType for the status change.
            int tab = 0;
            int[] states = null;
            // setRegId allows a fallback search by registration number, and lets an accepted
            // registration copy RegID into the document.
            bool setRegId = false;
            // This test must come before the WAYBILL branch, because every "WAYBILLACT..." type
            // also starts with "WAYBILL" and would otherwise be taken for a waybill ticket.
            if (docType.StartsWith("WAYBILLACT") || docType == "WAYBILLTICKET")
            {
                // The act is first looked for by its own sending id. Failing that, the latest act
                // for the waybill registration number is used.
                baseId = GetObject("select id from WayBillAct where TransportId=@tid and utmid=@utmid", new[] { transportId, utm })
                         ?? GetObject("select max(id) from WayBillAct where WBRegId=@regid and utmid=@utmid", new[] { regId, utm });
                // The WayBillAct Status column receives the registration conclusion as a bit.
                // Because table stays null, the generic lookup and SetDocState are skipped, so the
                // ticket does not change a waybill status here.
                if (baseId != null && conclusion.HasValue)
                {
                    ExecuteNonQuery("update WayBillAct set Status=@status where id=@id", new SqlParameter("@status", conclusion.Value), new SqlParameter("@id", baseId));
                    // When the act's registration is rejected, the waybill it belongs to
                    // (WayBillAct.BaseId) gets StatusAct ActNoCorrect. An accepted act leaves
                    // StatusAct as it is.
                    if (!conclusion.Value)
                        ExecuteNonQuery("update WayBill set StatusAct=@statusAct, DateChangeState=getdate() where id in (select BaseId from WayBillAct where id=@id)",
                            new SqlParameter("@statusAct", (int)EnumStatusAct.ActNoCorrect), new SqlParameter("@id", baseId));
                }
            }
            else if (docType.StartsWith("WAYBILL") || docType == "CONFIRMTICKET")
            {
                // CONFIRMTICKET skips the TransportId search. Both kinds fall back to the latest
                // waybill linked to a movement registration with this RegID in TTNInformBReg.
                baseId = (docType == "CONFIRMTICKET" ? null : GetObject("select id from WayBill where TransportId=@tid and utmid=@utmid", new[] { transportId, utm }))
                         ?? GetObject("select max(BaseId) from TTNInformBReg where WBRegId=@regid and utmid=@utmid", new[] { regId, utm });
                // For a CONFIRMTICKET, table stays null, so the ticket is stored with the found
                // BaseID but no document status changes.
                if (docType != "CONFIRMTICKET")
                {
                    // Waybill tickets set table even when baseId is already known. In that case
                    // the generic lookup is skipped, but the status change after the insert still
                    // applies.
                    table = "WayBill"; tab = (int)EnumTabType.WayBill; states = stateTtn;
                }
            }
            else if (docType.StartsWith("ACTCHARGEONSHOP") || docType.StartsWith("ACTWRITEOFFSHOP"))
            {
                // The shop variants must be tested before the plain ACTCHARGEON and ACTWRITEOFF
                // prefixes, which they also start with.
                table = "ActBalansShop"; tab = (int)EnumTabType.ActShop; states = stateAct; setRegId = true;
            }
            else if (docType.StartsWith("ACTCHARGEON") || docType.StartsWith("ACTWRITEOFF"))
            {
                // Charge-on and write-off acts share the ActChargeOn table, so both are looked up
                // there by TransportId or RegId.
                table = "ActChargeOn"; tab = (int)EnumTabType.Act; states = stateAct; setRegId = true;
            }
            else if (docType == "REQUESTREPEALACO" || docType == "REQUESTREPEALAWO")
            {
                // A repeal of a charge-on or write-off act is linked to the latest act with that
                // registration number. No status is changed.
                baseId = GetObject("select max(id) from ActChargeOn where RegId=@regid and utmid=@utmid", new[] { regId, utm });
            }
            else if (docType == "ACTFIXBARCODE" || docType == "ACTUNFIXBARCODE")
            {
                // If no ActBarcode row is found, BaseID becomes 0 below instead of -1.
                table = "ActBarcode"; tab = (int)EnumTabType.ActR3; states = stateAct; setRegId = true;
            }
            else if (docType == "TRANSFERTOSHOP" || docType == "TRANSFERFROMSHOP")
            {
                // Transfers to and from the shop share one table, with document states and a RegId
                // fallback.
                table = "TransferToFromShop"; tab = (int)EnumTabType.Transfer; states = stateDoc; setRegId = true;
            }
            else if (docType == "QUERYBARCODE")
            {
                // The QueryQrCode lookup is narrowed to the query type, and its RegId is neither
                // searched nor written.
                table = "QueryQrCode"; tab = (int)EnumTabType.QueryBarcode; states = stateDoc;
            }
            else if (docType.StartsWith("ROUTE") || docType == "CANCELROUTE")
            {
                // A route is found by TransportId alone, without the UTM filter.
                baseId = GetObject("select id from Route where TransportId=@tid", new[] { transportId });
                // The route status is set here directly, without SetDocState or LogDoc. An
                // existing RegId is kept. On acceptance Error is cleared. Otherwise Error gets the
                // posting comment or the registration comment, cut to 2000 characters.
                if (baseId != null && newState.HasValue)
                    ExecuteNonQuery("update Route set Status=@status, RegId=coalesce(RegId, @regid), Error=@error where id=@id",
                        new SqlParameter("@status", stateDoc[newState.Value]), new SqlParameter("@regid", (object)ticket.RegID ?? DBNull.Value),
                        new SqlParameter("@error", accepted ? (object)DBNull.Value : CutText(ticket.OperationResult?.OperationComment ?? ticket.Result?.Comments, 2000) ?? (object)DBNull.Value),
                        new SqlParameter("@id", baseId));
            }
            else if (docType == "REQUESTREPEALWB" || docType == "CONFIRMREPEALWB")
            {
                // The cancel-posting query or reply is found by TransportId alone, and
                // TicketRepealWB applies the status.
                baseId = GetObject("select id from RequestRepealWB where TransportId=@tid", new[] { transportId });
                // The first argument separates our own query (REQUESTREPEALWB) from a reply. The
                // state is taken from stateDoc, so slot 3 gives OperationReject.
                if (baseId != null && newState.HasValue)
                    TicketRepealWB(Convert.ToInt32(baseId), docType == "REQUESTREPEALWB", stateDoc[newState.Value], accepted, fname);
            }
            // The generic lookup runs only for branches that named a table and have not yet found
            // the document.
            if (table != null && baseId == null)
            {
                // Column names in these tables differ in letter case, so the name used in the
                // query text is chosen per table.
                string utmColumn = table == "TransferToFromShop" || table == "QueryQrCode" ? "UtmId" : "utmid";
                // ActBalansShop and ActBarcode name their key "Id"; the others use "id". The same
                // choice is repeated for the SetDocState call after the insert.
                string idColumn = table == "ActBalansShop" || table == "ActBarcode" ? "Id" : "id";
                // Reply to a mark query (QueryQrCode, Type=1) has the same TransportId; the ticket belongs to the query
                baseId = GetObject("select max(" + idColumn + ") from " + table + " where TransportId=@tid and " + utmColumn + "=@utmid" +
                                   (table == "QueryQrCode" ? " and Type=" + (int)EnumTypeActCharge.Query : ""), new[] { transportId, utm });
                // The fallback to the registration number applies only to tables that keep RegId,
                // and only when the ticket carries one.
                if (baseId == null && setRegId && !string.IsNullOrEmpty(ticket.RegID))
                    baseId = GetObject("select max(" + idColumn + ") from " + table + " where RegId=@regid and " + utmColumn + "=@utmid", new[] { regId, utm });
                // RegId is written only for an accepted registration, and only into a document
                // that has no RegId yet. A value already stored is never overwritten.
                if (baseId != null && setRegId && !string.IsNullOrEmpty(ticket.RegID) && conclusion == true)
                    ExecuteNonQuery("update " + table + " set RegId=@regid where " + idColumn + "=@id and (RegId is null or RegId='')",
                        new SqlParameter("@regid", ticket.RegID), new SqlParameter("@id", baseId));
            }
            // Leaving an unfound ActBarcode at 0 keeps it apart from -1. Because the later checks
            // require id > 0, such a ticket changes no status.
            if (baseId == null && table == "ActBarcode")
                baseId = 0;

            // Example: an unfound waybill ticket gets BaseID -1, a found document with id 57 gets
            // 57.
            int id = baseId == null ? -1 : Convert.ToInt32(baseId);
            // Text fields are cut to their column sizes (DocId to 100, comments to 2000), and
            // absent values are stored as NULL. A -2 from ExecuteNonQuery is taken as a failed
            // insert, so no status change or transfer follows.
            if (ExecuteNonQuery("insert into Tickets([Identity], TicketDate, DocId, TransportId, RegID, DocType, OperationName, OperationResult, OperationComment, " +
                                "ResultConclusion, ResultComment, utmid, fname, BaseID) values(@identity, @date, @docid, @tid, @regid, @doctype, @opname, @opresult, " +
                                "@opcomment, @conclusion, @comment, @utmid, @fname, @baseid)",
                    new SqlParameter("@identity", (object)ticket.Identity ?? DBNull.Value), new SqlParameter("@date", IncDate(ticket.TicketDate)),
                    new SqlParameter("@docid", (object)CutText(ticket.DocId, 100) ?? DBNull.Value), new SqlParameter("@tid", (object)ticket.TransportId ?? DBNull.Value),
                    new SqlParameter("@regid", (object)ticket.RegID ?? DBNull.Value), new SqlParameter("@doctype", (object)ticket.DocType ?? DBNull.Value),
                    new SqlParameter("@opname", (object)ticket.OperationResult?.OperationName ?? DBNull.Value),
                    new SqlParameter("@opresult", (object)operation ?? DBNull.Value),
                    new SqlParameter("@opcomment", (object)CutText(ticket.OperationResult?.OperationComment, 2000) ?? DBNull.Value),
                    new SqlParameter("@conclusion", (object)conclusion ?? DBNull.Value),
                    new SqlParameter("@comment", (object)CutText(ticket.Result?.Comments, 2000) ?? DBNull.Value),
                    new SqlParameter("@utmid", utmId), new SqlParameter("@fname", (object)fname ?? DBNull.Value), new SqlParameter("@baseid", id)) == -2)
                return new ResultFunc("Ошибка записи квитанции " + ticket.DocType + " " + ticket.TransportId);

            // Waybill registration result belongs to its sender: only posting changes an incoming waybill status.
            if (table != null && id > 0 && newState.HasValue &&
                !(table == "WayBill" && newState < 2 && Convert.ToInt32(GetObject("select DocType from WayBill where id=@id", new[] { new SqlParameter("@id", id) }) ?? 0) == 0))
                SetDocState(table, table == "ActBalansShop" || table == "ActBarcode" ? "Id" : "id", id, tab, states[newState.Value], newState.Value < 2 ? 1 : 2, fname);
            // This runs only for a waybill found in the database whose posting was accepted.
            // TransferToShopOnAccept then decides whether a transfer to the shop is created.
            if (table == "WayBill" && id > 0 && newState == 2)
                TransferToShopOnAccept(id, utmId);
            // Obj carries the document id the ticket was linked to (or 0 or -1), not the new
            // Tickets row id.
            return new ResultFunc((object)id);
        }

        /// <summary>
        /// A posted incoming waybill whose act was sent with «Создать перемещение в торговый зал» (IsToShop): a transfer
        /// of accepted goods to register 2 (no beer / no alcohol per UTM settings), sent at once with AutoSendTransToShop
        /// </summary>
        private static void TransferToShopOnAccept(int wbId, int utmId)
        {
            // Only incoming waybills (DocType 0) marked IsToShop qualify. An existing transfer
            // with BaseWB set to this waybill and Type 0 stops the run, so a repeated posting
            // ticket does not create a second transfer.
            if (GetObject("select 1 from WayBill where id=@id and DocType=0 and IsToShop=1", new[] { new SqlParameter("@id", wbId) }) == null ||
                GetObject("select 1 from TransferToFromShop where BaseWB=@id and Type=0", new[] { new SqlParameter("@id", wbId) }) != null)
                return;
            // UTM settings are read with coalesce, so a NULL setting counts as off. If no row
            // comes back, flags is null: nothing is excluded from the transfer and nothing is
            // sent.
            var flags = GetObjects("select coalesce(AutoTransNoBeer,0), coalesce(AutoTransNoAlc,0), coalesce(AutoSendTransToShop,0) from Utms where id=@utm",
                new[] { new SqlParameter("@utm", utmId) })?.FirstOrDefault();
            // The transfer header is dated today and its note names the source waybill id.
            // CreateNewTransfer receives 0 and the waybill id as given.
            var doc = CreateNewTransfer(new TransferToShopTypeHeader { Note = "Создан на основании ТТН Ид " + wbId, TransferDate = DateTime.Now.Date }, 0, wbId);
            // ExportWayBillToShop fills the transfer from the waybill, leaving out beer or
            // non-beer alcohol according to the first two flags. If the export fails, or automatic
            // sending is off, the method returns and the created transfer is not sent.
            if (doc == null || !ExportWayBillToShop(doc.Id, wbId, false, flags != null && Convert.ToBoolean(flags[0]), flags != null && Convert.ToBoolean(flags[1])) ||
                flags == null || !Convert.ToBoolean(flags[2]))
                return;
            // The transfer is read back from the database, and the document is sent only if that
            // read reports success.
            var transfer = GetTransferToShop(doc.Id);
            // The document's owner is this installation's FSRAR id. The transfer id is passed
            // along with the document to SendTransfer.
            if (transfer.Result)
                QueriesToUtm.QueryToUtm.SendTransfer(new Documents { Owner = new SenderInfo { FSRAR_ID = Requisites.FsrarId }, Version = "1.0",
                    Document = new DocBody { Item = transfer.Obj, ItemElementName = ItemChoiceType.TransferToShop } }, doc.Id);
        }

        /// <summary>
        /// Ticket for a query to cancel a waybill posting or for a reply to one: the query status; for our reply
        /// to a contractor's query a posted reply changes the waybill status (accept - not posted, reject - old status)
        /// </summary>
        private static void TicketRepealWB(int repealId, bool isRequest, int state, bool accepted, string fname)
        {
            // Reads the waybill id, the stored status and the row Type of the cancel-posting
            // record. A missing row ends the method without changes.
            var row = GetObjects("select BaseId, Status, Type from RequestRepealWB where id=@id", new[] { new SqlParameter("@id", repealId) })?.FirstOrDefault();
            if (row == null) return;
            int wbId = Convert.ToInt32(row[0]);
            // For our own query's ticket, or when the record's Type is 0, only the record's status
            // is set from the ticket. The waybill is left unchanged.
            if (isRequest || !Convert.ToBoolean(row[2]))
            {
                ExecuteNonQuery("update RequestRepealWB set Status=@status where id=@id", new SqlParameter("@status", state), new SqlParameter("@id", repealId));
                return;
            }
            // A rejected ticket for a reply changes nothing further.
            if (!accepted) return;
            // A record with Status 1 puts the waybill into TTNOperationReject. Any other status
            // restores the OldTtnState saved with the latest Type 0 record for the same waybill.
            // If there is no such record, nothing changes. Rule 0 applies the state whatever the
            // current status is.
            if (Convert.ToInt32(row[1]) == 1)
            {
                SetDocState("WayBill", "id", wbId, (int)EnumTabType.WayBill, (int)EnumStatusTtn.TTNOperationReject, 0, fname);
            }
            else
            {
                var old = GetObject("select top 1 OldTtnState from RequestRepealWB where BaseId=@id and Type=0 order by id desc", new[] { new SqlParameter("@id", wbId) });
                if (old != null)
                    SetDocState("WayBill", "id", wbId, (int)EnumTabType.WayBill, Convert.ToInt32(old), 0, fname);
            }
        }

        /// <summary>
        /// New document status (Status column) with a LogDoc entry. rule: 0 - always; 1 - registration status,
        /// only for a document with no status or sent; 2 - posting status, except a waybill with a cancel query.
        /// </summary>
        private static void SetDocState(string table, string idColumn, int id, int tab, int newState, int rule, string fname)
        {
            // A missing row gives a null old state.
            var old = GetObject("select Status from " + table + " where " + idColumn + "=@id", new[] { new SqlParameter("@id", id) });
            // The old state is kept as a nullable int so it can be stored as NULL in LogDoc.
            int? oldState = old == null ? (int?)null : Convert.ToInt32(old);
            // If the status is unchanged, nothing is written. Rule 1 skips documents already past
            // Sended. A null old state compares as false, so a document with no status is updated.
            // Rule 2 leaves a waybill in TTNRepealWB untouched until its cancel query is settled.
            if (oldState == newState || rule == 1 && oldState > (int)EnumStatusDocument.Sended ||
                rule == 2 && table == "WayBill" && oldState == (int)EnumStatusTtn.TTNRepealWB)
                return;
            // Only WayBill has DateChangeState, so it is added to the update for that table alone.
            // A LogDoc entry is written unless the update returns -2.
            if (ExecuteNonQuery("update " + table + " set Status=@state" + (table == "WayBill" ? ", DateChangeState=getdate()" : string.Empty) + " where " + idColumn + "=@id",
                    new SqlParameter("@state", newState), new SqlParameter("@id", id)) != -2)
                AddLogDoc(tab, id, oldState, newState, fname);
        }

        /// <summary>
        /// Document status history entry
        /// </summary>
        private static void AddLogDoc(int docType, int docId, int? oldState, int newState, string fname)
        {
            // The LogDoc DocType column receives the tab number chosen by the caller, not a table
            // name. A missing file name is stored as an empty string.
            ExecuteNonQuery("insert into LogDoc(ChangeDate, DocType, DocId, OldState, NewState, fname) values(getdate(), @docType, @docId, @oldState, @newState, @fname)",
                new SqlParameter("@docType", docType), new SqlParameter("@docId", docId), new SqlParameter("@oldState", (object)oldState ?? DBNull.Value),
                new SqlParameter("@newState", newState), new SqlParameter("@fname", fname ?? string.Empty));
        }

        /// <summary>
        /// Log of received files
        /// </summary>
        public static void AddLogIncoming(string docType, int utmId, string transportId, string fname, ResultFunc result)
        {
            // Text values are cut to column sizes: type to 40, TransportId to 100, file name to
            // 255, error to 1000. The machine name is stored so entries from different hosts can
            // be told apart.
            ExecuteNonQuery("insert into LogIncoming(IncomingDate, DocType, utmid, TransportId, fname, result, error, HostName) " +
                            "values(getdate(), @docType, @utmid, @tid, @fname, @result, @error, @host)",
                new SqlParameter("@docType", CutText(docType, 40)), new SqlParameter("@utmid", utmId),
                new SqlParameter("@tid", (object)CutText(transportId, 100) ?? DBNull.Value), new SqlParameter("@fname", CutText(fname ?? string.Empty, 255)),
                new SqlParameter("@result", result.Result), new SqlParameter("@error", (object)CutText(result.Mess, 1000) ?? DBNull.Value),
                new SqlParameter("@host", CutText(Environment.MachineName, 100)));
        }

        #endregion

        #region Waybills and their acts

        /// <summary>
        /// Incoming waybill position, v3 and v4
        /// </summary>
        private class IncomingWbPosition
        {
            /// <summary>
            /// Strings copied from the position as they are; only the v4 mapping sets Ean13.
            /// </summary>
            public string Identity, PackId, Party, FARegId, Ean13, ExciseNumber;
            /// <summary>
            /// Quantity times Price, summed over all positions, gives the waybill TotalSum.
            /// </summary>
            public decimal Quantity, Price;
            /// <summary>
            /// These are null when the XML flag for the value was not set. They are stored as NULL
            /// in DocSpec.
            /// </summary>
            public decimal? AlcPercent, AlcPercentMin, AlcPercentMax, ExciseSum, ExciseBS;
            /// <summary>
            /// Null when the excise date is missing from the position; it is stored as NULL.
            /// </summary>
            public DateTime? ExciseDate;
            /// <summary>
            /// Product is saved to Ap before the waybill rows. Its alcohol code, producer and
            /// importer also go into DocSpec.
            /// </summary>
            public ProductInfo_v2 Product;
            /// <summary>
            /// InformF2 supplies the form B registration number and the marks grouped by box.
            /// </summary>
            public InformF2TypeItemBC InformF2;
            /// <summary>
            /// Boxes is a nested box tree that SaveBoxInfo writes recursively.
            /// </summary>
            public boxtype[] Boxes;
        }

        /// <summary>
        /// Incoming waybill v4: WayBill (DocType=0), DocSpec, waybill marks in WayBillMark, box tree in WayBillBoxInfo.
        /// Organizations and products missing from catalogues are added, new products' alcohol codes to newAlcCodes.
        /// Obj - waybill id.
        /// </summary>
        public static ResultFunc SaveIncomingWayBill(WayBillType_v4 wb, string transportId, string fname, int utmId, List<string> newAlcCodes)
        {
            // Header fields are passed one by one to the shared private overload, which works the
            // same for both versions.
            var h = wb.Header;
            // A waybill without Content gives an empty position list, so the header is still
            // stored, with TotalSum 0.
            var positions = (wb.Content ?? new PositionType11[0]).Select(p => new IncomingWbPosition
            {
                Identity = p.Identity, PackId = p.Pack_ID, Party = p.Party, FARegId = p.FARegId, Ean13 = p.EAN13, ExciseNumber = p.EXCISE_NUMBER,
                Quantity = p.Quantity, Price = p.Price, Product = p.Product, InformF2 = p.InformF2, Boxes = p.boxInfo,
                AlcPercent = p.alcPercentSpecified ? p.alcPercent : (decimal?)null,
                AlcPercentMin = p.alcPercentMinSpecified ? p.alcPercentMin : (decimal?)null,
                AlcPercentMax = p.alcPercentMaxSpecified ? p.alcPercentMax : (decimal?)null,
                ExciseDate = p.EXCISE_DATESpecified ? p.EXCISE_DATE : (DateTime?)null,
                ExciseSum = p.EXCISE_SUMSpecified ? p.EXCISE_SUM : (decimal?)null,
                ExciseBS = p.EXCISE_BSSpecified ? p.EXCISE_BS : (decimal?)null
            }).ToList();
            // A missing Transport leaves the array null, and all ten transport columns are stored
            // as NULL.
            var t = h.Transport;
            // The order must match the @t0..@t9 parameters (TranType through TranForwarder). In
            // v4, TRANSPORT_REGNUMBER fills the slot that v3 fills with TRAN_CAR.
            var transport = t == null ? null : new[] { t.TRAN_TYPE, t.TRAN_COMPANY, t.TRANSPORT_REGNUMBER, t.TRAN_TRAILER, t.TRAN_CUSTOMER, t.TRAN_DRIVER,
                t.TRAN_LOADPOINT, t.TRAN_UNLOADPOINT, t.TRAN_REDIRECT, t.TRAN_FORWARDER };
            // ChangeOwnership is passed only when transport is present, and xsdVersion 4 goes into
            // WayBill.XsdVersion.
            return SaveIncomingWayBill(wb.Identity, (int)h.Type, h.NUMBER, h.Date, h.ShippingDate, h.Shipper?.Item, h.Consignee?.Item, h.Base, h.Note,
                t == null ? (int?)null : (int)t.ChangeOwnership, transport, 4, positions, transportId, fname, utmId, newAlcCodes);
        }

        /// <summary>
        /// Incoming waybill v3, as SaveIncomingWayBill for v4
        /// </summary>
        public static ResultFunc SaveIncomingWayBill(WayBillType_v3 wb, string transportId, string fname, int utmId, List<string> newAlcCodes)
        {
            // Same steps as the v4 overload; the v3 position has no EAN13.
            var h = wb.Header;
            // Positions are mapped exactly as in v4 except for Ean13, which stays null.
            var positions = (wb.Content ?? new PositionType9[0]).Select(p => new IncomingWbPosition
            {
                Identity = p.Identity, PackId = p.Pack_ID, Party = p.Party, FARegId = p.FARegId, ExciseNumber = p.EXCISE_NUMBER,
                Quantity = p.Quantity, Price = p.Price, Product = p.Product, InformF2 = p.InformF2, Boxes = p.boxInfo,
                AlcPercent = p.alcPercentSpecified ? p.alcPercent : (decimal?)null,
                AlcPercentMin = p.alcPercentMinSpecified ? p.alcPercentMin : (decimal?)null,
                AlcPercentMax = p.alcPercentMaxSpecified ? p.alcPercentMax : (decimal?)null,
                ExciseDate = p.EXCISE_DATESpecified ? p.EXCISE_DATE : (DateTime?)null,
                ExciseSum = p.EXCISE_SUMSpecified ? p.EXCISE_SUM : (decimal?)null,
                ExciseBS = p.EXCISE_BSSpecified ? p.EXCISE_BS : (decimal?)null
            }).ToList();
            // Version 3 transport uses TRAN_CAR in slot 2.
            var t = h.Transport;
            // The slot order matches the v4 array, so both versions fill the same WayBill columns.
            var transport = t == null ? null : new[] { t.TRAN_TYPE, t.TRAN_COMPANY, t.TRAN_CAR, t.TRAN_TRAILER, t.TRAN_CUSTOMER, t.TRAN_DRIVER,
                t.TRAN_LOADPOINT, t.TRAN_UNLOADPOINT, t.TRAN_REDIRECT, t.TRAN_FORWARDER };
            // Version 3 passes no ownership change (NULL) and XsdVersion 3.
            return SaveIncomingWayBill(wb.Identity, (int)h.Type, h.NUMBER, h.Date, h.ShippingDate, h.Shipper?.Item, h.Consignee?.Item, h.Base, h.Note,
                null, transport, 3, positions, transportId, fname, utmId, newAlcCodes);
        }

        /// <summary>
        /// Shared save for both waybill versions; the result Obj is the WayBill id.
        /// </summary>
        private static ResultFunc SaveIncomingWayBill(string identity, int type, string number, DateTime date, DateTime shippingDate, object shipper, object consignee,
            string wbBase, string note, int? changeOwnership, string[] transport, int xsdVersion, List<IncomingWbPosition> positions, string transportId, string fname,
            int utmId, List<string> newAlcCodes)
        {
            // The sender falls back to an empty string so it matches
            // coalesce(ClientRegIdSender,'') in the duplicate check below.
            string shipperId = SaveIncomingClient(shipper, false) ?? string.Empty;
            // The receiver may stay null and is then stored as NULL.
            string consigneeId = SaveIncomingClient(consignee, false);
            // An incoming waybill counts as already saved when UTM, Identity, number, date and
            // sender match. In that case the existing id is returned as Obj, so the caller gets
            // the same result as for a first save.
            var old = GetObject("select max(id) from WayBill where DocType=0 and utmid=@utmid and coalesce([Identity],'')=@identity and Number=@number " +
                                "and Date=@date and coalesce(ClientRegIdSender,'')=@shipper",
                new[] { new SqlParameter("@utmid", utmId), new SqlParameter("@identity", identity ?? string.Empty), new SqlParameter("@number", number ?? string.Empty),
                    new SqlParameter("@date", IncDate(date)), new SqlParameter("@shipper", shipperId) });
            if (old != null) return new ResultFunc(old);
            // Products are saved before the positions that refer to them. An alcohol code goes
            // into newAlcCodes only when SaveIncomingProduct inserted a new product, and each code
            // is added once.
            foreach (var p in positions.Where(p => p.Product != null))
            {
                if (SaveIncomingProduct(p.Product, false) && newAlcCodes != null && !newAlcCodes.Contains(p.Product.AlcCode))
                    newAlcCodes.Add(p.Product.AlcCode);
            }
            // The header starts with Status, StatusAct, UnitType and DocType all 0. TotalSum sums
            // Quantity × Price, so 10 × 150 plus 6 × 300 gives 3300. Load and unload points (slots
            // 6 and 7) are cut to 2000 characters, other transport fields to 255.
            var wbId = InsertGetId("insert into WayBill([Identity], Number, Date, ShippingDate, Type, UnitType, ClientRegIdSender, ClientRegIdReceiver, Base, Note, DocType, " +
                                   "Status, StatusAct, utmid, TransportId, fname, XsdVersion, TotalSum, TranChangeOwnership, DateChangeState, TranType, TranCompany, TranCar, " +
                                   "TranTrailer, TranCustomer, TranDriver, TranLoadPoint, TranUnloadPoint, TranRedirect, TranForwarder) values(@identity, @number, @date, " +
                                   "@shippingDate, @type, 0, @shipper, @consignee, @base, @note, 0, 0, 0, @utmid, @tid, @fname, @xsd, @total, @owner, getdate(), @t0, @t1, @t2, " +
                                   "@t3, @t4, @t5, @t6, @t7, @t8, @t9)", new[]
                {
                    new SqlParameter("@identity", (object)identity ?? DBNull.Value), new SqlParameter("@number", (object)number ?? DBNull.Value),
                    new SqlParameter("@date", IncDate(date)), new SqlParameter("@shippingDate", IncDate(shippingDate)), new SqlParameter("@type", type),
                    new SqlParameter("@shipper", shipperId), new SqlParameter("@consignee", (object)consigneeId ?? DBNull.Value),
                    new SqlParameter("@base", (object)CutText(wbBase, 500) ?? DBNull.Value), new SqlParameter("@note", (object)CutText(note, 500) ?? DBNull.Value),
                    new SqlParameter("@utmid", utmId), new SqlParameter("@tid", (object)transportId ?? DBNull.Value), new SqlParameter("@fname", (object)fname ?? DBNull.Value),
                    new SqlParameter("@xsd", xsdVersion), new SqlParameter("@total", positions.Sum(p => p.Quantity * p.Price)),
                    new SqlParameter("@owner", (object)changeOwnership ?? DBNull.Value)
                }.Concat(Enumerable.Range(0, 10).Select(i => new SqlParameter("@t" + i, (object)CutText(transport?[i], i == 6 || i == 7 ? 2000 : 255) ?? DBNull.Value))).ToArray());
            // Without a header id nothing else has been written, so the method only reports the
            // error.
            if (wbId == null) return new ResultFunc("Ошибка записи ТТН " + number);
            foreach (var p in positions)
            {
                // RealQuantity starts equal to Quantity. Producer and importer are stored as FSRAR
                // ids taken by OrgRegId, and missing optional values become NULL.
                bool ok = ExecuteNonQuery("insert into DocSpec(DocId, [Identity], AlcCode, Quantity, RealQuantity, Price, Capacity, ProductVCode, PackId, Party, RegId, BRegId, " +
                                          "Producer, ClientRegIdImp, ExciseNumber, ExciseDate, ExciseSum, ExciseBS, alcPercent, alcPercentMin, alcPercentMax, EAN13) values(@id, " +
                                          "@identity, @alccode, @quantity, @quantity, @price, @capacity, @vcode, @pack, @party, @rega, @regb, @producer, @importer, @exciseNumber, " +
                                          "@exciseDate, @exciseSum, @exciseBs, @alc, @alcMin, @alcMax, @ean)",
                              new SqlParameter("@id", wbId), new SqlParameter("@identity", p.Identity ?? string.Empty),
                              new SqlParameter("@alccode", p.Product?.AlcCode ?? string.Empty), new SqlParameter("@quantity", p.Quantity), new SqlParameter("@price", p.Price),
                              new SqlParameter("@capacity", p.Product != null && p.Product.CapacitySpecified ? (object)p.Product.Capacity : DBNull.Value),
                              new SqlParameter("@vcode", (object)p.Product?.ProductVCode ?? DBNull.Value), new SqlParameter("@pack", (object)p.PackId ?? DBNull.Value),
                              new SqlParameter("@party", (object)p.Party ?? DBNull.Value), new SqlParameter("@rega", (object)p.FARegId ?? DBNull.Value),
                              new SqlParameter("@regb", (object)p.InformF2?.F2RegId ?? DBNull.Value),
                              new SqlParameter("@producer", (object)OrgRegId(p.Product?.Producer?.Item) ?? DBNull.Value),
                              new SqlParameter("@importer", (object)OrgRegId(p.Product?.Importer?.Item) ?? DBNull.Value),
                              new SqlParameter("@exciseNumber", (object)p.ExciseNumber ?? DBNull.Value),
                              new SqlParameter("@exciseDate", p.ExciseDate.HasValue ? IncDate(p.ExciseDate.Value) : DBNull.Value),
                              new SqlParameter("@exciseSum", (object)p.ExciseSum ?? DBNull.Value), new SqlParameter("@exciseBs", (object)p.ExciseBS ?? DBNull.Value),
                              new SqlParameter("@alc", (object)p.AlcPercent ?? DBNull.Value), new SqlParameter("@alcMin", (object)p.AlcPercentMin ?? DBNull.Value),
                              new SqlParameter("@alcMax", (object)p.AlcPercentMax ?? DBNull.Value), new SqlParameter("@ean", (object)p.Ean13 ?? DBNull.Value)) != -2;
                // Marks come from the position's InformF2 box list. Each mark is stored with its
                // box number and with IsScanned and IsTTN set to 1.
                foreach (var box in p.InformF2?.MarkInfo ?? new boxamcType[0])
                {
                    foreach (var mark in box.amclist ?? new string[0])
                    {
                        // Because of the ok && test, mark inserts stop after the first failure in
                        // this position.
                        ok = ok && ExecuteNonQuery("insert into WayBillMark(BaseId, PosId, MarkCode, BoxNumber, IsScanned, IsTTN) values(@id, @pos, @mark, @box, 1, 1)",
                                 new SqlParameter("@id", wbId), new SqlParameter("@pos", p.Identity ?? string.Empty), new SqlParameter("@mark", mark),
                                 new SqlParameter("@box", (object)box.boxnumber ?? DBNull.Value)) != -2;
                    }
                }
                // The box tree starts at parent 0. A failed position, mark or box write deletes
                // the DocSpec rows and the WayBill header and reports the position.
                if (!ok || !SaveBoxInfo(wbId.Value, p.Identity ?? string.Empty, p.Boxes, 0))
                {
                    ExecuteNonQuery("delete from DocSpec where DocId=@id", new SqlParameter("@id", wbId));
                    ExecuteNonQuery("delete from WayBill where id=@id", new SqlParameter("@id", wbId));
                    return new ResultFunc("Ошибка записи позиции " + p.Identity + " ТТН " + number);
                }
            }
            // All positions were written, so Obj is the new waybill id.
            return new ResultFunc((object)wbId.Value);
        }

        /// <summary>
        /// Box tree of a position: ParentId is the Id of the enclosing box, 0 - top level
        /// </summary>
        private static bool SaveBoxInfo(int wbId, string posId, boxtype[] boxes, int parentId)
        {
            // A null box list writes nothing and counts as success.
            foreach (var box in boxes ?? new boxtype[0])
            {
                // The new row's Id becomes the ParentId of the boxes nested in it. For example,
                // box A saved as Id 15 with boxes B and C inside gives B and C the ParentId 15.
                var id = InsertGetId("insert into WayBillBoxInfo(BaseId, PosId, BoxNum, ParentId) values(@id, @pos, @box, @parent)",
                    new SqlParameter("@id", wbId), new SqlParameter("@pos", posId), new SqlParameter("@box", box.boxnum ?? string.Empty), new SqlParameter("@parent", parentId));
                // Recursion goes into box.bl. The first failed insert returns false through every
                // level, and SaveIncomingWayBill then removes the waybill.
                if (id == null || !SaveBoxInfo(wbId, posId, box.bl, id.Value)) return false;
            }
            return true;
        }

        /// <summary>
        /// Waybill movement registration notice (TTNInformF2Reg): TTNInformBReg and position forms B in TTNInformBRegContent.
        /// The waybill is found by id, number, date and sender. For an incoming one formA and formB get the forms A and B
        /// of its positions missing from the database. Obj - TTNInformBReg row Id.
        /// </summary>
        public static ResultFunc SaveTtnInformBReg(WayBillInformF2RegType reg, string transportId, string fname, int utmId, List<string> formA, List<string> formB)
        {
            // The waybill is matched by header fields, because the registration notice does not
            // carry our row id.
            var h = reg.Header;
            // An empty string stands in for an unknown shipper, matching the coalesce in the
            // lookup below.
            string shipper = SaveIncomingClient(h.Shipper?.Item, false) ?? string.Empty;
            string consignee = SaveIncomingClient(h.Consignee?.Item, false);
            // The latest waybill of either direction that matches UTM, Identity, sender, number
            // and date is taken. DocType is read so incoming waybills can be told apart below.
            var wb = GetObjects("select top 1 id, DocType from WayBill where utmid=@utmid and coalesce([Identity],'')=@identity and coalesce(ClientRegIdSender,'')=@shipper " +
                                "and Number=@number and Date=@date order by id desc",
                new[] { new SqlParameter("@utmid", utmId), new SqlParameter("@identity", h.Identity ?? string.Empty), new SqlParameter("@shipper", shipper),
                    new SqlParameter("@number", h.WBNUMBER ?? string.Empty), new SqlParameter("@date", IncDate(h.WBDate)) })?.FirstOrDefault();
            // Without a matching waybill nothing is stored, and the error names the number, date
            // and registration id.
            if (wb == null)
                return new ResultFunc("Не найдена ТТН № " + h.WBNUMBER + " от " + h.WBDate.ToShortDateString() + " для регистрации движения " + h.WBRegId);
            // If this waybill already has a registration with the same WBRegId, it is reused
            // without writing content again, but the form lists are still filled below.
            var ib = GetObject("select Id from TTNInformBReg where BaseId=@id and WBRegId=@wbregid", new[] { new SqlParameter("@id", wb[0]), new SqlParameter("@wbregid", h.WBRegId ?? string.Empty) });
            if (ib == null)
            {
                // The registration row links to the waybill through BaseId.
                var ibId = InsertGetId("insert into TTNInformBReg([Identity], WBRegId, EGAISFixNumber, EGAISFixDate, WBNUMBER, WBDate, ClientRegIdSender, ClientRegIdReceiver, " +
                                       "utmid, TransportId, fname, BaseId) values(@identity, @wbregid, @fixNumber, @fixDate, @number, @date, @shipper, @consignee, @utmid, @tid, @fname, @id)",
                    new SqlParameter("@identity", (object)h.Identity ?? DBNull.Value), new SqlParameter("@wbregid", (object)h.WBRegId ?? DBNull.Value),
                    new SqlParameter("@fixNumber", (object)h.EGAISFixNumber ?? DBNull.Value), new SqlParameter("@fixDate", IncDate(h.EGAISFixDate)),
                    new SqlParameter("@number", (object)h.WBNUMBER ?? DBNull.Value), new SqlParameter("@date", IncDate(h.WBDate)), new SqlParameter("@shipper", shipper),
                    new SqlParameter("@consignee", (object)consignee ?? DBNull.Value), new SqlParameter("@utmid", utmId), new SqlParameter("@tid", (object)transportId ?? DBNull.Value),
                    new SqlParameter("@fname", (object)fname ?? DBNull.Value), new SqlParameter("@id", wb[0]));
                // Without a registration id nothing else has been written.
                if (ibId == null) return new ResultFunc("Ошибка записи регистрации движения " + h.WBRegId);
                // From here on ib holds the new registration id, which is also returned as Obj.
                ib = ibId.Value;
                foreach (var p in reg.Content ?? new InformF2PositionType[0])
                {
                    // Each position's form B is stored with its bottling date, or NULL when the
                    // date is not specified.
                    if (ExecuteNonQuery("insert into TTNInformBRegContent(BaseId, [Identity], InformBRegId, BottlingDate) values(@id, @identity, @formb, @bottling)",
                            new SqlParameter("@id", ib), new SqlParameter("@identity", (object)p.Identity ?? DBNull.Value),
                            new SqlParameter("@formb", (object)p.InformF2RegId ?? DBNull.Value),
                            new SqlParameter("@bottling", p.BottlingDateSpecified ? IncDate(p.BottlingDate) : DBNull.Value)) == -2)
                    {
                        // A failed line deletes the lines already written and the registration
                        // row, so no partial registration stays.
                        ExecuteNonQuery("delete from TTNInformBRegContent where BaseId=@id", new SqlParameter("@id", ib));
                        ExecuteNonQuery("delete from TTNInformBReg where Id=@id", new SqlParameter("@id", ib));
                        return new ResultFunc("Ошибка записи регистрации движения " + h.WBRegId);
                    }
                }
            }
            // Only incoming waybills (DocType 0) collect form numbers that still need to be
            // requested.
            if (Convert.ToInt32(wb[1]) == 0)
            {
                var id = new SqlParameter("@id", wb[0]);
                // Form A numbers are taken from DocSpec, distinct, without empty values and
                // without those already in Form1. A null formA list skips this step, and AddRange
                // does not remove numbers the list already holds.
                formA?.AddRange((GetObjects("select distinct RegId from DocSpec where DocId=@id and RegId<>'' and RegId not in (select InformRegId from Form1)", new[] { id })
                                 ?? new object[0][]).Select(r => r[0].ToString()));
                // Form B numbers come from this registration's lines and leave out those already
                // in FormAB.
                formB?.AddRange((GetObjects("select InformBRegId from TTNInformBRegContent where BaseId=@ib and InformBRegId<>'' and InformBRegId not in (select InformRegId from FormAB)",
                                     new[] { new SqlParameter("@ib", ib) }) ?? new object[0][]).Select(r => r[0].ToString()));
            }
            return new ResultFunc(ib);
        }

        /// <summary>
        /// Waybill with movement registration wbRegId: id, DocType, Status; null if none
        /// </summary>
        private static object[] FindWayBillByRegId(string wbRegId, int utmId)
        {
            // When several waybills share a registration, the latest is taken. A NULL status is
            // returned as 0, which later serves as the stored old state or the fallback state of
            // cancel-posting records.
            return GetObjects("select top 1 w.id, w.DocType, coalesce(w.Status, 0) from WayBill w inner join TTNInformBReg i on i.BaseId=w.id " +
                              "where i.WBRegId=@wbregid and i.utmid=@utmid order by w.id desc",
                new[] { new SqlParameter("@wbregid", wbRegId ?? string.Empty), new SqlParameter("@utmid", utmId) })?.FirstOrDefault();
        }

        /// <summary>
        /// Recipient's act for an outgoing waybill (WayBillAct): saved to WayBillAct (IsAccepted is inverted: 1 - reject or
        /// discrepancy), actual position quantities on discrepancy, the waybill act status.
        /// </summary>
        /// <param name="isAccept">0 - accept, 1 - reject, 2 - discrepancies</param>
        /// <param name="positions">Position (Identity) and actual quantity</param>
        public static ResultFunc SaveWayBillActIn(string actNumber, DateTime actDate, string wbRegId, string note, int isAccept, int? changeOwnership,
            List<KeyValuePair<string, decimal>> positions, string transportId, string fname, int utmId)
        {
            // The act refers to the waybill only by registration number.
            var wb = FindWayBillByRegId(wbRegId, utmId);
            // Only an outgoing waybill (DocType 1) can receive a recipient's act. Any other match
            // is reported as not found.
            if (wb == null || Convert.ToInt32(wb[1]) != 1)
                return new ResultFunc("Не найдена исходящая ТТН " + wbRegId + " для акта " + actNumber);
            // An act counts as already saved when waybill, act number and act date match.
            if (GetObject("select id from WayBillAct where BaseId=@id and coalesce(ActNumber,'')=@number and ActDate=@date",
                    new[] { new SqlParameter("@id", wb[0]), new SqlParameter("@number", actNumber ?? string.Empty), new SqlParameter("@date", IncDate(actDate)) }) != null)
                return new ResultFunc();
            // isAccept 0 stores false; 1 or 2 store true, so a discrepancy act also has IsAccepted
            // set.
            var actId = InsertGetId("insert into WayBillAct(ActNumber, ActDate, WBRegId, IsAccepted, Note, utmid, TransportId, fname, BaseId, ChangeOwnership) " +
                                    "values(@number, @date, @wbregid, @accepted, @note, @utmid, @tid, @fname, @id, @owner)",
                new SqlParameter("@number", (object)actNumber ?? DBNull.Value), new SqlParameter("@date", IncDate(actDate)), new SqlParameter("@wbregid", wbRegId),
                new SqlParameter("@accepted", isAccept != 0), new SqlParameter("@note", (object)CutText(note, 500) ?? DBNull.Value), new SqlParameter("@utmid", utmId),
                new SqlParameter("@tid", (object)transportId ?? DBNull.Value), new SqlParameter("@fname", (object)fname ?? DBNull.Value), new SqlParameter("@id", wb[0]),
                new SqlParameter("@owner", (object)changeOwnership ?? DBNull.Value));
            // Without an act id, the waybill is left unchanged.
            if (actId == null) return new ResultFunc("Ошибка записи акта " + actNumber + " к ТТН " + wbRegId);
            // Actual quantities are written only for a discrepancy act. A position Identity not
            // found in DocSpec updates nothing.
            if (isAccept == 2)
            {
                foreach (var p in positions)
                {
                    ExecuteNonQuery("update DocSpec set RealQuantity=@quantity where DocId=@id and [Identity]=@identity",
                        new SqlParameter("@quantity", p.Value), new SqlParameter("@id", wb[0]), new SqlParameter("@identity", p.Key ?? string.Empty));
                }
            }
            // 0 maps to ActAccepted, 1 to ActReject, any other value to ActBias.
            var statusAct = isAccept == 0 ? EnumStatusAct.ActAccepted : isAccept == 1 ? EnumStatusAct.ActReject : EnumStatusAct.ActBias;
            // The waybill points to its newest act through ActId, and its act status and change
            // date are set together.
            if (ExecuteNonQuery("update WayBill set ActId=@act, StatusAct=@statusAct, DateChangeState=getdate() where id=@id",
                    new SqlParameter("@act", actId), new SqlParameter("@statusAct", (int)statusAct), new SqlParameter("@id", wb[0])) == -2)
                return new ResultFunc("Ошибка записи статуса акта ТТН " + wbRegId);
            // Obj is the new WayBillAct id.
            return new ResultFunc((object)actId.Value);
        }

        /// <summary>
        /// Sender's confirmation (rejection) of our discrepancy act: ConfirmTicket and incoming waybill act status
        /// </summary>
        public static ResultFunc SaveConfirmTicket(ConfirmTicketType ticket, string transportId, string fname, int utmId)
        {
            // The ticket header names the waybill by its registration number.
            var h = ticket.Header;
            // Either direction of waybill is accepted here; DocType is checked below.
            var wb = FindWayBillByRegId(h.WBRegId, utmId);
            if (wb == null) return new ResultFunc("Не найдена ТТН " + h.WBRegId + " для подтверждения акта " + h.TicketNumber);
            // A confirmation counts as already saved when waybill, ticket number and ticket date
            // match.
            if (GetObject("select id from ConfirmTicket where BaseId=@id and coalesce(TicketNumber,'')=@number and TicketDate=@date",
                    new[] { new SqlParameter("@id", wb[0]), new SqlParameter("@number", h.TicketNumber ?? string.Empty), new SqlParameter("@date", IncDate(h.TicketDate)) }) != null)
                return new ResultFunc();
            // IsConfirm is stored as true only for Accept.
            if (ExecuteNonQuery("insert into ConfirmTicket(TicketDate, TicketNumber, WBRegId, IsConfirm, Note, utmid, TransportId, fname, BaseId) " +
                                "values(@date, @number, @wbregid, @confirm, @note, @utmid, @tid, @fname, @id)",
                    new SqlParameter("@date", IncDate(h.TicketDate)), new SqlParameter("@number", (object)h.TicketNumber ?? DBNull.Value),
                    new SqlParameter("@wbregid", h.WBRegId), new SqlParameter("@confirm", h.IsConfirm == ConclusionType.Accept),
                    new SqlParameter("@note", (object)CutText(h.Note, 500) ?? DBNull.Value), new SqlParameter("@utmid", utmId),
                    new SqlParameter("@tid", (object)transportId ?? DBNull.Value), new SqlParameter("@fname", (object)fname ?? DBNull.Value), new SqlParameter("@id", wb[0])) == -2)
                return new ResultFunc("Ошибка записи подтверждения акта " + h.TicketNumber);
            // Only an incoming waybill (DocType 0) gets the confirmation in StatusAct; an outgoing
            // one keeps its act status.
            if (Convert.ToInt32(wb[1]) == 0)
                ExecuteNonQuery("update WayBill set StatusAct=@statusAct, DateChangeState=getdate() where id=@id",
                    new SqlParameter("@statusAct", (int)(h.IsConfirm == ConclusionType.Accept ? EnumStatusAct.ActAcceptedBias : EnumStatusAct.ActRejectedBias)),
                    new SqlParameter("@id", wb[0]));
            // Obj stays empty because the ConfirmTicket id is not read back.
            return new ResultFunc();
        }

        /// <summary>
        /// Contractor's query to cancel waybill posting: RequestRepealWB (Type=0) with the old waybill status; waybill
        /// gets status TTNRepealWB
        /// </summary>
        public static ResultFunc SaveRequestRepealWB(RequestRepealWB request, string transportId, string fname, int utmId)
        {
            // The waybill row gives id, DocType and current status; the status is stored as the
            // old state.
            var wb = FindWayBillByRegId(request.WBRegId, utmId);
            if (wb == null) return new ResultFunc("Не найдена ТТН " + request.WBRegId + " для запроса на отмену проведения " + request.RequestNumber);
            // A contractor's query counts as already saved when waybill, Type 0, number and date
            // match.
            if (GetObject("select id from RequestRepealWB where BaseId=@id and Type=0 and RequestNumber=@number and RequestDate=@date",
                    new[] { new SqlParameter("@id", wb[0]), new SqlParameter("@number", request.RequestNumber ?? string.Empty), new SqlParameter("@date", IncDate(request.RequestDate)) }) != null)
                return new ResultFunc();
            // OldTtnState keeps the waybill status from before the query (0 if it was NULL). The
            // query starts with Status 0.
            if (ExecuteNonQuery("insert into RequestRepealWB(BaseId, RequestNumber, WBRegId, RequestDate, Status, Type, TransportId, fname, OldTtnState) " +
                                "values(@id, @number, @wbregid, @date, 0, 0, @tid, @fname, @old)",
                    new SqlParameter("@id", wb[0]), new SqlParameter("@number", request.RequestNumber ?? string.Empty), new SqlParameter("@wbregid", request.WBRegId),
                    new SqlParameter("@date", IncDate(request.RequestDate)),
                    new SqlParameter("@tid", (object)transportId ?? DBNull.Value), new SqlParameter("@fname", (object)fname ?? DBNull.Value), new SqlParameter("@old", wb[2])) == -2)
                return new ResultFunc("Ошибка записи запроса на отмену проведения " + request.WBRegId);
            // Rule 0 sets TTNRepealWB whatever the current state. While the waybill stays in that
            // state, SetDocState ignores rule 2 posting updates for it.
            SetDocState("WayBill", "id", Convert.ToInt32(wb[0]), (int)EnumTabType.WayBill, (int)EnumStatusTtn.TTNRepealWB, 0, fname);
            return new ResultFunc();
        }

        /// <summary>
        /// Contractor's reply to our query to cancel posting: RequestRepealWB (Type=1, Status 1 - accept, 0 - reject), the
        /// query status; accept - waybill not posted, reject - old waybill status
        /// </summary>
        public static ResultFunc SaveConfirmRepealWB(ConfirmRepealWB confirm, string transportId, string fname, int utmId)
        {
            // The reply header names the waybill by registration number.
            var h = confirm.Header;
            var wb = FindWayBillByRegId(h.WBRegId, utmId);
            if (wb == null) return new ResultFunc("Не найдена ТТН " + h.WBRegId + " для ответа на запрос отмены проведения " + h.ConfirmNumber);
            // The same id parameter is passed to the duplicate check, the insert and the query
            // lookup.
            var wbId = new SqlParameter("@id", wb[0]);
            // Replies are kept as Type 1 rows, with the reply number and date in RequestNumber and
            // RequestDate.
            if (GetObject("select id from RequestRepealWB where BaseId=@id and Type=1 and RequestNumber=@number and RequestDate=@date",
                    new[] { wbId, new SqlParameter("@number", h.ConfirmNumber ?? string.Empty), new SqlParameter("@date", IncDate(h.ConfirmDate)) }) != null)
                return new ResultFunc();
            // Any value other than Accept counts as a rejection.
            bool accept = h.IsConfirm == ConclusionType2.Accept;
            // Status is 1 for accept and 0 for reject, and the reply note is cut to 2000
            // characters.
            if (ExecuteNonQuery("insert into RequestRepealWB(BaseId, RequestNumber, WBRegId, Note, RequestDate, Status, Type, TransportId, fname) " +
                                "values(@id, @number, @wbregid, @note, @date, @status, 1, @tid, @fname)",
                    wbId, new SqlParameter("@number", h.ConfirmNumber ?? string.Empty), new SqlParameter("@wbregid", h.WBRegId),
                    new SqlParameter("@note", (object)CutText(h.Note, 2000) ?? DBNull.Value), new SqlParameter("@date", IncDate(h.ConfirmDate)),
                    new SqlParameter("@status", accept ? 1 : 0), new SqlParameter("@tid", (object)transportId ?? DBNull.Value),
                    new SqlParameter("@fname", (object)fname ?? DBNull.Value)) == -2)
                return new ResultFunc("Ошибка записи ответа на запрос отмены проведения " + h.WBRegId);
            // The latest Type 0 row for the waybill supplies both the record whose status changes
            // and the state to go back to.
            var request = GetObjects("select top 1 id, OldTtnState from RequestRepealWB where BaseId=@id and Type=0 order by id desc", new[] { wbId })?.FirstOrDefault();
            // That row's status becomes OperationAccepted or OperationReject to match the reply.
            if (request != null)
                ExecuteNonQuery("update RequestRepealWB set Status=@status where id=@rid", new SqlParameter("@rid", request[0]),
                    new SqlParameter("@status", (int)(accept ? EnumStatusDocument.OperationAccepted : EnumStatusDocument.OperationReject)));
            // On acceptance the waybill goes to TTNOperationReject. On rejection it returns to the
            // saved OldTtnState, or keeps its current status when there is no Type 0 row. For
            // example, a waybill posted before the query returns to that posted state.
            int state = accept ? (int)EnumStatusTtn.TTNOperationReject : request != null ? Convert.ToInt32(request[1]) : Convert.ToInt32(wb[2]);
            // Rule 0 applies the state even when the waybill is in TTNRepealWB.
            SetDocState("WayBill", "id", Convert.ToInt32(wb[0]), (int)EnumTabType.WayBill, state, 0, fname);
            return new ResultFunc();
        }

        #endregion

        #region Catalogues

        /// <summary>
        /// Organization FSRAR id (UL, FL, FO, TS) or null
        /// </summary>
        private static string OrgRegId(object org)
        {
            // The type pattern picks the ClientRegId of whichever organization kind the XML choice
            // holds. Null or any other type gives null.
            switch (org)
            {
                case ULType ul: return ul.ClientRegId;
                case FLType fl: return fl.ClientRegId;
                case FOType fo: return fo.ClientRegId;
                case TSType ts: return ts.ClientRegId;
                default: return null;
            }
        }

        /// <summary>
        /// EGAIS document organization into Clients. New ones are added; existing ones are updated if update, their
        /// old data going to ClientChanges. Returns the FSRAR id or null.
        /// </summary>
        private static string SaveIncomingClient(object org, bool update)
        {
            // The FSRAR id is read before the switch, so the type test and the id come from the
            // same object.
            string regId = OrgRegId(org), inn = null, kpp = null, fullName = null, shortName = null, country = null, region = null, description = null, tsnum = null;
            EnumClientType type;
            // Each organization kind fills only the fields it has: FO and TS have no INN or KPP,
            // and only TS sets TSNUM.
            switch (org)
            {
                case ULType ul:
                    inn = ul.INN; kpp = ul.KPP; fullName = ul.FullName; shortName = ul.ShortName;
                    country = ul.address?.Country; region = ul.address?.RegionCode; description = ul.address?.description; type = EnumClientType.UL;
                    break;
                case FLType fl:
                    inn = fl.INN; fullName = fl.FullName; shortName = fl.ShortName;
                    country = fl.address?.Country; region = fl.address?.RegionCode; description = fl.address?.description; type = EnumClientType.FL;
                    break;
                case FOType fo:
                    fullName = fo.FullName; shortName = fo.ShortName; country = fo.address?.Country; description = fo.address?.description; type = EnumClientType.FO;
                    break;
                case TSType ts:
                    fullName = ts.FullName; shortName = ts.ShortName; country = ts.address?.Country; description = ts.address?.description; tsnum = ts.TSNUM;
                    type = EnumClientType.TS;
                    break;
                // Unknown kinds and null return before type is used, so type always has a value
                // below.
                default:
                    return null;
            }
            // An organization without an FSRAR id is not saved, and callers get null.
            if (string.IsNullOrEmpty(regId)) return null;
            // One parameter set serves both the insert and the update. Names are cut to 255
            // characters and the address description to 2000.
            var pars = new[]
            {
                new SqlParameter("@regid", regId), new SqlParameter("@inn", (object)inn ?? DBNull.Value), new SqlParameter("@kpp", (object)kpp ?? DBNull.Value),
                new SqlParameter("@fullName", (object)CutText(fullName, 255) ?? DBNull.Value), new SqlParameter("@shortName", (object)CutText(shortName, 255) ?? DBNull.Value),
                new SqlParameter("@country", (object)country ?? DBNull.Value), new SqlParameter("@region", (object)region ?? DBNull.Value),
                new SqlParameter("@description", (object)CutText(description, 2000) ?? DBNull.Value), new SqlParameter("@type", (int)type),
                new SqlParameter("@tsnum", (object)tsnum ?? DBNull.Value)
            };
            // Stored values are coalesced to empty strings so they can be compared with the
            // incoming values after the same cuts.
            var old = GetObjects("select coalesce(INN,''), coalesce(KPP,''), coalesce(FullName,''), coalesce(ShortName,''), coalesce(Country,''), coalesce(RegionCode,''), " +
                                 "coalesce(Description,'') from Clients where ClientRegId=@regid", new[] { new SqlParameter("@regid", regId) });
            // When the lookup returns null, nothing is written but the id is still returned, so
            // the caller can go on.
            if (old == null) return regId;
            // An empty result means the organization is new and is inserted whatever the update
            // flag says.
            if (old.Length == 0)
            {
                ExecuteNonQuery("insert into Clients(ClientRegId, INN, KPP, FullName, ShortName, Country, RegionCode, Description, type, TSNUM) " +
                                "values(@regid, @inn, @kpp, @fullName, @shortName, @country, @region, @description, @type, @tsnum)", pars);
            }
            else if (update && !old[0].Select(v => v.ToString()).SequenceEqual(new[] { inn, kpp, CutText(fullName, 255), CutText(shortName, 255), country, region, CutText(description, 2000) }
                         .Select(v => v ?? string.Empty)))
            {
                // Only runs with update set and a differing INN, KPP, names, country, region or
                // description. Changes in type or TSNUM alone do not count. The old row is copied
                // to ClientChanges with the current time before being overwritten.
                ExecuteNonQuery("insert into ClientChanges(ClientRegId, INN, KPP, FullName, Country, RegionCode, RNN, UNP, State, Change, versionWb, IsLicense) " +
                                "select ClientRegId, INN, KPP, FullName, Country, RegionCode, RNN, UNP, State, getdate(), versionWb, IsLicense from Clients where ClientRegId=@regid",
                    new SqlParameter("@regid", regId));
                // The update overwrites every field from the document, including type and TSNUM.
                ExecuteNonQuery("update Clients set INN=@inn, KPP=@kpp, FullName=@fullName, ShortName=@shortName, Country=@country, RegionCode=@region, " +
                                "Description=@description, type=@type, TSNUM=@tsnum where ClientRegId=@regid", pars);
            }
            // The id is returned whether the row was inserted, updated or left as it was.
            return regId;
        }

        /// <summary>
        /// EGAIS document product into Ap (its producer and importer into Clients). New ones are added; existing ones
        /// are updated if update, their old data going to ApChanges. true - the product was added.
        /// </summary>
        private static bool SaveIncomingProduct(ProductInfo_v2 p, bool update)
        {
            // Capacity and alcohol volume become null when not specified, and Type becomes text
            // only when specified.
            return SaveIncomingProduct(p.AlcCode, p.FullName, p.ShortName, p.CapacitySpecified ? p.Capacity : (decimal?)null, p.AlcVolumeSpecified ? p.AlcVolume : (decimal?)null,
                p.ProductVCode, p.TypeSpecified ? p.Type.ToString() : null, (int)p.UnitType, p.Producer?.Item, p.Importer?.Item, update);
        }

        /// <summary>
        /// Same mapping for the catalogue reply product type.
        /// </summary>
        private static bool SaveIncomingProduct(ProductInfoReply_v2 p, bool update)
        {
            return SaveIncomingProduct(p.AlcCode, p.FullName, p.ShortName, p.CapacitySpecified ? p.Capacity : (decimal?)null, p.AlcVolumeSpecified ? p.AlcVolume : (decimal?)null,
                p.ProductVCode, p.TypeSpecified ? p.Type.ToString() : null, (int)p.UnitType, p.Producer?.Item, p.Importer?.Item, update);
        }

        /// <summary>
        /// Shared by both product types. It returns true only when a new Ap row was inserted.
        /// </summary>
        private static bool SaveIncomingProduct(string alcCode, string fullName, string shortName, decimal? capacity, decimal? alcVolume, string vcode, string type,
            int unitType, object producer, object importer, bool update)
        {
            // A product without an alcohol code is not saved.
            if (string.IsNullOrEmpty(alcCode)) return false;
            // Producer and importer are saved first with the same update flag, so their ids can be
            // stored on the product.
            string producerId = SaveIncomingClient(producer, update);
            string importerId = SaveIncomingClient(importer, update);
            // One parameter set serves both the insert and the update, with names cut to 255
            // characters.
            var pars = new[]
            {
                new SqlParameter("@alccode", alcCode), new SqlParameter("@fullName", (object)CutText(fullName, 255) ?? DBNull.Value),
                new SqlParameter("@shortName", (object)CutText(shortName, 255) ?? DBNull.Value), new SqlParameter("@capacity", (object)capacity ?? DBNull.Value),
                new SqlParameter("@alcVolume", (object)alcVolume ?? DBNull.Value), new SqlParameter("@vcode", (object)vcode ?? DBNull.Value),
                new SqlParameter("@type", (object)type ?? DBNull.Value), new SqlParameter("@producer", (object)producerId ?? DBNull.Value),
                new SqlParameter("@importer", (object)importerId ?? DBNull.Value), new SqlParameter("@unitType", unitType)
            };
            // Capacity and AlcVolume are not coalesced; DecimalOrNull turns NULL into null so they
            // compare directly with the incoming values.
            var old = GetObjects("select coalesce(FullName,''), Capacity, AlcVolume, coalesce(ProductVCode,''), coalesce(ClientRegIdProducer,''), coalesce(ClientRegIdImp,'') " +
                                 "from Ap where AlcCode=@alccode", new[] { new SqlParameter("@alccode", alcCode) });
            // When the lookup returns null, the product is left as it is and false is returned.
            if (old == null) return false;
            if (old.Length == 0)
            {
                // Here success is a positive row count, not the -2 test used elsewhere. This true
                // result is what adds the alcohol code to newAlcCodes.
                return ExecuteNonQuery("insert into Ap(AlcCode, FullName, ShortName, Capacity, AlcVolume, ProductVCode, Type, ClientRegIdProducer, ClientRegIdImp, UnitType) " +
                                       "values(@alccode, @fullName, @shortName, @capacity, @alcVolume, @vcode, @type, @producer, @importer, @unitType)", pars) > 0;
            }
            var o = old[0];
            // Only the full name, capacity, alcohol volume, VCode, producer and importer are
            // compared. For example, a stored capacity of 0.5 against a missing incoming capacity
            // counts as a change.
            if (update && (o[0].ToString() != (CutText(fullName, 255) ?? string.Empty) || DecimalOrNull(o[1]) != capacity || DecimalOrNull(o[2]) != alcVolume ||
                           o[3].ToString() != (vcode ?? string.Empty) || o[4].ToString() != (producerId ?? string.Empty) || o[5].ToString() != (importerId ?? string.Empty)))
            {
                // The old row goes to ApChanges with the time of the change before the update.
                ExecuteNonQuery("insert into ApChanges(AlcCode, FullName, Capacity, AlcVolume, ProductVCode, ClientRegIdProducer, ClientRegIdImp, Change) " +
                                "select AlcCode, FullName, Capacity, AlcVolume, ProductVCode, ClientRegIdProducer, ClientRegIdImp, getdate() from Ap where AlcCode=@alccode",
                    new SqlParameter("@alccode", alcCode));
                // The update also overwrites ShortName, Type and UnitType, which the comparison
                // does not check.
                ExecuteNonQuery("update Ap set FullName=@fullName, ShortName=@shortName, Capacity=@capacity, AlcVolume=@alcVolume, ProductVCode=@vcode, Type=@type, " +
                                "ClientRegIdProducer=@producer, ClientRegIdImp=@importer, UnitType=@unitType where AlcCode=@alccode", pars);
            }
            // An existing product returns false, even after an update.
            return false;
        }

        private static decimal? DecimalOrNull(object value)
        {
            // A NULL from the database and a null reference both give null; anything else is
            // converted to decimal.
            return value == null || value == DBNull.Value ? (decimal?)null : Convert.ToDecimal(value);
        }

        /// <summary>
        /// Reply to the alcohol product catalogue query: products are added or updated
        /// </summary>
        public static ResultFunc SaveReplyAP(ReplyAP_v2 reply)
        {
            // Each product is added or updated with history (update true). Individual results are
            // not checked, so the reply always reports success.
            foreach (var p in reply.Products ?? new ProductInfoReply_v2[0])
            {
                SaveIncomingProduct(p, true);
            }
            return new ResultFunc();
        }

        /// <summary>
        /// Reply to the organization catalogue query: organizations are added or updated
        /// </summary>
        public static ResultFunc SaveReplyClients(ReplyClient_v2 reply)
        {
            // Organizations are added or updated with history. A missing organization body is
            // skipped inside SaveIncomingClient.
            foreach (var c in reply.Clients ?? new OrgInfoEx_v2[0])
            {
                SaveIncomingClient(c.OrgInfoV2?.Item, true);
            }
            return new ResultFunc();
        }

        #endregion

        #region Replies to queries

        /// <summary>
        /// Register 1 rests: ReplyRests and ReplyRestsSpec; the latest UTM rests by date go to RestsTmp
        /// </summary>
        public static ResultFunc SaveReplyRests(ReplyRests_v2 reply, int utmId)
        {
            // This date parameter is shared by the duplicate check and the header insert.
            var date = new SqlParameter("@date", IncDate(reply.RestsDate));
            // One rests reply per UTM and date is kept; a repeat reports success.
            if (GetObject("select id from ReplyRests where utmid=@utmid and RestsDate=@date", new[] { new SqlParameter("@utmid", utmId), date }) != null)
                return new ResultFunc();
            var positions = reply.Products ?? new StockPositionType[0];
            // Products are stored before the lines that refer to their alcohol codes.
            foreach (var p in positions.Where(p => p.Product != null))
            {
                SaveIncomingProduct(p.Product, false);
            }
            // The header id links the lines below.
            var id = InsertGetId("insert into ReplyRests(RestsDate, utmid) values(@date, @utmid)", date, new SqlParameter("@utmid", utmId));
            if (id == null) return new ResultFunc("Ошибка записи остатков регистра 1");
            foreach (var p in positions)
            {
                // Quantity is passed as double. A missing product is stored with an empty alcohol
                // code.
                if (ExecuteNonQuery("insert into ReplyRestsSpec(BaseId, AlcCode, Quantity, InformARegId, InformBRegId) values(@id, @alccode, @quantity, @forma, @formb)",
                        new SqlParameter("@id", id), new SqlParameter("@alccode", p.Product?.AlcCode ?? string.Empty), new SqlParameter("@quantity", (double)p.Quantity),
                        new SqlParameter("@forma", (object)p.InformF1RegId ?? DBNull.Value), new SqlParameter("@formb", (object)p.InformF2RegId ?? DBNull.Value)) == -2)
                {
                    // A failed line deletes the lines written so far and the header.
                    ExecuteNonQuery("delete from ReplyRestsSpec where BaseId=@id", new SqlParameter("@id", id));
                    ExecuteNonQuery("delete from ReplyRests where id=@id", new SqlParameter("@id", id));
                    return new ResultFunc("Ошибка записи остатков регистра 1");
                }
            }
            // Only a reply not older than any stored reply for this UTM replaces the working copy.
            // A late-arriving older reply is kept in history but does not overwrite RestsTmp.
            if (GetObject("select id from ReplyRests where utmid=@utmid and RestsDate>@date", new[] { new SqlParameter("@utmid", utmId), new SqlParameter("@date", IncDate(reply.RestsDate)) }) == null)
            {
                // The working copy is rebuilt from nothing for this UTM.
                ExecuteNonQuery("delete from RestsTmp where UtmId=@utmid", new SqlParameter("@utmid", utmId));
                // Lines with the same alcohol code and form B are merged. For example, 3 and 5
                // become one row of 8, and form A comes from the first line. A missing form B is
                // stored as an empty string.
                foreach (var g in positions.GroupBy(p => new { AlcCode = p.Product?.AlcCode ?? string.Empty, F2 = p.InformF2RegId ?? string.Empty }))
                {
                    ExecuteNonQuery("insert into RestsTmp(AlcCode, Quantity, F1RegId, F2RegId, UtmId) values(@alccode, @quantity, @forma, @formb, @utmid)",
                        new SqlParameter("@alccode", g.Key.AlcCode), new SqlParameter("@quantity", (double)g.Sum(p => p.Quantity)),
                        new SqlParameter("@forma", (object)g.First().InformF1RegId ?? DBNull.Value), new SqlParameter("@formb", g.Key.F2), new SqlParameter("@utmid", utmId));
                }
            }
            return new ResultFunc((object)id.Value);
        }

        /// <summary>
        /// Register 2 (sales floor) rests: RestsShop and RestsShopSpec; the latest UTM rests by date go to RestsShopTmp
        /// </summary>
        public static ResultFunc SaveReplyRestsShop(ReplyRestsShop_v2 reply, int utmId)
        {
            // Same steps as SaveReplyRests for register 2, which has no form numbers.
            var date = new SqlParameter("@date", IncDate(reply.RestsDate));
            // One register 2 reply per UTM and date is kept.
            if (GetObject("select id from RestsShop where utmid=@utmid and RestsDate=@date", new[] { new SqlParameter("@utmid", utmId), date }) != null)
                return new ResultFunc();
            var positions = reply.Products ?? new ShopPositionType[0];
            // Products are stored first so their alcohol codes exist in Ap.
            foreach (var p in positions.Where(p => p.Product != null))
            {
                SaveIncomingProduct(p.Product, false);
            }
            // The header id links the lines below.
            var id = InsertGetId("insert into RestsShop(RestsDate, utmid) values(@date, @utmid)", date, new SqlParameter("@utmid", utmId));
            if (id == null) return new ResultFunc("Ошибка записи остатков регистра 2");
            foreach (var p in positions)
            {
                // Each line keeps only quantity (as double) and alcohol code.
                if (ExecuteNonQuery("insert into RestsShopSpec(BaseId, Quantity, AlcCode) values(@id, @quantity, @alccode)",
                        new SqlParameter("@id", id), new SqlParameter("@quantity", (double)p.Quantity), new SqlParameter("@alccode", p.Product?.AlcCode ?? string.Empty)) == -2)
                {
                    // A failed line deletes the RestsShop header and reports the error.
                    ExecuteNonQuery("delete from RestsShop where id=@id", new SqlParameter("@id", id));
                    return new ResultFunc("Ошибка записи остатков регистра 2");
                }
            }
            // As for register 1, only the newest reply for the UTM rebuilds RestsShopTmp.
            if (GetObject("select id from RestsShop where utmid=@utmid and RestsDate>@date", new[] { new SqlParameter("@utmid", utmId), new SqlParameter("@date", IncDate(reply.RestsDate)) }) == null)
            {
                ExecuteNonQuery("delete from RestsShopTmp where UtmId=@utmid", new SqlParameter("@utmid", utmId));
                // Lines are merged by alcohol code alone, with quantities summed.
                foreach (var g in positions.GroupBy(p => p.Product?.AlcCode ?? string.Empty))
                {
                    ExecuteNonQuery("insert into RestsShopTmp(UtmId, Quantity, AlcCode) values(@utmid, @quantity, @alccode)",
                        new SqlParameter("@utmid", utmId), new SqlParameter("@quantity", (double)g.Sum(p => p.Quantity)), new SqlParameter("@alccode", g.Key));
                }
            }
            return new ResultFunc((object)id.Value);
        }

        /// <summary>
        /// Form A: Form1 (new or updated by registration number) and mark ranges in MarkInfo (DocType=EnumTabType.Form1)
        /// </summary>
        public static ResultFunc SaveReplyForm1(ReplyForm1 reply)
        {
            // The product is stored first so Form1 can refer to its alcohol code.
            if (reply.Product != null) SaveIncomingProduct(reply.Product, false);
            // The original organization may be missing; it is then stored as an empty string.
            string client = SaveIncomingClient(reply.OriginalClient?.Item, false);
            // DocDate takes the first value whose year is past 1900: the original document date,
            // then the EGAIS date, then today. For example, a missing original date with EGAIS
            // date 2 March gives 2 March.
            var pars = new[]
            {
                new SqlParameter("@reg", reply.InformF1RegId ?? string.Empty), new SqlParameter("@number", reply.OriginalDocNumber ?? string.Empty),
                new SqlParameter("@client", client ?? string.Empty), new SqlParameter("@alccode", reply.Product?.AlcCode ?? string.Empty),
                new SqlParameter("@docDate", IncDate(reply.OriginalDocDate.Year > 1900 ? reply.OriginalDocDate : reply.EGAISDate.Year > 1900 ? reply.EGAISDate : DateTime.Today)),
                new SqlParameter("@bottling", reply.BottlingDateSpecified ? IncDate(reply.BottlingDate) : DBNull.Value), new SqlParameter("@quantity", (double)reply.Quantity),
                new SqlParameter("@egaisDate", IncDate(reply.EGAISDate)), new SqlParameter("@egaisNumber", (object)reply.EGAISNumber ?? DBNull.Value),
                new SqlParameter("@gtd", (object)reply.GTDNUMBER ?? DBNull.Value), new SqlParameter("@gtdDate", reply.GTDDateSpecified ? IncDate(reply.GTDDate) : DBNull.Value),
                new SqlParameter("@markType", (object)reply.MarkInfo?.Type ?? DBNull.Value)
            };
            // Form A is keyed by its registration number, so a repeated reply updates the row
            // rather than adding one.
            var id = GetObject("select Id from Form1 where InformRegId=@reg", new[] { new SqlParameter("@reg", reply.InformF1RegId ?? string.Empty) });
            // DateEntry is set only when the row is first inserted.
            if (id == null)
                id = InsertGetId("insert into Form1(InformRegId, DocNumber, Client, AlcCode, DocDate, BottlingDate, Quantity, EGAISDate, EGAISNumber, GTDNUMBER, GTDDate, " +
                                 "MarkType, DateEntry) values(@reg, @number, @client, @alccode, @docDate, @bottling, @quantity, @egaisDate, @egaisNumber, @gtd, @gtdDate, " +
                                 "@markType, getdate())", pars);
            else if (ExecuteNonQuery("update Form1 set DocNumber=@number, Client=@client, AlcCode=@alccode, DocDate=@docDate, BottlingDate=@bottling, Quantity=@quantity, " +
                                     "EGAISDate=@egaisDate, EGAISNumber=@egaisNumber, GTDNUMBER=@gtd, GTDDate=@gtdDate, MarkType=@markType where InformRegId=@reg", pars) == -2)
                id = null;
            // A failed insert or update reports the registration number.
            if (id == null) return new ResultFunc("Ошибка записи справки 1 " + reply.InformF1RegId);
            // Mark ranges are replaced under the Form1 tab type and this row id.
            SaveMarkInfo((int)EnumTabType.Form1, Convert.ToInt32(id), reply.MarkInfo);
            return new ResultFunc(id);
        }

        /// <summary>
        /// Form B: FormAB (new or updated by registration number) and mark ranges in MarkInfo (DocType=EnumTabType.Form2)
        /// </summary>
        public static ResultFunc SaveReplyForm2(ReplyForm2 reply)
        {
            // The product is stored first so FormAB can refer to its alcohol code.
            if (reply.Product != null) SaveIncomingProduct(reply.Product, false);
            // Shipper and consignee are saved to Clients while the parameters are built.
            // ExciseRate is NULL when not specified.
            var pars = new[]
            {
                new SqlParameter("@reg", reply.InformF2RegId ?? string.Empty), new SqlParameter("@number", (object)reply.TTNNumber ?? DBNull.Value),
                new SqlParameter("@ttnDate", IncDate(reply.TTNDate)), new SqlParameter("@shippingDate", reply.ShippingDateSpecified ? IncDate(reply.ShippingDate) : DBNull.Value),
                new SqlParameter("@shipper", (object)SaveIncomingClient(reply.Shipper?.Item, false) ?? DBNull.Value),
                new SqlParameter("@consignee", (object)SaveIncomingClient(reply.Consignee?.Item, false) ?? DBNull.Value),
                new SqlParameter("@alccode", (object)reply.Product?.AlcCode ?? DBNull.Value), new SqlParameter("@quantity", (double)reply.Quantity),
                new SqlParameter("@markType", (object)reply.MarkInfo?.Type ?? DBNull.Value),
                new SqlParameter("@excise", reply.ExciseRateSpecified ? (object)(double)reply.ExciseRate : DBNull.Value)
            };
            // Form B is keyed by its registration number, so a repeated reply updates the row.
            var id = GetObject("select id from FormAB where InformRegId=@reg", new[] { new SqlParameter("@reg", reply.InformF2RegId ?? string.Empty) });
            if (id == null)
                id = InsertGetId("insert into FormAB(InformRegId, TTNNumber, TTNDate, ShippingDate, ClientIdShipper, ClientIdConsignee, AlcCode, Quantity, MarkType, ExciseRate) " +
                                 "values(@reg, @number, @ttnDate, @shippingDate, @shipper, @consignee, @alccode, @quantity, @markType, @excise)", pars);
            else if (ExecuteNonQuery("update FormAB set TTNNumber=@number, TTNDate=@ttnDate, ShippingDate=@shippingDate, ClientIdShipper=@shipper, ClientIdConsignee=@consignee, " +
                                     "AlcCode=@alccode, Quantity=@quantity, MarkType=@markType, ExciseRate=@excise where InformRegId=@reg", pars) == -2)
                id = null;
            // A failed insert or update reports the registration number.
            if (id == null) return new ResultFunc("Ошибка записи справки 2 " + reply.InformF2RegId);
            // Mark ranges are replaced under the Form2 tab type.
            SaveMarkInfo((int)EnumTabType.Form2, Convert.ToInt32(id), reply.MarkInfo);
            return new ResultFunc(id);
        }

        private static void SaveMarkInfo(int docType, int docId, MarkInfoType markInfo)
        {
            // A reply without ranges keeps the ranges already stored.
            if (markInfo?.ranges == null) return;
            // Old ranges of this document are deleted first, so the stored set always matches the
            // latest reply.
            ExecuteNonQuery("delete from MarkInfo where DocType=@type and DocId=@id", new SqlParameter("@type", docType), new SqlParameter("@id", docId));
            foreach (var r in markInfo.ranges)
            {
                ExecuteNonQuery("insert into MarkInfo(DocType, [Identity], Rank, Start, Last, DocId) values(@type, @identity, @rank, @start, @last, @id)",
                    new SqlParameter("@type", docType), new SqlParameter("@identity", (object)r.Identity ?? DBNull.Value), new SqlParameter("@rank", (object)r.Rank ?? DBNull.Value),
                    new SqlParameter("@start", (object)r.Start ?? DBNull.Value), new SqlParameter("@last", (object)r.Last ?? DBNull.Value), new SqlParameter("@id", docId));
            }
        }

        /// <summary>
        /// Movement history by form B: HistoryFormB and HistoryFormBSpec
        /// </summary>
        public static ResultFunc SaveReplyHistFormB(ReplyHistForm2 reply, string transportId, string fname, int utmId)
        {
            // The same parameters serve the duplicate check and, with TransportId and file name
            // added, the insert.
            var pars = new[] { new SqlParameter("@formb", reply.InformF2RegId ?? string.Empty), new SqlParameter("@date", IncDate(reply.HistForm2Date)), new SqlParameter("@utmid", utmId) };
            // A history counts as already saved when form B, reply date and UTM match.
            if (GetObject("select Id from HistoryFormB where InformBRegId=@formb and HistFormBDate=@date and utmId=@utmid", pars) != null)
                return new ResultFunc();
            var id = InsertGetId("insert into HistoryFormB(InformBRegId, HistFormBDate, TransportId, fname, utmId) values(@formb, @date, @tid, @fname, @utmid)",
                pars.Concat(new[] { new SqlParameter("@tid", (object)transportId ?? DBNull.Value), new SqlParameter("@fname", (object)fname ?? DBNull.Value) }).ToArray());
            if (id == null) return new ResultFunc("Ошибка записи истории справки 2 " + reply.InformF2RegId);
            // Each operation is written without a result check. Missing text becomes an empty
            // string, and the operation text is cut to 255 characters.
            foreach (var o in reply.HistoryF2 ?? new OperationBType[0])
            {
                ExecuteNonQuery("insert into HistoryFormBSpec(BaseId, DocType, DocId, Operation, Quantity, OperDate) values(@id, @type, @doc, @operation, @quantity, @date)",
                    new SqlParameter("@id", id), new SqlParameter("@type", o.DocType ?? string.Empty), new SqlParameter("@doc", o.DocId ?? string.Empty),
                    new SqlParameter("@operation", CutText(o.Operation ?? string.Empty, 255)), new SqlParameter("@quantity", (double)o.Quantity),
                    new SqlParameter("@date", IncDate(o.OperDate)));
            }
            return new ResultFunc((object)id.Value);
        }

        /// <summary>
        /// Unprocessed waybills: NoAnswerTTN and NoAnswerTTNSpec
        /// </summary>
        public static ResultFunc SaveReplyNoAnswerTTN(ReplyNoAnswerTTN reply, int utmId)
        {
            // The same parameters serve the duplicate check and the insert.
            var pars = new[] { new SqlParameter("@consignee", reply.Consignee ?? string.Empty), new SqlParameter("@date", IncDate(reply.ReplyDate)), new SqlParameter("@utmid", utmId) };
            // One reply per consignee, reply date and UTM is kept.
            if (GetObject("select id from NoAnswerTTN where Consignee=@consignee and ReplyDate=@date and utmid=@utmid", pars) != null)
                return new ResultFunc();
            var id = InsertGetId("insert into NoAnswerTTN(Consignee, ReplyDate, utmid) values(@consignee, @date, @utmid)", pars);
            if (id == null) return new ResultFunc("Ошибка записи необработанных ТТН");
            foreach (var t in reply.ttnlist ?? new NoAnswerType[0])
            {
                // A waybill date with year 1900 or earlier is replaced by the reply date.
                ExecuteNonQuery("insert into NoAnswerTTNSpec(BaseId, WbRegID, ttnNumber, ttnDate, Shipper) values(@id, @wbregid, @number, @date, @shipper)",
                    new SqlParameter("@id", id), new SqlParameter("@wbregid", t.WbRegID ?? string.Empty), new SqlParameter("@number", t.ttnNumber ?? string.Empty),
                    new SqlParameter("@date", IncDate(t.ttnDate.Year > 1900 ? t.ttnDate : reply.ReplyDate)), new SqlParameter("@shipper", t.Shipper ?? string.Empty));
            }
            return new ResultFunc((object)id.Value);
        }

        /// <summary>
        /// Reply to a mark info query: QueryQrCode of the reply type and the marks in QueryQrCodeSpec
        /// </summary>
        public static ResultFunc SaveReplyBarcode(ReplyBarcode reply, string transportId, string fname, int utmId)
        {
            // QueryNumber is cut to 20 characters before both the duplicate check and the insert,
            // so they compare the same value.
            var pars = new[] { new SqlParameter("@number", CutText(reply.QueryNumber ?? string.Empty, 20)), new SqlParameter("@date", IncDate(reply.Date)), new SqlParameter("@utmid", utmId) };
            // Only reply rows (Type 1) are checked, so a query row with the same number is not
            // taken as a copy.
            if (GetObject("select id from QueryQrCode where Type=1 and QueryNumber=@number and Date=@date and UtmId=@utmid", pars) != null)
                return new ResultFunc();
            // A reply row is stored as already accepted (OperationAccepted) and carries the reply
            // type.
            var id = InsertGetId("insert into QueryQrCode(QueryNumber, Date, Type, TransportId, UtmId, FName, Status) values(@number, @date, @type, @tid, @utmid, @fname, @status)",
                pars.Concat(new[]
                {
                    new SqlParameter("@type", (int)EnumTypeActCharge.Answer), new SqlParameter("@tid", (object)transportId ?? DBNull.Value),
                    new SqlParameter("@fname", (object)fname ?? DBNull.Value), new SqlParameter("@status", (int)EnumStatusDocument.OperationAccepted)
                }).ToArray());
            if (id == null) return new ResultFunc("Ошибка записи ответа на запрос марок " + reply.QueryNumber);
            // Marks are numbered from 1 in the order of the reply, so three marks get Id 1, 2 and
            // 3.
            int item = 0;
            foreach (var m in reply.Marks ?? new BarcodeType[0])
            {
                ExecuteNonQuery("insert into QueryQrCodeSpec(BaseId, Id, Number, Rank, Type, Barcode) values(@id, @item, @number, @rank, @type, @barcode)",
                    new SqlParameter("@id", id), new SqlParameter("@item", ++item), new SqlParameter("@number", m.Number ?? string.Empty),
                    new SqlParameter("@rank", m.Rank ?? string.Empty), new SqlParameter("@type", (int)m.Type), new SqlParameter("@barcode", (object)m.Barcode ?? DBNull.Value));
            }
            return new ResultFunc((object)id.Value);
        }

        /// <summary>
        /// Marks on rests by form B: RestsBarCode (alcohol code from form B) and RestsBarCodeSpec
        /// </summary>
        public static ResultFunc SaveReplyRestBCode(ReplyRestBCode reply, string transportId, string fname, int utmId)
        {
            // The date does not go through IncDate: a missing date becomes the current time.
            var pars = new[]
            {
                new SqlParameter("@formb", reply.Inform2RegId ?? string.Empty), new SqlParameter("@date", reply.RestsDate.Year > 1900 ? reply.RestsDate : DateTime.Now),
                new SqlParameter("@utmid", utmId)
            };
            // A reply counts as already saved when form B, date and UTM match.
            if (GetObject("select Id from RestsBarCode where Inform2RegId=@formb and Date=@date and utmid=@utmid", pars) != null)
                return new ResultFunc();
            // The alcohol code comes from the stored form B. If GetObject gives null, the code is
            // stored as NULL.
            var alcCode = GetObject("select max(AlcCode) from FormAB where InformRegId=@formb", new[] { new SqlParameter("@formb", reply.Inform2RegId ?? string.Empty) });
            var id = InsertGetId("insert into RestsBarCode(Date, AlcCode, Inform2RegId, TransportId, utmid, fname) values(@date, @alccode, @formb, @tid, @utmid, @fname)",
                pars.Concat(new[]
                {
                    new SqlParameter("@alccode", alcCode ?? DBNull.Value), new SqlParameter("@tid", (object)transportId ?? DBNull.Value),
                    new SqlParameter("@fname", fname ?? string.Empty)
                }).ToArray());
            if (id == null) return new ResultFunc("Ошибка записи остатка марок справки 2 " + reply.Inform2RegId);
            // Marks are written one row each, without a result check.
            foreach (var mark in reply.MarkInfo ?? new string[0])
            {
                ExecuteNonQuery("insert into RestsBarCodeSpec(BaseId, MarkInfo) values(@id, @mark)", new SqlParameter("@id", id), new SqlParameter("@mark", mark));
            }
            return new ResultFunc((object)id.Value);
        }

        /// <summary>
        /// Forms B of waybill positions: TTNHistoryF2Reg (by waybill movement registration, old history is replaced) and
        /// TTNHistoryF2RegSpec
        /// </summary>
        public static ResultFunc SaveTtnHistoryF2(TTNHistoryF2Reg reply, string transportId, string fname, int utmId)
        {
            // A missing header gives an empty registration number, which then finds no
            // registration.
            string wbRegId = reply.Header?.WBRegId ?? string.Empty;
            // The history is attached to the latest movement registration with this WBRegId for
            // the UTM.
            var ib = GetObject("select max(Id) from TTNInformBReg where WBRegId=@wbregid and utmid=@utmid", new[] { new SqlParameter("@wbregid", wbRegId), new SqlParameter("@utmid", utmId) });
            if (ib == null) return new ResultFunc("Не найдена регистрация движения " + wbRegId + " для истории справок 2");
            // The previous history header for this registration is deleted before the new one is
            // written.
            ExecuteNonQuery("delete from TTNHistoryF2Reg where BaseId=@ib", new SqlParameter("@ib", ib));
            var id = InsertGetId("insert into TTNHistoryF2Reg(TransportId, utmid, fname, WBRegId, BaseId) values(@tid, @utmid, @fname, @wbregid, @ib)",
                new SqlParameter("@tid", (object)transportId ?? DBNull.Value), new SqlParameter("@utmid", utmId), new SqlParameter("@fname", fname ?? string.Empty),
                new SqlParameter("@wbregid", wbRegId), new SqlParameter("@ib", ib));
            if (id == null) return new ResultFunc("Ошибка записи истории справок 2 " + wbRegId);
            // Every step of every position becomes a row carrying the position Identity and its
            // level in the form B chain.
            foreach (var p in reply.Content ?? new InformParentF2Type[0])
            {
                foreach (var s in p.HistF2 ?? new StepType[0])
                {
                    // A missing parent form B is stored as NULL; other missing text becomes an
                    // empty string.
                    ExecuteNonQuery("insert into TTNHistoryF2RegSpec(BaseId, [Identity], lev, Form2, parentForm2, Shipper, Consignee, WBRegId, amount) " +
                                    "values(@id, @identity, @lev, @form2, @parent, @shipper, @consignee, @wbregid, @amount)",
                        new SqlParameter("@id", id), new SqlParameter("@identity", p.Identity ?? string.Empty), new SqlParameter("@lev", s.lev),
                        new SqlParameter("@form2", s.Form2 ?? string.Empty), new SqlParameter("@parent", (object)s.parentForm2 ?? DBNull.Value),
                        new SqlParameter("@shipper", s.Shipper ?? string.Empty), new SqlParameter("@consignee", s.Consignee ?? string.Empty),
                        new SqlParameter("@wbregid", s.WBRegId ?? string.Empty), new SqlParameter("@amount", s.amount));
                }
            }
            return new ResultFunc((object)id.Value);
        }

        /// <summary>
        /// Act of putting on balance forms A and B: ActInventoryInformBReg and ActInventoryInformBRegSpec; the act is found by
        /// registration number or act number, and the registration number is written to the act
        /// </summary>
        public static ResultFunc SaveActInventoryInformBReg(ActInventoryInformF2Reg reply, string transportId, string fname, int utmId)
        {
            // The act is looked for by registration number first, then by act number.
            var h = reply.Header;
            // The latest matching act for the UTM is used in both searches.
            var act = GetObject("select max(id) from ActChargeOn where utmid=@utmid and RegId=@regid", new[] { new SqlParameter("@utmid", utmId), new SqlParameter("@regid", h?.ActRegId ?? string.Empty) })
                      ?? GetObject("select max(id) from ActChargeOn where utmid=@utmid and Number=@number", new[] { new SqlParameter("@utmid", utmId), new SqlParameter("@number", h?.Number ?? string.Empty) });
            // Without an act nothing is stored, and the error names the number and registration
            // id.
            if (act == null) return new ResultFunc("Не найден акт постановки на баланс " + h?.Number + " (" + h?.ActRegId + ")");
            // The forms of an act are stored once per act and registration number.
            if (GetObject("select Id from ActInventoryInformBReg where BaseId=@id and ActRegId=@regid", new[] { new SqlParameter("@id", act), new SqlParameter("@regid", h.ActRegId ?? string.Empty) }) != null)
                return new ResultFunc();
            // The registration number is written only into an act that has none.
            ExecuteNonQuery("update ActChargeOn set RegId=@regid where id=@id and (RegId is null or RegId='')", new SqlParameter("@regid", (object)h.ActRegId ?? DBNull.Value), new SqlParameter("@id", act));
            var id = InsertGetId("insert into ActInventoryInformBReg(ActRegId, utmid, TransportId, fname, BaseId) values(@regid, @utmid, @tid, @fname, @id)",
                new SqlParameter("@regid", (object)h.ActRegId ?? DBNull.Value), new SqlParameter("@utmid", utmId), new SqlParameter("@tid", (object)transportId ?? DBNull.Value),
                new SqlParameter("@fname", (object)fname ?? DBNull.Value), new SqlParameter("@id", act));
            if (id == null) return new ResultFunc("Ошибка записи справок акта " + h.Number);
            foreach (var p in reply.Content ?? new ActInventoryF2PositionType[0])
            {
                // A position Identity that is not a number is stored as 0.
                int.TryParse(p.Identity, out int identity);
                ExecuteNonQuery("insert into ActInventoryInformBRegSpec(BaseId, [Identity], InformARegId, InformBBRegId) values(@id, @identity, @forma, @formb)",
                    new SqlParameter("@id", id), new SqlParameter("@identity", identity), new SqlParameter("@forma", (object)p.InformF1RegId ?? DBNull.Value),
                    new SqlParameter("@formb", (object)p.InformF2RegId ?? DBNull.Value));
            }
            return new ResultFunc((object)id.Value);
        }

        /// <summary>
        /// Alcohol code movement between registers for a month: HistoryShop and HistoryShopSpec
        /// </summary>
        public static ResultFunc SaveReplyHistoryShop(ReplyHistoryShop reply, string transportId, string fname, int utmId)
        {
            // Month and year are cut to 2 and 4 characters, and a missing reply date becomes the
            // current time.
            var pars = new[]
            {
                new SqlParameter("@alccode", reply.AlcCode ?? string.Empty), new SqlParameter("@date", reply.ReplyDate.Year > 1900 ? reply.ReplyDate : DateTime.Now),
                new SqlParameter("@month", CutText(reply.monthReport ?? string.Empty, 2)), new SqlParameter("@year", CutText(reply.yearReport ?? string.Empty, 4)),
                new SqlParameter("@utmid", utmId)
            };
            // A history counts as already saved when alcohol code, reply date, month, year and UTM
            // all match.
            if (GetObject("select Id from HistoryShop where AlcCode=@alccode and ReplyDate=@date and monthReport=@month and yearReport=@year and utmid=@utmid", pars) != null)
                return new ResultFunc();
            var id = InsertGetId("insert into HistoryShop(AlcCode, ReplyDate, monthReport, yearReport, TransportId, utmid, fname) values(@alccode, @date, @month, @year, @tid, @utmid, @fname)",
                pars.Concat(new[] { new SqlParameter("@tid", (object)transportId ?? DBNull.Value), new SqlParameter("@fname", fname ?? string.Empty) }).ToArray());
            if (id == null) return new ResultFunc("Ошибка записи движения между регистрами " + reply.AlcCode);
            // Each document moving the code between registers becomes a line, written without a
            // result check.
            foreach (var d in reply.Docs ?? new DocDataType[0])
            {
                ExecuteNonQuery("insert into HistoryShopSpec(BaseId, DocId, DocType, OperDate, Form2, Quantity) values(@id, @doc, @type, @date, @form2, @quantity)",
                    new SqlParameter("@id", id), new SqlParameter("@doc", d.DocId ?? string.Empty), new SqlParameter("@type", d.DocType ?? string.Empty),
                    new SqlParameter("@date", IncDate(d.OperDate)), new SqlParameter("@form2", d.RegForm2 ?? string.Empty), new SqlParameter("@quantity", d.Quantity));
            }
            return new ResultFunc((object)id.Value);
        }

        #endregion

        /// <summary>
        /// Document date as a parameter: missing in the document (below the SQL Server minimum) - NULL
        /// </summary>
        private static object IncDate(DateTime date)
        {
            // Dates with year below 1900 become NULL. This covers the default DateTime (year 1) of
            // an element missing from the XML, which the SQL Server datetime type (earliest year
            // 1753) cannot store.
            return date.Year < 1900 ? (object)DBNull.Value : date;
        }
    }
}
