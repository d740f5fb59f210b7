/*
 * Validates and saves, or deletes, the current stock-issue voucher held in the shared voucherlib
 * state: the header row drvPh, the detail view ListDataViews[1], the dataset dsVoucher,
 * curVoucherID and the mode flag M_MODE. Save runs its checks in a fixed order: grid and
 * empty-cell checks, then the ma_gd 2 production-order checks, then per-row checks against linked
 * documents and account flags, then batch and serial numbers, then the optional stock-balance
 * checks. Only after that does it call boVoucher.SaveData, and only a save that affected records
 * runs the queued phlhk status updates. Delete checks linked documents, asks once for
 * confirmation, then updates linked statuses on the server before removing and saving the header
 * row.
 */
using System;
using FA.Form.Control;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1FlexGrid;
using FA.Global;
using FA.Business;
using voucherlib;
using solib;

using C1.Win.C1List;
namespace voucher
{
    public partial class voucher:FA.Form.Control.FAForm
    {
        #region --Save() Button
        /// <summary>
        /// Stops at the first failed check, shows an alert and returns false. Returns true only
        /// when SaveData reports affected records, and then it also sets M_MODE to 'U'.
        /// </summary>
        public bool Save()
        {
            #region --Message(Xu ly)

            // Moves the selection of every detail grid to cell (1,1). Any exception here is
            // swallowed, so a grid that lacks that cell does not stop the save.
            try
            {
                for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
                {
                    voucherlib.voucherlib.ListGridDetails[i].Select(1, 1);
                }
            }
            catch
            { }
            // If this check fails, Save returns before the processing notice is shown.
            if (!voucherlib.voucherlib.CheckRowColEmpty())
                return false;
            voucherlib.voucherlib.SetNotify(Options.Str("m_process"));
            #endregion
            #region Tu dong tao xong ban thanh pham
            // ma_gd comes from the header row and action is the cboAction index. The first block
            // below runs only for ma_gd 2 with a non-zero action, and the stock block also needs a
            // non-zero action.
            int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            int action = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedIndex;

           

            string stt_rec_pd1 = string.Empty;
            string so_ct_pd1 = string.Empty;
            string ma_vt = string.Empty;
            string ten_vt = string.Empty;
            string ma_vv = string.Empty;

            DateTime ngay_ct;
            DateTime ngay_ct2;

            if (ma_gd == 2 && action != 0)
            {
                // Each detail row is checked against the production document it points to through
                // stt_rec_pd1.
                foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
                {
                    stt_rec_pd1 = Public.Get_String(dr["stt_rec_pd1"]);
                    so_ct_pd1 = Public.Get_String(dr["so_ct_pd1"]);
                    ma_vt = Public.Get_String(dr["ma_vt"]);
                    ten_vt = Public.Get_String(dr["ten_vt"]);
                    ma_vv = Public.Get_String(dr["ma_vv"]);


                    ngay_ct = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
                    // The date of the linked ph87 header is read here. A voucher dated earlier
                    // than that header is rejected.
                    ngay_ct2 = Public.Get_DateTime(Sql.GetValue(Public.cn, "ph87", "ngay_ct", "stt_rec ='" + SqlText(stt_rec_pd1) + "'"));

                    if (ngay_ct < ngay_ct2)
                    {
                        Msg.Alert("Ngày lệnh sản xuất không được lớn hơn ngày phiếu xuất !");
                        return false;
                    }

                    decimal so_luong_pd1 = Public.Get_Decimal(dr["so_luong"]);
                    // A zero so_luong is rejected here and again in the general loop at the later
                    // check, so ma_gd 2 rows meet this check twice.
                    if (so_luong_pd1 == 0)
                    {
                        Msg.Alert("Vật tư '" + Public.Get_String(dr["ten_vt"]) + "' có số lượng = 0. Không hợp lệ !");
                        return false;
                    }

                    // The ct87 match is checked only for rows that have both a stt_rec_pd1 link
                    // and a ma_vv.
                    if (stt_rec_pd1 != string.Empty && ma_vv != string.Empty)
                    {
                        string dieu_kien_cu = "ma_vt IN(SELECT ma_vt FROM dmbom1 WHERE status = '1' AND ma_sp = '{0}' AND (CASE WHEN ngay_ct1 = '{1}' THEN TRUE ELSE ngay_ct1 <= '{2}' END) AND (CASE WHEN ngay_ct2 = '{1}' THEN TRUE ELSE ngay_ct2 >= '{2}' END))";
                        string dieu_kien_moi = "ma_vt IN(SELECT ma_vt FROM dmbom4 WHERE status = '1' AND ma_sp = '{0}' AND (CASE WHEN ngay_hl1 = '{1}' THEN TRUE ELSE ngay_hl1 <= '{2}' END) AND (CASE WHEN ngay_hl2 = '{1}' THEN TRUE ELSE ngay_hl2 >= '{2}' END))";

                        dieu_kien_cu = string.Format(dieu_kien_cu, ma_vv, Public.Convert_to_en_US(Public.GetEmptyDate()), Public.Convert_to_en_US(ngay_ct));
                        dieu_kien_moi = string.Format(dieu_kien_moi, ma_vv, Public.Convert_to_en_US(Public.GetEmptyDate()), Public.Convert_to_en_US(ngay_ct));
                        string dieu_kien = "(" + dieu_kien_cu + " OR " + dieu_kien_moi + ")";
                        // Counts ct87 lines of the linked document that have the same ma_vt and
                        // ma_vv as the row. A count of 0 means the linked document has no such
                        // item for that ma_vv, and the save is rejected.
                        string squery = "SELECT COUNT(1) FROM ct87 WHERE ma_vt = '" + SqlText(ma_vt) + "' AND stt_rec ='" + SqlText(stt_rec_pd1) + "' and ma_vv='" + SqlText(ma_vv) + "'";

                        int count_row = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, squery));

                        if (count_row == 0)
                        {
                            string alert = "Vật tư :'" + ma_vt + " - " + ten_vt + "' Xuất cho v/v '" + ma_vv + "'. Không có trong Định mức --> không hợp lệ!";
                            Msg.Alert(alert);
                            return false;
                        }
                    }

                }
            }
            #endregion
            // The state below is filled across the general per-row loop. ma_cp_fa gathers item
            // codes, and lhk_status queues phlhk UPDATE statements that run only after a
            // successful save.
            string stt_rec_dxv = string.Empty;
            string stt_rec_lhk = string.Empty;
            string stt_rec_pd12 = string.Empty;
            string ma_nx = string.Empty;
            string ma_bp = string.Empty;
            decimal so_luong = 0m;
            int tk_vv = 0;
            int tk_cp = 0;
            int tk_bp = 0;
            int ln_dxv;
            int ln_pd12;
            int ln_pd1;
            int ln_pd1_2;
            int ln_lhk;
            string ma_cp = string.Empty;
            string ma_cp_fa = "";
            string lhk_status = "";
            // Every detail row goes through this loop, whatever the ma_gd.
            foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
            {

                stt_rec_dxv = Public.Get_String(row["stt_rec_dxv"]);
                ln_dxv = Public.Get_Int(row["ln_dxv"]);

                stt_rec_lhk = Public.Get_String(row["stt_rec_lhk"]);

                stt_rec_pd1 = Public.Get_String(row["stt_rec_pd1"]);
                stt_rec_pd12 = Public.Get_String(row["stt_rec_pd12"]);
                ln_pd12 = Public.Get_Int(row["ln_pd12"]);
                ln_pd1 = Public.Get_Int(row["ln_pd1"]);
                ln_pd1_2 = Public.Get_Int(row["ln_pd1_2"]);
                ln_lhk = Public.Get_Int(row["ln_lhk"]);
                so_luong = Public.Get_Decimal(row["so_luong"]);
                ma_vt = Public.Get_String(row["ma_vt"]);
                ma_cp = Public.Get_String(row["ma_cp"]);


                if (Public.Get_Decimal(row["so_luong"]) == 0)
                {
                    Msg.Alert("Vật tư '" + Public.Get_String(row["ten_vt"]) + "' có số lượng = 0. Không hợp lệ !");
                    return false;
                }

                // When dmvt.ma_cp_yn is 1, the row has no ma_cp and ma_gd is 2, 9 or 11, the item
                // code is appended with a trailing comma. Rows are not rejected one at a time, so
                // one alert can list them all.
                if ((Public.Get_Int(Sql.GetValue(Public.cn, "dmvt", "ma_cp_yn", "ma_vt = '" + SqlText(ma_vt) + "'")) == 1) && string.IsNullOrEmpty(ma_cp))
                {
                    if (ma_gd == 2 || ma_gd == 9 || ma_gd == 11)
                    {
                        ma_cp_fa = ma_cp_fa + ma_vt + ",";
                    }
                }
                if (stt_rec_dxv != "")
                {

                    // The voucher date must not be earlier than the date of the linked phdxnvl
                    // header.
                    if (Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]) < Public.Get_DateTime(Sql.GetValue(Public.cn, "phdxnvl", "ngay_ct", "stt_rec = '" + SqlText(stt_rec_dxv) + "'")))
                    {
                        Msg.Alert("Ngày chứng từ phiếu xuất kho không được nhỏ hơn ngày chứng từ phiếu yêu cầu xuất NVL !");
                        return false;
                    }
                    // This is the quantity on the linked ctdxnvl line, found by stt_rec and ln.
                    string strSql = "SELECT sum(so_luong) from ctdxnvl where stt_rec = '" + SqlText(stt_rec_dxv) + "' and ln = " + ln_dxv;

