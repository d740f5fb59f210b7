/*
 * Provides the voucher entry form and its import of material lines from production orders. On load
 * it sets up the header controls, lays the shared detail grid from voucherlib over grpGrid, and
 * wires grid events and context menus. RetrieveItemsFromPD1 asks for filter values, then opens a
 * frmList window whose Load handler builds a second grid of detail lines under the header grid.
 * Tagging rows in either grid marks them, and the Select command runs ImportItemPD1, which
 * rebuilds the current voucher's detail lines from every tagged pair. The static fields carry the
 * import data sets, views and grids between these handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using FA.Global;
using FA.Business;
using FA.Form;

namespace voucher
{
	/// <summary>
	/// Summary description for voucher.
	/// </summary>
	public partial class voucher : FA.Form.Control.FAForm
	{
		private FA.Form.Control.FATabControl tabCt;
		private System.Windows.Forms.TabPage tabPageCt;
		private FA.Form.Control.FALabel faLabel1;
		private FA.Form.Control.FATextBoxPadL txtSo_Ct;
		private FA.Form.Control.FALabel faLabel2;
		private FA.Form.Control.FADateTime txtNgay_Lct;
		private FA.Form.Control.FALabel faLabel3;
		private FA.Form.Control.FADateTime txtNgay_Ct;
		private FA.Form.Control.FALabel faLabel4;
		private FA.Form.Control.FATextBox txtMa_Nt;
		private FA.Form.Control.FANumericTyGia txtTy_Gia;
		private FA.Form.Control.FALabel faLabel5;
		private FA.Form.Control.FACombo txtStatus;
		private FA.Form.Control.FACombo cboAction;
		private FA.Form.Control.FALabel faLabel6;
		private FA.Form.Control.FAGroupBox grpGrid;
		private FA.Form.Control.FALabel faLabel7;
		private FA.Form.Control.FALabel faLabel8;
		private FA.Form.Control.FALabel faLabel9;
		private FA.Form.Control.FATextBox txtOng_Ba;
		private FA.Form.Control.FATextBox txtDien_Giai;
		private FA.Form.Control.FALabel txtTen_Kh;
		private FA.Form.Control.FANumericTien txtT_Tien;
		private FA.Form.Control.FANumericTienNt txtT_Tien_Nt;
		private FA.Form.Control.FANumericSoLuong txtT_So_Luong;
		private FA.Form.Control.FALabel faLabel12;
		public FA.Form.Control.FATextBox txtMa_Kh;
		private FA.Form.Control.FALabel txtTen_gd;
		public FA.Form.Control.FANumeric txtMa_Gd;
		private FA.Form.Control.FALabel faLabel11;

		/// <summary>
		/// Static import state shared by the static grid handlers below, and between
		/// RetrieveItemsFromPD1, FormImport_LoadPD1 and ImportItemPD1; one import window at a time
		/// uses it.
		/// </summary>
		public static FA.Form.frmList formMain;
		public static FA.Form.Control.FAGrid gridLookUp1;
		public static solib.VoucherDefault df;
		public static DataSet dsImp;
		public static DataTable dtImp;
		public static DataTable dtImp1;
		public static DataTable dtImp2;
		public static DataTable dtct;
		public static DataView dvImp;
		public static DataView dvImp1;
		public static DataView dvImp2;
		public static string FileName;
		public static string SheetName;
		private FA.Form.Control.FATabControl tabPh;
		private System.Windows.Forms.TabPage tabPh1;
		private FA.Form.Control.FACombo txbMa_bang_gia;
        private FA.Form.Control.FACheckBox txbHide_col_yn;
		private FA.Form.Control.FALabel lblDvcd;
		public FA.Form.Control.FATextBox txtMa_dvcs;
        public FA.Form.Control.FAGrid gridImport = new FA.Form.Control.FAGrid();
		private string tk_no = string.Empty;
		private string tk_co = string.Empty;
		private FA.Form.Control.FALabel txtten_loainx;
        private FA.Form.Control.FALabel faLabel10;
        public FA.Form.Control.FATextBox txtma_loainx;
        private string RowFilter = string.Empty;
        private FA.Form.Control.FATextBoxPadL txtSo_ct_tk1;
        private FA.Form.Control.FALabel lblSo_ct_tk1;
        private FA.Form.Control.FALabel faLabel21;
        private FA.Form.Control.FATextBox txbFind;
        private FA.Form.Control.FALabel faLabel13;
        public FA.Form.Control.FATextBox txtSo_ct_pnd_auto;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Contructor
		public voucher()
		{
			//
			// Required for Windows Form Designer support
			//
			if(!MainApp.IsInitComponent)
				InitializeComponent();
		}
		#endregion
		#region Private Event Functions
		private void voucher_Load(object sender, System.EventArgs e)
		{
			//
			// frm group
			//
			voucherlib.voucherlib.frmVoucher_Init_Status(txtStatus);
			voucherlib.voucherlib.frmVoucher_Init_Actions(cboAction);
			voucherlib.voucherlib.frmVoucher_InitFC(txtMa_Nt, txtTy_Gia);
			voucherlib.voucherlib.frmVoucher_InitDateVoucher(txtNgay_Lct, txtNgay_Ct);
			// The shared detail grid takes grpGrid's bounds and all four anchors, so it covers the
			// group box and resizes with the form; BringToFront keeps it above grpGrid.
			voucherlib.voucherlib.ListGridDetails[0].Name = "grdCtDkList";
			tabPageCt.Controls.Add(voucherlib.voucherlib.ListGridDetails[0]);
			voucherlib.voucherlib.ListGridDetails[0].Top = grpGrid.Top;
			voucherlib.voucherlib.ListGridDetails[0].Left = grpGrid.Left;
			voucherlib.voucherlib.ListGridDetails[0].Height = grpGrid.Height;
			voucherlib.voucherlib.ListGridDetails[0].Width = grpGrid.Width;
			voucherlib.voucherlib.ListGridDetails[0].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			voucherlib.voucherlib.ListGridDetails[0].BringToFront();
			// Bindings are set before the position handler runs. That handler is called directly
			// with null sender and args, so it must accept nulls.
			voucherlib.voucherlib.SetDBindings();
			voucherlib.voucherlib.cmPh_PositionChanged(null, null);
			voucherlib.voucherlib.ListGridDetails[0].AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.GridCt_AfterEdit);
			voucherlib.voucherlib.ListGridDetails[0].BeforeDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.GridCt_BeforeDeleteRow);
			voucherlib.voucherlib.ListGridDetails[0].BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.GridCt_BeforeEdit);
			voucherlib.voucherlib.ListGridDetails[0].AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.GridCt_AfterDeleteRow);
			ContextMenu mnu = new ContextMenu();
			// Ctrl+F1 and Ctrl+F2 on the detail grid open the serial and batch detail handlers.
			MenuItem itm1 = new MenuItem(SysMessage.Str("M11"), new EventHandler(this.ShowDetailSerial), Shortcut.CtrlF1);
			MenuItem itm2 = new MenuItem(SysMessage.Str("M12"), new EventHandler(this.ShowDetailBatch), Shortcut.CtrlF2);
			mnu.MenuItems.Add(itm1);
			mnu.MenuItems.Add("-");
			mnu.MenuItems.Add(itm2);
			voucherlib.voucherlib.ListGridDetails[0].ContextMenu = mnu;
			var menu = new MenuLib(voucherlib.voucherlib.frmVoucher,Public.SysID);
			menu.AddMenuToForm();
			// The price list combo is filled for this voucher code with "00"; its Ctrl+P menu item
			// calls ReplacePrice.
			polib.PoPrice.Init_cboPoPrice(txbMa_bang_gia, voucherlib.voucherlib.Ma_Ct, "00");

			var mnu1 = new ContextMenu();
			MenuItem itm = new MenuItem(FA.Global.Message.Str("953"), new EventHandler(this.ReplacePrice), Shortcut.CtrlP);
			mnu1.MenuItems.Add(itm);
			txbMa_bang_gia.ContextMenu = mnu1;
		
		}

        public void RetrieveItemsFromPD1_Old()
        {
            // Importing is allowed only while the voucher is being added ('A') or edited ('E').
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;

            Processlib.ProcessData.SysID = Public.SysID;
            Processlib.ProcessData.Gridid = "ctqtsx12";
            // Both ends of the date range are the voucher's own ngay_ct, so only source documents
            // of that day are offered.
            Processlib.ProcessData.DfDFrom = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.Ma_Kh_Visible = false;

            Processlib.ProcessData.GetDataFromPrevious(1, "ph87", "ct87", "status IN ('3','4', '5')", "1=1", "so_luong", "ph84", "ct84", "status <> '0'", "1=1", "so_luong", "stt_rec_pd1", "ln_pd1", "so_ct_pd1", "b.ten_vt, b.ten_vt2", "LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt", "b.ten_vt, b.ten_vt2, b.tk_vt", "LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt");

            // When data came back, the two views are copied and imported at once. ImportItemPD1
            // then reassigns dvImp from frmList.dv but keeps dvImp1 as set here.
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemPD1();
            }
        }
		public void RetrieveItemsFromPD1()
		{
			// Same mode guard as above; the filter dialog is not shown unless the voucher is in
			// add or edit mode.
			if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;

            int _ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            frmDataFilter dialog = new frmDataFilter();
            dialog.Text = Public.M_LAN == "V" ? "Lọc dữ liệu" : "Filter";

            // Both dialog dates start at the voucher date; the user can widen the range.
            dialog.txtNgay_Ct1.Value = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            dialog.txtNgay_Ct2.Value = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            dialog.StartPosition = FormStartPosition.CenterParent;

            // Cancelling the dialog leaves the voucher untouched.
            if (dialog.ShowDialog() != DialogResult.OK) return;

            // The filter values travel to the list form as its boObject.
            Mfctpd1 pd1 = new Mfctpd1();
            pd1.So_lenh_sx = Public.Get_String(dialog.txtSo_ct.Value);
            pd1.Ngay_Ct1 = Public.Get_DateTime(dialog.txtNgay_Ct1.Value);
            pd1.Ngay_Ct2 = Public.Get_DateTime(dialog.txtNgay_Ct2.Value);
            pd1.Ma_phan_xuong = Public.Get_String(dialog.txtMa_phan_xuong.Value);

            formMain = new frmList();
            formMain.Width = voucherlib.voucherlib.frmVoucher.Width;
            formMain.Height = voucherlib.voucherlib.frmVoucher.Height;
            // These handlers are stored in static frmList fields, so they are set before the list
            // form is shown.
            frmList.menuEventHandler = new EventHandler(this.Main_mnuItems_Click);
            frmList.toolbarButtonClickEventHandler = new ToolBarButtonClickEventHandler(this.Main_tbFile_ButtonClick);
            formMain.MenuItemsTexts = Public.M_LAN == "V" ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit";
            formMain.MenuItemsShortCuts = "121,0,131187";
            formMain.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
            formMain.SetSecurity = false;

            // The Load handler is attached before Show, so FormImport_LoadPD1 runs while the list
            // form loads.
            frmList.boObject =  pd1;
            frmList.FormList = formMain;
            frmList.FormList.Load += new EventHandler(this.FormImport_LoadPD1);
            formMain.Show();

        }
		
		public void FormImport_LoadPD1(object sender, System.EventArgs e)
		{
            // The data set held by the list form; its "ctxx" table feeds the lower grid.
            dsImp = frmList.ds;

			// Set size.
            frmList.FormList.Size = new Size(voucherlib.voucherlib.frmVoucher.Width, voucherlib.voucherlib.frmVoucher.Height);
            frmList.FormList.grdLookUp.Dock = DockStyle.None;
            frmList.FormList.grdLookUp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            frmList.FormList.grdLookUp.Location = new Point(0, 25);
            // The header grid gets the form width less 8 and half of (height − 100); a 600‑high
            // form gives a 250‑high grid.
            frmList.FormList.grdLookUp.Size = new Size(frmList.FormList.Size.Width - 8, (frmList.FormList.Size.Height - 100) / 2);
			
			// Set enable, set read only
            frmList.FormList.grdLookUp.AllowEditing = true;
            // Every column from 1 on is made read‑only, then column 7 alone is reopened for
            // editing; edits are handled by grdLookUp_AfterEdit.
            for (int i = 1; i < frmList.FormList.grdLookUp.Cols.Count; i++)
            {
				frmList.FormList.grdLookUp.Cols[i].AllowEditing = false;
            }
            frmList.FormList.grdLookUp.Cols[7].AllowEditing = true;

            frmList.FormList.grdLookUp.KeyUp += new System.Windows.Forms.KeyEventHandler(grdKeyup);
            frmList.FormList.grdLookUp.MouseClick += new MouseEventHandler(grdMouseClick);

            frmList.FormList.grdLookUp.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdLookUp_AfterEdit);

			//
			// Grid phieu
			//
            gridLookUp1 = new FA.Form.Control.FAGrid();
            // The detail grid sits directly under the header grid with the same size.
            gridLookUp1.Location = new Point(0, frmList.FormList.grdLookUp.Size.Height+25);
			gridLookUp1.Size = frmList.FormList.grdLookUp.Size;
			gridLookUp1.AutoResize = false;
            frmList.FormList.Controls.Add(gridLookUp1);
			
            dtImp1 = dsImp.Tables["ctxx"];
            // dtct is a copy taken before any edits, so the sl_nhap_qt sums in grdLookUp_AfterEdit
            // do not change as quantities in dtImp1 are edited.
            dtct = dtImp1.Copy();
			dvImp1 = new DataView(dtImp1);
			gridLookUp1.SetDataBinding(dvImp1, null);
			gridLookUp1.SetGridDefine("ctqtsx12");
            gridLookUp1.AllowEditing = true;

			// Columns 0, 1 and the last two keep their settings; among the rest only SO_LUONG
			// stays editable.
			for (int i = 2; i < gridLookUp1.Cols.Count - 2;i++)
			{
				if (String.Compare(gridLookUp1.Cols[i].Name.ToUpper(), "SO_LUONG") !=0)
					gridLookUp1.Cols[i].AllowEditing = false;
			}


            // The filter is also applied explicitly below, because setting Position to its current
            // value raises no PositionChanged.
            frmList.FormList.cm.PositionChanged += new System.EventHandler(cm_PositionChanged);
            if (frmList.FormList.cm.Count > 0) frmList.FormList.cm.Position = 0;
            frmList.FormList.grdLookUp.Select(0, 0);

            if (frmList.drv != null)
            {
                // The detail grid shows only the lines whose stt_rec and ln_item match the current
                // header row's stt_rec and ln.
                dvImp1.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "' and ln_item = " + Public.Get_Int(frmList.drv["ln"]);
            }
		}

        public void ImportItemPD1()
        {
            // Delete last record
            try
            {
                // Existing lines of the current voucher are deleted first, so an import replaces
                // the detail rather than adding to it; any error here is swallowed and the import
                // goes on.
                voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                foreach (DataRowView currRow in voucherlib.voucherlib.ListDataViews[1]) currRow.Delete();
            }
            catch
            {
            }
			
			// Line numbers start at −32768 and go up by 8 per added row; each later header starts
			// at MAX(ln)+256. For example, rows at −32768 and −32760 make the next header start at
			// −32504.
			int lLastLine = short.MinValue;

            dvImp = frmList.dv;
			// "1=1" shows all header rows, so every tagged one is visited.
			dvImp.RowFilter = "1=1";
			
            for (int i = 0; i < dvImp.Count; i++)
            {
                // Only header rows with tag 1 are imported.
                if (Public.Get_Int(dvImp[i]["tag"]) == 0) continue;

                string lStt_rec = Public.Get_String(dvImp[i]["stt_rec"]);
                int lLn = Public.Get_Int(dvImp[i]["ln"]);
				string DienGiai = Public.Get_String(dvImp[i]["dien_giai"]);
				string pma_nx = Public.Get_String(dvImp[i]["ma_nx"]);
                // The description is written to both the header row and the textbox; with several
                // tagged headers, the last one processed wins.
                voucherlib.voucherlib.drvPh["dien_giai"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtDien_Giai.Value = DienGiai;
                string newma_loainx = Public.Get_String(((voucher)voucherlib.voucherlib.frmVoucher).txtma_loainx.Value);

				// Count reflects the view filtered on curVoucherID, so the MAX(ln) offset applies
				// only once lines for this voucher exist.
				if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
					lLastLine = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;

				// then go to an appropriate loai vt record
				dvImp1.RowFilter = " stt_rec = '" + lStt_rec + "' AND ln_item = " + lLn;
				// A header with no detail lines is skipped.
				if (dvImp1.Count == 0) continue;

				DateTime dtCtuPhx = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
				DateTime dtLSX = Public.Get_DateTime(dvImp1[0]["ngay_ct"]);
				
				// If the production order date is later than the voucher date, the whole loop
				// stops. Rows already added stay, and UpdateTotal still runs.
				if (dtCtuPhx < dtLSX)
				{
					Msg.Alert("Ngày lệnh sản xuất không được lớn hơn ngày phiếu xuất !");
					break;
				}

                for (int j = 0; j < dvImp1.Count; j++)
                {
                    // Only detail lines with tag 1 become voucher rows.
                    if (Public.Get_Int(dvImp1[j]["tag"]) == 0) continue;

                    DataRow rCt = voucherlib.voucherlib.ListDataTables[1].NewRow();

                    rCt["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    rCt["ln"] = lLastLine;
                    rCt["stt_rec_pd1"] = dvImp1[j]["stt_rec"];
                    rCt["ln_pd1"] = dvImp1[j]["ln"];
                    rCt["ln_pd1_2"] = dvImp1[j]["ln_item"];
                    rCt["so_ct_pd1"] = dvImp1[j]["so_ct"];
					// so_luong_nvl, po_khsx and dau_tuan come from the header row, so every line
					// of one header gets the same values.
					rCt["so_luong_pd1"] = dvImp[i]["so_luong_nvl"];
					rCt["po_khsx"] = dvImp[i]["po_khsx"];
					rCt["dau_tuan"] = dvImp[i]["dau_tuan"];

                    string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);

                    rCt["ma_vt"] = ma_vt;
                    rCt["ten_vt"] = dvImp1[j]["ten_vt"];

                    rCt["ma_vt1"] = ma_vt;
                    rCt["ten_vt1"] = dvImp1[j]["ten_vt"];

                    rCt["dvt"] = dvImp1[j]["dvt"];

					rCt["ma_version"] = Public.Get_String(Sql.GetValue(Public.cn,"dmvt","ma_version","ma_vt = '"+SqlText(dvImp1[j]["ma_vt"])+"'"));

					decimal hsqddvt = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so","ma_vt ='" + SqlText(ma_vt) + "' and dvt = '" + SqlText(dvImp1[j]["dvt"]) + "'"));

					// The unit conversion factor from dmqddvt defaults to 1 when it is missing or
					// zero.
					rCt["he_so"] = hsqddvt = hsqddvt == 0 ? 1m : hsqddvt;
					
					string lMa_kho = Public.Get_String(Sql.GetValue(Public.cn,"dmvt","ma_kho","ma_vt = '"+SqlText(ma_vt)+"'"));
					// The warehouse comes from the item master; the import row's ma_kho is used
					// only when the item has none.
					if (lMa_kho.Equals(string.Empty)) lMa_kho = Public.Get_String(dvImp1[j]["ma_kho"]);
					
					rCt["ma_kho"] = lMa_kho;
					
                    rCt["ton13"] = solib.Stock.Get_Ton13(lMa_kho, ma_vt, df.st_recalc == 1);


					// ma_vv is read from the ct87 line matching the source stt_rec, ln and
					// ln_item.
					string ma_vv = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "SELECT ma_vv FROM ct87 WHERE stt_rec = '" + SqlText(dvImp1[j]["stt_rec"]) + "' AND ln = " + Public.Get_Int(dvImp1[j]["ln"]) + " and ln_item = " + Public.Get_Int(dvImp1[j]["ln_item"])));
					rCt["ma_vv"] = ma_vv;

					rCt["ten_vv"] = Public.Get_String(Sql.GetValue(Public.cn, "dmvv", "ten_vv", "ma_vv = '" + SqlText(ma_vv) + "'"));
					// ma_cd_gt is the highest value among dmvt rows sharing that ma_vv.
					rCt["ma_cd_gt"] = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "SELECT max(ma_cd_gt) FROM dmvt WHERE ma_vv = '" + SqlText(ma_vv) + "' group by ma_vv"));

                    rCt["tk_vt"] = dvImp1[j]["tk_vt"];
                    rCt["ma_thao_tac"] = dvImp1[j]["ma_thao_tac"];
					rCt["ten_thao_tac"] = Public.Get_String(Sql.GetValue(Public.cn, "mfdmthaotac","ten_thao_tac", "ma_thao_tac = '" + SqlText(rCt["ma_thao_tac"]) + "'"));

					rCt["ma_nx"] = pma_nx;
					// When the dmloainx row for the form's ma_loainx exists, a non‑empty tk_no
					// replaces ma_nx and a non‑empty tk_co replaces tk_vt; otherwise the header's
					// ma_nx and the line's tk_vt stay.
					DataRow rDM = Sql.GetRow(Public.cn, "dmloainx", "ma_loainx = '" + SqlText(newma_loainx) + "'");
					if (rDM != null)
					{
						if (!Public.Get_String(rDM["tk_no"]).Equals(""))
						{
							rCt["ma_nx"] = Public.Get_String(rDM["tk_no"]);
						}
						if (!Public.Get_String(rDM["tk_co"]).Equals(""))
						{
							rCt["tk_vt"] = Public.Get_String(rDM["tk_co"]);
						}
					}

					decimal sl = Public.Get_Decimal(dvImp1[j]["so_luong"]);
                    rCt["so_luong"] = sl;
                    // so_luong1 is the quantity times the factor; for example, 5 units with he_so
                    // 12 gives 60.
                    rCt["so_luong1"] = sl * hsqddvt;

                    // Stock is converted into the line's unit and rounded to M_ROUND_SL; for
                    // example, 120 in stock with he_so 12 gives 10.
                    decimal slton = solib.Stock.Get_Ton13(lMa_kho, ma_vt, df.st_recalc == 1);
					if (hsqddvt != 0)
					{
						slton = FA.Global.Math.Round(slton/hsqddvt, Options.Int("M_ROUND_SL"));
					}
                    rCt["ton13"] = slton;

                    // Lines with zero quantity are dropped and use no line number.
                    if (sl != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(rCt);
                        lLastLine = lLastLine + 8;
                    }

                }
            }
			UpdateTotal();
        }
        #endregion

		private void grdLookUp_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			FA.Form.Control.FAGrid lDataGrid = sender as FA.Form.Control.FAGrid;
			System.Data.DataRowView lCurrentRow = lDataGrid.Rows[e.Row].DataSource as DataRowView;
			// lCurrentRow is read before this check; edits on grid row 1 are ignored.
			if (e.Row == 1) return;

			decimal _slnvl = Public.Get_Decimal(lCurrentRow["so_luong_nvl"]);
			decimal _sl = Public.Get_Decimal(lCurrentRow["so_luong"]);
			decimal sl_nhap,sl_xuat;
            switch (lDataGrid.Cols[e.Col].Name.ToLower())
			{
				case "so_luong_nvl":
				// When the new value equals the grid's Tag as a decimal, nothing else happens.
				if (_slnvl == Public.Get_Decimal(lDataGrid.Tag))
                    return;
					// The value may not exceed the header's so_luong; a larger entry is reset to
					// so_luong.
					if (_slnvl > _sl)
					{
						MessageBox.Show("Không được xuất không quá số lượng còn lại !");
						lCurrentRow["so_luong_nvl"] = _sl;
						return;
					}

					// dvImp1 is filtered to the current header's lines, so only those are
					// rescaled.
					foreach (DataRowView currRow in dvImp1)
					{
						sl_nhap = Public.Get_Decimal(dtct.Compute("SUM(sl_nhap_qt)" , "stt_rec = '" + currRow["stt_rec"] + "' AND ln = " + currRow["ln"]));
						sl_xuat = Public.Get_Decimal(dtct.Compute("SUM(sl_xuat_qt)" , "stt_rec = '" + currRow["stt_rec"] + "' AND ln = " + currRow["ln"]));

						if (_sl != 0)
						{
							currRow.BeginEdit();
							// Each line gets the received sum scaled by so_luong_nvl / so_luong;
							// for example, 40 of 100 with 250 received gives 100. The check above
							// avoids dividing by zero.
							currRow["so_luong"] = FA.Global.Math.Round(_slnvl / _sl * sl_nhap, Options.Int("M_ROUND_SL"));
							currRow.EndEdit();
						}
					}
					break;
			}
		}

		private void Main_mnuItems_Click(object sender, System.EventArgs e)
		{
			MenuItem mnu = (MenuItem) sender;
			// Menu index 1 is the "-" separator from MenuItemsTexts, so only 0 and 2 act.
			switch (mnu.Index)
			{
				case 0:     // chon					
                    ImportItemPD1();
					break;
				case 1:		// mo to 
					break; 
				case 2:		// thoat
                    Form.ActiveForm.Close();
					break;
			}
		}

		private void Main_tbFile_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			ToolBarButton tlBtn = e.Button;
			// Buttons are told apart by ImageIndex. Unlike the menu, Select here also closes the
			// list form after importing.
			switch (tlBtn.ImageIndex)
			{
				case 0:     // chon					
                    ImportItemPD1();
					formMain.Close();
					break;
				case 1:		// mo to
					break; 
				case 2:		// thoat
                    Form.ActiveForm.Close();
					break;
			}
		}

		private static void grdKeyup(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Space without Ctrl toggles the current header row. Ctrl+U sets tag 0 on every
			// visible header row but leaves detail rows as they are.
			if (!e.Control & e.KeyCode == Keys.Space) 
			{
				SelectRow();
			}
			if ((e.Control) & (e.KeyCode == Keys.U)) 
			{
				SelectRows(0);
			}
            frmList.FormList.grdLookUp.Refresh();
		}

		/// <summary>
		/// Sets tag to lType on every row visible in frmList.dv.
		/// </summary>
		private static void  SelectRows(int lType)
		{
            for (int i = frmList.dv.Count - 1,j = 0; j<=i; j++)
			{
                frmList.dv[j]["tag"] = lType;
			}
		}

		/// <summary>
		/// Toggles the current header row between 1 and 0; any value other than 1 counts as
		/// unselected. All detail lines shown for it get the same value.
		/// </summary>
		private static void SelectRow()
        {
            if (Public.Get_Int(frmList.drv["tag"]) == 1)
            {
                frmList.drv["tag"] = 0;
				SelectRowsCt(0);
            }
            else
            {
                frmList.drv["tag"] = 1;
				SelectRowsCt(1);
            }
		}

		private static void grdMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The detail filter is refreshed first, so the toggle below acts on the clicked
			// header's lines.
			cm_PositionChanged(sender,e);
			// Only a single click in the TAG column toggles selection.
			if (e.Clicks == 1 & (Strings.Trim(frmList.FormList.grdLookUp.Cols[frmList.FormList.grdLookUp.Col].Name.ToUpper()) == "TAG") )
			{
				SelectRow();
			}
			frmList.FormList.grdLookUp.Refresh();
		}
		
		/// <summary>
		/// Sets tag on the lines dvImp1 currently shows, that is, the current header's lines.
		/// </summary>
		public static void SelectRowsCt(int lType)
		{
			for (int i = dvImp1.Count - 1, j = 0; j <= i; j++)
			{
				dvImp1[j]["tag"] = lType;
			}
			gridLookUp1.Refresh();
		}

		/// <summary>
		/// Uses a fresh view on dtImp1 filtered only by stt_rec, so lines of every ln_item under
		/// that document are tagged.
		/// </summary>
		public static void SelectRowsCt(string stt_rec,int lType)
		{
			DataView dvSelect = new DataView(dtImp1);
			dvSelect.RowFilter = "stt_rec = '" + stt_rec + "'";
			for (int i = dvSelect.Count - 1, j = 0; j <= i; j++)
			{
				dvSelect[j]["tag"] = lType;
			}
			gridLookUp1.Refresh();
		}

		private static void cm_PositionChanged(object sender, System.EventArgs e)
		{
            // Without a current header row the detail filter stays as it was.
            if (frmList.drv != null)
            {
                dvImp1.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "' and ln_item = " + Public.Get_Int(frmList.drv["ln"]);
            }
		}
    }
}
