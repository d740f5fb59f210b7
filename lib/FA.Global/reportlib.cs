using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace FA.Global
{
    /// <summary>Printing: the templates of a SysID (table reports), the printers, the current report
    /// (template, data, variables) previewed or printed, and amounts in words.</summary>
    public class reportlib
    {
        public static DataTable dtReports;
        public static DataRow drReportData;
        static ReportDocument Report;
        static System.Windows.Forms.Form printForm;

        public reportlib(System.Windows.Forms.Form printForm, string file, DataSet data)
        {
            reportlib.printForm = printForm;
            Report = new ReportDocument();
            Report.Load(file);
            if (data.Tables.Count > 0) Report.SetDataSource(data.Tables[data.Tables.Count > 1 ? 1 : 0]);
            drReportData = null;
        }

        /// <summary>The templates of the SysID into dtReports and the combo (shown by title, valued by rep_id).</summary>
        public static void InitComboReport(FA.Form.Control.FACombo combo, string sysId)
        {
            dtReports = Sql.SQLRetrieve(Public.syscn, "SELECT rep_id, rep_file, title_v, title_e, fields_ph, fields_ct FROM reports WHERE sysid = '"
                + sysId.Replace("'", "''") + "' ORDER BY rep_id");
            FA.Form.Control.FAList[] list = new FA.Form.Control.FAList[dtReports.Rows.Count];
            for (int i = 0; i < list.Length; i++)
                list[i] = new FA.Form.Control.FAList { Display = Public.Get_String(dtReports.Rows[i][Public.M_LAN == "V" ? "title_v" : "title_e"]), Value = Public.Get_String(dtReports.Rows[i]["rep_id"]) };
            combo.List = list;
            if (list.Length > 0) combo.SelectedIndex = 0;
        }

        /// <summary>The machine's printers, the default one chosen.</summary>
        public static void InitComboPrinterList(FA.Form.Control.FACombo combo)
        {
            FA.Form.Control.FAList[] list = new FA.Form.Control.FAList[PrinterSettings.InstalledPrinters.Count];
            for (int i = 0; i < list.Length; i++)
                list[i] = new FA.Form.Control.FAList { Display = PrinterSettings.InstalledPrinters[i], Value = PrinterSettings.InstalledPrinters[i] };
            combo.List = list;
            if (list.Length > 0) combo.SelectedValue = new PrinterSettings().PrinterName;
        }

        public static void SetReportVar(string name, object value)
        {
            Report.SetParameterValue(name, value);
        }

        /// <summary>The company's name and address, the header columns the template of the SysID names
        /// (fields_ph, from drReportData) and its line columns (fields_ct).</summary>
        public static void SetReportVars(string sysId)
        {
            SetReportVar("ten_cty", Options.Str("M_TEN_CTY"));
            SetReportVar("dia_chi_cty", Options.Str("M_DIA_CHI_CTY"));
            DataRow rep = Sql.GetRow(Public.syscn, "reports", "sysid = '" + sysId.Replace("'", "''") + "' AND rep_file = '"
                + Path.GetFileNameWithoutExtension(Report.FileName).Replace("'", "''") + "'");
            if (rep == null) return;
            foreach (string f in Public.Get_String(rep["fields_ph"]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                if (drReportData != null && drReportData.Table.Columns.Contains(f.Trim())) SetReportVar(f.Trim(), drReportData[f.Trim()]);
            Report.Fields = Public.Get_String(rep["fields_ct"]).Replace(" ", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static void ShowReport()
        {
            using (System.Windows.Forms.Form f = new System.Windows.Forms.Form())
            {
                f.Text = Path.GetFileNameWithoutExtension(Report.FileName);
                f.Size = new System.Drawing.Size(900, 700);
                f.StartPosition = FormStartPosition.CenterScreen;
                f.Controls.Add(new CrystalReportViewer { Dock = DockStyle.Fill, ReportSource = Report });
                f.ShowDialog();
            }
        }

        /// <summary>Prints the copies on the printer chosen in the print dialog's cboPrinterList.</summary>
        public static void PrintReport(int copies)
        {
            Control[] found = printForm.Controls.Find("cboPrinterList", true);
            Report.PrintOptions.PrinterName = found.Length > 0 ? found[0].Text : "";
            try { Report.PrintToPrinter(copies, true, 0, 0); }
            catch (InvalidOperationException)
            {
                string printer = Report.PrintOptions.PrinterName;
                Msg.Alert(Public.M_LAN == "V" ? "Máy in '" + printer + "' chưa được cài đặt." : "The printer '" + printer + "' is not installed.");
            }
        }

        public static string Num2Words(object amount)
        {
            decimal n = System.Math.Round(System.Math.Abs(Public.Get_Decimal(amount)), 0);
            string s = Public.M_LAN == "V"
                ? (n == 0 ? "không" : Vn(n, false)) + " đồng"
                : (n == 0 ? "zero" : En(n)) + " dong";
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        static readonly string[] vnDigits = { "không", "một", "hai", "ba", "bốn", "năm", "sáu", "bảy", "tám", "chín" };
        static readonly string[] vnUnits = { "", " nghìn", " triệu" };

        // n > 0; full: a group after a higher one, read "không trăm" / "linh".
        static string Vn(decimal n, bool full)
        {
            if (n >= 1000000000m)
            {
                decimal rest = n % 1000000000m;
                return Vn(decimal.Floor(n / 1000000000m), full) + " tỷ" + (rest == 0 ? "" : " " + Vn(rest, true));
            }
            string s = "";
            for (int g = 2; g >= 0; g--)
            {
                decimal unit = g == 2 ? 1000000m : g == 1 ? 1000m : 1m;
                int grp = (int)(decimal.Floor(n / unit) % 1000);
                if (grp == 0) continue;
                s += (s == "" ? "" : " ") + Vn3(grp, full || s != "") + vnUnits[g];
            }
            return s;
        }

        static string Vn3(int n, bool full)
        {
            int h = n / 100, t = n / 10 % 10, u = n % 10;
            string s = h > 0 || full ? vnDigits[h] + " trăm" : "";
            if (t == 0 && u > 0 && s != "") s += " linh";
            else if (t == 1) s += " mười";
            else if (t > 1) s += " " + vnDigits[t] + " mươi";
            if (u == 1 && t > 1) s += " mốt";
            else if (u == 5 && t > 0) s += " lăm";
            else if (u > 0) s += " " + vnDigits[u];
            return s.Trim();
        }

        static readonly string[] enSmall = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
            "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
        static readonly string[] enTens = { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };
        static readonly string[] enUnits = { "", " thousand", " million", " billion" };

        // n > 0
        static string En(decimal n)
        {
            if (n >= 1000000000000m)
            {
                decimal rest = n % 1000000000000m;
                return En(decimal.Floor(n / 1000000000000m)) + " trillion" + (rest == 0 ? "" : " " + En(rest));
            }
            string s = "";
            for (int g = 3; g >= 0; g--)
            {
                int grp = (int)(decimal.Floor(n / (decimal)System.Math.Pow(1000, g)) % 1000);
                if (grp == 0) continue;
                int h = grp / 100, r = grp % 100;
                string w = h > 0 ? enSmall[h] + " hundred" : "";
                if (r > 0) w += (w == "" ? "" : " ") + (r < 20 ? enSmall[r] : enTens[r / 10] + (r % 10 > 0 ? "-" + enSmall[r % 10] : ""));
                s += (s == "" ? "" : " ") + w + enUnits[g];
            }
            return s;
        }
    }
}
