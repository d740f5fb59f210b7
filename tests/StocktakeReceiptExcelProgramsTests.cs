/*
 * Drives the voucher window through App.Run to import lines from a stocktake, from receipts under
 * transaction codes 9 and 10, and from an Excel sheet. It also exports the line grid to Excel and
 * checks the arguments passed to the outside programs the window starts. Dialogs are answered in
 * order by handlers queued with App.Answer; for the Excel import, a timer steps through the forms
 * as they appear. After each run the saved rows are read back from the database, and finally
 * blocks remove the new voucher, delete temporary files and put back changed seed rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Global;
using Xunit;
using Message = FA.Global.Message;
using vl = voucherlib.voucherlib;

namespace Tests
{
    /// <summary>Stocktake and receipt imports, Excel and the suite's programs through MainApp.Main.</summary>
    public class StocktakeReceiptExcelProgramsTests
    {
        /// <summary>
        /// Returns a message box's text from its private msgbox_text field, or, for a form without
        /// that field, the texts of its top-level controls joined by spaces.
        /// </summary>
        static string Text(Form f)
        {
            FieldInfo m = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return m != null ? (string)m.GetValue(f) : string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
        }

        [Fact]
        public void LinesFromAStocktake()
        {
            string id = null, msg = null, items = null, ticked = null, cleared = null;
            // Changes NUT01's hop conversion for the run; the call with true in finally sets it
            // back.
            App.Conversion("NUT01", "hop", false);
            try
            {
                App.Run(frm =>
                {
                    App.Click(0);
                    id = vl.curVoucherID;
                    // Under code 1 the stocktake import is refused, and the message it shows is
                    // kept in msg.
                    App.Enter(frm.txtMa_Gd, 1);
                    App.Answer(DialogResult.OK, f => msg = Text(f));
                    App.WithDialogs(frm.RetrieveItemsFromKK);
                    App.Enter(frm.txtMa_Gd, 3);
                    // Under code 3 a filter dialog opens and is answered with period KK2406 and
                    // store K01; the list window that follows is handled by the next answer.
                    App.Answer(DialogResult.OK, f =>
                    {
                        ((voucher.frmFilterKK)f).txtMa_ky_kk.Value = "KK2406";
                        ((voucher.frmFilterKK)f).txtMa_kho.Value = "K01";
                        ((Button)f.Controls["btnOk"]).PerformClick();
                    });
                    App.Answer(DialogResult.OK, f =>
                    {
                        FA.Form.Control.FAGrid g = f.Controls.OfType<FA.Form.Control.FAGrid>().Single();
                        // Row 0 of an FAGrid is its header, so data rows run from 1 to Rows.Count
                        // - 1; each row is written as ma_vt=sl_cd.
                        items = string.Join(" ", Enumerable.Range(1, g.Rows.Count - 1).Select(r => g[r, g.Cols["ma_vt"].Index] + "=" + Public.Get_Decimal(g[r, g.Cols["sl_cd"].Index]).ToString("0")));
                        Func<string> tags = () => string.Join(" ", Enumerable.Range(1, g.Rows.Count - 1).Select(r => Public.Get_Int(g[r, g.Cols["tag"].Index])));
                        // Press sends Ctrl+A and waits until both tag cells read 1, then sends
                        // Ctrl+U and waits until both read 0.
                        App.Press(f, () => tags() == "1 1", "keydown ctrl", "key a", "keyup ctrl");
                        ticked = tags();
                        App.Press(f, () => tags() == "0 0", "keydown ctrl", "key u", "keyup ctrl");
                        cleared = tags();
                        // Only the first row is ticked before OK, so only NUT01 is imported.
                        g[1, g.Cols["tag"].Index] = 1;
                    });
                    App.WithDialogs(frm.RetrieveItemsFromKK);
                    App.Enter(frm.txtMa_Kh, "KH01");
                    App.Enter(frm.txtma_loainx, "XKH");
                    Assert.Empty(App.Unexpected);
                    App.WithDialogs(() => App.Click(4));
                    Assert.Empty(App.Unexpected);
                });
                Assert.Equal(Message.Str("958"), msg);
                // the shortages not yet issued (CHI01 counted as booked is left out); the ticked line is saved with its link, price and accounts
                Assert.Equal("NUT01=5 VAI01=10", items);
                // Ctrl+A ticks every line of the list, Ctrl+U clears them
                Assert.Equal("1 1 | 0 0", ticked + " | " + cleared);
                // NUT01's unit has no conversion: factor 1, the quantity in the item's unit is the quantity
                DataTable t = Sql.SQLRetrieve(Public.cn, "SELECT ma_vt, so_luong, he_so, so_luong1, gia, tien, so_ct_kk1, ln_kk1, ma_td2, tk_vt, ma_nx FROM ct84 WHERE stt_rec = '" + id + "'");
                // Decimals are written with no decimals and other values are trimmed; he_so 1 and
                // so_luong1 5 equal the quantity, and tien is 5 × 30000 = 150000.
                Assert.Equal("NUT01 5 1 5 30000 150000 KK2406 3 KK2406 1521 811", string.Join("|", t.Rows.Cast<DataRow>().Select(r => string.Join(" ",
                    r.ItemArray.Select(v => v is decimal ? ((decimal)v).ToString("0") : Public.Get_String(v).Trim())))));
            }
            finally
            {
                if (id != null) App.Remove(id);
                App.Conversion("NUT01", "hop", true);
                // Puts the stocktake's phkk1 status back to '1' after the import.
                Sql.SQLExecuteNonQuery(Public.cn, "UPDATE phkk1 SET status = '1' WHERE stt_rec = 'KK10000000001'");
            }
        }

        /// <summary>Answers the receipts' filter dialog (the whole of 2024) and ticks the first header of the list window.</summary>
        static void PickFirstReceipt()
        {
            // The first answer fills the filter dialog, and the second ticks row 1 of grdPh in the
            // list window that follows.
            App.Answer(DialogResult.OK, f =>
            {
                ((FA.Form.Control.FADateTime)f.Controls["txtNgay_Ct1"]).Value = new DateTime(2024, 1, 1);
                ((FA.Form.Control.FADateTime)f.Controls["txtNgay_Ct2"]).Value = new DateTime(2024, 12, 31);
                ((FA.Form.Control.FATextBox)f.Controls["txtMa_kh"]).Value = "";
            });
            App.Answer(DialogResult.OK, f =>
            {
                FA.Form.Control.FAGrid g = (FA.Form.Control.FAGrid)f.Controls["grdPh"];
                g[1, g.Cols["tag"].Index] = 1;
            });
        }

        [Fact]
        public void LinesFromReceipts_Code10AndSubcontractCode9()
        {
            string id = null, msg = null, lines9 = null;
            App.Conversion("NUT01", "hop", false);
            try
            {
                App.Run(frm =>
                {
                    App.Click(0);
                    id = vl.curVoucherID;
                    App.Enter(frm.txtMa_Gd, 9);
                    App.Answer(DialogResult.OK, f => msg = Text(f));
                    // Under code 9 the receipt import is refused with the message asserted below;
                    // the first receipt is then imported through RetrieveItemsFromPNDNG.
                    App.WithDialogs(frm.RetrieveItemsFromPND);
                    PickFirstReceipt();
                    App.WithDialogs(frm.RetrieveItemsFromPNDNG);
                    // Each line is written as so_ct_pnd/ln_pnd:ma_vt=so_luong/so_luong1.
                    lines9 = string.Join(" ", vl.ListDataViews[1].Cast<DataRowView>().Select(r => r["so_ct_pnd"] + "/" + r["ln_pnd"] + ":" + r["ma_vt"] + "=" + Public.Get_Decimal(r["so_luong"]).ToString("0") + "/" + Public.Get_Decimal(r["so_luong1"]).ToString("0")));
                    App.Enter(frm.txtMa_Gd, 10);
                    PickFirstReceipt();
                    // Under code 10 the first receipt is picked again and imported; only PN2405's
                    // two lines end up in the saved ct84 rows.
                    App.WithDialogs(frm.RetrieveItemsFromPND);
                    App.Enter(frm.txtma_loainx, "XKH");
                    App.WithDialogs(() => App.Click(4));
                    Assert.Empty(App.Unexpected);
                });
                Assert.Equal("Mã giao dịch:9, không có chức năng này! \n Bạn phải chọn giao dịch 10", msg);
                // NUT01's unit has no conversion: the quantity in the item's unit is the quantity
                Assert.Equal("PN2406/1:NUT01=10/10", lines9);
                // The customer KH01 comes from the receipt, since this test never enters one.
                Assert.Equal("KH01", Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "SELECT ma_kh FROM ph84 WHERE stt_rec = '" + id + "'")).Trim());
                DataTable t = Sql.SQLRetrieve(Public.cn, "SELECT ma_vt, so_luong, so_luong1, stt_rec_pnd, so_ct_pnd, ln_pnd, ma_kho, tk_vt, ma_nx FROM ct84 WHERE stt_rec = '" + id + "' ORDER BY ln");
                Assert.Equal("NUT01 20 20 PND0000000001 PN2405 1 K01 1521 811|CHI01 30 30 PND0000000001 PN2405 2 K01 1521 811", string.Join("|", t.Rows.Cast<DataRow>().Select(r => string.Join(" ",
                    r.ItemArray.Select(v => v is decimal ? ((decimal)v).ToString("0") : Public.Get_String(v).Trim())))));
            }
            finally { if (id != null) App.Remove(id); App.Conversion("NUT01", "hop", true); }
        }

        /// <summary>Waits for the program of that name the test process started, gives its arguments and ends it.</summary>
        static string Started(string exe)
        {
            // Looks through /proc on Linux for a process that has an argument ending in /exe and
            // whose parent is this test process; it tries 100 times, 100 ms apart, for about 10
            // seconds.
            int me = Process.GetCurrentProcess().Id;
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                foreach (string d in Directory.GetDirectories("/proc"))
                {
                    try
                    {
                        // cmdline separates arguments with NUL characters; the arguments after the
                        // program's path are returned, with empty ones dropped.
                        string[] cmd = File.ReadAllText(d + "/cmdline").Split('\0');
                        int at = Array.FindIndex(cmd, c => c.EndsWith("/" + exe));
                        // In /proc/<pid>/stat the process name ends with ')', followed by the
                        // state and then the parent id, which is compared with this process's id.
                        if (at < 0 || File.ReadAllText(d + "/stat").Split(')')[1].Trim().Split(' ')[1] != me.ToString()) continue;
                        Process.GetProcessById(int.Parse(Path.GetFileName(d))).Kill();
                        return string.Join(" ", cmd.Skip(at + 1).Where(c => c != ""));
                    }
                    catch (IOException) { }
                }
            return null;
        }

        [Fact]
        public void TheSuitesProgramsStartWithTheVouchersArguments()
        {
            string[] got = new string[4];
            App.Run(frm =>
            {
                // Points AppPath at the folder of the built programs so the window starts them
                // from there.
                Public.AppPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../bin")) + "/";
                // Selects grid row 1, the first line, whose item MAY01 and store K01 appear in the
                // arguments.
                vl.ListGridDetails[0].Select(1, 1);
                frm.ItemAvailabilityByPeriod();
                got[0] = Started("insd5.exe");
                frm.ItemAvailabilityByWarehouse();
                got[1] = Started("insd6.exe");
                frm.ItemPhysicalAvailabilityByWarehouse();
                got[2] = Started("insd7.exe");
                // The search runs on a second thread while VoucherTransfer runs on this one, and
                // it is joined before the window closes.
                Thread t = new Thread(() => got[3] = Started("smvouchertrans.exe"));
                t.Start();
                frm.VoucherTransfer();
                t.Join();
            });
            DataRow h = Sql.GetRow(Public.cn, "ph84", "stt_rec = 'PXA0000000003'");
            // The transfer program gets the voucher id followed by ph84's date2 and time2 as they
            // are stored after the run.
            Assert.Equal(new[] { "MAY01 K01 2024-06-03", "MAY01 2024-06-03", "MAY01 cai 1.0000 2024-06-03",
                "PXA0000000003 " + Public.Convert_to_en_US(h["date2"]) + " " + Public.Get_String(h["time2"]).Trim() }, got);
        }

        static T Find<T>(Control c, Func<T, bool> ok) where T : Control
        {
            foreach (Control x in c.Controls)
            {
                // Searches depth first: a child that is a T and passes ok is returned; otherwise
                // that child's own children are searched. The result is null when nothing matches.
                T r = x as T != null && ok((T)x) ? (T)x : Find(x, ok);
                if (r != null) return r;
            }
            return null;
        }

        [Fact]
        public void ExportWritesTheGridAsAnExcelFile()
        {
            // A GUID in the name keeps each run's file apart, and finally deletes it.
            string file = Path.Combine(Path.GetTempPath(), "export_" + Guid.NewGuid().ToString("N") + ".xls"), done = null;
            try
            {
                App.Run(frm =>
                {
                    App.Answer(DialogResult.OK, f =>
                    {
                        // The save dialog's name box starts with the filter text *.xls, so the
                        // path is typed there and Save is pressed, with '&' stripped from the
                        // button's mnemonic.
                        Find<ComboBox>(f, c => c.Text == "*.xls").Text = file;
                        Find<Button>(f, b => b.Text.Replace("&", "") == "Save").PerformClick();
                    });
                    App.Answer(DialogResult.OK, f => done = Text(f));
                    App.WithDialogs(() => FA.Business.Excel.Export(vl.ListGridDetails[0]));
                });
                Assert.Equal("Export completed", done);
                using (FileStream fs = File.OpenRead(file))
                {
                    NPOI.SS.UserModel.ISheet sh = new NPOI.HSSF.UserModel.HSSFWorkbook(fs).GetSheetAt(0);
                    Assert.Equal("Mã vật tư", sh.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal("MAY01", sh.GetRow(1).GetCell(0).StringCellValue);
                    // LastRowNum is zero-based, so 1 means the header row plus the single line.
                    Assert.Equal(1, sh.LastRowNum);
                }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void LinesFromAnExcelSheet()
        {
            string file = Path.Combine(Path.GetTempPath(), "excel_import_" + Guid.NewGuid().ToString("N") + ".xlsx"), sheets = null, lines = null;
            object[][] cells = {
                new object[] { "ma_vt", "dvt", "ma_kho", "so_luong", "px_gia_dd", "gia", "tien", "ma_vv", "tk_vt", "ma_nx", "ma_bp", "ma_cp" },
                new object[] { "VAI01", "cuon", "K01", 2, 0, 2000000, 4000000, "VV01", "1521", "621", "SX", null },
                new object[] { "NUT01", "thung", "K01", 3, 0, 30000, 90000, null, "1521", "621", null, null } };
            NPOI.XSSF.UserModel.XSSFWorkbook book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("Sheet1");
            for (int r = 0; r < cells.Length; r++)
            {
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(r);
                // int values become numeric cells, strings become text cells, and null leaves the
                // cell out.
                for (int c = 0; c < cells[r].Length; c++)
                    if (cells[r][c] is int) row.CreateCell(c).SetCellValue((int)cells[r][c]);
                    else if (cells[r][c] != null) row.CreateCell(c).SetCellValue((string)cells[r][c]);
            }
            using (FileStream fs = File.Create(file)) book.Write(fs);
            int step = 0;
            try
            {
                App.Run(frm =>
                {
                    // VAI01's ma_cd_gt is set before the import and cleared in finally, and it
                    // shows up as the last column of that line.
                    Sql.SQLExecuteNonQuery(Public.cn, "UPDATE dmvt SET ma_cd_gt = 'CAT' WHERE ma_vt = 'VAI01'");
                    // no Office in this machine's registry: no version
                    Assert.Equal("", FA.Business.Excel.getExcelVersion());
                    App.Click(0);
                    // The import opens modal forms on this thread, so a timer looks for the
                    // topmost visible modal form every 200 ms and moves step by step: pick a
                    // version and open, fill the file dialog, then read the sheet names and
                    // confirm.
                    System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
                    t.Tick += delegate
                    {
                        Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                        if (f == null) return;
                        if (step == 0 && f is voucher.frmOpenExcel)
                        {
                            Find<ComboBox>(f, c => c.Name == "cboVersion_name").SelectedValue = "2";
                            f.BeginInvoke((Action)Find<Button>(f, b => b.Name == "cmdOpen").PerformClick);
                            step = 1;
                        }
                        else if (step == 1 && !(f is voucher.frmOpenExcel))
                        {
                            Find<ComboBox>(f, c => c.Text == "").Text = file;
                            // step is advanced before PerformClick, so a tick that runs while the
                            // next modal form is open acts on the next step instead of repeating
                            // this one.
                            step = 2;
                            Find<Button>(f, b => b.Text.Replace("&", "") == "Open").PerformClick();
                        }
                        else if (step == 2 && f is voucher.frmOpenExcel)
                        {
                            sheets = string.Join(",", Find<ComboBox>(f, c => c.Name == "cboSheetName").Items.Cast<DataRowView>().Select(r => r["TABLE_NAME"]));
                            step = 3;
                            Find<Button>(f, b => b.Name == "btnOk").PerformClick();
                        }
                    };
                    t.Start();
                    // The timer is stopped however the import ends, so it never touches forms
                    // opened later.
                    try { frm.RetrieveItemsFromExcel(); } finally { t.Stop(); }
                    FA.Form.Control.FAGrid g = vl.ListGridDetails[0];
                    // Grid rows with an empty ma_vt are skipped.
                    lines = string.Join("|", Enumerable.Range(1, g.Rows.Count - 1).Where(r => Public.Get_String(g[r, g.Cols["ma_vt"].Index]) != "").Select(r => string.Join(" ",
                        new[] { "ma_vt", "ten_vt", "dvt", "so_luong", "he_so", "so_luong1", "gia", "tien", "ton13", "ma_vv", "ma_bp", "ma_cd_gt" }.Select(c => g[r, g.Cols[c].Index] is decimal ? ((decimal)g[r, g.Cols[c].Index]).ToString("0") : Public.Get_String(g[r, g.Cols[c].Index]).Trim()))));
                    App.Click(5);
                });
            }
            finally
            {
                File.Delete(file);
                Sql.SQLExecuteNonQuery(Public.cn, "UPDATE dmvt SET ma_cd_gt = '' WHERE ma_vt = 'VAI01'");
            }
            Assert.Equal("Sheet1$", sheets);
            // a unit with no conversion (NUT01 thung): factor 1, the quantity in the item's unit is the quantity; the stage is the item's
            Assert.Equal("VAI01 Vải cotton trắng khổ 1m6 cuon 2 50 100 2000000 4000000 250 VV01 SX CAT|NUT01 Nút áo 4 lỗ thung 3 1 3 30000 90000 100   ", lines);
        }
    }
}
