/*
 * Reads detail rows from mfctpd1c for one unit, a date range, an order number and a workshop, then
 * reads header rows from mfctpd1cph, keeping only those that some detail row refers to. Both sets
 * go into one DataSet, linked on stt_rec. The filter fields and properties must be set before
 * ReadData is called.
 */
using System;
using System.Data;
using FA.Data;
using FA.Business;

namespace FA.Business
{
    public class Mfctpd1 : BusinessTier
    {
        /// <summary>
        /// Start and end of the date range, passed as the second and third arguments.
        /// </summary>
        public DateTime Ngay_Ct1;
        public DateTime Ngay_Ct2;
        public string Ma_kh = string.Empty;
        public string Ma_vi_tri_kh;
        public string Gio_gh;
        public string Ma_dvcs = string.Empty;
        string _ma_phan_xuong;
        string _so_lenh_sx;

        public string Ma_phan_xuong
        {
            get { return _ma_phan_xuong; }
            set { _ma_phan_xuong = value; }
        }
        public string So_lenh_sx
        {
            get { return _so_lenh_sx; }
            set { _so_lenh_sx = value; }
        }

        public Mfctpd1() : base() { }

        public override DataSet ReadData()
        {
            DataSet dsXuong = new DataSet("mfctpd1");
            DataTable xuongCtTable = null;
            DataTable xuongPhTable = null;

            string SQLCT = " select a.* from mfctpd1c('{0}', '{1}', '{2}', '{3}', '{4}') a order by a.so_ct, a.ma_vt";
            // The same five arguments, in the same order, are built again below for the EXISTS
            // filter; changing one requires changing both.
            SQLCT = string.Format(SQLCT, EscapeSql(Ma_dvcs), FA.Global.Public.Convert_to_en_US(Ngay_Ct1), FA.Global.Public.Convert_to_en_US(Ngay_Ct2), EscapeSql(_so_lenh_sx), EscapeSql(_ma_phan_xuong));
            FA.Global.Sql.SQLRetrieve(FA.Global.Public.cn, SQLCT, "ctxx", ref dsXuong);
            xuongCtTable = dsXuong.Tables["ctxx"];

            string sSQL = " select 1 from mfctpd1c('{0}', '{1}', '{2}', '{3}', '{4}')";
            sSQL = string.Format(sSQL, EscapeSql(Ma_dvcs), FA.Global.Public.Convert_to_en_US(Ngay_Ct1), FA.Global.Public.Convert_to_en_US(Ngay_Ct2), EscapeSql(_so_lenh_sx), EscapeSql(_ma_phan_xuong));

            string SQL = " SELECT * FROM mfctpd1cph() a";
            // A header row is kept only when a detail row has the same stt_rec and has the
            // header's ln as its ln_item.
            SQL += string.Format(" WHERE exists ({0} b where a.stt_rec = b.stt_rec and a.ln = b.ln_item)", sSQL);
            FA.Global.Sql.SQLRetrieve(FA.Global.Public.cn, SQL, "phxx", ref dsXuong);
            xuongPhTable = dsXuong.Tables["phxx"];
            DataRelation r_phct;
            // Without constraints, several header rows may share an stt_rec, since they differ by
            // ln, and no unique key on the parent column is needed.
            r_phct = new DataRelation("rPh_Ct", xuongPhTable.Columns["stt_rec"], xuongCtTable.Columns["stt_rec"], false);
            dsXuong.Relations.Add(r_phct);
            return dsXuong;
        }

        private static string EscapeSql(string value)
        {
            if (value == null) return null;
            return value.Replace("'", "''");
        }
    }
}
