/*
 * Recalculates the detail lines of a voucher form as cells are edited, and keeps the header totals
 * in step. GridCt_AfterEdit reads the edited row and the header row drvPh, then branches on the
 * edited column. It fills the dependent fields from lookups and database queries, and ends with
 * UpdateTotal for most columns. The methods share static state in voucherlib.voucherlib: drvPh,
 * curVoucherID, ListDataTables and ListDataViews, Ty_Gia and Ma_Nt. The rest of the file opens a
 * reusable search dialog, binds the two detail grids, reprices every row when txtTy_Gia changes,
 * and copies current text box values into OldValue.
 */
using System;
using FA;
using FA.Form;
using FA.Global;
using System.Data;
using voucherlib;
using polib;
using solib;
using C1.Win.C1FlexGrid;
using Math = FA.Global.Math;

namespace voucher
{
    public partial class voucher : FA.Form.Control.FAForm
    {
        //Grid
        void GridCt_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Runs after a detail cell is edited. Every row field is read up front into locals.
            // The branches below then assign each recomputed value to both the local and drv in
            // one statement, so later steps in the same branch use the new figure.
            FA.Form.Control.FAGrid g = sender as FA.Form.Control.FAGrid;
            DataRowView drv = g.Rows[e.Row].DataSource as DataRowView;
            string ma_vt = Public.Get_String(drv["ma_vt"]);
            string _ma_vt = Public.Get_String(drv["ma_vt1"]);
            string dvt = Public.Get_String(drv["dvt"]);
            decimal he_so = Public.Get_Decimal(drv["he_so"]);
            string ma_kho = Public.Get_String(drv["ma_kho"]);
            string ma_vv = Public.Get_String(drv["ma_vv"]);
            string ma_bp = Public.Get_String(drv["ma_bp"]);
            string ma_cp = Public.Get_String(drv["ma_cp"]);
            decimal so_luong = Public.Get_Decimal(drv["so_luong"]);
            decimal so_luong1 = Public.Get_Decimal(drv["so_luong1"]);
            decimal gia = Public.Get_Decimal(drv["gia"]);
            decimal gia_nt = Public.Get_Decimal(drv["gia_nt"]);
            decimal tien = Public.Get_Decimal(drv["tien"]);
            decimal tien_nt = Public.Get_Decimal(drv["tien_nt"]);
            decimal ton13 = Public.Get_Decimal(drv["ton13"]);
            string _stt_rec_dxv = Public.Get_String(drv["stt_rec_dxv"]);
            int _ln_dxv = Public.Get_Int(drv["ln_dxv"]);

            // Header fields come from the shared drvPh. ma_gd and ma_kh are used only by the ma_gd
            // == 6 stock queries below.
            DateTime ngay_ct = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            string ma_kh = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            
            string _stt_rec_pd1 = Public.Get_String(drv["stt_rec_pd1"]);
            int _ln_pd1_2 = Public.Get_Int(drv["ln_pd1_2"]);
            int _ln_pd1 = Public.Get_Int(drv["ln_pd1"]);

            string _stt_rec_pd12 = Public.Get_String(drv["stt_rec_pd12"]);
            int _ln_pd12_item = Public.Get_Int(drv["ln_pd12_item"]);
            int _ln_pd12 = Public.Get_Int(drv["ln_pd12"]);
            decimal so_luong_sp = Public.Get_Decimal(drv["so_luong_sp"]);

