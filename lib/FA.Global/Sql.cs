// Plain SQL on a connection: retrieve into a DataSet, one value, one row, execute.
using System;
using System.Data;
using Npgsql;

namespace FA.Global
{
    /// <summary>
    /// Runs SQL text on the given Npgsql connection exactly as callers build it, so callers quote
    /// their own literals. GetValue and GetRow wrap a single-row SELECT with LIMIT 1.
    /// </summary>
    public static class Sql
    {
        /// <summary>
        /// Fill adds the result under tableName, so one DataSet can gather several queries, as
        /// ProcessData does with 'ph' and 'ct'.
        /// </summary>
        public static void SQLRetrieve(NpgsqlConnection cn, string sql, string tableName, ref DataSet ds)
        {
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(sql, cn))
                adapter.Fill(ds, tableName);
        }

        public static DataTable SQLRetrieve(NpgsqlConnection cn, string sql)
        {
            DataSet ds = new DataSet();
            SQLRetrieve(cn, sql, "Table", ref ds);
            return ds.Tables["Table"];
        }

        public static object GetValue(NpgsqlConnection cn, string table, string field, string where)
        {
            return SQLExecuteScalar(cn, "SELECT " + field + " FROM " + table + " WHERE " + where + " LIMIT 1");
        }

        public static DataRow GetRow(NpgsqlConnection cn, string table, string where)
        {
            DataTable row_table = SQLRetrieve(cn, "SELECT * FROM " + table + " WHERE " + where + " LIMIT 1");
            return row_table.Rows.Count == 0 ? null : row_table.Rows[0];
        }

        public static bool SQLExecute(NpgsqlConnection cn, string sql)
        {
            try
            {
                SQLExecuteNonQuery(cn, sql);
                return true;
            }
            catch (Exception ex)
            {
                // Errors become false plus a message on standard error; SQLExecuteNonQuery itself
                // lets them through.
                Console.Error.WriteLine(ex.Message);
                return false;
            }
        }

        public static object SQLExecuteScalar(NpgsqlConnection cn, string sql)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
            {
                object value = cmd.ExecuteScalar();
                // No row and a NULL value both come back as null, so callers such as CheckRights
                // test only for null.
                return value == DBNull.Value ? null : value;
            }
        }

        public static int SQLExecuteNonQuery(NpgsqlConnection cn, string sql)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
                return cmd.ExecuteNonQuery();
        }
    }
}
