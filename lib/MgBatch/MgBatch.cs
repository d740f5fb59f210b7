// Lots of a voucher's lines whose item keeps lots, with their stock; Detail is what the lot and serial windows share.
using System;
using System.Collections.Generic;
using System.Data;
using FA.Global;

namespace MgBatch
{
    /// <summary>
    /// Builds, for a voucher's lines, an 'item' table of the lines whose material carries the given
    /// flag in dmvt, plus a table of their lot or serial rows matched by ln_item and ma_vt. Lot
    /// rows get today's stock. Recount sets each row's ok_yn and each line's t_opened by comparing
    /// the rows' total with the line quantity. The lot and serial windows reuse NewRow and Recount
    /// while editing.
    /// </summary>
    public static class MgBatch
    {
        public static DataSet GetItemBatch(string ma_ct, DataView dv, DataView dvLo, bool viewMode)
        {
            return Detail.GetItemRows(dv, dvLo, false, viewMode);
        }

        // ton13: the lot's stock today in its warehouse, in the lot's unit.
        internal static void SetStock(DataRow lot)
        {
            string ma_lo = Public.Get_String(lot["ma_lo"]);
            decimal ton = 0;
            // A row without a lot code gets 0 with no query.
            if (ma_lo != "")
            {
                string today = Public.Convert_to_en_US(DateTime.Now);
                // ma_vt and ma_kho sit inside a quoted filter argument, so they are escaped twice
                // and one quote becomes four; ma_lo in the outer WHERE is escaped once.
                ton = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(ton_cuoi) FROM incdlo ('" + today + "', '" + today
                    + "', 'ma_vt in (select ma_vt from dmvt where ma_vt = ''" + SqlText(SqlText(lot["ma_vt"]))
                    + "'')', '1=1', 'ma_kho in (select ma_kho from dmkho where ma_kho = ''" + SqlText(SqlText(lot["ma_kho"]))
                    + "'')', '1=1', '3', '0') WHERE ma_lo = '" + SqlText(ma_lo) + "'"));
                decimal he_so = Public.Get_Decimal(lot["he_so"]);
                // A factor of 0 or 1 leaves the stock as it is; otherwise the stock is divided and
                // rounded to M_ROUND_SL decimals, e.g. 120 with he_so 12 gives 10.
                if (he_so != 0 && he_so != 1)
                    ton = FA.Global.Math.Round(ton / he_so, Options.Int("M_ROUND_SL"));
            }
            lot["ton13"] = ton;
        }

