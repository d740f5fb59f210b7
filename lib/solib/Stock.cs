// Stock on hand of an item in a warehouse or a comma list of them, from the stock ledger (ct70):
// everything posted, or with recalc the balance as of today computed by incd1().
using System;
using FA.Global;

namespace solib
{
    public static class Stock
    {
        public static decimal Get_Ton13(string ma_kho, string ma_vt)
        {
            return Get_Ton13(ma_kho, ma_vt, false);
        }

        public static decimal Get_Ton13(string ma_kho, string ma_vt, bool recalc)
        {
            string kho_where = "inlist(ma_kho, '" + VoucherDefault.Quote(ma_kho) + "')";
            string vt_where = "ma_vt = '" + VoucherDefault.Quote(ma_vt) + "'";
            string sql;
            if (recalc)
            {
                string today = Public.Convert_to_en_US(DateTime.Today);
                sql = "SELECT sum(ton_cuoi) FROM incd1('" + today + "', '" + today + "', '" + vt_where.Replace("'", "''") + "', '1=1', '"
                    + kho_where.Replace("'", "''") + "', '1=1', '')";
            }
            else
                sql = "SELECT sum(sl_nhap - sl_xuat) FROM ct70 WHERE " + vt_where + " AND " + kho_where;
            return Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, sql));
        }
    }
}
