/*
 * Filter dialog that defaults the unit code to the session's default unit, ties unit codes to the
 * user's branch rights and workshop codes to dmbp rows with bp_me_yn = 1, then closes on OK so the
 * caller can read the public input fields.
 */
using System;
using FA.Form.Control;
using FA.Form;
using C1.Win.C1List;
using C1.Win.C1Input;

namespace voucher
{
    public partial class frmDataFilter : FAForm
    {
        public int _check = 0;
        public frmDataFilter()
        {
            InitializeComponent();
        }

        private void frmDataFilter_Load(object sender, EventArgs e)
        {
            this.txtMa_dvcs.Value = FA.Global.Session.DfUnit;
            
            string _branch = SmRightsLib.VoucherRights.GetBranchRights();
            // The branch-rights string is inserted between the quotes as the inlist argument.
            string _branchFilter = string.Format("inlist(ma_dvcs,'{0}')", _branch);

            LookUpLib _LookUp = new LookUpLib(this.txtMa_dvcs, lblTen_dvcs, false, true, _branchFilter, "dmdvcs");
            LookUpLib _LookUp2 = new LookUpLib(this.txtMa_phan_xuong, lblTen_phan_xuong, false, true, "bp_me_yn = 1", "dmbp");
            this.Text = FA.Global.Message.Str("918");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, so ShowDialog returns OK.
            this.Close();
        }

    }
}
