using System;
using System.Collections.Generic;
using System.Data;
using FA.Global;
using Npgsql;

namespace FA.Data
{
    /// <summary>Reads one table (with the name columns of joined list tables) and writes back its own columns.</summary>
    public abstract class DataTier
    {
        protected readonly string TableName;
        protected NpgsqlDataAdapter Adapter;
        public string Where = "";
        public string Order = "";
        public string Group = "";
        public int First = -1;
        public Exception Exception;
        public int AffectedRecords;
        readonly List<string> relations = new List<string>();
        string alias;

        protected DataTier(string tablename)
        {
            TableName = tablename.ToLowerInvariant();
        }

        /// <summary>Adds asFields (fields of table under alias, keys = localKeys pairwise, and filter) to each row; null when no row matches.</summary>
        public void SetDataRelation(string fields, string asFields, string alias, string keys, string table, string localKeys,
            string localAlias, string filter, string unused, bool sysTable)
        {
            this.alias = string.IsNullOrEmpty(localAlias) ? TableName : localAlias;
            string[] k = keys.Split(','), lk = localKeys.Split(','), f = fields.Split(','), af = asFields.Split(',');
            string on = "";
            for (int i = 0; i < k.Length; i++)
                on += (i > 0 ? " AND " : "") + alias + "." + k[i].Trim() + " = " + this.alias + "." + lk[i].Trim();
            if (!string.IsNullOrEmpty(filter)) on += " AND (" + filter + ")";
            for (int i = 0; i < f.Length; i++)
                relations.Add("(SELECT " + alias + "." + f[i].Trim() + " FROM " + table + " " + alias + " WHERE " + on + " LIMIT 1) AS " + af[i].Trim());
        }

        /// <summary>The list tables are reached in sub-selects, so Where, Order and Group see the table's own columns only.</summary>
        protected virtual void ConstructDataAdapter()
        {
            string from = alias == null ? TableName : TableName + " " + alias;
            string sql = "SELECT " + (alias ?? TableName) + ".*";
            foreach (string r in relations) sql += ", " + r;
            sql += " FROM " + from;
            if (!string.IsNullOrEmpty(Where)) sql += " WHERE " + Where;
            if (!string.IsNullOrEmpty(Group)) sql += " GROUP BY " + Group;
            if (!string.IsNullOrEmpty(Order)) sql += " ORDER BY " + Order;
            if (First >= 0) sql += " LIMIT " + First;
            Adapter = new NpgsqlDataAdapter(sql, Public.cn);
        }

        public virtual DataTable ReadData()
        {
            DataTable dt = new DataTable(TableName);
            try
            {
                Exception = null;
                ConstructDataAdapter();
                AffectedRecords = Adapter.Fill(dt);
            }
            catch (Exception ex)
            {
                Exception = ex;
                AffectedRecords = 0;
            }
            return dt;
        }

        /// <summary>Inserts, updates (the changed values) and deletes the rows in one transaction, keyed by the table's primary key.</summary>
        public virtual void SaveData(DataTable changes)
        {
            Exception = null;
            AffectedRecords = 0;
            NpgsqlTransaction tr = null;
            try
            {
                DataTable schema = Sql.SQLRetrieve(Public.cn, "SELECT * FROM " + TableName + " LIMIT 0");
                List<string> keys = PrimaryKey();
                tr = Public.cn.BeginTransaction();
                int n = 0;
                foreach (DataRow row in changes.Rows)
                {
                    if (row.RowState == DataRowState.Unchanged || row.RowState == DataRowState.Detached) continue;
                    using (NpgsqlCommand cmd = new NpgsqlCommand("", Public.cn, tr))
                    {
                        if (row.RowState == DataRowState.Added)
                        {
                            string cols = "", vals = "";
                            foreach (DataColumn c in schema.Columns)
                            {
                                if (!changes.Columns.Contains(c.ColumnName) || row[c.ColumnName] == DBNull.Value) continue;
                                cols += (cols == "" ? "" : ", ") + c.ColumnName;
                                vals += (vals == "" ? "" : ", ") + Param(cmd, c, row[c.ColumnName]);
                            }
                            cmd.CommandText = "INSERT INTO " + TableName + " (" + cols + ") VALUES (" + vals + ")";
                        }
                        else
                        {
                            string set = "";
                            if (row.RowState == DataRowState.Modified)
                                foreach (DataColumn c in schema.Columns)
                                    if (changes.Columns.Contains(c.ColumnName) && !Equals(row[c.ColumnName, DataRowVersion.Original], row[c.ColumnName]))
                                        set += (set == "" ? "" : ", ") + c.ColumnName + " = " + Param(cmd, c, row[c.ColumnName]);
                            string where = "";
                            foreach (string k in keys)
                                where += (where == "" ? "" : " AND ") + k + " = " + Param(cmd, schema.Columns[k], row[k, DataRowVersion.Original]);
                            if (row.RowState == DataRowState.Modified && set == "") continue;
                            cmd.CommandText = row.RowState == DataRowState.Deleted
                                ? "DELETE FROM " + TableName + " WHERE " + where
                                : "UPDATE " + TableName + " SET " + set + " WHERE " + where;
                        }
                        n += cmd.ExecuteNonQuery();
                    }
                }
                tr.Commit();
                AffectedRecords = n;
            }
            catch (Exception ex)
            {
                if (tr != null && !tr.IsCompleted) tr.Rollback();
                Exception = ex;
                AffectedRecords = 0;
            }
        }

        List<string> PrimaryKey()
        {
            List<string> keys = new List<string>();
            DataTable dt = Sql.SQLRetrieve(Public.cn, "SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY (i.indkey)"
                + " WHERE i.indisprimary AND i.indrelid = '" + TableName.Replace("'", "''") + "'::regclass ORDER BY array_position(i.indkey, a.attnum)");
            foreach (DataRow r in dt.Rows) keys.Add(Public.Get_String(r[0]));
            if (keys.Count == 0) throw new InvalidOperationException(Public.M_LAN == "V" ? "Bảng " + TableName + " không có khóa chính." : "Table " + TableName + " has no primary key.");
            return keys;
        }

        /// <summary>A parameter holding value converted to the column's type (the caller's DataTable may hold it as another type).</summary>
        static string Param(NpgsqlCommand cmd, DataColumn c, object value)
        {
            string name = "p" + cmd.Parameters.Count;
            object v = value;
            if (v != DBNull.Value && v != null && v.GetType() != c.DataType)
            {
                if (c.DataType == typeof(string)) v = Public.Get_String(v);
                else if (c.DataType == typeof(DateTime)) v = Public.Get_DateTime(v);
                else if (c.DataType == typeof(bool)) v = Public.Get_Decimal(v) != 0;
                else v = Convert.ChangeType(Public.Get_Decimal(v), c.DataType);
            }
            cmd.Parameters.AddWithValue(name, v ?? DBNull.Value);
            return "@" + name;
        }
    }

    /// <summary>A table of the database by name.</summary>
    public class Table : DataTier
    {
        public Table(string tablename) : base(tablename)
        {
        }
    }
}
