/*
 * Posts the current voucher and updates related statuses in one SQLExecute batch through the
 * static Post. The instance side only meets the DataTier contract and has an empty adapter. Post
 * returns false only when the batch fails and the user then presses OK.
 */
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
            // Quotes are doubled because the id is placed into quoted SQL four times; M_MODE is
            // used twice, unescaped.
            if (voucherId != null) voucherId = voucherId.Replace("'", "''");
            bool ok = FA.Global.Sql.SQLExecute(FA.Global.Public.cn, string.Format("SELECT postis('{0}');"
                + "select updatestatus('phdxnvl','ctdxnvl','so_luong','ph84','ct84','so_luong','stt_rec_dxv','ln_dxv','{0}','{1}','3','4','2');"
                + "select updatestatus('ph87','ct87','so_luong','ph84','ct84','so_luong','stt_rec_pd1','ln_pd1','{0}','{1}','4','4','3');"
                + "select updatestatusKK1('{0}', 'ct84', '{1}');", voucherId, voucherlib.voucherlib.M_MODE));
            if (ok == false)
            {
                // Cancel is the default button; OK returns false, which the caller treats as a
                // failed post, while Cancel falls through to true.
                if (MessageBox.Show(Global.Options.Str("M_SURE_POST"), "Save Error", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK) return false;
            }
            return true;
        }
    }
}
