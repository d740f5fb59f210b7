// Purchase prices: the price lists a voucher offers (the same for every voucher type), and the newest posted purchase line
// (ph71/ct71) of an item in a unit: gia_mua2 its price, gia_net2 its price less the discount per unit, null when never bought.
using System.Data;
using FA.Form.Control;
using FA.Global;

namespace polib
{
    public static class PoPrice
    {
        public static void Init_cboPoPrice(FACombo combo, string ma_ct, string value)
        {
            combo.List = new FAList[]
            {
                FAList.NewItem(Public.M_LAN == "V" ? "Không dùng bảng giá" : "No price list", "00"),
                FAList.NewItem(Public.M_LAN == "V" ? "Giá mua của vật tư" : "Item purchase price", "01"),
                FAList.NewItem(Public.M_LAN == "V" ? "Giá mua lần cuối" : "Last purchase price", "02"),
                FAList.NewItem(Public.M_LAN == "V" ? "Giá net lần cuối" : "Last net price", "03")
            };
            combo.SelectedValue = value;
        }

        public static DataRowView GetLastPurchasePrice(string ma_dvcs, string ma_vt)
        {
            string sql = "SELECT b.stt_rec, b.so_ct, b.ngay_ct, b.ma_kh, b.ma_nt, a.ma_vt, a.dvt, a.gia_nt AS gia_mua2,"
                + " a.gia_nt - CASE WHEN a.so_luong = 0 THEN 0 ELSE round(a.ck_nt / a.so_luong, 4) END AS gia_net2"
                + " FROM ct71 a JOIN ph71 b ON a.stt_rec = b.stt_rec"
                + " WHERE b.status <> '0' AND b.ma_dvcs = '" + Public.Get_String(ma_dvcs).Replace("'", "''")
                + "' AND a.ma_vt = '" + Public.Get_String(ma_vt).Replace("'", "''") + "'"
                + " ORDER BY b.ngay_ct DESC, b.stt_rec DESC, a.ln DESC LIMIT 1";
            DataView lines = new DataView(Sql.SQLRetrieve(Public.cn, sql));
            return lines.Count == 0 ? null : lines[0];
        }
    }
}
