// Processlib.ProcessData: lines of earlier vouchers with the quantity not yet taken, chosen in a two-list window.
using System;
using System.Data;
using FA.Global;

namespace Processlib
{
    public static partial class ProcessData
    {
        /// <summary>
        /// Collects lines of earlier vouchers that still have an open quantity. The steps are an
        /// optional filter prompt, a header query and a line query into one DataSet, then a browse
        /// window for the choice. The static flags and defaults set up those steps. dsImp is
        /// cleared at the start and set, with dvImp and dvImp1, only when the browse is confirmed,
        /// so a null dsImp means nothing was chosen.
        /// </summary>
        public static bool List2Browse, MultiSelect, AutoSelectCt, FormFilter, Ma_Kh_Visible;
        public static string SysID = "", Gridid = "", DfMa_kh = "";
        public static DateTime DfDFrom, DfDTo;
        public static DataSet dsImp;
        public static DataView dvImp, dvImp1;

        public static void GetDataFromPrevious(int type, string Table0, string Table1, string Filter, string ctFilter0, string Sum1,
            string Table2, string Table3, string FilterPrevious, string ct_Filter, string sum2, string stt_rec_pre, string ln_pre, string so_ct_pre,
            string fields_join_pre, string Filter_join, string fields_keycols, string fields_join)
        {
            GetDataFromPrevious(type, Table0, Table1, Filter, ctFilter0, Sum1, Table2, Table3, FilterPrevious, ct_Filter, sum2, stt_rec_pre, ln_pre, so_ct_pre,
                fields_join_pre, Filter_join, fields_keycols, fields_join, "", "");
        }

        // Filter_di: not used by this program (its only caller passes ""); Filter_dataview: the whole SQL of the lines when not empty.
        // Tables "ph" (source headers having an open line) and "ct" (their open lines, so_luong = what is still open).
        public static void GetDataFromPrevious(int type, string Table0, string Table1, string Filter, string ctFilter0, string Sum1,
            string Table2, string Table3, string FilterPrevious, string ct_Filter, string sum2, string stt_rec_pre, string ln_pre, string so_ct_pre,
            string fields_join_pre, string Filter_join, string fields_keycols, string fields_join, string Filter_di, string Filter_dataview)
        {
            dsImp = null;
            string filter_hd = "";
            // Declining the filter prompt returns with dsImp null; otherwise its text is appended
            // after the parenthesised Filter.
            if (FormFilter && !AskFilter(out filter_hd))
                return;
            string filter_ph = "(" + Filter + ")" + filter_hd;
            string lines = Filter_dataview;
            if (string.IsNullOrEmpty(lines))
            {
                // ma_kho goes through to_jsonb, so a Table1 without that column gives NULL rather
                // than an error.
                string source = "SELECT a.stt_rec, a.ln, trim(h.so_ct) AS so_ct, h.ngay_ct, a.ma_vt, a.dvt, to_jsonb(a) ->> 'ma_kho' AS ma_kho, "
                    + Sum1 + " AS sl_nhap, 0 AS sl_xuat FROM " + Table1 + " a JOIN (SELECT stt_rec, so_ct, ngay_ct FROM " + Table0
                    + " WHERE (" + filter_ph + ")) h ON a.stt_rec = h.stt_rec WHERE (" + ctFilter0 + ")";
                // Quantities already taken by other vouchers' Table3 lines, tied to the source by
                // stt_rec_pre and ln_pre; the current voucher is excluded so what it took stays
                // available.
                string taken = "SELECT b." + stt_rec_pre + ", b." + ln_pre + ", NULL, NULL, NULL, NULL, NULL, 0, " + sum2 + " FROM " + Table3 + " b "
                    + "WHERE EXISTS (SELECT 1 FROM " + Table2 + " WHERE stt_rec = b.stt_rec AND (" + FilterPrevious + ")) AND (" + ct_Filter + ") "
                    + "AND b.stt_rec <> '" + voucherlib.voucherlib.curVoucherID.Replace("'", "''") + "'";
                // UNION ALL and GROUP BY net the two: a line of 10 with 4 and 3 taken gives
                // so_luong 3. Fully taken lines fail HAVING, and MAX takes header and item values
                // from the source rows, since taken rows carry NULL.
                lines = "SELECT a.*" + (string.IsNullOrEmpty(fields_keycols) ? "" : ", " + fields_keycols) + " FROM ("
                    + "SELECT 0 AS tag, a.stt_rec, a.ln, MAX(a.so_ct) AS so_ct, MAX(a.ngay_ct) AS ngay_ct, MAX(a.ma_vt) AS ma_vt, MAX(v.ten_vt) AS ten_vt, "
                    + "MAX(a.dvt) AS dvt, MAX(v.tk_vt) AS tk_vt, MAX(v.ma_vv) AS ma_vv, MAX(a.ma_kho) AS ma_kho, "
                    + "SUM(a.sl_nhap) AS sl_nhap_qt, SUM(a.sl_xuat) AS sl_xuat_qt, SUM(a.sl_nhap - a.sl_xuat) AS so_luong "
                    + "FROM (" + source + " UNION ALL " + taken + ") a LEFT JOIN dmvt v ON a.ma_vt = v.ma_vt "
                    + "GROUP BY a.stt_rec, a.ln HAVING SUM(a.sl_nhap - a.sl_xuat) > 0) a " + fields_join;
            }
            // Headers must pass the same filter and own an open line, so the lines query also runs
            // inside this one.
            string headers = "SELECT 0 AS tag, a.*" + (string.IsNullOrEmpty(fields_join_pre) ? "" : ", " + fields_join_pre)
                + " FROM (SELECT * FROM " + Table0 + " WHERE (" + filter_ph + ") AND stt_rec IN (SELECT stt_rec FROM (" + lines + ") x)) a " + Filter_join;
            DataSet data_set = new DataSet();
            Sql.SQLRetrieve(Public.cn, headers, "ph", ref data_set);
            Sql.SQLRetrieve(Public.cn, lines, "ct", ref data_set);
            // Headers sort by date and number, lines by voucher and line.
            DataView ph_view = new DataView(data_set.Tables["ph"], "", "ngay_ct, so_ct", DataViewRowState.CurrentRows);
            DataView ct_view = new DataView(data_set.Tables["ct"], "", "stt_rec, ln", DataViewRowState.CurrentRows);
            if (!Browse(ph_view, ct_view))
                return;
            dvImp = ph_view;
            dvImp1 = ct_view;
            dsImp = data_set;
        }
    }
}
