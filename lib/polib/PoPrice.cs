// Purchase prices: the price-list choices of a voucher, and the newest posted purchase line (ph71/ct71) of an item in a unit.
using System.Data;
using FA.Form.Control;
using FA.Global;

namespace polib
{
    public static class PoPrice
    {
        /// <summary>Fills the combo with the price lists ("01" item purchase price, "02" last purchase price,
        /// "03" last net price, "00" none; the same for every voucher type ma_ct) and chooses the value given.</summary>
        public static void Init_cboPoPrice(FACombo combo, string ma_ct, string value)
        {
            bool v = Public.M_LAN == "V";
            combo.List = new[]
            {
                new FAList { Value = "00", Display = v ? "Không dùng bảng giá" : "No price list" },
                new FAList { Value = "01", Display = v ? "Giá mua của vật tư" : "Item purchase price" },
                new FAList { Value = "02", Display = v ? "Giá mua lần cuối" : "Last purchase price" },
                new FAList { Value = "03", Display = v ? "Giá net lần cuối" : "Last net price" },
            };
            combo.SelectedValue = value;
        }

        /// <summary>gia_mua2 = its price, gia_net2 = its price less the discount per unit; null when never bought.</summary>
        public static DataRowView GetLastPurchasePrice(string ma_dvcs, string ma_vt)
        {
            string sql = "SELECT b.stt_rec, b.so_ct, b.ngay_ct, b.ma_kh, b.ma_nt, a.ma_vt, a.dvt, a.gia_nt AS gia_mua2,"
                + " a.gia_nt - CASE WHEN a.so_luong = 0 THEN 0 ELSE round(a.ck_nt / a.so_luong, 4) END AS gia_net2"
                + " FROM ct71 a JOIN ph71 b ON a.stt_rec = b.stt_rec"
                + " WHERE b.status <> '0' AND b.ma_dvcs = '" + (ma_dvcs ?? "").Replace("'", "''") + "' AND a.ma_vt = '" + (ma_vt ?? "").Replace("'", "''") + "'"
                + " ORDER BY b.ngay_ct DESC, b.stt_rec DESC, a.ln DESC LIMIT 1";
            DataView dv = new DataView(Sql.SQLRetrieve(Public.cn, sql));
            return dv.Count == 0 ? null : dv[0];
        }
    }
}
