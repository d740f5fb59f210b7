// The units (ma_dvcs) whose vouchers the logged-in user may see, as a comma list for inlist(ma_dvcs, list):
// all units for an administrator, else the rows of userdvcs.
using FA.Global;

namespace SmRightsLib
{
    public static class VoucherRights
    {
        public static string GetBranchRights()
        {
            string units = Session.Is_Admin ? "dmdvcs" : "userdvcs WHERE user_id = " + Session.CurrUserId;
            return Public.Get_String(Sql.SQLExecuteScalar(Public.syscn, "SELECT string_agg(trim(ma_dvcs), ',' ORDER BY ma_dvcs) FROM " + units));
        }
    }
}
