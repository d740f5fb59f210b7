/*
 * Drives the voucher window through App.Run to check how price lists, a change of exchange rate,
 * and the serial and lot windows opened from the line grid's context menu change the lines, the
 * header total and the saved rows. Lines are read from ListDataViews[1] by their ln. Private
 * controls of the form are reached by reflection, and saved values are read back from the database
 * as text through Db. Tests that save wrap their steps in Keeping, which copies the voucher's rows
 * beforehand and writes them back afterwards. Tests that change seed rows directly undo that in a
 * finally block.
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
    /// <summary>Price list (Ctrl+P), exchange rate, serials (Ctrl+F1) and lots (Ctrl+F2) of the lines.</summary>
    public class PriceRateLotTests
    {
        /// <summary>
        /// Returns the row of the detail view whose ln equals the given number; First throws when
        /// no such line is loaded, so a missing line fails the test at this call.
        /// </summary>
        static DataRowView Line(int ln)
        {
            return vl.ListDataViews[1].Cast<DataRowView>().First(r => Public.Get_Int(r["ln"]) == ln);
        }

        /// <summary>
        /// Gives the rows of the named dataset table that belong to the voucher now shown, sorted
        /// by ln; the voucher id is pasted into the filter text.
        /// </summary>
        static DataRow[] Rows(string table)
        {
            return vl.dsVoucher.Tables[table].Select("stt_rec = '" + vl.curVoucherID + "'", "ln");
        }

        /// <summary>
        /// Reads an instance field of the form by name, public or not, and casts it to T; GetField
        /// gives null for an unknown name, so a wrong name fails with a NullReferenceException.
        /// </summary>
        static T Field<T>(voucher.voucher frm, string name)
        {
            return (T)typeof(voucher.voucher).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(frm);
        }

        static void ReplacePrice(voucher.voucher frm, string list)
        {
            // The list is selected before the combo's first context-menu item is clicked, and that
            // item asks a question that the next line answers.
            Field<FA.Form.Control.FACombo>(frm, "txbMa_bang_gia").SelectedValue = list;
            // Queues Yes for the confirmation, so the line prices get replaced; answering No
            // leaves them as they were, as the first test checks.
            App.Answer(DialogResult.Yes);
            App.WithDialogs(Field<FA.Form.Control.FACombo>(frm, "txbMa_bang_gia").ContextMenu.MenuItems[0].PerformClick);
        }

        /// <summary>
        /// Tables whose rows Keeping saves and restores for one stt_rec, in the order the rows are
        /// inserted back; deletion runs in reverse order.
        /// </summary>
        static readonly string[] Tables = { "ph84", "ct84", "ctlo", "ctserial", "ct70" };

        /// <summary>Runs steps that save the voucher, then puts its rows back as they were (kept in temporary tables of a connection of its own).</summary>
        internal static void Keeping(string sttRec, Action steps)
        {
            // Makes sure Public.cn exists, since the connection below is cloned from it.
            Public.CreateConnetion();
            // Temporary tables live only in the session that made them, so the copies sit on this
            // separate connection, which stays open until the restore is done and drops them when
            // it is disposed.
            using (Npgsql.NpgsqlConnection keep = (Npgsql.NpgsqlConnection)((ICloneable)Public.cn).Clone())
            {
                keep.Open();
                // Copies each table's rows of that voucher into kept_<table> before the steps
                // change them.
                foreach (string t in Tables)
                    Sql.SQLExecuteNonQuery(keep, "CREATE TEMP TABLE kept_" + t + " AS SELECT * FROM " + t + " WHERE stt_rec = '" + sttRec + "'");
                // The restore runs in finally, so a failed assertion inside steps still leaves the
                // seed rows as they were for the next test.
                try { steps(); }
                finally
                {
                    // Deletes the voucher's current rows from ct70 first and ph84 last, then
                    // inserts the kept copies in list order with ph84 first; saving may add,
                    // change or drop rows in any of the five tables.
                    foreach (string t in Tables.Reverse()) Sql.SQLExecuteNonQuery(keep, "DELETE FROM " + t + " WHERE stt_rec = '" + sttRec + "'");
                    foreach (string t in Tables) Sql.SQLExecuteNonQuery(keep, "INSERT INTO " + t + " SELECT * FROM kept_" + t);
                }
            }
        }

        static string Db(string sql)
        {
            // Joins rows with '|' and a row's columns with spaces, each value taken as a decimal
            // with at most four decimals and no trailing zeros, so 90.50 becomes '90.5' and
            // 24123.4567 stays as it is.
            return string.Join("|", Sql.SQLRetrieve(Public.cn, sql).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => Public.Get_Decimal(v).ToString("0.####")))));
        }

        [Fact]
        public void CtrlPOnThePriceListReplacesTheLinePrices()
        {
            Keeping("PXA0000000001", () => App.Run(frm =>
            {
                App.Click(2);
                Field<FA.Form.Control.FACombo>(frm, "txbMa_bang_gia").SelectedValue = "02";
                App.Answer(DialogResult.No);
                App.WithDialogs(Field<FA.Form.Control.FACombo>(frm, "txbMa_bang_gia").ContextMenu.MenuItems[0].PerformClick);
                Assert.Equal(45000m, Public.Get_Decimal(Line(1)["gia"]));

                ReplacePrice(frm, "02");
                Assert.Equal(new[] { 42000m, 42000m, 2100000m, 2100000m }, new[] { "gia_nt", "gia", "tien_nt", "tien" }.Select(c => Public.Get_Decimal(Line(1)[c])));
                Assert.Equal(260000m, Public.Get_Decimal(Line(2)["tien"]));
                Assert.Equal(2360000m, Public.Get_Decimal(vl.drvPh["t_tien"]));
                // The save runs inside WithDialogs so any message it raises is answered;
                // afterwards ct84 holds the replaced values of both lines.
                App.WithDialogs(() => App.Click(4));
                Assert.Equal("42000 2100000|13000 260000", Db("SELECT gia, tien FROM ct84 WHERE stt_rec = 'PXA0000000001' ORDER BY ln"));
                Assert.Empty(App.Unexpected);
            }, "PXA", "PXA0000000001"));
        }

        [Fact]
        public void PriceListChoices_ItemPriceLastPriceOrLastNetPrice_ConvertedAtTheRate()
        {
            // The draft purchase is added before the window opens so any lookup during the run
            // sees it, and it is removed in finally.
            Public.CreateConnetion();
            // a newer purchase not yet posted (status 0) doesn't count as the last one
            Sql.SQLExecuteNonQuery(Public.cn, "INSERT INTO ph71 (stt_rec, ngay_ct, ma_dvcs, status) VALUES ('PNA_DRAFT', '2024-05-01', 'CTY', '0');"
                + " INSERT INTO ct71 (stt_rec, ln, ma_vt, so_luong, gia_nt, ck_nt) VALUES ('PNA_DRAFT', 1, 'VAI01', 1, 99000, 0)");
            try
            {
                App.Run(frm =>
                {
                    App.Click(2);
                    ReplacePrice(frm, "03");
                    // List 03 gives 41900 in the foreign currency, and the local price is that
                    // amount times the voucher's rate of 25000.
                    Assert.Equal(41900m, Public.Get_Decimal(Line(1)["gia_nt"]));
                    Assert.Equal(41900m * 25000m, Public.Get_Decimal(Line(1)["gia"]));
                    ReplacePrice(frm, "01");
                    // List 01 sets 45000, so gia is 45000 × 25000 = 1125000000, tien_nt is 45000 ×
                    // 50 = 2250000 and tien is 2250000 × 25000 = 56250000000.
                    Assert.Equal(new[] { 45000m, 1125000000m, 2250000m, 56250000000m }, new[] { "gia_nt", "gia", "tien_nt", "tien" }.Select(c => Public.Get_Decimal(Line(1)[c])));
                    Line(1)["gia_nt"] = 1.23456m;
                    ReplacePrice(frm, "00");
                    // With list 00 the typed 1.23456 stays in gia_nt, and tien_nt is 1.23456 × 50
                    // = 61.728, rounded to 61.73; tien is 61.73 × 25000 = 1543250, so the local
                    // amount comes from the rounded foreign amount.
                    Assert.Equal(new[] { 1.23456m, 61.73m, 1543250m }, new[] { "gia_nt", "tien_nt", "tien" }.Select(c => Public.Get_Decimal(Line(1)[c])));
                    Assert.Empty(App.Unexpected);
                    App.Click(5);
                }, "PXA", "PXA0000000002");
            }
            finally { Sql.SQLExecuteNonQuery(Public.cn, "DELETE FROM ct71 WHERE stt_rec = 'PNA_DRAFT'; DELETE FROM ph71 WHERE stt_rec = 'PNA_DRAFT'"); }
        }

        static void SetRate(decimal rate)
        {
            // Sets the rate box, then raises its protected OnValidated through reflection so the
            // Validated handlers run as if the user had left the box.
            vl.txtTy_Gia.Value = rate;
            typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vl.txtTy_Gia, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ARateChangeRecomputesTheLineAmountsAndTotal()
        {
            Keeping("PXA0000000002", () =>
            {
                // Sets the voucher's foreign amounts to 90.5 in the database before the window
                // opens; Keeping puts the old values back afterwards.
                Sql.SQLExecuteNonQuery(Public.cn, "UPDATE ct84 SET tien_nt = 90.5 WHERE stt_rec = 'PXA0000000002'; UPDATE ph84 SET t_tien_nt = 90.5 WHERE stt_rec = 'PXA0000000002'");
                App.Run(frm =>
                {
                    FA.Form.Control.FANumericTienNt total = Field<FA.Form.Control.FANumericTienNt>(frm, "txtT_Tien_Nt");
                    // The window opens on the newest voucher, whose total shows with no decimals;
                    // after the search moves to voucher 2, the same box shows 90.50.
                    Assert.Equal("9,000,000", total.Text);
                    // found from the VND voucher 3: the USD total keeps its cents
                    EditDeleteSearchPrintTests.Search(f =>
                    {
                        EditDeleteSearchPrintTests.Field<FA.Form.Control.FATextBox>(f, "txtSo_Ct1").Value = "2";
                        EditDeleteSearchPrintTests.Field<FA.Form.Control.FATextBox>(f, "txtMa_Kho").Value = "K02";
                    });
                    Assert.Equal("90.50", total.Text);
                    App.Click(2);
                    // At 24123.4567, gia is 1.8 × 24123.4567 = 43422.22206, rounded to 43422.22,
                    // and tien is 90.5 × 24123.4567 = 2183172.83, rounded to 2183173; the header
                    // total equals the single line's amount.
                    SetRate(24123.4567m);
                    // prices rounded to M_ROUND_GIA (2), amounts to M_ROUND_TIEN (0)
                    Assert.Equal(new[] { 1.8m, 43422.22m, 90.5m, 2183173m }, new[] { "gia_nt", "gia", "tien_nt", "tien" }.Select(c => Public.Get_Decimal(Line(1)[c])));
                    Assert.Equal(2183173m, Public.Get_Decimal(vl.drvPh["t_tien"]));
                    Assert.Equal(2183173m, Public.Get_Decimal(Field<FA.Form.Control.FANumericTien>(frm, "txtT_Tien").Value));
                    App.WithDialogs(() => App.Click(4));
                    Assert.Equal('U', vl.M_MODE);
                    // ty_gia keeps all four decimals in ph84, and the header totals match the
                    // line.
                    Assert.Equal("24123.4567 2183173 90.5", Db("SELECT ty_gia, t_tien, t_tien_nt FROM ph84 WHERE stt_rec = 'PXA0000000002'"));
                    Assert.Equal("43422.22 2183173", Db("SELECT gia, tien FROM ct84 WHERE stt_rec = 'PXA0000000002'"));
                    // a foreign price set to zero zeroes the line's local price and both amounts, and the total
                    App.Click(2);
                    BrowseSaveTests.Cell(vl.ListGridDetails[0], 1, "gia_nt", 0);
                    Assert.Equal(new[] { 0m, 0m, 0m, 0m, 0m }, new[] { "gia_nt", "gia", "tien_nt", "tien" }.Select(c => Public.Get_Decimal(Line(1)[c])).Concat(new[] { Public.Get_Decimal(vl.drvPh["t_tien"]) }));
                    App.Click(5);
                    // so does a foreign amount set to zero for the local amount and the total
                    App.Click(2);
                    BrowseSaveTests.Cell(vl.ListGridDetails[0], 1, "tien_nt", 0);
                    Assert.Equal(new[] { 0m, 0m }, new[] { Public.Get_Decimal(Line(1)["tien"]), Public.Get_Decimal(vl.drvPh["t_tien"]) });
                    App.Click(5);
                    Assert.Empty(App.Unexpected);
                });
            });
        }

        [Fact]
        public void CtrlF1OnTheLinesEditsTheirSerials()
        {
            App.Run(frm =>
            {
                // The menu is taken from the line grid, and its first item opens the serial window
                // for the current line.
                ContextMenu menu = vl.ListGridDetails[0].ContextMenu;
                App.Click(2);
                // The handler runs when the serial dialog opens: it writes the new serial into the
                // first row of that dialog's view and closes the dialog with OK.
                App.Answer(DialogResult.OK, f =>
                {
                    MgSerial.frmDetail2.dvCt[0]["so_seri_vt"] = "SN-NEW";
                });
                App.WithDialogs(menu.MenuItems[0].PerformClick);
                DataRow[] rows = Rows("Ctserial");
                Assert.Single(rows);
                Assert.Equal("SN-NEW", rows[0]["so_seri_vt"]);
                Assert.Equal(new[] { "1", "-32768", "2", "MAY01", "K01", "PXA" }, new[] { "ln_item", "ln", "nxt", "ma_vt", "ma_kho", "ma_ct" }.Select(c => Public.Get_String(rows[0][c])));
                Assert.Empty(App.Unexpected);
                App.Click(5);
                // After Click(5) the seed serial JK-8800-00127 is back, so the edit had stayed in
                // the unsaved dataset.
                Assert.Equal("JK-8800-00127", Rows("Ctserial")[0]["so_seri_vt"]);
            });
        }

        [Fact]
        public void CtrlF2OnTheLinesEditsTheirLots()
        {
            Keeping("PXA0000000001", () => App.Run(frm =>
            {
                App.Click(2);
                App.Answer(DialogResult.OK, f =>
                {
                    DataView lots = MgBatch.frmDetail2.dvCt;
                    lots[0]["so_luong"] = 30m;
                    foreach (string lo in new[] { "L2402", "L2403" })
                    {
                        DataRowView r = lots.AddNew();
                        r["ma_lo"] = lo;
                        r["so_luong"] = 10m;
                        r.EndEdit();
                    }
                    Assert.Equal(0, MgBatch.frmDetail2.dv[0]["t_opened"]);
                });
                App.WithDialogs(vl.ListGridDetails[0].ContextMenu.MenuItems[2].PerformClick);
                DataRow[] rows = Rows("Ctlo");
                Assert.Equal(new[] { "L2401", "L2402", "L2403" }, rows.Select(r => r["ma_lo"]));
                Assert.Equal(new[] { 30m, 10m, 10m }, rows.Select(r => Public.Get_Decimal(r["so_luong"])));
                // New lot rows get ln values 4 apart, starting at -32768.
                Assert.Equal(new[] { -32768, -32764, -32760 }, rows.Select(r => Public.Get_Int(r["ln"])));
                Assert.All(rows, r => Assert.Equal(new[] { "1", "VAI01", "K01", "1" }, new[] { "ln_item", "ma_vt", "ma_kho", "ok_yn" }.Select(c => Public.Get_String(r[c]))));
                Assert.Empty(App.Unexpected);
                // Lưu clicked while a line's cell is open; then, browsing, Ctrl+F2 on a line shows the saved lots
                DataGridView d = vl.ListGridDetails[0];
                ToolBarButton save = vl.vlib.ToolBarButtons[4];
                // Clicks the so_luong cell of the second grid row to open its editor and types 30,
                // then clicks the Lưu button at its rectangle, so saving starts while a cell is
                // still in edit mode; Press waits for each condition.
                App.Press(frm, () => d.IsCurrentCellInEditMode, App.ClickOn(d, d.GetCellDisplayRectangle(d.Columns["so_luong"].Index, 1, false)), "type 30");
                App.WithDialogs(() => App.Press(frm, () => vl.M_MODE == 'U', App.ClickOn(save.Parent, save.Rectangle)));
                Assert.Equal('U', vl.M_MODE);
                string shown = null;
                // Cancel closes the lots window after its quantities are recorded; Ctrl+F2 is sent
                // on the first row's ma_vt cell while browsing.
                App.Answer(DialogResult.Cancel, f => shown = string.Join("|", MgBatch.frmDetail2.dvCt.Cast<DataRowView>().Select(r => Public.Get_Decimal(r["so_luong"]).ToString("0.####"))));
                App.WithDialogs(() => App.Press(frm, () => shown != null, App.ClickOn(d, d.GetCellDisplayRectangle(d.Columns["ma_vt"].Index, 0, false)), "key ctrl+F2"));
                Assert.Equal("30|10|10", shown);
                Assert.Equal("50|30", Db("SELECT so_luong FROM ct84 WHERE stt_rec = 'PXA0000000001' ORDER BY ln"));
                Assert.Equal("30|10|10", Db("SELECT so_luong FROM ctlo WHERE stt_rec = 'PXA0000000001' ORDER BY ln"));
                Assert.Equal("30|10|10", Db("SELECT sl_xuat FROM ct70 WHERE stt_rec = 'PXA0000000001' AND ma_vt = 'VAI01' ORDER BY ma_lo"));
                Assert.Empty(App.Unexpected);
            }, "PXA", "PXA0000000001"));
        }

        [Fact]
        public void LotsWindow_ReadOnlyWhileBrowsing_LotStockInTheLinesUnit()
        {
            Public.CreateConnetion();
            Sql.SQLExecuteNonQuery(Public.cn, "UPDATE ct84 SET he_so = 2 WHERE stt_rec = 'PXA0000000001' AND ln = 1");
            try
            {
                App.Run(frm =>
                {
                    bool editable = true;
                    decimal stock = 0;
                    App.Answer(DialogResult.OK, f =>
                    {
                        // Reads AllowEditing from the single FAGrid in Panel2 of the dialog's only
                        // SplitContainer.
                        editable = f.Controls.OfType<SplitContainer>().Single().Panel2.Controls.OfType<FA.Form.Control.FAGrid>().Single().AllowEditing;
                        stock = Public.Get_Decimal(MgBatch.frmDetail2.dvCt[0]["ton13"]);
                    });
                    App.WithDialogs(vl.ListGridDetails[0].ContextMenu.MenuItems[2].PerformClick);
                    Assert.False(editable);
                    // lot L2401 in K01: 300 received less 50 issued, counted in the line's unit of 2
                    Assert.Equal(125m, stock);
                    Assert.Empty(App.Unexpected);
                }, "PXA", "PXA0000000001");
            }
            finally { Sql.SQLExecuteNonQuery(Public.cn, "UPDATE ct84 SET he_so = 1 WHERE stt_rec = 'PXA0000000001' AND ln = 1"); }
        }
    }
}