                    decimal so_luong_dxv = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, strSql));
                    // Sums the quantities already issued against the same ctdxnvl line by other
                    // ct84 vouchers whose header status is not '0'. The current voucher is
                    // excluded so that its saved lines are not counted twice.
                    strSql = "SELECT sum(a.so_luong) from ct84 a left join ph84 b on a.stt_rec = b.stt_rec where b.status <> '0' and a.stt_rec_dxv = '" + SqlText(stt_rec_dxv) + "' and a.ln_dxv = " + ln_dxv +
                               " and a.stt_rec <> '" + SqlText(voucherlib.voucherlib.curVoucherID) + "'";
                    decimal so_luong_pct = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, strSql));
                    so_luong_pct = so_luong_pct + Public.Get_Decimal(voucherlib.voucherlib.ListDataTables[1].Compute("SUM(so_luong)", "stt_rec = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' and stt_rec_dxv = '" + SqlText(stt_rec_dxv) + "' and ln_dxv = " + ln_dxv + ""));
                    if (so_luong_pct > so_luong_dxv)
                    {
                        MessageBox.Show("Số lượng vật tư " + ma_vt + " không được lớn hơn số lượng trên phiếu xuất yêu cầu NVL !");
                        return false;
                    }

                }

                if (stt_rec_lhk != "")
                {
                    // The total covers every ctlhk line of the linked document, not only line
                    // ln_lhk.
                    decimal so_luong_lhk = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(a.so_luong) FROM ctlhk a WHERE a.stt_rec = '" + SqlText(stt_rec_lhk) + "'"));
                    // Sums other active ct84 lines for this stt_rec_lhk and ln_lhk, leaving out
                    // the current voucher.
                    decimal so_luong1_lhk = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(a.so_luong) FROM ct84 a left join ph84 b ON a.stt_rec = b.stt_rec WHERE a.stt_rec_lhk = '" + SqlText(stt_rec_lhk) + "' AND a.ln_lhk = " + ln_lhk + " AND a.stt_rec <> '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' AND b.status <> '0'"));


                    // Adds this row's quantity, so hoan_thanh_lhk is what stays open after this
                    // voucher. The save is rejected when the used amount goes above the total.
                    so_luong1_lhk = so_luong1_lhk + so_luong;
                    decimal hoan_thanh_lhk = so_luong_lhk - so_luong1_lhk;
                    if (so_luong1_lhk > so_luong_lhk)
                    {
                        Msg.Alert("Vật tư '" + row["ten_vt"] + "' không được vượt quá SL duyệt so với lệnh hạ khổ !");
                        return false;
                    }

                    decimal so_luong_lhk1 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(a.so_luong) FROM ctlhk1 a WHERE a.stt_rec = '" + SqlText(stt_rec_lhk) + "'"));
                    // The same remainder is computed for ctlhk1 against ct74 lines, but this row's
                    // quantity is not added here.
                    decimal so_luong1_lhk1 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(a.so_luong) FROM ct74 a left join ph74 b ON a.stt_rec = b.stt_rec WHERE a.stt_rec_lhk = '" + SqlText(stt_rec_lhk) + "' AND a.ln_lhk = " + ln_lhk + " AND a.stt_rec <> '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' AND b.status <> '0'"));


                    decimal hoan_thanh_lhk1 = so_luong_lhk1 - so_luong1_lhk1;

                    // Status UPDATEs are only queued here and run after SaveData. When both
                    // remainders are 0, only '4' is queued.
                    if (hoan_thanh_lhk == 0 || hoan_thanh_lhk1 == 0)
                    {
                        string strSql1 = "update phlhk set status = '4'" + "where stt_rec = '" + SqlText(stt_rec_lhk) + "'";
                        lhk_status += strSql1 + ";";

                    }
                    // When exactly one remainder is 0, '4' is queued and then '3', so '3' is
                    // applied last. Example: 0 and 5 gives '4' then '3'. When neither remainder is
                    // 0, only '3' is queued. Later rows append after earlier ones, so for the same
                    // stt_rec_lhk the last row wins.
                    if ((hoan_thanh_lhk != 0 && hoan_thanh_lhk1 == 0) || (hoan_thanh_lhk == 0 && hoan_thanh_lhk1 != 0) || (hoan_thanh_lhk1 != 0 && hoan_thanh_lhk != 0))
                    {
                        string strSql1 = "update phlhk set status = '3'" + "where stt_rec = '" + SqlText(stt_rec_lhk) + "'";
                        lhk_status += strSql1 + ";";
                    }
                }

                ma_nx = Public.Get_String(row["ma_nx"]);
                ma_vv = Public.Get_String(row["ma_vv"]);
                // Reads the vv_yn flag of account ma_nx in dmtk0. When it is 1, the row must carry
                // a ma_vv. The alert formats message M01 with the account and a label picked by
                // Public.M_LAN.
                tk_vv = Public.Get_Int(Sql.GetValue(Public.cn, "dmtk0", "vv_yn", "tk = '" + SqlText(ma_nx) + "'"));
                if (tk_vv == 1 && string.IsNullOrEmpty(ma_vv))
                {
                    Msg.Alert(string.Format(FA.Global.Message.Str("M01"), ma_nx, Public.M_LAN == "V" ? "Vụ việc" : "Job"));
                    return false;
                }

                ma_cp = Public.Get_String(row["ma_cp"]);
                // The same rule with cp_yn requires ma_cp.
                tk_cp = Public.Get_Int(Sql.GetValue(Public.cn, "dmtk0", "cp_yn", "tk = '" + SqlText(ma_nx) + "'"));
                if (tk_cp == 1 && string.IsNullOrEmpty(ma_cp))
                {
                    Msg.Alert(string.Format(FA.Global.Message.Str("M01"), ma_nx, Public.M_LAN == "V" ? "Chi phí" : "Cost"));
                    return false;
                }

                ma_bp = Public.Get_String(row["ma_bp"]);
                // The same rule with bp_yn requires ma_bp.
                tk_bp = Public.Get_Int(Sql.GetValue(Public.cn, "dmtk0", "bp_yn", "tk = '" + SqlText(ma_nx) + "'"));
                if (tk_bp == 1 && string.IsNullOrEmpty(ma_bp))
                {
                    Msg.Alert(string.Format(FA.Global.Message.Str("M01"), ma_nx, Public.M_LAN == "V" ? "Bộ phận" : "Part"));
                    return false;
                }

            }
            #region --Luu so lo ra bien--
            if (ma_cp_fa != "")
            {
                // Substring drops the final comma. Example: "A,B," is shown as "A,B".
                Msg.Alert("Danh sách các mã vật tư chưa nhập mã chi phí: " + ma_cp_fa.Substring(0, ma_cp_fa.Length - 1));
                return false;
            }
            // Batch rows are pruned first, then added. A failed AddBatchNo stops the save with
            // message M22.
            DeleteBatchNotInList();
            bool result = AddBatchNo(false);
            if (result == false)
            {
                voucherlib.voucherlib.SetNotify(SysMessage.Str("M22"));
                return false;
            }
            // A failed AddSerialNumber blocks the save only when df.check_seri is 0. Otherwise the
            // save goes on.
            bool result1 = AddSerialNumber(false);
            if (result1 == false)
            {
                if (Public.Get_Int(df.check_seri) == 0)
                {
                    voucherlib.voucherlib.SetNotify(SysMessage.Str("M21"));
                    return false;
                }
            }
            #endregion

            #region add Lo bi am check xuat am

            // The balance checks run only when df.allow_xuat_am is 1 and the action index is
            // non-zero.
            if (df.allow_xuat_am == 1 && action != 0)
            {
                foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
                {
                    ma_vt = Public.Get_String(row["ma_vt"]);
                    // Items whose dmvt.vt_ton_kho is 0 skip all balance checks.
                    int theo_doi_ton_kho = Public.Get_Int((Sql.SQLExecuteScalar(Public.cn, "select vt_ton_kho from dmvt where ma_vt = '" + SqlText(ma_vt) + "'")));

                    if (theo_doi_ton_kho == 0)
                    {
                        continue;
                    }

                    so_luong = Public.Get_Decimal(row["so_luong"]);
                    if (so_luong <= 0)
                    {
                        Msg.Alert(string.Format("Số lượng xuất mã hàng [{0}] phải lớn hơn 0!", ma_vt));
                        return false;
                    }
                    string ma_kho = Public.Get_String(row["ma_kho"]);
                    // total is recomputed for every detail row on each outer pass, so the sum
                    // below always uses so_luong × he_so rounded to M_ROUND_SL.
                    foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
                    {
                        dr.BeginEdit();
                        dr["total"] = FA.Global.Math.Round(Public.Get_Decimal(dr["so_luong"]) * Public.Get_Decimal(dr["he_so"]), Options.Int("M_ROUND_SL"));
                        dr.EndEdit();
                    }

                    // The stock date is taken from txtNgay_Lct, not from the header ngay_ct.
                    DateTime ngay_ct0 = Public.Get_DateTime(((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Lct.Value);

                    // so_luong is replaced by the summed total of all this voucher's rows with the
                    // same ma_vt and ma_kho. Example: rows of 3 and 4 with he_so 1 are checked as
                    // 7.
                    so_luong = Public.Get_Decimal(voucherlib.voucherlib.ListDataTables[1].Compute("sum(total)", "stt_rec = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "'" +
                                             " AND ma_vt = '" + SqlText(ma_vt) + "' AND ma_kho = '" + SqlText(ma_kho) + "'"));

                    // ton_kho comes from solib.Stock.Get_Ton13. It recalculates only when
                    // df.st_recalc is 1.
                    decimal ton_kho = FA.Global.Math.Round(solib.Stock.Get_Ton13(ma_kho, ma_vt, (df.st_recalc == 1)), Options.Int("M_ROUND_SL"));
                    // ton13 is the ton_cuoi sum from INCD1 for that single date, with the item and
                    // warehouse filters passed to it as SQL text.
                    decimal ton13 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(ton_cuoi) FROM INCD1 ('" + Public.Convert_to_en_US(ngay_ct0) + "', '" + Public.Convert_to_en_US(ngay_ct0)
                                                     + "', 'ma_vt in (select ma_vt from dmvt where ma_vt = ' || CHR(39) || '" + SqlText(SqlText(ma_vt)) + "' || CHR(39) || ' )', '1=1', 'ma_kho in (select ma_kho from dmkho where ma_kho = ' || CHR(39) || '" + SqlText(SqlText(ma_kho)) + "' || CHR(39) ||')', '1=1', '')"));


                    // Takes this voucher's in-memory Ctlo rows for the item, one check per ma_lo.
                    DataView dv_lo = new DataView(voucherlib.voucherlib.dsVoucher.Tables["Ctlo"]);
                    dv_lo.RowFilter = "ma_vt = '" + SqlText(ma_vt) + "'" + "  and stt_rec = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "'";
                    DataTable dt_add_lo = dv_lo.ToTable();

                    foreach (DataRow dr in dt_add_lo.Rows)
                    {
                        // This ma_lo balance is taken at the current clock time.
                        string strSql3 = "SELECT sum(ton_cuoi) FROM incdlo ('" + Public.Convert_to_en_US(DateTime.Now) + "', '"
                                                     + Public.Convert_to_en_US(DateTime.Now) + "', 'ma_vt in (select ma_vt from dmvt where ma_vt = ' || CHR(39) || '" + SqlText(SqlText(ma_vt)) + "' || CHR(39) || ' )', '1=1', 'ma_kho in (select ma_kho from dmkho where ma_kho = ' || CHR(39) || '" + SqlText(SqlText(ma_kho)) + "' || CHR(39) ||')', '1=1', '3', '0')"
                                                     + " where ma_lo = '" + SqlText(dr["ma_lo"]) + "'";



                        decimal ton_lo1 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, strSql3));


                        // This balance is taken at the voucher date. A row must fit within both
                        // balances.
                        string strSql4 = "SELECT sum(ton_cuoi) FROM incdlo ('" + Public.Convert_to_en_US(ngay_ct0) + "', '"
                                                     + Public.Convert_to_en_US(ngay_ct0) + "', 'ma_vt in (select ma_vt from dmvt where ma_vt = ' || CHR(39) || '" + SqlText(SqlText(ma_vt)) + "' || CHR(39) || ' )', '1=1', 'ma_kho in (select ma_kho from dmkho where ma_kho = ' || CHR(39) || '" + SqlText(SqlText(ma_kho)) + "' || CHR(39) ||')', '1=1', '3', '0')"
                                                     + " where ma_lo = '" + SqlText(dr["ma_lo"]) + "'";



                        // slt_lo1 is the quantity already saved in ctlo for this voucher and
                        // ma_lo. Only edit mode uses it.
                        decimal slt_lo1 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "select sum(so_luong) from ctlo where ma_vt = '" + SqlText(dr["ma_vt"]) + "'" + "and ma_lo = '" + SqlText(dr["ma_lo"]) + "'" + " and stt_rec = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' "));

                        decimal ton_lo2 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, strSql4));

                        // In add mode the full row quantity is compared with each ma_lo balance.
                        if (voucherlib.voucherlib.M_MODE == 'A')
                        {
                            if (Public.Get_Decimal(dr["so_luong"]) > ton_lo1)
                            {
                                Msg.Alert(String.Format("Không cho phép xuất âm lô! \n\n - Kiểm tra lại mã lô:{0} \n - Số lượng tồn lô:{1} ", dr["ma_lo"], ton_lo1.ToString(Options.Str("FORMAT_SL"))));
                                return false;
                            }

                            if (Public.Get_Decimal(dr["so_luong"]) > ton_lo2)
                            {
                                Msg.Alert(String.Format("Không cho phép xuất âm lô! \n\n - Kiểm tra lại mã lô:{0} \n - Số lượng tồn lô:{1} ", dr["ma_lo"], ton_lo2.ToString(Options.Str("FORMAT_SL"))));
                                return false;
                            }
                        }

                        // In edit mode the saved quantity is subtracted first. Example: saved 5,
                        // now 8, balance 2 gives 3 > 2, which is rejected.
                        if (voucherlib.voucherlib.M_MODE == 'E')
                        {
                            if ((Public.Get_Decimal(dr["so_luong"]) - slt_lo1) > ton_lo1)
                            {
                               Msg.Alert(String.Format("Không cho phép xuất âm lô! \n\n - Kiểm tra lại mã lô:{0} \n - Số lượng tồn lô:{1} ", dr["ma_lo"], ton_lo1.ToString(Options.Str("FORMAT_SL"))));
                               return false;
                            }
                            if ((Public.Get_Decimal(dr["so_luong"]) - slt_lo1) > ton_lo2)
                            {
                                Msg.Alert(String.Format("Không cho phép xuất âm lô! \n\n - Kiểm tra lại mã lô:{0} \n - Số lượng tồn lô:{1} ", dr["ma_lo"], ton_lo2.ToString(Options.Str("FORMAT_SL"))));
                                return false;
                            }

                        }
                    }














                    // In add mode the summed quantity must fit within both ton_kho and ton13, and
                    // message 985 shows whichever balance failed.
                    if (voucherlib.voucherlib.M_MODE == 'A')
                    {
                        if (so_luong > ton_kho)
                        {
                            Msg.Alert(string.Format(FA.Global.Message.Str("985"), ma_vt, ton_kho.ToString(Options.Str("FORMAT_SL"))));
                            return false;
                        }

                        if (so_luong > ton13)
                        {
                            Msg.Alert(string.Format(FA.Global.Message.Str("985"), ma_vt, ton13.ToString(Options.Str("FORMAT_SL"))));
                            return false;
                        }
                    }

                    if (voucherlib.voucherlib.M_MODE == 'E')
                    {
                        // ton_kho_cu is this voucher's saved quantity from ct84 in the same units
                        // as total. A row is rejected only when the quantity grew and the growth
                        // exceeds the balance. Example: 10 becomes 15 with balance 4, and 5 > 4 is
                        // rejected. Lowering to 9 is never rejected.
                        decimal ton_kho_cu = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(so_luong*he_so) FROM ct84 WHERE stt_rec = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' AND ma_vt = '" + SqlText(ma_vt) + "' AND ma_kho = '" + SqlText(ma_kho) + "'"));
                        if (so_luong - ton_kho_cu > ton_kho && so_luong > ton_kho_cu)
                        {
                            Msg.Alert(string.Format(FA.Global.Message.Str("985"), ma_vt, ton_kho.ToString(Options.Str("FORMAT_SL"))));
                            return false;
                        }

                        if (so_luong - ton_kho_cu > ton13 && so_luong > ton_kho_cu)
                        {
                            Msg.Alert(string.Format(FA.Global.Message.Str("985"), ma_vt, ton13.ToString(Options.Str("FORMAT_SL"))));
                            return false;
                        }
                    }

                    //ton13
                    decimal he_so = Public.Get_Decimal(row["he_so"]);
                    // ton13 is divided by the row's he_so before it is stored. Example: 120 with
                    // he_so 12 stores 10. A zero he_so keeps the raw value and avoids dividing by
                    // zero.
                    if (he_so != 0)
                    {
                        ton13 = FA.Global.Math.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                    }

                    // This writes to the outer row, so each row shows the balance for its own item
                    // and warehouse.
                    row["ton13"] = ton13;
                }
            }
            #endregion add Lo bi am check xuat am

            #region  --Luu Master Detail--


            // This call runs just before the dataset is persisted.
            DmCt.CheckSaveVoucher();
            //Luu Master Detail
            voucherlib.voucherlib.boVoucher.SaveData(voucherlib.voucherlib.dsVoucher);
            // With no affected records, Save returns false. The processing notice stays set and
            // the queued phlhk updates are dropped.
            if (voucherlib.voucherlib.boVoucher.AffectedRecords > 0)
            {
                voucherlib.voucherlib.M_MODE = 'U';
                // The queued statements run as one batch on Public.cn, after the voucher is saved.
                if (lhk_status != "") Sql.SQLExecuteNonQuery(Public.cn, lhk_status);
            }
            else { return false; }
            voucherlib.voucherlib.SetNotify("");
            return true;
            #endregion

        }
        #endregion
        #region --Delete() Button
        /// <summary>
        /// Returns false when a check blocks the delete. Returns true whether or not the user
        /// confirms, and only a confirmed delete changes data.
        /// </summary>
        public bool Delete()
        {
            #region---Không cho sửa xóa các chứng từ tồn kho tự động----
            // When Check_PXA fails, only an admin session may go on.
            if (!Check_PXA())
            {
                if (!Session.Is_Admin)
                {
                    Msg.Alert("Phiếu xuất kho tự động. Không xóa được!");
                    return false;
                }
            } 
            #endregion
            #region Lien ket khang dung chung
            // Each linked-document check stops the delete with its own MessageBox.
            if (!Check_QC1())
            {
                System.Windows.Forms.MessageBox.Show("Đã có phiếu kiểm tra chất lượng !");
                return false;
            }
            if (!Check_DXV())
            {
                System.Windows.Forms.MessageBox.Show("Đã có phiếu yêu cầu xuất NVL !");
                return false;
            }
            if (!Check_NL1())
            {
                System.Windows.Forms.MessageBox.Show("Đã có phiếu yêu cầu nhập lề !");
                return false;
            }
            #endregion
            #region Kiem tra phiếu thành phẩm để xóa

            foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
            {
                // Looks for a ct74 line in a header with status '1' or '2' that points back to
                // this row through stt_rec_pxa and ln_pxa. LIMIT 1 returns a single so_ct.
                string strsql = "select trim(so_ct) from ct74 where stt_rec in(select stt_rec from ph74 where status in('1', '2')) and stt_rec_pxa = '" + SqlText(row["stt_rec"]) + "' and ln_pxa = " + Public.Get_Int(row["ln"]) + " LIMIT 1";


                string so_ct_pnb = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, strsql));
                string mess = FA.Global.Message.Str("986");
                mess = string.Format(mess, so_ct_pnb);
                // A non-empty so_ct blocks the delete, and message 986 shows that number.
                if (so_ct_pnb != string.Empty)
                {
                    Msg.Alert(mess);
                    return false;
                }                
            }
            #endregion

            #region kiem tra lệnh hạ khổ
            // The user is asked once. The answer governs both the phlhk updates and the deletion.
            bool sure = Msg.Question(Options.Str("M_SURE_DELE"), 2) == 1;
            foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
            {
                string stt_rec_lhk = Public.Get_String(row["stt_rec_lhk"]);
                int ln_lhk = Public.Get_Int(row["ln_lhk"]);
                decimal so_luong = Public.Get_Decimal(row["so_luong"]);
                // These UPDATEs run at once, before the voucher is removed. Status '3' is set if
                // other active ct74 lines still reference the same ln_lhk, otherwise '2'. For
                // repeated stt_rec_lhk values the last row wins.
                if (sure && stt_rec_lhk != "")
                {
                    decimal so_luong1_lhk = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(a.so_luong) FROM ct74 a left join ph74 b ON a.stt_rec = b.stt_rec WHERE a.stt_rec_lhk = '" + SqlText(stt_rec_lhk) + "' AND a.ln_lhk = " + ln_lhk + " AND a.stt_rec <> '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' AND b.status <> '0'"));
                    if (so_luong1_lhk != 0)
                    {
                        string strSql1 = "update phlhk set status = '3'" + "where stt_rec = '" + SqlText(stt_rec_lhk) + "'";
                        Sql.SQLExecuteNonQuery(Public.cn, strSql1);
                    }
                    else
                    {
                        string strSql1 = "update phlhk set status = '2' where stt_rec = '" + SqlText(stt_rec_lhk) + "'";
                        Sql.SQLExecuteNonQuery(Public.cn, strSql1);
                    }
                }
            }


            #endregion
            if (sure)
            {

                voucherlib.voucherlib.SetNotify(Options.Str("m_process"));

                // Three server functions are called in one batch with 'DEL' and the current
                // voucher id. This happens while its rows still exist in the database.
                string strSql = "select updatestatus('phdxnvl','ctdxnvl','so_luong','ph84','ct84','so_luong','stt_rec_dxv','ln_dxv','" + SqlText(voucherlib.voucherlib.curVoucherID) + "','DEL','3','4','2');" +

                "select updatestatus('ph87','ct87','so_luong','ph84','ct84','so_luong','stt_rec_pd1','ln_pd1','" + SqlText(voucherlib.voucherlib.curVoucherID) + "','DEL','4','4','3');" +
                "select updatestatusKK1('"+SqlText(voucherlib.voucherlib.curVoucherID) 
                        +"', 'ct84', 'DEL');";
                        
                Sql.SQLExecuteNonQuery(Public.cn, strSql);

                // Removes the header at posPh from the currency manager. SaveData then persists
                // the deletion.
                voucherlib.voucherlib.cmPh.RemoveAt(voucherlib.voucherlib.posPh);
                voucherlib.voucherlib.boVoucher.SaveData(voucherlib.voucherlib.dsVoucher);

                // The position moves to 1 when it is 0, otherwise back by one. Example: position 3
                // becomes 2.
                if (voucherlib.voucherlib.cmPh.Count > 0)
                {
                    voucherlib.voucherlib.cmPh.Position = (voucherlib.voucherlib.cmPh.Position == 0
                                                                            ? voucherlib.voucherlib.cmPh.Position + 1 : voucherlib.voucherlib.cmPh.Position - 1);
                }
                voucherlib.voucherlib.SetNotify("");
                voucherlib.voucherlib.M_MODE = 'U';
            }
            return true;
        }
        #endregion




    }


}
