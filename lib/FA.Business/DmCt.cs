using System;
using System.Data;
using FA.Global;

namespace FA.Business
{
    /// <summary>A voucher type (row of dmct) and the stamping/numbering of a voucher before it is saved.</summary>
    public class DmCt
    {
        public string Ma_Ct;
        public int M_Sl_Ct0;
        public int M_Ngay_Ct;
        public string Tieu_De_Ct;
        public string Tieu_De_Ct2;
        public int So_Lien;
        public string M_Ph;
        public string M_Ct;

        /// <summary>The voucher type last opened, and its current header row: the voucher engine keeps Voucher on the header shown.</summary>
        public static DmCt Current;
        public static DataRowView Voucher;

        public DmCt(string ma_ct)
        {
            DataRow r = Sql.GetRow(Public.syscn, "dmct", "ma_ct = '" + ma_ct.Replace("'", "''") + "'");
            if (r == null) throw new ArgumentException(Public.M_LAN == "V" ? "Loại chứng từ " + ma_ct + " không có trong dmct." : "Voucher type " + ma_ct + " is not in dmct.");
            Ma_Ct = ma_ct;
            M_Sl_Ct0 = Public.Get_Int(r["m_sl_ct0"]);
            M_Ngay_Ct = Public.Get_Int(r["m_ngay_ct"]);
            Tieu_De_Ct = Public.Get_String(r["tieu_de_ct"]);
            Tieu_De_Ct2 = Public.Get_String(r["tieu_de_ct2"]);
            So_Lien = Public.Get_Int(r["so_lien"]);
            M_Ph = Public.Get_String(r["m_ph"]).Trim();
            M_Ct = Public.Get_String(r["m_ct"]).Trim();
            Current = this;
        }

        /// <summary>Stamps the saving user, date and time on the header (and the creator on a new one); a new voucher
        /// without a number takes the type's next one.</summary>
        public static void CheckSaveVoucher()
        {
            DataRowView ph = Voucher;
            DateTime now = DateTime.Now;
            bool isNew = ph.IsNew || ph.Row.RowState == DataRowState.Added || ph.Row.RowState == DataRowState.Detached;
            if (isNew)
            {
                ph["user_id0"] = Session.CurrUserId;
                ph["date0"] = now.Date;
                ph["time0"] = now.ToString("HH:mm:ss");
                if (Public.Get_String(ph["so_ct"]).Trim() == "")
                    ph["so_ct"] = Public.Get_String(Sql.SQLExecuteScalar(Public.syscn, "UPDATE dmct SET so_ct = so_ct + 1 WHERE ma_ct = '"
                        + Current.Ma_Ct.Replace("'", "''") + "' RETURNING lpad(so_ct::text, 12)"));
            }
            ph["user_id2"] = Session.CurrUserId;
            ph["date2"] = now.Date;
            ph["time2"] = now.ToString("HH:mm:ss");
        }
    }
}
