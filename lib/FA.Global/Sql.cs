using System;
using System.Data;
using Npgsql;

namespace FA.Global
{
    /// <summary>Plain SQL on a connection: retrieve into a DataSet, one value, one row, execute.</summary>
    public static class Sql
    {
        public static void SQLRetrieve(NpgsqlConnection cn, string sql, string tableName, ref DataSet ds)
        {
            if (ds == null) ds = new DataSet();
            if (ds.Tables.Contains(tableName)) ds.Tables[tableName].Clear();
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, cn))
                da.Fill(ds, tableName);
        }

        public static DataTable SQLRetrieve(NpgsqlConnection cn, string sql)
        {
            DataSet ds = new DataSet();
            SQLRetrieve(cn, sql, "Table", ref ds);
            return ds.Tables["Table"];
        }

        public static object GetValue(NpgsqlConnection cn, string table, string field, string where)
        {
            return SQLExecuteScalar(cn, "SELECT " + field + " FROM " + table + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where) + " LIMIT 1");
        }

        public static DataRow GetRow(NpgsqlConnection cn, string table, string where)
        {
            DataTable dt = SQLRetrieve(cn, "SELECT * FROM " + table + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where) + " LIMIT 1");
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        /// <summary>Runs the statement; false (the error printed) when it fails.</summary>
        public static bool SQLExecute(NpgsqlConnection cn, string sql)
        {
            try
            {
                SQLExecuteNonQuery(cn, sql);
                return true;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return false;
            }
        }

        public static object SQLExecuteScalar(NpgsqlConnection cn, string sql)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
            {
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        public static int SQLExecuteNonQuery(NpgsqlConnection cn, string sql)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
                return cmd.ExecuteNonQuery();
        }
    }
}
