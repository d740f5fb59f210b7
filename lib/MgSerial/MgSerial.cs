// Serial numbers of a voucher's lines whose item keeps serials.
using System.Data;
using FA.Global;
using MgBatch;

namespace MgSerial
{
    public static class MgSerial
    {
        // null when no line keeps serials, or (at Save) when every line has them.
        public static DataSet GetItemSeris(string ma_ct, DataView dv, DataView dvSeri, bool viewMode)
        {
            DataTable item = Detail.GetItems(dv, "seri_yn");
            if (item == null)
                return null;
            DataTable seri = Detail.GetRows(dvSeri, item, "seri");
            Detail.Recount(item, seri, true);
            if (!viewMode && Public.Get_Int(item.Compute("SUM(t_opened)", "1=1")) == 0)
                return null;
            DataSet item_seri = new DataSet();
            item_seri.Tables.Add(item);
            item_seri.Tables.Add(seri);
            return item_seri;
        }
    }
}
