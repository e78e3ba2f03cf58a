/*
 * Adds one row to the LogEvent change log for an object, stamped with the current Windows user,
 * machine name and server time. If the insert fails, the comment goes to the error log under the
 * caller's source instead.
 */
using System;
using System.Data.SqlClient;
using talveRia.Enums;
using talveRia.Utils;

namespace libMain.Database
{
    public static partial class DbFunc
    {
        /// <summary>
        /// Entry in an object's change log (LogEvent); source - the writer, for the error log
        /// </summary>
        public static void AddToLogEvent(EnumTabType objectType, int objectId, string comment, string source)
        {
            comment = comment ?? string.Empty;
            // A null comment is stored as empty, and text past 250 characters is cut off.
            if (comment.Length > 250) comment = comment.Substring(0, 250);
            // A result of -2 from ExecuteNonQuery is treated as a failed write.
            if (ExecuteNonQuery("insert into LogEvent(SystemUser, HostName, ObjectType, ObjectId, EventDate, Comment) values(@user, @host, @type, @id, getdate(), @comment)",
                new SqlParameter("@user", Environment.UserName), new SqlParameter("@host", Environment.MachineName),
                new SqlParameter("@type", (short)objectType), new SqlParameter("@id", objectId), new SqlParameter("@comment", comment)) == -2)
            {
                Log.Add("Ошибка записи в журнал изменений: " + comment, source);
            }
        }
    }
}
