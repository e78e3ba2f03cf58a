using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Utils;

namespace libMain.Database
{
    /// <summary>
    /// Linked accounting system database. Connection string and type come from the current UTM's Utms
    /// record (ExtConnType: 0 - OLE DB, 1 - ODBC), query texts from ExtQuery (DbFunc.GetExtSQL).
    /// Positional query parameters ("?" or ":name"), in dictionary order.
    /// </summary>
    public static class ExternalDb
    {
        private static DbConnection db;

        /// <summary>
        /// Connection string check («Тест подключения»): the connection is opened and closed,
        /// the working connection is unchanged.
        /// </summary>
        public static bool Connect(string connectionString)
        {
            return Connect(connectionString, true);
        }

        /// <summary>
        /// Connection of type Requisites.Utm.ExtConnType; isTest - only check the connection.
        /// The error goes to the log; the caller shows the message.
        /// </summary>
        public static bool Connect(string connectionString, bool isTest)
        {
            DbConnection conn = null;
            try
            {
                conn = CreateConnection(Requisites.Utm == null ? 0 : Requisites.Utm.ExtConnType, connectionString);
                conn.Open();
                if (isTest)
                {
                    conn.Close();
                    return true;
                }
                Disconnect();
                db = conn;
                return true;
            }
            catch (Exception e)
            {
                Log.Add("Ошибка подключения к связанной БД", e.Message);
                conn?.Dispose();
                return false;
            }
        }

        private static bool OleDbExists()
        {
            // OLE DB exists only on Windows; its classes fail under Mono
            return Environment.OSVersion.Platform == PlatformID.Win32NT;
        }

        private static DbConnection CreateConnection(int connType, string connectionString)
        {
            if (connType == 1)
            {
                return new OdbcConnection(connectionString);
            }
            if (!OleDbExists())
            {
                throw new NotSupportedException("Подключение OLE DB недоступно в этой системе, выберите тип подключения ODBC");
            }
            return new OleDbConnection(connectionString);
        }

        public static void Disconnect()
        {
            if (db == null) return;
            db.Dispose();
            db = null;
        }

        /// <summary>
        /// Open connection to the linked DB
        /// </summary>
        public static DbConnection GetDb()
        {
            if (db == null)
            {
                throw new InvalidOperationException("Нет подключения к связанной БД");
            }
            if (db.State != System.Data.ConnectionState.Open)
            {
                db.Close();
                db.Open();
            }
            return db;
        }

        /// <summary>
        /// Query parameters by the UTM connection type, in dictionary order; null - none.
        /// </summary>
        public static DbParameter[] GetParameters(Dictionary<string, object> values, Utms utm)
        {
            var list = new List<DbParameter>();
            if (values == null) return list.ToArray();
            bool oleDb = (utm == null || utm.ExtConnType == 0) && OleDbExists();
            foreach (var v in values)
            {
                DbParameter p = oleDb ? (DbParameter)new OleDbParameter() : new OdbcParameter();
                p.ParameterName = v.Key;
                p.Value = v.Value ?? DBNull.Value;
                list.Add(p);
            }
            return list.ToArray();
        }

