/*
 * Deletes forms A and B, movement registration notices and unused contractors, loads product
 * prices from CSV into Ap, and keeps excise mark queries as a QueryQrCode header with
 * QueryQrCodeSpec lines. Every method here treats -2 from ExecuteNonQuery as a failed statement.
 * Deletions remove child rows first and skip the parent when that child delete fails.
 * CreateNewQueryQr numbers a new header through InsertQueryQr, SaveQueryBarcode rewrites its
 * lines, CopyQueryBarcode clones a header's note and lines, and GetQueryQr combines the header
 * with GetDataMatrixCodes into a QueryBarcode.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Utils;
using talveRia.xsdV2;

namespace libMain.Database
{
    /// <summary>
    /// Directories and service documents: forms A and B, contractors, alcohol products, movement
    /// registration, excise mark queries.
    /// </summary>
    public static partial class DbFunc
    {
        /// <summary>
        /// Deletes form A with its mark ranges; attached files are deleted by cascade
        /// </summary>
        public static void DeleteForm1(string id)
        {
            DeleteFormWithMarks("Form1", EnumTabType.Form1, id);
        }

        /// <summary>
        /// Deletes form B with its mark ranges
        /// </summary>
        public static void DeleteForm2(string id)
        {
            DeleteFormWithMarks("FormAB", EnumTabType.Form2, id);
        }

        /// <summary>
        /// MarkInfo.DocType holds the tab number of the form: 8 - form A, 4 - form B.
        /// </summary>
        private static void DeleteFormWithMarks(string table, EnumTabType docType, string id)
        {
            var pId = new SqlParameter("@id", id);
            // Mark ranges go first, and the form row is deleted only when that delete did not
            // fail, so a failure never leaves MarkInfo rows pointing at a deleted form.
            if (ExecuteNonQuery("delete from MarkInfo where DocId=@id and DocType=@docType", pId, new SqlParameter("@docType", (int)docType)) != -2)
            {
                // The table name is concatenated into the SQL text; the two callers pass the fixed
                // names Form1 and FormAB.
                ExecuteNonQuery("delete from " + table + " where id=@id", new SqlParameter("@id", id));
            }
        }

        /// <summary>
        /// Deletes a movement registration notice with its positions
        /// </summary>
        public static void DeleteInformBReg(string id)
        {
            // Same order as the forms: positions first, and the notice header only if deleting
            // them did not fail.
            if (ExecuteNonQuery("delete from TTNInformBRegContent where BaseId=@id", new SqlParameter("@id", id)) != -2)
            {
                ExecuteNonQuery("delete from TTNInformBReg where Id=@id", new SqlParameter("@id", id));
            }
        }

        /// <summary>
        /// Deletes a contractor not referenced by waybills, forms or alcohol products
        /// </summary>
        public static bool DelKontragent(string clientRegId)
        {
            var p = new[] { new SqlParameter("@id", clientRegId) };
            // The union checks every referencing column in WayBill, Form1, FormAB and Ap; any
            // returned row means the contractor is still in use.
            var used = GetObjects("select 1 from WayBill where ClientRegIdSender=@id or ClientRegIdReceiver=@id or ClientRegIdSupplier=@id " +
                                  "union select 1 from Form1 where Client=@id union select 1 from FormAB where ClientIdShipper=@id or ClientIdConsignee=@id " +
                                  "union select 1 from Ap where ClientRegIdProducer=@id or ClientRegIdImp=@id or DeclClientRegID=@id", p);
            // A null result means the check itself failed, so deletion is refused just as for a
            // contractor in use.
            if (used == null || used.Length > 0)
                return false;
            // The change history is removed before the Clients row; if that fails, the method
            // returns false and the contractor stays.
            if (ExecuteNonQuery("delete from ClientChanges where ClientRegId=@id", new SqlParameter("@id", clientRegId)) == -2)
                return false;
            // True only when a Clients row was actually removed; an unknown ClientRegId deletes 0
            // rows and gives false.
            return ExecuteNonQuery("delete from Clients where ClientRegId=@id", new SqlParameter("@id", clientRegId)) > 0;
        }

        /// <summary>
        /// Product prices from CSV: a line holds alcohol code and price split by ';', ',' or tab.
        /// A first line without a price is a header.
        /// </summary>
        public static ResultFunc LoadPriceFromCsv(string fileName)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(fileName);
            }
            catch (Exception e)
            {
                Log.Add("Ошибка чтения файла " + fileName, e.Message);
                return new ResultFunc("Ошибка чтения файла: " + e.Message);
            }
            var errors = new List<string>();
            int loaded = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0)
                    continue;
                // ';' wins over tab, and tab over ','. Splitting into at most 2 parts keeps a
                // decimal comma in the price: "0123,150,50" gives code "0123" and price text
                // "150,50".
                char sep = line.IndexOf(';') != -1 ? ';' : line.IndexOf('\t') != -1 ? '\t' : ',';
                string[] fields = line.Split(new[] { sep }, 2);
                string alcCode = fields[0].Trim().Trim('"');
                decimal price;
                // The price text is normalised before parsing with the invariant culture: "1
                // 200,50" becomes "1200.50", which gives 1200.50.
                if (fields.Length < 2 || alcCode.Length == 0 ||
                    !decimal.TryParse(fields[1].Trim().Trim('"').Replace(',', '.').Replace(" ", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out price))
                {
                    // An unparsable first line is skipped silently as a header; later bad lines
                    // are reported with their 1-based line number.
                    if (i > 0 || loaded > 0)
                        errors.Add((i + 1) + ": " + line);
                    continue;
                }
                // Every Ap row with this alcohol code gets the price; n is the affected row count,
                // so 0 means the code is unknown and a negative value means a write error.
                int n = ExecuteNonQuery("update Ap set Price=@price where AlcCode=@alccode", new SqlParameter("@price", price), new SqlParameter("@alccode", alcCode));
                if (n > 0)
                    loaded++;
                else
                    errors.Add((i + 1) + ": " + line + (n == 0 ? " - алкокод не найден" : " - ошибка записи"));
            }
            // When any line was rejected, the result message gives the number of loaded lines
            // followed by each rejected line; otherwise a default ResultFunc is returned.
            if (errors.Count > 0)
                return new ResultFunc("Загружено цен: " + loaded + ". Не загружены строки:\n" + string.Join("\n", errors.ToArray()));
            return new ResultFunc();
        }

        /// <summary>
        /// New excise mark query of the current UTM; its number follows the last one
        /// </summary>
        public static DocIdNumberType CreateNewQueryQr()
        {
            // The new number is the highest id plus one, not the highest QueryNumber; an empty
            // table gives 1. Null means the read failed.
            var number = GetObject("select coalesce(max(id), 0)+1 from QueryQrCode");
            if (number == null)
                return null;
            return InsertQueryQr(number.ToString(), string.Empty);
        }

        private static DocIdNumberType InsertQueryQr(string number, string note)
        {
            // The header is inserted as type Query with NoStatus for the current Requisites.UtmId.
            // The trailing select @@IDENTITY returns the new id, and a null note is stored as an
            // empty string.
            var id = GetObject("insert into QueryQrCode(QueryNumber, Date, Note, Type, UtmId, Status) values(@number, getdate(), @note, @type, @utmid, @status); select @@IDENTITY",
                new[]
                {
                    new SqlParameter("@number", number),
                    new SqlParameter("@note", note ?? string.Empty),
                    new SqlParameter("@type", (object)(int)EnumTypeActCharge.Query),
                    new SqlParameter("@utmid", Requisites.UtmId),
                    new SqlParameter("@status", (object)(int)EnumStatusDocument.NoStatus)
                });
            if (id == null)
                return null;
            return new DocIdNumberType { Id = Convert.ToInt32(id), Number = number, Type = (int)EnumTypeActCharge.Query };
        }

        /// <summary>
        /// Saves the query header and marks; a mark's comment comes from specs (Id - line number, Article - comment)
        /// </summary>
        public static bool SaveQueryBarcode(QueryBarcode query, int id, string note, List<DocSpec> specs)
        {
            var pId = new SqlParameter("@id", id);
            // The header update must touch exactly one row; otherwise the method returns false
            // before the existing lines are touched.
            if (ExecuteNonQuery("update QueryQrCode set QueryNumber=@number, Date=@date, Note=@note where id=@id",
                    new SqlParameter("@number", query.QueryNumber), new SqlParameter("@date", query.Date), new SqlParameter("@note", note), pId) != 1)
                return false;
            // Existing lines are deleted so the marks below replace them wholesale.
            if (ExecuteNonQuery("delete from QueryQrCodeSpec where BaseId=@id", new SqlParameter("@id", id)) == -2)
                return false;
            // A null Marks array saves a header with no lines.
            foreach (var mark in query.Marks ?? new MarkType[0])
            {
                string comment = null;
                if (specs != null)
                {
                    // A spec matches when its Id equals the mark's Identity string; the first
                    // match supplies the comment, and no specs or no match leaves it null.
                    var spec = specs.Find(s => s.Id == mark.Identity);
                    if (spec != null)
                        comment = spec.Article;
                }
                // int.Parse throws on a non-numeric Identity. The method returns false at the
                // first failed insert, and lines inserted before it stay.
                if (ExecuteNonQuery("insert into QueryQrCodeSpec(BaseId, Id, Number, Rank, Type, Comment) values(@id, @item, @number, @rank, @type, @comment)",
                        new SqlParameter("@id", id), new SqlParameter("@item", int.Parse(mark.Identity)), new SqlParameter("@number", mark.Number),
                        new SqlParameter("@rank", mark.Rank), new SqlParameter("@type", (int)mark.Type), new SqlParameter("@comment", comment)) == -2)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Unsent copy of the query with a new number and its marks
        /// </summary>
        public static DocIdNumberType CopyQueryBarcode(int id)
        {
            // A missing source query returns null before any copy is created.
            var note = GetObjects("select Note from QueryQrCode where id=@id", new[] { new SqlParameter("@id", id) });
            if (note == null || note.Length == 0)
                return null;
            // The copy gets a fresh number, the current date and NoStatus, which makes it an
            // unsent query.
            var copy = CreateNewQueryQr();
            if (copy == null)
                return null;
            // The note and then the lines are copied with an insert-select; if either statement
            // fails, the new header is deleted and null is returned.
            if (ExecuteNonQuery("update QueryQrCode set Note=@note where id=@id", new SqlParameter("@note", note[0][0]), new SqlParameter("@id", copy.Id)) == -2 ||
                ExecuteNonQuery("insert into QueryQrCodeSpec(BaseId, Id, Number, Rank, Type, Comment) select @newId, Id, Number, Rank, Type, Comment from QueryQrCodeSpec where BaseId=@id",
                    new SqlParameter("@newId", copy.Id), new SqlParameter("@id", id)) == -2)
            {
                DelQueryQr(copy.Id);
                return null;
            }
            return copy;
        }

        /// <summary>
        /// Query marks in line order; null on error
        /// </summary>
        public static List<MarkType> GetDataMatrixCodes(int id)
        {
            // Ordering by Id returns the marks in their line order.
            var rows = GetObjects("select Id, Rank, Number, Type from QueryQrCodeSpec where BaseId=@id order by Id", new[] { new SqlParameter("@id", id) });
            if (rows == null)
                return null;
            var marks = new List<MarkType>();
            foreach (var row in rows)
            {
                marks.Add(new MarkType
                {
                    Identity = row[0].ToString(),
                    Rank = row[1].ToString(),
                    Number = row[2].ToString(),
                    Type = (TypeEnum)Convert.ToInt32(row[3])
                });
            }
            return marks;
        }

        /// <summary>
        /// Query to send to EGAIS (QueryBarcode), or null
        /// </summary>
        public static QueryBarcode GetQueryQr(int id)
        {
            // Both reads run before the checks; a missing header or a failed mark read gives null.
            var head = GetObjects("select QueryNumber, Date from QueryQrCode where id=@id", new[] { new SqlParameter("@id", id) });
            var marks = GetDataMatrixCodes(id);
            if (head == null || head.Length == 0 || marks == null)
                return null;
            return new QueryBarcode { QueryNumber = head[0][0].ToString(), Date = (DateTime)head[0][1], Marks = marks.ToArray() };
        }

        /// <summary>
        /// Deletes a query; cascades to its marks
        /// </summary>
        public static bool DelQueryQr(int id)
        {
            // Returns true unless the statement fails, so deleting an id that does not exist still
            // returns true.
            return ExecuteNonQuery("delete from QueryQrCode where id=@id", new SqlParameter("@id", id)) != -2;
        }
    }
}
