// Stand-in for the OLE DB Excel provider (System.Data.OleDb, Jet/ACE), which Mono doesn't have: the .xls/.xlsx of the
// connection string's Data Source is read through NPOI, its sheets listed as Sheet1$, a sheet's first row naming the
// columns. Compiled into voucher.exe, where its types take precedence over System.Data's.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public class OleDbConnection
    {
        public string ConnectionString = "";
        IWorkbook workbook;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            object data_source;
            builder.TryGetValue("Data Source", out data_source);
            using (FileStream stream = File.OpenRead(Convert.ToString(data_source)))
                workbook = WorkbookFactory.Create(stream);
        }

        public void Close()
        {
            workbook = null;
        }

        /// <summary>
        /// Schema and restrictions are ignored here. The result has only a TABLE_NAME column with
        /// one row per sheet, whereas the OLE DB provider's schema table also has columns such as
        /// TABLE_TYPE.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable tables = new DataTable("Tables");
            tables.Columns.Add("TABLE_NAME", typeof(string));
            for (int i = 0; i < workbook.NumberOfSheets; i++)
            {
                string table_name = workbook.GetSheetName(i) + "$";
                if (table_name.Contains(" "))
                    table_name = "'" + table_name + "'";
                tables.Rows.Add(table_name);
            }
            return tables;
        }

        internal DataTable ReadSheet(string table_name)
        {
            string sheet_name = table_name.Trim('\'');
            if (sheet_name.EndsWith("$"))
                sheet_name = sheet_name.Substring(0, sheet_name.Length - 1);
            ISheet sheet = workbook.GetSheet(sheet_name);
            if (sheet == null)
                throw new InvalidOperationException("The sheet '" + table_name + "' does not exist.");

            int first_column = int.MaxValue;
            int last_column = 0;
            List<IRow> rows = new List<IRow>();
            for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null || row.LastCellNum <= 0)
                    continue;
                rows.Add(row);
                first_column = Math.Min(first_column, row.FirstCellNum);
                last_column = Math.Max(last_column, row.LastCellNum);
            }

            DataTable table = new DataTable("Table");
            if (rows.Count == 0)
                return table;
            int width = last_column - first_column;
            List<object[]> values = new List<object[]>();
            for (int i = 1; i < rows.Count; i++)
            {
                object[] row_values = new object[width];
                for (int j = 0; j < width; j++)
                    row_values[j] = CellValue(rows[i].GetCell(first_column + j));
                values.Add(row_values);
            }
            for (int j = 0; j < width; j++)
            {
                string column_name = Convert.ToString(CellValue(rows[0].GetCell(first_column + j)), CultureInfo.InvariantCulture);
                if (column_name == "" || table.Columns.Contains(column_name))
                    column_name = "F" + (j + 1);
                table.Columns.Add(column_name, ColumnType(values, j));
            }
            foreach (object[] row_values in values)
            {
                for (int j = 0; j < width; j++)
                {
                    if (row_values[j] != DBNull.Value && row_values[j].GetType() != table.Columns[j].DataType)
                        row_values[j] = Convert.ToString(row_values[j], CultureInfo.InvariantCulture);
                }
                table.Rows.Add(row_values);
            }
            return table;
        }

        // A column holds its cells' type when they all share one, else text.
        static Type ColumnType(List<object[]> values, int column)
        {
            Type type = null;
            foreach (object[] row_values in values)
            {
                if (row_values[column] == DBNull.Value)
                    continue;
                if (type == null)
                    type = row_values[column].GetType();
                else if (type != row_values[column].GetType())
                    return typeof(string);
            }
            if (type == null)
                return typeof(string);
            return type;
        }

        /// <summary>
        /// A date cell is numeric to NPOI, so here it comes back as its serial number (a double),
        /// whereas the Excel provider gives a DateTime.
        /// </summary>
        static object CellValue(ICell cell)
        {
            if (cell == null)
                return DBNull.Value;
            CellType cell_type = cell.CellType;
            if (cell_type == CellType.Formula)
                cell_type = cell.CachedFormulaResultType;
            if (cell_type == CellType.Numeric)
                return cell.NumericCellValue;
            if (cell_type == CellType.String)
                return cell.StringCellValue;
            if (cell_type == CellType.Boolean)
                return cell.BooleanCellValue;
            return DBNull.Value;
        }
    }

    public class OleDbCommand
    {
        public string CommandText;
        public OleDbConnection Connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand;

        // Excel.Import closes the connection before Fill: it is opened for the read and closed again after it.
        public int Fill(DataSet dataSet)
        {
            // Only the name between the first [ and the last ] is used. The rest of the SQL, such
            // as the column list or a WHERE, is ignored, unlike OleDb, which runs the whole query.
            string command_text = SelectCommand.CommandText;
            int start = command_text.IndexOf('[');
            int end = command_text.LastIndexOf(']');
            string table_name = command_text.Substring(start + 1, end - start - 1);

            OleDbConnection connection = SelectCommand.Connection;
            // The connection is opened and closed even when it was already open, whereas
            // DbDataAdapter.Fill leaves an open connection open.
            connection.Open();
            DataTable table;
            try
            {
                table = connection.ReadSheet(table_name);
            }
            finally
            {
                connection.Close();
            }
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }
    }
}
