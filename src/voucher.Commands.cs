/*
 * Commands for the voucher form, working on state shared through static members of
 * voucherlib.voucherlib: the header row drvPh, the detail views ListDataViews, the detail grids
 * ListGridDetails, the mode M_MODE and the current voucher id. Print copies the detail views into
 * a DataSet, fills report variables from the header row and either previews or prints.
 * ReplacePrice rewrites the price and amount columns of every detail row from a chosen price
 * source, then recalculates the totals. The customer and transaction validators look up codes and
 * write the results into both the header row and the form controls. The item availability and
 * transfer commands start executables from the application folder, and the serial methods rebuild
 * or delete rows in the Ctserial table.
 */
using System;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1List;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using FA;
using FA.Form.Control;
using FA.Global;
using FA.Form;
using Sql = FA.Global.Sql;
using Math = FA.Global.Math;
using Message = FA.Global.Message;
using System.Diagnostics;

namespace voucher
{
    public partial class voucher : FA.Form.Control.FAForm
    {
        /// <summary>
        /// Print voucher
        /// </summary>
        public void Print()
        {
            // A new print dialog is built on every call, so the title and copy count are reset
            // from the voucher-type settings each time.
            print print1 = new print();

            // The title uses Tieu_De_Ct when M_LAN is "V" and Tieu_De_Ct2 otherwise.
            print1.txtTitle.Value = (Public.M_LAN == "V") ? voucherlib.voucherlib.boDmct.Tieu_De_Ct : voucherlib.voucherlib.boDmct.Tieu_De_Ct2;
            print1.txtSo_Lien.Value = voucherlib.voucherlib.boDmct.So_Lien;

            // COMBO PRINT FORM
            reportlib.InitComboReport(print1.cboMau_Bao_Cao, Public.SysID);
            // Both combos are filled before the dialog opens, so the template and printer the user
            // picks are read from them after it closes.
            reportlib.InitComboPrinterList(print1.cboPrinterList);

            // The result decides the action later on: Yes previews the report, and any other
            // result except Cancel prints it.
            DialogResult DR = print1.ShowDialog();

            // A copy count of zero or less ends the method without printing, even when the dialog
            // was confirmed.
            if (DR != DialogResult.Cancel
                && Public.Get_Int(print1.txtSo_Lien.Value) > 0)
            {
                DataSet XtraData = new DataSet();

                // Each shared detail view becomes its own table in XtraData, in the same order as
                // ListDataViews; ToTable copies only the rows the view currently shows.
                for (int i = 0; i < voucherlib.voucherlib.ListDataViews.Length; i++)
                {
                    XtraData.Tables.Add(voucherlib.voucherlib.ListDataViews[i].ToTable());
                }

                // The template row is taken from dtReports by the combo's SelectedIndex, so the
                // combo items must be in the same order as the rows of dtReports.
                string file = Public.Get_String(reportlib.dtReports.Rows[print1.cboMau_Bao_Cao.SelectedIndex]["rep_file"]);
                // visible_yn is 1 only for the template whose rep_id is "003" and 0 for all
                // others; it reaches the report as the "hiden" variable.
                int visible_yn = Public.Get_String(reportlib.dtReports.Rows[print1.cboMau_Bao_Cao.SelectedIndex]["rep_id"]) == "003" ? 1 : 0;

                // For example, a rep_file of "abc" becomes Rpts_Path + "abc.rpt".
                file = Public.Rpts_Path + file + ".rpt";

                reportlib report = new FA.Global.reportlib(print1, file, XtraData);
                // The header row is handed to the report after the report object is built,
                // together with the variables set below.
                reportlib.drReportData = voucherlib.voucherlib.drvPh.Row;

                DateTime NgayCT = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);

                string t_Date = Message.Str("401");
                // The date template receives day, month and year as three separate arguments, in
                // that order.
                t_Date = string.Format(t_Date, NgayCT.Day, NgayCT.Month, NgayCT.Year);

                string t_Number = Message.Str("402");
                t_Number = string.Format(t_Number, Public.Get_String(voucherlib.voucherlib.drvPh["so_ct"]));

                string s_byword = Message.Str("403");
                // The amount in words is built from the header's t_tien total.
                s_byword = string.Format(s_byword, reportlib.Num2Words(voucherlib.voucherlib.drvPh["t_tien"]));
                int so_ct_goc = Public.Get_Int(print1.txtSo_Ct_Goc.Value);
                // kh joins the customer code and name with " - "; for example, code K01 and name
                // Alpha give "K01 - Alpha".
                string kh = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]) + " - " + Public.Get_String(voucherlib.voucherlib.drvPh["ten_kh"]);


