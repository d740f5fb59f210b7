// DataTier reads a table, the name columns of joined list tables (SetDataRelation) in sub-selects so that Where and Order
// see its own columns only, and saves the changed rows in one transaction by primary key. Table: a table by name.
using System;
using System.Collections.Generic;
using System.Data;
using FA.Global;
using Npgsql;

namespace FA.Data
{
    /// <summary>
    /// Reads go through ReadData, which builds a SELECT from TableName, the optional alias and the
    /// sub-selects, then fills a new DataTable. Writes go through SaveData, which turns each
    /// changed row into INSERT, UPDATE or DELETE keyed on the table's primary key. Neither method
    /// throws: a failure is left in Exception, and AffectedRecords is set to 0.
    /// </summary>
    public abstract class DataTier
    {
        /// <summary>
        /// TableName is lowercased in the constructor and goes into the SQL unquoted. It is also
        /// cast to regclass when the key columns are looked up.
        /// </summary>
        protected readonly string TableName;
        protected NpgsqlDataAdapter Adapter;
        public string Where = "";
        public string Order = "";
        public string Group = "";
        public int First = -1;
        public Exception Exception;
        public int AffectedRecords;
        /// <summary>
        /// Each SetDataRelation call appends its sub-select columns here, and nothing in the class
        /// removes them, so they add up across calls.
        /// </summary>
        readonly List<string> relations = new List<string>();
        /// <summary>
        /// localAlias stays null until SetDataRelation runs. While it is null, the select list and
        /// FROM use the bare table name.
        /// </summary>
        string localAlias;

        protected DataTier(string tablename)
        {
            TableName = tablename.ToLowerInvariant();
        }

        /// <summary>
        /// The keys and localKeys lists are split on commas and paired by index, and so are fields
        /// and asFields. The second list of each pair needs at least as many entries as the first.
        /// For example, alias "b", keys "ma_kh", table "dmkh", localAlias "a", localKeys "ma_kh",
        /// fields "ten_kh" and asFields "ten_kh" give (SELECT b.ten_kh FROM dmkh b WHERE b.ma_kh =
        /// a.ma_kh LIMIT 1) AS ten_kh. The LIMIT 1 means a missing match yields NULL and duplicate
        /// matches never multiply the rows.
        /// </summary>
        public void SetDataRelation(string fields, string asFields, string alias, string keys, string table, string localKeys,
            string localAlias, string filter, string unused, bool sysTable)
        {
            this.localAlias = localAlias;
            string[] key_names = keys.Split(',');
            string[] local_keys = localKeys.Split(',');
            string[] field_names = fields.Split(',');
            string[] as_fields = asFields.Split(',');
            string on_condition = "";
            for (int i = 0; i < key_names.Length; i++)
                on_condition += (i > 0 ? " AND " : "") + alias + "." + key_names[i].Trim() + " = " + localAlias + "." + local_keys[i].Trim();
            // The filter is wrapped in parentheses, so an OR inside it cannot escape the key
            // match.
            if (!string.IsNullOrEmpty(filter)) on_condition += " AND (" + filter + ")";
            for (int i = 0; i < field_names.Length; i++)
                relations.Add("(SELECT " + alias + "." + field_names[i].Trim() + " FROM " + table + " " + alias
                    + " WHERE " + on_condition + " LIMIT 1) AS " + as_fields[i].Trim());
        }

        protected virtual void ConstructDataAdapter()
        {
            // With an alias the list starts "a.*", so the table's own columns come before the
            // looked-up ones.
            string sql = "SELECT " + (localAlias == null ? TableName : localAlias) + ".*";
            foreach (string relation in relations)
                sql += ", " + relation;
            sql += " FROM " + TableName + (localAlias == null ? "" : " " + localAlias);
            if (!string.IsNullOrEmpty(Where)) sql += " WHERE " + Where;
            if (!string.IsNullOrEmpty(Order)) sql += " ORDER BY " + Order;
            // When First is 0 the query gets LIMIT 0 and returns only the schema; a negative value
            // means no limit.
            if (First >= 0) sql += " LIMIT " + First;
            // A new adapter is built on every read, so changes to Where, Order or First made
            // between reads take effect on the next call.
            Adapter = new NpgsqlDataAdapter(sql, Public.cn);
        }

        public virtual DataTable ReadData()
        {
            DataTable table = new DataTable(TableName);
            try
            {
                Exception = null;
                ConstructDataAdapter();
                // Fill returns the number of rows it added to the table.
                AffectedRecords = Adapter.Fill(table);
            }
            catch (Exception ex)
            {
                // The table is returned as it stands even on failure, so callers must check
                // Exception rather than rely on an empty result.
                Exception = ex;
                AffectedRecords = 0;
            }
            return table;
        }

