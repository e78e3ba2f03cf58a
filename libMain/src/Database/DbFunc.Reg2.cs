/*
 * Builds, copies, fills and reads register 2 documents: acts of putting on balance and write-off
 * acts, inventories and transfers between registers, plus csv unload and mark load. Every method
 * talks to the database through ExecuteNonQuery, GetObject(s) and InsertGetId, treats -2 from
 * ExecuteNonQuery as a failed query, and maps a null id from InsertGetId to -1. New documents are
 * tied to the current UTM through Requisites.UtmId, and the rest-based fills read the per-UTM
 * tables RestsShopTmp and RestsTmp. Documents are created first as a header, then filled or copied
 * row by row, and later turned into xsdV2 objects for sending by the Get* methods. Copy methods
 * undo a failed row copy by deleting the header they just created.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using talveRia;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Utils;
using talveRia.xsdV2;

namespace libMain.Database
{
    /// <summary>
    /// Register 2 (sales floor): rests, acts of putting on balance and write-off acts, inventory, transfers
    /// between registers; csv load and unload.
    /// </summary>
    public static partial class DbFunc
    {
        #region Common

        /// <summary>
        /// Mark filter for building from rests: Yes - only marked products,
        /// No - only low-alcohol (beer), otherwise all
        /// </summary>
        private static string Reg2MarkFilter(DialogResult isMark, string alias)
        {
            // Yes excludes the codes in ProductVCodeBeer.CodesIn; coalesce keeps products with a
            // null code in the result, since a plain "not in" would drop them. Any value other
            // than Yes or No, such as OK or Cancel, adds no condition. The alias must name the
            // joined Ap table in the caller's query.
            if (isMark == DialogResult.Yes) return " and coalesce(" + alias + ".ProductVCode, '') not in (" + ProductVCodeBeer.CodesIn + ")";
            // Rows with a null ProductVCode never match "in", so products with no code in the
            // catalogue are left out of the No branch.
            if (isMark == DialogResult.No) return " and " + alias + ".ProductVCode in (" + ProductVCodeBeer.CodesIn + ")";
            return string.Empty;
        }



        #endregion

        #region Register 2 rests, csv

        /// <summary>
        /// Delete register 2 rests data (the rows are deleted by cascade)
        /// </summary>
        public static bool DelRestsShop(string id)
        {
            // Returns true only if a header row was deleted; a missing id or a failed query (-2)
            // both give false.
            return ExecuteNonQuery("delete from RestsShop where id=@id", Param("@id", id)) > 0;
        }

        /// <summary>
        /// Unload rests to csv (separator ";"): register 2 (RestsShop) or register 1 (ReplyRests)
        /// </summary>
        public static ResultFunc UnloadRestToCsv(string fileName, string restId, bool isShop)
        {
            // Both queries use a left join to Ap, so rests whose alcohol code is missing from the
            // catalogue are still unloaded with empty name, code and capacity. The register 1
            // query adds the two form columns, which must stay in step with the longer csv header
            // below.
            string sql = isShop
                ? "select s.AlcCode, a.FullName, a.ProductVCode, a.Capacity, s.Quantity from RestsShopSpec s left join Ap a on a.AlcCode=s.AlcCode where s.BaseId=@id order by a.FullName"
                : "select s.AlcCode, a.FullName, a.ProductVCode, a.Capacity, s.Quantity, s.InformARegId, s.InformBRegId from ReplyRestsSpec s left join Ap a on a.AlcCode=s.AlcCode where s.BaseId=@id order by a.FullName";
            var rows = GetObjects(sql, new[] { Param("@id", restId) });
            // A null result is taken as a read failure; an empty array still writes a file holding
            // only the header line.
            if (rows == null) return new ResultFunc("Ошибка чтения остатков из базы");
            try
            {
                // Column order matches the select list, because each row is written field by field
                // in the order GetObjects returns them.
                var sb = new StringBuilder(isShop ? "Алкокод;Наименование;КАП;Ёмкость;Количество" : "Алкокод;Наименование;КАП;Ёмкость;Количество;Справка А;Справка Б");
                sb.AppendLine();
                foreach (var row in rows)
                {
                    // DBNull becomes null and then an empty field. Numbers are formatted with the
                    // current culture, so on a machine whose decimal separator is a comma 0.5 is
                    // written as 0,5, which does not clash with the ";" separator.
                    sb.AppendLine(string.Join(";", row.Select(v => Reg2CsvField(Convert.ToString(v == DBNull.Value ? null : v, CultureInfo.CurrentCulture)))));
                }
                // UTF8Encoding(true) writes a byte order mark, so spreadsheet programs detect the
                // encoding of the Cyrillic text. The file is overwritten if it already exists.
                File.WriteAllText(fileName, sb.ToString(), new UTF8Encoding(true));
                return new ResultFunc();
            }
            catch (Exception e)
            {
                // Write errors are logged and returned as the message rather than thrown to the
                // caller.
                Log.Add(e.Message, e.StackTrace);
                return new ResultFunc(e.Message);
            }
        }

        /// <summary>
        /// Quotes a field only when it holds the separator, a quote or a line break, doubling inner
        /// quotes: 5;7 becomes "5;7" and a"b becomes "a""b"; any other text, null included (as an
        /// empty string), goes out unchanged.
        /// </summary>
        private static string Reg2CsvField(string s)
        {
            s = s ?? string.Empty;
            return s.IndexOfAny(new[] { ';', '"', '\n', '\r' }) == -1 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Splits one csv line with quote handling, the inverse of Reg2CsvField. The result always
        /// has at least one element, so callers may read element 0 without checking the length.
        /// </summary>
        private static string[] Reg2CsvSplit(string line)
        {
            var parts = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false;
            // The separator is guessed per line: ";" if it occurs anywhere in the line, else tab,
            // else comma. A ";" inside a quoted field still selects ";".
            char sep = line.IndexOf(';') != -1 ? ';' : line.IndexOf('\t') != -1 ? '\t' : ',';
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // Inside quotes a doubled quote is one literal quote; the index skips the second
                // one. Trace of a;"b;""c""": fields a and b;"c".
                if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                else if (c == '"') quoted = !quoted;
                else if (c == sep && !quoted) { parts.Add(sb.ToString().Trim()); sb.Clear(); }
                else sb.Append(c);
            }
            // The last field is added after the loop, so a trailing separator yields a final empty
            // field, and every field is trimmed of surrounding spaces.
            parts.Add(sb.ToString().Trim());
            return parts.ToArray();
        }

        private static List<string[]> Reg2CsvRead(string fileName)
        {
            // Blank or whitespace-only lines are dropped before splitting, so they neither count
            // as rows nor produce empty marks.
            return File.ReadAllLines(fileName).Where(l => !string.IsNullOrWhiteSpace(l)).Select(Reg2CsvSplit).ToList();
        }

        /// <summary>
        /// Load the register 3 mark list of the current UTM from csv: mark; form B[; alcohol code]. An old-style mark's
        /// alcohol code comes from the mark, else from the third field or form B. Existing marks are skipped
        /// </summary>
        public static ResultFunc LoadFromFileCsv(string fileName)
        {
            // Any exception, including a missing file, is logged and returned as a message;
            // inserts made before it stay in the table.
            try
            {
                var errors = new StringBuilder();
                int loaded = 0;
                foreach (var f in Reg2CsvRead(fileName))
                {
                    string mark = f[0];
                    // Lines whose first field fails the mark check, for example a header line, are
                    // skipped without an entry in the error list.
                    if (!UtilsMore.CheckMarkCode(mark)) continue;
                    string f2 = f.Length > 1 ? f[1] : string.Empty;
                    // The alcohol code comes from the mark itself when it is 68 characters long,
                    // else from a non-empty third field, else from FormAB by the form B number.
                    // The lookup can return null, which is caught by the check below.
                    string alcCode = mark.Length == 68 ? Base36.DecodeAlcCode(mark) : f.Length > 2 && f[2].Length > 0 ? f[2]
                        : GetObject("select AlcCode from FormAB where InformRegId=@f2", new[] { Param("@f2", f2) }) as string;
                    // A row without form B or with no alcohol code found is reported and skipped;
                    // the remaining rows are still processed.
                    if (string.IsNullOrEmpty(f2) || string.IsNullOrEmpty(alcCode))
                    {
                        errors.AppendLine(mark + " - не указана справка Б или алкокод");
                        continue;
                    }
                    // The same mark already stored for this UTM is skipped silently and not
                    // counted, so loading one file twice adds nothing the second time.
                    if (GetObject("select 1 from RestsReg3 where MarkCode=@mark and UtmId=@utmId", new[] { Param("@mark", mark), Param("@utmId", Requisites.UtmId) }) != null) continue;
                    // A failed insert stops the whole load at once; marks inserted before it are
                    // kept and the error list so far is not returned.
                    if (ExecuteNonQuery("insert into RestsReg3(AlcCode, BRegId, MarkCode, UtmId) values(@alcCode, @f2, @mark, @utmId)",
                            Param("@alcCode", alcCode), Param("@f2", f2), Param("@mark", mark), Param("@utmId", Requisites.UtmId)) == -2)
                        return new ResultFunc("Ошибка выполнения запроса");
                    loaded++;
                }
                // With any rejected rows the result is a failure carrying the count of loaded
                // marks followed by the rejected lines, even when some marks were loaded.
                if (errors.Length > 0) return new ResultFunc("Загружено марок: " + loaded + "\n" + errors);
                return new ResultFunc();
            }
            catch (Exception e)
            {
                Log.Add(e.Message, e.StackTrace);
                return new ResultFunc(e.Message);
            }
        }

        #endregion

        #region Register 2 acts of putting on balance and write-off acts

        /// <summary>
        /// Alcohol code of a mark on the UTM rests (register 2 acts call it without the third parameter)
        /// </summary>
        public static string GetAlcodeFromMark(string code, int utmId)
        {
            // Overload for callers that pass only the mark and UTM id; the third argument is
            // always true here.
            return GetAlcodeFromMark(code, utmId, true);
        }

        /// <summary>
        /// New register 2 act; without a number the document Id is the number
        /// </summary>
        public static DocIdNumberType CreateNewActShop(DateTime date, string note, int actType, int typeWriteOff, string number, string regNumberActOff)
        {
            // The act starts with status 0 and an empty number when none is given; InsertGetId
            // returning null is mapped to -1 so both failures share one check.
            int id = (InsertGetId("insert into ActBalansShop(ActDate, Note, status, Type, TypeWriteOff, utmid, Number, RegNumberActOff) " +
                                "values(@date, @note, 0, @type, @typeWriteOff, @utmId, @number, @reg)",
                Param("@date", date), Param("@note", note), Param("@type", actType), Param("@typeWriteOff", typeWriteOff), Param("@utmId", Requisites.UtmId),
                Param("@number", number ?? string.Empty), Param("@reg", regNumberActOff)) ?? -1);
            if (id == -1) return null;
            // Without a number the new Id becomes the number and is written back by a second
            // update, e.g. the act with Id 57 gets number "57".
            if (string.IsNullOrEmpty(number))
            {
                number = id.ToString();
                ExecuteNonQuery("update ActBalansShop set Number=@number where id=@id", Param("@number", number), Param("@id", id));
            }
            // The returned status is NoAct, the same state that SaveActShopHeader requires for
            // later edits.
            return new DocIdNumberType { Id = id, Number = number, Type = actType, Status = (int)EnumStatusActCharge.NoAct };
        }

        /// <summary>
        /// Shared by the charge-on and write-off savers; only the header columns are written, the
        /// rows are untouched.
        /// </summary>
        private static ResultFunc SaveActShopHeader(int id, DateTime date, string number, string note, int typeWriteOff, string regNumberActOff)
        {
            if (string.IsNullOrEmpty(number)) return new ResultFunc("Не заполнен номер документа");
            // The status condition in the where clause makes sent acts read-only: for them the
            // update touches no row.
            int n = ExecuteNonQuery("update ActBalansShop set ActDate=@date, Number=@number, Note=@note, TypeWriteOff=@typeWriteOff, RegNumberActOff=@reg " +
                                    "where id=@id and status=" + (int)EnumStatusActCharge.NoAct,
                Param("@date", date), Param("@number", number), Param("@note", note), Param("@typeWriteOff", typeWriteOff), Param("@reg", regNumberActOff), Param("@id", id));
            if (n == -2) return new ResultFunc("Ошибка выполнения запроса");
            // Zero affected rows covers both a missing id and an act whose status is no longer
            // NoAct; the message names only the second case.
            return n == 0 ? new ResultFunc("Документ запрещён для редактирования") : new ResultFunc();
        }

        public static ResultFunc SaveActOnShop(ActChargeOnShopType_v2 act, int id)
        {
            // The charge-on reason is stored in the TypeWriteOff column, and the write-off act
            // reg. number goes into RegNumberActOff.
            return SaveActShopHeader(id, act.Header.ActDate, act.Header.Number, act.Header.Note, (int)act.Header.TypeChargeOn, act.Header.ActWriteOff);
        }

        public static bool SaveActOffShop(ActWriteOffShopType_v2 act, int id)
        {
            // Passes null for the reg. number, so saving a write-off act clears RegNumberActOff;
            // the message of a failed save is lost and only the flag is returned.
            return SaveActShopHeader(id, act.Header.ActDate, act.Header.ActNumber, act.Header.Note, (int)act.Header.TypeWriteOff, null).Result;
        }

        /// <summary>
        /// Act header: number, date, note, reason, write-off act reg. number; null if no act or another type
        /// </summary>
        private static object[] ActShopHeader(int id, EnumActCharge type)
        {
            // Column order is relied on by callers: 0 number, 1 date, 2 note, 3 reason (0 when
            // null), 4 reg. number. The Type condition returns no row when the act exists but is
            // of the other kind.
            var rows = GetObjects("select Number, ActDate, Note, coalesce(TypeWriteOff, 0), RegNumberActOff from ActBalansShop where id=@id and Type=@type",
                new[] { Param("@id", id), Param("@type", (int)type) });
            return rows == null || rows.Length == 0 ? null : rows[0];
        }

        /// <summary>
        /// Act of putting on balance to register 2 (ActChargeOnShop_v2) for sending
        /// </summary>
        public static ResultFunc GetActChargeOnShop(int id)
        {
            // The header reason in column 3 is cast to TypeChargeOn, and an empty or null reg.
            // number becomes null so the optional field is not sent.
            var h = ActShopHeader(id, EnumActCharge.On);
            if (h == null) return new ResultFunc("Акт постановки на баланс не найден, Ид " + id);
            var act = new ActChargeOnShopType_v2
            {
                Identity = id.ToString(),
                Header = new ActChargeOnShopType_v2Header
                {
                    Number = h[0].ToString(),
                    ActDate = (DateTime)h[1],
                    Note = h[2] as string,
                    TypeChargeOn = (TypeChargeOn)Convert.ToInt32(h[3]),
                    ActWriteOff = string.IsNullOrEmpty(h[4] as string) ? null : (string)h[4]
                }
            };
            var content = new List<ActChargeOnShopPositionType>();
            // Rows are ordered by Identity, so the positions appear in the document in their
            // stored numbering.
            var rows = GetObjects("select [Identity], AlcCode, Quantity from ActBalansShopSpec where BaseId=@id order by [Identity]", new[] { Param("@id", id) });
            if (rows == null) return new ResultFunc("Ошибка чтения спецификации акта");
            foreach (var r in rows)
            {
                // The product is read from the catalogue per row; a null FullName is treated as a
                // missing alcohol code and stops the build with that code in the message.
                var pi = GetProductV2(r[1].ToString());
                if (pi.FullName == null) return new ResultFunc("Алкокод " + r[1] + " отсутствует в справочнике алкопродукции");
                content.Add(new ActChargeOnShopPositionType { Identity = r[0].ToString(), Product = pi, Quantity = Convert.ToDecimal(r[2]) });
            }
            act.Content = content.ToArray();
            // The cast to object picks the ResultFunc constructor that carries a result object,
            // not the one that takes an error message.
            return new ResultFunc((object)act);
        }

        /// <summary>
        /// Write-off act from register 2 (ActWriteOffShop_v2) for sending; with the sale sum for a write-off by sale
        /// </summary>
        public static ResultFunc GetActWriteOffShop(int id)
        {
            var h = ActShopHeader(id, EnumActCharge.Off);
            if (h == null) return new ResultFunc("Акт списания не найден, Ид " + id);
            // The stored reason decides below whether each position gets a sale sum.
            var typeWriteOff = (TypeWriteOff1)Convert.ToInt32(h[3]);
            var act = new ActWriteOffShopType_v2
            {
                Identity = id.ToString(),
                Header = new ActWriteOffShopType_v2Header { ActNumber = h[0].ToString(), ActDate = (DateTime)h[1], Note = h[2] as string, TypeWriteOff = typeWriteOff }
            };
            var content = new List<ActWriteOffShopPositionType>();
            // Price is read as 0 when null, so a position without a price gets a sale sum of 0
            // rather than failing.
            var rows = GetObjects("select [Identity], AlcCode, Quantity, coalesce(Price, 0) from ActBalansShopSpec where BaseId=@id order by [Identity]", new[] { Param("@id", id) });
            if (rows == null) return new ResultFunc("Ошибка чтения спецификации акта");
            foreach (var r in rows)
            {
                var pi = GetProductV2(r[1].ToString());
                if (pi.FullName == null) return new ResultFunc("Алкокод " + r[1] + " отсутствует в справочнике алкопродукции");
                var pos = new ActWriteOffShopPositionType { Identity = r[0].ToString(), Product = pi, Quantity = Convert.ToDecimal(r[2]) };
                if (typeWriteOff == TypeWriteOff1.Реализация)
                {
                    // Sum is quantity times price rounded to 2 places with Math.Round's default
                    // to-even rule: 3 × 149.995 = 449.985 gives 449.98. The Specified flag must be
                    // set or the serializer omits the sum.
                    pos.SumSale = Math.Round(pos.Quantity * Convert.ToDecimal(r[3]), 2);
                    pos.SumSaleSpecified = true;
                }
                // Marks are matched by PosId equal to the row's Identity, one query per position;
                // positions without marks leave MarkCodeInfo unset.
                var marks = GetObjects("select MarkCode from ActBalansShopMark where BaseId=@id and PosId=@posId", new[] { Param("@id", id), Param("@posId", r[0]) });
                if (marks != null && marks.Length > 0) pos.MarkCodeInfo = marks.Select(m => m[0].ToString()).ToArray();
                content.Add(pos);
            }
            act.Content = content.ToArray();
            return new ResultFunc((object)act);
        }

        /// <summary>
        /// Copy of a register 2 act with the current date, a new number and status "not sent"
        /// </summary>
        public static DocIdNumberType CopyActShop(int id)
        {
            // Only note, type, reason and reg. number are carried over; date, number and status
            // come from CreateNewActShop.
            var rows = GetObjects("select Note, Type, TypeWriteOff, RegNumberActOff from ActBalansShop where id=@id", new[] { Param("@id", id) });
            if (rows == null || rows.Length == 0) return null;
            // A null reason becomes 0, and passing null as the number gives the copy its own Id as
            // number.
            var act = CreateNewActShop(DateTime.Now, rows[0][0] as string, Convert.ToInt32(rows[0][1]),
                rows[0][2] == DBNull.Value ? 0 : Convert.ToInt32(rows[0][2]), null, rows[0][3] as string);
            if (act == null) return null;
            // Rows and marks keep their Identity and PosId values, so the marks still point at the
            // matching copied rows.
            if (ExecuteNonQuery("insert into ActBalansShopSpec(BaseId, [Identity], AlcCode, Quantity, Article, Price, ArticleQuantity) " +
                                "select @newId, [Identity], AlcCode, Quantity, Article, Price, ArticleQuantity from ActBalansShopSpec where BaseId=@id",
                    Param("@newId", act.Id), Param("@id", id)) == -2 ||
                ExecuteNonQuery("insert into ActBalansShopMark(BaseId, PosId, MarkCode, BoxNumber) select @newId, PosId, MarkCode, BoxNumber from ActBalansShopMark where BaseId=@id",
                    Param("@newId", act.Id), Param("@id", id)) == -2)
            {
                // On a failed copy the new header is deleted and null returned, so the caller
                // never receives a half-copied act.
                DelActShop(act.Id);
                return null;
            }
            return act;
        }

        public static bool DelActShop(int id)
        {
            // True only when a header row was deleted; -2 and 0 both give false.
            return ExecuteNonQuery("delete from ActBalansShop where id=@id", Param("@id", id)) > 0;
        }

        /// <summary>
        /// Act row prices from the alcohol product catalogue
        /// </summary>
        public static ResultFunc UpdatePriceActCharge(int id)
        {
            // The update uses a join in its from clause; rows whose alcohol code is absent from Ap
            // get price 0 instead of keeping their old price.
            return ExecuteNonQuery("update ActBalansShopSpec set Price=coalesce(a.Price, 0) from ActBalansShopSpec i left join Ap a ON i.AlcCode=a.AlcCode where i.BaseId=@id",
                Param("@id", id)) == -2 ? new ResultFunc("Ошибка выполнения запроса") : new ResultFunc();
        }

        /// <summary>
        /// The act of putting on balance is filled with negative register 2 rests (quantity - the rest's absolute value);
        /// the previous specification is deleted
        /// </summary>
        public static ResultFunc FillDeficitBalanceActChargeShop(int id)
        {
            // Status 0 and Type 0 restrict this to an unsent act of putting on balance; any other
            // id gets the same refusal.
            if (GetObject("select 1 from ActBalansShop where id=@id and status=0 and Type=0", new[] { Param("@id", id) }) == null)
                return new ResultFunc("Заполнять можно только неотправленный акт постановки на баланс");
            // Checked before deleting anything, so an act is not emptied when there is nothing to
            // fill it with.
            if (GetObject("select 1 from RestsShopTmp where UtmId=@utmId and Quantity<0", new[] { Param("@utmId", Requisites.UtmId) }) == null)
                return new ResultFunc("Отрицательных остатков в регистре 2 нет");
            // Old rows and marks are removed first, then one row per negative rest is inserted
            // with Identity 1, 2, ... by alcohol code. A rest of -4 gives quantity 4, priced from
            // the catalogue or 0.
            if (ExecuteNonQuery("delete from ActBalansShopSpec where BaseId=@id", Param("@id", id)) == -2 ||
                ExecuteNonQuery("delete from ActBalansShopMark where BaseId=@id", Param("@id", id)) == -2 ||
                ExecuteNonQuery("insert into ActBalansShopSpec(BaseId, [Identity], AlcCode, Quantity, Price) " +
                                "select @id, ROW_NUMBER() OVER(ORDER BY r.AlcCode), r.AlcCode, -r.Quantity, coalesce(a.Price, 0) " +
                                "from RestsShopTmp r left join Ap a on a.AlcCode=r.AlcCode where r.UtmId=@utmId and r.Quantity<0",
                    Param("@id", id), Param("@utmId", Requisites.UtmId)) == -2)
                return new ResultFunc("Ошибка выполнения запроса");
            return new ResultFunc();
        }

        /// <summary>
        /// Act from accounting system sales (cash document extDocNumber): articles are turned into alcohol codes via
        /// linked articles (quantity multiplied by the coefficient). Obj - IdObject: act Id and log
        /// (first row - header) of articles with no link to an alcohol code
        /// </summary>
        public static ResultFunc GenerateActFromSale(List<DocSpec> positions, DateTime date, string note, int actType, int typeWriteOff,
            string number, string regNumberActOff, string extDocNumber)
        {
            // The act header is created before any row is checked; if a later query fails, the act
            // stays with the rows inserted so far.
            var act = CreateNewActShop(date, note, actType, typeWriteOff, number, regNumberActOff);
            if (act == null) return new ResultFunc("Ошибка создания акта");
            // Links the act to the external cash document number with document type 3; the result
            // of this update is not checked.
            ExecuteNonQuery("update ActBalansShop set ExtDocNumber=@ext, ExtDocType=3 where id=@id", Param("@ext", extDocNumber), Param("@id", act.Id));
            // The first log row is the column header; each unlinked article adds a row from
            // ArticleNoLink.
            var log = new List<object[]> { new object[] { "Артикул", "Наименование", "Ёмкость", "% спирта", "КАП" } };
            int item = 0;
            foreach (var pos in positions)
            {
                // IsMain desc puts the main link first, and only the first link is used when an
                // article has several.
                var link = GetObjects("select AlcCode, Koef from ApLinks where Article=@article order by IsMain desc", new[] { Param("@article", pos.Article) });
                if (link == null || link.Length == 0)
                {
                    log.Add(ArticleNoLink(pos.Article));
                    continue;
                }
                decimal koef = Convert.ToDecimal(link[0][1]);
                // Quantity is multiplied and price divided by the coefficient: 2 units at 100 with
                // coefficient 0.5 give 1 unit at 200. A zero coefficient keeps the price and gives
                // quantity 0.
                decimal quantity = pos.Quantity * koef;
                decimal price = koef == 0 ? pos.Price : pos.Price / koef;
                var p = new[] { Param("@id", act.Id), Param("@alcCode", link[0][0]), Param("@quantity", quantity), Param("@price", price), Param("@article", pos.Article) };
                // Articles mapping to the same alcohol code are merged into one row by adding the
                // quantity; the price and article of the first such row are kept.
                int n = ExecuteNonQuery("update ActBalansShopSpec set Quantity=Quantity+@quantity where BaseId=@id and AlcCode=@alcCode", p);
                // Only when no row for this alcohol code exists yet is a new one inserted, so
                // Identity numbers run 1, 2, ... without gaps.
                if (n == 0)
                {
                    p = new[] { Param("@id", act.Id), Param("@item", ++item), Param("@alcCode", link[0][0]), Param("@quantity", quantity), Param("@price", price), Param("@article", pos.Article) };
                    n = ExecuteNonQuery("insert into ActBalansShopSpec(BaseId, [Identity], AlcCode, Quantity, Price, Article) values(@id, @item, @alcCode, @quantity, @price, @article)", p);
                }
                if (n == -2) return new ResultFunc("Ошибка выполнения запроса");
            }
            // On success Obj carries the act Id and the log; the log always holds at least its
            // header row.
            return new ResultFunc((object)new IdObject(act.Id, log));
        }

        /// <summary>
        /// Log row for an unlinked article: card data from the accounting system, if it is available
        /// </summary>
        private static object[] ArticleNoLink(string article)
        {
            // Seven values: article, four card fields filled below, an empty slot and the reason
            // text.
            var row = new object[] { article, string.Empty, string.Empty, string.Empty, string.Empty, null, "Нет связи артикула с алкокодом" };
            try
            {
                // The external query is looked up by type and run against the accounting database
                // with the article as parameter.
                var card = ExternalDb.GetListArrays(GetExtSQL(EnumExtQueryType.ArticleFromBackOfficeNoLink),
                    ExternalDb.GetParameters(new Dictionary<string, object> { { "article", article } }, Requisites.Utm));
                // Only indices 1 to 4 are taken from the first card row, and fewer when the card
                // row is shorter; the article in index 0 is never overwritten.
                if (card != null && card.Count > 0)
                    for (int i = 1; i < 5 && i < card[0].Length; i++) row[i] = card[0][i];
            }
            catch (Exception e)
            {
                // A failing external lookup is only logged; the row is returned with empty card
                // fields so the act build goes on.
                Log.Add(e.Message, e.StackTrace);
            }
            return row;
        }

        #endregion

        #region Inventory

        /// <summary>
        /// New inventory (id = 0) or a change of date and note of an unsent one; Obj - DocIdNumberType
        /// </summary>
        public static ResultFunc SaveInventory(Inventory inventory, int id = 0)
        {
            // Id 0 means a new document; any other value updates an existing one.
            if (id == 0)
            {
                id = (InsertGetId("insert into Invent(Date, Note, Status, utmid, TypeAp, DocType) values(@date, @note, 0, @utmId, @typeAp, @docType)",
                    Param("@date", inventory.Date), Param("@note", inventory.Note), Param("@utmId", Requisites.UtmId), Param("@typeAp", inventory.TypeAp), Param("@docType", inventory.DocType)) ?? -1);
                if (id == -1) return new ResultFunc("Ошибка создания документа");
                // The number returned for a new inventory is always its Id; the document type and
                // product type are passed back to the caller.
                return new ResultFunc((object)new DocIdNumberType { Id = id, Number = id.ToString(), Type = inventory.DocType, TypeAp = inventory.TypeAp });
            }
            // Only date and note can change, and only while Status is 0; type and product type
            // stay as created.
            int n = ExecuteNonQuery("update Invent set Date=@date, Note=@note where id=@id and Status=0", Param("@date", inventory.Date), Param("@note", inventory.Note), Param("@id", id));
            if (n == -2) return new ResultFunc("Ошибка выполнения запроса");
            // Zero rows means the id is missing or the inventory has left status 0.
            if (n == 0) return new ResultFunc("Документ запрещён для редактирования");
            return new ResultFunc((object)new DocIdNumberType { Id = id, Number = id.ToString() });
        }

        /// <summary>
        /// Delete an inventory with its rows and marks
        /// </summary>
        public static ResultFunc DelInventory(int id)
        {
            // Rows and marks are not deleted here; their removal is left to the database.
            int n = ExecuteNonQuery("delete from Invent where id=@id", Param("@id", id));
            if (n == -2) return new ResultFunc("Ошибка выполнения запроса");
            return n == 0 ? new ResultFunc("Документ не найден") : new ResultFunc();
        }

        /// <summary>
        /// Copy of an inventory with rows and marks, with the current date and status "not defined"
        /// </summary>
        public static DocIdNumberType CopyInvent(int id)
        {
            var rows = GetObjects("select Note, TypeAp, DocType, RestId from Invent where id=@id", new[] { Param("@id", id) });
            if (rows == null || rows.Length == 0) return null;
            // The copy keeps note, product type, document type and the linked rests snapshot, but
            // takes the server date and status 0.
            int newId = (InsertGetId("insert into Invent(Date, Note, Status, utmid, TypeAp, DocType, RestId) values(getdate(), @note, 0, @utmId, @typeAp, @docType, @restId)",
                Param("@note", rows[0][0]), Param("@utmId", Requisites.UtmId), Param("@typeAp", rows[0][1]), Param("@docType", rows[0][2]), Param("@restId", rows[0][3])) ?? -1);
            if (newId == -1) return null;
            // Spec and mark rows are copied with their Item and PosId unchanged, so marks still
            // point at the right rows.
            if (ExecuteNonQuery("insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article, BRegId) " +
                                "select @newId, Item, AlcCode, Quantity, RealQuantity, Article, BRegId from InventSpec where BaseId=@id", Param("@newId", newId), Param("@id", id)) == -2 ||
                ExecuteNonQuery("insert into InventMark(BaseId, PosId, AlcCode, MarkCode, BarCode, BoxNumber) " +
                                "select @newId, PosId, AlcCode, MarkCode, BarCode, BoxNumber from InventMark where BaseId=@id", Param("@newId", newId), Param("@id", id)) == -2)
            {
                // A failed copy deletes the new header and returns null.
                DelInventory(newId);
                return null;
            }
            return new DocIdNumberType { Id = newId, Number = newId.ToString(), Type = Convert.ToInt32(rows[0][2]), TypeAp = Convert.ToInt32(rows[0][1]) };
        }

        /// <summary>
        /// Fill a register 2 inventory with positive rests of the chosen snapshot (planned quantity)
        /// </summary>
        public static ResultFunc FillInventoryRestsShop(int id, int restId, DialogResult isMark)
        {
            // Item numbers come from ROW_NUMBER by alcohol code and start at 1 whatever rows the
            // document already has. The planned quantity is the rest, the real quantity 0, and the
            // article is the main linked one or an empty string.
            if (ExecuteNonQuery("insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article) " +
                                "select @id, ROW_NUMBER() OVER(ORDER BY r.AlcCode), r.AlcCode, r.Quantity, 0, " +
                                "coalesce((select top 1 l.Article from ApLinks l where l.AlcCode=r.AlcCode order by l.IsMain desc), '') " +
                                "from RestsShopSpec r left join Ap a on a.AlcCode=r.AlcCode where r.BaseId=@restId and r.Quantity>0" + Reg2MarkFilter(isMark, "a"),
                    Param("@id", id), Param("@restId", restId)) == -2)
                return new ResultFunc("Ошибка выполнения запроса");
            // The inventory remembers its snapshot, and the snapshot is flagged DenyDelete so it
            // is kept while an inventory uses it; neither update result is checked.
            ExecuteNonQuery("update Invent set RestId=@restId where id=@id", Param("@restId", restId), Param("@id", id));
            ExecuteNonQuery("update RestsShop set DenyDelete=1 where id=@restId", Param("@restId", restId));
            return new ResultFunc();
        }

        /// <summary>
        /// Planned inventory rests from another register 2 rests snapshot; for a full inventory
        /// rows with a rest that are missing from the document are added
        /// </summary>
        public static ResultFunc UpdateInventoryRestsShop(int id, int restId, bool isFull)
        {
            // One parameter array serves every query below; a query ignores parameters it does not
            // use.
            var p = new[] { Param("@id", id), Param("@restId", restId) };
            // the first row of an alcohol code gets the planned rest, split rows get zero
            if (ExecuteNonQuery("update InventSpec set Quantity=0 where BaseId=@id", p) == -2 ||
                ExecuteNonQuery("update InventSpec set Quantity=coalesce((select sum(r.Quantity) from RestsShopSpec r where r.BaseId=@restId and r.AlcCode=InventSpec.AlcCode), 0) " +
                                "where BaseId=@id and Item=(select min(i2.Item) from InventSpec i2 where i2.BaseId=@id and i2.AlcCode=InventSpec.AlcCode)", p) == -2)
                return new ResultFunc("Ошибка выполнения запроса");
            if (isFull)
            {
                var typeAp = GetObject("select TypeAp from Invent where id=@id", new[] { Param("@id", id) });
                // Product type 1 keeps only marked products, 2 only beer, anything else applies no
                // filter. The comparison is with a boxed short, matching the type the query
                // returns for TypeAp.
                var filter = Reg2MarkFilter(Equals(typeAp, (short)1) ? DialogResult.Yes : Equals(typeAp, (short)2) ? DialogResult.No : DialogResult.OK, "a");
                // New rows continue the Item numbering after the current maximum: with max Item 7
                // they get 8, 9, ... Codes already in the document are left out, so no code is
                // added twice.
                if (ExecuteNonQuery("insert into InventSpec(BaseId, Item, AlcCode, Quantity, RealQuantity, Article) " +
                                    "select @id, (select coalesce(max(Item), 0) from InventSpec where BaseId=@id) + ROW_NUMBER() OVER(ORDER BY r.AlcCode), r.AlcCode, r.Quantity, 0, " +
                                    "coalesce((select top 1 l.Article from ApLinks l where l.AlcCode=r.AlcCode order by l.IsMain desc), '') " +
                                    "from RestsShopSpec r left join Ap a on a.AlcCode=r.AlcCode where r.BaseId=@restId and r.Quantity>0" + filter +
                                    " and r.AlcCode not in (select AlcCode from InventSpec where BaseId=@id)", p) == -2)
                    return new ResultFunc("Ошибка выполнения запроса");
            }
            // Same bookkeeping as FillInventoryRestsShop: the inventory points at the new snapshot
            // and the snapshot is locked against deletion.
            ExecuteNonQuery("update Invent set RestId=@restId where id=@id", p);
            ExecuteNonQuery("update RestsShop set DenyDelete=1 where id=@restId", p);
            return new ResultFunc();
        }

        /// <summary>
        /// Complete a register 2 inventory: a surplus makes an act of putting on balance (surplus), a
        /// shortage a write-off act (shortage); the document becomes posted
        /// </summary>
        public static ResultFunc AcceptInventort(int id)
        {
            var status = GetObject("select Status from Invent where id=@id", new[] { Param("@id", id) });
            if (status == null) return new ResultFunc("Документ не найден");
            // Only an inventory still in NoStatus can be completed, so a second call does not
            // create a second set of acts.
            if (Convert.ToInt32(status) != (int)EnumStatusDocument.NoStatus) return new ResultFunc("Документ уже завершён");
            // Differences are real minus planned summed per alcohol code, so split rows are
            // netted. Planned 5 and real 3 gives -2, and codes that balance are not returned.
            var diff = GetObjects("select AlcCode, sum(RealQuantity)-sum(Quantity) from InventSpec where BaseId=@id group by AlcCode " +
                                  "having sum(RealQuantity)<>sum(Quantity) order by AlcCode", new[] { Param("@id", id) });
            if (diff == null) return new ResultFunc("Ошибка чтения спецификации");
            string note = "Инвентаризация №" + id;
            object chargeOnId = DBNull.Value, writeOffId = DBNull.Value;
            // Two passes: the first builds the surplus act of putting on balance, the second the
            // shortage write-off act; a pass with no lines creates no act.
            foreach (var on in new[] { true, false })
            {
                var lines = diff.Where(d => on ? (decimal)d[1] > 0 : (decimal)d[1] < 0).ToList();
                if (lines.Count == 0) continue;
                // Both acts get the current date, the inventory number in the note and their Id as
                // number.
                var act = on ? CreateNewActShop(DateTime.Now, note, (int)EnumActCharge.On, (int)TypeChargeOn.Излишки, null, null)
                             : CreateNewActShop(DateTime.Now, note, (int)EnumActCharge.Off, (int)TypeWriteOff1.Недостача, null, null);
                if (act == null) return new ResultFunc("Ошибка создания акта");
                for (int i = 0; i < lines.Count; i++)
                {
                    // Quantities are stored as absolute values, so -2 becomes a write-off of 2;
                    // Identity runs 1, 2, ... within each act.
                    if (ExecuteNonQuery("insert into ActBalansShopSpec(BaseId, [Identity], AlcCode, Quantity) values(@id, @item, @alcCode, @quantity)",
                            Param("@id", act.Id), Param("@item", i + 1), Param("@alcCode", lines[i][0]), Param("@quantity", Math.Abs((decimal)lines[i][1]))) == -2)
                        return new ResultFunc("Ошибка выполнения запроса");
                }
                if (on) chargeOnId = act.Id;
                else writeOffId = act.Id;
            }
            // An act that was not needed stays DBNull in its column. If a query fails earlier,
            // acts created so far remain and the inventory keeps its old status.
            if (ExecuteNonQuery("update Invent set Status=@status, ActChargeOnId=@on, ActWriteOffId=@off where id=@id",
                    Param("@status", (int)EnumStatusDocument.OperationAccepted), Param("@on", chargeOnId), Param("@off", writeOffId), Param("@id", id)) == -2)
                return new ResultFunc("Ошибка выполнения запроса");
            return new ResultFunc();
        }

        #endregion

        #region Transfers between registers

        /// <summary>
        /// New transfer: type 0 - to the sales floor (TransferToShop), 1 - from the sales floor (TransferFromShop);
        /// baseWb - base waybill Id (0 - none). Without a number the document Id becomes the number
        /// </summary>
        public static DocIdNumberType CreateNewTransfer(TransferToShopTypeHeader header, int type, int baseWb = 0)
        {
            // A missing number is stored as an empty string and replaced by the Id below.
            string number = header.TransferNumber;
            // An unset TransferDate (DateTime.MinValue) becomes the current time, and baseWb 0 is
            // stored as null so the document has no base waybill.
            int id = (InsertGetId("insert into TransferToFromShop(Note, Number, Date, UtmId, Status, Type, BaseWB) values(@note, @number, @date, @utmId, 0, @type, @baseWb)",
                Param("@note", header.Note), Param("@number", number ?? string.Empty), Param("@date", header.TransferDate == DateTime.MinValue ? DateTime.Now : header.TransferDate),
                Param("@utmId", Requisites.UtmId), Param("@type", type), Param("@baseWb", baseWb == 0 ? (object)null : baseWb)) ?? -1);
            if (id == -1) return null;
            if (string.IsNullOrEmpty(number))
            {
                number = id.ToString();
                ExecuteNonQuery("update TransferToFromShop set Number=@number where id=@id", Param("@number", number), Param("@id", id));
            }
            // Status starts as NoStatus, which matches the Status=0 condition SaveTransfer
            // requires.
            return new DocIdNumberType { Id = id, Number = number, Type = type, Status = (int)EnumStatusDocument.NoStatus };
        }

        public static ResultFunc SaveTransfer(TransferToShopType transfer, int id)
        {
            if (string.IsNullOrEmpty(transfer.Header.TransferNumber)) return new ResultFunc("Не заполнен номер документа");
            // Only date, note and number change, and only while Status is 0; zero rows means the
            // document is missing or no longer editable.
            int n = ExecuteNonQuery("update TransferToFromShop set Date=@date, Note=@note, Number=@number where id=@id and Status=0",
                Param("@date", transfer.Header.TransferDate), Param("@note", transfer.Header.Note), Param("@number", transfer.Header.TransferNumber), Param("@id", id));
            if (n == -2) return new ResultFunc("Ошибка выполнения запроса");
            return n == 0 ? new ResultFunc("Документ запрещён для редактирования") : new ResultFunc();
        }

        public static bool DelTransfer(int id)
        {
            // True only when a header row was deleted.
            return ExecuteNonQuery("delete from TransferToFromShop where id=@id", Param("@id", id)) > 0;
        }

        private static bool CopyTransferSpec(int fromId, int toId)
        {
            // Shared by CopyTransfer and ExportFromShop; rows keep their Identity and marks their
            // PosId, so the two stay linked.
            var p = new[] { Param("@newId", toId), Param("@id", fromId) };
            // The && skips copying marks when the row copy fails; either failure returns false,
            // and the caller then deletes the target document.
            return ExecuteNonQuery("insert into TransferToFromShopSpec(BaseId, [Identity], ProductCode, Quantity, InformF2, bottlingDate) " +
                                   "select @newId, [Identity], ProductCode, Quantity, InformF2, bottlingDate from TransferToFromShopSpec where BaseId=@id", p) != -2 &&
                   ExecuteNonQuery("insert into TransferToFromShopMark(BaseId, PosId, MarkCode) select @newId, PosId, MarkCode from TransferToFromShopMark where BaseId=@id", p) != -2;
        }

        /// <summary>
        /// Copy of a transfer with rows and marks, with the current date; Obj - DocIdNumberType
        /// </summary>
        public static ResultFunc CopyTransfer(int id)
        {
            var rows = GetObjects("select Note, Type from TransferToFromShop where id=@id", new[] { Param("@id", id) });
            if (rows == null || rows.Length == 0) return new ResultFunc("Документ не найден");
            // Only the note and type are taken over; the copy gets the current date and, with no
            // number, its own Id as number.
            var doc = CreateNewTransfer(new TransferToShopTypeHeader { Note = rows[0][0] as string, TransferDate = DateTime.Now }, Convert.ToInt32(rows[0][1]));
            if (doc == null) return new ResultFunc("Ошибка создания документа");
            if (!CopyTransferSpec(id, doc.Id))
            {
                DelTransfer(doc.Id);
                return new ResultFunc("Ошибка копирования спецификации");
            }
            return new ResultFunc((object)doc);
        }

        /// <summary>
        /// Header and rows of a transfer of the given type; header null if there is no document
        /// </summary>
        private static ResultFunc TransferRows(int id, int type, out object[] header)
        {
            // The header stays null on every failure, so callers must check Result before reading
            // it.
            header = null;
            // The Type condition makes a transfer of the other direction count as not found; the
            // header columns are 0 number, 1 date, 2 note.
            var h = GetObjects("select Number, Date, Note from TransferToFromShop where id=@id and Type=@type", new[] { Param("@id", id), Param("@type", type) });
            if (h == null || h.Length == 0) return new ResultFunc((type == 0 ? "Перемещение в торговый зал" : "Перемещение из торгового зала") + " не найдено, Ид " + id);
            header = h[0];
            var rows = GetObjects("select [Identity], ProductCode, Quantity, InformF2 from TransferToFromShopSpec where BaseId=@id order by [Identity]", new[] { Param("@id", id) });
            // On success Obj is the object[][] of rows: 0 Identity, 1 alcohol code, 2 quantity, 3
            // form B.
            return rows == null ? new ResultFunc("Ошибка чтения спецификации") : new ResultFunc((object)rows);
        }

        /// <summary>
        /// Transfer to the sales floor (TransferToShop) for sending; form B is required in every row
        /// </summary>
        public static ResultFunc GetTransferToShop(int id)
        {
            object[] h;
            var rf = TransferRows(id, 0, out h);
            if (!rf.Result) return rf;
            var content = new List<TransferToShopPositionType>();
            foreach (var r in (object[][])rf.Obj)
            {
                // Stops at the first row with an empty form B and names its Identity, so nothing
                // is sent with a row missing its form.
                if (string.IsNullOrEmpty(r[3] as string)) return new ResultFunc("Не заполнена справка 2 (РФУ2) в позиции " + r[0]);
                content.Add(new TransferToShopPositionType { Identity = r[0].ToString(), ProductCode = r[1].ToString(), Quantity = Convert.ToDecimal(r[2]),
                    InformF2 = new InformF2TypeItem { F2RegId = (string)r[3] } });
            }
            return new ResultFunc((object)new TransferToShopType
            {
                Header = new TransferToShopTypeHeader { TransferNumber = h[0].ToString(), TransferDate = (DateTime)h[1], Note = h[2] as string },
                Content = content.ToArray()
            });
        }

        /// <summary>
        /// Transfer from the sales floor (TransferFromShop) for sending
        /// </summary>
        public static ResultFunc GetTransferFromShop(int id)
        {
            object[] h;
            var rf = TransferRows(id, 1, out h);
            if (!rf.Result) return rf;
            // Unlike the transfer to the sales floor, an empty form B is allowed here and leaves
            // InformF2 null.
            var content = ((object[][])rf.Obj).Select(r => new TransferFromShopPositionType
            {
                Identity = r[0].ToString(),
                ProductCode = r[1].ToString(),
                Quantity = Convert.ToDecimal(r[2]),
                InformF2 = string.IsNullOrEmpty(r[3] as string) ? null : new InformF2TypeItem { F2RegId = (string)r[3] }
            });
            return new ResultFunc((object)new TransferFromShopType
            {
                Identity = id.ToString(),
                Header = new TransferFromShopTypeHeader { TransferNumber = h[0].ToString(), TransferDate = (DateTime)h[1], Note = h[2] as string },
                Content = content.ToArray()
            });
        }

        /// <summary>
        /// Return to register 1: a new transfer from the sales floor with the rows and marks of transfer id
        /// </summary>
        public static DocIdNumberType ExportFromShop(TransferToShopTypeHeader header, int id)
        {
            // Always creates a transfer from the sales floor (type 1), whatever the type of the
            // source document.
            var doc = CreateNewTransfer(header, 1);
            if (doc == null) return null;
            // A failed copy of rows or marks deletes the new document and returns null.
            if (!CopyTransferSpec(id, doc.Id))
            {
                DelTransfer(doc.Id);
                return null;
            }
            return doc;
        }

        /// <summary>
        /// Register 3 mark fixation act from the marks of a transfer from the sales floor; Obj - act Id
        /// </summary>
        public static ResultFunc ExportTransToActFixBar(int id)
        {
            // Only positions that have at least one mark are taken, since the act is built only
            // for marked bottles.
            var rows = GetObjects("select s.[Identity], s.ProductCode, s.InformF2 from TransferToFromShopSpec s where s.BaseId=@id " +
                                  "and s.[Identity] in (select PosId from TransferToFromShopMark where BaseId=@id) order by s.[Identity]", new[] { Param("@id", id) });
            if (rows == null) return new ResultFunc("Ошибка чтения спецификации");
            if (rows.Length == 0) return new ResultFunc("В документе нет акцизных марок");
            // Every marked position needs form B; the first empty one stops the build before any
            // act is created.
            var empty = rows.FirstOrDefault(r => string.IsNullOrEmpty(r[2] as string));
            if (empty != null) return new ResultFunc("Не заполнена справка 2 (РФУ2) в позиции " + empty[0]);
            var number = GetObject("select Number from TransferToFromShop where id=@id", new[] { Param("@id", id) });
            // The act starts with an empty number; the Id is written as the number right after
            // insert.
            int actId = (InsertGetId("insert into ActBarcode(ActDate, Number, Note, Status, Type, utmid) values(getdate(), '', @note, 0, @type, @utmId)",
                Param("@note", "Создан на основании перемещения №" + number), Param("@type", (int)EnumActBarcode.On), Param("@utmId", Requisites.UtmId)) ?? -1);
            if (actId == -1) return new ResultFunc("Ошибка создания акта фиксации");
            var p = new[] { Param("@actId", actId), Param("@id", id) };
            // The three statements run in order and stop at the first failure; spec rows take the
            // transfer's alcohol code and form B, and marks keep their PosId.
            if (ExecuteNonQuery("update ActBarcode set Number=cast(id as nvarchar) where id=@actId", p) == -2 ||
                ExecuteNonQuery("insert into ActBarcodeSpec(BaseId, [Identity], AlcCode, Inform2RegId) select @actId, [Identity], ProductCode, InformF2 " +
                                "from TransferToFromShopSpec where BaseId=@id and [Identity] in (select PosId from TransferToFromShopMark where BaseId=@id)", p) == -2 ||
                ExecuteNonQuery("insert into ActBarcodeMark(BaseId, PosId, MarkCode) select @actId, PosId, MarkCode from TransferToFromShopMark where BaseId=@id", p) == -2)
            {
                // On failure the act header is deleted; the result of that delete is not checked.
                ExecuteNonQuery("delete from ActBarcode where id=@actId", p);
                return new ResultFunc("Ошибка заполнения акта фиксации");
            }
            return new ResultFunc((object)actId);
        }

        /// <summary>
        /// A transfer to the sales floor is filled with negative register 2 rests; forms B are picked from
        /// register 1 rests, the quantity without a form stays as a row with an empty form
        /// </summary>
        public static ResultFunc FillTransportPassiveRestsShop(int id)
        {
            // Deficits are read as positive numbers: a rest of -5 becomes a need of 5.
            var deficit = GetObjects("select AlcCode, -Quantity from RestsShopTmp where UtmId=@utmId and Quantity<0 order by AlcCode", new[] { Param("@utmId", Requisites.UtmId) });
            if (deficit == null) return new ResultFunc("Ошибка чтения остатков");
            if (deficit.Length == 0) return new ResultFunc("Отрицательных остатков в регистре 2 нет");
            // Identity numbers start at 1 for this call and run across all alcohol codes.
            int item = 0;
            foreach (var d in deficit)
            {
                double need = Convert.ToDouble(d[1]);
                // Register 1 rests of the code are used largest first, so a need is covered by as
                // few forms as possible.
                var rests = GetObjects("select F2RegId, Quantity from RestsTmp where UtmId=@utmId and AlcCode=@alcCode and Quantity>0 order by Quantity desc",
                    new[] { Param("@utmId", Requisites.UtmId), Param("@alcCode", d[0]) }) ?? new object[0][];
                // A last entry with an empty form and unlimited quantity takes whatever the rests
                // cannot cover. Need 10 against rests 6 and 3 gives rows 6, 3 and 1, the last with
                // an empty form.
                foreach (var r in rests.Concat(new[] { new object[] { string.Empty, double.MaxValue } }))
                {
                    // Once the need is covered the remaining rests are skipped, so only rows with
                    // a positive quantity are written.
                    if (need <= 0) break;
                    double q = Math.Min(need, Convert.ToDouble(r[1]));
                    need -= q;
                    if (ExecuteNonQuery("insert into TransferToFromShopSpec(BaseId, [Identity], ProductCode, Quantity, InformF2) values(@id, @item, @alcCode, @quantity, @f2)",
                            Param("@id", id), Param("@item", ++item), Param("@alcCode", d[0]), Param("@quantity", q), Param("@f2", r[0])) == -2)
                        return new ResultFunc("Ошибка выполнения запроса");
                }
            }
            return new ResultFunc();
        }

        /// <summary>
        /// Transfer marks to a text file, one mark per line
        /// </summary>
        public static ResultFunc TransferMarkToFile(string fileName, int id)
        {
            // Marks are written in the order of their positions.
            var rows = GetObjects("select MarkCode from TransferToFromShopMark where BaseId=@id order by PosId", new[] { Param("@id", id) });
            if (rows == null) return new ResultFunc("Ошибка чтения марок");
            if (rows.Length == 0) return new ResultFunc("В документе нет акцизных марок");
            try
            {
                // One line per mark; an existing file is overwritten.
                File.WriteAllLines(fileName, rows.Select(r => r[0].ToString()));
                return new ResultFunc();
            }
            catch (Exception e)
            {
                Log.Add(e.Message, e.StackTrace);
                return new ResultFunc(e.Message);
            }
        }

        /// <summary>
        /// A transfer to the sales floor is filled with all positive register 1 rests (by form B)
        /// </summary>
        public static ResultFunc CreateRestToShop(int id, DialogResult isMark)
        {
            // One row per pair of alcohol code and form B, numbered by code then form, with the
            // whole positive rest as quantity; the mark filter works as in Reg2MarkFilter.
            return ExecuteNonQuery("insert into TransferToFromShopSpec(BaseId, [Identity], ProductCode, Quantity, InformF2) " +
                                   "select @id, ROW_NUMBER() OVER(ORDER BY r.AlcCode, r.F2RegId), r.AlcCode, r.Quantity, r.F2RegId " +
                                   "from RestsTmp r left join Ap a on a.AlcCode=r.AlcCode where r.UtmId=@utmId and r.Quantity>0" + Reg2MarkFilter(isMark, "a"),
                Param("@id", id), Param("@utmId", Requisites.UtmId)) == -2 ? new ResultFunc("Ошибка выполнения запроса") : new ResultFunc();
        }

        /// <summary>
        /// A transfer from the sales floor is filled with all positive register 2 rests
        /// </summary>
        public static ResultFunc CreateRestFromShop(int id, DialogResult isMark)
        {
            // Register 2 rests carry no form B, so each row gets an empty InformF2, which
            // GetTransferFromShop sends as no form.
            return ExecuteNonQuery("insert into TransferToFromShopSpec(BaseId, [Identity], ProductCode, Quantity, InformF2) " +
                                   "select @id, ROW_NUMBER() OVER(ORDER BY r.AlcCode), r.AlcCode, r.Quantity, '' " +
                                   "from RestsShopTmp r left join Ap a on a.AlcCode=r.AlcCode where r.UtmId=@utmId and r.Quantity>0" + Reg2MarkFilter(isMark, "a"),
                Param("@id", id), Param("@utmId", Requisites.UtmId)) == -2 ? new ResultFunc("Ошибка выполнения запроса") : new ResultFunc();
        }

        #endregion
    }
}
