// Printing: the templates (table reports) and printers, the current report previewed or printed, amounts in words.
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using FA.Form.Control;

namespace FA.Global
{
    /// <summary>
    /// Keeps one Crystal report at a time in static fields. The constructor loads a template, binds
    /// it to the data and remembers the calling form; the static calls then set parameters, preview
    /// it or print it. Constructing a new reportlib replaces the report that every later call uses.
    /// The combo helpers fill the report and printer lists, and Num2Words spells a rounded amount
    /// in Vietnamese or English.
    /// </summary>
    public class reportlib
    {
        /// <summary>
        /// Report rows of the sysid last passed to InitComboReport, ordered by rep_id.
        /// </summary>
        public static DataTable dtReports;
        /// <summary>
        /// Row whose columns supply the parameters named in fields_ph; SetReportVars reads it, so
        /// it must be set first.
        /// </summary>
        public static DataRow drReportData;
        static ReportDocument Report;
        static System.Windows.Forms.Form printForm;

        public reportlib(System.Windows.Forms.Form printForm, string file, DataSet data)
        {
            reportlib.printForm = printForm;
            Report = new ReportDocument();
            Report.Load(file);
            // Only the second table of the data set, Tables[1], feeds the report.
            Report.SetDataSource(data.Tables[1]);
        }

        /// <summary>
        /// Items show title_v or title_e according to Public.M_LAN and carry rep_id as their value;
        /// the first report is selected when any exist.
        /// </summary>
        public static void InitComboReport(FACombo combo, string sysId)
        {
            dtReports = Sql.SQLRetrieve(Public.syscn, "SELECT rep_id, rep_file, title_v, title_e, fields_ph, fields_ct FROM reports WHERE sysid = '"
                + sysId.Replace("'", "''") + "' ORDER BY rep_id");
            string title = Public.M_LAN == "V" ? "title_v" : "title_e";
            FAList[] list = new FAList[dtReports.Rows.Count];
            for (int i = 0; i < list.Length; i++)
                list[i] = FAList.NewItem(dtReports.Rows[i][title], dtReports.Rows[i]["rep_id"]);
            combo.List = list;
            if (list.Length > 0)
                combo.SelectedIndex = 0;
        }

        public static void InitComboPrinterList(FACombo combo)
        {
            FAList[] list = new FAList[PrinterSettings.InstalledPrinters.Count];
            for (int i = 0; i < list.Length; i++)
                list[i] = FAList.NewItem(PrinterSettings.InstalledPrinters[i], PrinterSettings.InstalledPrinters[i]);
            combo.List = list;
            if (list.Length > 0)
                combo.SelectedValue = new PrinterSettings().PrinterName;
        }

        public static void SetReportVar(string name, object value)
        {
            Report.SetParameterValue(name, value);
        }

        public static void SetReportVars(string sysId)
        {
            SetReportVar("ten_cty", Options.Str("M_TEN_CTY"));
            SetReportVar("dia_chi_cty", Options.Str("M_DIA_CHI_CTY"));
            // The report row is found by sysid and the loaded template's file name without
            // extension, e.g. 'inv01.rpt' matches rep_file 'inv01'; without a row only the two
            // company parameters are set.
            DataRow rep = Sql.GetRow(Public.syscn, "reports", "sysid = '" + sysId.Replace("'", "''") + "' AND rep_file = '"
                + Path.GetFileNameWithoutExtension(Report.FileName).Replace("'", "''") + "'");
            if (rep == null)
                return;
            char[] comma = { ',' };
            // Each name in fields_ph sets the same-named parameter from drReportData's column of
            // that name; names the row lacks are skipped.
            foreach (string field in Public.Get_String(rep["fields_ph"]).Split(comma, StringSplitOptions.RemoveEmptyEntries))
                if (drReportData.Table.Columns.Contains(field.Trim()))
                    SetReportVar(field.Trim(), drReportData[field.Trim()]);
            // Spaces are dropped before splitting and empty entries are skipped, so 'a, b,,c'
            // gives a, b and c.
            Report.Fields = Public.Get_String(rep["fields_ct"]).Replace(" ", "").Split(comma, StringSplitOptions.RemoveEmptyEntries);
        }

        public static void ShowReport()
        {
            using (System.Windows.Forms.Form preview = new System.Windows.Forms.Form())
            {
                preview.Text = Path.GetFileNameWithoutExtension(Report.FileName);
                preview.Size = new System.Drawing.Size(900, 700);
                preview.StartPosition = FormStartPosition.CenterScreen;
                CrystalReportViewer viewer = new CrystalReportViewer();
                viewer.Dock = DockStyle.Fill;
                viewer.ReportSource = Report;
                preview.Controls.Add(viewer);
                preview.ShowDialog();
            }
        }

