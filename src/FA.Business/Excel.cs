/*
 * Exports a C1FlexGrid to a spreadsheet file the user picks, builds OLE DB connection strings for
 * spreadsheet files, reads one sheet into a DataTable, and reports an Office release label found
 * in the registry. The static ConnectionString is shared by the string builder and by Import, and
 * falls back to a built-in Jet string when empty. Import reports errors in a message box and
 * returns null instead of throwing.
 */
using System;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using System.Data;

namespace FA.Business
{
    public class Excel
    {
        public static string Version_id = string.Empty;
        public static string Version_name = string.Empty;
        /// <summary>
        /// Prefix for every spreadsheet connection string; when left empty, getExcelStrCnn ignores
        /// it and uses the Jet 4.0 string instead.
        /// </summary>
        public static string ConnectionString = string.Empty;

        public static void Export(C1FlexGrid _flex)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "xls";
            saveFileDialog.FileName = "*.xls" ;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Fixed rows and columns, such as header cells, are written too, not just the data
                // area.
                FileFlags fileFlags = FileFlags.IncludeFixedCells;

                _flex.SaveGrid(saveFileDialog.FileName, FileFormatEnum.Excel,fileFlags);
                MessageBox.Show("Export completed", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static string getExcelStrCnn(string _file_name)
        {
            // Nothing is inserted between prefix and file name, so the prefix must end with its
            // own ';'; e.g. "Provider=X;" and "a.xls" give "Provider=X; Data Source = a.xls".
            string strCnn = ConnectionString + " Data Source = " + _file_name;
            if (ConnectionString == string.Empty)
            {
                strCnn =  @"Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=Excel 8.0;Data Source=" + _file_name;
            }           
            return strCnn;
        }

        public static string getExcelVersion()
        {
            Microsoft.Win32.RegistryKey softwareKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office");
            string result = string.Empty;
            // A machine without the Office key yields an empty string rather than an error.
            if (softwareKey == null) return result;
            string[] subKeyNames = softwareKey.GetSubKeyNames();
            softwareKey.Close();
            // The first subkey, in registry order, that matches the table decides the label; keys
            // not listed, such as "13.0", are skipped.
            foreach (string subKeyName in subKeyNames)
            {
                switch (subKeyName)
                {
                    case "7.0":
                        result = "1995";
                        break;
                    case "8.0":
                        result = "1997";
                        break;
                    case "9.0":
                        result = "2000";
                        break;
                    case "10.0":
                        result = "XP";
                        break;
                    case "11.0":
                        result = "2003";
                        break;
                    case "12.0":
                        result = "2007";
                        break;
                    case "14.0":
                        result = "2010";
                        break;
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            return result;
        }

        public static System.Data.DataTable Import(string fileName, string sheet_name)
        {
            try
            {
                System.Data.OleDb.OleDbConnection excelConnection = new System.Data.OleDb.OleDbConnection(getExcelStrCnn(fileName));
                excelConnection.Open();
                // The sheet name is placed inside the brackets exactly as passed.
                System.Data.OleDb.OleDbCommand objCom = new System.Data.OleDb.OleDbCommand("Select * FROM [" + sheet_name + "]", excelConnection);
                System.Data.OleDb.OleDbDataAdapter objAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
                objAdapter1.SelectCommand = objCom;
                // Closing here is harmless because Fill opens a closed connection itself and
                // closes it again afterwards.
                excelConnection.Close();
                System.Data.DataSet d1 = new System.Data.DataSet();
                objAdapter1.Fill(d1);
                // The copy belongs to no DataSet, so callers can add it to their own.
                return d1.Tables[0].Copy();
            }
            catch (Exception ex)
            {
                // Callers must check for null; the error is only shown, never rethrown.
                MessageBox.Show(ex.Message, "Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

        private void LaunchExcel(string arguments)
        {
        }
    }
}
