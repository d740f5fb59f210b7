using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;

namespace Tests
{
    public class PrintTests
    {
        [Fact]
        public void Num2Words_ReadsAmountsByTheRulesOfTheLanguage()
        {
            string lan = Public.M_LAN;
            try
            {
                Public.M_LAN = "V";
                Assert.Equal("Không đồng", reportlib.Num2Words(0m));
                Assert.Equal("Mười lăm đồng", reportlib.Num2Words(15));
                Assert.Equal("Hai mươi mốt đồng", reportlib.Num2Words(21m));
                Assert.Equal("Một trăm linh năm đồng", reportlib.Num2Words(105));
                Assert.Equal("Ba trăm mười đồng", reportlib.Num2Words(310));
                Assert.Equal("Một nghìn không trăm linh năm đồng", reportlib.Num2Words(1005));
                Assert.Equal("Một triệu hai trăm ba mươi bốn nghìn năm trăm bảy mươi lăm đồng", reportlib.Num2Words(1234575.4m));
                Assert.Equal("Hai tỷ không trăm linh năm nghìn đồng", reportlib.Num2Words(2000005000m));
                Assert.Equal("Một nghìn tỷ đồng", reportlib.Num2Words(1000000000000m));
                Public.M_LAN = "E";
                Assert.Equal("Zero dong", reportlib.Num2Words(DBNull.Value));
                Assert.Equal("One thousand five dong", reportlib.Num2Words(1005));
                Assert.Equal("One million two hundred thirty-four thousand five hundred seventy-five dong", reportlib.Num2Words(1234575m));
            }
            finally { Public.M_LAN = lan; }
        }

        [Fact]
        public void PrintReport_HandsTheTemplateVariablesCopiesAndPrinterChosenToTheReport()
        {
            Public.CreateConnetion(); Public.CreatePublic();
            DataSet data = new DataSet();
            DataTable ph = data.Tables.Add("ph84");
            ph.Columns.Add("ong_ba"); ph.Columns.Add("so_ct");
            ph.Rows.Add("Trần Văn Bình", "PX0001");
            DataTable ct = data.Tables.Add("ct84");
            ct.Columns.Add("ma_vt"); ct.Columns.Add("so_luong", typeof(decimal)); ct.Columns.Add("gia", typeof(decimal));
            ct.Rows.Add("VT01", 2m, 1500m);
            using (Form dialog = new Form())
            {
                FACombo templates = new FACombo(), printers = new FACombo { Name = "cboPrinterList" };
                dialog.Controls.Add(templates); dialog.Controls.Add(printers);
                reportlib.InitComboReport(templates, "ISTran");
                Assert.Equal(new[] { "001", "002", "003" }, templates.List.Select(l => l.Value));
                templates.SelectedIndex = 2;
                printers.List = new[] { new FAList { Display = "no such printer", Value = "no such printer" } };
                printers.SelectedIndex = 0;
                string file = Path.Combine(Path.GetTempPath(), Public.Get_String(reportlib.dtReports.Rows[templates.SelectedIndex]["rep_file"]) + ".rpt");
                File.WriteAllText(file, "");

                new reportlib(dialog, file, data);
                reportlib.drReportData = ph.Rows[0];
                reportlib.SetReportVar("title", "PHIẾU XUẤT KHO");
                reportlib.SetReportVars("ISTran");
                App.Answer(System.Windows.Forms.DialogResult.OK);
                App.WithDialogs(() => reportlib.PrintReport(3));
                Assert.Equal(file, reportlib.Report.FileName);
            }
            Assert.Same(ct, reportlib.Report.DataSource);
            Assert.Equal(new[] { "ma_vt", "ten_vt", "dvt", "ma_kho", "so_luong" }, reportlib.Report.Fields);
            Assert.Contains(reportlib.Report.Parameters, p => p.Key == "ong_ba" && (string)p.Value == "Trần Văn Bình");
            Assert.Contains(reportlib.Report.Parameters, p => p.Key == "ten_cty" && (string)p.Value == Options.Str("M_TEN_CTY"));
            Assert.Equal("no such printer", reportlib.Report.PrintOptions.PrinterName);
            Assert.Equal(3, reportlib.Report.PrintDocument.PrinterSettings.Copies);
        }
    }
}
