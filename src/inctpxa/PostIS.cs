using System;
using System.Windows.Forms;

namespace FA.Data
{
    public class PostIS : DataTier
    {
        public PostIS(string tablename)
            : base(tablename)
        {
        }
        protected override void ConstructDataAdapter()
        {
        }
        public static bool Post()
        {
            string voucherId = voucherlib.voucherlib.curVoucherID;
            if (voucherId != null) voucherId = voucherId.Replace("'", "''");
            bool ok = FA.Global.Sql.SQLExecute(FA.Global.Public.cn, string.Format("SELECT postis('{0}')", voucherId));
            if (ok == false)
            {
                if (MessageBox.Show(Global.Options.Str("M_SURE_POST"), "Save Error", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK) return false;
            }
            return true;
        }
    }
}
