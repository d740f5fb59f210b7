// Lots of a voucher's lines: the lines whose item keeps lots (dmvt.lo_yn) and the voucher's lots with their stock.
using System;
using System.Collections.Generic;
using System.Data;
using FA.Global;

namespace MgBatch
{
    public static class MgBatch
    {
        /// <summary>null when no line's item keeps lots, or (viewMode false: at Save) when every line's lots cover it.</summary>
        public static DataSet GetItemBatch(string ma_ct, DataView dv, DataView dvLo, bool viewMode)
        {
            DataTable item = Detail.GetItems(dv, "lo_yn");
            if (item == null) return null;
            DataTable batch = Detail.GetRows(dvLo, item, "batch");
            foreach (DataRow r in batch.Rows) SetStock(r);
            Detail.Recount(item, batch, false);
            if (!viewMode && Public.Get_Int(item.Compute("SUM(t_opened)", "1=1")) == 0) return null;
            DataSet ds = new DataSet();
            ds.Tables.Add(item);
            ds.Tables.Add(batch);
            return ds;
        }

        /// <summary>ton13: the lot's stock today in the lot's warehouse (stock ledger, incdlo), in the lot's unit.</summary>
        internal static void SetStock(DataRow r)
        {
            string ma_lo = Public.Get_String(r["ma_lo"]);
            decimal ton = 0;
            if (ma_lo != "")
            {
                string today = Public.Convert_to_en_US(DateTime.Now);
                ton = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(ton_cuoi) FROM incdlo ('" + today + "', '" + today
                    + "', 'ma_vt in (select ma_vt from dmvt where ma_vt = ''" + Q(Q(r["ma_vt"])) + "'')', '1=1', 'ma_kho in (select ma_kho from dmkho where ma_kho = ''"
                    + Q(Q(r["ma_kho"])) + "'')', '1=1', '3', '0') WHERE ma_lo = '" + Q(ma_lo) + "'"));
                decimal he_so = Public.Get_Decimal(r["he_so"]);
                if (he_so != 0 && he_so != 1) ton = FA.Global.Math.Round(ton / he_so, Options.Int("M_ROUND_SL"));
            }
            r["ton13"] = ton;
        }

        internal static string Q(object value)
        {
            return Public.Get_String(value).Replace("'", "''");
        }
    }

    /// <summary>What the lot and serial windows share: the lines that need them, their rows, what is still open.</summary>
    internal static class Detail
    {
        internal static DataTable GetItems(DataView lines, string flag)
        {
            List<string> codes = new List<string>();
            foreach (DataRowView rv in lines)
            {
                string ma_vt = "'" + MgBatch.Q(rv["ma_vt"]) + "'";
                if (!codes.Contains(ma_vt)) codes.Add(ma_vt);
            }
            if (codes.Count == 0) return null;
            Dictionary<string, string> kept = new Dictionary<string, string>();
            foreach (DataRow r in Sql.SQLRetrieve(Public.cn, "SELECT ma_vt, ten_vt FROM dmvt WHERE " + flag + " = 1 AND ma_vt IN (" + string.Join(", ", codes) + ")").Rows)
                kept[Public.Get_String(r["ma_vt"])] = Public.Get_String(r["ten_vt"]);
            if (kept.Count == 0) return null;

            DataTable item = new DataTable("item");
            foreach (string c in new[] { "stt_rec", "ma_vt", "ten_vt", "dvt", "ma_kho" }) item.Columns.Add(c, typeof(string));
            item.Columns.Add("ln_item", typeof(int));
            item.Columns.Add("he_so", typeof(decimal));
            item.Columns.Add("so_luong", typeof(decimal));
            item.Columns.Add("t_opened", typeof(int));
            foreach (DataRowView rv in lines)
            {
                string ma_vt = Public.Get_String(rv["ma_vt"]);
                if (!kept.ContainsKey(ma_vt)) continue;
                item.Rows.Add(rv["stt_rec"], ma_vt, kept[ma_vt], rv["dvt"], rv["ma_kho"], Public.Get_Int(rv["ln"]),
                    Public.Get_Decimal(rv["he_so"]), Public.Get_Decimal(rv["so_luong"]), 1);
            }
            return item;
        }

        /// <summary>The voucher's rows (lots or serials) of the item lines, with the line's warehouse, unit and factor.</summary>
        internal static DataTable GetRows(DataView view, DataTable item, string name)
        {
            DataTable t = view.Table.Clone();
            t.TableName = name;
            foreach (DataRowView rv in view)
            {
                DataRow[] it = item.Select("ln_item = " + Public.Get_Int(rv["ln_item"]) + " AND ma_vt = '" + MgBatch.Q(rv["ma_vt"]) + "'");
                if (it.Length == 0) continue;
                DataRow r = t.Rows.Add(rv.Row.ItemArray);
                CopyLine(r, it[0]);
            }
            t.AcceptChanges();
            return t;
        }

        internal static void CopyLine(DataRow r, DataRow item)
        {
            foreach (string c in new[] { "stt_rec", "ln_item", "ma_vt", "ma_kho", "dvt", "he_so" })
                if (r.Table.Columns.Contains(c)) r[c] = item[c];
        }

        /// <summary>A row added in the window: the current line's keys, "" and 0 where the table's columns would be empty.</summary>
        internal static void NewRow(DataRow r, DataRow item)
        {
            foreach (DataColumn c in r.Table.Columns)
                if (c.DataType == typeof(string)) r[c] = "";
                else if (c.DataType != typeof(DateTime) && c.DataType != typeof(bool)) r[c] = 0;
            CopyLine(r, item);
            if (r.Table.Columns.Contains("ln")) r["ln"] = Public.Get_Int(r.Table.Compute("MAX(ln)", "")) + 1;
        }

        /// <summary>t_opened = 1 while the line's lots (their quantities) or serials (their count) differ from its quantity; ok_yn on each lot with a code and a quantity.</summary>
        internal static void Recount(DataTable item, DataTable rows, bool serial)
        {
            if (!serial)
                foreach (DataRow r in rows.Select())
                {
                    int ok = (Public.Get_String(r["ma_lo"]) != "" || Public.Get_String(r["ma_vi_tri"]) != "") && Public.Get_Decimal(r["so_luong"]) != 0 ? 1 : 0;
                    if (Public.Get_Int(r["ok_yn"]) != ok || r["ok_yn"] == DBNull.Value) r["ok_yn"] = ok;
                }
            foreach (DataRow it in item.Rows)
            {
                string f = "ln_item = " + Public.Get_Int(it["ln_item"]);
                decimal got = serial ? Public.Get_Decimal(rows.Compute("COUNT(ln_item)", f + " AND ISNULL(so_seri_vt, '') <> ''"))
                                     : Public.Get_Decimal(rows.Compute("SUM(so_luong)", f + " AND ok_yn = 1"));
                int opened = got == Public.Get_Decimal(it["so_luong"]) ? 0 : 1;
                if (Public.Get_Int(it["t_opened"]) != opened) it["t_opened"] = opened;
            }
        }
    }
}