        public virtual void SaveData(DataTable changes)
        {
            Exception = null;
            AffectedRecords = 0;
            NpgsqlTransaction transaction = null;
            try
            {
                // This zero-row query yields the real table's columns and types. Only those
                // columns are written, so columns that exist only in memory, such as the
                // sub-select names, are skipped.
                DataTable schema = Sql.SQLRetrieve(Public.cn, "SELECT * FROM " + TableName + " LIMIT 0");
                // Key lookup happens before the transaction starts. A table without a primary key
                // throws here and nothing is written.
                List<string> keys = PrimaryKeyColumns();
                transaction = Public.cn.BeginTransaction();
                foreach (DataRow row in changes.Rows)
                {
                    // Each row gets its own command, so the parameter names restart at p0 for
                    // every row.
                    using (NpgsqlCommand cmd = new NpgsqlCommand("", Public.cn, transaction))
                    {
                        cmd.CommandText = RowStatement(cmd, row, schema, keys);
                        // An empty statement, produced for a row with nothing changed, is skipped
                        // rather than executed.
                        if (cmd.CommandText != "") AffectedRecords += cmd.ExecuteNonQuery();
                    }
                }
                // The commit happens only after every row succeeds. The row states in changes are
                // left as they were; this method does not accept them.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // IsCompleted guards against rolling back a transaction that already finished.
                if (transaction != null && !transaction.IsCompleted) transaction.Rollback();
                Exception = ex;
                AffectedRecords = 0;
            }
        }

        /// <summary>
        /// Added rows become INSERT, Deleted rows become DELETE and any other row becomes UPDATE,
        /// or nothing when no column changed.
        /// </summary>
        string RowStatement(NpgsqlCommand cmd, DataRow row, DataTable schema, List<string> keys)
        {
            if (row.RowState == DataRowState.Added)
            {
                string columns = "";
                string values = "";
                foreach (DataColumn column in schema.Columns)
                {
                    string name = column.ColumnName;
                    // Columns holding DBNull are left out of the INSERT, so the database applies
                    // its own defaults for them.
                    if (!row.Table.Columns.Contains(name) || row[name] == DBNull.Value) continue;
                    columns += (columns == "" ? "" : ", ") + name;
                    values += (values == "" ? "" : ", ") + AddParameter(cmd, column, row[name]);
                }
                return "INSERT INTO " + TableName + " (" + columns + ") VALUES (" + values + ")";
            }
            string where = "";
            foreach (string key in keys)
                where += (where == "" ? "" : " AND ") + key + " = " + AddParameter(cmd, schema.Columns[key], row[key, DataRowVersion.Original]);
            if (row.RowState == DataRowState.Deleted) return "DELETE FROM " + TableName + " WHERE " + where;
            string set = "";
            foreach (DataColumn column in schema.Columns)
            {
                string name = column.ColumnName;
                // Columns are compared with boxed Equals, Original against Current. Two DBNull
                // values count as equal, so the column is skipped.
                if (!row.Table.Columns.Contains(name) || Equals(row[name, DataRowVersion.Original], row[name])) continue;
                set += (set == "" ? "" : ", ") + name + " = " + AddParameter(cmd, column, row[name]);
            }
            if (set == "") return "";
            return "UPDATE " + TableName + " SET " + set + " WHERE " + where;
        }

        /// <summary>
        /// Primary key columns are read from pg_index and ordered by their position in the key.
        /// </summary>
        List<string> PrimaryKeyColumns()
        {
            List<string> keys = new List<string>();
            DataTable key_table = Sql.SQLRetrieve(Public.cn, "SELECT a.attname FROM pg_index i"
                + " JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY (i.indkey)"
                + " WHERE i.indisprimary AND i.indrelid = '" + TableName.Replace("'", "''") + "'::regclass"
                + " ORDER BY array_position(i.indkey, a.attnum)");
            foreach (DataRow key_row in key_table.Rows)
                keys.Add(Public.Get_String(key_row[0]));
            if (keys.Count == 0)
                throw new InvalidOperationException(Public.M_LAN == "V" ? "Bảng " + TableName + " không có khóa chính."
                    : "Table " + TableName + " has no primary key.");
            return keys;
        }

        /// <summary>
        /// Parameter names are p0, p1 and so on by count, so they are unique within one command. A
        /// value whose type differs from the column's is converted first. For a bool column the
        /// value becomes decimal then nonzero, so 1 gives true. A value for an Int32 column passes
        /// through Public.Get_Decimal and then Convert.ChangeType.
        /// </summary>
        static string AddParameter(NpgsqlCommand cmd, DataColumn column, object value)
        {
            string name = "p" + cmd.Parameters.Count;
            if (value != DBNull.Value && value.GetType() != column.DataType)
            {
                if (column.DataType == typeof(string)) value = Public.Get_String(value);
                else if (column.DataType == typeof(DateTime)) value = Public.Get_DateTime(value);
                else if (column.DataType == typeof(bool)) value = Public.Get_Decimal(value) != 0;
                else value = Convert.ChangeType(Public.Get_Decimal(value), column.DataType);
            }
            cmd.Parameters.AddWithValue(name, value);
            return "@" + name;
        }
    }

    public class Table : DataTier
    {
        public Table(string tablename) : base(tablename)
        {
        }
    }
}
