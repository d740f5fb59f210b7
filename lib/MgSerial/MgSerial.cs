// Serial numbers of a voucher's lines: the lines whose item keeps serials (dmvt.seri_yn) and the voucher's serials.
using System.Data;
using FA.Global;
using MgBatch;

namespace MgSerial
{
    public static class MgSerial
    {
        /// <summary>null when no line's item keeps serials, or (viewMode false: at Save) when every line has its serials.</summary>
        public static DataSet GetItemSeris(string ma_ct, DataView dv, DataView dvSeri, bool viewMode)
        {
            DataTable item = Detail.GetItems(dv, "seri_yn");
            if (item == null) return null;
            DataTable seri = Detail.GetRows(dvSeri, item, "seri");
            Detail.Recount(item, seri, true);
            if (!viewMode && Public.Get_Int(item.Compute("SUM(t_opened)", "1=1")) == 0) return null;
            DataSet ds = new DataSet();
            ds.Tables.Add(item);
            ds.Tables.Add(seri);
            return ds;
        }
    }
}