                reportlib.SetReportVar("title", print1.txtTitle.Value);
                reportlib.SetReportVar("t_Date", t_Date);
                reportlib.SetReportVar("t_Number", t_Number);
                reportlib.SetReportVar("kh", kh);
                reportlib.SetReportVar("so_ct_goc", Public.Get_Int(print1.txtSo_Ct_Goc.Value) == 0 ? 0 : print1.txtSo_Ct_Goc.Value); //value of textbox


                reportlib.SetReportVar("s_byword", s_byword);
                reportlib.SetReportVar("f_kh", Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]) + " - " + Public.Get_String(voucherlib.voucherlib.drvPh["ten_kh"]));
                reportlib.SetReportVar("f_dia_chi", Public.Get_String(voucherlib.voucherlib.drvPh["dia_chi"]));
                // The total is passed as a Single, not a decimal.
                reportlib.SetReportVar("nTotal", Public.Get_Single(voucherlib.voucherlib.drvPh["t_tien"]));
                // This call sets so_ct_goc again, now as the integer read from the same textbox.
                reportlib.SetReportVar("so_ct_goc", so_ct_goc);
                reportlib.SetReportVar("hiden", visible_yn);

                // The system-wide variables for SysID are set after the voucher-specific ones.
                reportlib.SetReportVars(Public.SysID);

                int t_report_copy = Public.Get_Int(print1.txtSo_Lien.Value);

                // For Yes the report is previewed; otherwise it is printed with the copy count
                // from the dialog.
                if (DR == DialogResult.Yes) reportlib.ShowReport();
                else reportlib.PrintReport(t_report_copy); //Print
            }
        }

        /// <summary>
        /// Handler that replaces the price of each detail line with the price from the selected
        /// price list, then recomputes the line amounts.
        /// </summary>
        private void ReplacePrice(object sender, EventArgs e)
        {
            // Does nothing when M_MODE is 'U'.
            if (voucherlib.voucherlib.M_MODE == 'U') return;

            string ma_bang_gia = Public.Get_String(txbMa_bang_gia.SelectedValue);

            string msg = string.Format(Message.Str("954"), Public.Get_String(txbMa_bang_gia.SelectedText));

            // The default button is No (Button2), so pressing Enter leaves the prices unchanged.
            DialogResult t_result = MessageBox.Show(msg, Message.Str("955"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (t_result == DialogResult.No) return;

            // Rows are edited through the shared detail view, so the new values go straight into
            // the detail table.
            foreach (DataRowView rowView in voucherlib.voucherlib.ListDataViews[1])
            {
                string ma_vt = Public.Get_String(rowView["ma_vt"]);
                // The current values are read first, so a line with no new price keeps its old
                // price but still has its amounts recomputed; this covers codes 02 and 03 when no
                // purchase price is found, and any code other than 01 to 03.
                decimal t_so_luong = Public.Get_Decimal(rowView["so_luong"]);
                decimal t_gia_nt = Public.Get_Decimal(rowView["gia_nt"]);
                decimal t_gia = Public.Get_Decimal(rowView["gia"]);
                decimal t_tien_nt = Public.Get_Decimal(rowView["tien_nt"]);
                decimal t_tien = Public.Get_Decimal(rowView["tien"]);

                // Shows which item is being repriced while the loop runs.
                voucherlib.voucherlib.SetNotify(string.Format(Message.Str("963"), ma_vt));

                if (ma_bang_gia == "01")
                {
                    // Code "01" reads gia_mua from dmvt for the item; single quotes in the item
                    // code are doubled to keep the SQL literal intact.
                    t_gia_nt = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmvt", "gia_mua", "ma_vt ='" + ma_vt.Replace("'", "''") + "'"));
                    // The local price is the foreign price times Ty_Gia, rounded to M_ROUND_GIA
                    // digits; for example, 2.50 × 24000 with 0 digits gives 60000.
                    t_gia = Math.Round(t_gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                }
                else if (ma_bang_gia == "02")
                {
                    // Code "02" takes gia_mua2 from the last purchase price for the header's
                    // ma_dvcs; a null result leaves both prices unchanged.
                    DataRowView rVtPrice = polib.PoPrice.GetLastPurchasePrice(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), ma_vt);
                    if (rVtPrice != null)
                    {
                        t_gia_nt = Public.Get_Decimal(rVtPrice["gia_mua2"]);
                        t_gia = Math.Round(t_gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                    }
                }
                else if (ma_bang_gia == "03")
                {
                    // Code "03" does the same lookup but takes gia_net2.
                    DataRowView rVtPrice = polib.PoPrice.GetLastPurchasePrice(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), ma_vt);
                    if (rVtPrice != null)
                    {
                        t_gia_nt = Public.Get_Decimal(rVtPrice["gia_net2"]);
                        t_gia = Math.Round(t_gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                    }
                }

                // The foreign amount is price × quantity rounded to M_ROUND_TIEN_NT, and the local
                // amount is that result × Ty_Gia rounded to M_ROUND_TIEN; for example, 2.50 × 4 =
                // 10.00, and 10.00 × 24000 = 240000.
                t_tien_nt = Math.Round(t_gia_nt * t_so_luong, Options.Int("M_ROUND_TIEN_NT"));
                t_tien = Math.Round(t_tien_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));

                // When the voucher currency is M_MA_NT0, the local and foreign columns are made
                // equal and the amount is rounded with M_ROUND_TIEN instead; for example, 60000 ×
                // 4 gives 240000 in both amount columns.
                if (voucherlib.voucherlib.Ma_Nt == FA.Global.Options.Str("M_MA_NT0"))
                {
                    t_gia = t_gia_nt;
                    t_tien = t_tien_nt = Math.Round(t_gia_nt * t_so_luong, Options.Int("M_ROUND_TIEN"));
                }

                rowView["gia_nt"] = t_gia_nt;
                rowView["gia"] = t_gia;
                rowView["tien_nt"] = t_tien_nt;
                rowView["tien"] = t_tien;
            }

            // The notice is cleared after the loop, then the totals are recalculated from the
            // rewritten amounts.
            voucherlib.voucherlib.SetNotify("");
            UpdateTotal();
        }

        /// <summary>
        /// Customer code validation: writes the code, name and ong_ba chosen in the dmkh lookup
        /// into the header row and the form's textboxes.
        /// </summary>
        private void txtMa_Kh_Validated(object sender, EventArgs e)
        {
            // Does nothing when M_MODE is 'U'.
            if (voucherlib.voucherlib.M_MODE == 'U') return;
            string ma_kh = Public.Get_String(txtMa_Kh.Value);
            string ma_kh_old = Public.Get_String(txtMa_Kh.OldValue);
            // The lookup runs only when the code changed or is empty; an unchanged, non-empty code
            // is kept without being looked up again.
            if (string.Compare(ma_kh, ma_kh_old) != 0 || ma_kh == string.Empty)
            {
                LookUpLib lookUpLib = new LookUpLib(ma_kh, true, true, "dmkh");
                // A null drvReturn means nothing was chosen, so the header and the controls keep
                // what was typed.
                if (lookUpLib.drvReturn != null)
                {
                    ma_kh = Public.Get_String(lookUpLib.drvReturn["ma_kh"]);
                    string ten_kh = Public.Get_String(lookUpLib.drvReturn["ten_kh"]);
                    string ong_ba = Public.Get_String(lookUpLib.drvReturn["ong_ba"]);
                    // Each chained assignment puts the same value into the header row and into the
                    // control on frmVoucher; the cast requires frmVoucher to be this form type.
                    voucherlib.voucherlib.drvPh["ma_kh"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.Value = ma_kh;
                    voucherlib.voucherlib.drvPh["ten_kh"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_Kh.Value = ten_kh;
                    voucherlib.voucherlib.drvPh["ong_ba"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtOng_Ba.Value = ong_ba;
                }
            }
        }

        /// <summary>
        /// Transaction code validation; unlike the customer handler, it runs in every mode.
        /// </summary>
        private void txtMa_Gd_Validated(object sender, EventArgs e)
        {
			string ma_gd = Public.Get_String(txtMa_Gd.Value);
			string ma_gd_old = Public.Get_String(txtMa_Gd.OldValue);
			if (string.Compare(ma_gd, ma_gd_old) != 0 || ma_gd == string.Empty)
			{
				// The lookup in dmgd is filtered to the current voucher type through ma_ct =
				// Ma_Ct.
				LookUpLib lookUpLib = new LookUpLib(ma_gd, true, true, "ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "'", "dmgd");
				if (lookUpLib.drvReturn != null)
				{
					ma_gd = Public.Get_String(lookUpLib.drvReturn["ma_gd"]);
					string ten_gd = Public.Get_String(lookUpLib.drvReturn["ten_gd"]);
					voucherlib.voucherlib.drvPh["ma_gd"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Gd.Value = ma_gd;
					voucherlib.voucherlib.drvPh["ten_gd"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_gd.Value = ten_gd;
				}
			}
            // Column visibility is refreshed after every validation, whether or not the lookup
            // ran.
            Hide_Col_Yn();
		}


        private void txtHide_col_yn_CheckedChanged(object sender, EventArgs e)
        {
            Hide_Col_Yn();
        }

        /// <summary>
        /// Sets which columns of the first detail grid are visible from the txbHide_col_yn
        /// checkbox, and shows the so_ct_tk1 field only when the header has a value for it.
        /// </summary>
        private void Hide_Col_Yn()
        {
            // Does nothing until a header row exists and cmPh has at least one entry.
            if (voucherlib.voucherlib.drvPh != null && voucherlib.voucherlib.cmPh.Count > 0)
            {
                if (((voucher)voucherlib.voucherlib.frmVoucher).txbHide_col_yn.Checked)
                {
                    //set visible TRUE
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd12"].Visible = true;
                    // so_ct_pnd, so_ct_lhk and ma_kieu are hidden in both branches; only
                    // so_ct_pd1, so_ct_pd12 and so_ct_dxv follow the checkbox.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pnd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_dxv"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_lhk"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_kieu"].Visible = false;
                }
                else
                {
                    //set visible FALSE
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd12"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pnd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_dxv"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_lhk"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_kieu"].Visible = false;
                }

                //SO_CT_TK1
                string so_ct_tk1 = Public.Get_String(voucherlib.voucherlib.drvPh["so_ct_tk1"]);

                // The label and textbox are hidden together when so_ct_tk1 is empty and shown
                // together otherwise.
                if (so_ct_tk1.Equals(string.Empty))
                {
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblSo_ct_tk1.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtSo_ct_tk1.Visible = false;
                }
                else
                {
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblSo_ct_tk1.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtSo_ct_tk1.Visible = true;
                }
            }
        }

        /// <summary>
        /// Starts insd5.exe with the item, warehouse and document date of the current row in the
        /// first detail grid.
        /// </summary>
        public void ItemAvailabilityByPeriod()
        {
            int t_row = voucherlib.voucherlib.ListGridDetails[0].Row;
            DataRowView drV1 = voucherlib.voucherlib.ListGridDetails[0].Rows[t_row].DataSource as DataRowView;
            // Returns when the current grid row has no bound data row, when there is no header
            // row, or when the item code is empty.
            if (drV1 == null) return;
            if (voucherlib.voucherlib.drvPh == null) return;
            string ma_vt = Public.Get_String(drV1["ma_vt"]);
            if (ma_vt == "") return;
            string ma_kho = Public.Get_String(drV1["ma_kho"]);
            // "#" stands in for an empty warehouse, so the program still receives three
            // space-separated arguments.
            if (ma_kho == "") ma_kho = "#";
            string ngay_ct = Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["ngay_ct"]);
            // The date is passed in en-US form, and an empty date is replaced by "#" in the same
            // way.
            if (ngay_ct == Public.Convert_to_en_US(Public.GetEmptyDate())) ngay_ct = "#";

            object[] pList = { ma_vt, ma_kho, ngay_ct };
            String file_name = "insd5.exe";

            //Kiểm tra trong thư mục Appl có file không thì mới mở form
            if (FA.Global.Public.FileExists(FA.Global.Public.AppPath + file_name))
            {
                Process process = new Process();

                process.StartInfo.FileName = FA.Global.Public.AppPath + file_name;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.StartInfo.Arguments = String.Format("{0} {1} {2}", pList);

                process.Start();
                // Dispose only releases this Process object; the started program keeps running and
                // the form does not wait for it.
                process.Dispose();
            }

        }

        /// <summary>
        /// Same as ItemAvailabilityByPeriod, but starts insd6.exe with only the item and date.
        /// </summary>
        public void ItemAvailabilityByWarehouse()
        {
            int t_row = voucherlib.voucherlib.ListGridDetails[0].Row;
            DataRowView drV1 = voucherlib.voucherlib.ListGridDetails[0].Rows[t_row].DataSource as DataRowView;
            if (drV1 == null) return;
            if (voucherlib.voucherlib.drvPh == null) return;
            string ma_vt = Public.Get_String(drV1["ma_vt"]);
            if (ma_vt == "") return;

            string ngay_ct = Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["ngay_ct"]);
            if (ngay_ct == Public.Convert_to_en_US(Public.GetEmptyDate())) ngay_ct = "#";

            object[] pList = { ma_vt, ngay_ct };
            String file_name = "insd6.exe";

            //Kiểm tra trong thư mục Appl có file không thì mới mở form
            if (FA.Global.Public.FileExists(FA.Global.Public.AppPath + file_name))
            {
                Process process = new Process();

                process.StartInfo.FileName = FA.Global.Public.AppPath + file_name;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.StartInfo.Arguments = String.Format("{0} {1}", pList);

                process.Start();
                process.Dispose();
            }
        }

        /// <summary>
        /// Starts insd7.exe with four comma-separated lists built from the detail view: items,
        /// units, factors and dates, one entry per detail line.
        /// </summary>
        public void ItemPhysicalAvailabilityByWarehouse()
        {
            string t_ma_vt = "";
            string t_dvt = "";
            string t_he_so = "";
            string t_ngay_ct = "";

            foreach (DataRowView rowView in voucherlib.voucherlib.ListDataViews[1])
            {
                t_ma_vt += Public.Get_String(rowView["ma_vt"]) + ",";
                t_dvt += Public.Get_String(rowView["dvt"]) + ",";
                t_he_so += Public.Get_String(rowView["he_so"]) + ",";
                // The header date is repeated for each line, so all four lists have the same
                // number of entries; for example, lines A and B give "A,B" and "d,d".
                t_ngay_ct += Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["ngay_ct"]) + ",";
            }

            // An empty detail view ends the method here, before Substring(0, Length - 1) would get
            // a length of -1 and throw.
            if (t_ma_vt.Length == 0) return;

            // Removes the trailing comma from each list.
            t_ma_vt = t_ma_vt.Substring(0, t_ma_vt.Length - 1);
            t_dvt = t_dvt.Substring(0, t_dvt.Length - 1);
            t_he_so = t_he_so.Substring(0, t_he_so.Length - 1);
            t_ngay_ct = t_ngay_ct.Substring(0, t_ngay_ct.Length - 1);

            object[] pList = { t_ma_vt, t_dvt, t_he_so, t_ngay_ct };

            String file_name = "insd7.exe";

            //Kiểm tra trong thư mục Appl có file không thì mới mở form
            if (Public.FileExists(Public.AppPath + file_name))
            {
                Process process = new Process();

                process.StartInfo.FileName = Public.AppPath + file_name;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.StartInfo.Arguments = String.Format("{0} {1} {2} {3}", pList);

                process.Start();
                process.Dispose();
            }
        }

        /// <summary>
        /// Starts smvouchertrans.exe for the current voucher once the workstation is found to be
        /// allowed to send transfers for the header's ma_dvcs.
        /// </summary>
        public void VoucherTransfer()
        {
            // Runs only when M_MODE is 'U' and there is a current voucher id.
            if (voucherlib.voucherlib.M_MODE != 'U' || voucherlib.voucherlib.curVoucherID == null || voucherlib.voucherlib.curVoucherID == "")
                return;

            bool check = false;
            string ws_id = Options.Str("M_WS_ID");
            DataSet vsourceid = new DataSet();
            // Reads, from the system connection, the db_ws_id entries listed in vouchertranssource
            // for the header's ma_dvcs.
            string vquery = string.Format(" SELECT db_ws_id FROM vouchertranssource WHERE ma_dvcs = '{0}'", Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]).Replace("'", "''"));
            Sql.SQLRetrieve(Public.syscn, vquery, "vsourceid", ref vsourceid);

            DataView dvWs = new DataView(vsourceid.Tables["vsourceid"]);
            // The transfer is allowed if any listed db_ws_id equals the M_WS_ID option; no rows
            // means it is refused.
            for (int i = 0; i < dvWs.Count; i++)
            {
                string db_ws_id = Public.Get_String(dvWs[i]["db_ws_id"]);
                if (db_ws_id == ws_id)
                    check = true;
            }

            if (!check)
            {
                Msg.Alert("Not allow tranfer from this database!");
                return;
            }
            // The arguments are the voucher id, date2 in en-US form and time2.
            object[] pList = {voucherlib.voucherlib.curVoucherID, Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["date2"]), Public.Get_String(voucherlib.voucherlib.drvPh["time2"])};
                
            String file_name = "smvouchertrans.exe";

            //Kiểm tra trong thư mục Appl có file không thì mới mở form
            if (Public.FileExists(Public.AppPath + file_name))
            {
                Process process = new Process();

                process.StartInfo.FileName = Public.AppPath + file_name;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.StartInfo.Arguments = String.Format("{0} {1} {2}", pList);

                process.Start();

                // WaitForExit blocks the form until the transfer program closes.
                process.WaitForExit();
            }
        }

        private void ShowDetailSerial(object sender, EventArgs e)
        {
            // The boolean result is not used here.
            AddSerialNumber(true);
        }

        /// <summary>
        /// Opens the serial-number form for the detail lines and, on OK, rebuilds this voucher's
        /// Ctserial rows from the rows entered on it; it returns false when the form is not OK or
        /// when any item still has t_opened set.
        /// </summary>
        private bool AddSerialNumber(bool v_mode)
        {
            DataView ctList = voucherlib.voucherlib.ListDataViews[1];
            DataTable t_table = voucherlib.voucherlib.dsVoucher.Tables["Ctserial"];
            DataView serialview = new DataView(t_table);
            // Only this voucher's serial rows (matched by stt_rec) are passed to GetItemSeris.
            serialview.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
            DataSet ds = MgSerial.MgSerial.GetItemSeris(voucherlib.voucherlib.Ma_Ct, ctList, serialview, v_mode);
            // A null DataSet from GetItemSeris counts as success.
            if (ds == null) return true;
            DataTable subTable = ds.Tables["item"];
            DataTable subTable1 = ds.Tables["seri"];
            DataView sub = new DataView(subTable);
            DataView sub2 = new DataView(subTable1);

            // The form is set up through static fields before the instance is created: the item
            // view, the serial view, their grid ids and the mode.
            MgSerial.frmDetail2.dv = sub;
            MgSerial.frmDetail2.dvCt = sub2;
            MgSerial.frmDetail2.gridid = "ItemSeri";
            MgSerial.frmDetail2.grididCt = "ItemSeriCt";
            MgSerial.frmDetail2.M_MODE = voucherlib.voucherlib.M_MODE;
            MgSerial.frmDetail2 f_Item = new MgSerial.frmDetail2();
            f_Item.StartPosition = FormStartPosition.CenterParent;
            f_Item.Width = ((voucher)voucherlib.voucherlib.frmVoucher).Width;
            f_Item.Height = ((voucher)voucherlib.voucherlib.frmVoucher).Height;
            f_Item.Show();

            // The DialogResult is read right after Show returns.
            if (f_Item.DialogResult == DialogResult.OK)
            {
                //delete item seri
                serialview.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                // Existing serial rows of this voucher are deleted first, so the rows added below
                // replace them instead of adding duplicates.
                try
                {
                    foreach (DataRowView row in serialview)
                    {
                        var t_stt_rec = Public.Get_String(row["stt_rec"]);
                        if (t_stt_rec == voucherlib.voucherlib.curVoucherID)
                        {
                            row.Delete();
                        }
                    }
                }
                catch
                {
                }


                int nxt = 2;

                // ln starts at short.MinValue (-32768) and goes up by 4 for each row added:
                // -32768, -32764, -32760 and so on; nxt is 2 for every row.
                int ln = short.MinValue;


                sub2.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                // Select reads the underlying table directly, so it does not depend on the
                // RowFilter set on sub2 just above.
                DataRow[] drs = sub2.Table.Select("stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
                foreach (DataRow row1 in drs)
                {
                    DataRow drSerial = voucherlib.voucherlib.dsVoucher.Tables["Ctserial"].NewRow();
                    drSerial["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    drSerial["ln_item"] = row1["ln_item"];
                    drSerial["ln"] = ln;
                    drSerial["nxt"] = nxt;
                    // The header fields are copied into each serial row, so every row carries the
                    // voucher's transaction, unit, customer, type, number and date.
                    drSerial["ma_gd"] = voucherlib.voucherlib.drvPh["ma_gd"];
                    drSerial["ma_dvcs"] = voucherlib.voucherlib.drvPh["ma_dvcs"];
                    drSerial["ma_kh"] = voucherlib.voucherlib.drvPh["ma_kh"];
                    drSerial["ma_ct"] = voucherlib.voucherlib.drvPh["ma_ct"];
                    drSerial["so_ct"] = voucherlib.voucherlib.drvPh["so_ct"];
                    drSerial["ngay_ct"] = voucherlib.voucherlib.drvPh["ngay_ct"];
                    // Each serial row stands for a quantity of 1.
                    drSerial["so_luong"] = 1;
                    string t_ma_vt = Public.Get_String(row1["ma_vt"]);
                    drSerial["ma_vt"] = t_ma_vt;
                    drSerial["dvt"] = Public.Get_String(row1["dvt"]);
                    drSerial["ma_kho"] = Public.Get_String(row1["ma_kho"]);
                    string t_so_seri_vt = Public.Get_String(row1["so_seri_vt"]);
                    drSerial["so_seri_vt"] = t_so_seri_vt;
                    // A row with an empty so_seri_vt is built but never added, and it does not
                    // advance ln.
                    if (string.Compare(t_so_seri_vt, string.Empty) != 0)
                    {
                        voucherlib.voucherlib.dsVoucher.Tables["Ctserial"].Rows.Add(drSerial);
                        ln += 4;
                    }
                }

            }
            else
            {
                return false;
            }

            // A non-zero sum of t_opened over the item table makes the method return false even
            // after the serials were saved.
            if (Public.Get_Int(subTable.Compute("SUM(t_opened)", "1=1")) != 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Deletes this voucher's Ctserial rows whose ln_item equals pln_item; rows with other line
        /// numbers or of other vouchers are left alone.
        /// </summary>
        public void DeleteItemSeri(int pln_item)
        {
            DataView t_view = new DataView(voucherlib.voucherlib.dsVoucher.Tables["Ctserial"]);
            t_view.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
            foreach (DataRowView row in t_view)
            {
                var t_ln_item = Public.Get_Int(row["ln_item"]);
                var t_stt_rec = Public.Get_String(row["stt_rec"]);
                if (t_ln_item == pln_item && t_stt_rec == voucherlib.voucherlib.curVoucherID)
                {
                    row.Delete();
                }
            }
        }


        private void ShowDetailBatch(object sender, EventArgs e)
        {
            // Passes true, as ShowDetailSerial does for serial numbers.
            AddBatchNo(true);
        }

    } //end voucher

}