            // Each branch first compares the new cell value with g.Tag and leaves at once when
            // they are equal, so nothing is recalculated. Branches that end in return skip
            // UpdateTotal, and those that end in break run it.
            switch (g.Cols[e.Col].Name.ToLower())
            {
                case "so_luong_sp":
                    if (so_luong_sp == Public.Get_Decimal(g.Tag)) return;
                    // so_luong is scaled from so_luong_sp. The source is the linked stt_rec_pd1
                    // line if there is one, else the stt_rec_pd12 line, else zero. A zero divisor
                    // gives zero instead of dividing. Example: so_luong_sp 50, divisor 100 and
                    // ct87 so_luong 20 give 50 / 100 * 20 = 10, rounded to M_ROUND_SL.
                    if (_stt_rec_pd1 != "")
                    {
                        decimal _sl_tp_that = Public.Get_Decimal(Sql.GetValue(Public.cn, "ct87sp", "so_luong", "stt_rec = '" + SqlText(_stt_rec_pd1) + "' AND ln ='" + _ln_pd1_2 + "'"));
                        decimal _so_luong_tp = Public.Get_Decimal(Sql.GetValue(Public.cn, "ct87", "so_luong", "stt_rec = '" + SqlText(_stt_rec_pd1) + "' AND ln_item =" + _ln_pd1_2 + " AND ln =" + _ln_pd1));
                        drv["so_luong"] = so_luong = _sl_tp_that == 0 ? 0 : Math.Round(so_luong_sp / _sl_tp_that * _so_luong_tp, Options.Int("M_ROUND_SL"));
                    }
                    else if (_stt_rec_pd12 != "")
                    {
                        decimal _sl_tp_ke_hoach = Public.Get_Decimal(Sql.GetValue(Public.cn, "ct87", "so_luong_sp", "stt_rec = '" + SqlText(_stt_rec_pd12) + "' AND ln =" + _ln_pd12 + " AND ln_item =" + _ln_pd12_item));
                        decimal _so_luong_tp = Public.Get_Decimal(Sql.GetValue(Public.cn, "ct87", "so_luong", "stt_rec = '" + SqlText(_stt_rec_pd12) + "' AND  ln =" + _ln_pd12 + " AND ln_item =" + _ln_pd12_item));
                        drv["so_luong"] = so_luong = _sl_tp_ke_hoach == 0 ? 0 : Math.Round(so_luong_sp / _sl_tp_ke_hoach * _so_luong_tp, Options.Int("M_ROUND_SL"));
                    }
                    else
                    {
                        drv["so_luong"] = so_luong = 0;
                    }
                    // The dependent fields are rebuilt from the new so_luong: with he_so 12,
                    // so_luong 10 gives so_luong1 120. tien_nt is first rounded with
                    // M_ROUND_TIEN_NT, but when Ma_Nt equals M_MA_NT0 it is redone with
                    // M_ROUND_TIEN.
                    drv["so_luong1"] = so_luong1 = so_luong * he_so;
                    drv["tien"] = tien = Math.Round(so_luong * gia, Options.Int("M_ROUND_TIEN"));
                    drv["tien_nt"] = tien_nt = Math.Round(so_luong * gia_nt, Options.Int("M_ROUND_TIEN_NT"));
                    if (voucherlib.voucherlib.Ma_Nt == Options.Str("M_MA_NT0")) drv["tien_nt"] = tien_nt = Math.Round(so_luong * gia_nt, Options.Int("M_ROUND_TIEN"));
                    break;
                case "ma_kho":
                    if (ma_kho == Public.Get_String(g.Tag)) return;
                    // ton13 is fetched for the new ma_kho. When ma_gd is 6, that value is replaced
                    // by the get_ton13_gc result for the current year and ma_kh. Either result is
                    // then divided by he_so when he_so is not zero, so 240 with he_so 12 becomes
                    // 20.
                    drv["ton13"] = ton13 = Stock.Get_Ton13(ma_kho, ma_vt, df.st_recalc == 1);
                    if (ma_gd == 6)
                    {
                        drv["ton13"] = ton13 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn,"SELECT * FROM get_ton13_gc(" + DateTime.Now.Year + "::integer, '" + SqlText(ma_vt) + "', '" + SqlText(ma_kho) + "', '" + SqlText(ma_kh) + "')"));
                    }
                    if (he_so != 0) drv["ton13"] = ton13 = Math.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                    // When the current voucher has more than one line, the user is asked whether
                    // to copy this ma_kho to every line. Each line then gets its own ton13,
                    // computed with that line's ma_vt and he_so. The RowFilter set on
                    // ListDataViews[1] stays in place after the loop.
                    if (Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("COUNT(ma_vt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) > 1)
                    {
                        if (Msg.Question(Message.Str("M02"), 2) == 1)
                        {
                            voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                            foreach (DataRowView drv1 in voucherlib.voucherlib.ListDataViews[1])
                            {
                                drv1.BeginEdit();
                                drv1["ma_kho"] = ma_kho;
                                drv1["ton13"] = ton13 = Stock.Get_Ton13(ma_kho, Public.Get_String(drv1["ma_vt"]), df.st_recalc == 1);
                                if (ma_gd == 6)
                                {
                                    drv1["ton13"] = ton13 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT * FROM get_ton13_gc(" + DateTime.Now.Year + "::integer, '" + SqlText(drv1["ma_vt"]) + "', '" + SqlText(ma_kho) + "', '" + SqlText(ma_kh) + "')"));
                                }
                                if (Public.Get_Decimal(drv1["he_so"]) != 0)
                                {
                                    drv1["ton13"] = ton13 = Math.Round(ton13 / Public.Get_Decimal(drv1["he_so"]), Options.Int("M_ROUND_SL"));
                                }
                                drv1.EndEdit();
                            }
                        }
                    }
                    // A ma_kho change does not alter so_luong or tien, so the totals are not
                    // recomputed.
                    return;
                case "ma_vt":
                    if (ma_vt == Public.Get_String(g.Tag)) return;
                    // Two subqueries restrict the item lookup to ma_vt values found in dmbom1 or
                    // dmbom4 under a dmbom entry. That entry must match ma_vv when ma_vv is set,
                    // and must have status '1'.
                    string lookup_filter1 = "ma_vt IN(SELECT ma_vt FROM dmbom1 WHERE EXISTS(SELECT 1 FROM dmbom WHERE dmbom1.ma_cau_truc = ma_cau_truc AND CASE WHEN '" + SqlText(ma_vv) + "' = '' THEN 1=1 ELSE ma_vv = '" + SqlText(ma_vv) + "' END) AND status = '1')";
                    string lookup_filter2 = "ma_vt IN(SELECT ma_vt FROM dmbom4 WHERE EXISTS(SELECT 1 FROM dmbom WHERE dmbom4.ma_cau_truc = ma_cau_truc AND CASE WHEN '" + SqlText(ma_vv) + "' = '' THEN 1=1 ELSE ma_vv = '" + SqlText(ma_vv) + "' END) AND status = '1')";

                    lookup_filter1 = string.Format(lookup_filter1, Public.Convert_to_en_US(Public.GetEmptyDate()), Public.Convert_to_en_US(ngay_ct));
                    lookup_filter2 = string.Format(lookup_filter2, Public.Convert_to_en_US(Public.GetEmptyDate()), Public.Convert_to_en_US(ngay_ct));
                    string lookup_filter = "(" + lookup_filter1 + " OR " + lookup_filter2 + ")";
                    // With no ma_vv, both BOM filters are discarded and the lookup only excludes
                    // items whose status is '0'.
                    if (ma_vv == "") lookup_filter = "status !='0'"; 
                    LookUpLib lookup = new LookUpLib(ma_vt, true, true, lookup_filter, "dmvt");
                    // Closing the lookup without a choice leaves the row unchanged, but break
                    // still runs UpdateTotal.
                    if (lookup.drvReturn == null) break;
                    drv["ma_vt"] = ma_vt = Public.Get_String(lookup.drvReturn["ma_vt"]);
                    drv["ten_vt"] = lookup.drvReturn["ten_vt"];
                    drv["ma_version"] = lookup.drvReturn["ma_version"];
                    // ma_vt1 and ten_vt1 are filled only when ma_vt1 was empty, so an existing
                    // ma_vt1 survives a change of ma_vt.
                    if (_ma_vt == "")
                    {
                        drv["ma_vt1"] = ma_vt;
                        drv["ten_vt1"] = lookup.drvReturn["ten_vt"];
                    }
                    drv["dvt"] = dvt = Public.Get_String(lookup.drvReturn["dvt"]);
                    // he_so is read from dmqddvt for the item and its dvt. A missing or zero value
                    // becomes 1, which keeps later divisions by he_so defined.
                    drv["he_so"] = he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(ma_vt) + "' and dvt = '"+SqlText(dvt)+"'"));
                    if (he_so == 0) drv["he_so"] = he_so = 1;
                    drv["tk_vt"] = lookup.drvReturn["tk_vt"];
                    drv["ma_kho"] = ma_kho = Public.Get_String(lookup.drvReturn["ma_kho"]);
                    if (tk_no != string.Empty){drv["ma_nx"] = tk_no;}
                    // Without a ma_kho, ton13 is taken over df.ds_kho13. Unlike the other
                    // branches, these two calls omit the st_recalc argument.
                    if (ma_kho == string.Empty) drv["ton13"] = ton13 = Stock.Get_Ton13(df.ds_kho13, ma_vt);
                    else drv["ton13"] = ton13 = Stock.Get_Ton13(ma_kho, ma_vt);
                    if (ma_gd == 6)
                    {
                        drv["ton13"] = ton13 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT * FROM get_ton13_gc(" + DateTime.Now.Year + "::integer, '" + SqlText(ma_vt) + "', '" + SqlText(ma_kho) + "', '" + SqlText(ma_kh) + "')"));
                    }
                    // The price source depends on txbMa_bang_gia. "01" takes gia_mua from the
                    // lookup row. "02" and "03" take gia_mua2 or gia_net2 from the last purchase
                    // for the header ma_dvcs. Any other value, or no last purchase, keeps the
                    // row's existing gia_nt and gia.
                    string bang_gia = Public.Get_String(txbMa_bang_gia.SelectedValue);
                    if (bang_gia == "01")
                    {
                        gia_nt = Public.Get_Decimal(lookup.drvReturn["gia_mua"]);
                        gia = Math.Round(gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                    }
                    else if (bang_gia == "02")
                    {
                        DataRowView _drv = PoPrice.GetLastPurchasePrice(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), ma_vt);
                        if (_drv != null)
                        {
                            gia_nt = Public.Get_Decimal(_drv["gia_mua2"]);
                            gia = Math.Round(gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                        }
                    }
                    else if (bang_gia == "03")
                    {
                        DataRowView _drv = PoPrice.GetLastPurchasePrice(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), ma_vt);
                        if (_drv != null)
                        {
                            gia_nt = Public.Get_Decimal(_drv["gia_net2"]);
                            gia = Math.Round(gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                        }
                    }
                    // tien is derived from the rounded tien_nt rather than from gia. Example:
                    // gia_nt 2.5, so_luong 4 and Ty_Gia 24000 give tien_nt 10 and tien 240000.
                    tien_nt = Math.Round(gia_nt * so_luong, Options.Int("M_ROUND_TIEN_NT"));
                    tien = Math.Round(tien_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                    // When Ma_Nt equals M_MA_NT0, gia is set equal to gia_nt and tien_nt is
                    // rounded with M_ROUND_TIEN. tien keeps the value computed just above.
                    if (voucherlib.voucherlib.Ma_Nt == Options.Str("M_MA_NT0"))
                    {
                        gia = gia_nt;
                        tien_nt = Math.Round(gia_nt * so_luong, Options.Int("M_ROUND_TIEN"));
                    }
                    drv["gia_nt"] = gia_nt;
                    drv["gia"] = gia;
                    drv["tien_nt"] = tien_nt;
                    drv["tien"] = tien;
                    // This division applies to whichever ton13 was kept above, including the
                    // get_ton13_gc result.
                    if (he_so != 0) drv["ton13"] = ton13 = Math.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                    break;
                case "dvt":
                    if (dvt == Public.Get_String(g.Tag)) return;
                    // Only the dvt entries of dmqddvt for this ma_vt are offered. A cancelled
                    // lookup leaves the row as it was.
                    LookUpLib dvtLookup = new LookUpLib(dvt, true, true, "ma_vt = '" + SqlText(ma_vt) + "'", "dmqddvt");
                    if (dvtLookup.drvReturn == null) return;
                    drv["dvt"] = dvt = Public.Get_String(dvtLookup.drvReturn["dvt"]);
                    drv["he_so"] = he_so = Public.Get_Decimal(dvtLookup.drvReturn["he_so"]);
                    // ton13 is fetched again and divided by the new he_so. When he_so is zero, it
                    // is set to 1 and ton13 stays undivided. so_luong, so_luong1 and tien are not
                    // touched here, and the branch returns without updating totals.
                    if (ma_kho == string.Empty) drv["ton13"] = ton13 = Stock.Get_Ton13(df.ds_kho13, ma_vt, df.st_recalc == 1);
                    else drv["ton13"] = ton13 = Stock.Get_Ton13(ma_kho, ma_vt, df.st_recalc == 1);
                    if (he_so == 0) drv["he_so"] = he_so = 1;
                    else drv["ton13"] = ton13 = Math.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                    return;
                case "ma_bp":
                    if (ma_bp == Public.Get_String(g.Tag)) return;
                    // As with ma_kho, the user can copy ma_bp to every line of the current voucher
                    // once there is more than one line. Nothing else on those lines changes.
                    if (Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("COUNT(ma_vt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) > 1)
                    {
                        if (Msg.Question(Message.Str("M03"), 2) == 1)
                        {
                            voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                            foreach (DataRowView drv1 in voucherlib.voucherlib.ListDataViews[1])
                            {
                                drv1.BeginEdit();
                                drv1["ma_bp"] = ma_bp;
                                drv1.EndEdit();
                            }
                        }
                    }
                    return;
                case "ma_cp":
                    if (ma_cp == Public.Get_String(g.Tag)) return;
                    // Same pattern for ma_cp: after confirmation, the value is copied to every
                    // line of the current voucher, and the RowFilter stays set.
                    if (Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("COUNT(ma_vt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) > 1)
                    {
                        if (Msg.Question(Message.Str("M04"), 2) == 1)
                        {
                            voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                            foreach (DataRowView drv1 in voucherlib.voucherlib.ListDataViews[1])
                            {
                                drv1.BeginEdit();
                                drv1["ma_cp"] = ma_cp;
                                drv1.EndEdit();
                            }
                        }
                    }
                    return;
                case "ma_vv":
                    if (ma_vv == Public.Get_String(g.Tag)) return;
                    // The dmvv lookup has no restriction. ma_cd_gt is then set to the largest
                    // ma_cd_gt among dmvt items with this ma_vv.
                    LookUpLib lookup_vv = new LookUpLib(ma_vv, true, true, "1 = 1", "dmvv");
                    if (lookup_vv.drvReturn == null) return;
                    drv["ma_vv"] = ma_vv = Public.Get_String(lookup_vv.drvReturn["ma_vv"]);
                    drv["ten_vv"] = Public.Get_String(lookup_vv.drvReturn["ten_vv"]);
                    drv["ma_cd_gt"] = Public.Get_String(Sql.SQLExecuteScalar(Public.cn,"SELECT max(ma_cd_gt) FROM dmvt WHERE ma_vv = '"+SqlText(ma_vv)+"' group by ma_vv"));
                    return;
                case "so_luong":
                    if (so_luong == Public.Get_Decimal(g.Tag)) return;
                    // soluong_ton is declared in this case but is also assigned and used by the
                    // so_luong1 case, since both share the switch block scope.
                    decimal soluong_ton = 0;
                    // For a line linked to a Ctdxnvl line, the limit is that line's so_luong, and
                    // the used amount is the so_luong on other ct74 vouchers plus this one. Only
                    // headers whose status is not '0' count. Example: limit 100, others 70 and new
                    // 40 give 110 > 100, so the alert is shown and so_luong becomes 0.
                    if (_stt_rec_dxv != "")
                    {
                        soluong_ton = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT a.so_luong FROM Ctdxnvl a left join phdxnvl b ON a.stt_rec = b.stt_rec WHERE a.stt_rec = '" + SqlText(_stt_rec_dxv) + "' AND a.ln = " + _ln_dxv + " AND b.status <> '0'"));
                        decimal soluong_tontai = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(a.so_luong) FROM ct74 a left join ph74 b ON a.stt_rec = b.stt_rec WHERE a.stt_rec_dxv = '" + SqlText(_stt_rec_dxv) + "' AND a.ln_dxv = " + _ln_dxv + " AND a.stt_rec <> '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' AND b.status <> '0'"));
                        soluong_tontai = soluong_tontai + so_luong;
                        if (soluong_tontai > soluong_ton)
                        {
                            Msg.Alert(Message.Str("034"));
                            drv["so_luong"] = so_luong = 0;
                        }
                    }
                    // These fields are rebuilt after the check, so a so_luong reset to 0 also
                    // zeroes so_luong1, tien and tien_nt.
                    drv["so_luong1"] = so_luong1 = so_luong * he_so;
                    drv["tien"] = tien = Math.Round(so_luong * gia, Options.Int("M_ROUND_TIEN"));
                    drv["tien_nt"] = tien_nt = Math.Round(so_luong * gia_nt, Options.Int("M_ROUND_TIEN_NT"));
                    if (voucherlib.voucherlib.Ma_Nt == Options.Str("M_MA_NT0")) drv["tien_nt"] = tien_nt = Math.Round(so_luong * gia_nt, Options.Int("M_ROUND_TIEN"));
                    break;
                case "so_luong1":
                    if (so_luong1 == Public.Get_Decimal(g.Tag)) return;
                    // he_so is forced to 1 before dividing, and so_luong is left unrounded:
                    // so_luong1 120 with he_so 12 gives 10. The same limit check as the so_luong
                    // case follows.
                    if (he_so == 0) drv["he_so"] = he_so = 1;
                    drv["so_luong"] = so_luong = so_luong1 / he_so;
                    if (_stt_rec_dxv != "")
                    {
                        soluong_ton = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT a.so_luong FROM Ctdxnvl a left join phdxnvl b ON a.stt_rec = b.stt_rec WHERE a.stt_rec = '" + SqlText(_stt_rec_dxv) + "' AND a.ln = " + _ln_dxv + " AND b.status <> '0'"));
                        decimal soluong_tontai = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(a.so_luong) FROM ct74 a left join ph74 b ON a.stt_rec = b.stt_rec WHERE a.stt_rec_dxv = '" + SqlText(_stt_rec_dxv) + "' AND a.ln_dxv = " + _ln_dxv + " AND a.stt_rec <> '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' AND b.status <> '0'"));
                        soluong_tontai = soluong_tontai + so_luong;
                        if (soluong_tontai > soluong_ton)
                        {
                            Msg.Alert(Message.Str("034"));
                            drv["so_luong"] = so_luong = 0;
                        }
                    }
                    // so_luong1 is recomputed from so_luong, so it drops to 0 when the limit check
                    // has cleared so_luong.
                    drv["so_luong1"] = so_luong1 = so_luong * he_so;
                    drv["tien"] = tien = Math.Round(so_luong * gia, Options.Int("M_ROUND_TIEN"));
                    drv["tien_nt"] = tien_nt = Math.Round(so_luong * gia_nt, Options.Int("M_ROUND_TIEN_NT"));
                    if (voucherlib.voucherlib.Ma_Nt == Options.Str("M_MA_NT0")) drv["tien_nt"] = tien_nt = Math.Round(so_luong * gia_nt, Options.Int("M_ROUND_TIEN"));
                    break;
                case "gia_nt":
                    if (gia_nt == Public.Get_Decimal(g.Tag)) return;
                    // With a nonzero Ty_Gia, gia, tien_nt and tien are rebuilt. tien is built from
                    // the rounded gia, not from tien_nt. When Ty_Gia is zero, this block is
                    // skipped.
                    if (voucherlib.voucherlib.Ty_Gia != 0)
                    {
                        drv["gia"] = gia = Math.Round(gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                        drv["tien_nt"] = tien_nt = Math.Round(gia_nt * so_luong, Options.Int("M_ROUND_TIEN_NT"));
                        drv["tien"] = tien = Math.Round(gia * so_luong, Options.Int("M_ROUND_TIEN"));
                    }
                    // When Ma_Nt equals M_MA_NT0, gia equals gia_nt and tien equals tien_nt. This
                    // overrides the block above.
                    if (voucherlib.voucherlib.Ma_Nt == Options.Str("M_MA_NT0"))
                    {
                        drv["gia"] = gia = gia_nt;
                        drv["tien_nt"] = tien_nt = Math.Round(gia_nt * so_luong, Options.Int("M_ROUND_TIEN"));
                        drv["tien"] = tien = tien_nt;
                    }
                    break;
                case "gia":
                    if (gia == Public.Get_Decimal(g.Tag)) return;
                    // Only tien follows a gia edit; gia_nt and tien_nt keep their values.
                    drv["tien"] = tien = Math.Round(gia * so_luong, Options.Int("M_ROUND_TIEN"));
                    break;
               case "tien_nt":
                    if (tien_nt == Public.Get_Decimal(g.Tag)) return;
                    // tien is rebuilt from tien_nt and a nonzero Ty_Gia, or copied from tien_nt
                    // when Ma_Nt equals M_MA_NT0. gia and gia_nt are not changed.
                    if (voucherlib.voucherlib.Ty_Gia != 0)
                    {
                        drv["tien"] = tien = Math.Round(tien_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                    }
                    if (voucherlib.voucherlib.Ma_Nt == Options.Str("M_MA_NT0")) drv["tien"] = tien = tien_nt;
                    break;
                // An edit of tien changes no other field but still refreshes the totals.
                case "tien":
                    break;
                // Columns with no case here are left alone and do not refresh the totals.
                default:
                    return;
            }
            UpdateTotal();
        }
        #region Form
        /// <summary>
        /// Sums so_luong, tien and tien_nt over the detail table rows whose stt_rec equals
        /// curVoucherID. Each sum is written to both the drvPh header field and the matching total
        /// text box on frmVoucher.
        /// </summary>
        public void UpdateTotal()
        {
            voucherlib.voucherlib.drvPh["t_so_luong"] = ((voucherlib.voucherlib.frmVoucher as voucher).txtT_So_Luong).Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(so_luong)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_tien"] = ((voucherlib.voucherlib.frmVoucher as voucher).txtT_Tien).Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(tien)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_tien_nt"] = ((voucherlib.voucherlib.frmVoucher as voucher).txtT_Tien_Nt).Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(tien_nt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
        }
        public void Search()
        {
            // The search form is created once and kept in voucherlib.frmSearch. Later calls show
            // the same instance again as a modal dialog.
            if (voucherlib.voucherlib.frmSearch == null)
            {
                search frm = new search();
                frm.Text = SysMessage.Str("122");
                voucherlib.voucherlib.frmSearch = frm;
                voucherlib.voucherlib.frmSearch.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                voucherlib.voucherlib.frmSearch.MaximizeBox = false;
                voucherlib.voucherlib.frmSearch.MinimizeBox = false;
            }
            voucherlib.voucherlib.frmSearch.ShowDialog();
        }
        public void SetDBindings()
        {
            // Header text boxes bind to ListDataViews[0]. Grid 0 shows ListDataViews[1] with the
            // ct84 layout, and grid 1 shows ListDataViews[2] with the ctlo layout.
            DBindings.Set("txt", voucherlib.voucherlib.frmVoucher,voucherlib.voucherlib.ListDataViews[0]);
            voucherlib.voucherlib.ListGridDetails[0].SetDataBinding(voucherlib.voucherlib.ListDataViews[1], null, false);
            voucherlib.voucherlib.SetGridDefine(voucherlib.voucherlib.Ma_Ct, "ct84", voucherlib.voucherlib.ListGridDetails[0]);
            voucherlib.voucherlib.ListGridDetails[1].SetDataBinding(voucherlib.voucherlib.ListDataViews[2], null, false);
            voucherlib.voucherlib.SetGridDefine(voucherlib.voucherlib.Ma_Ct, "ctlo", voucherlib.voucherlib.ListGridDetails[1]);
        }
        public void vFCRate()
        {
            // Nothing is repriced unless txtTy_Gia differs from its OldValue.
            if (((voucherlib.voucherlib.txtTy_Gia).Value == (voucherlib.voucherlib.txtTy_Gia).OldValue))
            {
                return;
            }
            decimal newRate = Public.Get_Decimal((voucherlib.voucherlib.txtTy_Gia).Value);            
            // For each row visible in ListDataViews[1], gia and tien are rebuilt from gia_nt and
            // tien_nt at the new rate. Those two fields are left untouched. The rows covered are
            // those passing the view's current RowFilter.
            for (int i = 0; i < voucherlib.voucherlib.ListDataViews[1].Count; i++)
            {
                DataRowView rv = voucherlib.voucherlib.ListDataViews[1][i];
                decimal gia_nt = Public.Get_Decimal(rv["gia_nt"]);
                rv["gia"] = Math.Round(gia_nt * newRate, Options.Int("M_ROUND_GIA"));
                decimal tien_nt = Public.Get_Decimal(rv["tien_nt"]);
                rv["tien"] = Math.Round(tien_nt * newRate, Options.Int("M_ROUND_TIEN"));
            }
            // The header t_tien is recomputed from t_tien_nt times the new rate rather than summed
            // from the rows: t_tien_nt 10 at 24000 gives 240000.
            decimal t_tien_nt = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien_nt"]);
            ((voucherlib.voucherlib.frmVoucher as voucher).txtT_Tien).Value = voucherlib.voucherlib.drvPh["t_tien"] = Math.Round(t_tien_nt * newRate, Options.Int("M_ROUND_TIEN"));
        }
        /// <summary>
        /// After this call, OldValue equals Value for txtMa_Kh, txtMa_Nt and txtMa_Gd, so any
        /// comparison of the two on those boxes sees no change until the next edit.
        /// </summary>
        public void vTextRefresh()
        {
            (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.OldValue = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Value;
            (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Nt.OldValue = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Nt.Value;
            (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Gd.OldValue = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Gd.Value;
        }
        #endregion
    }
}
