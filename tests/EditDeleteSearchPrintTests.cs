/*
 * Drives the voucher form through App.Run with scripted clicks, key presses and dialog answers,
 * then checks what the form left in the database and in voucherlib's static state. Each test calls
 * Connect before using Scalar or Exec, because both run on Public.cn. Most tests seed or change
 * rows before the run and put them back in a finally block. Dialog answers are registered with
 * App.Answer before the call that opens the dialog, and that call is wrapped in App.WithDialogs.
 * Results are read from vl.M_MODE, vl.curVoucherID, vl.ListDataViews and vl.ListGridDetails, and
 * from SQL scalars.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;
using vl = voucherlib.voucherlib;

namespace Tests
{
    /// <summary>Edit, delete, search and print through MainApp.Main, and the rules they rest on.</summary>
    public class EditDeleteSearchPrintTests
    {
        /// <summary>
        /// Id is the voucher that the edit, search and link tests act on; Copy is the key that
        /// AddCopy inserts and that the delete test removes.
        /// </summary>
        const string Id = "PXA0000000003", Copy = "PXA0000000099";

        /// <summary>
        /// Scalar and Exec have no connection of their own, so a test that calls them before
        /// Connect has no usable Public.cn.
        /// </summary>
        static object Scalar(string sql) { return Sql.SQLExecuteScalar(Public.cn, sql); }
        static void Exec(string sql) { Sql.SQLExecuteNonQuery(Public.cn, sql); }
        static void Connect() { Public.CreateConnetion(); Public.CreatePublic(); }
        /// <summary>
        /// Controls.Find searches nested containers. Single throws when no control or more than one
        /// control has the name, so a renamed or duplicated control fails the test here instead of
        /// later.
        /// </summary>
        internal static T Field<T>(Control form, string name) where T : Control { return (T)form.Controls.Find(name, true).Single(); }

        // A posted copy of voucher 1 whose lines take from material request DXVT1 and stocktake KK10000000001.
        static void AddCopy()
        {
            Exec("INSERT INTO phdxnvl (stt_rec, so_ct, ngay_ct, ma_dvcs, status) VALUES ('DXVT1', 'DXVT1', '2024-05-01', 'CTY', '3');"
                + "INSERT INTO ctdxnvl (stt_rec, ln, ma_vt, so_luong) VALUES ('DXVT1', 1, 'VAI01', 100);"
                + "CREATE TEMP TABLE h AS SELECT * FROM ph84 WHERE stt_rec = 'PXA0000000001'; CREATE TEMP TABLE d AS SELECT * FROM ct84 WHERE stt_rec = 'PXA0000000001';"
                + "UPDATE h SET stt_rec = '" + Copy + "', so_ct = '99', ngay_ct = '2024-07-01'; UPDATE d SET stt_rec = '" + Copy + "', stt_rec_dxv = 'DXVT1', ln_dxv = 1, stt_rec_kk1 = 'KK10000000001', ln_kk1 = ln;"
                + "INSERT INTO ph84 SELECT * FROM h; INSERT INTO ct84 SELECT * FROM d; DROP TABLE h, d; SELECT postis('" + Copy + "');"
                + "UPDATE phkk1 SET status = '2' WHERE stt_rec = 'KK10000000001';");
        }

        /// <summary>
        /// Undoes AddCopy: the voucher goes through App.Remove, the seeded request is deleted and
        /// the stocktake goes back to status '1'.
        /// </summary>
        static void Drop(string id)
        {
            App.Remove(id);
            Exec("DELETE FROM ctdxnvl WHERE stt_rec = 'DXVT1'; DELETE FROM phdxnvl WHERE stt_rec = 'DXVT1'; UPDATE phkk1 SET status = '1' WHERE stt_rec = 'KK10000000001';");
        }

        [Fact]
        public void EditAVoucherAndSaveIt()
        {
            Connect();
            // Keeps the old description so that the finally block can write it back. The single
            // quotes are doubled there so the text stays one SQL literal.
            string before = Public.Get_String(Scalar("SELECT dien_giai FROM ph84 WHERE stt_rec = '" + Id + "'"));
            // Builds the string "number|date0|count of ct70 rows" for Id. It is read before the
            // run and again after the save, and the two must be equal.
            string stamps = "SELECT trim(so_ct) || '|' || coalesce(date0::text, '') || '|' || (SELECT count(*) FROM ct70 WHERE stt_rec = '" + Id + "') FROM ph84 WHERE stt_rec = '" + Id + "'";
            string kept = Public.Get_String(Scalar(stamps));
            try
            {
                App.Run(frm =>
                {
                    // Click(2) must switch the form to mode 'E', and Click(4) below must leave it
                    // in 'U'.
                    App.Click(2);
                    Assert.Equal('E', vl.M_MODE);
                    Field<FATextBox>(frm, "txtDien_Giai").Value = "Sửa diễn giải";
                    // Return in the last column adds a blank line; Delete on its row removes it from the grid and the lines
                    FAGrid g = vl.ListGridDetails[0];
                    // d is the same grid seen as a DataGridView, used to select a whole row and to
                    // count the grid's rows.
                    DataGridView d = g;
                    g.Select(1, g.Cols["so_ct_kk1"].Index);
                    g.Focus();
                    // The lambda tells Press when the key has taken effect. Return takes the lines
                    // view from 1 line to 2 and moves the current row to 2; Delete on row index 1
                    // takes the view back to 1.
                    App.Press(frm, () => vl.ListDataViews[1].Count == 2, "key Return");
                    Assert.Equal(2, g.Row);
                    d.Rows[1].Selected = true;
                    App.Press(frm, () => vl.ListDataViews[1].Count == 1, "key Delete");
                    // After the delete the view holds 1 line while the grid still shows 2 rows.
                    Assert.Equal(new[] { 1, 2 }, new[] { vl.ListDataViews[1].Count, d.Rows.Count });
                    App.Click(4);
                    Assert.Equal('U', vl.M_MODE);
                    Assert.Empty(App.Unexpected);
                });
                Assert.Equal("Sửa diễn giải", Public.Get_String(Scalar("SELECT dien_giai FROM ph84 WHERE stt_rec = '" + Id + "'")));
                // Only MAY01 is saved, so the blank line added by Return never reaches ct84.
                Assert.Equal("MAY01", Public.Get_String(Scalar("SELECT string_agg(ma_vt, ' ') FROM ct84 WHERE stt_rec = '" + Id + "'")));
                // the edited voucher keeps its number and creation date; a draft (status 0) stays out of the stock ledger
                Assert.Equal(kept, Public.Get_String(Scalar(stamps)));
                // The trailing "|0" is the ct70 count before the edit, and the line above requires
                // the same count after the save.
                Assert.EndsWith("|0", kept);
            }
            finally { Exec("UPDATE ph84 SET dien_giai = '" + before.Replace("'", "''") + "' WHERE stt_rec = '" + Id + "'"); }
        }

        [Fact]
        public void DeleteAVoucher_TheSourceDocumentsStatusesFollow()
        {
            Connect();
            AddCopy();
            try
            {
                App.Run(frm =>
                {
                    // The Yes answer is for the dialog that Click(3) opens. The voucher is then
                    // gone and the current voucher is no longer Copy.
                    App.Answer(DialogResult.Yes);
                    App.WithDialogs(() => App.Click(3));
                    Assert.Empty(App.Unexpected);
                    Assert.NotEqual(Copy, vl.curVoucherID);
                }, "PXA", Copy);
                // Adds the counts of header, line and ct70 rows for Copy; the sum must be 0.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT (SELECT count(*) FROM ph84 WHERE stt_rec = '" + Copy + "') + (SELECT count(*) FROM ct84 WHERE stt_rec = '" + Copy
                    + "') + (SELECT count(*) FROM ct70 WHERE stt_rec = '" + Copy + "')")));
                // The request that AddCopy seeded at '3' drops to '2', and the stocktake it set to
                // '2' goes back to '1'.
                Assert.Equal("2", Public.Get_String(Scalar("SELECT status FROM phdxnvl WHERE stt_rec = 'DXVT1'")));
                Assert.Equal("1", Public.Get_String(Scalar("SELECT status FROM phkk1 WHERE stt_rec = 'KK10000000001'")));
            }
            finally { Drop(Copy); }
        }

        // Material request DXV01 (VAI01 30 for order LSX01, CHI01 10): its CHI01 line taken by one voucher, its VAI01 line by a second
        // one, then the second deleted. Statuses "<request> <order>": request 2 none / 3 part / 4 all, order 3 none / 4 taken.
        [Fact]
        public void SourceStatuses_FollowSave_PartThenAllThenBackAfterDelete()
        {
            Connect();
            string first = null, second = null;
            // Returns "<request status> <order status>". The starting values are "2 3", which the
            // finally block writes back.
            Func<string> statuses = () => Public.Get_String(Scalar("SELECT (SELECT status FROM phdxnvl WHERE stt_rec = 'DXV0000000001') || ' ' || (SELECT status FROM ph87 WHERE stt_rec = 'PD10000000001')"));
            try
            {
                App.Run(frm =>
                {
                    first = TakeFromDxv01(frm, "CHI01");
                    Assert.Equal("3 3", statuses());
                    second = TakeFromDxv01(frm, "VAI01");
                    Assert.Equal("4 4", statuses());
                    // Moves the header cursor to the second voucher so that Click(3) deletes that
                    // one. If no row matches, the position stays where it was.
                    for (int i = 0; i < vl.ListDataViews[0].Count; i++)
                        if (Public.Get_String(vl.ListDataViews[0][i]["stt_rec"]) == second)
                            vl.cmPh.Position = i;
                    App.Answer(DialogResult.Yes);
                    App.WithDialogs(() => App.Click(3));
                    Assert.Equal("3 3", statuses());
                    Assert.Empty(App.Unexpected);
                });
            }
            finally
            {
                // Both vouchers are removed even when an assertion failed part way, because the
                // ids were kept outside the lambda.
                App.Remove(first);
                App.Remove(second);
                Exec("UPDATE phdxnvl SET status = '2' WHERE stt_rec = 'DXV0000000001'; UPDATE ph87 SET status = '3' WHERE stt_rec = 'PD10000000001';");
            }
        }

        // A new voucher of code 2, posted, that takes only the line of item ma_vt of DXV01 ("Lấy từ phiếu đề nghị xuất vật tư"), saved; VAI01 keeps lots (lot L2401).
        static string TakeFromDxv01(voucher.voucher frm, string ma_vt)
        {
            App.Click(0);
            // The id is read right after Click(0), before the save, so the check below can find
            // the saved lines.
            string id = vl.curVoucherID;
            App.Enter(frm.txtMa_Kh, "NV01");
            App.Enter(frm.txtMa_Gd, 2);
            App.Enter(frm.txtma_loainx, "XSX");
            Field<FACombo>(frm, "cboAction").SelectedIndex = 1;
            // The first dialog is the date filter (June 2024). The second, at 147, is the two-list
            // window.
            App.Answer(DialogResult.OK, f =>
            {
                Field<FADateTime>(f, "txtNgay_Ct1").Value = new DateTime(2024, 6, 1);
                Field<FADateTime>(f, "txtNgay_Ct2").Value = new DateTime(2024, 6, 30);
            });
            App.Answer(DialogResult.OK, f =>
            {
                foreach (DataRowView r in (DataView)Field<DataGridView>(f, "grdPh").DataSource)
                    if (Public.Get_String(r["stt_rec"]).Trim() == "DXV0000000001") { r["tag"] = 1; r.EndEdit(); }
                // Walks Table.Rows rather than the view, so lines that the view's filter hides are
                // also untagged. Only lines of ma_vt keep their tag.
                foreach (DataRow r in ((DataView)Field<DataGridView>(f, "grdCt").DataSource).Table.Rows)
                    if (Public.Get_String(r["ma_vt"]).Trim() != ma_vt) r["tag"] = 0;
            });
            App.WithDialogs(frm.RetrieveItemsFromDXV);
            // Only VAI01 keeps lots, so the lot window opens only for it. One lot of 30 covers its
            // whole quantity.
            if (ma_vt == "VAI01")
                App.Answer(DialogResult.OK, f =>
                {
                    DataRow lot = MgBatch.frmDetail2.dvCt.Table.NewRow();
                    lot["ma_lo"] = "L2401";
                    lot["so_luong"] = 30;
                    MgBatch.frmDetail2.dvCt.Table.Rows.Add(lot);
                });
            App.WithDialogs(() => App.Click(4));
            // The saved ct84 lines, joined by spaces, must be exactly ma_vt; a second item would
            // show up as "CHI01 VAI01".
            Assert.Equal(ma_vt, string.Join(" ", Sql.SQLRetrieve(Public.cn, "SELECT ma_vt FROM ct84 WHERE stt_rec = '" + id + "'").Rows.Cast<DataRow>().Select(r => r["ma_vt"])));
            return id;
        }

        [Fact]
        public void SearchByHeaderAndLineFields()
        {
            Connect();
            // Puts cost code VV02 on Id's lines so that the cost-code search below has exactly one
            // voucher to find.
            Exec("UPDATE ct84 SET ma_cp = 'VV02' WHERE stt_rec = '" + Id + "'");
            try
            {
                App.Run(frm =>
                {
                    Search(f => { Field<FATextBox>(f, "txtSo_Ct1").Value = "2"; Field<FATextBox>(f, "txtMa_Kho").Value = "K02"; });
                    Assert.Empty(App.Unexpected);
                    Assert.Equal(1, vl.ListDataViews[0].Count);
                    Assert.Equal("PXA0000000002", vl.curVoucherID);
                    // the lines grid, bound and laid out again, keeps the columns in the order of its layout
                    string define = Public.Get_String(Sql.SQLExecuteScalar(Public.syscn, "SELECT string_agg(field, ' ' ORDER BY ord) FROM grid_define WHERE grid_id = 'ct84'"));
                    // Joins the column names in display order. StartsWith(define + " ") requires
                    // the layout's columns first and at least one more column after them.
                    Assert.StartsWith(define + " ", string.Join(" ", vl.ListGridDetails[0].Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.Name)));
                    // the cost code is looked for in the lines' cost code (vouchers 1 and 2 have job VV01 and no cost code)
                    Search(f => Field<FATextBox>(f, "txtMa_cp").Value = "VV0");
                    Assert.Equal(1, vl.ListDataViews[0].Count);
                    Assert.Equal(Id, vl.curVoucherID);
                });
            }
            finally { Exec("UPDATE ct84 SET ma_cp = '' WHERE stt_rec = '" + Id + "'"); }
        }

        [Fact]
        public void PrintAVoucher_PreviewAndPrinter()
        {
            Connect();
            App.Run(frm =>
            {
                string preview = null, printer = null;
                // The first Print round answers Yes with template index 1 and captures the preview
                // window's title.
                App.Answer(DialogResult.Yes, f => Field<FACombo>(f, "cboMau_Bao_Cao").SelectedIndex = 1);
                App.Answer(DialogResult.OK, f => preview = f.Text);
                App.WithDialogs(() => App.Click(6));
                // The second round replaces the printer list with a single entry P1. The message
                // text is then read from the private field msgbox_text; if that field were
                // renamed, GetField would return null and the call would throw.
                App.Answer(DialogResult.OK, f =>
                {
                    FACombo printers = Field<FACombo>(f, "cboPrinterList");
                    printers.List = new[] { new FAList { Display = "P1", Value = "P1" } };
                    printers.SelectedIndex = 0;
                });
                App.Answer(DialogResult.OK, f => printer = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                App.WithDialogs(() => App.Click(6));
                Assert.Empty(App.Unexpected);
                // the preview shows the chosen template; printing goes to the chosen printer (none is installed here)
                Assert.Equal("INCTPXA2", preview);
                Assert.Contains("P1", printer);
            });
        }

        [Fact]
        public void Num2Words_ReadsAmountsByTheRulesOfTheLanguage()
        {
            // M_LAN is static, so it is restored in finally for the tests that follow.
            string lan = Public.M_LAN;
            try
            {
                // Under "V" the amounts are read as Vietnamese words, and under "E" as English
                // words, as the asserts show.
                Public.M_LAN = "V";
                Assert.Equal("Không đồng", reportlib.Num2Words(0m));
                Assert.Equal("Mười lăm đồng", reportlib.Num2Words(15));
                // The cases show the reading rules: 21 uses "mốt", 105 uses "linh", and 1005 reads
                // its empty hundreds as "không trăm".
                Assert.Equal("Hai mươi mốt đồng", reportlib.Num2Words(21m));
                Assert.Equal("Một trăm linh năm đồng", reportlib.Num2Words(105));
                Assert.Equal("Ba trăm mười đồng", reportlib.Num2Words(310));
                Assert.Equal("Một nghìn không trăm linh năm đồng", reportlib.Num2Words(1005));
                // The fraction .4 is not read, so only the whole amount appears.
                Assert.Equal("Một triệu hai trăm ba mươi bốn nghìn năm trăm bảy mươi lăm đồng", reportlib.Num2Words(1234575.4m));
                Assert.Equal("Hai tỷ không trăm linh năm nghìn đồng", reportlib.Num2Words(2000005000m));
                Assert.Equal("Một nghìn tỷ đồng", reportlib.Num2Words(1000000000000m));
                Public.M_LAN = "E";
                // DBNull is read as zero.
                Assert.Equal("Zero dong", reportlib.Num2Words(DBNull.Value));
                Assert.Equal("One thousand five dong", reportlib.Num2Words(1005));
                Assert.Equal("One million two hundred thirty-four thousand five hundred seventy-five dong", reportlib.Num2Words(1234575m));
            }
            finally { Public.M_LAN = lan; }
        }

        [Fact]
        public void EditAndDelete_AreRefusedWhileALaterDocumentUsesTheVoucher()
        {
            Connect();
            // Each entry makes one later document, keyed T1, that points back at Id from a
            // different table or column.
            string[] links = {
                "INSERT INTO phqc (stt_rec) VALUES ('T1'); INSERT INTO ctqc (stt_rec, ln, stt_rec_pxa) VALUES ('T1', 1, '" + Id + "')",
                "INSERT INTO phdxnvl (stt_rec, ngay_ct) VALUES ('T1', '2024-06-01'); INSERT INTO ctdxnvl (stt_rec, ln, ma_vt, stt_rec_pxa) VALUES ('T1', 1, 'MAY01', '" + Id + "')",
                "INSERT INTO phnl (stt_rec) VALUES ('T1'); INSERT INTO ctnl1 (stt_rec, ln, stt_rec_pxa) VALUES ('T1', 1, '" + Id + "')",
                "INSERT INTO ph74 (stt_rec, ngay_ct) VALUES ('T1', '2024-06-05'); INSERT INTO ct74 (stt_rec, ln, so_ct, ma_vt, stt_rec_pxa, ln_pxa) VALUES ('T1', 1, 'PN1', 'MAY01', '" + Id + "', 1)",
                "INSERT INTO phtksx (stt_rec, stt_rec_pxa) VALUES ('T1', '" + Id + "')",
                "UPDATE ph84 SET stt_rec_tk1 = 'T1' WHERE stt_rec = '" + Id + "'" };
            // undo clears stt_rec_tk1 and deletes T1 from all nine tables, whichever link the
            // current round made.
            string undo = "UPDATE ph84 SET stt_rec_tk1 = '' WHERE stt_rec = '" + Id + "';" + string.Concat(new[] { "phqc", "ctqc", "phdxnvl", "ctdxnvl", "phnl", "ctnl1", "ph74", "ct74", "phtksx" }
                .Select(t => "DELETE FROM " + t + " WHERE stt_rec = 'T1';"));
            try
            {
                App.Run(frm =>
                {
                    for (int i = 0; i < links.Length; i++)
                    {
                        Exec(links[i]);
                        App.Click(13);
                        // asked counts the answered dialogs. An edit refused by a link shows
                        // exactly one OK message and leaves the mode at 'U'.
                        int asked = 0;
                        App.Answer(DialogResult.OK, f => asked++);
                        App.WithDialogs(() => App.Click(2));
                        Assert.True(asked == 1 && vl.M_MODE == 'U', "edit with link " + i);
                        // Only the first four links (i from 0 to 3) are also checked on delete.
                        // The phtksx link and the stt_rec_tk1 link are checked on edit only.
                        if (i < 4)
                        {
                            App.Answer(DialogResult.Yes, f => asked++);
                            App.WithDialogs(() => App.Click(3));
                            // After the Yes answer, Id is still the current voucher.
                            Assert.True(asked == 2 && Id == vl.curVoucherID, "delete with link " + i);
                        }
                        // undo runs after every round, so each round sees only its own link.
                        Exec(undo);
                    }
                    Assert.Empty(App.Unexpected);
                }, "PXA", Id);
                // None of the delete attempts removed the voucher.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT count(*) FROM ph84 WHERE stt_rec = '" + Id + "'")));
            }
            finally { Exec(undo); }
        }
        // Fills a fresh search dialog of 2024 and presses OK; more answers follow for the dialogs the search opens.
        internal static void Search(Action<Form> fill, params DialogResult[] then)
        {
            // Clearing frmSearch makes Click(7) open a new dialog, as the comment above the method
            // says, so filters from an earlier call are gone.
            vl.frmSearch = null;
            App.Answer(DialogResult.OK, f =>
            {
                Field<FADateTime>(f, "txtNgay_Ct1").Value = new DateTime(2024, 1, 1);
                Field<FADateTime>(f, "txtNgay_ct2").Value = new DateTime(2024, 12, 31);
                fill(f);
                // OK is pressed inside the answer and wrapped in WithDialogs, because it can open
                // dialogs of its own.
                App.WithDialogs(Field<Button>(f, "cmdOk").PerformClick);
            });
            // The extra answers are registered before Click(7), in the order their dialogs appear.
            foreach (DialogResult r in then) App.Answer(r);
            App.WithDialogs(() => App.Click(7));
        }

        [Fact]
        public void Search_KeepsTheVouchersMatchingEveryHeaderAndLineFilter()
        {
            Connect();
            App.Run(frm =>
            {
                // Status "0" matches only Id.
                Search(f => Field<FACombo>(f, "txtStatus").SelectedValue = "0");
                Assert.Equal(new[] { Id }, vl.ListDataViews[0].Cast<System.Data.DataRowView>().Select(r => (string)r["stt_rec"]));
                Search(f => { Field<FATextBox>(f, "txtMa_Kh").Value = "NV01"; Field<FATextBox>(f, "txtMa_Kho").Value = "K02"; }, DialogResult.OK);
                Assert.Equal(Id, vl.curVoucherID);
                // Warehouse K01 alone leaves 2 vouchers.
                Search(f => Field<FATextBox>(f, "txtMa_Kho").Value = "K01", DialogResult.OK);
                Assert.Equal(2, vl.ListDataViews[0].Count);
                Assert.Empty(App.Unexpected);
            });
        }
    }
}
