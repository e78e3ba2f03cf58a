using System.Data.SqlClient;
using talveRia.Enums;

namespace libMain.Database
{
    public static partial class DbFunc
    {
        /// <summary>
        /// Linked database query text from ExtQuery; empty string if none
        /// </summary>
        public static string GetExtSQL(EnumExtQueryType type)
        {
            var o = GetObject("select Query from ExtQuery where Id=@id", new[] { new SqlParameter("@id", (int)type) });
            return o == null ? string.Empty : o.ToString();
        }
    }
}
