/*
 * Tests that fill a voucher's lines from earlier documents: three kinds of material request,
 * production orders, subcontract orders and cutting orders. Each test calls one of the form's
 * Retrieve methods, answers the filter dialog and the pick dialog in order, and then checks the
 * lines grid through Lines and the saved ct84 columns through Saved. App.Conversion is called with
 * false for one item and unit before the run and with true in finally. The last test calls
 * Processlib.ProcessData.GetDataFromPrevious directly on temp tables of this connection to check
 * the open quantities it offers.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Global;
using Xunit;
using vl = voucherlib.voucherlib;

namespace Tests
{
    /// <summary>Lines taken from material requests, production orders and cutting orders (menu "Chức năng").</summary>
    public class ImportTests
    {
        // A new voucher for ma_kh, of transaction code ma_gd and issue type XSX, typed the way a user types them.
        static void NewVoucher(voucher.voucher frm, int ma_gd, string ma_kh = "NV01")
        {
            // The same order a user follows: Click(0) for a new voucher, then customer,
            // transaction code and issue type.
            App.Click(0);
            App.Enter(frm.txtMa_Kh, ma_kh);
            App.Enter(frm.txtMa_Gd, ma_gd);
            App.Enter(frm.txtma_loainx, "XSX");
        }

        // The filter dialog: the dates of June 2024.
        static void June(Form f)
        {
            // Value is set through reflection, so this works whatever control type holds the date.
            // Find(...)[0] throws if the name is missing.
            f.Controls.Find("txtNgay_Ct1", true)[0].GetType().GetProperty("Value").SetValue(f.Controls.Find("txtNgay_Ct1", true)[0], new DateTime(2024, 6, 1));
            f.Controls.Find("txtNgay_Ct2", true)[0].GetType().GetProperty("Value").SetValue(f.Controls.Find("txtNgay_Ct2", true)[0], new DateTime(2024, 6, 30));
        }

        // The two-list window: tags the header numbered so_ct (its lines follow).
        static void Pick(Form f, string so_ct)
        {
            // Every header row whose trimmed so_ct matches is tagged. EndEdit commits the edit so
            // the window sees it.
            DataView dv = (DataView)((DataGridView)f.Controls.Find("grdPh", true)[0]).DataSource;
            foreach (DataRowView r in dv)
                if (Public.Get_String(r["so_ct"]).Trim() == so_ct) { r["tag"] = 1; r.EndEdit(); }
        }

        // The lots window Save opens for a line of VAI01 (it keeps lots): one lot for the whole quantity.
        static Action<Form> Lot(string ma_lo, decimal so_luong)
        {
            // Returns an action for App.Answer. It adds one lot row to the table behind
            // MgBatch.frmDetail2.dvCt.
            return f =>
            {
                DataRow r = MgBatch.frmDetail2.dvCt.Table.NewRow();
                r["ma_lo"] = ma_lo;
                r["so_luong"] = so_luong;
                MgBatch.frmDetail2.dvCt.Table.Rows.Add(r);
            };
        }

        static string Lines()
        {
            // Gives "item:quantity" per line in view order, for example "VAI01:30 CHI01:10". The
            // "0" format rounds the quantity to a whole number.
            return string.Join(" ", vl.ListDataViews[1].Cast<DataRowView>().Select(r => r["ma_vt"] + ":" + Public.Get_Decimal(r["so_luong"]).ToString("0")));
        }

        static string Saved(string stt_rec, string columns)
        {
            DataTable t = Sql.SQLRetrieve(Public.cn, "SELECT " + columns + " FROM ct84 WHERE stt_rec = '" + stt_rec + "' ORDER BY ln");
            // Rows come in ln order, joined by " | ", with columns joined by ",". Decimals use
            // "0.##", so 30.00 gives "30" and 1.50 gives "1.5". DBNull gives "", which produces
            // the empty fields in the expected strings.
            return string.Join(" | ", t.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray.Select(x => x is decimal ? ((decimal)x).ToString("0.##") : x.ToString()))));
        }

        [Fact]
        public void MaterialRequestLinesOfTheKindTheCodeNames()
        {
            string id = null;
            App.Conversion("CHI01", "cuon", false);
            try
            {
                App.Run(frm =>
                {
                    NewVoucher(frm, 2);
                    id = vl.curVoucherID;
                    // The two answers serve the filter dialog and then the pick window that
                    // RetrieveItemsFromDXV opens.
                    App.Answer(DialogResult.OK, June);
                    App.Answer(DialogResult.OK, f => Pick(f, "DXV01"));
                    App.WithDialogs(frm.RetrieveItemsFromDXV);
                    Assert.Equal("VAI01:30 CHI01:10", Lines());
                    // Only VAI01 needs a lot. A single lot of 30 covers the line, and only this
                    // first voucher is saved.
                    App.Answer(DialogResult.OK, Lot("L2401", 30));
                    App.WithDialogs(() => App.Click(4));
                    Assert.Empty(App.Unexpected);

                    NewVoucher(frm, 2);
                    App.Answer(DialogResult.OK, June);
                    App.Answer(DialogResult.OK, f => Pick(f, "DXV02"));
                    // The second and third vouchers are checked only in the grid; each ends with
                    // Click(5), and only the first voucher's id is kept.
                    App.WithDialogs(frm.RetrieveItemsFromDXVNG);
                    Assert.Equal("NUT01:5", Lines());
                    App.Click(5);

                    NewVoucher(frm, 10, "KH01");
                    App.Answer(DialogResult.OK, June);
                    App.Answer(DialogResult.OK, f => Pick(f, "DXV03"));
                    App.WithDialogs(frm.RetrieveItemsFromDXVVAY);
                    Assert.Equal("CHI01:8", Lines());
                    // The DXVVAY import also sets the header's currency and exchange rate, USD and
                    // 25000.
                    Assert.Equal("USD 25000", vl.drvPh["ma_nt"] + " " + Public.Get_Decimal(vl.drvPh["ty_gia"]).ToString("0"));
                    App.Click(5);
                    Assert.Empty(App.Unexpected);
                });
                // CHI01's unit has no conversion: factor 1, the quantity in the item's unit is the quantity
                Assert.Equal("VAI01,m,K01,30,1,30,621,1521,DXV0000000001,1,DXV01,PD10000000001,1,LSX01,PO-2406 | CHI01,cuon,K01,10,1,10,621,1521,DXV0000000001,2,DXV01,,0,,",
                    Saved(id, "ma_vt, dvt, ma_kho, so_luong, he_so, so_luong1, ma_nx, tk_vt, stt_rec_dxv, ln_dxv, so_ct_dxv, stt_rec_pd1, ln_pd1, so_ct_pd1, po_khsx"));
            }
            finally { App.Remove(id); App.Conversion("CHI01", "cuon", true); }
        }
    
        [Fact]
        public void SubcontractOrderLinesGoToTheSubcontractorsStore()
        {
            string id = null;
            App.Conversion("VAI01", "m", false);
            try
            {
                App.Run(frm =>
                {
                    NewVoucher(frm, 6, "KH02");
                    id = vl.curVoucherID;
                    App.Answer(DialogResult.OK, June);
                    App.Answer(DialogResult.OK, f => Pick(f, "LSX02"));
                    App.WithDialogs(frm.RetrieveItemsFromPD1GC);
                    Assert.Equal("VAI01:40", Lines());
                    App.Answer(DialogResult.OK, Lot("L2403", 40));
                    App.WithDialogs(() => App.Click(4));
                    Assert.Empty(App.Unexpected);
                });
                // The subcontract line is saved in store K02, with ln_pd12_item set to 1.
                Assert.Equal("VAI01,m,K02,40,1,40,621,1521,MAY,PD10000000002,1,1,LSX02",
                    Saved(id, "ma_vt, dvt, ma_kho, so_luong, he_so, so_luong1, ma_nx, tk_vt, ma_thao_tac, stt_rec_pd12, ln_pd12, ln_pd12_item, so_ct_pd12"));
            }
            finally { App.Remove(id); App.Conversion("VAI01", "m", true); }
        }

        [Fact]
        public void ProductionOrderLinesOfTheChosenProduct()
        {
            string id = null;
            App.Conversion("CHI01", "cuon", false);
            try
            {
                App.Run(frm =>
                {
                    NewVoucher(frm, 2);
                    id = vl.curVoucherID;
                    App.Answer(DialogResult.OK, June);
                    // RetrieveItemsFromPD1 opens a list window that App.Answer does not handle.
                    // DoEvents lets that window appear before its grid is used.
                    App.WithDialogs(frm.RetrieveItemsFromPD1);
                    Application.DoEvents();
                    FA.Form.frmList list = FA.Form.frmList.FormList;
                    list.grdLookUp.Select(1, 1);
                    // OnKeyUp is protected, so a Space key-up is sent through reflection to act on
                    // the selected cell (row 1, column 1).
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list.grdLookUp, new object[] { new KeyEventArgs(Keys.Space) });
                    // The menu entries are clicked by position, [0][0] first and [0][2] after the
                    // wait.
                    list.Menu.MenuItems[0].MenuItems[0].PerformClick();
                    // "Thoát ra" closes the active window: the one the window manager activated when the list opened
                    App.WaitFor(() => Form.ActiveForm == list);
                    list.Menu.MenuItems[0].MenuItems[2].PerformClick();
                    Assert.False(list.Visible);
                    // Both lines come from order LSX01. Saved below shows CHI01 first because of
                    // its ln.
                    Assert.Equal("CHI01:40 VAI01:150", Lines());
                    App.Answer(DialogResult.OK, Lot("L2401", 150));
                    App.WithDialogs(() => App.Click(4));
                    Assert.Empty(App.Unexpected);
                });
                Assert.Equal("CHI01,K01,40,1,40,621,1521,MAY,PD10000000001,2,1,LSX01,100,PO-2406 | VAI01,K01,150,1,150,621,1521,CAT,PD10000000001,1,1,LSX01,100,PO-2406",
                    Saved(id, "ma_vt, ma_kho, so_luong, he_so, so_luong1, ma_nx, tk_vt, ma_thao_tac, stt_rec_pd1, ln_pd1, ln_pd1_2, so_ct_pd1, so_luong_pd1, po_khsx"));
            }
            finally { App.Remove(id); App.Conversion("CHI01", "cuon", true); }
        }

        [Fact]
        public void CuttingOrderLinesWithTheirKind()
        {
            string id = null, statuses = "";
            // Reads the status of cutting order LHK0000000001 directly from phlhk.
            Func<string> status = () => Public.Get_String(Sql.GetValue(Public.cn, "phlhk", "status", "stt_rec = 'LHK0000000001'"));
            App.Conversion("VAI01", "m", false);
            try
            {
                App.Run(frm =>
                {
                    NewVoucher(frm, 12, "KH02");
                    id = vl.curVoucherID;
                    App.Answer(DialogResult.OK, June);
                    App.Answer(DialogResult.OK, f => Pick(f, "LHK01"));
                    App.WithDialogs(frm.RetrieveItemsFromLHK);
                    Assert.Equal("VAI01:40", Lines());
                    // the order's status follows a save that is done, not one that a cancelled lot window stops, nor a delete answered No
                    App.Answer(DialogResult.Cancel);
                    App.WithDialogs(() => App.Click(4));
                    // statuses collects the mode, or whether the voucher is still current,
                    // followed by the order's status after each step. The expected "A2 U3 True3"
                    // means a cancelled save leaves the status at 2, a saved voucher raises it to
                    // 3, and a delete answered No leaves the voucher and the status as they are.
                    statuses += vl.M_MODE + status();
                    App.Answer(DialogResult.OK, Lot("L2401", 40));
                    App.WithDialogs(() => App.Click(4));
                    statuses += " " + vl.M_MODE + status();
                    App.Answer(DialogResult.No);
                    App.WithDialogs(() => App.Click(3));
                    statuses += " " + vl.curVoucherID.Equals(id) + status();
                    Assert.Empty(App.Unexpected);
                });
                Assert.Equal("A2 U3 True3", statuses);
                Assert.Equal("KH02 | VAI01,K01,40,1,40,621,1521,HK14,LHK0000000001,1,LHK01",
                    Public.Get_String(Sql.GetValue(Public.cn, "ph84", "ma_kh", "stt_rec = '" + id + "'")) + " | "
                    + Saved(id, "ma_vt, ma_kho, so_luong, he_so, so_luong1, ma_nx, tk_vt, ma_kieu, stt_rec_lhk, ln_lhk, so_ct_lhk"));
            }
            finally
            {
                App.Remove(id);
                App.Conversion("VAI01", "m", true);
                // Puts the order's status back to 2 even when the save did not run.
                Sql.SQLExecuteNonQuery(Public.cn, "UPDATE phlhk SET status = '2' WHERE stt_rec = 'LHK0000000001'");
            }
        }
    
        [Fact]
        public void ImportsRefuseOtherTransactionCodes_WithTheirOwnMessage()
        {
            App.Run(frm =>
            {
                // Transaction code 1 suits none of the five imports, so each import only shows a
                // message.
                NewVoucher(frm, 1);
                string said = "";
                foreach (Action import in new Action[] { frm.RetrieveItemsFromDXV, frm.RetrieveItemsFromDXVNG, frm.RetrieveItemsFromDXVVAY, frm.RetrieveItemsFromPD1GC, frm.RetrieveItemsFromLHK })
                {
                    // The message text is read from the private field msgbox_text, trimmed and
                    // ended with "|", so the expected string keeps each message's own wording,
                    // including its spaces.
                    App.Answer(DialogResult.OK, f => said += Public.Get_String(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Trim() + "|");
                    App.WithDialogs(import);
                }
                Assert.Equal("Mã giao dịch:1, không có chức năng này!|Mã giao dịch:1, không có chức năng này!|Mã giao dịch:1, không có chức năng này!|"
                    + "Chức năng này chỉ thực hiện đối với mã giao dịch 6!|Chức năng này chỉ thực hiện đối với mã giao dịch 12 !|", said);
                // No import added a line to the voucher.
                Assert.Equal("", Lines());
                App.Click(5);
                Assert.Empty(App.Unexpected);
            });
        }

        // Source vouchers sph/sct, issues iph/ict linking through stt_rec_s/ln_s/so_ct_s (temp tables of this connection).
        static void Sources()
        {
            // Temp tables exist only on the connection that created them, so the connection is
            // made first, and GetDataFromPrevious then sees sph, sct, iph and ict on Public.cn.
            Public.CreateConnetion();
            Public.CreatePublic();
            Sql.SQLExecuteNonQuery(Public.cn, @"CREATE TEMP TABLE sph (stt_rec varchar(16), so_ct varchar(12), ngay_ct date, ma_kh varchar(32), status char(1), dien_giai varchar(64));
CREATE TEMP TABLE sct (stt_rec varchar(16), ln int, ma_vt varchar(32), dvt varchar(16), so_luong ud_float, app_yn_i int, ghi_chu varchar(32));
CREATE TEMP TABLE iph (stt_rec varchar(16), status char(1));
CREATE TEMP TABLE ict (stt_rec varchar(16), ln int, stt_rec_s varchar(16), ln_s int, so_ct_s varchar(12), loai int, so_luong ud_float);
INSERT INTO sph VALUES ('S1','001','2024-01-10','K1','2','first'), ('S2','002','2024-01-20','K2','2','second'), ('S3','003','2024-01-10','K1','0','draft');
INSERT INTO sct VALUES ('S1',1,'V1','c',10,1,'a'), ('S1',2,'V2','c',5,1,'b'), ('S1',3,'V3','c',7,1,'c'), ('S1',4,'V4','c',3,0,'d'),
  ('S2',1,'V1','c',6,1,'e'), ('S3',1,'V1','c',9,1,'f');
INSERT INTO iph VALUES ('I1','2'), ('I2','0'), ('CUR','2');
INSERT INTO ict VALUES ('I1',1,'S1',1,'001',1,4), ('I1',2,'S1',2,'001',1,5), ('I1',3,'S1',1,'001',2,3), ('I2',1,'S2',1,'002',1,6), ('CUR',1,'S1',3,'001',1,7);");
            vl.curVoucherID = "CUR";
        }

        static string Open(DataTable t)
        {
            // Gives "stt_rec/ln=quantity" followed by ghi_chu, sorted by stt_rec and then ln. The
            // trailing letter shows that the joined column c.ghi_chu came through.
            return string.Join(" ", t.Select("", "stt_rec, ln").Select(r => r["stt_rec"] + "/" + r["ln"] + "=" + Public.Get_Decimal(r["so_luong"]).ToString("0") + r["ghi_chu"]));
        }

        [Fact]
        public void TakenLines_OpenQuantityIsTheSourceLessWhatOtherPostedVouchersTook_CancelTakesNothing()
        {
            Sources();
            // Lists and line auto-select are on and the filter form is off, so the first dialog
            // that opens is the pick window answered below.
            Processlib.ProcessData.List2Browse = Processlib.ProcessData.MultiSelect = Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.Gridid = "ctqtqc23";
            Processlib.ProcessData.FormFilter = false;
            string open = null;
            App.Answer(DialogResult.OK, f =>
            {
                open = Open(((DataView)((DataGridView)f.Controls.Find("grdCt", true)[0]).DataSource).Table);
                Pick(f, "001");
            });
            // The filters passed in are: source header status 1 or 2, source line app_yn_i = 1,
            // earlier issue header status not '0', and earlier issue line loai = 1. Links go
            // through stt_rec_s, ln_s and so_ct_s, and the two joins add dg and ghi_chu.
            App.WithDialogs(() => Processlib.ProcessData.GetDataFromPrevious(1, "sph", "sct", "status IN ('1','2')", "a.app_yn_i = 1", "so_luong", "iph", "ict", "status <> '0'", "b.loai = 1", "so_luong",
                "stt_rec_s", "ln_s", "so_ct_s", "b.dien_giai AS dg", "LEFT JOIN sph b ON a.stt_rec = b.stt_rec", "c.ghi_chu", "LEFT JOIN sct c ON a.stt_rec = c.stt_rec AND a.ln = c.ln"));
            // S1/1: 10 less 4 (the 3 of another line kind is outside ct_Filter); S1/2 fully taken; S1/3 taken only by the voucher being edited;
            // S1/4 outside the line filter; S2/1 taken by a draft (outside FilterPrevious); S3 outside the header filter
            Assert.Equal("S1/1=6a S1/3=7c S2/1=6e", open);
            // Picking header 001 tags S1's open lines, so the imported set filtered on tag keeps
            // S1/1 and S1/3 and leaves out S2/1.
            Processlib.ProcessData.dvImp1.RowFilter = "tag = 1";
            Assert.Equal("S1/1=6a S1/3=7c", Open(Processlib.ProcessData.dvImp1.ToTable()));

            // When the pick window is cancelled, GetDataFromPrevious leaves dsImp null.
            App.Answer(DialogResult.Cancel);
            App.WithDialogs(() => Processlib.ProcessData.GetDataFromPrevious(1, "sph", "sct", "status = '2'", "1=1", "so_luong", "iph", "ict", "1=1", "1=1", "so_luong",
                "stt_rec_s", "ln_s", "so_ct_s", "", "", "", ""));
            Assert.Null(Processlib.ProcessData.dsImp);
        }
    }
}
