/*
 * Drives the voucher form's editing state: which header controls and detail grids can be changed,
 * how amount columns look for the voucher's currency, and the defaults and checks used when adding
 * or editing. vCaptionRefresh calls EDFC first for the currency layout, then masks the shared menu
 * state, then sets controls and grids by the "edit" right, and finally calls Hide_Col_Yn. AddNew
 * and Edit both rebuild the df defaults from the header's ma_dvcs and the voucher code Ma_Ct. Edit
 * does this only after a chain of blocking checks passes, and it also loads tk_no. All methods
 * work through static state in voucherlib: the current header row drvPh, the form instance
 * frmVoucher, and the detail grids ListGridDetails.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using FA.Form.Control;
using FA.Global;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using solib;
using C1.Win.C1Input;
using voucherlib;

namespace voucher {
    public partial class voucher : FA.Form.Control.FAForm {
        /// <summary>
        /// Hien thi rieng cho voucher
        /// </summary>
        public void vCaptionRefresh() {
            // EDFC sets grid column styles and captions, which stay in place. The txtTy_Gia
            // enabling it sets is overwritten below by the rights branch.
            EDFC();
            // The mask has 15 flags and only the second is false. ANDing clears that one menu item
            // and leaves the others as they were; it can switch items off but never on.
            // BitArray.And throws ArgumentException unless curMenuItemEnableState also has 15
            // bits.
            BitArray VcaptionMenuItem = new BitArray(new bool[] { true, false, true, true, true, true, true, true, true, true, true, true, true, true, true });
            voucherlib.voucherlib.vlib.curMenuItemEnableState = voucherlib.voucherlib.vlib.curMenuItemEnableState.And(VcaptionMenuItem);
            // Pushes the combined state to both the menu items and the toolbar buttons.
            voucherlib.voucherlib.vlib.frmVoucher_Refresh_Menu(voucherlib.voucherlib.vlib.curMenuItemEnableState, voucherlib.voucherlib.vlib.MenuItems, voucherlib.voucherlib.vlib.ToolBarButtons);
            int j;
            // Without the "edit" right, the header fields are locked. txtNgay_Ct and txtTy_Gia are
            // forced off whatever M_Ngay_Ct or the currency is.
            if (!voucherlib.voucherlib.CheckRights("edit")) {
                ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.ReadOnly = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtOng_Ba.Enabled = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtDien_Giai.Enabled = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Gd.Enabled = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtSo_Ct.ReadOnly = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Lct.Enabled = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Ct.Enabled = voucherlib.voucherlib.boDmct.M_Ngay_Ct == 1 && false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia.Enabled = voucherlib.voucherlib.Ma_Nt != Options.Str("M_MA_NT0") && false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nt.Enabled = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.Enabled = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txbMa_bang_gia.Enabled = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtma_loainx.Enabled = false;
                // Every detail grid is also locked for adding, editing and deleting rows.
                for (j = 0; j < voucherlib.voucherlib.ListGridDetails.Length; j++) {
                    voucherlib.voucherlib.ListGridDetails[j].AllowAddNew = false;
                    voucherlib.voucherlib.ListGridDetails[j].AllowEditing = false;
                    voucherlib.voucherlib.ListGridDetails[j].AllowDelete = false;
                }
            } else {
                ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.ReadOnly = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtOng_Ba.Enabled = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtDien_Giai.Enabled = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Gd.Enabled = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtSo_Ct.ReadOnly = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Lct.Enabled = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Ct.Enabled = voucherlib.voucherlib.boDmct.M_Ngay_Ct == 1 && true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia.Enabled = voucherlib.voucherlib.Ma_Nt != Options.Str("M_MA_NT0") && true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nt.Enabled = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.Enabled = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txbMa_bang_gia.Enabled = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtma_loainx.Enabled = true;
                // With the right, rows can again be added, edited and deleted. txtNgay_Ct is
                // enabled only when M_Ngay_Ct is 1, and txtTy_Gia only when the currency differs
                // from M_MA_NT0.
                for (j = 0; j < voucherlib.voucherlib.ListGridDetails.Length; j++) {
                    voucherlib.voucherlib.ListGridDetails[j].AllowAddNew = true;
                    voucherlib.voucherlib.ListGridDetails[j].AllowEditing = true;
                    voucherlib.voucherlib.ListGridDetails[j].AllowDelete = true;
                }
            }
            // Runs after the grid flags are set, so column hiding is the last layout step.
            Hide_Col_Yn();
        }       
        public void EDFC()
        {
            // With no header row, or with cmPh empty, the method returns and the columns keep
            // their previous layout.
            if (voucherlib.voucherlib.drvPh == null || voucherlib.voucherlib.cmPh.Count <= 0) return;

            // Base currency: when ma_nt equals M_MA_NT0, gia_nt and tien_nt take base-currency
            // styles and captions, the converted gia and tien columns are hidden, and the total
            // uses FORMAT_TIEN.
            if (Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]) == Options.Str("M_MA_NT0")) {
                ((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia.Enabled = false;
                // Only the first grid is touched. It must have gia_nt, tien_nt, gia and tien
                // columns and the GIA, TIEN, GIA_NT and TIEN_NT styles.
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["GIA"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt"].Caption = FA.Global.Message.Str("024");

                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt"].Caption = FA.Global.Message.Str("018");

                voucherlib.voucherlib.ListGridDetails[0].Cols["gia"].Visible = false;
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien"].Visible = false;

                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien_Nt.CustomFormat = Options.Str("FORMAT_TIEN");
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien.Visible = false;
            } else {
                ((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia.Enabled = true;
                // Foreign currency: "{0}" in messages 025 and 019 is replaced with the header's
                // ma_nt, so the caption names that currency. The gia and tien columns are shown
                // with base captions, and so is txtT_Tien.
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["GIA_NT"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt"].Caption = FA.Global.Message.Str("025").Replace("{0}", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]));

                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN_NT"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt"].Caption = FA.Global.Message.Str("019").Replace("{0}", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]));

                voucherlib.voucherlib.ListGridDetails[0].Cols["gia"].Visible = true;
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia"].Caption = FA.Global.Message.Str("024");

                voucherlib.voucherlib.ListGridDetails[0].Cols["tien"].Visible = true;
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien"].Caption = FA.Global.Message.Str("018");

                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien_Nt.CustomFormat = Options.Str("FORMAT_TIEN_NT");
                ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien.Visible = true;
            }
        }
        public void AddNew()
        {
            // Defaults are rebuilt for the header's unit and the current voucher code.
            df = new VoucherDefault(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), voucherlib.voucherlib.Ma_Ct);

            int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            // Looks up the transaction name in dmmagd through the system connection. Quotes in
            // Ma_Ct are doubled; ma_gd is an int, so it is placed in the query directly.
            string ten_gd = Public.Get_String(Sql.GetValue(Public.syscn,"dmmagd","ten_gd","ma_ct = '" + voucherlib.voucherlib.Ma_Ct.Replace("'", "''") + "' AND ma_gd = " + ma_gd));

            // A chained assignment writes the same value to the form control and the header row,
            // keeping both in step.
            voucherlib.voucherlib.drvPh["ma_gd"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Gd.Value = ma_gd;
            voucherlib.voucherlib.drvPh["ten_gd"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_gd.Value = ten_gd;
        }
        public bool Edit()
        {
            // Checks run in order, and the first one that fails shows its message and returns
            // false. Neither df nor tk_no changes on refusal.
            if (!Check_QC1()) {
                MessageBox.Show("Đã có phiếu kiểm tra chất lượng !");
                return false;
            } else if (!Check_DXV()) {
                MessageBox.Show("Đã có phiếu yêu cầu xuất NVL !");
                return false;
            } else if(!Check_NL1()){
                MessageBox.Show("Đã có phiếu yêu cầu nhập lề !");
                return false;
            } else if(!Check_PXA()){
                Msg.Alert("Phiếu xuất kho tự động. Không sửa được!");
                return false;
            } else {
                // A header linked through stt_rec_tk1 also blocks editing.
                string stt_rec_tk1 = Public.Get_String(voucherlib.voucherlib.drvPh["stt_rec_tk1"]);
                if (stt_rec_tk1 != String.Empty) {
                    Msg.Alert("Phiếu xuất kho tự động. Không sửa được!");
                    return false;
                } else {
                    string sql = String.Empty;

                    //Ktra CT74
                    foreach (DataRowView rowView in voucherlib.voucherlib.ListDataViews[1]) {
                        // For each detail line in ListDataViews[1], this searches ct74 for a line
                        // tied to it through stt_rec_pxa and ln_pxa whose ph74 header has status 1
                        // or 2. LIMIT 1 returns at most one document number.
                        sql = "select trim(so_ct) from ct74 where stt_rec in(select stt_rec from ph74 where status in('1', '2')) and stt_rec_pxa = '" +
                               Public.Get_String(rowView["stt_rec"]).Replace("'", "''") + "' and ln_pxa = " + Public.Get_Int(rowView["ln"]) + " LIMIT 1";
                        string so_ct = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, sql));

                        // Message 986 is formatted with the number found. Any non-empty number
                        // stops the loop and refuses the edit.
                        string tb = FA.Global.Message.Str("986");
                        tb = string.Format(tb, so_ct);
                        if (so_ct != String.Empty) {
                            Msg.Alert(tb);
                            return false;
                        }
                    }

                    // The debit account for the header's ma_loainx is read from dmloainx and kept
                    // in the tk_no field for later use.
                    sql = "select tk_no from dmloainx where ma_loainx = '" + Public.Get_String(voucherlib.voucherlib.drvPh["ma_loainx"]).Replace("'", "''") + "'";
                    tk_no = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, sql));

                    // Defaults are rebuilt only after every check has passed, and then editing is
                    // allowed.
                    df = new VoucherDefault(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), voucherlib.voucherlib.Ma_Ct);
                    return true;
                }
            }
        }
    }
}
