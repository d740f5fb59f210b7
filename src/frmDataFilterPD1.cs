/*
 * Filter dialog whose public fields hold a unit code, two dates, a number and a customer code;
 * loading it presets the unit and limits its lookup to the user's branch rights, and OK closes it
 * with the designer-set DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using FA.Global;
using FA.Form;
using FA.Form.Control;
using SmRightsLib;

namespace voucher
{
    public partial class frmDataFilterPD1 : FA.Form.Control.FAForm
    {
        public int _check = 0;

        public frmDataFilterPD1()
        {
            InitializeComponent();
        }

        private void frmDataFilterPD1_Load(object sender, EventArgs e)
        {
            txtMa_dvcs.Value = Session.DfUnit;
            string branchRights = VoucherRights.GetBranchRights();
            // The rights string is inserted unchanged between the quotes of an inlist filter for
            // the lookup.
            string branchFilter = string.Format("inlist(ma_dvcs,'{0}')", branchRights);
            // The lookup is not kept in a variable; it is built on txtMa_dvcs and lblTen_dvcs.
            LookUpLib lookUpLib = new LookUpLib(txtMa_dvcs, lblTen_dvcs, false, true, branchFilter, "dmdvcs");
            this.Text = FA.Global.Message.Str("918");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
