/*
 * Turns the search dialog's inputs into SQL filters and reloads the shared voucher object with
 * them. cmdOk_Click puts master-level conditions in def_mailink and detail-level ones in
 * def_detailink. Most conditions come from the template in each control's Tag, after the "Master#"
 * or "Detail#" prefix. Detail conditions are folded into the master filter as an EXISTS subquery.
 * If the read finds nothing, the previous filters on voucherlib.boVoucher are restored.
 * search_Load fills defaults, lookups, combo lists and the user-filter rule that cmdOk_Click later
 * reads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FA.Global;
using FA.Form;

namespace voucher
{
    public partial class search : FA.Form.Control.FAForm
    {
        public search()
        {
            InitializeComponent();
        }

        #region Events
        
        /// <summary>
        /// Every search starts from a base filter: status '*' rows are excluded, and only the
        /// current voucher code and the branches returned by GetBranchRights are kept. Each
        /// non-empty input appends one " AND ..." clause.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            string def_br_rights = SmRightsLib.VoucherRights.GetBranchRights();
            string def_mailink = string.Format("status <> '*'   AND ma_ct = '{0}'", voucherlib.voucherlib.Ma_Ct);
            def_mailink += string.Format(" AND inlist(ma_dvcs,'{0}')", def_br_rights);

            // "1=1" is a neutral seed, so appended " AND ..." clauses always form valid SQL. The
            // check before the EXISTS clause compares against this seed to tell whether any detail
            // filter was added.
            string def_detailink = "1=1";

            if (Public.Get_String(txtMa_dvcs.Value) != "")
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_dvcs.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_dvcs.Value)));

            // Only the exact value "1" limits results to vouchers with the current user's id. The
            // id is inserted unquoted.
            if (Public.Get_String(txtLoc_NSD.Value) == "1")
                def_mailink += string.Format(" AND user_id0 = {0}", Session.CurrUserId);

            // "*" is the extra item that search_Load adds to the status combo, and it means no
            // status filter.
            if (Public.Get_String(txtStatus.SelectedValue) != "*")
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtStatus.Tag), 2, '#'), SqlText(Public.Get_String(txtStatus.SelectedValue)));

            // The declared length of so_ct is read so both sides of the range templates are
            // left-padded to the same width. With length 10, "9" and "10" compare as "         9"
            // < "        10". Unpadded, "9" > "10" as strings.
            int so_ct_len = Public.Get_Int(Sql.GetValue(Public.cn, "columns", "length", "trim(column_name) = 'so_ct'"));

            // These range templates have two placeholders: {0} is the width and {1} is the escaped
            // number.
            if (Public.Get_String(txtSo_Ct1.Value) != "")
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_Ct1.Tag), 2, '#'), so_ct_len, SqlText(Public.Get_String(txtSo_Ct1.Value)));

            if (Public.Get_String(txtSo_Ct2.Value) != "")
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_Ct2.Tag), 2, '#'), so_ct_len, SqlText(Public.Get_String(txtSo_Ct2.Value)));

            // A cleared date control adds no bound. A filled date is formatted with
            // Convert_to_en_US before going into the quoted template.
            if (Public.Get_DateTime(txtNgay_Ct1.Value) != Public.GetEmptyDate())
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtNgay_Ct1.Tag), 2, '#'), Public.Convert_to_en_US(txtNgay_Ct1.Value));

            if (Public.Get_DateTime(txtNgay_ct2.Value) != Public.GetEmptyDate())
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtNgay_ct2.Tag), 2, '#'), Public.Convert_to_en_US(txtNgay_ct2.Value));

            if (Public.Get_String(txtMa_Nt.Value) != "")
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Nt.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Nt.Value)));

            if (Public.Get_String(txtMa_Kh.Value) != "")
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Kh.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Kh.Value)));

            if (Public.Get_String(txtDien_Giai.Value) != "")
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtDien_Giai.Tag), 2, '#'), SqlText(Public.Get_String(txtDien_Giai.Value)));

            // This field ignores its Tag and uses a suffix match on the trimmed input. Input "123"
            // matches "AB123" but not "1234".
            if (Public.Get_String(txtSo_Ct.Value) != "")
                def_mailink += string.Format(" AND trim(so_ct) like '%{0}'", SqlText(Public.Get_String(txtSo_Ct.Value).Trim()));

            // The selected id is inserted as an unquoted integer. A value that Get_Int turns into
            // 0 adds no condition.
            if (Public.Get_Int(txtMa_gd.SelectedValue) != 0)
                def_mailink += string.Format(" AND ma_gd = {0}", Public.Get_Int(txtMa_gd.SelectedValue));

            if (Public.Get_String(txtSo_ct_tk1.Value) != "")
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_tk1.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_tk1.Value)));

            if (Public.Get_String(txtso_ct_pnd_auto.Value) != "")
                def_mailink += string.Format(Strings.GetWordNum(Public.Get_String(txtso_ct_pnd_auto.Tag), 2, '#'), SqlText(Public.Get_String(txtso_ct_pnd_auto.Value)));

            #region Chi tiet

            // The detail clauses below filter voucher lines, not headers. They stay in
            // def_detailink until the EXISTS step.
            if (Public.Get_String(txtMa_Vt.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Vt.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Vt.Value)));

            if (Public.Get_String(txtTk_vt.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtTk_vt.Tag), 2, '#'), SqlText(Public.Get_String(txtTk_vt.Value)));

            if (Public.Get_String(txtTk.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtTk.Tag), 2, '#'), SqlText(Public.Get_String(txtTk.Value)));

            if (Public.Get_String(txtMa_lo.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_lo.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_lo.Value)));

            if (Public.Get_String(txtMa_Kho.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Kho.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Kho.Value)));

            if (Public.Get_String(txtMa_vv.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_vv.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_vv.Value)));

            if (Public.Get_String(txtSo_ct_pd1.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pd1.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_pd1.Value)));

            if (Public.Get_String(txtMa_bp.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_bp.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_bp.Value)));

            if (Public.Get_String(txtMa_cp.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_cp.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_cp.Value)));

            if (Public.Get_String(txtSo_ct_pnd.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pnd.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_pnd.Value)));

            if (Public.Get_String(txtSo_ct_dxv.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_dxv.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_dxv.Value)));

            if (Public.Get_String(txtSo_ct_pd12.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pd12.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_pd12.Value)));

            if (Public.Get_String(txtSo_ct_lhk.Value) != "")
                def_detailink += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_lhk.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_lhk.Value)));

            // A header is kept when at least one of its detail rows, joined on stt_rec, meets all
            // detail conditions. Without any detail input the subquery is left out.
            if (def_detailink.Trim() != "1=1")
                def_mailink += string.Format(" AND exists (select 1 from {0} where stt_rec = {1}.stt_rec and {2})", voucherlib.voucherlib.boDmct.M_Ct, voucherlib.voucherlib.boDmct.M_Ph, def_detailink);

            #endregion

            // luu bien de phuc hoi khi khong tim dc ctu
            string cur_where = voucherlib.voucherlib.boVoucher.PhWhere;
            // These three values are put back if the new search returns no records.
            int cur_first = voucherlib.voucherlib.boVoucher.First;
            string cur_ctwhere = voucherlib.voucherlib.boVoucher.CtWhere;

            // The new clauses and First are assigned before ReadData, which is called right after
            // with the voucher object's new settings.
            voucherlib.voucherlib.boVoucher.PhWhere = voucherlib.voucherlib.GetPhWhere(def_mailink);
            voucherlib.voucherlib.boVoucher.First = -1;
            voucherlib.voucherlib.boVoucher.CtWhere = def_detailink;
            DataSet ds = voucherlib.voucherlib.boVoucher.ReadData();

            // On a hit, the new dataset is adopted, then re-initialised and rebound. With more
            // than one header row the list view opens; with one, the position-changed handler
            // shows that voucher directly.
            if (voucherlib.voucherlib.boVoucher.AffectedRecords >= 1)
            {
                voucherlib.voucherlib.dsVoucher = ds;
                voucherlib.voucherlib.VoucherInit(false);
                voucherlib.voucherlib.SetDBindings();
                if (voucherlib.voucherlib.ListDataViews[0].Count > 1)
                    voucherlib.voucherlib.View();
                else
                    voucherlib.voucherlib.cmPh_PositionChanged(null, null);
            }
            else
            {
                // On a miss the user is alerted, and the earlier filters are restored so the
                // voucher object keeps what it had before.
                Msg.Alert(SysMessage.Str("017"), Text);

                voucherlib.voucherlib.boVoucher.PhWhere = cur_where;
                voucherlib.voucherlib.boVoucher.First = cur_first;
                voucherlib.voucherlib.boVoucher.CtWhere = cur_ctwhere;
            }

            // The form closes on both outcomes.
            Close();
        }

        /// <summary>
        /// Prepares the inputs that cmdOk_Click reads: lookups, the current month as the date
        /// range, the language-specific combo lists and the user-filter rule.
        /// </summary>
        private void search_Load(object sender, EventArgs e)
        {
            #region Ket noi du lieu
            // The unit lookup uses the same branch-rights filter as the search, so only permitted
            // units can be picked.
            txtMa_dvcs.Value = Session.DfUnit;
            string def_br_rights = SmRightsLib.VoucherRights.GetBranchRights();
            string link1 = string.Format("inlist(ma_dvcs,'{0}')", def_br_rights);
            LookUpLib bDvcs = new LookUpLib(txtMa_dvcs, lblTen_dvcs, false, true, link1, "dmdvcs");
            LookUpLib bMaNt = new LookUpLib(txtMa_Nt, null, false, true, "dmnt");
            LookUpLib bMakh = new LookUpLib(txtMa_Kh, null, false, true, "dmkh");
            LookUpLib bMaVt = new LookUpLib(txtMa_Vt, null, false, true, "dmvt");
            LookUpLib bTkVt = new LookUpLib(txtTk_vt, null, false, true, "dmtk");
            LookUpLib bTk = new LookUpLib(txtTk, null, false, true, "dmtk");
            LookUpLib bMaLo = new LookUpLib(txtMa_lo, null, false, true, "dmlo");
            LookUpLib bMaKho = new LookUpLib(txtMa_Kho, null, false, true, "dmkho2");
            LookUpLib bMaVV = new LookUpLib(txtMa_vv, null, false, true, "dmvv");
            #endregion

            // The default date range runs from the first to the last day of the current month.
            txtNgay_Ct1.Value = GetFirstDayOfMonth(System.DateTime.Now);
            txtNgay_ct2.Value = GetLastDayOfMonth(System.DateTime.Now);

            // Only "V" and "E" fill the transaction and status combos. Any other language leaves
            // them unfilled. In both cases "*" is passed as the extra entry that cmdOk_Click
            // treats as "all".
            switch (Public.M_LAN)
            {
                #region LAN_V

                case "V":
                    SoreportLib.Control.Init_Combobox(txtMa_gd, Public.syscn, "dmmagd", "select ma_gd::character varying(2) as id, ten_gd as name from dmmagd where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' AND status = '1' ORDER BY ma_gd", "*");
                    SoreportLib.Control.Init_Combobox(txtStatus, Public.syscn, "dmttct", "select status as id, statusname as name from dmttct where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' ORDER BY status", "*");

                    break;

                #endregion

                #region LAN_E
                case "E":
                    SoreportLib.Control.Init_Combobox(txtMa_gd, Public.syscn, "dmmagd", "select ma_gd::character varying(2) as id, ten_gd2 as name from dmmagd where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' AND status = '1' ORDER BY ma_gd", "*");
                    SoreportLib.Control.Init_Combobox(txtStatus, Public.syscn, "dmttct", "select status as id, statusname2 as name from dmttct where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' ORDER BY status", "*");

                    break;
                #endregion
            }

            // set checkbox loc NSD
            if (Security.CheckRights("read") || Session.Is_Admin)
            {
                txtLoc_NSD.Enabled = true;
            }
            else
            {
                // A user who fails the "read" rights check and is not an admin is locked to
                // searching their own vouchers.
                txtLoc_NSD.Value = "1";
                txtLoc_NSD.Enabled = false;
            }

        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds a month, then subtracts that date's day number, which lands on the last day of the
        /// input month. Mar 15 → Apr 15 → minus 15 days → Mar 31. Jan 31 → Feb 28 (non-leap) → Jan
        /// 31. The time of day is kept.
        /// </summary>
        public static DateTime GetLastDayOfMonth(DateTime dtInput)
        {
            DateTime result = dtInput;
            result = result.AddMonths(1);
            result = result.AddDays(-(result.Day));
            return result;
        }

        /// <summary>
        /// Subtracts Day − 1 days. Mar 15 → minus 14 days → Mar 1, with the time of day kept.
        /// </summary>
        public static DateTime GetFirstDayOfMonth(DateTime dtInput)
        {
            DateTime result = dtInput;
            result = result.AddDays(-(result.Day - 1));
            return result;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. "O'Hara" becomes
        /// "O''Hara", and null becomes "".
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
    }
}
