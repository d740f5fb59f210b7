// Serial numbers of a voucher's lines whose item keeps serials.
using System.Data;
using MgBatch;

namespace MgSerial
{
    public static class MgSerial
    {
        public static DataSet GetItemSeris(string ma_ct, DataView dv, DataView dvSeri, bool viewMode)
        {
            return Detail.GetItemRows(dv, dvSeri, true, viewMode);
        }
    }
}
