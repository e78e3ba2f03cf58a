/*
 * Reads, saves and deletes UTM records in the Utms table and clears out old rests data. GetUtm
 * maps a single row into a Utms object by column position, using ToInt, ToBool and ToStr to turn
 * null and DBNull into defaults. AddEditUtm builds one parameter list and derives either an insert
 * or an update from the parameter names, so each name must match a Utms column. Every query goes
 * through ExecuteNonQuery, GetObject or GetObjects, so a database error comes back as -2 or null
 * instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using talveRia.MoreClass;

namespace libMain.Database
{
    public static partial class DbFunc
    {
        /// <summary>
        /// Utms record by FSRAR id (first by number); null if none
        /// </summary>
        public static Utms GetUtm(string fsrarId)
        {
            // Each r[n] index below follows this select list, so a new column must be added here
            // and at a matching index. A null fsrarId is sent as an empty string. If several rows
            // share the id, "order by num" makes the one with the lowest num win.
            var rows = GetObjects("select top 1 id, fsrarid, UtmAddress, Comment, GroupId, Active, Period, DeleteLinks, QueryFormAB, LimTimeFrom, LimTimeTo, " +
                "DelRestsByDay, ExtConnType, ExtConnStr, XSDVersion, IsMarkScanWI, DelWithPass, DenySendCheckDate, DenySendActOffQuantityMoreGood, " +
                "DenyAddDoubleAMToActOff, DenySendOldTtn, ActShopDefNewDocRealiz, CheckPriceWriteShopRealiz, CheckProductVCodeExtTtn, LinkToExtTtn, " +
                "RunExtFuncSetLabel, isCheckBottlingDate, isActXsd4, isHoReCa, CrptToken, CrptTokenStart from Utms where fsrarid=@fsrarid order by num",
                new[] { new SqlParameter("@fsrarid", fsrarId ?? string.Empty) });
            // GetObjects returns null on a query error and an empty array when no row matches, so
            // both cases give null.
            if (rows == null || rows.Length == 0) return null;
            var r = rows[0];
            return new Utms
            {
                Id = ToInt(r[0], 0),
                Fsrarid = ToStr(r[1]),
                UtmAddress = ToStr(r[2]),
                Comment = ToStr(r[3]),
                GroupId = ToInt(r[4], 0),
                Active = ToBool(r[5]),
                Period = ToInt(r[6], 0),
                DeleteLinks = ToBool(r[7]),
                QueryFormAB = ToBool(r[8]),
                // no sales limit: -1 in both fields
                LimTimeFrom = ToInt(r[9], -1),
                LimTimeTo = ToInt(r[10], -1),
                DelRestsByDay = ToInt(r[11], 0),
                ExtConnType = ToInt(r[12], 0),
                ExtConnStr = ToStr(r[13]),
                XsdVersion = ToInt(r[14], 4),
                IsMarkScan = ToBool(r[15]),
                DelWithPass = ToBool(r[16]),
                DenySendCheckDate = ToBool(r[17]),
                DenySendActOffQuantityMoreGood = ToBool(r[18]),
                DenyAddDoubleAMToActOff = ToBool(r[19]),
                DenySendOldTtn = ToBool(r[20]),
                ActShopDefNewDocRealiz = ToBool(r[21]),
                CheckPriceWriteShopRealiz = ToBool(r[22]),
                CheckProductVCodeExtTtn = ToBool(r[23]),
                LinkToExtTtn = ToBool(r[24]),
                RunExtFuncSetLabel = ToBool(r[25]),
                isCheckBottlingDate = ToBool(r[26]),
                isActXsd4 = ToBool(r[27]),
                isHoReCa = ToBool(r[28]),
                CrptToken = ToStr(r[29]),
                CrptTokenStart = r[30] is DateTime d ? d : DateTime.MinValue
            };
        }

        private static int ToInt(object o, int defaultValue)
        {
            // A NULL column gets the caller's default. For example, a NULL LimTimeFrom reads as -1
            // (no limit), and a NULL XSDVersion reads as 4.
            return o == null || o == DBNull.Value ? defaultValue : Convert.ToInt32(o);
        }

        private static bool ToBool(object o)
        {
            // A NULL flag reads as false.
            return o != null && o != DBNull.Value && Convert.ToBoolean(o);
        }

        private static string ToStr(object o)
        {
            return o == null || o == DBNull.Value ? null : o.ToString();
        }

        /// <summary>
        /// Saves a UTM from DEditUtm: Id 0 - new record, else an update. Writes only the dialog fields.
        /// </summary>
        public static bool AddEditUtm(Utms u, int number)
        {
            // The "@" is stripped from each parameter name to get its column name. The -1 time
            // limits and group 0 are written as NULL, which is the reverse of the defaults in
            // GetUtm. Columns missing from this list, such as XSDVersion and CrptToken, keep their
            // values on update.
            var p = new List<SqlParameter>
            {
                new SqlParameter("@num", number),
                new SqlParameter("@fsrarid", u.Fsrarid ?? string.Empty),
                new SqlParameter("@UtmAddress", u.UtmAddress ?? string.Empty),
                new SqlParameter("@Comment", u.Comment ?? string.Empty),
                new SqlParameter("@Period", u.Period),
                new SqlParameter("@DeleteLinks", u.DeleteLinks),
                new SqlParameter("@QueryFormAB", u.QueryFormAB),
                new SqlParameter("@Active", u.Active),
                new SqlParameter("@LimTimeFrom", u.LimTimeFrom == -1 ? (object)DBNull.Value : (short)u.LimTimeFrom),
                new SqlParameter("@LimTimeTo", u.LimTimeTo == -1 ? (object)DBNull.Value : (short)u.LimTimeTo),
                new SqlParameter("@ExtConnStr", u.ExtConnStr ?? string.Empty),
                new SqlParameter("@ExtConnType", (short)u.ExtConnType),
                new SqlParameter("@IsMarkScanWI", u.IsMarkScan),
                new SqlParameter("@DelRestsByDay", (short)u.DelRestsByDay),
                new SqlParameter("@DenySendCheckDate", u.DenySendCheckDate),
                new SqlParameter("@DenySendActOffQuantityMoreGood", u.DenySendActOffQuantityMoreGood),
                new SqlParameter("@DenyAddDoubleAMToActOff", u.DenyAddDoubleAMToActOff),
                new SqlParameter("@ActShopDefNewDocRealiz", u.ActShopDefNewDocRealiz),
                new SqlParameter("@CheckPriceWriteShopRealiz", u.CheckPriceWriteShopRealiz),
                new SqlParameter("@LinkToExtTtn", u.LinkToExtTtn),
                new SqlParameter("@RunExtFuncSetLabel", u.RunExtFuncSetLabel),
                // group 0 - «Все», no group
                new SqlParameter("@GroupId", u.GroupId == 0 ? (object)DBNull.Value : u.GroupId),
                new SqlParameter("@DenySendOldTtn", u.DenySendOldTtn),
                new SqlParameter("@CheckProductVCodeExtTtn", u.CheckProductVCodeExtTtn),
                new SqlParameter("@isCheckBottlingDate", u.isCheckBottlingDate),
                new SqlParameter("@isActXsd4", u.isActXsd4),
                new SqlParameter("@isHoReCa", u.isHoReCa)
            };
            string sql;
            if (u.Id == 0)
            {
                var columns = new List<string>();
                foreach (var item in p) columns.Add(item.ParameterName.Substring(1));
                // For example, this gives "insert into Utms(num, fsrarid, ...) values(@num,
                // @fsrarid, ...)".
                sql = "insert into Utms(" + string.Join(", ", columns) + ") values(" + string.Join(", ", columns.ConvertAll(c => "@" + c)) + ")";
            }
            else
            {
                var sets = new List<string>();
                // For example, this produces "fsrarid=@fsrarid".
                foreach (var item in p) sets.Add(item.ParameterName.Substring(1) + "=" + item.ParameterName);
                sql = "update Utms set " + string.Join(", ", sets) + " where id=@id";
                // @id is added only after the set list is built, so the id column is never part of
                // the update.
                p.Add(new SqlParameter("@id", u.Id));
            }
            // An error (-2) and zero affected rows both return false. Zero rows happens, for
            // example, when no record has this id.
            return ExecuteNonQuery(sql, p.ToArray()) > 0;
        }

        /// <summary>
        /// Deletes a UTM and its tasks; its documents stay
        /// </summary>
        public static bool DelUtm(int id)
        {
            // Scheduled tasks are removed before the UTM row. Only a query error (-2) stops here;
            // deleting zero tasks still goes on to remove the UTM.
            if (ExecuteNonQuery("delete from Schedule where UtmId=@id", new SqlParameter("@id", id)) == -2) return false;
            return ExecuteNonQuery("delete from Utms where id=@id", new SqlParameter("@id", id)) > 0;
        }

        /// <summary>
        /// Deletes current UTM rests replies (registers 1 and 2) older than days days, except
        /// those marked «Запретить удаление»; days 0 - keep all
        /// </summary>
        public static void DelRestsByDays(int days)
        {
            // Negative values also keep everything.
            if (days <= 0) return;
            // The days value is negated for dateadd. With days 30, rests dated earlier than 30
            // days before now are deleted. The rows are limited to the current UTM in
            // Requisites.UtmId.
            var p = new[] { new SqlParameter("@utmId", Requisites.UtmId), new SqlParameter("@days", -days) };
            const string oldRests = " where utmid=@utmId and RestsDate<dateadd(dd, @days, getdate()) and coalesce(DenyDelete, 0)=0";
            // Spec rows go first, while their header rows still exist for the subquery to find.
            // The same parameter array works for all four queries because Run clears each
            // command's parameter collection when it finishes.
            ExecuteNonQuery("delete from ReplyRestsSpec where BaseId in (select id from ReplyRests" + oldRests + ")", p);
            ExecuteNonQuery("delete from ReplyRests" + oldRests, p);
            // Register 2 rests are handled the same way, spec rows before headers.
            ExecuteNonQuery("delete from RestsShopSpec where BaseId in (select id from RestsShop" + oldRests + ")", p);
            ExecuteNonQuery("delete from RestsShop" + oldRests, p);
        }
    }
}
