// A voucher type (row of dmct); CheckSaveVoucher stamps and numbers the header shown (Voucher) before it is saved.
using System;
using System.Data;
using FA.Global;

namespace FA.Business
{
    /// <summary>
    /// Fields are filled once from the dmct row of the code, and the constructor also makes the new
    /// object Current, which CheckSaveVoucher reads.
    /// </summary>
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

        public static DmCt Current;
        public static DataRowView Voucher;

        public DmCt(string ma_ct)
        {
            // Single quotes are doubled so the code can stand inside the SQL literal, e.g. O'K
            // becomes 'O''K'; when no row comes back an ArgumentException is thrown in the
            // language M_LAN.
            DataRow row = Sql.GetRow(Public.syscn, "dmct", "ma_ct = '" + ma_ct.Replace("'", "''") + "'");
            if (row == null)
                throw new ArgumentException(Public.M_LAN == "V" ? "Loại chứng từ " + ma_ct + " không có trong dmct."
                    : "Voucher type " + ma_ct + " is not in dmct.");
            Ma_Ct = ma_ct;
            M_Sl_Ct0 = Public.Get_Int(row["m_sl_ct0"]);
            M_Ngay_Ct = Public.Get_Int(row["m_ngay_ct"]);
            Tieu_De_Ct = Public.Get_String(row["tieu_de_ct"]);
            Tieu_De_Ct2 = Public.Get_String(row["tieu_de_ct2"]);
            So_Lien = Public.Get_Int(row["so_lien"]);
            // Only M_Ph and M_Ct are trimmed; the titles keep their spaces as read.
            M_Ph = Public.Get_String(row["m_ph"]).Trim();
            M_Ct = Public.Get_String(row["m_ct"]).Trim();
            Current = this;
        }

        /// <summary>
        /// Works on the static Voucher row and Current's Ma_Ct, so both must be set before the
        /// call. Only a new header gets the creation stamps and, when so_ct is blank, a number;
        /// every call sets the change stamps.
        /// </summary>
        public static void CheckSaveVoucher()
        {
            DataRowView ph = Voucher;
            // One reading of the clock serves both stamps, so on a new row the creation and change
            // times are equal.
            DateTime now = DateTime.Now;
            // IsNew covers a row still being added through the view; Added covers one already in
            // the table but not yet saved.
            if (ph.IsNew || ph.Row.RowState == DataRowState.Added)
            {
                ph["user_id0"] = Session.CurrUserId;
                ph["date0"] = now.Date;
                ph["time0"] = now.ToString("HH:mm:ss");
                // The counter is raised and read in one statement, so the voucher gets the new
                // value; lpad left-pads it with spaces to 12 characters, e.g. 57 becomes ten
                // spaces then 57.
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
