/*
 * Replaces the detail lines of the current voucher (ListDataTables[1], rows whose stt_rec equals
 * curVoucherID) with lines built from one of three sources. RetrieveItemsFromKK asks for filter
 * values, shows the rows from Inctpxa.GetDataFromKK in a modal grid where the user ticks rows, and
 * then copies the ticked rows. RetrieveItemsFromPND and RetrieveItemsFromPNDNG set up the shared
 * Processlib.ProcessData object, let GetDataFromPrevious pick ph74/ct74 documents into dvImp and
 * dvImp1, and then call their Import method. Every path drops zero-quantity lines, numbers the
 * lines it adds in steps of 8, looks up the unit factor, warehouse and accounts in the database,
 * and ends with UpdateTotal.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Npgsql;
using FA.Global;
using FA.Form.Control;
using FA;
using voucherlib;
using solib;
using Math = FA.Global.Math;
using Message = FA.Global.Message;

namespace voucher
{
	public partial class voucher : FAForm
	{
        /// <summary>
        /// Entry point for the import that is filtered by period and warehouse; the selection grid
        /// and dvImp1 are shared with grdKeyup2 and SelectRows2 while the grid dialog is open.
        /// </summary>
        public void RetrieveItemsFromKK()
        {
            // Lines can only change in add ('A') or edit ('E') mode; in any other mode the method
            // returns without a message.
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
                return;

            // This import requires ma_gd 3 on the current header; any other value shows an alert
            // and leaves the lines untouched.
            if (Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]) != 3)
            {
                Msg.Alert(Message.Str("958"));
                return;
            }

            // The filter dialog supplies the period code, warehouse and three item-group values
            // for the query; if it closes without OK, it is only disposed and no totals are
            // recalculated.
            frmFilterKK oFrm = new frmFilterKK();
            oFrm.StartPosition = FormStartPosition.CenterParent;
            oFrm.ShowDialog();

            if (oFrm.DialogResult == DialogResult.OK)
            {
                // A plain form the size of this voucher hosts the grid and two buttons; because
                // each button carries a DialogResult, clicking it closes the modal form with that
                // result.
                FAForm winListItems = new FAForm();
                winListItems.Left = winListItems.Top = 0;
                winListItems.Width = this.Width;
                winListItems.Height = this.Height;
                winListItems.Text = Message.Str("I00");
                winListItems.StartPosition = FormStartPosition.CenterScreen;
                gridImport = new FAGrid();
                gridImport.AllowAddNew = false;
                gridImport.AllowDelete = false;
                gridImport.Left = gridImport.Top = 0;
                gridImport.Width = this.Width - 5;
                gridImport.Height = this.Height - 80;
                gridImport.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;		
                gridImport.KeyActionEnter = KeyActionEnum.MoveAcross;
                gridImport.KeyActionTab = KeyActionEnum.MoveAcross;
                // Ctrl+A and Ctrl+U in the grid set the tag column of every row in dvImp1 to 1 or
                // 0 in one step.
                gridImport.KeyUp += new System.Windows.Forms.KeyEventHandler(grdKeyup2);

                Button btnOk = new Button();
                btnOk.Top = this.Height - 75;
                btnOk.Left = 2;
                btnOk.Width = 75;
                btnOk.Text = "&Ok";
                btnOk.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
                btnOk.DialogResult = DialogResult.OK;

                Button btnCancel = new Button();
                btnCancel.Top = btnOk.Top;
                btnCancel.Left = btnOk.Left + btnOk.Width + 1;
                btnCancel.Width = 75;
                btnCancel.Text = "&Cancel";
                btnCancel.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
                btnCancel.DialogResult = DialogResult.Cancel;

                winListItems.Controls.Add(gridImport);
                winListItems.Controls.Add(btnOk);
                winListItems.Controls.Add(btnCancel);

                // The period code is kept so each imported line can store it in ma_td2.
                string ma_td2 = Public.Get_String(oFrm.txtMa_ky_kk.Value);
                dvImp1 = FA.Business.Inctpxa.GetDataFromKK(Public.Get_String(oFrm.txtMa_ky_kk.Value), Public.Get_String(oFrm.txtMa_kho.Value)
                                               , Public.Get_String(oFrm.txtNh_vt1.Value), Public.Get_String(oFrm.txtNh_vt2.Value), Public.Get_String(oFrm.txtNh_vt3.Value));
                    
                //Item
                gridImport.SetDataBinding(dvImp1, null);
                // Once the grid layout is applied, the listed source columns and sl_cl are locked
                // so the user cannot change the values that get copied.
                gridImport.SetGridDefine("inthkk1");
                Column     colMa_kho       = gridImport.Cols["ma_kho"];
                Column     colItem         = gridImport.Cols["ma_vt"];
                Column     colItem_Name    = gridImport.Cols["ten_vt"];
                Column     colItem_Name2   = gridImport.Cols["ten_vt2"];
                Column     colDvt          = gridImport.Cols["dvt"];
                Column     colSL_ton       = gridImport.Cols["sl_ton"];
                Column     colSL_kk        = gridImport.Cols["sl_kk"];
                gridImport.Cols["sl_cl"].AllowEditing = colSL_kk.AllowEditing = colSL_ton.AllowEditing = colDvt.AllowEditing = colItem_Name2.AllowEditing = colItem_Name.AllowEditing = colItem.AllowEditing = colMa_kho.AllowEditing = false;
                // Cancel skips the import, but UpdateTotal below still runs before the form is
                // disposed.
                if (winListItems.ShowDialog(this) == DialogResult.OK)
                {
                    //Cleaning the previous data
                    voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                    // Deleting through the view filtered on curVoucherID removes the voucher's
                    // existing detail rows, so the import replaces them.
                    foreach (DataRowView drvDel in voucherlib.voucherlib.ListDataViews[1]) drvDel.Delete();

                    // The header's ma_loainx picks the dmloainx row whose tk_no and tk_co can
                    // override the accounts of each new line.
                    string sma_loainx  = Public.Get_String((((voucher)voucherlib.voucherlib.frmVoucher).txtma_loainx.Value));

                    // Only the rows the user ticked (tag = 1) stay visible for the copy loop.
                    dvImp1.RowFilter = "tag = 1";
                    //Initializing factors
                    int curLn = short.MinValue;
                    // If the filtered view still shows rows, numbering continues 4 past the ln of
                    // the last one; otherwise it starts at short.MinValue, giving ln values of
                    // -32768, -32760, -32752 for three added lines.
                    if (voucherlib.voucherlib.ListDataViews[1].Count != 0)                       curLn = Public.Get_Int(voucherlib.voucherlib.ListDataViews[1][voucherlib.voucherlib.ListDataViews[1].Count - 1]["ln"]) + 4;
                    for (int i = 0; i < dvImp1.Count; i++)
                    {
                        DataRow newRow = voucherlib.voucherlib.ListDataTables[1].NewRow();
                        newRow["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                        newRow["ln"] = curLn;
                        // stt_rec_kk1, so_ct_kk1 and ln_kk1 record which source document and line
                        // each new row came from.
                        newRow["stt_rec_kk1"] = dvImp1[i]["stt_rec"];
                        newRow["so_ct_kk1"] = dvImp1[i]["so_ct"];
                        newRow["ln_kk1"] = dvImp1[i]["ln"];
                        newRow["ma_td2"] = ma_td2;
                        string ma_vt = Public.Get_String(dvImp1[i]["ma_vt"]);
                        newRow["ma_vt"] = ma_vt;
                        newRow["ten_vt"] = dvImp1[i]["ten_vt"];
                        newRow["ma_vt1"] = dvImp1[i]["ma_vt"];
                        newRow["ten_vt1"] = dvImp1[i]["ten_vt"];
                        newRow["dvt"] = dvImp1[i]["dvt"];
                        // The item's ma_version is read from dmvt per row; a later row for the
                        // same item repeats the query.
                        newRow["ma_version"] = Public.Get_String(Sql.GetValue(Public.cn, "dmvt", "ma_version", "ma_vt = '" + SqlText(dvImp1[i]["ma_vt"]) + "'"));
                        decimal Heso_dvt = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(dvImp1[i]["ma_vt"]) + "' and dvt = '" + SqlText(dvImp1[i]["dvt"]) + "'"));
                        // A missing or zero factor in dmqddvt falls back to 1, so so_luong1 below
                        // is never zeroed by the factor; for example, 10 units with he_so 12 give
                        // so_luong1 120.
                        newRow["he_so"] = Heso_dvt = Heso_dvt == 0 ? 1 : Heso_dvt;

                        string sma_kho = Public.Get_String(dvImp1[i]["ma_kho"]);
                        newRow["ma_kho"] = sma_kho;

                        newRow["tk_vt"] = dvImp1[i]["tk_vt"];
                        // ma_nx starts from the form's sma_nx value and may be replaced by the
                        // dmloainx lookup below.
                        newRow["ma_nx"] = sma_nx;

                        // Here ton13 stays in the units returned by Stock.Get_Ton13; the other two
                        // imports divide it by he_so.
                        newRow["ton13"] = Stock.Get_Ton13(sma_kho, ma_vt, df.st_recalc == 1);

                        // A non-empty tk_no replaces ma_nx and a non-empty tk_co replaces tk_vt;
                        // if no dmloainx row matches, the values already set are kept.
                        DataRow rTK = Sql.GetRow(Public.cn, "dmloainx", "ma_loainx = '" + SqlText(sma_loainx) + "'");
                        if (rTK != null)
                        {
                            if (!Public.Get_String(rTK["tk_no"]).Equals(""))
                            {
                                newRow["ma_nx"] = Public.Get_String(rTK["tk_no"]);
                            }

                            if (!Public.Get_String(rTK["tk_co"]).Equals(""))
                            {
                                newRow["tk_vt"] = Public.Get_String(rTK["tk_co"]);
                            }
                        }

                        // The quantity comes from the source's sl_cd column.
                        decimal sl_nhap = Public.Get_Decimal(dvImp1[i]["sl_cd"]);
                        newRow["so_luong"] = sl_nhap;
                        newRow["so_luong1"] = sl_nhap * Heso_dvt;
                        
                        decimal gia_nt = Public.Get_Decimal(dvImp1[i]["gia_net"]);
                        // Prices are converted with the voucher rate and each amount is rounded by
                        // its own option; for example, 3 units at gia_nt 2.5 with Ty_Gia 23000
                        // give tien_nt 7.5, gia 57500 and tien 172500 before rounding.
                        decimal tien_nt = Math.Round(sl_nhap * gia_nt, Options.Int("M_ROUND_TIEN_NT"));
						decimal   gia     = Math.Round(gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
						decimal   tien    = Math.Round(sl_nhap * gia, Options.Int("M_ROUND_TIEN"));

                        // When the voucher currency equals M_MA_NT0, no conversion applies: gia
                        // equals gia_nt, and tien and tien_nt both take the quantity times gia_nt
                        // rounded with M_ROUND_TIEN.
                        if (voucherlib.voucherlib.Ma_Nt == Options.Str("M_MA_NT0"))
                        {
							gia     = gia_nt;
							tien    = tien_nt = Math.Round(sl_nhap * gia_nt, Options.Int("M_ROUND_TIEN"));
                        }

						newRow["gia_nt"]                    = gia_nt;
						newRow["tien_nt"]                   = tien_nt;
                        newRow["gia"]                       = gia;
                        newRow["tien"]                      = tien;

                        // A row with zero quantity is built but never added, and ln advances only
                        // for added rows, so the numbers stay evenly spaced.
                        if (sl_nhap != 0)
                        {
                            voucherlib.voucherlib.ListDataTables[1].Rows.Add(newRow);
                            curLn += 8;
                        }
                    }
                }
                // The totals are recalculated from the detail table whether or not anything was
                // imported.
                UpdateTotal();
                winListItems.Dispose();
            }            
            oFrm.Dispose();
        }

        /// <summary>
        /// Both operands are bool, so the non-short-circuit &amp; gives the same result as
        /// &amp;&amp;.
        /// </summary>
        static private void grdKeyup2(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control & e.KeyCode == System.Windows.Forms.Keys.A)
            {
                SelectRows2(1);
            }
            if (e.Control & e.KeyCode == System.Windows.Forms.Keys.U)
            {
                SelectRows2(0);
            }
        }

        /// <summary>
        /// This writes lType into the tag column of every row that dvImp1's current filter shows; 1
        /// ticks all rows and 0 clears them.
        /// </summary>
        static void SelectRows2(int lType)
        {
            for (int i = 0; i <= dvImp1.Count - 1; i++)
            {
                dvImp1[i]["tag"] = lType;
            }
        }

		/// <summary>
		/// Entry point for the import that requires ma_gd 10; it fills the shared ProcessData
		/// settings before GetDataFromPrevious runs.
		/// </summary>
		public void RetrieveItemsFromPND() {
			if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
				return;

			int iMa_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
			// The alert text includes the current ma_gd so the user sees which value was rejected.
			if (iMa_gd != 10) {
				Msg.Alert("Mã giao dịch:" + iMa_gd + ", không có chức năng này! \n Bạn phải chọn giao dịch 10");
				return;
			}

			// These static settings are read by GetDataFromPrevious, so they must be set before
			// that call.
			Processlib.ProcessData.List2Browse = true;
			Processlib.ProcessData.SysID = "IRTranPXA";
            Processlib.ProcessData.Gridid = "ctqtqc23";
			Processlib.ProcessData.MultiSelect = true;
			Processlib.ProcessData.AutoSelectCt = true;

			// The date range defaults to the voucher date at both ends, and the customer filter
			// defaults to the header's ma_kh.
			Processlib.ProcessData.DfDFrom = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
			Processlib.ProcessData.DfDTo = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
			Processlib.ProcessData.DfMa_kh = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            Processlib.ProcessData.FormFilter = true;

			string sMa_dvcs = Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]);

			// The source is ph74/ct74, limited to status 1 or 2, the same ma_gd and the header's
			// ma_dvcs; ph84/ct84 with status not '0' is passed with so_luong and the stt_rec_pnd,
			// ln_pnd and so_ct_pnd columns, and the extra joins add ten_kh and ma_version_vt.
			Processlib.ProcessData.GetDataFromPrevious(
  				1, "ph74", "ct74", "status IN ('1','2') and ma_gd = " + iMa_gd + " AND ma_dvcs = '" + SqlText(sMa_dvcs) + "'", "1=1", "so_luong",
				"ph84", "ct84", "status <> '0'", "1=1", "so_luong", "stt_rec_pnd", "ln_pnd", "so_ct_pnd",
				"b.ten_kh as ten_kh", "LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh", "b.ma_version as ma_version_vt", "LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt");

			// A null dsImp means nothing was chosen, and the voucher's lines stay unchanged.
			if (Processlib.ProcessData.dsImp != null) {
				dvImp  = Processlib.ProcessData.dvImp;
				dvImp1 = Processlib.ProcessData.dvImp1;

				ImportItemsPND();
			}
		}

		/// <summary>
		/// Copies every ticked detail row of every ticked header in dvImp into ListDataTables[1],
		/// after deleting the voucher's existing lines.
		/// </summary>
		private void ImportItemsPND() {
			// If deleting the old lines throws, the error is shown and the import still continues.
			try {
				voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
				foreach(DataRowView drvDel in voucherlib.voucherlib.ListDataViews[1]) drvDel.Delete();
			}
			catch(Exception ex){Msg.Alert(ex.Message,"Has an error!");}
			// The filter is cleared so the loop walks all headers and checks tag itself.
			dvImp.RowFilter = "1=1";

			int curLn = short.MinValue;

			for(int i=0; i<dvImp.Count; i++) {

                // Headers with tag 0 are skipped, and their detail rows are never looked at.
                if (Public.Get_Int(dvImp[i]["tag"]) == 0)
                    continue;

				((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.Value					= Public.Get_String(dvImp[i]["ma_Kh"]);
				// The customer is copied to both the form control and drvPh for each ticked
				// header, so the last ticked header decides the final ma_kh and ten_kh.
				voucherlib.voucherlib.drvPh["ma_kh"]								= Public.Get_String(dvImp[i]["ma_Kh"]);

				((voucher)voucherlib.voucherlib.frmVoucher).txtTen_Kh.Value				= Public.Get_String(dvImp[i]["ten_kh"]);
				voucherlib.voucherlib.drvPh["ten_kh"]								= Public.Get_String(dvImp[i]["ten_kh"]);

                string sma_loainx = Public.Get_String((((voucher)voucherlib.voucherlib.frmVoucher).txtma_loainx.Value));

                string curStt_rec = Public.Get_String(dvImp[i]["stt_rec"]);
				string so_ct = Public.Get_String(dvImp[i]["so_ct"]);

				// Each header continues numbering 8 above the current MAX(ln) of this voucher; for
				// example, after lines -32768 and -32760 the next header starts at -32752.
				if(voucherlib.voucherlib.ListDataViews[1].Count != 0) 
					curLn = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;

				// dvImp1 is narrowed to the detail rows of the current header, and the inner loop
				// copies only the ticked ones.
				dvImp1.RowFilter = "stt_rec = '" + curStt_rec + "'";
				for(int j=0; j<dvImp1.Count; j++) {

                    if (Public.Get_Int(dvImp1[j]["tag"]) == 0)
                        continue;

					DataRow newRow = voucherlib.voucherlib.ListDataTables[1].NewRow();
					newRow["stt_rec"] = voucherlib.voucherlib.curVoucherID;
					newRow["ln"] = curLn;
					newRow["stt_rec_pnd"] = curStt_rec;
					newRow["so_ct_pnd"] = so_ct;
					newRow["ln_pnd"] = dvImp1[j]["ln"];
					
					string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
					newRow["ma_vt"] = ma_vt;
					newRow["ten_vt"] = dvImp1[j]["ten_vt"];
					newRow["ma_vt1"] = ma_vt;
					newRow["dvt"] = dvImp1[j]["dvt"];
					// ma_version comes from the ma_version_vt column that the dmvt join added.
					newRow["ma_version"] = dvImp1[j]["ma_version_vt"];

					decimal Heso_dvt = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(ma_vt) + "' and dvt = '" + SqlText(dvImp1[j]["dvt"]) + "'"));
					newRow["he_so"] = Heso_dvt = Heso_dvt == 0 ? 1 : Heso_dvt;

					// The item's default warehouse in dmvt takes priority, and the source row's
					// ma_kho is used only when that value is empty.
					string sma_kho = Public.Get_String(Sql.GetValue(Public.cn, "dmvt", "ma_kho", "ma_vt = '" + SqlText(ma_vt) + "'"));
					if (sma_kho.Equals(string.Empty)) sma_kho = Public.Get_String(dvImp1[j]["ma_kho"]);
					newRow["ma_kho"] = sma_kho;

					decimal sl_nhap = Public.Get_Decimal(dvImp1[j]["so_luong"]);
					newRow["so_luong"] = sl_nhap;
					newRow["so_luong1"] = sl_nhap * Heso_dvt;
					
                    newRow["tk_vt"] = dvImp1[j]["tk_vt"];
					// ma_nx is read from the ct74 source line that matches stt_rec and ln, before
					// the dmloainx override below.
					newRow["ma_nx"] = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "SELECT ma_nx FROM ct74 WHERE stt_rec = '" + SqlText(curStt_rec) + "' and ln = " + Public.Get_Int(dvImp1[j]["ln"])));

                    // The ma_vv code is copied from the source, and its ten_vv name is looked up
                    // in dmvv.
                    newRow["ma_vv"] = dvImp1[j]["ma_vv"];
					newRow["ten_vv"] = Public.Get_String(Sql.GetValue(Public.cn, "dmvv", "ten_vv", "ma_vv = '" + SqlText(dvImp1[j]["ma_vv"]) + "'"));

					// A non-empty tk_no or tk_co in the header's dmloainx row overrides ma_nx or
					// tk_vt, as in the other imports.
					DataRow rTK = Sql.GetRow(Public.cn, "dmloainx", "ma_loainx = '" + SqlText(sma_loainx) + "'");
					if (rTK != null)
					{
						if (!Public.Get_String(rTK["tk_no"]).Equals(""))
						{
							newRow["ma_nx"] = Public.Get_String(rTK["tk_no"]);
						}

						if (!Public.Get_String(rTK["tk_co"]).Equals(""))
						{
							newRow["tk_vt"] = Public.Get_String(rTK["tk_co"]);
						}
					}

					// The stock balance is divided by the unit factor and rounded with M_ROUND_SL;
					// for example, 240 base units with he_so 12 give ton13 20.
					decimal ton13 = Stock.Get_Ton13(sma_kho, ma_vt, df.st_recalc == 1);
					if(Heso_dvt != 0) {
						ton13 = Math.Round(ton13 / Heso_dvt, Options.Int("M_ROUND_SL"));
					}
					newRow["ton13"]	= ton13;

					// Zero-quantity rows are left out and do not use up a line number.
					if (sl_nhap != 0) {
						voucherlib.voucherlib.ListDataTables[1].Rows.Add(newRow);
						curLn += 8;
					}
				}
			}
			// The totals are recalculated once all headers have been processed.
			UpdateTotal();
		}

		/// <summary>
		/// Works the same way as RetrieveItemsFromPND, but requires ma_gd 9 and uses grid
		/// ctqtqc23b.
		/// </summary>
		public void RetrieveItemsFromPNDNG() {
			if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
				return;

			int iMa_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
			if (iMa_gd != 9) {
				Msg.Alert("Mã giao dịch:" + iMa_gd + ", không có chức năng này! \n Bạn phải chọn giao dịch 9");
				return;
			}

			Processlib.ProcessData.List2Browse = true;
			Processlib.ProcessData.SysID = "IRTranPXA";
            Processlib.ProcessData.Gridid = "ctqtqc23b";
			Processlib.ProcessData.MultiSelect = true;
			Processlib.ProcessData.AutoSelectCt = true;

			Processlib.ProcessData.DfDFrom = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
			Processlib.ProcessData.DfDTo = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
			Processlib.ProcessData.DfMa_kh = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            Processlib.ProcessData.FormFilter = true;

			string sMa_dvcs = Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]);

			// Unlike the ma_gd 10 path, ph74 is filtered on ng_yn = 1 rather than ma_gd, and the
			// ma_gd condition is applied to the ph84 side.
			Processlib.ProcessData.GetDataFromPrevious(
				1, "ph74", "ct74", "status IN ('1','2') and ng_yn = 1 AND ma_dvcs = '" + SqlText(sMa_dvcs) + "' ", "1=1", "so_luong",
				"ph84", "ct84", "status <> '0' and ma_gd = " + iMa_gd, "1=1", "so_luong", "stt_rec_pnd", "ln_pnd", "so_ct_pnd",
				"b.ten_kh as ten_kh", "LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh", "b.ma_version as ma_version_vt", "LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt");

			if (Processlib.ProcessData.dsImp != null) {
				dvImp  = Processlib.ProcessData.dvImp;
				dvImp1 = Processlib.ProcessData.dvImp1;

				ImportItemsPNDNG();
			}
		}

		/// <summary>
		/// Same replacement procedure as ImportItemsPND: delete the voucher's lines, then copy the
		/// ticked details of the ticked headers, numbering in steps of 8.
		/// </summary>
		private void ImportItemsPNDNG() {
			try {
				voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
				foreach(DataRowView drvDel in voucherlib.voucherlib.ListDataViews[1]) drvDel.Delete();
			}
			catch(Exception ex){Msg.Alert(ex.Message,"Has an error!");}
			dvImp.RowFilter = "1=1";

			int curLn = short.MinValue;

			for(int i=0; i<dvImp.Count; i++) {

                if (Public.Get_Int(dvImp[i]["tag"]) == 0)
                    continue;

				((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.Value					= Public.Get_String(dvImp[i]["ma_Kh"]);
				voucherlib.voucherlib.drvPh["ma_kh"]								= Public.Get_String(dvImp[i]["ma_Kh"]);

				((voucher)voucherlib.voucherlib.frmVoucher).txtTen_Kh.Value				= Public.Get_String(dvImp[i]["ten_kh"]);
				voucherlib.voucherlib.drvPh["ten_kh"]								= Public.Get_String(dvImp[i]["ten_kh"]);

                string sma_loainx = Public.Get_String((((voucher)voucherlib.voucherlib.frmVoucher).txtma_loainx.Value));

				string curStt_rec = Public.Get_String(dvImp[i]["stt_rec"]);
				string so_ct = Public.Get_String(dvImp[i]["so_ct"]);

				if(voucherlib.voucherlib.ListDataViews[1].Count != 0) 
					curLn = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;

				dvImp1.RowFilter = "stt_rec = '" + curStt_rec + "'";
				for(int j=0; j<dvImp1.Count; j++) {

                    if (Public.Get_Int(dvImp1[j]["tag"]) == 0)
                        continue;

					DataRow newRow = voucherlib.voucherlib.ListDataTables[1].NewRow();
					newRow["stt_rec"] = voucherlib.voucherlib.curVoucherID;
					newRow["ln"] = curLn;
					newRow["stt_rec_pnd"] = curStt_rec;
					newRow["so_ct_pnd"] = so_ct;
					newRow["ln_pnd"] = dvImp1[j]["ln"];

					string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
					newRow["ma_vt"] = ma_vt;
					newRow["ten_vt"] = dvImp1[j]["ten_vt"];
					newRow["ma_vt1"] = ma_vt;
					// Unlike ImportItemsPND, this path also fills ten_vt1 and does not set ma_vv
					// or ten_vv.
					newRow["ten_vt1"] = dvImp1[j]["ten_vt"];
					newRow["dvt"] = dvImp1[j]["dvt"];
					newRow["ma_version"] = dvImp1[j]["ma_version_vt"];

					decimal Heso_dvt = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(ma_vt) + "' and dvt = '" + SqlText(dvImp1[j]["dvt"]) + "'"));
					newRow["he_so"] = Heso_dvt = Heso_dvt == 0 ? 1 : Heso_dvt;

					// The warehouse comes from dmvt first, with the source row's ma_kho as the
					// fallback.
					string sma_kho = Public.Get_String(Sql.GetValue(Public.cn, "dmvt", "ma_kho", "ma_vt = '" + SqlText(ma_vt) + "'"));
					if (sma_kho.Equals(string.Empty)) sma_kho = Public.Get_String(dvImp1[j]["ma_kho"]);
					newRow["ma_kho"] = sma_kho;

					decimal sl_nhap = Public.Get_Decimal(dvImp1[j]["so_luong"]);

					newRow["so_luong"] = sl_nhap;
					newRow["so_luong1"] = sl_nhap * Heso_dvt;

                    newRow["tk_vt"] = dvImp1[j]["tk_vt"];
					// ma_nx starts from the matching ct74 line and can then be replaced by
					// dmloainx.
					newRow["ma_nx"] = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "SELECT ma_nx FROM ct74 WHERE stt_rec = '" + SqlText(curStt_rec) + "' and ln = " + Public.Get_Int(dvImp1[j]["ln"])));

					DataRow rTK = Sql.GetRow(Public.cn, "dmloainx", "ma_loainx = '" + SqlText(sma_loainx) + "'");
					if (rTK != null)
					{
                        if (!Public.Get_String(rTK["tk_no"]).Equals(""))
						{
							newRow["ma_nx"] = Public.Get_String(rTK["tk_no"]);
						}

						if (!Public.Get_String(rTK["tk_co"]).Equals(""))
						{
							newRow["tk_vt"] = Public.Get_String(rTK["tk_co"]);
						}
					}

					// ton13 is expressed in the line's unit by dividing by he_so, which is at
					// least the fallback of 1.
					decimal ton13 = Stock.Get_Ton13(sma_kho, ma_vt, df.st_recalc == 1);
					if(Heso_dvt != 0) {
						ton13 = Math.Round(ton13 / Heso_dvt, Options.Int("M_ROUND_SL"));
					}
					newRow["ton13"]	= ton13;

					// Only rows with a non-zero quantity are added, and only these advance the
					// line number.
					if (sl_nhap != 0) {
						voucherlib.voucherlib.ListDataTables[1].Rows.Add(newRow);
						curLn += 8;
					}
				}
			}
			UpdateTotal();
		}
    }
}
