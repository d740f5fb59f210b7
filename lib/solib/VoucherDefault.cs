// The defaults of a voucher type for a unit (table voucherdefault; the row with ma_dvcs '' when the unit has none).
using System.Data;
using FA.Global;

namespace solib
{
    public class VoucherDefault
    {
        public int st_recalc;
        public string ma_nx = "";
        public string ds_kho13 = "";
        public int check_seri;
        public int allow_xuat_am;

        public VoucherDefault(string ma_dvcs, string ma_ct)
        {
            // Both the unit's own row and the shared '' row can match. Sorting ma_dvcs descending
            // puts the unit's row first, because any non-empty code sorts after ''. For example,
            // 'CTY1' comes before ''.
            DataRow row = Sql.GetRow(Public.cn, "voucherdefault", "ma_ct = '" + Quote(ma_ct) + "' AND ma_dvcs IN ('" + Quote(ma_dvcs)
                + "', '') ORDER BY ma_dvcs DESC");
            // When neither row exists, every field keeps its default: 0 for the flags and "" for
            // the texts.
            if (row == null) return;
            st_recalc = Public.Get_Int(row["st_recalc"]);
            ma_nx = Public.Get_String(row["ma_nx"]).Trim();
            ds_kho13 = Public.Get_String(row["ds_kho13"]).Trim();
            check_seri = Public.Get_Int(row["check_seri"]);
            allow_xuat_am = Public.Get_Int(row["allow_xuat_am"]);
        }

        /// <summary>
        /// Doubling each single quote lets the value sit inside a '...' SQL literal, so O'Neil
        /// becomes O''Neil. Stock builds its filters with the same helper.
        /// </summary>
        internal static string Quote(string value)
        {
            return Public.Get_String(value).Replace("'", "''");
        }
    }
}
