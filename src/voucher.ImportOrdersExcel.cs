/*
 * Fills the current voucher's detail table (ListDataTables[1]) from three sources: tagged PD1
 * lines in dvImp/dvImp1, tagged LHK lines chosen through the Processlib browse, and rows of an
 * Excel sheet. Each import first deletes the voucher's existing detail rows. It then builds new
 * rows with line numbers starting at short.MinValue, fills names, unit factors, accounts and stock
 * from database lookups, and calls UpdateTotal. RetrieveItemsFromLHK loads dvImp and dvImp1 before
 * calling ImportItemsLHK, and ImportItemsPD1GC reads the same two views, so they must be filled
 * before it runs. Grid handlers keep serial and batch data and totals in step with row deletion,
 * and lock ma_cd_gt while a ma_vv is set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FA.Global;
using FA.Business;
using FA.Form.Control;
using C1.Win.C1FlexGrid;
using FAMath = FA.Global.Math;

namespace voucher
{
    public partial class voucher : FAForm
    {
        #region Import items from PD1
        /// <summary>
        /// Replaces the current voucher's detail lines with the tagged lines of each tagged header
        /// in dvImp, matched to dvImp1 by stt_rec. Every header overwrites ma_kh and ten_kh on the
        /// form and in drvPh, so the last tagged header's customer is the one that remains.
        /// </summary>
        private void ImportItemsPD1GC()
        {
            try
            {
                // The filter limits the delete loop to this voucher's lines. It also stays on the
                // view, so the Count check further down sees only this voucher's rows. Any error
                // from the delete is shown in an alert and the import still goes on.
                voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
                {
                    row.Delete();
                }
            }
            catch (Exception exc)
            { Msg.Alert(exc.Message, "Has an error!"); }

            // 1=1 clears any earlier filter so every header row is visited.
            dvImp.RowFilter = "1=1";
            // Lines start at short.MinValue and step by 8. While the voucher has no lines, ln
            // keeps its last value instead of being recomputed.
            int ln = short.MinValue;
            for (int i = 0; i < dvImp.Count; i++)
            {
                if (Public.Get_Int(dvImp[i]["tag"]) == 0)
                    continue;
                
                string ma_Kh = Public.Get_String(dvImp[i]["ma_Kh"]);
                (((voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh)).Value = voucherlib.voucherlib.drvPh["ma_kh"] = ma_Kh;
                (((voucherlib.voucherlib.frmVoucher as voucher).txtTen_Kh)).Value = voucherlib.voucherlib.drvPh["ten_kh"] = Public.Get_String(dvImp[i]["ten_kh"]);
                string ma_loainx = Public.Get_String((((voucherlib.voucherlib.frmVoucher as voucher).txtma_loainx)).Value);

                string stt_rec_pd12 = Public.Get_String(dvImp[i]["stt_rec"]);
                string so_ct_pd12 = Public.Get_String(dvImp[i]["so_ct"]);

                // When lines exist, numbering continues from the highest ln plus 8. For example,
                // lines -32768 and -32760 from a first header make the next header start at
                // -32752.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    ln = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;

                // Restricts the line view to the lines of the current source document.
                dvImp1.RowFilter = "stt_rec = '" + stt_rec_pd12 + "'";
                for (int j = 0; j < dvImp1.Count; j++)
                {
                    if (Public.Get_Int(dvImp1[j]["tag"]) == 0)
                        continue;

                    DataRow r = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    r["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    r["ln"] = ln;
                    r["stt_rec_pd12"] = stt_rec_pd12;
                    r["so_ct_pd12"] = so_ct_pd12;
                    r["ln_pd12"] = dvImp1[j]["ln"];
                    r["ln_pd12_item"] = dvImp1[j]["ln_item"];
                    string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
                    r["ma_vt"] = ma_vt;
                    r["ten_vt"] = dvImp1[j]["ten_vt"];
                    r["dvt"] = dvImp1[j]["dvt"];
                    r["ma_version"] = dvImp1[j]["ma_version_vt"];
                    // Looks up the unit factor for this item and unit, and a missing or zero
                    // factor becomes 1. so_luong1 = so_luong * he_so, so 5 units with factor 12
                    // give 60.
                    decimal he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(ma_vt) + "' and dvt = '" + SqlText(dvImp1[j]["dvt"]) + "'"));
                    r["he_so"] = he_so = he_so == 0 ? 1 : he_so;
                    // The warehouse is the first dmkho row flagged gia_cong_ncc_yn, so every line
                    // gets the same ma_kho; the query runs again for each line.
                    string sql = "SELECT ma_kho FROM dmkho WHERE gia_cong_ncc_yn = 1  limit 1";
                    string ma_kho = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, sql));
                    r["ma_kho"] = ma_kho;
                    decimal so_luong = Public.Get_Decimal(dvImp1[j]["so_luong"]);
                    r["so_luong"] = so_luong;
                    r["so_luong1"] = so_luong * he_so;
                    r["tk_vt"] = dvImp1[j]["tk_vt"];
                    r["ma_vv"] = dvImp1[j]["ma_vv_ct"];
                    r["ten_vv"] = Public.Get_String(Sql.GetValue(Public.cn, "dmvv", "ten_vv", "ma_vv = '" + SqlText(dvImp1[j]["ma_vv_ct"]) + "'"));
                    // ma_cd_gt takes the largest code among dmvt items that share this line's
                    // ma_vv.
                    r["ma_cd_gt"] = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "SELECT max(ma_cd_gt) FROM dmvt WHERE ma_vv = '" + SqlText(dvImp1[j]["ma_vv_ct"]) + "' group by ma_vv"));
                    r["ma_thao_tac"] = dvImp1[j]["ma_thao_tac"];
                    r["ten_thao_tac"] = Public.Get_String(Sql.GetValue(Public.cn, "mfdmthaotac", "ten_thao_tac", "ma_thao_tac = '" + SqlText(r["ma_thao_tac"]) + "'"));
                    r["ton13"] = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT * FROM get_ton13_gc(" + DateTime.Now.Year + "::integer, '" + SqlText(ma_vt) + "', '" + SqlText(ma_kho) + "', '" + SqlText(ma_Kh) + "')"));

                    // The voucher type chosen on the form can override accounts: a non-empty tk_no
                    // goes to ma_nx, and a non-empty tk_co replaces the tk_vt copied from the
                    // source line.
                    DataRow drLoainx = Sql.GetRow(Public.cn, "dmloainx", "ma_loainx = '" + SqlText(ma_loainx) + "'");
                    if (drLoainx != null)
                    {
                        if (!Public.Get_String(drLoainx["tk_no"]).Equals(""))
                        {
                            r["ma_nx"] = Public.Get_String(drLoainx["tk_no"]);
                        }
                        if (!Public.Get_String(drLoainx["tk_co"]).Equals(""))
                        {
                            r["tk_vt"] = Public.Get_String(drLoainx["tk_co"]);
                        }
                    }

                    // Stock on hand is converted to the line's unit and rounded by M_ROUND_SL, so
                    // 120 base units with factor 12 give 10. he_so is never zero at this point
                    // because zero was replaced by 1.
                    decimal ton13 = solib.Stock.Get_Ton13(ma_kho, ma_vt, df.st_recalc == 1);
                    if (he_so != 0)
                    {
                        ton13 = FAMath.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                    }
                    r["ton13"] = ton13;

                    // Zero-quantity lines are dropped and do not consume a line number.
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(r);
                        ln += 8;
                    }
                }
            }
            // Totals are recomputed once, after all rows are added.
            UpdateTotal();
        }
        #endregion

        #region Fill LHK xuat tach ban
        /// <summary>
        /// Works only in add or edit mode and only for transaction code 12, which the alert tells
        /// the user. It opens a multi-select browse of LHK documents limited to the voucher's date
        /// and customer, and imports whatever comes back.
        /// </summary>
        public void RetrieveItemsFromLHK()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;

            int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            if (ma_gd != 12)
            {
                Msg.Alert("Chức năng này chỉ thực hiện đối với mã giao dịch 12 !");
                return;
            }

            // These static settings configure the browse before GetDataFromPrevious runs; both
            // date bounds are the voucher date.
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "Inctlhk";
            Processlib.ProcessData.Gridid = "Inctlhk";
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = true;
            Processlib.ProcessData.MultiSelect = true;
            Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.DfDFrom = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfMa_kh = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            string ma_dvcs = Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]);
            // The condition strings passed keep phlhk headers with status 2 or 3 in the voucher's
            // ma_dvcs, and ctlhk lines with app_yn_i = 1. The joins add the customer name, item
            // defaults (ma_vv_vt, ma_kho_vt, ma_version_vt) and ma_kieu/ten_kieu, which
            // ImportItemsLHK reads.
            Processlib.ProcessData.GetDataFromPrevious(1, "phlhk", "ctlhk", "status IN ('2','3') AND ma_dvcs = '" + SqlText(ma_dvcs) + "' ", "app_yn_i = 1", "sl_duyet",
                "ph84", "ct84", "status <> '0' AND ma_gd = " + ma_gd, "1=1", "so_luong", "stt_rec_lhk", "ln_lhk", "so_ct_lhk",
                "b.ten_kh as ten_kh", "LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh",
                "b.ma_vv as ma_vv_vt, b.ma_kho as ma_kho_vt, b.ma_version as ma_version_vt, c.ma_kieu as ma_kieu, d.ten_kieu as ten_kieu",
                "LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt LEFT JOIN ctlhk c ON a.stt_rec = c.stt_rec AND a.ln = c.ln LEFT JOIN dmxuattach d ON c.ma_kieu = d.ma_kieu");

            // A null dsImp means nothing was loaded, and the current lines are left untouched.
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemsLHK();
            }
        }

        /// <summary>
        /// Follows the same flow as ImportItemsPD1GC with three differences: warehouse and ma_vv
        /// come from the item defaults joined into each LHK line, ma_kieu is copied, and no
        /// ma_cd_gt is looked up.
        /// </summary>
        private void ImportItemsLHK() //Import tu LHK
        {
            try
            {
                voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
                {
                    row.Delete();
                }
            }
            catch (Exception exc)
            { Msg.Alert(exc.Message, "Has an error!"); }

            dvImp.RowFilter = "1=1";
            int ln = short.MinValue;
            for (int i = 0; i < dvImp.Count; i++)
            {
                if (Public.Get_Int(dvImp[i]["tag"]) == 0)
                    continue;
                
                string ma_Kh = Public.Get_String(dvImp[i]["ma_Kh"]);
                (((voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh)).Value = voucherlib.voucherlib.drvPh["ma_kh"] = ma_Kh;
                (((voucherlib.voucherlib.frmVoucher as voucher).txtTen_Kh)).Value = voucherlib.voucherlib.drvPh["ten_kh"] = Public.Get_String(dvImp[i]["ten_kh"]);
                string ma_loainx = Public.Get_String((((voucherlib.voucherlib.frmVoucher as voucher).txtma_loainx)).Value);

                // These header values are stamped on each new line to link it back to its LHK
                // source, and ln_lhk holds the source line number.
                string stt_rec_lhk = Public.Get_String(dvImp[i]["stt_rec"]);
                string so_ct_lhk = Public.Get_String(dvImp[i]["so_ct"]);

                // As in the PD1 import, numbering continues 8 above this voucher's highest ln once
                // lines exist.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    ln = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;

                dvImp1.RowFilter = "stt_rec = '" + stt_rec_lhk + "'";
                for (int j = 0; j < dvImp1.Count; j++)
                {
                    if (Public.Get_Int(dvImp1[j]["tag"]) == 0)
                        continue;

                    DataRow r = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    r["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    r["ln"] = ln;
                    r["stt_rec_lhk"] = stt_rec_lhk;
                    r["so_ct_lhk"] = so_ct_lhk;
                    r["ln_lhk"] = dvImp1[j]["ln"];
                    string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
                    r["ma_vt"] = ma_vt;
                    r["ten_vt"] = dvImp1[j]["ten_vt"];
                    r["dvt"] = dvImp1[j]["dvt"];
                    r["ma_version"] = dvImp1[j]["ma_version_vt"];
                    r["ma_kieu"] = dvImp1[j]["ma_kieu"];
                    decimal he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(ma_vt) + "' and dvt = '" + SqlText(dvImp1[j]["dvt"]) + "'"));
                    r["he_so"] = he_so = he_so == 0 ? 1 : he_so;
                    // The warehouse is the item's default from dmvt, so lines of one document can
                    // land in different warehouses.
                    string ma_kho = Public.Get_String(dvImp1[j]["ma_kho_vt"]);
                    r["ma_kho"] = ma_kho;
                    decimal so_luong = Public.Get_Decimal(dvImp1[j]["so_luong"]);
                    r["so_luong"] = so_luong;
                    r["so_luong1"] = so_luong * he_so;
                    r["tk_vt"] = dvImp1[j]["tk_vt"];
                    r["ma_vv"] = dvImp1[j]["ma_vv_vt"];
                    r["ten_vv"] = Public.Get_String(Sql.GetValue(Public.cn, "dmvv", "ten_vv", "ma_vv = '" + SqlText(dvImp1[j]["ma_vv_vt"]) + "'"));

                    DataRow drLoainx = Sql.GetRow(Public.cn, "dmloainx", "ma_loainx = '" + SqlText(ma_loainx) + "'");
                    if (drLoainx != null)
                    {
                        if (!Public.Get_String(drLoainx["tk_no"]).Equals(""))
                        {
                            r["ma_nx"] = Public.Get_String(drLoainx["tk_no"]);
                        }
                        if (!Public.Get_String(drLoainx["tk_co"]).Equals(""))
                        {
                            r["tk_vt"] = Public.Get_String(drLoainx["tk_co"]);
                        }
                    }

                    // Stock is read for the line's own warehouse, then divided by he_so and
                    // rounded as in the PD1 import.
                    decimal ton13 = solib.Stock.Get_Ton13(ma_kho, ma_vt, df.st_recalc == 1);
                    if (he_so != 0)
                    {
                        ton13 = FAMath.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                    }
                    r["ton13"] = ton13;

                    // Only non-zero quantities are added, and only these advance ln by 8.
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(r);
                        ln += 8;
                    }
                }
            }
            UpdateTotal();
        }
        #endregion

        #region Import from excel
        /// <summary>
        /// After the file dialog closes, reads _OK, FileName and SheetName. A zero _OK or a null
        /// table ends the import before any line is deleted.
        /// </summary>
        public void RetrieveItemsFromExcel()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
                return;

            frmOpenExcel frm = new frmOpenExcel();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();

            if (_OK == 0)
                return;

            DataTable dt = Excel.Import(FileName, SheetName);
            if (dt == null)
                return;
            // Columns are renamed by position, so the sheet must hold at least twelve columns in
            // this order.
            dt.Columns[0].ColumnName = "ma_vt";
            dt.Columns[1].ColumnName = "dvt";
            dt.Columns[2].ColumnName = "ma_kho";
            dt.Columns[3].ColumnName = "so_luong";
            dt.Columns[4].ColumnName = "px_gia_dd";
            dt.Columns[5].ColumnName = "gia";
            dt.Columns[6].ColumnName = "tien";
            dt.Columns[7].ColumnName = "ma_vv";
            dt.Columns[8].ColumnName = "tk_vt";
            dt.Columns[9].ColumnName = "ma_nx";
            dt.Columns[10].ColumnName = "ma_bp";
            dt.Columns[11].ColumnName = "ma_cp";
            DataView dvI = new DataView(dt);
            try
            {
                // Deletes every row the view currently shows under whatever RowFilter it already
                // has, and errors are ignored.
                foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
                {
                    row.Delete();
                }
            }
            catch
            {
            }

            string ma_vt, ten_vt, dvt, ma_kho, ma_vv, ten_vv;
            decimal he_so, gia, tien;
            int ln;
            try
            {
                ma_vt = ""; ten_vt = ""; he_so = 1; ma_kho = ""; ma_vv = ""; ten_vv = "";
                dvt = "";
                gia = 0; tien = 0;
                // Line numbers start at short.MinValue and step by 1 here, not by 8.
                ln = short.MinValue;                
                // The view hides rows with an empty ma_vt, and the check below also skips any code
                // that is still empty after conversion.
                dvI.RowFilter = "ma_vt <> ''";
                foreach (DataRowView r in dvI)
                {
                    ma_vt = Public.Get_String(r["ma_vt"]);
                    if (ma_vt.Equals("")) continue;

                    ten_vt = Public.Get_String(Sql.GetValue(Public.cn, "dmvt", "ten_vt", "ma_vt = '" + SqlText(ma_vt.Trim()) + "'"));
                    dvt = Public.Get_String(r["dvt"]);
                    // A missing or zero factor is replaced by 1 when the row is filled in below.
                    he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(ma_vt) + "' and dvt = '" + SqlText(dvt) + "'"));
                    ma_vv = Public.Get_String(r["ma_vv"]);
                    ten_vv = Public.Get_String(Sql.GetValue(Public.cn, "dmvv", "ten_vv", "ma_vv = '" + SqlText(ma_vv.Trim()) + "'"));
                    ma_kho = Public.Get_String(r["ma_kho"]);
                    gia = Public.Get_Decimal(r["gia"]);
                    tien = Public.Get_Decimal(r["tien"]);

                    DataRow r0 = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    r0["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    r0["ma_vt"] = ma_vt;
                    r0["ten_vt"] = ten_vt;
                    r0["dvt"] = Public.Get_String(r["dvt"]);
                    r0["ma_kho"] = Public.Get_String(r["ma_kho"]); ;
                    r0["so_luong"] = Public.Get_Decimal(r["so_luong"]);
                    r0["he_so"] = he_so = (he_so == 0 ? 1 : he_so);
                    r0["so_luong1"] = Public.Get_Decimal(r["so_luong"]) * he_so;
                    r0["ma_nx"] = Public.Get_String(r["ma_nx"]);
                    r0["tk_vt"] = Public.Get_String(r["tk_vt"]);
                    r0["ma_vv"] = Public.Get_String(r["ma_vv"]);
                    r0["ma_bp"] = Public.Get_String(r["ma_bp"]);
                    r0["ma_cp"] = Public.Get_String(r["ma_cp"]);
                    // ma_version and ma_cd_gt come only from item records whose status is not '0'.
                    r0["ma_version"] = Public.Get_String(FA.Global.Sql.GetValue(Public.cn, "dmvt", "ma_version", "ma_vt = '" + SqlText(ma_vt.Trim()) + "' and status <> '0'"));
                    r0["ma_cd_gt"] = Public.Get_String(FA.Global.Sql.GetValue(Public.cn, "dmvt", "ma_cd_gt", "ma_vt = '" + SqlText(ma_vt.Trim()) + "' and status <> '0'"));
                    r0["ma_vt1"] = ma_vt;
                    r0["ten_vt1"] = ten_vt;
                    // ton13 is stored as returned, without the division by he_so done in the
                    // document imports.
                    r0["ton13"] = solib.Stock.Get_Ton13(ma_kho, Public.Get_String(ma_vt), df.st_recalc == 1);
                    r0["px_gia_dd"] = Public.Get_Int(r["px_gia_dd"]);
                    // In the base currency (M_MA_NT0), the sheet's price and amount fill both the
                    // base and _nt columns. Otherwise they are taken as foreign-currency values
                    // and the base columns are multiplied by Ty_Gia, so gia 2.5 at rate 24000
                    // gives gia 60000.
                    if (voucherlib.voucherlib.Ma_Nt == FA.Global.Options.Str("M_MA_NT0"))
                    {
                        r0["gia"] = r0["gia_nt"] = FAMath.Round(gia, Options.Int("M_ROUND_GIA"));
                        r0["tien"] = r0["tien_nt"] = FAMath.Round(tien, Options.Int("M_ROUND_TIEN"));
                    }
                    if (voucherlib.voucherlib.Ma_Nt != FA.Global.Options.Str("M_MA_NT0"))
                    {
                        r0["gia_nt"] = FAMath.Round(gia, Options.Int("M_ROUND_GIA_NT"));
                        r0["gia"] = FAMath.Round(gia * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                        r0["tien_nt"] = FAMath.Round(tien, Options.Int("M_ROUND_TIEN_NT"));
                        r0["tien"] = FAMath.Round(tien * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                    }

                    r0["ln"] = ln;

                    voucherlib.voucherlib.ListDataTables[1].Rows.Add(r0);
                    ln++;
                }
                // Totals are refreshed only if every row imports. On an exception, the rows
                // already added stay and a message asks the user to check the data.
                UpdateTotal();
            }
            catch (Exception)
            {
                MessageBox.Show("Import không thành công, kiểm tra lại dữ liệu!");
            }
        }
        #endregion

        #region Other methods
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; O'Neil becomes
        /// O''Neil. The value passes through Public.Get_String first.
        /// </summary>
        private static string SqlText(object value)
        {
            return Public.Get_String(value).Replace("'", "''");
        }

        #region Delete row
        /// <summary>
        /// Before a grid row is removed, the serial and batch entries tied to its ln are removed
        /// too. Any error is swallowed so the row deletion still goes ahead.
        /// </summary>
        private void GridCt_BeforeDeleteRow(object sender, RowColEventArgs e)
        {
            try
            {
                FAGrid gridct = sender as FAGrid;
                DataRowView r = gridct.Rows[e.Row].DataSource as DataRowView;

                DeleteItemSeri(Public.Get_Int(r["ln"]));
                DeleteBatchNo(Public.Get_Int(r["ln"]));
            }
            catch
            { }
        }

        /// <summary>
        /// Totals are recomputed after the row is gone.
        /// </summary>
        private void GridCt_AfterDeleteRow(object sender, RowColEventArgs e)
        {
            UpdateTotal();
        }
        #endregion

        #region Before edit
        /// <summary>
        /// ma_cd_gt cannot be edited while the line has a ma_vv, so the edit is cancelled. Other
        /// columns are not affected.
        /// </summary>
        private void GridCt_BeforeEdit(object sender, RowColEventArgs e)
        {
            FAGrid gridct = sender as FAGrid;
            DataRowView r = gridct.Rows[e.Row].DataSource as DataRowView;
            try
            {
                string ma_vv = Public.Get_String(r["ma_vv"]);
                string ma_cd_gt = Public.Get_String(r["ma_cd_gt"]);
                // Column names are compared in lower case.
                switch (gridct.Cols[e.Col].Name.ToLower())
                {
                    case "ma_cd_gt":
                        {
                            if (ma_vv != "")
                            { e.Cancel = true; return; }
                            break;
                        }
                }
            }
            catch
            { }
        }
        #endregion
        #endregion
    }
}
