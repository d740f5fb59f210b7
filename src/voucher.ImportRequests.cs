/*
 * Pulls lines from earlier documents into the current voucher's detail table, ListDataTables[1].
 * Each public Retrieve method runs only in mode 'A' or 'E' and only for certain ma_gd values. It
 * then sets the shared Processlib.ProcessData options and calls GetDataFromPrevious with the
 * source tables, filters and link columns. When that call leaves a non-null dsImp, the method
 * copies dvImp (source headers) and dvImp1 (source lines) into the form's fields and calls an
 * importer. ImportItemsDXV removes the voucher's current lines, then builds one new detail row per
 * selected source line with quantities, conversion factor, warehouse, stock and accounts. At the
 * end it calls UpdateTotal.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FA.Global;
using FA.Form.Control;
using Npgsql;
using solib;
using C1.Win.C1FlexGrid;
using voucherlib;

namespace voucher
{
    public partial class voucher : FAForm
    {
        #region Doi tra xuat nhap

        /// <summary>
        /// Maps the voucher's ma_gd to the ma_gd of the source request headers, for example 13 to
        /// 10, 16 to 13, or 11 to 3 with loai_ecn 1, 2 or 3. It then opens the selection and
        /// imports the chosen lines.
        /// </summary>
        public void RetrieveItemsFromDXV()
        {
            // In any other mode the method returns without a message.
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
                return;

            int ma_gd = Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);

            // Only these eleven codes are accepted. Any other code gets an alert and returns
            // before any ProcessData option is changed.
            if (ma_gd != 2 && ma_gd != 6 && ma_gd != 7 && ma_gd != 8 && ma_gd != 9 && ma_gd != 11 && ma_gd != 13 && ma_gd != 14 && ma_gd != 15 && ma_gd != 16 && ma_gd != 17)
            {
                Msg.Alert("Mã giao dịch:" + ma_gd + ", không có chức năng này! \n");
                return;
            }

            // ProcessData is reached through its type path, so its options are shared by every
            // Retrieve method here. Each method sets all of them again before calling
            // GetDataFromPrevious. RetrieveItemsFromPD1GC sets FormFilter and Ma_Kh_Visible the
            // other way.
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "DXVTranPXA";
            // ma_gd 8 is the one code that uses the ctqtqc23b grid layout.
            if (ma_gd == 8)
                Processlib.ProcessData.Gridid = "ctqtqc23b";
            else
                Processlib.ProcessData.Gridid = "ctqtqc23";
            Processlib.ProcessData.MultiSelect = true;
            Processlib.ProcessData.AutoSelectCt = true;
            // Both date bounds start at the voucher date, so the default range is that one day.
            Processlib.ProcessData.DfDFrom = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfMa_kh = Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = false;
            // Both filters start as "1=1" so each branch can append " AND ..." unconditionally.
            // Filter2 ends up in the argument whose conditions use line columns such as
            // a.stt_rec_pd1.
            var Filter1 = "1=1";
            var Filter2 = "1=1";
            if (ma_gd == 2)
            {
                Filter1 += " AND ma_gd = 1 ";
                // A line linked to a ph87 document (stt_rec_pd1 not empty) must point to one with
                // ma_gd 1. Unlinked lines pass through the ELSE 1=1 branch.
                Filter2 += " AND CASE WHEN a.stt_rec_pd1 <> '' THEN EXISTS(SELECT 1 FROM ph87 WHERE a.stt_rec_pd1 = stt_rec AND ma_gd = 1) ELSE 1=1 END ";
            }
            if (ma_gd == 6)
            {
                Filter1 += " AND ma_gd = 6 ";
                Filter2 += " AND CASE WHEN a.stt_rec_pd1 <> '' THEN EXISTS(SELECT 1 FROM ph87 WHERE a.stt_rec_pd1 = stt_rec AND ma_gd = 2) ELSE 1=1 END ";
            }
            if (ma_gd == 7)
                Filter1 += " AND ma_gd = 2 ";
            if (ma_gd == 8)
                Filter1 += " AND ma_gd = 8 ";
            if (ma_gd == 9)
                Filter1 += " AND ma_gd = 9 ";
            if (ma_gd == 11)
                Filter1 += " AND (ma_gd = 3 and loai_ecn in(1, 2, 3)) ";
            if (ma_gd == 13)
                Filter1 += " AND ma_gd = 10 ";
            if (ma_gd == 14)
                Filter1 += " AND ma_gd = 11 ";
            if (ma_gd == 15)
                Filter1 += " AND ma_gd = 12 ";
            if (ma_gd == 16)
                Filter1 += " AND ma_gd = 13 ";
            if (ma_gd == 17)
                Filter1 += " AND ma_gd = 14 ";
            // Single quotes are doubled before the value goes into the SQL literal, so O'K becomes
            // O''K.
            string ma_dvcs = Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]);
            // Source headers must have status 2 or 3 and the voucher's ma_dvcs. Lines must have
            // app_yn_i = 1. A line linked to ph87 also needs that document's status to be neither
            // 6 nor 7, and its ct87sp item (matched on ln_pd12) must not be closed. ph84/ct84 rows
            // with status not '0' and ma_gd other than 4 are passed with the link columns
            // stt_rec_dxv, ln_dxv and so_ct_dxv. ImportItemsDXV fills those same columns on every
            // new row.
            Processlib.ProcessData.GetDataFromPrevious(1, "phdxnvl", "ctdxnvl", Filter1 + " AND status IN ('2','3') AND ma_dvcs = '" + ma_dvcs.Replace("'", "''") + "' ",
                Filter2 + " AND app_yn_i = 1 AND CASE WHEN a.stt_rec_pd1 <> '' THEN EXISTS(SELECT 1 FROM ph87 WHERE a.stt_rec_pd1 = stt_rec AND status <> '6' AND status <> '7') AND EXISTS (SELECT 1 FROM ct87sp WHERE a.stt_rec_pd1 = ct87sp.stt_rec AND a.ln_pd12 = ct87sp.ln AND ct87sp.close_yn = 0) ELSE 1=1 END ", "so_luong",
                "ph84", "ct84", "status <> '0' AND ma_gd <> 4", "1=1", "so_luong", "stt_rec_dxv", "ln_dxv", "so_ct_dxv", "b.ten_kh as ten_nv, c.ten_bp as ten_bp", "LEFT JOIN dmkh b ON a.ma_nv = b.ma_kh LEFT JOIN dmbp c ON a.ma_bp = c.ma_bp",
                "b.stt_rec_pd1 as stt_rec_pd1, b.ln_pd1 as ln_pd1, b.so_ct_pd1 as so_ct_pd1, b.so_luong_pd1 as so_luong_pd1, b.ma_vv as ma_vv_ct, b.ma_thao_tac as ma_thao_tac, c.ma_kho as ma_kho_vt, c.ma_version as ma_version_vt, b.po_khsx, b.dau_tuan ", "LEFT JOIN ctdxnvl b ON a.stt_rec = b.stt_rec AND a.ln = b.ln LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt");
            // A null dsImp means nothing is imported. Otherwise the two views are stored in form
            // fields because ImportItemsDXV reads them from there.
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemsDXV();
            }
        }

        /// <summary>
        /// Accepts only ma_gd 2 and draws from request headers with ma_gd 4. Unlike
        /// RetrieveItemsFromDXV, the line filter has no ct87sp close check. The ph84 side is
        /// limited to ma_gd 2 documents whose lines point to a phdxnvl header with ma_gd 4.
        /// </summary>
        public void RetrieveItemsFromDXVNG()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
                return;

            int ma_gd = Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);

            if (ma_gd != 2)
            {
                Msg.Alert("Mã giao dịch:" + ma_gd + ", không có chức năng này! \n");
                return;
            }
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "DXVTranPXA";
            Processlib.ProcessData.Gridid = "ctqtqc23";
            Processlib.ProcessData.MultiSelect = true;
            Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.DfDFrom = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfMa_kh = Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = false;
            var Filter1 = "1=1";
            var Filter2 = "1=1";
            // Always true here, because any other ma_gd has already returned.
            if (ma_gd == 2)
            {
                Filter1 += " AND ma_gd = 4 ";
                Filter2 += " AND CASE WHEN a.stt_rec_pd1 <> '' THEN EXISTS(SELECT 1 FROM ph87 WHERE a.stt_rec_pd1 = stt_rec AND ma_gd = 1) ELSE 1=1 END ";
            }
            string ma_dvcs = Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]);
            // The fourth-from-last argument limits the ph84 lines to those whose stt_rec_dxv
            // refers to a ma_gd 4 request header.
            Processlib.ProcessData.GetDataFromPrevious(1, "phdxnvl", "ctdxnvl", Filter1 + " AND status IN ('2','3') AND ma_dvcs = '" + ma_dvcs.Replace("'", "''") + "' ",
                Filter2 + " AND app_yn_i = 1 AND CASE WHEN a.stt_rec_pd1 <> '' THEN EXISTS(SELECT 1 FROM ph87 WHERE a.stt_rec_pd1 = stt_rec AND status <> '6' AND status <> '7') ELSE 1=1 END ", "so_luong",
                "ph84", "ct84", "status <> '0' AND ma_gd = 2", "EXISTS(SELECT 1 FROM phdxnvl WHERE b.stt_rec_dxv = phdxnvl.stt_rec AND phdxnvl.ma_gd = 4)", "so_luong", "stt_rec_dxv", "ln_dxv", "so_ct_dxv", "b.ten_kh as ten_nv, c.ten_bp as ten_bp", "LEFT JOIN dmkh b ON a.ma_nv = b.ma_kh LEFT JOIN dmbp c ON a.ma_bp = c.ma_bp",
                "b.stt_rec_pd1 as stt_rec_pd1, b.ln_pd1 as ln_pd1, b.so_ct_pd1 as so_ct_pd1, b.so_luong_pd1 as so_luong_pd1, b.ma_vv as ma_vv_ct, b.ma_thao_tac as ma_thao_tac, c.ma_kho as ma_kho_vt, c.ma_version as ma_version_vt, b.po_khsx, b.dau_tuan ", "LEFT JOIN ctdxnvl b ON a.stt_rec = b.stt_rec AND a.ln = b.ln LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt");
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemsDXV();
            }
        }

        /// <summary>
        /// Accepts only ma_gd 10 and draws from request headers with ma_gd 5. The extra fields
        /// stt_rec_pnd, so_ct_pnd and ln_pnd are selected here. ImportItemsDXV then uses
        /// stt_rec_pnd to read the currency from ph74.
        /// </summary>
        public void RetrieveItemsFromDXVVAY()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
                return;

            int ma_gd = Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);

            if (ma_gd != 10)
            {
                Msg.Alert("Mã giao dịch:" + ma_gd + ", không có chức năng này! \n");
                return;
            }
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "DXVTranPXA";
            Processlib.ProcessData.Gridid = "ctqtqc23";
            Processlib.ProcessData.MultiSelect = true;
            Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.DfDFrom = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfMa_kh = Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = false;
            var Filter1 = "1=1";
            if (ma_gd == 10)
            {
                Filter1 += " AND ma_gd = 5 ";
            }
            string ma_dvcs = Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]);
            // There is no Filter2 in this method, so the line filter starts directly with
            // app_yn_i. On the ph84 side only ma_gd 10 documents with status not '0' are passed.
            Processlib.ProcessData.GetDataFromPrevious(1, "phdxnvl", "ctdxnvl", Filter1 + " AND status IN ('2','3') AND ma_dvcs = '" + ma_dvcs.Replace("'", "''") + "' ",
                " app_yn_i = 1 AND CASE WHEN a.stt_rec_pd1 <> '' THEN EXISTS(SELECT 1 FROM ph87 WHERE a.stt_rec_pd1 = stt_rec AND status <> '6' AND status <> '7') AND EXISTS (SELECT 1 FROM ct87sp WHERE a.stt_rec_pd1 = ct87sp.stt_rec AND a.ln_pd12 = ct87sp.ln AND ct87sp.close_yn = 0) ELSE 1=1 END ", "so_luong",
                "ph84", "ct84", "status <> '0' AND ma_gd = 10", "1=1", "so_luong", "stt_rec_dxv", "ln_dxv", "so_ct_dxv", "b.ten_kh as ten_nv, c.ten_bp as ten_bp", "LEFT JOIN dmkh b ON a.ma_nv = b.ma_kh LEFT JOIN dmbp c ON a.ma_bp = c.ma_bp",
                "b.stt_rec_pd1 as stt_rec_pd1, b.ln_pd1 as ln_pd1, b.so_ct_pd1 as so_ct_pd1, b.so_luong_pd1 as so_luong_pd1, b.ma_vv as ma_vv_ct, b.ma_thao_tac as ma_thao_tac, b.stt_rec_pnd as stt_rec_pnd, b.so_ct_pnd as so_ct_pnd, b.ln_pnd as ln_pnd, c.ma_kho as ma_kho_vt, c.ma_version as ma_version_vt, b.po_khsx, b.dau_tuan", "LEFT JOIN ctdxnvl b ON a.stt_rec = b.stt_rec AND a.ln = b.ln LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt");
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemsDXV();
            }
        }

        /// <summary>
        /// Replaces the voucher's lines with the selected source lines. ln starts at short.MinValue
        /// and grows by 8 per added row, so the first row gets -32768 and the second -32760. For a
        /// later source header, ln is recomputed as MAX(ln)+8 over the voucher's lines, which gives
        /// the same value the counter already holds.
        /// </summary>
        private void ImportItemsDXV()
        {

            try
            {
                // The row filter stays on this view after the loop. The Count check below
                // therefore counts only this voucher's lines. If deletion throws, an alert is
                // shown and the import still goes on.
                voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1]) row.Delete();
            }
            catch (Exception e)
            {
                Msg.Alert(e.Message, "Has an error!");
            }
            // The "1=1" filter shows every header. Rows with tag 0 were not selected and are
            // skipped below.
            dvImp.RowFilter = "1=1";
            int ln = short.MinValue;
            for (int i = 0; i < dvImp.Count; i++)
            {
                if (Get_Int(dvImp[i]["tag"]) == 0)
                    continue;
                // The nhập/xuất type is read from the form for every header. The dmloainx lookup
                // further down uses it to override accounts.
                string ma_loainx = Get_String(((voucher)voucherlib.voucherlib.frmVoucher).txtma_loainx.Value);
                string stt_rec = Get_String(dvImp[i]["stt_rec"]);
                string so_ct = Get_String(dvImp[i]["so_ct"]);
                // Right after deletion the view is empty, so ln stays at short.MinValue for the
                // first header.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    ln = Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;
                // Limits dvImp1 to the lines of this one source header.
                dvImp1.RowFilter = "stt_rec = '" + stt_rec + "'";
                // For ma_gd 10, ma_nt and ty_gia come from the ph74 document named by the largest
                // stt_rec_pnd among the lines. Each value is written to drvPh, the form field and
                // the voucherlib field in one chained assignment, and EDFC runs after that. Any
                // exception is swallowed, so the import keeps the current currency.
                if (Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]) == 10)
                {
                    try
                    {
                        // The filtered view is copied to a table so Compute can run. MAX on a
                        // string column picks the greatest value.
                        string stt_rec_pnd = Get_String(dvImp1.ToTable().Compute("MAX(stt_rec_pnd)", "stt_rec = '" + stt_rec + "'"));
                        var rowPH74 = Sql.GetRow(Public.cn, "ph74", "stt_rec = '" + stt_rec_pnd.Replace("'", "''") + "'");
                        if (rowPH74 != null)
                        {
                            voucherlib.voucherlib.drvPh["ma_nt"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nt.Value = voucherlib.voucherlib.Ma_Nt = Get_String(rowPH74["ma_nt"]);
                            voucherlib.voucherlib.drvPh["ty_gia"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia.Value = voucherlib.voucherlib.Ty_Gia = Get_Decimal(rowPH74["ty_gia"]);
                            EDFC();
                        }
                    }
                    catch
                    {
                    }
                }
                for (int j = 0; j < dvImp1.Count; j++)
                {
                    DataRow newrow;
                    // Lines the user did not tick (tag 0) are left out.
                    if (Get_Int(dvImp1[j]["tag"]) == 0)
                        continue;

                    newrow = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    newrow["stt_rec"] = voucherlib.voucherlib.curVoucherID;

                    // Rows of one header all get the current ln. ln only moves forward when a row
                    // is actually added.
                    newrow["ln"] = ln;

                    // These back-links to the request header and line match the link columns
                    // passed to GetDataFromPrevious.
                    newrow["stt_rec_dxv"] = stt_rec;
                    newrow["so_ct_dxv"] = so_ct;

                    newrow["ln_dxv"] = dvImp1[j]["ln"];
                    newrow["po_khsx"] = dvImp1[j]["po_khsx"];
                    newrow["dau_tuan"] = dvImp1[j]["dau_tuan"];
                    newrow["stt_rec_pd1"] = Get_String(dvImp1[j]["stt_rec_pd1"]);
                    newrow["so_ct_pd1"] = Get_String(dvImp1[j]["so_ct_pd1"]);
                    newrow["ln_pd1"] = dvImp1[j]["ln_pd1"];
                    newrow["so_luong_pd1"] = Get_Decimal(dvImp1[j]["so_luong_pd1"]);
                    string ma_vt = Get_String(dvImp1[j]["ma_vt"]);

                    newrow["ma_vt"] = ma_vt;
                    newrow["ten_vt"] = dvImp1[j]["ten_vt"];
                    newrow["dvt"] = dvImp1[j]["dvt"];
                    // ma_vt1 and ten_vt1 repeat the source item code and name.
                    newrow["ma_vt1"] = ma_vt;
                    newrow["ten_vt1"] = dvImp1[j]["ten_vt"];
                    newrow["ma_version"] = dvImp1[j]["ma_version_vt"];
                    // The conversion factor comes from dmqddvt for this item and unit. A missing
                    // or zero factor becomes 1. With he_so 12 and so_luong 5, so_luong1 is 60.
                    // With no dmqddvt row, so_luong1 equals so_luong.
                    decimal heso = Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + ma_vt.Replace("'", "''") + "' and dvt = '" + Get_String(dvImp1[j]["dvt"]).Replace("'", "''") + "'"));
                    newrow["he_so"] = heso = heso == 0 ? 1 : heso;

                    // The line's own ma_kho wins when it is not empty. Otherwise the item's
                    // default warehouse from dmvt is used.
                    string ma_kho = Get_String(dvImp1[j]["ma_kho_vt"]);
                    string ma_kho2 = Get_String(dvImp1[j]["ma_kho"]);
                    if (ma_kho2 != string.Empty)
                    {
                        ma_kho = ma_kho2;
                    }
                    newrow["ma_kho"] = ma_kho;
                    // This ton13 value is temporary. It is overwritten below by the converted,
                    // rounded stock.
                    newrow["ton13"] = Stock.Get_Ton13(ma_kho, ma_vt);

                    decimal so_luong = Get_Decimal(dvImp1[j]["so_luong"]);
                    newrow["so_luong"] = so_luong;
                    newrow["so_luong1"] = so_luong * heso;

                    newrow["tk_vt"] = dvImp1[j]["tk_vt"];
                    // ma_nx starts from df.ma_nx and tk_vt from the source line. The dmloainx
                    // lookup below may replace either one.
                    newrow["ma_nx"] = df.ma_nx;
                    newrow["ma_thao_tac"] = dvImp1[j]["ma_thao_tac"];

                    newrow["ma_vv"] = dvImp1[j]["ma_vv_ct"];
                    // ten_vv is looked up by ma_vv for every row. ma_cd_gt is set only when ma_vv
                    // is not empty, and takes the largest ma_cd_gt among items that carry that
                    // ma_vv.
                    newrow["ten_vv"] = Get_String(FA.Global.Sql.GetValue(FA.Global.Public.cn, "dmvv", "ten_vv", "ma_vv = '" + Get_String(dvImp1[j]["ma_vv_ct"]).Replace("'", "''") + "'"));
                    if (Get_String(dvImp1[j]["ma_vv_ct"]) != "")
                        newrow["ma_cd_gt"] = Get_String(Sql.SQLExecuteScalar(Public.cn, "SELECT max(ma_cd_gt) FROM dmvt WHERE ma_vv = '" + Get_String(dvImp1[j]["ma_vv_ct"]).Replace("'", "''") + "' group by ma_vv"));

                    // This lookup runs for every line. A non-empty tk_no replaces ma_nx and a
                    // non-empty tk_co replaces tk_vt. Empty values keep the defaults.
                    var drLoainx = FA.Global.Sql.GetRow(FA.Global.Public.cn, "dmloainx", "ma_loainx = '" + ma_loainx.Replace("'", "''") + "'");
                    if (drLoainx != null)
                    {
                        if (!Get_String(drLoainx["tk_no"]).Equals(""))
                        {
                            newrow["ma_nx"] = Get_String(drLoainx["tk_no"]);
                        }
                        if (!Get_String(drLoainx["tk_co"]).Equals(""))
                        {
                            newrow["tk_vt"] = Get_String(drLoainx["tk_co"]);
                        }
                    }

                    // Stock is recalculated when df.st_recalc is 1. It is then turned into the
                    // line's unit and rounded to M_ROUND_SL places. For example, 100 on hand with
                    // he_so 12 and 2 places gives 8.33. heso is never 0 after the step above.
                    decimal ton = Stock.Get_Ton13(ma_kho, ma_vt, df.st_recalc == 1);
                    if (heso != 0)
                    {
                        ton = FA.Global.Math.Round(ton / heso, Options.Int("M_ROUND_SL"));
                    }
                    newrow["ton13"] = ton;
                    // A line with zero quantity is built but not added, and ln is not advanced for
                    // it.
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(newrow);
                        ln += 8;
                    }
                }
            }
            // Totals are recalculated even when no line was added.
            UpdateTotal();
        }
        #endregion

        #region Import items PD1 Giao Gia công

        /// <summary>
        /// Works only for ma_gd 6. It shows frmDataFilterPD1, prefilled from the voucher, to
        /// collect date, so_ct and ma_kh conditions. It then builds dataFilter, which lists each
        /// open ct87 line with its remaining quantity. That SQL goes to GetDataFromPrevious, and
        /// the chosen lines go to ImportItemsPD1GC.
        /// </summary>
        public void RetrieveItemsFromPD1GC()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
                return;

            int ma_gd = Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);

            if (ma_gd != 6)
            {
                Msg.Alert("Chức năng này chỉ thực hiện đối với mã giao dịch 6!");
                return;
            }

            // FormFilter is false because this method supplies its own filter dialog.
            // Ma_Kh_Visible is true here, unlike the DXV methods.
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "PD1TranPND";
            Processlib.ProcessData.Gridid = "PD1TranPXA";
            Processlib.ProcessData.FormFilter = false;
            Processlib.ProcessData.Ma_Kh_Visible = true;
            Processlib.ProcessData.MultiSelect = true;
            Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.DfDFrom = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfMa_kh = Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);

            string ma_dvcs = Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]);

            frmDataFilterPD1 frm = new frmDataFilterPD1();
            frm.Text = Public.M_LAN == "V" ? "Lọc dữ liệu" : "Filter";
            frm.txtNgay_Ct1.Value = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            frm.txtNgay_Ct2.Value = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            frm.txtMa_kh.Value = Get_String(voucherlib.voucherlib.drvPh["ma_kh"]); ;

            frm.StartPosition = FormStartPosition.CenterParent;
            // Cancelling disposes the dialog and returns before any query runs.
            if (frm.ShowDialog() != DialogResult.OK)
            {
                frm.Dispose();
                return;
            }

            // Each condition starts with " AND " so it can be appended inside the ph87 EXISTS
            // clauses of dataFilter. Empty dates and empty text fields add nothing. so_ct and
            // ma_kh match as substrings, so "KH" also matches "KH01".
            string Filterhd = "";
            if (Get_DateTime(frm.txtNgay_Ct1.Value) != Public.GetEmptyDate())
            {
                Filterhd = Filterhd + " AND ngay_ct >= '" + Public.Convert_to_en_US(Get_DateTime(frm.txtNgay_Ct1.Value)) + "'";
            }
            if (Get_DateTime(frm.txtNgay_Ct2.Value) != Public.GetEmptyDate())
            {
                Filterhd = Filterhd + " AND ngay_ct <= '" + Public.Convert_to_en_US(Get_DateTime(frm.txtNgay_Ct2.Value)) + "'";
            }
            if (Get_String(frm.txtSo_ct.Value) != Public.GetEmptyString())
            {
                Filterhd = Filterhd + " AND so_ct like '%" + Get_String(frm.txtSo_ct.Value).Replace("'", "''") + "%'";
            }
            if (Get_String(frm.txtMa_kh.Value) != Public.GetEmptyString())
            {
                Filterhd = Filterhd + " AND ma_kh like '%" + Get_String(frm.txtMa_kh.Value).Replace("'", "''") + "%'";
            }
            frm.Dispose();

            // The first UNION branch counts ct87 quantities as sl_nhap_qt. Those lines must belong
            // to ph87 documents with status 3 or 4, ma_gd 2, the voucher's ma_dvcs and the
            // Filterhd conditions, and their ct87sp item must be open. The second branch counts
            // ct84 quantities from ph84 documents (status not '0', ma_gd 6) that point to those
            // lines as sl_xuat_qt. Grouped by stt_rec, ln and ln_item, so_luong is the ordered
            // amount minus the issued amount. For example, 100 ordered with 60 and 30 issued gives
            // 10. Fully issued lines fail the HAVING clause.
            string dataFilter = " select a.* ,b.ma_vv as ma_vv_ct, c.qc_yn as qc_yn, c.ma_kho as ma_kho_vt, c.ma_version as ma_version_vt, b.ma_thao_tac as ma_thao_tac, ten_thao_tac from ("
                                + "SELECT  0 as tag, ''::VARCHAR AS ma_dvcs, a.stt_rec, a.ln,a.ln_item, MAX(a.so_ct) AS so_ct, MAX(a.ngay_ct) AS ngay_ct, MAX(a.ma_vt) AS ma_vt, MAX(b.ten_vt) AS ten_vt, MAX(a.dvt) AS dvt, MAX(b.tk_vt) AS tk_vt, MAX(b.tk_gv) AS tk_gv, "
                                + "MAX(b.tk_gvnb) AS tk_gvnb, MAX(b.tk_dt) AS tk_dt, MAX(b.tk_dtnb) AS tk_dtnb, MAX(b.tk_tl) AS tk_tl, MAX(b.tk_spdd) AS tk_spdd, MAX(b.tk_ck) AS tk_ck, ''::VARCHAR AS tk_thue, MAX(b.ma_vv) AS ma_vv, "
                                + "MAX(a.loai_vt_xuat) AS loai_vt_xuat, MAX(a.he_so) AS he_so, MAX(a.ma_kho) AS ma_kho, SUM(a.sl_nhap_qt) AS sl_nhap_qt, SUM(a.sl_xuat_qt) AS sl_xuat_qt, SUM(a.sl_nhap_qt - a.sl_xuat_qt) AS sl_con_lai, "
                                + " SUM(a.sl_nhap_qt - a.sl_xuat_qt) AS so_luong, MAX(a.ma_thue) AS ma_thue, MAX(a.thue_suat) AS thue_suat, MAX(a.ma_ck) AS ma_ck, MAX(a.pt_ck) AS pt_ck, 1 as loai_ck, MAX(ck_nt) AS ck_nt, MAX(ck) AS ck,"
                                + "\tMAX(a.gia_nt) AS gia_nt, MAX(a.gia) AS gia, MAX(a.ma_thue_nk) AS ma_thue_nk, MAX(a.thue_suat_nk) AS thue_suat_nk, MAX(a.tk_thue_nk) AS tk_thue_nk "
                                + "FROM (SELECT  stt_rec, ln,ln_item, trim(so_ct) AS so_ct, ngay_ct, ma_vt, dvt, 0::SMALLINT AS loai_vt_xuat, he_so, ma_kho, so_luong as sl_nhap_qt, 0 AS sl_xuat_qt, 0::ud_float as sl_con_lai, "
                                + "0::ud_float as so_luong,"
                                + "''::VARCHAR AS ma_thue, 0::ud_float AS thue_suat, ''::VARCHAR AS ma_ck, 0::ud_float AS pt_ck, 0::ud_float AS ck_nt, 0::ud_float AS ck, 0::ud_float AS gia_nt, 0::ud_float AS gia, ''::VARCHAR AS ma_thue_nk, 0::ud_float AS thue_suat_nk, ''::VARCHAR AS tk_thue_nk "
                                + "FROM ct87 a "
                                + "WHERE  EXISTS (SELECT 1 FROM ph87 WHERE a.stt_rec = stt_rec AND status IN ('3','4') AND ma_gd = 2 AND ma_dvcs = '" + ma_dvcs.Replace("'", "''") + "'" + Filterhd + ")"
                                + "\tAND 1=1"
                                + " AND EXISTS (SELECT 1 FROM ct87sp WHERE a.stt_rec = ct87sp.stt_rec AND a.ln_item = ct87sp.ln AND ct87sp.close_yn = 0)"
                                + "\t\t"
                                + "UNION ALL "
                                + "SELECT \tstt_rec_pd12, ln_pd12 AS ln,ln_pd12_item::ud_smallint ln_item, trim(so_ct_pd12) AS so_ct, NULL AS ngay_ct, ma_vt, dvt, 0::SMALLINT AS loai_vt_xuat, he_so, '' as ma_kho, "
                                + "\t\t0::ud_float as sl_nhap_qt, so_luong AS sl_xuat_qt, 0::ud_float AS sl_con_lai, 0::ud_float as so_luong,"
                                + "''::varchar as ma_thue, 0::ud_float as thue_suat, ''::varchar as ma_ck, 0::ud_float as pt_ck, 0::ud_float AS ck_nt, 0::ud_float AS ck, 0::ud_float AS gia_nt, 0::ud_float AS gia,"
                                + "''::varchar as ma_thue_nk, 0::ud_float as thue_suat_nk, ''::varchar as tk_thue_nk "
                                + "        FROM ct84 b"
                                + " WHERE EXISTS (SELECT 1 FROM ph84 WHERE stt_rec = b.stt_rec AND status <> '0' AND ma_gd = 6)"
                                + "\t "
                                + "\t  AND EXISTS (SELECT 1 FROM ct87 a WHERE b.stt_rec_pd12 = stt_rec AND b.ln_pd12 = ln AND 1=1 "
                                + "  AND EXISTS (SELECT 1 FROM ct87sp WHERE a.stt_rec = ct87sp.stt_rec AND a.ln_item = ct87sp.ln AND ct87sp.close_yn = 0)"
                                + " AND EXISTS (SELECT 1 FROM ph87 WHERE a.stt_rec = stt_rec AND status IN ('3','4') AND ma_gd = 2 AND ma_dvcs = '" + ma_dvcs.Replace("'", "''") + "'" + Filterhd + ")"
                                + "\t) AND 1=1 "
                                + "\t) a "
                                + "LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt GROUP BY a.stt_rec, a.ln ,a.ln_item HAVING SUM(a.sl_nhap_qt - a.sl_xuat_qt)  > 0 "
                                + ")a LEFT JOIN ct87 b ON a.stt_rec = b.stt_rec AND a.ln = b.ln and a.ln_item = b.ln_item LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt "
                                + " LEFT JOIN mfdmthaotac d ON b.ma_thao_tac = d.ma_thao_tac"
            ;

            // FilterPrevious is built from ma_gd, which can only be 6 at this point. The dialog's
            // conditions reach the query only through dataFilter, not through the header filter
            // passed here.
            Processlib.ProcessData.GetDataFromPrevious(1, "ph87", "ct87",
                "status IN ('3','4') AND ma_gd = 2 AND ma_dvcs = '" + ma_dvcs.Replace("'", "''") + "' ",

                "1=1 AND EXISTS (SELECT 1 FROM ct87sp WHERE a.stt_rec = ct87sp.stt_rec AND a.ln_item = ct87sp.ln AND ct87sp.close_yn = 0)",

                "so_luong", //Sum1
                "ph84", // Table2
                "ct84", // Table3
                string.Concat("status <> '0' AND ma_gd = ", ma_gd), // FilterPrevious
                "1=1", // ct_Filter
                "so_luong", //sum2
                "stt_rec_pd12", "ln_pd12", "so_ct_pd12", // fields_pre
                "b.ten_bp as ten_phan_xuong, c.ten_kh as ten_kh", //fields_join_pre
                "LEFT JOIN dmbp b ON a.ma_phan_xuong = b.ma_bp LEFT JOIN dmkh c ON a.ma_kh = c.ma_kh",// Filter_join
                "b.ma_vv as ma_vv_ct, c.qc_yn as qc_yn, c.ma_kho as ma_kho_vt, c.ma_version as ma_version_vt, b.ma_thao_tac as ma_thao_tac, ten_thao_tac", // fields_keycols
                "LEFT JOIN ct87 b ON a.stt_rec = b.stt_rec AND a.ln = b.ln LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt LEFT JOIN mfdmthaotac d ON b.ma_thao_tac = d.ma_thao_tac", //fields_join
                "", //Filter_di
                dataFilter // Filter_dataview
            );
            // The handoff matches the DXV methods: a null dsImp imports nothing, and otherwise the
            // views are stored before ImportItemsPD1GC runs.
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemsPD1GC();
            }
        }
        #endregion
    }
}
