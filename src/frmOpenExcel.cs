/*
 * Lets the user pick an Excel version, a workbook and one of its sheets, and passes the choice
 * back through static members of voucher. On load, the version combo is bound to the rows of
 * sysexcelversion. The browse button looks up that version's name, extension and connection
 * string, stores them on Excel, and lists the chosen workbook's tables as sheets. OK copies the
 * file and sheet to voucher and sets voucher._OK to 1; load resets it to 0, so closing with Cancel
 * leaves 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using FA.Global;
using FA.Business;
using C1.Win.C1FlexGrid;
namespace voucher
{
    public partial class frmOpenExcel : FA.Form.Control.FAForm
    {
        public string FileName = "";
        public string SheetName = "";
        
        public frmOpenExcel()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            voucher._OK = 1;
            voucher.FileName = Public.Get_String(txtFileName.Value);
            voucher.SheetName = Public.Get_String(cboSheetName.SelectedValue);
            this.Close();
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            // SelectedValue is the version_id bound in GetExcelVersion, so an empty value means no
            // version is chosen and no file dialog opens.
            if (Public.Get_String(cboVersion_name.SelectedValue) == string.Empty)
            {
                Msg.Alert("Chua chon phien ban Microsoft excel!");
                cboVersion_name.Focus();
            }
            else
                GetExcelFile();
        }

        private void frmOpenExcel_Load(object sender, EventArgs e)
        {
            voucher._OK = 0;
            GetExcelVersion();
        }

        void GetExcelFile()
        {
            OpenFileDialog op = new OpenFileDialog();
            string versionid = Public.Get_String(cboVersion_name.SelectedValue);
            // Doubling single quotes keeps a quote inside version_id from ending the string
            // literal in the three lookups below.
            string versionidSql = versionid.Replace("'", "''");
            string versionname = Public.Get_String(Sql.GetValue(Public.cn, "sysexcelversion", "version_name", "version_id = '" + versionidSql + "'"));
            string extension_name = Public.Get_String(Sql.GetValue(Public.cn, "sysexcelversion", "extension_name", "version_id = '" + versionidSql + "'"));
            string connectionstring = Public.Get_String(Sql.GetValue(Public.cn, "sysexcelversion", "connectionstring", "version_id = '" + versionidSql + "'"));
            
            // These are stored even if the user then cancels the file dialog.
            Excel.Version_id = versionid;
            Excel.Version_name = versionname;
            Excel.ConnectionString = connectionstring;

            // Filter text is a description|pattern pair, so extension_name must hold a file
            // pattern for this row to give one valid entry.
            string filter = versionname + "|" + extension_name;
            op.Filter = filter;
            if (op.ShowDialog() == DialogResult.OK)
            {
                txtFileName.Text = op.FileName;
                OleDbConnection conn = new OleDbConnection(FA.Business.Excel.getExcelStrCnn(txtFileName.Text));
                conn.Open();
                // With no restrictions, the Tables schema returns one row per sheet or named
                // range, named in its TABLE_NAME column.
                DataTable sheetname = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                conn.Close();

                InitSheet(sheetname);
            }
        }
        void GetExcelVersion()
        {
            try
            {
                DataSet ds = new DataSet("sysexcelversion");
                string sql = " SELECT * FROM sysexcelversion order by version_id";
                Sql.SQLRetrieve(Public.cn, sql, "sysexcelversion", ref ds);
                this.cboVersion_name.DataSource = ds.Tables[0];
                this.cboVersion_name.DisplayMember = "version_name";
                this.cboVersion_name.ValueMember = "version_id";
            }
            catch (Exception ex)
            {
                // On failure the combo stays unbound, so cmdOpen only shows its alert.
                Msg.Alert(ex.Message);
            }
        }

        void InitSheet(DataTable sheetname)
        {
            cboSheetName.DataSource = sheetname;
            // Column lookup ignores case, so "Table_name" finds TABLE_NAME, and ToString returns
            // that column's actual name.
            cboSheetName.DisplayMember = sheetname.Columns["Table_name"].ToString();
            cboSheetName.ValueMember = sheetname.Columns["Table_name"].ToString();
        }
    }
}