        internal static string SqlText(object value)
        {
            return Public.Get_String(value).Replace("'", "''");
        }
    }

    internal static class Detail
    {
        // null when no line keeps lots (serials), or (at Save) when every line's lots (serials) cover it.
        internal static DataSet GetItemRows(DataView lines, DataView rows_view, bool serial, bool viewMode)
        {
            // seri_yn selects items kept by serial, lo_yn items kept by lot.
            DataTable item = GetItems(lines, serial ? "seri_yn" : "lo_yn");
            if (item == null)
                return null;
            DataTable rows = GetRows(rows_view, item, serial ? "seri" : "batch");
            if (!serial)
                foreach (DataRow lot in rows.Rows)
                    MgBatch.SetStock(lot);
            Recount(item, rows, serial);
            // In view mode the tables are returned even when every line is covered.
            if (!viewMode && Public.Get_Int(item.Compute("SUM(t_opened)", "1=1")) == 0)
                return null;
            DataSet item_rows = new DataSet();
            item_rows.Tables.Add(item);
            item_rows.Tables.Add(rows);
            return item_rows;
        }

        internal static DataTable GetItems(DataView lines, string flag)
        {
            // Distinct codes, already quoted for the IN list; lines A, B, A give 'A', 'B'.
            List<string> codes = new List<string>();
            foreach (DataRowView line in lines)
            {
                string ma_vt = "'" + MgBatch.SqlText(line["ma_vt"]) + "'";
                if (!codes.Contains(ma_vt))
                    codes.Add(ma_vt);
            }
            if (codes.Count == 0)
                return null;
            Dictionary<string, string> kept = new Dictionary<string, string>();
            // A code missing from dmvt, or without the flag set to 1, drops out.
            foreach (DataRow row in Sql.SQLRetrieve(Public.cn, "SELECT ma_vt, ten_vt FROM dmvt WHERE " + flag + " = 1 AND ma_vt IN ("
                + string.Join(", ", codes) + ")").Rows)
                kept[Public.Get_String(row["ma_vt"])] = Public.Get_String(row["ten_vt"]);
            if (kept.Count == 0)
                return null;

            // One item row per qualifying line, in the view's order, with its ln kept as ln_item;
            // t_opened starts at 1 until Recount sets it.
            DataTable item = new DataTable("item");
            foreach (string column in new[] { "stt_rec", "ma_vt", "ten_vt", "dvt", "ma_kho" })
                item.Columns.Add(column, typeof(string));
            item.Columns.Add("ln_item", typeof(int));
            item.Columns.Add("he_so", typeof(decimal));
            item.Columns.Add("so_luong", typeof(decimal));
            item.Columns.Add("t_opened", typeof(int));
            foreach (DataRowView line in lines)
            {
                string ma_vt = Public.Get_String(line["ma_vt"]);
                if (!kept.ContainsKey(ma_vt))
                    continue;
                item.Rows.Add(line["stt_rec"], ma_vt, kept[ma_vt], line["dvt"], line["ma_kho"], Public.Get_Int(line["ln"]),
                    Public.Get_Decimal(line["he_so"]), Public.Get_Decimal(line["so_luong"]), 1);
            }
            return item;
        }

        internal static DataTable GetRows(DataView view, DataTable item, string name)
        {
            // Clone copies the columns only, so the result starts empty with the view's schema.
            DataTable rows = view.Table.Clone();
            rows.TableName = name;
            foreach (DataRowView row in view)
            {
                // A row is kept only if an item line has its ln_item and ma_vt; the first such
                // line supplies the keys.
                DataRow[] lines = item.Select("ln_item = " + Public.Get_Int(row["ln_item"]) + " AND ma_vt = '" + MgBatch.SqlText(row["ma_vt"]) + "'");
                if (lines.Length == 0)
                    continue;
                CopyLine(rows.Rows.Add(row.Row.ItemArray), lines[0]);
            }
            // The copies start Unchanged, so only later edits show as changes, such as ton13 from
            // SetStock.
            rows.AcceptChanges();
            return rows;
        }

        internal static void CopyLine(DataRow row, DataRow item)
        {
            // Only columns the row's table has are copied, so the lot and serial tables share
            // this.
            foreach (string column in new[] { "stt_rec", "ln_item", "ma_vt", "ma_kho", "dvt", "he_so" })
                if (row.Table.Columns.Contains(column))
                    row[column] = item[column];
        }

        /// <summary>
        /// A new row gets "" in string columns and 0 in other columns except dates and booleans,
        /// then the line's keys, then an ln one past the table's largest.
        /// </summary>
        internal static void NewRow(DataRow row, DataRow item)
        {
            foreach (DataColumn column in row.Table.Columns)
            {
                if (column.DataType == typeof(string))
                    row[column] = "";
                else if (column.DataType != typeof(DateTime) && column.DataType != typeof(bool))
                    row[column] = 0;
            }
            CopyLine(row, item);
            if (row.Table.Columns.Contains("ln"))
                row["ln"] = Public.Get_Int(row.Table.Compute("MAX(ln)", "")) + 1;
        }

        // t_opened = 1 while the line's lots (their quantity) or serials (their count) differ from its quantity.
        internal static void Recount(DataTable item, DataTable rows, bool serial)
        {
            if (!serial)
                foreach (DataRow lot in rows.Select())
                {
                    // A lot counts when it has a lot code or a location and a nonzero quantity;
                    // lot 'L1' with quantity 0 gets ok_yn 0.
                    int ok = (Public.Get_String(lot["ma_lo"]) != "" || Public.Get_String(lot["ma_vi_tri"]) != "")
                        && Public.Get_Decimal(lot["so_luong"]) != 0 ? 1 : 0;
                    if (Public.Get_Int(lot["ok_yn"]) != ok || lot["ok_yn"] == DBNull.Value)
                        lot["ok_yn"] = ok;
                }
            foreach (DataRow line in item.Rows)
            {
                string filter = "ln_item = " + Public.Get_Int(line["ln_item"]);
                // Serials count rows with a non-empty so_seri_vt; lots add the so_luong of rows
                // with ok_yn 1, so lots of 3 and 2 close a line of 5.
                decimal got = serial ? Public.Get_Decimal(rows.Compute("COUNT(ln_item)", filter + " AND ISNULL(so_seri_vt, '') <> ''"))
                                     : Public.Get_Decimal(rows.Compute("SUM(so_luong)", filter + " AND ok_yn = 1"));
                // The match is exact, so 4.999 against 5 leaves the line open.
                int opened = got == Public.Get_Decimal(line["so_luong"]) ? 0 : 1;
                if (Public.Get_Int(line["t_opened"]) != opened)
                    line["t_opened"] = opened;
            }
        }
    }
}