        public static void PrintReport(int copies)
        {
            // The printer is the text of the control named cboPrinterList, searched through all
            // children of the constructor's form.
            Report.PrintOptions.PrinterName = printForm.Controls.Find("cboPrinterList", true)[0].Text;
            try
            {
                Report.PrintToPrinter(copies, true, 0, 0);
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException is shown as the printer not being installed; other
                // exceptions reach the caller.
                string printer = Report.PrintOptions.PrinterName;
                Msg.Alert(Public.M_LAN == "V" ? "Máy in '" + printer + "' chưa được cài đặt." : "The printer '" + printer + "' is not installed.");
            }
        }

        public static string Num2Words(object amount)
        {
            // The sign and fraction are dropped with banker's rounding: -12.6 reads as 13 and 12.5
            // as 12.
            decimal dong = System.Math.Round(System.Math.Abs(Public.Get_Decimal(amount)), 0);
            string words = Public.M_LAN == "V"
                ? (dong == 0 ? "không" : Vietnamese(dong, false)) + " đồng"
                : (dong == 0 ? "zero" : English(dong)) + " dong";
            return char.ToUpper(words[0]) + words.Substring(1);
        }

        static readonly string[] vnDigits = { "không", "một", "hai", "ba", "bốn", "năm", "sáu", "bảy", "tám", "chín" };
        static readonly string[] vnUnits = { "", " nghìn", " triệu" };

        // number > 0; full: a group after a higher one, read with "không trăm".
        static string Vietnamese(decimal number, bool full)
        {
            if (number >= 1000000000m)
            {
                decimal rest = number % 1000000000m;
                // Billions recurse: the upper part keeps the caller's flag and the rest is read in
                // full, e.g. 2,000,000,005 gives 'hai tỷ không trăm linh năm'.
                return Vietnamese(decimal.Floor(number / 1000000000m), full) + " tỷ" + (rest == 0 ? "" : " " + Vietnamese(rest, true));
            }
            string words = "";
            // Reads the thousand groups from millions down and skips zero groups; groups after the
            // first are read in full, so 1,005,000 gives 'một triệu không trăm linh năm nghìn'.
            for (int i = 2; i >= 0; i--)
            {
                int group = (int)(decimal.Floor(number / (decimal)System.Math.Pow(1000, i)) % 1000);
                if (group > 0)
                    words += (words == "" ? "" : " ") + Hundreds(group, full || words != "") + vnUnits[i];
            }
            return words;
        }

        static string Hundreds(int number, bool full)
        {
            int hundreds = number / 100;
            int tens = number / 10 % 10;
            int units = number % 10;
            // 'trăm' is said when there are hundreds or when full asks for 'không trăm'.
            string words = hundreds > 0 || full ? vnDigits[hundreds] + " trăm" : "";
            // 'linh' links a lone unit to a hundreds part, as in 105 'một trăm linh năm'.
            if (tens == 0 && units > 0 && words != "")
                words += " linh";
            else if (tens == 1)
                words += " mười";
            else if (tens > 1)
                words += " " + vnDigits[tens] + " mươi";
            // A 1 after twenty or more is 'mốt' and a 5 after any ten is 'lăm', e.g. 21 'hai mươi
            // mốt' and 15 'mười lăm'.
            if (units == 1 && tens > 1)
                words += " mốt";
            else if (units == 5 && tens > 0)
                words += " lăm";
            else if (units > 0)
                words += " " + vnDigits[units];
            return words.Trim();
        }

        static readonly string[] enSmall = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
            "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
        static readonly string[] enTens = { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };
        static readonly string[] enUnits = { "", " thousand", " million", " billion" };

        static string English(decimal number)
        {
            if (number >= 1000000000000m)
            {
                decimal rest = number % 1000000000000m;
                return English(decimal.Floor(number / 1000000000000m)) + " trillion" + (rest == 0 ? "" : " " + English(rest));
            }
            string words = "";
            // Reads billions, millions, thousands and units in turn, e.g. 1,234,567 gives 'one
            // million two hundred thirty-four thousand five hundred sixty-seven'.
            for (int i = 3; i >= 0; i--)
            {
                int group = (int)(decimal.Floor(number / (decimal)System.Math.Pow(1000, i)) % 1000);
                if (group == 0)
                    continue;
                int rest = group % 100;
                string said = group >= 100 ? enSmall[group / 100] + " hundred" : "";
                if (rest > 0)
                    said += (said == "" ? "" : " ") + (rest < 20 ? enSmall[rest] : enTens[rest / 10] + (rest % 10 > 0 ? "-" + enSmall[rest % 10] : ""));
                words += (words == "" ? "" : " ") + said + enUnits[i];
            }
            return words;
        }
    }
}
