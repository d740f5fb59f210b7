/*
 * Drives the voucher window end to end through App.Run and checks browsing, a new voucher's save
 * and numbering, cancel, the pick list for a missing code, the refusals Save gives, saves that
 * fail part way, and the lines grid's arithmetic. Each test acts on the window inside App.Run's
 * steps, then reads the database directly to see what was written. Tests that write rows or change
 * settings undo them in finally blocks: Drop deletes the test's voucher and sets the PXA counter
 * back, and the allow_xuat_am flag and the postis function are reset. Dialogs a step opens are
 * answered from App.Answer's queue under App.WithDialogs, and each test requires App.Unexpected to
 * be empty.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;
using Message = FA.Global.Message;
using vl = voucherlib.voucherlib;

namespace Tests
{
    /// <summary>Browse, a new voucher and its save, and cancel through MainApp.Main, and the rules they rest on.</summary>
    public class BrowseSaveTests
    {
        static T Ctl<T>(Form frm, string name) where T : Control
        {
            // Find searches nested containers too and the first match is taken; a name that
            // matches nothing throws at [0].
            return (T)frm.Controls.Find(name, true)[0];
        }

        /// <summary>Types value into a cell of the lines grid (BeforeEdit and AfterEdit run).</summary>
        internal static void Cell(FAGrid g, int row, string col, object value)
        {
            // The assert checks that the selection really landed on the column, and BeginEdit must
            // succeed, so a read-only cell fails here rather than silently taking no value.
            g.Select(row, g.Cols[col].Index);
            Assert.Equal(g.Cols[col].Index, g.Col);
            Assert.True(g.BeginEdit(true));
            // The value goes in as text (10 becomes "10"), and EndEdit commits it, which runs the
            // grid's after-edit rules.
            g.EditingControl.Text = Convert.ToString(value);
            g.EndEdit();
        }

        /// <summary>Enters the grid's blank bottom row: a new line of the current voucher; its grid row.</summary>
        static int NewLine()
        {
            DataGridView d = vl.ListGridDetails[0];
            // Making the ma_vt cell of the new-row index current opens a new line; callers read
            // that line as ListDataViews[1][row - 1], one below the grid row returned.
            d.CurrentCell = d[d.Columns["ma_vt"].Index, d.NewRowIndex];
            return vl.ListGridDetails[0].Row;
        }

        static void Drop(string sttRec, object soCt)
        {
            App.Remove(sttRec);
            // The counter is put back to the value read before the test, so the next run numbers
            // its voucher from the same so_ct.
            Sql.SQLExecuteNonQuery(Public.syscn, "UPDATE dmct SET so_ct = " + Public.Get_Int(soCt) + " WHERE ma_ct = 'PXA'");
        }

        [Fact]
        public void BrowseMovesHeaderAndLines_FindFiltersLines_CheckShowsLinkColumns()
        {
            App.Run(frm =>
            {
                FAGrid g = vl.ListGridDetails[0];
                // 9 goes to the first voucher, 11 moves forward, 12 to the last and 10 back one;
                // from the last this lands on PXA0000000002.
                App.Click(9);
                Assert.Equal("PXA0000000001", vl.curVoucherID);
                Assert.Equal("NV01", Public.Get_String(frm.txtMa_Kh.Value).Trim());
                Assert.Equal(3, g.Rows.Count);
                App.Click(11);
                Assert.Equal("KH02", Public.Get_String(frm.txtMa_Kh.Value).Trim());
                Assert.Equal("USD", Public.Get_String(Ctl<FATextBox>(frm, "txtMa_Nt").Value).Trim());
                App.Click(12);
                App.Click(10);
                Assert.Equal("PXA0000000002", vl.curVoucherID);
                // The View action (8) opens a list dialog; the queued answer makes its first row
                // current and closes it with OK, which loads PXA0000000001, whose first line is
                // VAI01.
                App.Answer(DialogResult.OK, f =>
                {
                    DataGridView list = (DataGridView)f.Controls[0];
                    list.CurrentCell = list.Rows[0].Cells[0];
                });
                App.WithDialogs(() => App.Click(8));
                Assert.Equal("PXA0000000001", vl.curVoucherID);
                Assert.Equal("VAI01", Public.Get_String(g[1, g.Cols["ma_vt"].Index]));

                // The find box filters the lines as it is typed into: "chỉ" leaves one line fewer,
                // CHI01, and clearing it restores the count of 3.
                Ctl<FATextBox>(frm, "txbFind").Text = "chỉ";
                Assert.Equal(2, g.Rows.Count);
                Assert.Equal("CHI01", Public.Get_String(g[1, g.Cols["ma_vt"].Index]));
                Ctl<FATextBox>(frm, "txbFind").Text = "";
                Assert.Equal(3, g.Rows.Count);

                FACheckBox hide = Ctl<FACheckBox>(frm, "txbHide_col_yn");
                // Checking this box makes the link columns so_ct_pd1 and so_ct_dxv visible, and
                // unchecking hides them again.
                hide.Checked = true;
                Assert.True(g.Cols["so_ct_pd1"].Visible && g.Cols["so_ct_dxv"].Visible);
                hide.Checked = false;
                Assert.False(g.Cols["so_ct_pd1"].Visible || g.Cols["so_ct_dxv"].Visible);
                Assert.Empty(App.Unexpected);
            });
        }
    
        [Fact]
        public void NewVoucherWithLookupsAndLine_IsNumberedSavedAndPosted()
        {
            Public.CreateConnetion();
            Public.CreatePublic();
            string id = "";
            // The counter and all other vouchers' headers (as text) are read before the run; at
            // the end the same query, now leaving out the new voucher, must give the same text, so
            // the save changed no other header.
            object soCt = Sql.SQLExecuteScalar(Public.syscn, "SELECT so_ct FROM dmct WHERE ma_ct = 'PXA'");
            string others = "SELECT string_agg(ph84::text, '|' ORDER BY stt_rec) FROM ph84 WHERE stt_rec <> '";
            object othersBefore = Sql.SQLExecuteScalar(Public.cn, others + "'");
            try
            {
                App.Run(frm =>
                {
                    // New (0) puts the window in mode 'A' and gives the voucher its id at once;
                    // the save must keep that id.
                    App.Click(0);
                    Assert.Equal('A', vl.M_MODE);
                    id = vl.curVoucherID;
                    Assert.Equal("CTY", Public.Get_String(vl.drvPh["ma_dvcs"]).Trim());
                    Assert.Equal(DateTime.Today, Public.Get_DateTime(vl.drvPh["ngay_ct"]));
                    // Mã khách left empty by a click on Mã giao dịch opens the customer list; closed, the next click goes where it is made
                    FADateTime date = Ctl<FADateTime>(frm, "txtNgay_Lct");
                    App.Answer(DialogResult.Cancel);
                    App.WithDialogs(() => App.Press(frm, () => frm.txtMa_Gd.Focused, App.ClickOn(frm.txtMa_Gd, frm.txtMa_Gd.ClientRectangle)));
                    // Real key presses through xdotool: click the date field, select all, type;
                    // the wait ends once the field shows the typed date.
                    App.Press(frm, () => date.Text == "20/05/2024", App.ClickOn(date, date.ClientRectangle), "key ctrl+a", "type 20/05/2024");
                    Assert.Equal("20/05/2024", date.Text);
                    App.Enter(date, new DateTime(2024, 5, 20));
                    App.Enter(frm.txtMa_Kh, "KH01");
                    Assert.Equal("Nguyễn Văn Bình", Public.Get_String(vl.drvPh["ong_ba"]));
                    App.Enter(frm.txtMa_Gd, 5);
                    Assert.Equal("Xuất dùng nội bộ", Public.Get_String(vl.drvPh["ten_gd"]));
                    App.Enter(frm.txtma_loainx, "XKH");
                    Assert.Equal("Xuất khác", Public.Get_String(vl.drvPh["ten_loainx"]));
                    App.Enter(Ctl<FATextBox>(frm, "txtMa_Nt"), "USD");
                    // Choosing USD sets the rate to 25000, which the line amounts below are
                    // converted with.
                    Assert.Equal(25000m, vl.Ty_Gia);
                    // Action index 1 sets the status combo to "1", which the saved header must
                    // carry.
                    Ctl<FACombo>(frm, "cboAction").SelectedIndex = 1;
                    Assert.Equal("1", Public.Get_String(Ctl<FACombo>(frm, "txtStatus").SelectedValue));

                    FAGrid g = vl.ListGridDetails[0];
                    int row = NewLine();
                    // Worked through: quantity 10 at foreign price 2 gives tien_nt 20 (the header
                    // total); gia = 2 × 25000 = 50000 and tien = 10 × 50000 = 500000.
                    Cell(g, row, "ma_vt", "CHI01");
                    Cell(g, row, "so_luong", 10);
                    Cell(g, row, "gia_nt", 2);
                    DataRowView line = vl.ListDataViews[1][row - 1];
                    Assert.Equal("cuon", Public.Get_String(line["dvt"]).Trim());
                    Assert.Equal("811", Public.Get_String(line["ma_nx"]).Trim());
                    Assert.Equal(50000m, Public.Get_Decimal(line["gia"]));
                    Assert.Equal(500000m, Public.Get_Decimal(line["tien"]));
                    Assert.Equal(20m, Public.Get_Decimal(Ctl<FANumericTienNt>(frm, "txtT_Tien_Nt").Value));

                    // Save (4) runs under WithDialogs so any message it shows is answered;
                    // afterwards the mode is back to 'U' on the same id.
                    App.WithDialogs(() => App.Click(4));
                    Assert.Empty(App.Unexpected);
                    Assert.Equal('U', vl.M_MODE);
                    Assert.Equal(id, vl.curVoucherID);
                    Assert.Equal("KH01", Public.Get_String(frm.txtMa_Kh.Value).Trim());
                });
                Assert.Equal(othersBefore, Sql.SQLExecuteScalar(Public.cn, others + id + "'"));
                DataRow ph = Sql.GetRow(Public.cn, "ph84", "stt_rec = '" + id + "'");
                // The saved voucher takes the counter read before the test plus one.
                Assert.Equal(Public.Get_Int(soCt) + 1, Public.Get_Int(ph["so_ct"]));
                Assert.Equal("1", Public.Get_String(ph["status"]));
                Assert.Equal(new DateTime(2024, 5, 20), Public.Get_DateTime(ph["ngay_ct"]));
                Assert.Equal(500000m, Public.Get_Decimal(ph["t_tien"]));
                // The ct70 rows for CHI01 under this voucher must add up to the line's quantity,
                // 10.
                Assert.Equal(10m, Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(sl_xuat) FROM ct70 WHERE ma_vt = 'CHI01' AND stt_rec = '" + id + "'")));
            }
            finally { Drop(id, soCt); }
        }
    
        [Fact]
        public void CancelDropsTheUnsavedEditOrNewVoucher()
        {
            App.Run(frm =>
            {
                FAGrid g = vl.ListGridDetails[0];
                App.Click(2);
                Assert.Equal('E', vl.M_MODE);
                App.Enter(frm.txtMa_Kh, "KH02");
                Cell(g, 1, "so_luong", 5);
                Assert.Equal(5m, Public.Get_Decimal(Ctl<FANumericSoLuong>(frm, "txtT_So_Luong").Value));
                // a cell still open when Cancel is chosen ends without its value
                Assert.True(g.BeginEdit(true));
                g.EditingControl.Text = "7";
                // Cancel (5) with a cell still in edit ends the edit, returns to mode 'U' with no
                // changes in the data set, and brings back KH01, quantity 1 and total 1.
                App.Click(5);
                Assert.False(g.IsCurrentCellInEditMode);
                Assert.Equal('U', vl.M_MODE);
                Assert.False(vl.dsVoucher.HasChanges());
                Assert.Equal("KH01", Public.Get_String(frm.txtMa_Kh.Value).Trim());
                Assert.Equal(1m, Public.Get_Decimal(g[1, g.Cols["so_luong"].Index]));
                Assert.Equal(1m, Public.Get_Decimal(Ctl<FANumericSoLuong>(frm, "txtT_So_Luong").Value));

                // A new voucher with a customer and a line, then Cancel: the window returns to
                // PXA0000000003 and the header view again holds 3 vouchers, so the new one is
                // dropped.
                App.Click(0);
                App.Enter(frm.txtMa_Kh, "KH02");
                Cell(g, NewLine(), "ma_vt", "NUT01");
                App.Click(5);
                Assert.Equal("PXA0000000003", vl.curVoucherID);
                Assert.Equal(3, vl.ListDataViews[0].Count);
                Assert.False(vl.dsVoucher.HasChanges());
                Assert.Empty(App.Unexpected);
            });
        }
    
        [Fact]
        public void LookUp_AMissingCodeOpensThePickListAtIt_TheChosenRowFillsTheHeader()
        {
            App.Run(frm =>
            {
                App.Click(0);
                // KH015 matches no customer, so the pick list opens; it is closed with OK without
                // moving, so the row it opened at, KH02, is taken and fills ma_kh and ten_kh.
                App.Answer(DialogResult.OK);
                App.WithDialogs(() => App.Enter(frm.txtMa_Kh, "KH015"));
                Assert.Equal("KH02", Public.Get_String(vl.drvPh["ma_kh"]).Trim());
                Assert.Equal("Xưởng gia công Phú Lợi", Public.Get_String(vl.drvPh["ten_kh"]));
                App.Click(5);
                Assert.Empty(App.Unexpected);
            });
        }

        /// <summary>Saves; the one message Save shows is answered and returned ("" when none).</summary>
        static string TrySave()
        {
            string text = "";
            // The dialog's text is read from its private msgbox_text field by reflection; only one
            // answer is queued, so a second message in the same save would land in App.Unexpected.
            App.Answer(DialogResult.OK, f => text = Public.Get_String(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)));
            App.WithDialogs(() => App.Click(4));
            return text;
        }

        [Fact]
        public void SaveRefuses_EmptyRequiredColumn_ZeroQuantity_AccountWithoutItsJob_IssueAboveStock()
        {
            Public.CreateConnetion();
            Public.CreatePublic();
            // The flag is set for this test; the finally block sets it to 0.
            Sql.SQLExecuteNonQuery(Public.cn, "UPDATE voucherdefault SET allow_xuat_am = 1 WHERE ma_ct = 'PXA'");
            string id = "";
            try
            {
                App.Run(frm =>
                {
                    FAGrid g = vl.ListGridDetails[0];
                    App.Click(0);
                    Assert.Equal('A', vl.M_MODE);
                    id = vl.curVoucherID;
                    App.Enter(frm.txtMa_Kh, "KH01");
                    Ctl<FACombo>(frm, "cboAction").SelectedIndex = 1;
                    int row = NewLine();
                    Cell(g, row, "ma_vt", "CHI01");
                    Assert.Equal(string.Format(SysMessage.Str("E01"), 1, g.Cols["ma_nx"].Caption), TrySave());
                    // Each step below fills what the previous refusal asked for, so the next save
                    // stops at the next rule: type XSX, then a quantity, then the job for account
                    // 621, then the stock message for CHI01.
                    App.Enter(frm.txtma_loainx, "XSX");
                    Assert.Contains("= 0", TrySave());
                    Cell(g, row, "so_luong", 1000);
                    Assert.Equal(string.Format(Message.Str("M01"), "621", "Vụ việc"), TrySave());
                    Cell(g, row, "ma_vv", "VV01");
                    Assert.StartsWith(string.Format(Message.Str("985"), "CHI01", "").Trim(), TrySave());
                    // After all four refusals the window is still in mode 'A', and after Cancel no
                    // ct84 row exists for the id.
                    Assert.Equal('A', vl.M_MODE);
                    Assert.Empty(App.Unexpected);
                    App.Click(5);
                });
                Assert.Equal(0, Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, "SELECT count(*) FROM ct84 WHERE stt_rec = '" + id + "'")));
            }
            finally
            {
                Sql.SQLExecuteNonQuery(Public.cn, "UPDATE voucherdefault SET allow_xuat_am = 0 WHERE ma_ct = 'PXA'");
            }
        }
    
        // A lot code of 17 characters fails the lines' save (ct84.ma_lo holds 16) after the header was written; a ledger that refuses (postis made to fail) fails the posting.
        [Fact]
        public void SaveFailures_APartSaveIsNotPosted_SavingAgainWritesEachRowOnce()
        {
            Public.CreateConnetion();
            Public.CreatePublic();
            string id = null, tooLong = "LO-2024-05-06-A01";
            object soCt = Sql.SQLExecuteScalar(Public.syscn, "SELECT so_ct FROM dmct WHERE ma_ct = 'PXA'");
            // ledger joins the customer codes of PXA0000000001's ct70 rows, so "NV01 NV01" means
            // its two rows as first posted.
            Func<string> ledger = () => Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "SELECT string_agg(ma_kh, ' ') FROM ct70 WHERE stt_rec = 'PXA0000000001'"));
            // failing renames postis and puts in its place one that always raises; restore undoes
            // this only when postis_kept exists, so it can run both after the check and in
            // finally, the second time doing nothing.
            string failing = "ALTER FUNCTION postis(text) RENAME TO postis_kept; CREATE FUNCTION postis(text) RETURNS void LANGUAGE plpgsql AS $$BEGIN RAISE EXCEPTION 'closed'; END$$";
            string restore = "DO $$BEGIN IF to_regprocedure('postis_kept(text)') IS NOT NULL THEN DROP FUNCTION postis(text); ALTER FUNCTION postis_kept(text) RENAME TO postis; END IF; END$$";
            PriceRateLotTests.Keeping("PXA0000000001", () =>
            {
                try
                {
                    App.Run(frm =>
                    {
                        FAGrid g = vl.ListGridDetails[0];
                        App.Click(9);
                        App.Click(2);
                        App.Enter(frm.txtMa_Kh, "KH01");
                        Cell(g, 2, "ma_lo", tooLong);
                        // The lot code is one character too long, so the save is refused with a
                        // message naming the length 16, and the ledger still shows the old
                        // customer: the part save was not posted.
                        Assert.Contains("(16)", TrySave());
                        Assert.Equal("NV01 NV01", ledger());
                        Cell(g, 2, "ma_lo", "");
                        // saved again a second later, as a user does: the header's time stamp (to the second) is written again
                        System.Threading.Thread.Sleep(1000);
                        App.WithDialogs(() => App.Click(4));
                        Assert.Equal('U', vl.M_MODE);
                        // Once the lot code is cleared the save posts: both ledger rows now carry
                        // KH01, and still only two of them.
                        Assert.Equal("KH01 KH01", ledger());

                        App.Click(0);
                        id = vl.curVoucherID;
                        App.Enter(frm.txtMa_Kh, "KH01");
                        App.Enter(frm.txtma_loainx, "XKH");
                        Ctl<FACombo>(frm, "cboAction").SelectedIndex = 1;
                        int row = NewLine();
                        Cell(g, row, "ma_vt", "CHI01");
                        Cell(g, row, "so_luong", 2);
                        Cell(g, row, "ma_lo", tooLong);
                        // The new voucher is first refused for the long lot code, then refused
                        // again while postis raises, with the M_SURE_POST message, and it stays in
                        // mode 'A'.
                        Assert.Contains("(16)", TrySave());
                        Cell(g, row, "ma_lo", "");
                        Sql.SQLExecuteNonQuery(Public.cn, failing);
                        Assert.Equal(Options.Str("M_SURE_POST"), TrySave());
                        Assert.Equal('A', vl.M_MODE);
                        Sql.SQLExecuteNonQuery(Public.cn, restore);
                        App.Enter(Ctl<FATextBox>(frm, "txtDien_Giai"), "Ghi sổ lại");
                        App.WithDialogs(() => App.Click(4));
                        Assert.Equal('U', vl.M_MODE);
                        Assert.Empty(App.Unexpected);
                    });
                    // After two refused saves and one that succeeds, the voucher's ct70 quantity
                    // is 2, the line's quantity, so its rows were written once.
                    Assert.Equal(2m, Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(sl_xuat) FROM ct70 WHERE stt_rec = '" + id + "'")));
                }
                finally
                {
                    Sql.SQLExecuteNonQuery(Public.cn, restore);
                    Drop(id, soCt);
                }
            });
        }

        [Fact]
        public void GridRules_PriceListQuantityPriceAmountFollowEachOther_TotalsFollowLines()
        {
            App.Run(frm =>
            {
                FAGrid g = vl.ListGridDetails[0];
                App.Click(0);
                App.Enter(frm.txtMa_Kh, "KH01");
                App.Enter(frm.txtma_loainx, "XKH");
                // Price list 01 gives NUT01 the price 30000 as soon as the item is entered.
                Ctl<FACombo>(frm, "txbMa_bang_gia").SelectedValue = "01";
                int row = NewLine();
                DataRowView r = vl.ListDataViews[1][row - 1];
                Func<string, decimal> v = c => Public.Get_Decimal(r[c]);
                Cell(g, row, "ma_vt", "NUT01");
                Assert.Equal(30000m, v("gia_nt"));
                // No currency was chosen, so amounts in both currencies are equal: 3 × 30000 =
                // 90000; with price 20000 they become 3 × 20000 = 60000.
                Cell(g, row, "so_luong", 3);
                Assert.Equal(new[] { 90000m, 90000m }, new[] { v("tien_nt"), v("tien") });
                Cell(g, row, "gia_nt", 20000);
                Assert.Equal(new[] { 20000m, 60000m, 60000m }, new[] { v("gia"), v("tien_nt"), v("tien") });
                // An amount typed in directly is taken as it is: tien follows tien_nt to 61000.
                Cell(g, row, "tien_nt", 61000);
                Assert.Equal(61000m, v("tien"));

                // With job VV01 on the line, the ma_cd_gt cell refuses to open for editing.
                Cell(g, row, "ma_vv", "VV01");
                g.Select(row, g.Cols["ma_cd_gt"].Index);
                Assert.False(g.BeginEdit(true));

                int row2 = NewLine();
                Cell(g, row2, "ma_vt", "NUT01");
                Cell(g, row2, "so_luong", 2);
                // The totals add both lines: quantity 3 + 2 = 5 and amount 61000 + 2 × 30000 =
                // 121000.
                Assert.Equal(5m, Public.Get_Decimal(vl.drvPh["t_so_luong"]));
                Assert.Equal(121000m, Public.Get_Decimal(vl.drvPh["t_tien"]));
                DataGridView grid = g;
                g.Select(row, g.Cols["ma_vt"].Index);
                grid.ClearSelection();
                // The grid row index is row2 - 1 here; Delete is sent through DataGridView's
                // private key handling by reflection, which drops the second line and leaves the
                // quantity total at 3.
                grid.Rows[row2 - 1].Selected = true;
                typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new KeyEventArgs(Keys.Delete) });
                Assert.Equal(1, vl.ListDataViews[1].Count);
                Assert.Equal(3m, Public.Get_Decimal(vl.drvPh["t_so_luong"]));
                App.Click(5);
                Assert.Empty(App.Unexpected);
            });
        }
    }
}
