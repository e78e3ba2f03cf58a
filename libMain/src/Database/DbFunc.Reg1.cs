/*
 * Reads and writes register 1 warehouse documents in SQL Server: acts in ActChargeOn with rows in
 * ActChargeSpec and marks in MarkCode, inventories in Invent, InventSpec and InventMark, and
 * replies in ReplyRests. Read methods go through Reg1Rows, which turns database NULL into null,
 * and build the xsd document objects from the header, the rows, the marks and lookups in Ap and
 * Clients. Write methods first create a header with InsertAct or an ActBarcode insert, add rows
 * keyed by the new id, and delete what they created when a later step fails. Throughout, an
 * ExecuteNonQuery result of -2 and a null from GetObject are treated as errors. New acts belong to
 * Requisites.UtmId and start in status 0.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Utils;
using talveRia.xsdV2;

namespace libMain.Database
{
    /// <summary>
    /// Register 1 (warehouse): acts of putting on balance and write-off acts (ActChargeOn, ActChargeSpec, MarkCode),
    /// inventory (Invent, InventSpec, InventMark) and replies to the rests query (ReplyRests).
    /// </summary>
    public static partial class DbFunc
    {
        #region Acts

        /// <summary>
        /// New act of the current UTM in status NoAct; without a number its id becomes the act number
        /// </summary>
        /// <returns>The created act or null on error</returns>
        public static DocIdNumberType CreateNewAct(DateTime date, string note, int actType, int typeWriteOff, string number, string regNumberActOff)
        {
            // InsertAct returns a negative id on failure. Number is passed by ref, so the caller
            // sees the id-based number assigned when none was given.
            int id = InsertAct(date, note, actType, typeWriteOff, ref number, regNumberActOff, null, null);
            return id < 0 ? null : new DocIdNumberType { Id = id, Number = number, Type = actType };
        }

        /// <summary>
        /// Inserts an act header in status 0 for the current UTM and returns its identity, or -1
        /// when the insert returns no value. ExtDocNumber and ExtDocType are stored as NULL when
        /// not given.
        /// </summary>
        private static int InsertAct(DateTime date, string note, int actType, int typeWriteOff, ref string number, string regNumberActOff, string extDocNumber, int? extDocType)
        {
            // The insert and "select @@IDENTITY" run as one batch, so GetObject returns the new
            // id.
            var id = GetObject("insert into ActChargeOn(ActDate, Note, status, Type, TypeWriteOff, utmid, Number, RegNumberActOff, ExtDocNumber, ExtDocType) " +
                "values(@date, @note, 0, @type, @typeWriteOff, @utmId, @number, @regNumberActOff, @extDocNumber, @extDocType); select @@IDENTITY",
                new[]
                {
                    new SqlParameter("@date", date), new SqlParameter("@note", note ?? string.Empty), new SqlParameter("@type", actType),
                    new SqlParameter("@typeWriteOff", typeWriteOff), new SqlParameter("@utmId", Requisites.UtmId),
                    new SqlParameter("@number", number ?? string.Empty), new SqlParameter("@regNumberActOff", regNumberActOff ?? string.Empty),
                    new SqlParameter("@extDocNumber", (object)extDocNumber ?? DBNull.Value), new SqlParameter("@extDocType", (object)extDocType ?? DBNull.Value)
                });
            if (id == null) return -1;
            int newId = Convert.ToInt32(id);
            // A null or empty number is replaced by the id text; for example, id 157 gives Number
            // "157".
            if (string.IsNullOrEmpty(number))
            {
                number = newId.ToString();
                ExecuteNonQuery("update ActChargeOn set Number=@number where id=@id", new SqlParameter("@number", number), new SqlParameter("@id", newId));
            }
            return newId;
        }

        /// <summary>
        /// Save the header of an act of putting on balance (the panel saves its rows)
        /// </summary>
        public static ResultFunc SaveActOn(ActChargeOnType_v2 act, int id)
        {
            // ActWriteOff is passed as empty, never null, so saving an act of putting on balance
            // always overwrites RegNumberActOff.
            return SaveActHeader(id, act.Header.ActDate, act.Header.Number, act.Header.Note, (int)act.Header.TypeChargeOn, act.Header.ActWriteOff ?? string.Empty);
        }

        /// <summary>
        /// Save the header of a write-off act (the panel saves its rows)
        /// </summary>
        public static ResultFunc SaveActOff(ActWriteOffType_v3 act, int id)
        {
            // A null regNumberActOff makes the coalesce keep the stored RegNumberActOff, so saving
            // a write-off act leaves that column unchanged.
            return SaveActHeader(id, act.Header.ActDate, act.Header.ActNumber, act.Header.Note, (int)act.Header.TypeWriteOff, null);
        }

        /// <summary>
        /// Only acts still in status 0 can be edited. The where clause filters on status, so an act
        /// in any other status updates zero rows and gets the "not found or forbidden" message.
        /// </summary>
        private static ResultFunc SaveActHeader(int id, DateTime date, string number, string note, int typeWriteOff, string regNumberActOff)
        {
            int n = ExecuteNonQuery("update ActChargeOn set ActDate=@date, Number=@number, Note=@note, TypeWriteOff=@typeWriteOff, " +
                "RegNumberActOff=coalesce(@regNumberActOff, RegNumberActOff) where id=@id and status=0",
                new SqlParameter("@date", date), new SqlParameter("@number", number ?? string.Empty), new SqlParameter("@note", note ?? string.Empty),
                new SqlParameter("@typeWriteOff", typeWriteOff), new SqlParameter("@regNumberActOff", (object)regNumberActOff ?? DBNull.Value),
                new SqlParameter("@id", id));
            if (n == -2) return new ResultFunc("Ошибка записи акта в базу данных");
            // Zero affected rows means either a missing id or a status other than 0; the two cases
            // are not told apart.
            if (n == 0) return new ResultFunc("Акт не найден или запрещён для редактирования");
            return new ResultFunc();
        }

        /// <summary>
        /// Act of putting on balance as an ActChargeOn_v2 document
        /// </summary>
        /// <returns>null if there is no act</returns>
        public static ActChargeOnType_v2 GetActChargeOnV2(int id)
        {
            // Columns are read by position: 0 Number, 1 ActDate, 2 TypeWriteOff (NULL read as 0),
            // 3 RegNumberActOff, 4 Note.
            var head = Reg1Rows("select Number, ActDate, TypeWriteOff, RegNumberActOff, Note from ActChargeOn where id=@id", new[] { new SqlParameter("@id", id) });
            if (head == null || head.Length == 0) return null;
            var act = new ActChargeOnType_v2
            {
                Identity = id.ToString(),
                Header = new ActChargeOnType_v2Header
                {
                    Number = head[0][0] + string.Empty,
                    ActDate = (DateTime)head[0][1],
                    TypeChargeOn = (TypeChargeOn)Convert.ToInt32(head[0][2] ?? 0),
                    ActWriteOff = NullIfEmpty(head[0][3]),
                    Note = NullIfEmpty(head[0][4])
                }
            };
            // A row with form A data entered by hand (InformABType=1) passes that data; a row with a form
            // from the database (InformABType=0) passes the data of that form from Form1.
            var rows = Reg1Rows("select s.[Identity], s.AlcCode, s.Quantity, s.InformABType, s.ABQuantity, s.BottlingDate, s.TTNNumber, s.TTNDate, s.EgaisNumber, s.EgaisDate, " +
                "f.Quantity, coalesce(f.RealBottlingDate, f.BottlingDate), f.DocNumber, f.DocDate, f.EGAISNumber, f.EGAISDate " +
                "from ActChargeSpec s left join Form1 f on f.InformRegId=s.FormA where s.BaseId=@id order by s.[Identity]", new[] { new SqlParameter("@id", id) });
            var marks = GetActMarks(id);
            var content = new List<ActChargeOnPositionType1>();
            // A failed row query gives an act with an empty Content array rather than null.
            foreach (var r in rows ?? new object[0][])
            {
                // Chooses the column block for form A data. InformABType 0 reads the Form1 columns
                // starting at index 10; any other value, with NULL taken as 1, reads the row's own
                // columns starting at 4. Both blocks share the same six-field order: quantity,
                // bottling date, TTN number, TTN date, fixation number and fixation date.
                int k = Convert.ToInt32(r[3] ?? 1) == 0 ? 10 : 4;
                // Missing dates become DateTime.MinValue. Only the fixation date has a Specified
                // flag, which is set when the column holds a date.
                var inform = new InformF1RegType
                {
                    Quantity = r[k] == null ? 0 : Convert.ToDecimal(r[k]),
                    BottlingDate = r[k + 1] as DateTime? ?? DateTime.MinValue,
                    TTNNumber = r[k + 2] + string.Empty,
                    TTNDate = r[k + 3] as DateTime? ?? DateTime.MinValue,
                    EGAISFixNumber = NullIfEmpty(r[k + 4]),
                    EGAISFixDate = r[k + 5] as DateTime? ?? DateTime.MinValue,
                    EGAISFixDateSpecified = r[k + 5] is DateTime
                };
                // GetProductV2 runs per row, so each row costs extra catalogue and client queries.
                // Marks are matched by the row's Identity text to MarkCode.PosId, and a row
                // without marks gets null rather than an empty array.
                content.Add(new ActChargeOnPositionType1
                {
                    Identity = r[0] + string.Empty,
                    Product = GetProductV2(r[1] + string.Empty),
                    Quantity = Convert.ToDecimal(r[2]),
                    InformF1F2 = new ActChargeOnPositionTypeInformF1F2 { InformF1F2Reg = new InformF1F2RegType { InformF1 = inform } },
                    MarkCodeInfo = marks.ContainsKey(r[0] + string.Empty) ? marks[r[0] + string.Empty].ToArray() : null
                });
            }
            act.Content = content.ToArray();
            return act;
        }

        /// <summary>
        /// Write-off act as an ActWriteOff_v3 document
        /// </summary>
        /// <returns>Obj - ActWriteOffType_v3; an error if there is no act, it is empty or a row has no form B</returns>
        public static ResultFunc GetActWriteOffV3(int id)
        {
            // On error, the ResultFunc from GetActWriteOffLines (not found, empty, or missing form
            // B) is returned unchanged.
            var res = GetActWriteOffLines(id);
            if (!res.Result) return res;
            var lines = (List<WriteOffLine>)res.Obj;
            // Every line carries the same header array, so the first line's is used. The list
            // cannot be empty here, because empty acts are rejected in GetActWriteOffLines.
            var head = lines[0].Head;
            return new ResultFunc((object)new ActWriteOffType_v3
            {
                Identity = id.ToString(),
                Header = new ActWriteOffType_v3Header { ActNumber = head[0] + string.Empty, ActDate = (DateTime)head[1], TypeWriteOff = (TypeWriteOff1)Convert.ToInt32(head[2] ?? 0), Note = NullIfEmpty(head[3]) },
                Content = lines.Select(l => new ActWriteOffPositionType_v3
                {
                    Identity = l.Identity,
                    Quantity = l.Quantity,
                    SumSale = l.SumSale,
                    SumSaleSpecified = l.SumSaleSpecified,
                    InformF1F2 = new InformF1F2_v3 { Item = new InformF2TypeItem { F2RegId = l.FormB } },
                    MarkCodeInfo = l.Marks
                }).ToArray()
            });
        }

        /// <summary>
        /// Write-off act as an ActWriteOff_v4 document: a row with a volume in ml (QuantityMl) writes off the volume
        /// </summary>
        public static ResultFunc GetActWriteOffV4(int id)
        {
            var res = GetActWriteOffLines(id);
            if (!res.Result) return res;
            var lines = (List<WriteOffLine>)res.Obj;
            // Unlike the v3 form, the v4 header and document set no Identity.
            var head = lines[0].Head;
            return new ResultFunc((object)new ActWriteOffType_v4
            {
                Header = new ActWriteOffType_v4Header { ActNumber = head[0] + string.Empty, ActDate = (DateTime)head[1], TypeWriteOff = (TypeWriteOff1)Convert.ToInt32(head[2] ?? 0), Note = NullIfEmpty(head[3]) },
                Content = lines.Select(l => new ActWriteOffPositionType_v4
                {
                    Identity = l.Identity,
                    writeoffvolume = new ActWriteOffPositionType_v4Writeoffvolume { Item = l.QuantityMl > 0 ? (object)(long)l.QuantityMl : l.Quantity },
                    SumSale = l.SumSale,
                    SumSaleSpecified = l.SumSaleSpecified,
                    InformF1F2 = new InformF1F2_v4 { Item = new InformF2TypeItem { F2RegId = l.FormB } },
                    MarkCodeInfo = l.Marks
                }).ToArray()
            });
        }

        /// <summary>
        /// One write-off row as read for both the v3 and v4 forms. Head is the shared header row in
        /// the order Number, ActDate, TypeWriteOff, Note.
        /// </summary>
        private class WriteOffLine
        {
            public object[] Head;
            public string Identity, FormB;
            public decimal Quantity, SumSale;
            public bool SumSaleSpecified;
            public int QuantityMl;
            public string[] Marks;
        }

        /// <summary>
        /// Write-off act rows with a non-zero quantity or volume; the sale sum only when the reason is sale
        /// </summary>
        private static ResultFunc GetActWriteOffLines(int id)
        {
            var head = Reg1Rows("select Number, ActDate, TypeWriteOff, Note from ActChargeOn where id=@id", new[] { new SqlParameter("@id", id) });
            if (head == null || head.Length == 0) return new ResultFunc("Акт не найден");
            // SumSale is flagged specified only when the write-off reason is Реализация; for other
            // reasons it is still computed but flagged unspecified.
            bool isSale = Convert.ToInt32(head[0][2] ?? 0) == (int)TypeWriteOff1.Реализация;
            // Rows where neither Quantity nor QuantityMl is positive are skipped, and a NULL price
            // counts as 0.
            var rows = Reg1Rows("select [Identity], Quantity, coalesce(Price, 0), FormB, coalesce(QuantityMl, 0) from ActChargeSpec " +
                "where BaseId=@id and (Quantity>0 or QuantityMl>0) order by [Identity]", new[] { new SqlParameter("@id", id) });
            if (rows == null || rows.Length == 0) return new ResultFunc("Пустой документ");
            var marks = GetActMarks(id);
            var lines = new List<WriteOffLine>();
            foreach (var r in rows)
            {
                var line = new WriteOffLine
                {
                    Head = head[0],
                    Identity = r[0] + string.Empty,
                    Quantity = Convert.ToDecimal(r[1]),
                    FormB = r[3] + string.Empty,
                    QuantityMl = Convert.ToInt32(r[4]),
                    SumSaleSpecified = isSale
                };
                // A row without form B aborts the whole read with an error naming that row's
                // Identity, so no partial document is returned.
                if (string.IsNullOrEmpty(line.FormB)) return new ResultFunc("Не заполнена справка 2 в позиции " + line.Identity);
                // Row price is per unit; for ml rows it is for the written-off volume.
                decimal price = Convert.ToDecimal(r[2]);
                // For example, price 120 with quantity 3 gives SumSale 360, while a row with
                // QuantityMl 500 and price 120 gives 120.
                line.SumSale = line.QuantityMl > 0 ? price : price * line.Quantity;
                line.Marks = marks.ContainsKey(line.Identity) ? marks[line.Identity].ToArray() : null;
                lines.Add(line);
            }
            return new ResultFunc((object)lines);
        }

        /// <summary>
        /// Groups an act's marks by PosId text in query order. A failed query yields an empty
        /// dictionary, so callers see no marks rather than an error.
        /// </summary>
        private static Dictionary<string, List<string>> GetActMarks(int id)
        {
            var marks = new Dictionary<string, List<string>>();
            foreach (var m in Reg1Rows("select PosId, MarkCode from MarkCode where BaseId=@id", new[] { new SqlParameter("@id", id) }) ?? new object[0][])
            {
                string pos = m[0] + string.Empty;
                if (!marks.ContainsKey(pos)) marks[pos] = new List<string>();
                marks[pos].Add(m[1] + string.Empty);
            }
            return marks;
        }

        /// <summary>
        /// Product from the catalogue as ProductInfo_v2 with the producer (importer) from Clients
        /// </summary>
        private static ProductInfo_v2 GetProductV2(string alcCode)
        {
            // AlcCode is always set, so an unknown code still yields a product carrying only that
            // field.
            var product = new ProductInfo_v2 { AlcCode = alcCode };
            var ap = Reg1Rows("select FullName, ShortName, Capacity, AlcVolume, ProductVCode, coalesce(UnitType, 0), Type, coalesce(ClientRegIdProducer, ClientRegIdImp) from Ap where AlcCode=@alcCode",
                new[] { new SqlParameter("@alcCode", alcCode) });
            if (ap == null || ap.Length == 0) return product;
            var a = ap[0];
            // The name is set only for a product found in the catalogue.
            product.FullName = a[0] + string.Empty;
            product.ShortName = NullIfEmpty(a[1]);
            // Capacity counts as given only when it is positive; zero or NULL is sent as
            // unspecified.
            product.CapacitySpecified = a[2] != null && Convert.ToDecimal(a[2]) > 0;
            product.Capacity = product.CapacitySpecified ? Convert.ToDecimal(a[2]) : 0;
            // Unlike capacity, any non-NULL strength, including 0, is flagged specified.
            product.AlcVolumeSpecified = a[3] != null;
            product.AlcVolume = a[3] == null ? 0 : Convert.ToDecimal(a[3]);
            product.ProductVCode = a[4] + string.Empty;
            product.UnitType = (WbUnitType)Convert.ToInt32(a[5]);
            // Enum.TryParse accepts either a name or a number in the stored text. On failure,
            // TypeSpecified is false and Type holds the enum's default value.
            product.TypeSpecified = Enum.TryParse(a[6] + string.Empty, out ProductType1 type);
            product.Type = type;
            // The producer is taken from ClientRegIdProducer, falling back to ClientRegIdImp
            // through the coalesce; a client missing from Clients gives a null Producer.
            product.Producer = GetOrgInfoV2(a[7] + string.Empty);
            return product;
        }

        /// <summary>
        /// Organization from Clients as OrgInfo_v2 by its type (EnumClientType); null if it is missing
        /// </summary>
        private static OrgInfo_v2 GetOrgInfoV2(string clientRegId)
        {
            var cl = Reg1Rows("select type, FullName, ShortName, INN, KPP, Country, RegionCode, coalesce(Description, Address), TSNUM from Clients where ClientRegId=@id",
                new[] { new SqlParameter("@id", clientRegId) });
            if (cl == null || cl.Length == 0) return null;
            var c = cl[0];
            // Country falls back to "643" when empty, and the description prefers Description over
            // Address.
            string full = c[1] + string.Empty, shortName = NullIfEmpty(c[2]), inn = NullIfEmpty(c[3]), country = NullIfEmpty(c[5]) ?? "643", descr = c[7] + string.Empty;
            // The client type picks the xsd subtype. FL, TS and FO map to their own types; any
            // other value, including an unknown number, becomes a ULType with INN and KPP.
            switch ((EnumClientType)Convert.ToInt32(c[0]))
            {
                case EnumClientType.FL:
                    return new OrgInfo_v2 { Item = new FLType { ClientRegId = clientRegId, FullName = full, ShortName = shortName, INN = inn, address = new OrgAddressTypeULFL { Country = country, RegionCode = NullIfEmpty(c[6]), description = descr } } };
                case EnumClientType.TS:
                    return new OrgInfo_v2 { Item = new TSType { ClientRegId = clientRegId, FullName = full, ShortName = shortName, TSNUM = NullIfEmpty(c[8]), address = new OrgAddressTypeFOTS { Country = country, description = descr } } };
                case EnumClientType.FO:
                    return new OrgInfo_v2 { Item = new FOType { ClientRegId = clientRegId, FullName = full, ShortName = shortName, address = new OrgAddressTypeFOTS { Country = country, description = descr } } };
                default:
                    return new OrgInfo_v2 { Item = new ULType { ClientRegId = clientRegId, FullName = full, ShortName = shortName, INN = inn, KPP = NullIfEmpty(c[4]), address = new OrgAddressTypeULFL { Country = country, RegionCode = NullIfEmpty(c[6]), description = descr } } };
            }
        }

        /// <summary>
        /// Query rows with database NULL as null (GetObjects gives DBNull); null - query error
        /// </summary>
        private static object[][] Reg1Rows(string sql, SqlParameter[] parameters)
        {
            // Rows are changed in place, so every caller of Reg1Rows can test columns against null
            // instead of DBNull.
            var rows = GetObjects(sql, parameters);
            if (rows != null)
                foreach (var r in rows)
                    for (int i = 0; i < r.Length; i++)
                        if (r[i] == DBNull.Value) r[i] = null;
            return rows;
        }

        /// <summary>
        /// Both null and an empty string become null; any other value becomes its text.
        /// </summary>
        private static string NullIfEmpty(object value)
        {
            string s = value + string.Empty;
            return s.Length == 0 ? null : s;
        }

        /// <summary>
        /// Copy of an act of putting on balance with rows and marks
        /// </summary>
        public static DocIdNumberType CopyActOn(int id)
        {
            // Both act kinds live in ActChargeOn, so copying is the same for either.
            return CopyAct(id);
        }

        /// <summary>
        /// Copy of a write-off act with rows and marks
        /// </summary>
        public static DocIdNumberType CopyActOff(int id)
        {
            return CopyAct(id);
        }

        /// <summary>
        /// Copy: a new act of the current UTM dated today in status NoAct, numbered with its id
        /// </summary>
        private static DocIdNumberType CopyAct(int id)
        {
            var idPar = new SqlParameter("@id", id);
            // The copy keeps Note, Type, TypeWriteOff, RegNumberActOff and TypeAp. It takes
            // today's date, the current UTM, status 0 and an empty number; ExtDocNumber and
            // ExtDocType are not copied.
            var newId = GetObject("insert into ActChargeOn(ActDate, Note, status, Type, TypeWriteOff, utmid, Number, RegNumberActOff, TypeAp) " +
                "select @date, Note, 0, Type, TypeWriteOff, @utmId, '', RegNumberActOff, TypeAp from ActChargeOn where id=@id; select @@IDENTITY",
                new[] { new SqlParameter("@date", DateTime.Now.Date), new SqlParameter("@utmId", Requisites.UtmId), idPar });
            if (newId == null) return null;
            int copyId = Convert.ToInt32(newId);
            var pars = new[] { new SqlParameter("@id", id), new SqlParameter("@newId", copyId) };
            // The steps run in order and stop at the first -2: number the copy by its id, copy the
            // rows with the same Identity values, then copy the marks with the same PosId so they
            // still match the copied rows. Any failure removes the partial copy through DelAct.
            if (ExecuteNonQuery("update ActChargeOn set Number=cast(id as nvarchar) where id=@newId", pars) == -2
                || ExecuteNonQuery("insert into ActChargeSpec(BaseId, [Identity], AlcCode, Quantity, InformABType, FormA, FormB, ABQuantity, BottlingDate, TTNNumber, TTNDate, " +
                    "EgaisNumber, EgaisDate, Article, Price, ArticleQuantity, ExpireDay, QuantityMl) select @newId, [Identity], AlcCode, Quantity, InformABType, FormA, FormB, " +
                    "ABQuantity, BottlingDate, TTNNumber, TTNDate, EgaisNumber, EgaisDate, Article, Price, ArticleQuantity, ExpireDay, QuantityMl from ActChargeSpec where BaseId=@id", pars) == -2
                || ExecuteNonQuery("insert into MarkCode(BaseId, PosId, MarkCode, BoxNumber) select @newId, PosId, MarkCode, BoxNumber from MarkCode where BaseId=@id", pars) == -2)
            {
                DelAct(copyId);
                return null;
            }
            // Rereads the header to return the stored number, type and TypeAp, indexing row [0] of
            // the act that was just inserted.
            var act = Reg1Rows("select Number, Type, coalesce(TypeAp, 0) from ActChargeOn where id=@id", new[] { new SqlParameter("@id", copyId) })[0];
            return new DocIdNumberType { Id = copyId, Number = act[0] + string.Empty, Type = Convert.ToInt32(act[1]), TypeAp = Convert.ToInt32(act[2]) };
        }

        /// <summary>
        /// Delete an act with its rows, marks and form registration
        /// </summary>
        public static bool DelAct(int id)
        {
            var pars = new[] { new SqlParameter("@id", id) };
            // Child rows are deleted before the header, and && stops at the first -2. Only the
            // final header delete must affect a row, so an act with no rows or marks still
            // deletes, while a missing id returns false.
            return ExecuteNonQuery("delete from MarkCode where BaseId=@id", pars) != -2
                && ExecuteNonQuery("delete from ActChargeSpec where BaseId=@id", pars) != -2
                && ExecuteNonQuery("delete from ActInventoryInformBRegSpec where BaseId in (select Id from ActInventoryInformBReg where BaseId=@id)", pars) != -2
                && ExecuteNonQuery("delete from ActInventoryInformBReg where BaseId=@id", pars) != -2
                && ExecuteNonQuery("delete from ActChargeOn where id=@id", pars) > 0;
        }

        /// <summary>
        /// Write-off act of sales from a cash document of the accounting system (ExtDocType=3): sold articles are
        /// written off via ApLinks (article quantity * Koef) from register 1 rests (RestsTmp) by form B.
        /// </summary>
        /// <returns>Obj - IdObject: act id and log (first row - headers, then articles not written off)</returns>
        public static ResultFunc GenerateActFromSaleReg1(List<DocSpec> spec, DateTime date, string note, int actType, int typeWriteOff, string number, string regNumberActOff, string extDocNumber)
        {
            // The first log row holds column headers. Each later row has seven values: article,
            // name, capacity, strength, kind code, alcohol code and a message.
            var logs = new List<object[]> { new object[] { "Артикул", "Наименование", "Ёмкость", "Крепость", "КодВида" } };
            int id = InsertAct(date, note, actType, typeWriteOff, ref number, regNumberActOff, extDocNumber, 3);
            if (id < 0) return new ResultFunc("Ошибка создания акта");
            // TypeAp is set in a separate update because InsertAct does not write that column.
            ExecuteNonQuery("update ActChargeOn set TypeAp=0 where id=@id", new SqlParameter("@id", id));

            // Rest per (alcohol code, form B) not yet taken by rows of this act.
            var used = new Dictionary<string, decimal>();
            // Row numbers run from 1 across all articles of the act, so Identity stays unique
            // within it.
            int identity = 0;
            foreach (var ds in spec)
            {
                // Links are tried with the main one first; later links only take what earlier ones
                // could not cover.
                var links = Reg1Rows("select AlcCode, Koef, GoodName, Capacity, AlcVolume, ProductVCode from ApLinks where Article=@article order by IsMain desc",
                    new[] { new SqlParameter("@article", ds.Article ?? string.Empty) });
                if (links == null || links.Length == 0)
                {
                    logs.Add(new object[] { ds.Article, string.Empty, 0, 0, string.Empty, null, "Нет связи артикула с алкокодом" });
                    continue;
                }
                // rest is counted in article units, while take is in register units, converted
                // through koef.
                decimal rest = ds.Quantity;
                foreach (var link in links)
                {
                    // A missing or zero Koef is treated as 1, which also keeps the divisions below
                    // from dividing by zero.
                    decimal koef = link[1] == null || Convert.ToDecimal(link[1]) == 0 ? 1 : Convert.ToDecimal(link[1]);
                    // Rests are reread for each link and ordered by form B. The used dictionary is
                    // what stops two articles from taking the same rest twice within this act.
                    var rests = Reg1Rows("select F1RegId, F2RegId, Quantity from RestsTmp where UtmId=@utmId and AlcCode=@alcCode and Quantity>0 order by F2RegId",
                        new[] { new SqlParameter("@utmId", Requisites.UtmId), new SqlParameter("@alcCode", link[0]) });
                    foreach (var r in rests ?? new object[0][])
                    {
                        if (rest <= 0) break;
                        string key = link[0] + "|" + r[1];
                        decimal free = Convert.ToDecimal(r[2]) - (used.ContainsKey(key) ? used[key] : 0);
                        if (free <= 0) continue;
                        // For example, a rest of 10 with 4 already used leaves free 6. Selling 5
                        // articles at Koef 2 asks for 10, so take is 6 and rest drops by 3 to 2,
                        // which the next form B or link must cover.
                        decimal take = Math.Min(free, rest * koef);
                        used[key] = (used.ContainsKey(key) ? used[key] : 0) + take;
                        rest -= take / koef;
                        identity++;
                        // Each take becomes its own row with InformABType 1 and form A and B from
                        // the rest. Price and article quantity are divided by koef, and ExpireDay
                        // is stored only when it is positive.
                        if (ExecuteNonQuery("insert into ActChargeSpec(BaseId, [Identity], AlcCode, Quantity, InformABType, FormA, FormB, Article, Price, ArticleQuantity, ExpireDay, QuantityMl) " +
                            "values(@id, @identity, @alcCode, @quantity, 1, @formA, @formB, @article, @price, @artQuantity, @expireDay, 0)",
                            new SqlParameter("@id", id), new SqlParameter("@identity", identity), new SqlParameter("@alcCode", link[0]),
                            new SqlParameter("@quantity", take), new SqlParameter("@formA", r[0] ?? string.Empty), new SqlParameter("@formB", r[1]),
                            new SqlParameter("@article", ds.Article ?? string.Empty), new SqlParameter("@price", ds.Price / koef),
                            new SqlParameter("@artQuantity", (double)(take / koef)), new SqlParameter("@expireDay", ds.ExpireDay > 0 ? (object)ds.ExpireDay : DBNull.Value)) == -2)
                        {
                            // A failed row deletes the whole act, including rows already written.
                            DelAct(id);
                            return new ResultFunc("Ошибка записи строки акта");
                        }
                    }
                }
                // Any quantity left after all links is logged with the first link's product data
                // and the amount not written off; the act is still returned.
                if (rest > 0)
                {
                    var l = links[0];
                    logs.Add(new object[] { ds.Article, l[2], l[3], l[4], l[5], l[0], "Недостаточно остатков регистра 1, не списано " + rest });
                }
            }
            // The caller gets the act id together with the log of articles that were not fully
            // written off.
            return new ResultFunc((object)new IdObject(id, logs));
        }

        #endregion

        #region Inventory

        /// <summary>
        /// Fill a full inventory with rests of the ReplyRests reply: Yes - only excise products
        /// (with marks), No - only beer and cider (ProductVCodeBeer), otherwise all
        /// </summary>
        public static ResultFunc FillInventoryRests(int id, int restsId, DialogResult isMark)
        {
            // The dialog answer maps to TypeAp: Yes gives 1, No gives 2, anything else gives 0. A
            // fill always adds missing rest rows.
            int typeAp = isMark == DialogResult.Yes ? 1 : isMark == DialogResult.No ? 2 : 0;
            return AddInventoryRests(id, restsId, typeAp, true);
        }

        /// <summary>
        /// Planned rest of inventory rows from the ReplyRests reply restId (by alcohol code and form B,
        /// 0 if not in rests); rest rows missing from a full inventory are added to it.
        /// </summary>
        public static ResultFunc UpdateInventoryRests(int id, int restId, bool isFull)
        {
            // Reuses the TypeAp stored on the inventory, so a refresh filters products the same
            // way as the first fill.
            var typeAp = GetObject("select TypeAp from Invent where id=@id", new[] { new SqlParameter("@id", id) });
            if (typeAp == null) return new ResultFunc("Документ не найден");
            return AddInventoryRests(id, restId, Convert.ToInt32(typeAp), isFull);
        }

        /// <summary>
        /// Works in three passes. It sums rests by alcohol code and form B, sets each existing
        /// row's planned Quantity from that sum (0 when absent), then, when addNew is set, inserts
        /// rows for keys not yet used. Finally it links the inventory to the reply and marks the
        /// reply against deletion.
        /// </summary>
        private static ResultFunc AddInventoryRests(int id, int restId, int typeAp, bool addNew)
        {
            var rests = Reg1Rows("select r.AlcCode, coalesce(r.InformBRegId, ''), r.Quantity, coalesce(a.ProductVCode, '') from ReplyRestsSpec r left join Ap a on a.AlcCode=r.AlcCode " +
                "where r.BaseId=@restId order by r.AlcCode, r.InformBRegId", new[] { new SqlParameter("@restId", restId) });
            var lines = Reg1Rows("select Item, AlcCode, coalesce(BRegId, '') from InventSpec where BaseId=@id", new[] { new SqlParameter("@id", id) });
            if (rests == null || lines == null) return new ResultFunc("Ошибка чтения остатков");

            var plan = new Dictionary<string, decimal>();
            foreach (var r in rests)
            {
                string key = r[0] + "|" + r[1];
                // Reply rows with the same code and form B are added together, and a NULL quantity
                // counts as 0; for example, rows of 3 and 2 for one key plan 5.
                plan[key] = (plan.ContainsKey(key) ? plan[key] : 0) + Convert.ToDecimal(r[2] ?? 0.0);
            }
            foreach (var l in lines)
            {
                string key = l[1] + "|" + l[2];
                if (ExecuteNonQuery("update InventSpec set Quantity=@quantity where BaseId=@id and Item=@item",
                    new SqlParameter("@quantity", plan.ContainsKey(key) ? plan[key] : 0m), new SqlParameter("@id", id), new SqlParameter("@item", l[0])) == -2)
                    return new ResultFunc("Ошибка записи планового остатка");
                // Removing the key once used means a second existing row with the same code and
                // form B gets plan 0, and the add pass skips keys already on a row.
                plan.Remove(key);
            }

            if (addNew)
            {
                var articles = new Dictionary<string, string>();
                // For each code, the article from the row with the highest IsMain value is written
                // last and kept.
                foreach (var a in Reg1Rows("select l.AlcCode, l.Article from ApLinks l, ReplyRestsSpec r where l.AlcCode=r.AlcCode and r.BaseId=@restId order by l.IsMain",
                    new[] { new SqlParameter("@restId", restId) }) ?? new object[0][])
                {
                    articles[a[0] + string.Empty] = a[1] + string.Empty;
                }
                // New rows continue numbering after the largest existing Item; for example, items
                // 1 to 7 make the first added row 8.
                int item = lines.Length == 0 ? 0 : lines.Max(l => Convert.ToInt32(l[0]));
                foreach (var r in rests)
                {
                    string key = r[0] + "|" + r[1];
                    bool isBeer = ProductVCodeBeer.Codes.Contains(r[3] + string.Empty);
                    // Skips keys already on a row or without a positive rest, and filters by
                    // TypeAp: 1 drops beer codes, 2 keeps only beer codes, 0 keeps all.
                    if (!plan.ContainsKey(key) || plan[key] <= 0 || (typeAp == 1 && isBeer) || (typeAp == 2 && !isBeer)) continue;
                    string article = articles.ContainsKey(r[0] + string.Empty) ? articles[r[0] + string.Empty] : string.Empty;
                    // New rows start with RealQuantity 0, and the article is cut to 30 characters.
                    // Removing the key afterwards prevents a second row for repeated reply rows.
                    if (ExecuteNonQuery("insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article, BRegId) values(@id, @item, @alcCode, @quantity, 0, @article, @bRegId)",
                        new SqlParameter("@id", id), new SqlParameter("@item", ++item), new SqlParameter("@alcCode", r[0]), new SqlParameter("@quantity", plan[key]),
                        new SqlParameter("@article", article.Length > 30 ? article.Substring(0, 30) : article), new SqlParameter("@bRegId", r[1])) == -2)
                        return new ResultFunc("Ошибка записи строки остатков");
                    plan.Remove(key);
                }
            }

            // RestId records which reply supplied the plan, and DenyDelete is set on that reply
            // once an inventory uses it.
            ExecuteNonQuery("update Invent set RestId=@restId where id=@id", new SqlParameter("@restId", restId), new SqlParameter("@id", id));
            ExecuteNonQuery("update ReplyRests set DenyDelete=1 where id=@restId", new SqlParameter("@restId", restId));
            return new ResultFunc();
        }

        /// <summary>
        /// One line of an act made from an inventory: quantity, form B (and form A for write-offs),
        /// and the marks it carries.
        /// </summary>
        private class InventDiff
        {
            public string AlcCode, BRegId, FormA;
            public decimal Quantity;
            public List<string> Marks = new List<string>();
        }

        /// <summary>
        /// Complete a register 1 inventory: shortage - a write-off act (shortage), surplus - an act of putting
        /// on balance (surplus). For products with marks the write-off act gets the register 3 rest marks of that
        /// form B that were not counted, the act of putting on balance - counted marks missing from rests;
        /// the extra ones go to an unfixing act and a fixation act on register 3 (ActBarcode).
        /// </summary>
        public static ResultFunc AcceptInventortR1(int id)
        {
            var pId = new[] { new SqlParameter("@id", id) };
            var head = Reg1Rows("select Status, TypeAp, RestId, Date from Invent where id=@id", pId);
            if (head == null || head.Length == 0) return new ResultFunc("Документ не найден");
            // Only an inventory in NoStatus can be completed. Success moves it to
            // OperationAccepted, so a second call is refused.
            if (Convert.ToInt32(head[0][0]) != (int)EnumStatusDocument.NoStatus) return new ResultFunc("Документ уже завершён");
            // TypeAp 2 is the only case handled without marks; register 3 rests are loaded for any
            // other value.
            bool isMark = Convert.ToInt32(head[0][1]) != 2;
            string note = "Инвентаризация №" + id + " от " + ((DateTime)head[0][3]).ToString("dd.MM.yyyy");

            // Maps form B to form A from the linked rests reply. A NULL RestId is passed as DBNull
            // and matches no rows, leaving form A empty on write-off rows.
            var formA = new Dictionary<string, string>();
            foreach (var r in Reg1Rows("select InformBRegId, InformARegId from ReplyRestsSpec where BaseId=@restId",
                new[] { new SqlParameter("@restId", head[0][2] ?? DBNull.Value) }) ?? new object[0][])
                formA[r[0] + string.Empty] = r[1] + string.Empty;

            // Counted marks are grouped per inventory item. allCounted spans all items, so a mark
            // counted under any row is never treated as missing.
            var counted = new Dictionary<string, List<string>>();
            foreach (var m in Reg1Rows("select PosId, MarkCode from InventMark where BaseId=@id", pId) ?? new object[0][])
            {
                string pos = m[0] + string.Empty;
                if (!counted.ContainsKey(pos)) counted[pos] = new List<string>();
                counted[pos].Add(m[1] + string.Empty);
            }
            var allCounted = new HashSet<string>(counted.Values.SelectMany(v => v));
            var reg3 = isMark ? (Reg1Rows("select MarkCode, AlcCode, BRegId from RestsReg3 where UtmId=@utmId", new[] { new SqlParameter("@utmId", Requisites.UtmId) }) ?? new object[0][]) : new object[0][];
            // Used to find counted marks that are not yet on register 3 for this UTM.
            var onReg3 = new HashSet<string>(reg3.Select(r => r[0] + string.Empty));

            List<InventDiff> off = new List<InventDiff>(), on = new List<InventDiff>(), fix = new List<InventDiff>(), unfix = new List<InventDiff>();
            foreach (var l in Reg1Rows("select Item, AlcCode, Quantity, RealQuantity, coalesce(BRegId, '') from InventSpec where BaseId=@id order by Item", pId) ?? new object[0][])
            {
                string alcCode = l[1] + string.Empty, bRegId = l[4] + string.Empty;
                // diff is counted minus planned: negative means a shortage, positive a surplus.
                decimal diff = Convert.ToDecimal(l[3]) - Convert.ToDecimal(l[2]);
                var newMarks = (counted.ContainsKey(l[0] + string.Empty) ? counted[l[0] + string.Empty] : new List<string>()).Where(c => !onReg3.Contains(c)).ToList();
                // Register 3 marks with this row's alcohol code and form B that were counted under
                // no item.
                var missing = reg3.Where(r => alcCode.Equals(r[1] + string.Empty) && bRegId.Equals(r[2] + string.Empty) && !allCounted.Contains(r[0] + string.Empty))
                    .Select(r => r[0] + string.Empty).ToList();
                // Marks placed on an act are capped by the quantity difference. For example, diff
                // -3 with 5 missing marks puts 3 on the write-off and leaves 2 for unfixing; diff
                // +2 with 1 new mark puts 1 on the act of putting on balance and sends nothing to
                // fixation.
                int toOff = diff < 0 ? (int)Math.Min(missing.Count, -diff) : 0;
                int toOn = diff > 0 ? (int)Math.Min(newMarks.Count, diff) : 0;
                if (diff < 0)
                    off.Add(new InventDiff { AlcCode = alcCode, BRegId = bRegId, FormA = formA.ContainsKey(bRegId) ? formA[bRegId] : string.Empty, Quantity = -diff, Marks = missing.Take(toOff).ToList() });
                if (diff > 0)
                    on.Add(new InventDiff { AlcCode = alcCode, BRegId = bRegId, Quantity = diff, Marks = newMarks.Take(toOn).ToList() });
                // toOn is 0 unless there is a surplus, so on a shortage or an even row all new
                // marks go to fixation. Likewise, all missing marks go to unfixing unless there is
                // a shortage.
                if (newMarks.Count > toOn)
                    fix.Add(new InventDiff { AlcCode = alcCode, BRegId = bRegId, Marks = newMarks.Skip(toOn).ToList() });
                if (missing.Count > toOff)
                    unfix.Add(new InventDiff { AlcCode = alcCode, BRegId = bRegId, Marks = missing.Skip(toOff).ToList() });
            }

            int typeAp = isMark ? 1 : 0;
            var created = new List<int>();
            var createdR3 = new List<int>();
            // An act is created only when its list has lines, and each created id is recorded so a
            // later failure can remove it. All four creations are attempted even if an earlier one
            // failed.
            int? offId = off.Count == 0 ? (int?)null : CreateInventAct(1, (int)TypeWriteOff1.Недостача, typeAp, note, off, created);
            int? onId = on.Count == 0 ? (int?)null : CreateInventAct(0, (int)TypeChargeOn.Излишки, typeAp, note, on, created);
            int? fixId = fix.Count == 0 ? (int?)null : CreateInventActR3((int)EnumActBarcode.On, note, fix, createdR3);
            int? unfixId = unfix.Count == 0 ? (int?)null : CreateInventActR3((int)EnumActBarcode.Off, note, unfix, createdR3);
            // A null id compares false with 0 in C#, so only a failed creation (-1) or a failed
            // status update triggers the rollback.
            if (offId < 0 || onId < 0 || fixId < 0 || unfixId < 0
                || ExecuteNonQuery("update Invent set Status=@status, ActChargeOnId=@onId, ActWriteOffId=@offId, ActR3Id=@fixId, ActR3Id2=@unfixId where id=@id",
                    new SqlParameter("@status", (int)EnumStatusDocument.OperationAccepted), new SqlParameter("@onId", (object)onId ?? DBNull.Value),
                    new SqlParameter("@offId", (object)offId ?? DBNull.Value), new SqlParameter("@fixId", (object)fixId ?? DBNull.Value),
                    new SqlParameter("@unfixId", (object)unfixId ?? DBNull.Value), new SqlParameter("@id", id)) == -2)
            {
                // Ids are recorded before their rows are written, so partly filled acts are
                // deleted too.
                created.ForEach(a => DelAct(a));
                createdR3.ForEach(DelActBarcodeR3);
                return new ResultFunc("Ошибка создания актов инвентаризации");
            }
            return new ResultFunc();
        }

        /// <summary>
        /// Builds one act from inventory lines: type 1 is a write-off, 0 is putting on balance.
        /// Only write-off rows carry form A and B. Any failed insert returns -1, leaving the
        /// partial act in created for the caller to delete.
        /// </summary>
        private static int CreateInventAct(int type, int typeWriteOff, int typeAp, string note, List<InventDiff> lines, List<int> created)
        {
            string number = null;
            int id = InsertAct(DateTime.Now.Date, note, type, typeWriteOff, ref number, string.Empty, null, null);
            if (id < 0) return -1;
            created.Add(id);
            // TypeAp is passed as a bool, true when typeAp is 1.
            ExecuteNonQuery("update ActChargeOn set TypeAp=@typeAp where id=@id", new SqlParameter("@typeAp", typeAp == 1), new SqlParameter("@id", id));
            int identity = 0;
            foreach (var l in lines)
            {
                identity++;
                if (ExecuteNonQuery("insert into ActChargeSpec(BaseId, [Identity], AlcCode, Quantity, InformABType, FormA, FormB, Price, QuantityMl) values(@id, @identity, @alcCode, @quantity, 1, @formA, @formB, 0, 0)",
                    new SqlParameter("@id", id), new SqlParameter("@identity", identity), new SqlParameter("@alcCode", l.AlcCode), new SqlParameter("@quantity", l.Quantity),
                    new SqlParameter("@formA", type == 1 ? l.FormA : string.Empty), new SqlParameter("@formB", type == 1 ? l.BRegId : string.Empty)) == -2)
                    return -1;
                // Marks use the row's Identity as PosId, matching how GetActMarks groups them.
                foreach (var m in l.Marks)
                {
                    if (ExecuteNonQuery("insert into MarkCode(BaseId, PosId, MarkCode, BoxNumber) values(@id, @posId, @code, '')",
                        new SqlParameter("@id", id), new SqlParameter("@posId", identity), new SqlParameter("@code", m)) == -2)
                        return -1;
                }
            }
            return id;
        }

        /// <summary>
        /// Builds a register 3 ActBarcode document in status 0, numbered by its id, with one spec
        /// row per line carrying form B and marks keyed by row Identity. type selects fixation (On)
        /// or unfixing (Off), and the id is recorded in created before any row is written.
        /// </summary>
        private static int CreateInventActR3(int type, string note, List<InventDiff> lines, List<int> created)
        {
            var newId = GetObject("insert into ActBarcode(ActDate, Number, Note, Status, Type, utmid) values(@date, '', @note, 0, @type, @utmId); select @@IDENTITY",
                new[] { new SqlParameter("@date", DateTime.Now.Date), new SqlParameter("@note", note), new SqlParameter("@type", type), new SqlParameter("@utmId", Requisites.UtmId) });
            if (newId == null) return -1;
            int id = Convert.ToInt32(newId);
            created.Add(id);
            if (ExecuteNonQuery("update ActBarcode set Number=cast(Id as nvarchar) where Id=@id", new SqlParameter("@id", id)) == -2) return -1;
            int identity = 0;
            foreach (var l in lines)
            {
                identity++;
                if (ExecuteNonQuery("insert into ActBarcodeSpec(BaseId, [Identity], AlcCode, Inform2RegId) values(@id, @identity, @alcCode, @bRegId)",
                    new SqlParameter("@id", id), new SqlParameter("@identity", identity), new SqlParameter("@alcCode", l.AlcCode), new SqlParameter("@bRegId", l.BRegId)) == -2)
                    return -1;
                foreach (var m in l.Marks)
                {
                    if (ExecuteNonQuery("insert into ActBarcodeMark(BaseId, PosId, MarkCode) values(@id, @posId, @code)",
                        new SqlParameter("@id", id), new SqlParameter("@posId", identity), new SqlParameter("@code", m)) == -2)
                        return -1;
                }
            }
            return id;
        }

        /// <summary>
        /// Marks and rows are deleted before the header. Results are ignored, so cleanup continues
        /// past a failed step.
        /// </summary>
        private static void DelActBarcodeR3(int id)
        {
            var pars = new[] { new SqlParameter("@id", id) };
            ExecuteNonQuery("delete from ActBarcodeMark where BaseId=@id", pars);
            ExecuteNonQuery("delete from ActBarcodeSpec where BaseId=@id", pars);
            ExecuteNonQuery("delete from ActBarcode where Id=@id", pars);
        }

        #endregion

        #region Rests and catalogues

        /// <summary>
        /// Delete a reply to the register 1 rests query with its rows
        /// </summary>
        public static bool DelRests(int id)
        {
            var pars = new[] { new SqlParameter("@id", id) };
            // Rows are deleted first; the result is true only if the header row itself was
            // deleted.
            return ExecuteNonQuery("delete from ReplyRestsSpec where BaseId=@id", pars) != -2
                && ExecuteNonQuery("delete from ReplyRests where id=@id", pars) > 0;
        }

        /// <summary>
        /// Product from the Ap catalogue; null if no such alcohol code
        /// </summary>
        public static ProductInfo GetAp(string alcCode)
        {
            // A null or empty code returns null without a query.
            if (string.IsNullOrEmpty(alcCode)) return null;
            var ap = Reg1Rows("select AlcCode, FullName, ShortName, Capacity, AlcVolume, ProductVCode from Ap where AlcCode=@alcCode", new[] { new SqlParameter("@alcCode", alcCode) });
            if (ap == null || ap.Length == 0) return null;
            var a = ap[0];
            // Unlike GetProductV2, Capacity here is flagged specified for any non-NULL value,
            // including 0.
            return new ProductInfo
            {
                AlcCode = a[0] + string.Empty,
                FullName = a[1] + string.Empty,
                ShortName = NullIfEmpty(a[2]),
                Capacity = a[3] == null ? 0 : Convert.ToDecimal(a[3]),
                CapacitySpecified = a[3] != null,
                AlcVolume = a[4] == null ? 0 : Convert.ToDecimal(a[4]),
                AlcVolumeSpecified = a[4] != null,
                ProductVCode = a[5] + string.Empty
            };
        }

        /// <summary>
        /// Alcohol code of a mark by UTM register 3 rests; onRests=false - otherwise by the code itself (68 chars)
        /// </summary>
        public static string GetAlcodeFromMark(string code, int utmId, bool onRests)
        {
            // A null or DBNull result plus string.Empty becomes an empty string, so a failed query
            // and a missing mark both count as not found.
            var alcCode = GetObject("select AlcCode from RestsReg3 where MarkCode=@code and UtmId=@utmId",
                new[] { new SqlParameter("@code", code ?? string.Empty), new SqlParameter("@utmId", utmId) }) + string.Empty;
            // A code found on the rests wins. With onRests set, a miss gives null; otherwise only
            // a 68-character code is decoded, and any other length gives null.
            if (alcCode.Length > 0 || onRests) return alcCode.Length > 0 ? alcCode : null;
            return code != null && code.Length == 68 ? Base36.DecodeAlcCode(code) : null;
        }

        /// <summary>
        /// Form B of a mark from UTM register 3 rests; null if the mark is not there
        /// </summary>
        public static string GetForm2FromMark(string code, int utmId)
        {
            // A mark missing from the rests gives null through the ?. operator.
            return GetObject("select BRegId from RestsReg3 where MarkCode=@code and UtmId=@utmId",
                new[] { new SqlParameter("@code", code ?? string.Empty), new SqlParameter("@utmId", utmId) })?.ToString();
        }

        #endregion
    }
}
