/*
 * Reads and writes waybills (WayBill header, DocSpec rows, WayBillMark marks), their routes,
 * movement-registration data and contractor rows, and converts them to and from the EGAIS xsd
 * classes for sending. Incoming waybills enter through SaveWayBill; outgoing ones are edited
 * through UpdateWayBill and prepared through UpdateWayBillSpec before the header and content
 * getters build a v3 or v4 document. The header getters share one column list (TtnHeaderColumns),
 * read by fixed index through TtnHeaderRow and TtnTransport, so changing the column order shifts
 * every index below. Contractors inside documents come from TtnClientItem, and rows from
 * TtnSpecLines, which both content getters reuse. Every SQL helper signals failure in its own way
 * (null rows, -2 from ExecuteNonQuery, a null id), and each method turns that into false, -1, null
 * or an error ResultFunc.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Utils;
using talveRia.xsdV2;
using talveRia.xsd_V2.v4;

namespace libMain.Database
{
    /// <summary>
    /// Waybills, TTN (WayBill, DocSpec, WayBillMark), their acts, tickets and routes,
    /// contractor and alcohol product catalogues as EGAIS xsd classes
    /// </summary>
    public static partial class DbFunc
    {
        /// <summary>
        /// Index map used by every reader of this list: 0 Number, 1 Date, 2 ShippingDate, 3 Type, 4
        /// UnitType, 5 sender, 6 receiver, 7 Base, 8 Note, 9 to 18 the ten transport fields, 19
        /// TranChangeOwnership.
        /// </summary>
        private const string TtnHeaderColumns = "Number, Date, ShippingDate, Type, UnitType, ClientRegIdSender, ClientRegIdReceiver, Base, Note, " +
                                                    "TranType, TranCompany, TranCar, TranTrailer, TranCustomer, TranDriver, TranLoadPoint, TranUnloadPoint, TranRedirect, TranForwarder, TranChangeOwnership";

        /// <summary>
        /// Turns a database value into an xsd string: null, DBNull and "" all give null, so the
        /// serializer omits the element instead of writing an empty one.
        /// </summary>
        private static string TtnStr(object o)
        {
            // Empty database strings are missing xsd elements
            return o == null || o == DBNull.Value || o.ToString().Length == 0 ? null : o.ToString();
        }

        /// <summary>
        /// Numeric counterpart of TtnStr: a missing value becomes 0 rather than null, so callers
        /// cannot tell a stored zero from no value.
        /// </summary>
        private static decimal TtnDec(object o)
        {
            return o == null || o == DBNull.Value ? 0 : Convert.ToDecimal(o);
        }

        /// <summary>
        /// First row of a query or null; a query error and an empty result both give null, which
        /// callers report as "not found".
        /// </summary>
        private static object[] TtnFirstRow(string sql, params SqlParameter[] parameters)
        {
            var rows = GetObjects(sql, parameters);
            return rows == null || rows.Length == 0 ? null : rows[0];
        }

        #region Catalogues

        /// <summary>
        /// Contractor with all details and the address, or null
        /// </summary>
        public static OrgInfo GetClient(string clientRegId)
        {
            // Column order here fixes the indexes below: 0 to 6 are the identity fields, 7 to 9
            // the address parts.
            var r = TtnFirstRow("select ClientRegId, FullName, ShortName, INN, KPP, UNP, RNN, Country, RegionCode, Description from Clients where ClientRegId=@id",
                Param("@id", clientRegId));
            if (r == null) return null;
            // The address is omitted only when all three address columns are DBNull; an empty
            // string in any of them still produces an address object whose fields TtnStr turns to
            // null.
            return new OrgInfo
            {
                ClientRegId = TtnStr(r[0]), FullName = TtnStr(r[1]), ShortName = TtnStr(r[2]), INN = TtnStr(r[3]), KPP = TtnStr(r[4]), UNP = TtnStr(r[5]), RNN = TtnStr(r[6]),
                address = r[7] == DBNull.Value && r[8] == DBNull.Value && r[9] == DBNull.Value ? null
                    : new OrgAddressType { Country = TtnStr(r[7]), RegionCode = TtnStr(r[8]), description = TtnStr(r[9]) }
            };
        }

        /// <summary>
        /// Contractor without the address (id, names, INN/KPP) or null
        /// </summary>
        public static OrgInfo GetClientShort(string clientRegId)
        {
            // Same lookup as GetClient but with five columns only, so the returned OrgInfo never
            // carries an address.
            var r = TtnFirstRow("select ClientRegId, FullName, ShortName, INN, KPP from Clients where ClientRegId=@id", Param("@id", clientRegId));
            if (r == null) return null;
            return new OrgInfo { ClientRegId = TtnStr(r[0]), FullName = TtnStr(r[1]), ShortName = TtnStr(r[2]), INN = TtnStr(r[3]), KPP = TtnStr(r[4]) };
        }

        /// <summary>
        /// Contractor as ClientRef_v2 by its type (EnumClientType); onlyRegId - the code only;
        /// rusOnly - a foreigner and TS also as UL (a waybill shipper can only be Russian)
        /// </summary>
        private static object TtnClientItem(string clientRegId, bool onlyRegId, bool rusOnly)
        {
            // With onlyRegId the query is skipped, r stays null and the next line returns a bare
            // UL with just the code. Indexes: 0 to 3 names, INN, KPP; 4 country (replaced by a
            // fixed constant when null); 5 region; 6 description; 7 client type; 8 TSNUM.
            var r = onlyRegId ? null : TtnFirstRow("select FullName, ShortName, INN, KPP, coalesce(Country, '643'), RegionCode, Description, type, TSNUM from Clients where ClientRegId=@id",
                Param("@id", clientRegId));
            // Also reached when the contractor is not in Clients, so a sent document always has at
            // least the code.
            if (r == null) return new ULType { ClientRegId = clientRegId };
            var type = (EnumClientType)Convert.ToInt32(r[7]);
            // Example: with rusOnly, a TS or FO contractor is sent as UL with INN/KPP and a
            // region; an FL stays FL.
            if (rusOnly && type != EnumClientType.FL) type = EnumClientType.UL;
            // Each xsd type takes different fields: FL has INN but no KPP, TS adds TSNUM and an
            // address without region, FO has no INN; UL covers UL and any unlisted type value.
            switch (type)
            {
                case EnumClientType.FL:
                    return new FLType { ClientRegId = clientRegId, FullName = TtnStr(r[0]), ShortName = TtnStr(r[1]), INN = TtnStr(r[2]),
                        address = new OrgAddressTypeULFL { Country = TtnStr(r[4]), RegionCode = TtnStr(r[5]), description = TtnStr(r[6]) } };
                case EnumClientType.TS:
                    return new TSType { ClientRegId = clientRegId, FullName = TtnStr(r[0]), ShortName = TtnStr(r[1]), TSNUM = TtnStr(r[8]),
                        address = new OrgAddressTypeFOTS { Country = TtnStr(r[4]), description = TtnStr(r[6]) } };
                case EnumClientType.FO:
                    return new FOType { ClientRegId = clientRegId, FullName = TtnStr(r[0]), ShortName = TtnStr(r[1]),
                        address = new OrgAddressTypeFOTS { Country = TtnStr(r[4]), description = TtnStr(r[6]) } };
                default:
                    return new ULType { ClientRegId = clientRegId, FullName = TtnStr(r[0]), ShortName = TtnStr(r[1]), INN = TtnStr(r[2]), KPP = TtnStr(r[3]),
                        address = new OrgAddressTypeULFL { Country = TtnStr(r[4]), RegionCode = TtnStr(r[5]), description = TtnStr(r[6]) } };
            }
        }

        /// <summary>
        /// Form A files of waybill rows marked for printing; null on error
        /// </summary>
        public static List<string> GetLinkFilesFormAByTTN(string wayBillId)
        {
            // A waybill row links to Form1 by its form A registration id (RegId = InformRegId),
            // and only attached files flagged for printing are returned, ordered by form then file
            // position.
            var rows = GetObjects("select lf.FName from Form1LinkFiles lf inner join Form1 f on lf.BaseId=f.Id inner join DocSpec s on s.RegId=f.InformRegId " +
                                  "where s.DocId=@id and lf.[Print]=1 order by f.InformRegId, lf.Position", new[] { Param("@id", wayBillId) });
            // Distinct keeps the first occurrence, so a file shared by several forms appears once,
            // in the place of its first form; a query error gives null rather than an empty list.
            return rows?.Select(r => r[0].ToString()).Distinct().ToList();
        }

        #endregion

        #region Waybills

        /// <summary>
        /// New waybill (header and rows) with statuses 0; docType: 0 - incoming, 1 - outgoing.
        /// Obj - new waybill id
        /// </summary>
        public static ResultFunc SaveWayBill(WayBillType wayBill, string fname, int utmId, int docType)
        {
            // Saves an incoming or outgoing EGAIS waybill as received: the header goes first to
            // obtain the id, then each row is inserted against that id.
            var h = wayBill.Header;
            if (h == null) return new ResultFunc("Пустой заголовок ТТН");
            // A missing transport block is replaced by an empty one so every Tran* parameter below
            // can be read without null checks.
            var t = h.Transport ?? new TransportType();
            // Unset xsd dates (DateTime.MinValue) are stored as today. Both statuses start at 0
            // and XsdVersion is taken from the current UTM settings, not from the document.
            int id = (InsertGetId("insert into WayBill(Number, Date, ShippingDate, Type, UnitType, ClientRegIdSender, ClientRegIdReceiver, Base, Note, DocType, Status, StatusAct, " +
                                  "utmid, fname, XsdVersion, TranType, TranCompany, TranCar, TranTrailer, TranCustomer, TranDriver, TranLoadPoint, TranUnloadPoint, TranRedirect, TranForwarder) " +
                                  "values(@number, @date, @shippingDate, @type, @unitType, @sender, @receiver, @base, @note, @docType, 0, 0, @utmId, @fname, @xsd, " +
                                  "@tranType, @tranCompany, @tranCar, @tranTrailer, @tranCustomer, @tranDriver, @tranLoadPoint, @tranUnloadPoint, @tranRedirect, @tranForwarder)",
                new[]
                {
                    Param("@number", h.NUMBER), Param("@date", h.Date == DateTime.MinValue ? DateTime.Now.Date : h.Date),
                    Param("@shippingDate", h.ShippingDate == DateTime.MinValue ? DateTime.Now.Date : h.ShippingDate), Param("@type", (int)h.Type), Param("@unitType", (int)h.UnitType),
                    Param("@sender", h.Shipper?.ClientRegId), Param("@receiver", h.Consignee?.ClientRegId), Param("@base", h.Base), Param("@note", h.Note), Param("@docType", docType),
                    Param("@utmId", utmId), Param("@fname", fname), Param("@xsd", Requisites.Utm?.XsdVersion),
                    Param("@tranType", t.TRAN_TYPE), Param("@tranCompany", t.TRAN_COMPANY), Param("@tranCar", t.TRAN_CAR), Param("@tranTrailer", t.TRAN_TRAILER),
                    Param("@tranCustomer", t.TRAN_CUSTOMER), Param("@tranDriver", t.TRAN_DRIVER), Param("@tranLoadPoint", t.TRAN_LOADPOINT),
                    Param("@tranUnloadPoint", t.TRAN_UNLOADPOINT), Param("@tranRedirect", t.TRAN_REDIRECT), Param("@tranForwarder", t.TRAN_FORWARDER)
                }) ?? -1);
            // InsertGetId returning null has been mapped to -1 above, so this is the only failure
            // check for the header.
            if (id == -1) return new ResultFunc("Ошибка записи заголовка ТТН");
            // The client document id for EGAIS is its number in the database
            ExecuteNonQuery("update WayBill set [Identity]=@identity where id=@id and [Identity] is null", Param("@identity", id.ToString()), Param("@id", id));
            // A waybill with no Content is saved as a header only.
            foreach (var pos in wayBill.Content ?? new PositionType4[0])
            {
                // The document quantity is written to both Quantity and RealQuantity, so a new
                // waybill starts fully accepted; the accept act later compares the two. Capacity
                // is passed only when the xsd marked it as specified, otherwise null.
                if (ExecuteNonQuery("insert into DocSpec(DocId, [Identity], AlcCode, Quantity, RealQuantity, Price, Capacity, ProductVCode, PackId, Party, RegId, BRegId, Producer, ClientRegIdImp) " +
                                    "values(@id, @identity, @alcCode, @quantity, @quantity, @price, @capacity, @productVCode, @packId, @party, @regId, @bRegId, @producer, @importer)",
                        Param("@id", id), Param("@identity", pos.Identity), Param("@alcCode", pos.Product?.AlcCode), Param("@quantity", pos.Quantity), Param("@price", pos.Price),
                        Param("@capacity", pos.Product != null && pos.Product.CapacitySpecified ? (object)pos.Product.Capacity : null), Param("@productVCode", pos.Product?.ProductVCode),
                        Param("@packId", pos.Pack_ID), Param("@party", pos.Party), Param("@regId", pos.InformA?.RegId), Param("@bRegId", pos.InformB?.InformBItem?.BRegId),
                        Param("@producer", pos.Product?.Producer?.ClientRegId), Param("@importer", pos.Product?.Importer?.ClientRegId)) == -2)
                    return new ResultFunc("Ошибка записи строки ТТН №" + pos.Identity);
            }
            // Obj carries the int id, boxed, for callers that read ResultFunc.Obj.
            return new ResultFunc((object)id);
        }

        /// <summary>
        /// Save a changed outgoing waybill: header (shipper - fsrarId), rows by Identity
        /// (actual qty = document qty) and row links to accounting system articles
        /// </summary>
        public static ResultFunc UpdateWayBill(WayBillType wayBill, int id, List<DocSpec> docSpecs, string fsrarId)
        {
            // Header is used without a null check; callers must pass a waybill with a header.
            var h = wayBill.Header;
            var t = h.Transport ?? new TransportType();
            // The sender column is always set to fsrarId, whatever Shipper the document carries,
            // and transport fields overwrite the stored ones even when empty.
            if (ExecuteNonQuery("update WayBill set Number=@number, Date=@date, ShippingDate=@shippingDate, Type=@type, UnitType=@unitType, ClientRegIdSender=@sender, " +
                                "ClientRegIdReceiver=@receiver, Base=@base, Note=@note, TranType=@tranType, TranCompany=@tranCompany, TranCar=@tranCar, TranTrailer=@tranTrailer, " +
                                "TranCustomer=@tranCustomer, TranDriver=@tranDriver, TranLoadPoint=@tranLoadPoint, TranUnloadPoint=@tranUnloadPoint, TranRedirect=@tranRedirect, " +
                                "TranForwarder=@tranForwarder where id=@id",
                    Param("@number", h.NUMBER), Param("@date", h.Date), Param("@shippingDate", h.ShippingDate), Param("@type", (int)h.Type), Param("@unitType", (int)h.UnitType),
                    Param("@sender", fsrarId), Param("@receiver", h.Consignee?.ClientRegId), Param("@base", h.Base), Param("@note", h.Note),
                    Param("@tranType", t.TRAN_TYPE), Param("@tranCompany", t.TRAN_COMPANY), Param("@tranCar", t.TRAN_CAR), Param("@tranTrailer", t.TRAN_TRAILER),
                    Param("@tranCustomer", t.TRAN_CUSTOMER), Param("@tranDriver", t.TRAN_DRIVER), Param("@tranLoadPoint", t.TRAN_LOADPOINT),
                    Param("@tranUnloadPoint", t.TRAN_UNLOADPOINT), Param("@tranRedirect", t.TRAN_REDIRECT), Param("@tranForwarder", t.TRAN_FORWARDER), Param("@id", id)) == -2)
                return new ResultFunc("Ошибка записи заголовка ТТН");
            // Rows are matched by DocId and Identity; a row whose Identity is not in DocSpec
            // updates nothing and is not reported, and stored rows missing from Content are left
            // as they are.
            foreach (var pos in wayBill.Content ?? new PositionType4[0])
            {
                // Quantity and RealQuantity are both reset to the document quantity. Producer,
                // Capacity and ProductVCode use coalesce, so a null parameter keeps the stored
                // value instead of clearing it.
                if (ExecuteNonQuery("update DocSpec set Quantity=@quantity, RealQuantity=@quantity, Price=@price, PackId=@packId, Party=@party, RegId=@regId, BRegId=@bRegId, " +
                                    "Producer=coalesce(@producer, Producer), Capacity=coalesce(@capacity, Capacity), ProductVCode=coalesce(@productVCode, ProductVCode) " +
                                    "where DocId=@id and [Identity]=@identity",
                        Param("@quantity", pos.Quantity), Param("@price", pos.Price), Param("@packId", pos.Pack_ID), Param("@party", pos.Party), Param("@regId", pos.InformA?.RegId),
                        Param("@bRegId", pos.InformB?.InformBItem?.BRegId), Param("@producer", pos.Product?.Producer?.ClientRegId),
                        Param("@capacity", pos.Product != null && pos.Product.CapacitySpecified ? (object)pos.Product.Capacity : null),
                        Param("@productVCode", pos.Product?.ProductVCode), Param("@id", id), Param("@identity", pos.Identity)) == -2)
                    return new ResultFunc("Ошибка записи строки ТТН №" + pos.Identity);
            }
            // Second pass links rows to accounting articles: DocSpec.Id is matched against the row
            // Identity, and an empty ExtItem is stored as null.
            foreach (var spec in docSpecs ?? new List<DocSpec>())
            {
                if (ExecuteNonQuery("update DocSpec set Article=@article, ExtTtnItem=@extItem where DocId=@id and [Identity]=@identity",
                        Param("@article", spec.Article), Param("@extItem", string.IsNullOrEmpty(spec.ExtItem) ? null : spec.ExtItem), Param("@id", id), Param("@identity", spec.Id)) == -2)
                    return new ResultFunc("Ошибка записи артикула строки ТТН №" + spec.Id);
            }
            return new ResultFunc();
        }

        /// <summary>
        /// Prepare outgoing waybill rows for sending: document qty = actual qty,
        /// capacity, product kind code, producer and importer from the catalogue where not set
        /// </summary>
        public static bool UpdateWayBillSpec(int id)
        {
            // The subquery restricts this to outgoing waybills (DocType=1); for an incoming id
            // nothing changes and the result is still success.
            if (ExecuteNonQuery("update DocSpec set Quantity=RealQuantity where DocId=@id and DocId in (select id from WayBill where DocType=1)", Param("@id", id)) == -2)
                return false;
            // Fills only the columns still null from the Ap catalogue; capacity stays null for
            // unpacked products (catalogue UnitType 1). Rows whose AlcCode is not in Ap are
            // skipped by the inner join. Any non-error result, including 0 rows, returns true.
            return ExecuteNonQuery("update DocSpec set Capacity=coalesce(s.Capacity, case when a.UnitType=1 then null else a.Capacity end), ProductVCode=coalesce(s.ProductVCode, a.ProductVCode), " +
                                   "Producer=coalesce(s.Producer, a.ClientRegIdProducer), ClientRegIdImp=coalesce(s.ClientRegIdImp, a.ClientRegIdImp) " +
                                   "from DocSpec s inner join Ap a on s.AlcCode=a.AlcCode where s.DocId=@id", Param("@id", id)) != -2;
        }

        /// <summary>
        /// Delete a waybill with rows, movement registration and tickets (acts, marks, routes by cascade)
        /// </summary>
        public static bool DeleteTTN(string id)
        {
            // Child data is removed before the header: registration content, tickets of the
            // waybill's acts, tickets of the waybill itself, rows, then the header. The && chain
            // stops at the first query error, and the result is true only if the WayBill row
            // itself was deleted.
            return ExecuteNonQuery("delete from TTNInformBRegContent where BaseId in (select Id from TTNInformBReg where BaseId=@id)", Param("@id", id)) != -2
                   && ExecuteNonQuery("delete from Tickets where BaseID in (select id from WayBillAct where BaseId=@id) and DocType in ('WAYBILLACT', 'WayBillAct_v2', 'WayBillAct_v3', 'WayBillAct_v4', 'WAYBILLTICKET')", Param("@id", id)) != -2
                   && ExecuteNonQuery("delete from Tickets where BaseID=@id and DocType in ('WAYBILL', 'WAYBILL_V2', 'WAYBILL_V3', 'WAYBILL_V4')", Param("@id", id)) != -2
                   && ExecuteNonQuery("delete from DocSpec where DocId=@id", Param("@id", id)) != -2
                   && ExecuteNonQuery("delete from WayBill where id=@id", Param("@id", id)) > 0;
        }

        /// <summary>
        /// Reissue a waybill: copy of the header (current date, statuses 0), rows and marks. New waybill id or -1
        /// </summary>
        public static int CopyWayBill(string id)
        {
            // The copy keeps Number, contractors, transport and totals, but both dates become
            // today, Status, StatusAct and MarkScan become 0, and fname is not copied.
            int newId = (InsertGetId("insert into WayBill(Number, Date, ShippingDate, Type, UnitType, ClientRegIdSender, ClientRegIdReceiver, ClientRegIdSupplier, Base, Note, DocType, " +
                                     "Status, StatusAct, utmid, XsdVersion, TotalSum, MarkScan, TranChangeOwnership, TranType, TranCompany, TranCar, TranTrailer, TranCustomer, TranDriver, " +
                                     "TranLoadPoint, TranUnloadPoint, TranRedirect, TranForwarder) " +
                                     "select Number, @today, @today, Type, UnitType, ClientRegIdSender, ClientRegIdReceiver, ClientRegIdSupplier, Base, Note, DocType, 0, 0, utmid, XsdVersion, " +
                                     "TotalSum, 0, TranChangeOwnership, TranType, TranCompany, TranCar, TranTrailer, TranCustomer, TranDriver, TranLoadPoint, TranUnloadPoint, TranRedirect, " +
                                     "TranForwarder from WayBill where id=@id", new[] { Param("@today", DateTime.Now.Date), Param("@id", id) }) ?? -1);
            // Same null-to-minus-one mapping as in SaveWayBill.
            if (newId == -1) return -1;
            // The client Identity is set to the new id, then rows (with both quantities, article,
            // EAN13, strength) and marks (with their scan flags) are copied; any error stops the
            // chain.
            if (ExecuteNonQuery("update WayBill set [Identity]=@identity where id=@id", Param("@identity", newId.ToString()), Param("@id", newId)) == -2
                || ExecuteNonQuery("insert into DocSpec(DocId, [Identity], AlcCode, Quantity, RealQuantity, Price, Capacity, ProductVCode, PackId, Party, RegId, BRegId, Producer, " +
                                   "ClientRegIdImp, Article, EAN13, alcPercent) select @newId, [Identity], AlcCode, Quantity, RealQuantity, Price, Capacity, ProductVCode, PackId, Party, RegId, " +
                                   "BRegId, Producer, ClientRegIdImp, Article, EAN13, alcPercent from DocSpec where DocId=@id", Param("@newId", newId), Param("@id", id)) == -2
                || ExecuteNonQuery("insert into WayBillMark(BaseId, PosId, MarkCode, BoxNumber, IsScanned, IsTTN) select @newId, PosId, MarkCode, BoxNumber, IsScanned, IsTTN " +
                                   "from WayBillMark where BaseId=@id", Param("@newId", newId), Param("@id", id)) == -2)
            {
                // Removes the half-built copy through the same cascade as a normal delete, so a
                // failed copy leaves no header behind.
                DeleteTTN(newId.ToString());
                return -1;
            }
            return newId;
        }

        /// <summary>
        /// Rows of a return to the supplier from an incoming waybill: accepted qty, own form B from the movement
        /// registration and accepted marks
        /// </summary>
        public static bool CopyWayBillDocSpec(int newId, string sourceId)
        {
            // Builds the return rows: only rows with an accepted quantity above 0 are copied, that
            // quantity becomes both document and actual quantity, and form B is taken from the
            // movement registration when present, else from the source row. Rows must be inserted
            // before marks, because the mark filter reads the new DocSpec rows.
            return ExecuteNonQuery("insert into DocSpec(DocId, [Identity], AlcCode, Quantity, RealQuantity, Price, Capacity, ProductVCode, PackId, Party, RegId, BRegId, Producer, ClientRegIdImp) " +
                                   "select @newId, s.[Identity], s.AlcCode, s.RealQuantity, s.RealQuantity, s.Price, s.Capacity, s.ProductVCode, s.PackId, s.Party, s.RegId, " +
                                   "coalesce(c.InformBRegId, s.BRegId), s.Producer, s.ClientRegIdImp from DocSpec s left join TTNInformBReg ib on ib.BaseId=s.DocId " +
                                   "left join TTNInformBRegContent c on c.BaseId=ib.Id and c.[Identity]=s.[Identity] where s.DocId=@id and s.RealQuantity>0",
                       Param("@newId", newId), Param("@id", sourceId)) != -2
                   && ExecuteNonQuery("insert into WayBillMark(BaseId, PosId, MarkCode, BoxNumber) select @newId, PosId, MarkCode, BoxNumber from WayBillMark " +
                                      "where BaseId=@id and IsScanned=1 and PosId in (select [Identity] from DocSpec where DocId=@newId)", Param("@newId", newId), Param("@id", sourceId)) != -2;
        }

        /// <summary>
        /// Movement registration number (WBRegId) of the waybill or empty string
        /// </summary>
        public static string GetTtnInformBReg(string id)
        {
            // Null from the query, whether no registration or an error, becomes an empty string.
            return GetObject("select WBRegId from TTNInformBReg where BaseId=@id", new[] { Param("@id", id) })?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Write the scanned waybill marks to a file, one per line
        /// </summary>
        public static ResultFunc MarkScanToFile(string fileName, int id)
        {
            // Only scanned marks are written, grouped by row and then in insertion order.
            var rows = GetObjects("select MarkCode from WayBillMark where BaseId=@id and IsScanned=1 order by PosId, id", new[] { Param("@id", id) });
            if (rows == null) return new ResultFunc("Ошибка получения марок документа");
            try
            {
                // The file is created or overwritten; with no scanned marks it is written empty
                // and the call still succeeds.
                File.WriteAllLines(fileName, rows.Select(r => r[0].ToString()));
                return new ResultFunc();
            }
            catch (Exception e)
            {
                // I/O errors are logged and their message is returned as the result's error text
                // instead of being thrown.
                Log.Add(e.Message, e.StackTrace);
                return new ResultFunc(e.Message);
            }
        }

        /// <summary>
        /// Header row read with the shared column list, so the indexes in TtnHeaderColumns apply to
        /// the result.
        /// </summary>
        private static object[] TtnHeaderRow(int id)
        {
            return TtnFirstRow("select " + TtnHeaderColumns + " from WayBill where id=@id", Param("@id", id));
        }

        /// <summary>
        /// Copies header columns 9 to 18 into a ten-element array in the same order as the
        /// transport properties: 0 type, 1 company, 2 car, 3 trailer, 4 customer, 5 driver, 6 load
        /// point, 7 unload point, 8 redirect, 9 forwarder.
        /// </summary>
        private static string[] TtnTransport(object[] r)
        {
            var t = new string[10];
            for (int i = 0; i < 10; i++) t[i] = TtnStr(r[9 + i]);
            return t;
        }

        /// <summary>
        /// A missing date is sent as today's date rather than left out, because the xsd date fields
        /// are not nullable here.
        /// </summary>
        private static DateTime TtnDate(object o)
        {
            return o == null || o == DBNull.Value ? DateTime.Now.Date : (DateTime)o;
        }

        /// <summary>
        /// Waybill header (first version format) or null
        /// </summary>
        public static WayBillTypeHeader GetWayBillHeader(int id)
        {
            // Same columns as the v3 and v4 headers; Type and UnitType default to 0 when null,
            // contractors are code-only OrgInfo objects.
            var r = TtnHeaderRow(id);
            if (r == null) return null;
            var t = TtnTransport(r);
            // Transport is omitted when all ten transport values are empty or null.
            return new WayBillTypeHeader
            {
                NUMBER = TtnStr(r[0]), Date = TtnDate(r[1]), ShippingDate = TtnDate(r[2]), Type = (WbType)Convert.ToInt32(r[3] == DBNull.Value ? 0 : r[3]),
                UnitType = (WbUnitType2)Convert.ToInt32(r[4] == DBNull.Value ? 0 : r[4]),
                Shipper = r[5] == DBNull.Value ? null : new OrgInfo { ClientRegId = TtnStr(r[5]) },
                Consignee = r[6] == DBNull.Value ? null : new OrgInfo { ClientRegId = TtnStr(r[6]) },
                Base = TtnStr(r[7]), Note = TtnStr(r[8]),
                Transport = t.All(string.IsNullOrEmpty) ? null : new TransportType
                {
                    TRAN_TYPE = t[0], TRAN_COMPANY = t[1], TRAN_CAR = t[2], TRAN_TRAILER = t[3], TRAN_CUSTOMER = t[4], TRAN_DRIVER = t[5], TRAN_LOADPOINT = t[6],
                    TRAN_UNLOADPOINT = t[7], TRAN_REDIRECT = t[8], TRAN_FORWARDER = t[9]
                }
            };
        }

        /// <summary>
        /// Waybill header for sending in v3 format or null; onlyRegId - contractors by code only
        /// </summary>
        public static WayBillType_v3Header GetWayBillHeaderV3(int id, bool onlyRegId)
        {
            // Same header row as the first-version format, but contractors are full xsd objects
            // from TtnClientItem.
            var r = TtnHeaderRow(id);
            if (r == null) return null;
            var t = TtnTransport(r);
            // The shipper is built with rusOnly set and the consignee without it, so only the
            // consignee may be sent as FL, TS or FO.
            return new WayBillType_v3Header
            {
                Type = (WbType1)Convert.ToInt32(r[3] == DBNull.Value ? 0 : r[3]), NUMBER = TtnStr(r[0]), Date = TtnDate(r[1]), ShippingDate = TtnDate(r[2]),
                Transport = t.All(string.IsNullOrEmpty) ? null : new TransportType_v3
                {
                    TRAN_TYPE = t[0], TRAN_COMPANY = t[1], TRAN_CAR = t[2], TRAN_TRAILER = t[3], TRAN_CUSTOMER = t[4], TRAN_DRIVER = t[5], TRAN_LOADPOINT = t[6],
                    TRAN_UNLOADPOINT = t[7], TRAN_REDIRECT = t[8], TRAN_FORWARDER = t[9]
                },
                Shipper = new OrgInfoRus_v2 { Item = TtnClientItem(TtnStr(r[5]), onlyRegId, true) },
                Consignee = new OrgInfo_v2 { Item = TtnClientItem(TtnStr(r[6]), onlyRegId, false) },
                Base = TtnStr(r[7]), Note = TtnStr(r[8])
            };
        }

        /// <summary>
        /// Waybill header for sending in v4 format or null. Ownership change from TranChangeOwnership
        /// (0 - changes, 1 - no; unset - changes for a return from me)
        /// </summary>
        public static WayBillType_v4Header GetWayBillHeaderV4(int id, bool onlyRegId)
        {
            // v4 header: unlike v3, Transport is always present because it carries the ownership
            // flag.
            var r = TtnHeaderRow(id);
            if (r == null) return null;
            var t = TtnTransport(r);
            var type = (WbType1)Convert.ToInt32(r[3] == DBNull.Value ? 0 : r[3]);
            // Stored 0 means ownership changes; null or 2 makes the choice depend on type,
            // changing only for WBReturnFromMe; any other value means no change. Example:
            // TranChangeOwnership 1 on a return from me gives N.
            bool isChange = r[19] == DBNull.Value || Convert.ToInt32(r[19]) == 2 ? type == WbType1.WBReturnFromMe : Convert.ToInt32(r[19]) == 0;
            // The car registration goes into TRANSPORT_REGNUMBER and the transport type is fixed
            // to car.
            return new WayBillType_v4Header
            {
                Type = type, NUMBER = TtnStr(r[0]), Date = TtnDate(r[1]), ShippingDate = TtnDate(r[2]),
                Transport = new TransportType_v4
                {
                    ChangeOwnership = isChange ? WbChangeOwnershipType.IsChange : WbChangeOwnershipType.N, TRAN_TYPE = t[0], TRAN_COMPANY = t[1],
                    TRANSPORT_TYPE = WbCTransportType.car, TRANSPORT_REGNUMBER = t[2], TRAN_TRAILER = t[3], TRAN_CUSTOMER = t[4], TRAN_DRIVER = t[5],
                    TRAN_LOADPOINT = t[6], TRAN_UNLOADPOINT = t[7], TRAN_REDIRECT = t[8], TRAN_FORWARDER = t[9]
                },
                Shipper = new OrgInfoRus_v2 { Item = TtnClientItem(TtnStr(r[5]), onlyRegId, true) },
                Consignee = new OrgInfo_v2 { Item = TtnClientItem(TtnStr(r[6]), onlyRegId, false) },
                Base = TtnStr(r[7]), Note = TtnStr(r[8])
            };
        }

        /// <summary>
        /// Waybill rows with catalogue products and scanned marks by boxes, in row number order
        /// </summary>
        private static List<TtnSpecLine> TtnSpecLines(int id)
        {
            // Shared source for the v3 and v4 content: one query joins rows with the Ap catalogue,
            // row values winning over catalogue ones for producer, capacity and product kind code.
            var lines = new List<TtnSpecLine>();
            // Indexes: 0 Identity, 1 AlcCode, 2 Quantity, 3 Price, 4 PackId, 5 Party, 6 form A, 7
            // form B, 8 producer, 9 capacity, 10 kind code, 11 to 15 catalogue name, short name,
            // volume, type, unit type, 16 strength, 17 EAN13.
            var rows = GetObjects("select s.[Identity], s.AlcCode, s.Quantity, s.Price, s.PackId, s.Party, s.RegId, s.BRegId, coalesce(s.Producer, a.ClientRegIdProducer), " +
                                  "coalesce(s.Capacity, a.Capacity), coalesce(s.ProductVCode, a.ProductVCode), a.FullName, a.ShortName, a.AlcVolume, a.Type, a.UnitType, s.alcPercent, s.EAN13 " +
                                  "from DocSpec s left join Ap a on a.AlcCode=s.AlcCode where s.DocId=@id", new[] { Param("@id", id) });
            // A query error yields an empty list, so callers cannot tell it from a waybill with no
            // rows.
            if (rows == null) return lines;
            // Only scanned marks are sent, in insertion order; a mark query error means no marks
            // at all.
            var marks = GetObjects("select PosId, BoxNumber, MarkCode from WayBillMark where BaseId=@id and IsScanned=1 order by id", new[] { Param("@id", id) }) ?? new object[0][];
            // Caches one contractor object per producer code so a producer repeated over many rows
            // costs one Clients lookup; the empty-string key stands for "no producer" and maps to
            // null.
            var producers = new Dictionary<string, OrgInfo_v2>();
            foreach (var r in rows)
            {
                string producer = TtnStr(r[8]) ?? string.Empty;
                // Producers are built with onlyRegId and rusOnly both false, so they keep their
                // real client type.
                if (!producers.ContainsKey(producer)) producers[producer] = producer.Length == 0 ? null : new OrgInfo_v2 { Item = TtnClientItem(producer, false, false) };
                // Unit type comes from the catalogue: 1 means unpacked, null or any other value
                // packed.
                var product = new ProductInfo_v2
                {
                    UnitType = r[15] != DBNull.Value && Convert.ToInt32(r[15]) == 1 ? WbUnitType.Unpacked : WbUnitType.Packed,
                    FullName = TtnStr(r[11]), ShortName = TtnStr(r[12]), AlcCode = TtnStr(r[1]), Producer = producers[producer], ProductVCode = TtnStr(r[10])
                };
                // The catalogue type text is parsed as the xsd enum; on failure TypeSpecified
                // stays false and the element is omitted.
                if (Enum.TryParse(TtnStr(r[14]), out ProductType1 type))
                {
                    product.Type = type;
                    product.TypeSpecified = true;
                }
                // Capacity is sent only for packed products that have one, matching
                // UpdateWayBillSpec, which leaves it null for unpacked ones.
                if (product.UnitType == WbUnitType.Packed && r[9] != DBNull.Value)
                {
                    product.Capacity = TtnDec(r[9]);
                    product.CapacitySpecified = true;
                }
                if (r[13] != DBNull.Value)
                {
                    product.AlcVolume = TtnDec(r[13]);
                    product.AlcVolumeSpecified = true;
                }
                // Marks are matched to the row by the text of PosId against Identity, then grouped
                // into boxes by box number, e.g. three marks of row 2 in boxes A, A, B give two
                // boxamcType entries with two and one marks.
                string identity = TtnStr(r[0]) ?? string.Empty;
                var boxes = marks.Where(m => identity.Equals(TtnStr(m[0]))).GroupBy(m => TtnStr(m[1]))
                    .Select(g => new boxamcType { boxnumber = g.Key, amclist = g.Select(m => TtnStr(m[2])).ToArray() }).ToArray();
                // A row without scanned marks gets MarkInfo null so the element is omitted;
                // strength stays null when not stored.
                lines.Add(new TtnSpecLine
                {
                    Identity = identity, Product = product, Quantity = TtnDec(r[2]), Price = TtnDec(r[3]), PackId = TtnStr(r[4]), Party = TtnStr(r[5]), FARegId = TtnStr(r[6]),
                    InformF2 = new InformF2TypeItemBC { F2RegId = TtnStr(r[7]), MarkInfo = boxes.Length == 0 ? null : boxes },
                    AlcPercent = r[16] == DBNull.Value ? (decimal?)null : TtnDec(r[16]), EAN13 = TtnStr(r[17])
                });
            }
            // Numeric identities sort as numbers, others after them by text: "10", "2", "x" come
            // out as "2", "10", "x".
            return lines.OrderBy(l => int.TryParse(l.Identity, out int n) ? n : int.MaxValue).ThenBy(l => l.Identity).ToList();
        }

        /// <summary>
        /// Format-neutral row data from TtnSpecLines; the v3 and v4 getters copy it into their own
        /// position types.
        /// </summary>
        private class TtnSpecLine
        {
            public string Identity, PackId, Party, FARegId, EAN13;
            public ProductInfo_v2 Product;
            public decimal Quantity, Price;
            public decimal? AlcPercent;
            public InformF2TypeItemBC InformF2;
        }

        /// <summary>
        /// Waybill rows for sending in v3 format
        /// </summary>
        public static List<PositionType9> GetWayBillContentV3(int id)
        {
            // A null strength is sent as 0 with alcPercentSpecified false, so the element is left
            // out.
            return TtnSpecLines(id).Select(l => new PositionType9
            {
                Identity = l.Identity, Product = l.Product, Pack_ID = l.PackId, Quantity = l.Quantity, Price = l.Price, Party = l.Party, FARegId = l.FARegId,
                InformF2 = l.InformF2, alcPercent = l.AlcPercent ?? 0, alcPercentSpecified = l.AlcPercent.HasValue
            }).ToList();
        }

        /// <summary>
        /// Waybill rows for sending in v4 format
        /// </summary>
        public static List<PositionType11> GetWayBillContentV4(int id)
        {
            // Same mapping as v3 plus EAN13, omitted when empty.
            return TtnSpecLines(id).Select(l => new PositionType11
            {
                Identity = l.Identity, Product = l.Product, Pack_ID = l.PackId, Quantity = l.Quantity, Price = l.Price, Party = l.Party, FARegId = l.FARegId,
                InformF2 = l.InformF2, alcPercent = l.AlcPercent ?? 0, alcPercentSpecified = l.AlcPercent.HasValue, EAN13 = string.IsNullOrEmpty(l.EAN13) ? null : l.EAN13
            }).ToList();
        }

        /// <summary>
        /// Act for an incoming waybill by actual quantities (xsd version of waybill or UTM, 3 or 4): all 0 - reject,
        /// all equal to the document - accept, else a discrepancy act with discrepancy rows and unaccepted marks.
        /// Obj - Documents with the act
        /// </summary>
        public static ResultFunc GetWayBillAct(string id, Utms utm)
        {
            // The xsd version comes from the waybill, else from the UTM, else 4; the registration
            // number is joined in so a missing one can be reported.
            var w = TtnFirstRow("select coalesce(w.XsdVersion, @xsd), ib.WBRegId, w.TranChangeOwnership from WayBill w left join TTNInformBReg ib on ib.BaseId=w.id where w.id=@id",
                Param("@xsd", utm?.XsdVersion ?? 4), Param("@id", id));
            if (w == null) return new ResultFunc("ТТН не найдена");
            int xsd = Convert.ToInt32(w[0]);
            // Only versions 3 and 4 have act classes below; anything else is refused before any
            // act is built.
            if (xsd != 3 && xsd != 4) return new ResultFunc("Версия xsd=" + xsd + " не обрабатывается");
            string wbRegId = TtnStr(w[1]);
            // An act must refer to the movement registration, so without WBRegId no act is
            // produced.
            if (string.IsNullOrEmpty(wbRegId)) return new ResultFunc("Уведомление о регистрации движения не найдено");
            // Each row is read with its document and actual quantity and its own form B from the
            // registration content (null when the registration has no line for it).
            var rows = GetObjects("select s.[Identity], s.Quantity, s.RealQuantity, c.InformBRegId from DocSpec s left join TTNInformBReg ib on ib.BaseId=s.DocId " +
                                  "left join TTNInformBRegContent c on c.BaseId=ib.Id and c.[Identity]=s.[Identity] where s.DocId=@id", new[] { Param("@id", id) });
            if (rows == null || rows.Length == 0) return new ResultFunc("Пустая спецификация ТТН");
            // Rejected marks are those listed in the waybill (IsTTN=1) but not scanned on receipt;
            // a query error is treated as none.
            var rejectedMarks = GetObjects("select PosId, MarkCode from WayBillMark where BaseId=@id and IsTTN=1 and IsScanned=0", new[] { Param("@id", id) }) ?? new object[0][];
            // A row differs when its quantities differ or it has a rejected mark, so a row with
            // equal quantities but an unscanned mark still goes into a discrepancy act.
            var differences = rows.Where(r => TtnDec(r[1]) != TtnDec(r[2]) || rejectedMarks.Any(m => TtnStr(m[0]) == TtnStr(r[0]))).ToArray();
            // Codes per the summary: 1 when every actual quantity is 0 (checked first, so it wins
            // over differences), 0 when nothing differs, else 2. Example: rows 10/10 and 5/3 give
            // 2 with only the second row listed.
            int accept = rows.All(r => TtnDec(r[2]) == 0) ? 1 : differences.Length == 0 ? 0 : 2;
            // Accept and reject acts carry no rows; only a discrepancy act lists the differing
            // rows.
            var positions = accept != 2 ? new object[0][] : differences;
            // Act number from the current time: day, month, four-digit year, underscore, hours,
            // minutes, seconds, so two acts made in the same second get the same number.
            string number = DateTime.Now.ToString("ddMMyyyy_HHmmss");
            var docs = new Documents { Owner = new SenderInfo { FSRAR_ID = Requisites.FsrarId }, Version = "1.0", Document = new DocBody() };
            // Rejected marks of one row, or null so that MarkInfo is omitted for rows that differ
            // only by quantity.
            string[] Marks(object[] r)
            {
                var list = rejectedMarks.Where(m => TtnStr(m[0]) == TtnStr(r[0])).Select(m => TtnStr(m[1])).ToArray();
                return list.Length == 0 ? null : list;
            }
            // The numeric accept code is cast to each version's enum, so it relies on the enum
            // members keeping the order reject/accept/discrepancy described in the summary.
            if (xsd == 3)
            {
                docs.Document.ItemElementName = ItemChoiceType.WayBillAct_v3;
                docs.Document.Item = new WayBillActType_v3
                {
                    Header = new WayBillActType_v3Header { IsAccept = (AcceptType2)accept, ACTNUMBER = number, ActDate = DateTime.Now.Date, WBRegId = wbRegId },
                    Content = positions.Select(r => new PositionType6 { Identity = TtnStr(r[0]), InformF2RegId = TtnStr(r[3]), RealQuantity = TtnDec(r[2]), MarkInfo = Marks(r) }).ToArray()
                };
            }
            else
            {
                docs.Document.ItemElementName = ItemChoiceType.WayBillAct_v4;
                // Unlike GetWayBillHeaderV4, ownership change here is set only when the stored
                // value is 0; null or any other value gives N.
                docs.Document.Item = new WayBillActType_v4
                {
                    Header = new WayBillActType_v4Header { IsAccept = (AcceptType3)accept, ACTNUMBER = number, ActDate = DateTime.Now.Date, WBRegId = wbRegId },
                    Content = positions.Select(r => new PositionType10 { Identity = TtnStr(r[0]), InformF2RegId = TtnStr(r[3]), RealQuantity = TtnDec(r[2]), MarkInfo = Marks(r) }).ToArray(),
                    Transport = new TransportActType
                    {
                        ChangeOwnership = w[2] != DBNull.Value && Convert.ToInt32(w[2]) == 0 ? WbChangeOwnershipType.IsChange : WbChangeOwnershipType.N
                    }
                };
            }
            return new ResultFunc((object)docs);
        }

        #endregion

        #region Route (transport waybill v4)

        /// <summary>
        /// Route by Route row id; Obj - Route
        /// </summary>
        public static ResultFunc GetRoute(string id)
        {
            // Column names mix cases but map to the same columns as in SaveRoute; indexes 5 to 14
            // are the transport fields and 15 the quantity.
            var r = TtnFirstRow("select Number, Date, Ownership, WBRegId, ParentRouteId, TranType, TranCOMPANY, TranCar, TranTRAILER, TranCUSTOMER, TranDRIVER, TranLOADPOINT, " +
                             "TranUNLOADPOINT, TranREDIRECT, TranFORWARDER, Quantity from Route where id=@id", Param("@id", id));
            if (r == null) return new ResultFunc("Маршрут не найден");
            return new ResultFunc((object)new Route
            {
                // Parent routes are stored as one comma-joined string; empty entries are dropped,
                // so "12,,15" gives two ids and null gives an empty array.
                NUMBER = TtnStr(r[0]), Date = TtnDate(r[1]), Ownership = TtnStr(r[2]), WBRegId = TtnStr(r[3]),
                ParentRoutes = (TtnStr(r[4]) ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                TRAN_TYPE = TtnStr(r[5]), TRAN_COMPANY = TtnStr(r[6]), TRAN_CAR = TtnStr(r[7]), TRAN_TRAILER = TtnStr(r[8]), TRAN_CUSTOMER = TtnStr(r[9]), TRAN_DRIVER = TtnStr(r[10]),
                TRAN_LOADPOINT = TtnStr(r[11]), TRAN_UNLOADPOINT = TtnStr(r[12]), TRAN_REDIRECT = TtnStr(r[13]), TRAN_FORWARDER = TtnStr(r[14]), Quantity = TtnDec(r[15])
            });
        }

        /// <summary>
        /// Save a route of waybill baseId: id=0 - new (status 0), otherwise update row id
        /// </summary>
        public static ResultFunc SaveRoute(Route route, int id, int baseId)
        {
            // A non-numeric ownership is stored as 0, since TryParse leaves 0 on failure.
            short.TryParse(route.Ownership, out short ownership);
            // The same parameter set serves both statements; @id is unused on insert and @baseId
            // on insert is the parent waybill. A non-numeric transport type is passed as null.
            var p = new[]
            {
                Param("@number", route.NUMBER ?? string.Empty), Param("@date", route.Date == DateTime.MinValue ? DateTime.Now.Date : route.Date), Param("@ownership", ownership),
                Param("@wbRegId", route.WBRegId ?? string.Empty), Param("@parent", string.Join(",", route.ParentRoutes ?? new string[0])), Param("@quantity", route.Quantity),
                Param("@tranType", short.TryParse(route.TRAN_TYPE, out short tranType) ? (object)tranType : null), Param("@company", route.TRAN_COMPANY), Param("@car", route.TRAN_CAR),
                Param("@trailer", route.TRAN_TRAILER), Param("@customer", route.TRAN_CUSTOMER), Param("@driver", route.TRAN_DRIVER), Param("@loadPoint", route.TRAN_LOADPOINT),
                Param("@unloadPoint", route.TRAN_UNLOADPOINT), Param("@redirect", route.TRAN_REDIRECT), Param("@forwarder", route.TRAN_FORWARDER), Param("@id", id), Param("@baseId", baseId)
            };
            // Insert creates the route with status 0; update also requires BaseId to match, so a
            // route of another waybill is not touched.
            string sql = id == 0
                ? "insert into Route(BaseId, Number, Date, Ownership, WBRegId, ParentRouteId, Quantity, TranType, TranCOMPANY, TranCar, TranTRAILER, TranCUSTOMER, TranDRIVER, " +
                  "TranLOADPOINT, TranUNLOADPOINT, TranREDIRECT, TranFORWARDER, Status) values(@baseId, @number, @date, @ownership, @wbRegId, @parent, @quantity, @tranType, " +
                  "@company, @car, @trailer, @customer, @driver, @loadPoint, @unloadPoint, @redirect, @forwarder, 0)"
                : "update Route set Number=@number, Date=@date, Ownership=@ownership, WBRegId=@wbRegId, ParentRouteId=@parent, Quantity=@quantity, TranType=@tranType, " +
                  "TranCOMPANY=@company, TranCar=@car, TranTRAILER=@trailer, TranCUSTOMER=@customer, TranDRIVER=@driver, TranLOADPOINT=@loadPoint, TranUNLOADPOINT=@unloadPoint, " +
                  "TranREDIRECT=@redirect, TranFORWARDER=@forwarder where id=@id and BaseId=@baseId";
            // Success needs at least one affected row, so an update of a missing or foreign route
            // returns the error text, like a query error.
            return ExecuteNonQuery(sql, p) > 0 ? new ResultFunc() : new ResultFunc("Ошибка записи маршрута");
        }

        #endregion

        #region Transfer between registers by waybill

        /// <summary>
        /// Transfer rows from accepted waybill rows: for an incoming one - form B from the movement registration,
        /// for an outgoing one - the row's form B; noBeer / noAlc - no beer / no other alcohol products
        /// </summary>
        public static bool ExportWayBillToShop(int transferId, int wayBillId, bool isOutgoing, bool noBeer = false, bool noAlc = false)
        {
            // Only accepted rows (actual quantity above 0) are taken; form B for an outgoing
            // waybill is the row's own, for an incoming one the registration's when present;
            // bottling date comes only from the registration content.
            var rows = GetObjects("select s.AlcCode, s.RealQuantity, case when @isOut=1 then s.BRegId else coalesce(c.InformBRegId, s.BRegId) end, c.BottlingDate, " +
                                  "coalesce(s.ProductVCode, a.ProductVCode), s.[Identity] from DocSpec s left join Ap a on a.AlcCode=s.AlcCode left join TTNInformBReg ib on ib.BaseId=s.DocId " +
                                  "left join TTNInformBRegContent c on c.BaseId=ib.Id and c.[Identity]=s.[Identity] where s.DocId=@id and s.RealQuantity>0",
                new[] { Param("@isOut", isOutgoing ? 1 : 0), Param("@id", wayBillId) });
            // A query error gives false, while a waybill with no accepted rows gives true with
            // nothing inserted.
            if (rows == null) return false;
            // Transfer rows are numbered from 1 in the order below, counting only the rows
            // actually inserted.
            int identity = 0;
            // Rows are processed in numeric Identity order; non-numeric identities go last.
            foreach (var r in rows.OrderBy(r => int.TryParse(TtnStr(r[5]), out int n) ? n : int.MaxValue))
            {
                // A row is beer when its product kind code (row value, else catalogue) is in
                // ProductVCodeBeer.Codes; no code counts as not beer.
                bool isBeer = ProductVCodeBeer.Codes.Contains(TtnStr(r[4]) ?? string.Empty);
                // Skips beer when noBeer is set, every non-beer row when noAlc is set, and any row
                // without form B. Example: rows 1 beer, 2 wine, 3 wine with noBeer become transfer
                // rows 1 and 2.
                if (noBeer && isBeer || noAlc && !isBeer || string.IsNullOrEmpty(TtnStr(r[2]))) continue;
                // The quantity is converted to double for this table, and the first failed insert
                // stops the loop with rows already inserted left in place.
                if (ExecuteNonQuery("insert into TransferToFromShopSpec(BaseId, [Identity], ProductCode, Quantity, InformF2, bottlingDate) values(@id, @identity, @alcCode, @quantity, @f2, @date)",
                        Param("@id", transferId), Param("@identity", ++identity), Param("@alcCode", r[0]), Param("@quantity", Convert.ToDouble(r[1])), Param("@f2", r[2]), Param("@date", r[3])) == -2)
                    return false;
            }
            // Reached also when every row was skipped by the filters.
            return true;
        }

        #endregion
    }
}
