using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using talveRia.MoreClass;
using talveRia.Utils;

namespace libMain.Database
{
    /// <summary>
    /// Work with the main database. Each query uses its own pooled connection, so background threads
    /// can use the database at the same time as the UI; GetDb returns the shared open connection.
    /// </summary>
    public static partial class DbFunc
    {
        private static string connectionString;
        private static SqlConnection db;

        /// <summary>
        /// Opens the database
        /// </summary>
        public static ResultFunc Connect(string connString)
        {
            try
            {
                Disconnect();
                connectionString = connString;
                db = new SqlConnection(connString);
                db.Open();
                return new ResultFunc();
            }
            catch (Exception e)
            {
                Log.Add("Ошибка подключения к базе", e.Message);
                db = null;
                return new ResultFunc("Ошибка подключения к базе: " + e.Message);
            }
        }

        public static void Disconnect()
        {
            if (db == null) return;
            db.Close();
            db = null;
        }

        /// <summary>
        /// Open database connection
        /// </summary>
        public static SqlConnection GetDb()
        {
            if (db != null && db.State != ConnectionState.Open)
            {
                db.Close();
                db.Open();
            }
            return db;
        }

        private static SqlCommand Command(SqlConnection conn, string sql, SqlParameter[] parameters)
        {
            var cmd = new SqlCommand(sql, conn);
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    if (p.Value == null) p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        /// <summary>
        /// Query parameter; null is passed as NULL
        /// </summary>
        private static SqlParameter Param(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// Inserts a row and returns its id, or null on error
        /// </summary>
        private static int? InsertGetId(string sql, params SqlParameter[] parameters)
        {
            var id = GetObject(sql + "; select SCOPE_IDENTITY()", parameters);
            return id == null ? (int?)null : Convert.ToInt32(id);
        }

        private static T Run<T>(string sql, SqlParameter[] parameters, T onError, Func<SqlCommand, T> func)
        {
            try
            {
                using (var conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (var cmd = Command(conn, sql, parameters))
                    {
                        try
                        {
                            return func(cmd);
                        }
                        finally
                        {
                            cmd.Parameters.Clear();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Add(e.Message, sql);
                return onError;
            }
        }

        /// <summary>
        /// Runs a query with no result
        /// </summary>
        /// <returns>Number of affected rows, or -2 on error</returns>
        public static int ExecuteNonQuery(string sql, params SqlParameter[] parameters)
        {
            return Run(sql, parameters, -2, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// First field of the first row, or null if no rows
        /// </summary>
        public static object GetObject(string sql)
        {
            return GetObject(sql, null);
        }

        public static object GetObject(string sql, SqlParameter[] parameters)
        {
            return Run(sql, parameters, null, cmd =>
            {
                var o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            });
        }

        /// <summary>
        /// All result rows
        /// </summary>
        public static object[][] GetObjects(string sql, SqlParameter[] parameters)
        {
            return Run(sql, parameters, null, cmd => ReadRows(cmd).ToArray());
        }

        private static List<object[]> ReadRows(SqlCommand cmd)
        {
            var rows = new List<object[]>();
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    rows.Add(values);
                }
            }
            return rows;
        }

        /// <summary>
        /// Fills the table with the query result, columns in order
        /// </summary>
        public static void GetTable(DataGridView grid, string sql)
        {
            GetTable(grid, sql, null);
        }

        public static void GetTable(DataGridView grid, string sql, SqlParameter[] parameters)
        {
            var rows = Run(sql, parameters, null, ReadRows);
            grid.Rows.Clear();
            if (rows == null) return;
            foreach (var values in rows)
            {
                grid.Rows.Add(grid.NewRow(values));
            }
        }

        /// <summary>
        /// Adds the query rows to the table
        /// </summary>
        /// <returns>Index of the last added row, or -1</returns>
        public static int AddTableRow(DataGridView grid, string sql)
        {
            var rows = Run(sql, null, null, ReadRows);
            int index = -1;
            if (rows == null) return index;
            foreach (var values in rows)
            {
                index = grid.Rows.Add(grid.NewRow(values));
            }
            return index;
        }

        /// <summary>
        /// Rereads a table row from the first query result
        /// </summary>
        public static void UpdateTableRow(DataGridViewRow row, string sql)
        {
            UpdateTableRow(row, sql, null);
        }

        public static void UpdateTableRow(DataGridViewRow row, string sql, SqlParameter[] parameters)
        {
            var rows = Run(sql, parameters, null, ReadRows);
            if (rows == null || rows.Count == 0) return;
            var values = rows[0];
            for (int i = 0; i < values.Length && i < row.Cells.Count; i++)
            {
                // Changed cells only: the panels' CellValueChanged handlers fire on every write.
                if (!Equals(row.Cells[i].Value, values[i])) row.Cells[i].Value = values[i];
            }
        }

        /// <summary>
        /// Query result as a DataSet with table tableName
        /// </summary>
        public static DataSet GetDataSet(string sql)
        {
            return GetDataSet(sql, "Table", null);
        }

        public static DataSet GetDataSet(string sql, string tableName)
        {
            return GetDataSet(sql, tableName, null);
        }

        public static DataSet GetDataSet(string sql, string tableName, SqlParameter[] parameters)
        {
            var ds = new DataSet();
            Run(sql, parameters, 0, cmd => new SqlDataAdapter(cmd).Fill(ds, tableName));
            return ds;
        }

        /// <summary>
        /// DB version from Params or null
        /// </summary>
        public static object GetBaseVersion()
        {
            return GetObject("select [VALUE] from [Params] where PARAM='BaseVersion'");
        }

        /// <summary>
        /// Parameter value from Params, or the default value
        /// </summary>
        public static string GetParams(string name, string defaultValue)
        {
            var o = GetObject("select [VALUE] from [Params] where PARAM=@param", new[] { new SqlParameter("@param", name) });
            return o == null ? defaultValue : o.ToString();
        }

        public static void SetParams(string name, string value)
        {
            var pList = new[] { new SqlParameter("@param", name), new SqlParameter("@value", value) };
            if (ExecuteNonQuery("update [Params] set [VALUE]=@value where PARAM=@param", pList) == 0)
            {
                ExecuteNonQuery("insert into [Params](PARAM, [VALUE]) values(@param, @value)", pList);
            }
        }
    }
}
