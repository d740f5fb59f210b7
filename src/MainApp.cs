/*
 * Starts the voucher application: it opens the shared connection, reads a voucher type and an
 * optional record key from the command line, and, after a successful login, loads the matching
 * voucher data. It then stores the business object, data set, form and table names in static
 * members of voucherlib before initializing and running the form. The connection is closed when
 * the form exits or an exception is caught.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Text;
using FA.Form.Control;
using FA.Data;
using FA.Global;
using FA.Business;
using voucherlib;
using SmRightsLib;
using C1.Win.C1List;

namespace voucher
{
    public partial class voucher : FAForm
    {
        #region  ========Defined Variable======

        public static string sma_nx = "1388";
        public static int _OK = 0;
#endregion
    }

    public class MainApp
    {
        [STAThread]
        static void Main(string[] args)
        {
            FA.Global.Public.CreateConnetion();
            FA.Global.Public.CreatePublic();
            
            voucherlib.voucherlib vlib = new voucherlib.voucherlib();

            string ma_ct = "",stt_rec = "";
            // With two arguments the first is the voucher type and the second the record key; with
            // one argument only the type is set. With no arguments or more than two, both stay
            // empty.
            if (args.Length == 2)
            {
                stt_rec = args[1];
                ma_ct = args[0];
            }
            else if (args.Length == 1)
            {
                stt_rec = "";
                ma_ct = args[0];
            }
            
            Application.CurrentCulture = Public.ci;

            try
            {
                if (Security.isLogin())
                {
                    
                    Public.SysID = "ISTran";
                    FA.Global.Message.InitMessage(Public.SysID);

                    BusinessTier ph = new Inctpxa();
                    ph.PhOrder = voucherlib.voucherlib.PhOrderDefault;
                    ph.CtOrder = voucherlib.voucherlib.CtOrderDefault;
                    
                    string whPh="";
                    string branch = VoucherRights.GetBranchRights();
                    if (stt_rec !=string.Empty)
                    {
                        // Single quotes in the record key are doubled before being placed in the
                        // filter, so a key such as a'b becomes a''b inside the SQL literal.
                        whPh = string.Format("status <> '*' AND stt_rec = '{0}'", stt_rec.Replace("'", "''"));
                        whPh +=  string.Format(" AND ma_dvcs = '{0}'", Session.DfUnit);
                    }
                    else
                    {
                        whPh = string.Format("status <> '*'", branch);
                        whPh +=  string.Format(" AND ma_dvcs = '{0}'",  Session.DfUnit);
                    }

                    voucher frm = new voucher();
                    DmCt boDmct = new DmCt(ma_ct);

                    voucherlib.voucherlib.Ma_Ct = ma_ct;

                    voucherlib.voucherlib.boDmct = boDmct;
                    voucherlib.voucherlib.boVoucher = ph;
                    // The filter has to be set before ReadData below, so the read uses this status
                    // and unit restriction.
                    ph.PhWhere = voucherlib.voucherlib.GetPhWhere(whPh);
                    
                    voucherlib.voucherlib.boVoucher.First = boDmct.M_Sl_Ct0;
                    voucherlib.voucherlib.dsVoucher = ph.ReadData();
                    string[] tableNames = new string[3];
                    tableNames[0] = "ph84";
                    tableNames[1] = "ct84";
                    tableNames[2] = "ctlo";
                    voucherlib.voucherlib.ListTableNames = tableNames;

                    voucherlib.voucherlib.frmVoucher = frm;
                    voucherlib.voucherlib.frmVoucherFirstControl = frm.txtMa_Kh;
                    
                    voucherlib.voucherlib.vlib = vlib;
                    
                    // Called only after all the static fields above are assigned, since this
                    // initialization and frmVoucher_Init work from that shared state.
                    voucherlib.voucherlib.VoucherInit(true);
                    vlib.frmVoucher_Init(frm);
                    
                    frm.Text = FA.Global.Message.Str("000");
                    // The first data view hides rows with status '*', matching the status
                    // condition in the read filter.
                    voucherlib.voucherlib.ListDataViews[0].RowFilter = "status <> '*'";

                    IsInitComponent = true;
                    Application.Run(frm);

                    Public.CloseConnection();
                }
            }
            catch (Exception err)
            {
                // Closing the connection here as well covers failures that happen after it was
                // opened, including during login or loading.
                Public.PrintError(err);
                Public.CloseConnection();
            }
        }
        public static bool IsInitComponent = false;
    }
}
