// Connections, culture and the value conversions every form uses.
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Npgsql;

namespace FA.Global
{
    public static class Public
    {
        /// <summary>
        /// cn reads the data tables; syscn reads the suite's own tables, such as dmct, lookups,
        /// menu, message, options and grid_define.
        /// </summary>
        public static NpgsqlConnection cn;
        public static NpgsqlConnection syscn;
        /// <summary>
        /// Until CreatePublic runs this is the plain invariant culture.
        /// </summary>
        public static CultureInfo ci = CultureInfo.InvariantCulture;
        public static string SysID = "";
        public static string M_LAN = "V";
        public static string AppPath = "";
        public static string Rpts_Path = "";

        public static void CreateConnetion()
        {
            // Closing first lets the call be repeated to reopen both connections.
            CloseConnection();
            cn = new NpgsqlConnection(ConfigurationManager.AppSettings["cn"]);
            cn.Open();
            string sys_connection = ConfigurationManager.AppSettings["syscn"];
            // Without a syscn setting both connections use the cn string, two connections to one
            // database.
            if (sys_connection == null) sys_connection = ConfigurationManager.AppSettings["cn"];
            syscn = new NpgsqlConnection(sys_connection);
            syscn.Open();
        }

        public static void CreatePublic()
        {
            // Cloned because the invariant culture is read-only; only the short date pattern
            // changes.
            ci = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            ci.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            M_LAN = ConfigurationManager.AppSettings["M_LAN"];
            if (M_LAN == null) M_LAN = "V";
            AppPath = AppDomain.CurrentDomain.BaseDirectory;
            if (!AppPath.EndsWith(Path.DirectorySeparatorChar.ToString())) AppPath += Path.DirectorySeparatorChar;
            Rpts_Path = AppPath + "Reports" + Path.DirectorySeparatorChar;
            // Options are read through syscn, so CreateConnetion must run before this.
            Options.Load();
        }

        public static void CloseConnection()
        {
            if (cn != null) cn.Close();
            if (syscn != null) syscn.Close();
        }

        public static void PrintError(Exception err)
        {
            Console.Error.WriteLine(err);
            MessageBox.Show(err.Message, M_LAN == "V" ? "Lỗi" : "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static string Get_String(object value)
        {
            // A date becomes yyyy-MM-dd, the form used in SQL text.
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            // Null and DBNull give an empty string; numbers use a dot for decimals.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static int Get_Int(object value)
        {
            // System.Math.Round rounds half to even, so 2.5 gives 2 and 3.5 gives 4, unlike
            // FA.Global.Math.Round; a value past the int range throws.
            return (int)System.Math.Round(Get_Decimal(value));
        }

        public static decimal Get_Decimal(object value)
        {
            if (value == null || value == DBNull.Value) return 0;
            string text = value as string;
            if (text != null)
            {
                decimal number;
                // NumberStyles.Any accepts group separators, signs and parentheses: 1,234.5 gives
                // 1234.5, and text that does not parse gives 0.
                return decimal.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out number) ? number : 0;
            }
            // Any value Convert cannot turn into a decimal gives 0 instead of an exception.
            try
            {
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        public static float Get_Single(object value)
        {
            return (float)Get_Decimal(value);
        }

        public static DateTime Get_DateTime(object value)
        {
            // The empty date is 1900-01-01, which GetEmptyDate also gives for text that does not
            // parse.
            if (value == null || value == DBNull.Value) return GetEmptyDate();
            if (value is DateTime) return (DateTime)value;
            DateTime date;
            string text = Get_String(value);
            string[] formats = new string[] { "yyyy-MM-dd", "dd/MM/yyyy", "yyyy-MM-dd HH:mm:ss" };
            // The exact formats are tried first, then ci, whose short pattern is day first; text
            // matching neither gives the empty date.
            if (DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
            return DateTime.TryParse(text, ci, DateTimeStyles.None, out date) ? date : GetEmptyDate();
        }

        public static DateTime GetEmptyDate()
        {
            return new DateTime(1900, 1, 1);
        }

        public static string GetEmptyString()
        {
            return "";
        }

        // A date as the SQL text yyyy-MM-dd.
        public static string Convert_to_en_US(object value)
        {
            // Null or unparseable input gives 1900-01-01 rather than an empty string.
            return Get_String(Get_DateTime(value));
        }

        public static bool FileExists(string file)
        {
            return File.Exists(file);
        }
    }
}