        private static T Run<T>(string sql, DbParameter[] parameters, Func<DbDataReader, T> read, string logText = null)
        {
            if (Requisites.ExtQueryToLog)
            {
                Log.Add(logText ?? sql);
            }
            using (var cmd = GetDb().CreateCommand())
            {
                cmd.CommandText = sql;
                if (parameters != null) cmd.Parameters.AddRange(parameters);
                try
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        return read(reader);
                    }
                }
                finally
                {
                    // The caller may pass the parameters on to the next query
                    cmd.Parameters.Clear();
                }
            }
        }

        private static List<object[]> ReadRows(DbDataReader reader)
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var values = new object[reader.FieldCount];
                reader.GetValues(values);
                rows.Add(values);
            }
            return rows;
        }

        /// <summary>
        /// Lines of a sale document (ExtQuery ArticleFromSale: article, quantity, then price and expiry days if given).
        /// Throws on a query or value error.
        /// </summary>
        public static List<DocSpec> GetActSpecFromSale(string docNumber)
        {
            var parameters = GetParameters(new Dictionary<string, object> { { "docnum", docNumber } }, Requisites.Utm);
            string sql = DbFunc.GetExtSQL(EnumExtQueryType.ArticleFromSale);
            return Run(sql, parameters, reader =>
            {
                var spec = new List<DocSpec>();
                while (reader.Read())
                {
                    var ds = new DocSpec(reader.GetValue(0) + string.Empty, decimal.Parse(reader.GetValue(1) + string.Empty));
                    if (reader.FieldCount > 2) ds.Price = decimal.Parse(reader.GetValue(2) + string.Empty);
                    if (reader.FieldCount > 3) ds.ExpireDay = int.Parse(reader.GetValue(3) + string.Empty);
                    spec.Add(ds);
                }
                return spec;
            }, sql + "/docnum=" + docNumber);
        }

        /// <summary>
        /// All query rows; null on error
        /// </summary>
        public static List<object[]> GetListArrays(string sql, DbParameter[] parameters)
        {
            try
            {
                return Run(sql, parameters, ReadRows);
            }
            catch (Exception e)
            {
                Log.Add("Ошибка запроса в связанную БД: " + e.Message, sql);
                return null;
            }
        }

        /// <summary>
        /// Fills the table with the query result. Columns set in the table beforehand are filled in
        /// order; without them, columns are built from the query fields (and rebuilt on every call).
        /// </summary>
        public static ResultFunc GetExtTable(DataGridView grid, string sql, DbParameter[] parameters)
        {
            try
            {
                Run(sql, parameters, reader =>
                {
                    grid.Rows.Clear();
                    bool ownColumns = grid.ColumnCount == 0 || grid.Columns[0].Tag == (object)typeof(ExternalDb);
                    if (ownColumns)
                    {
                        grid.Columns.Clear();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            var name = reader.GetName(i);
                            grid.Columns[grid.Columns.Add("colExt" + i, string.IsNullOrEmpty(name) ? "Поле" + (i + 1) : name)].Tag = typeof(ExternalDb);
                        }
                    }
                    foreach (var values in ReadRows(reader))
                    {
                        if (values.Length <= grid.ColumnCount)
                        {
                            grid.Rows.Add(values);
                        }
                        else
                        {
                            var fitted = new object[grid.ColumnCount];
                            Array.Copy(values, fitted, fitted.Length);
                            grid.Rows.Add(fitted);
                        }
                    }
                    return 0;
                });
                return new ResultFunc();
            }
            catch (Exception e)
            {
                Log.Add("Ошибка запроса в связанную БД: " + e.Message, sql);
                return new ResultFunc("Ошибка запроса в связанную БД: " + e.Message);
            }
        }

        /// <summary>
        /// Tree of product classifier groups (ExtQuery ClassCard: main group number, group like
        /// "1.2.", name, id). Node text is "group name"; a node goes under its group without
        /// the last part ("1.2." under "1."), a top-level group goes under root.
        /// </summary>
        public static void GetTreeCard(TreeNode root, string sql)
        {
            if (string.IsNullOrEmpty(sql)) return;
            var rows = GetListArrays(sql, null);
            if (rows == null) return;
            var nodes = new Dictionary<string, TreeNode>();
            foreach (var row in rows)
            {
                if (row.Length < 3) continue;
                string tree = (row[1] + string.Empty).Trim();
                if (tree.Length == 0 || nodes.ContainsKey(tree)) continue;
                var node = new TreeNode(tree + " " + row[2]);
                int cut = tree.TrimEnd('.').LastIndexOf('.');
                TreeNode parent;
                if (cut < 0 || !nodes.TryGetValue(tree.Substring(0, cut + 1), out parent))
                {
                    parent = root;
                }
                parent.Nodes.Add(node);
                nodes.Add(tree, node);
            }
        }

        /// <summary>
        /// Marks sold in a period (ExtQuery LoadSalePdf471: from, to, FSRAR id) leave the register 3
        /// rests of the UTM. Obj - number of marks removed.
        /// </summary>
        public static ResultFunc LoadSaleMark(DateTime dateFrom, DateTime dateTo, Utms utm)
        {
            if (utm == null) return new ResultFunc("Не выбран УТМ");
            var sql = DbFunc.GetExtSQL(EnumExtQueryType.LoadSalePdf471);
            if (string.IsNullOrEmpty(sql)) return new ResultFunc("Не найден запрос в связанную БД «Загрузка проданных акцизных марок»");
            var rows = GetListArrays(sql, GetParameters(new Dictionary<string, object> {
                { "dateFrom", dateFrom }, { "dateTo", dateTo }, { "fsrarid", utm.Fsrarid } }, utm));
            if (rows == null) return new ResultFunc("Ошибка запроса в связанную БД");
            int count = 0;
            foreach (var row in rows)
            {
                string mark = (row.Length > 0 ? row[0] + string.Empty : string.Empty).Trim();
                if (mark.Length == 0) continue;
                int n = DbFunc.ExecuteNonQuery("delete from RestsReg3 where MarkCode=@mark and UtmId=@utmId",
                    new System.Data.SqlClient.SqlParameter("@mark", mark), new System.Data.SqlClient.SqlParameter("@utmId", utm.Id));
                if (n == -2) return new ResultFunc("Ошибка удаления марки " + mark + " из остатков");
                count += n;
            }
            return new ResultFunc((object)count);
        }
    }
}
