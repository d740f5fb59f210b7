// A voucher kind's data: the filters its ReadData applies to the header (Ph) and lines (Ct).
using System;
using System.Data;

namespace FA.Business
{
    public abstract class BusinessTier
    {
        public string PhWhere = "";
        public string PhOrder = "";
        public string PhGroup = "";
        public string CtWhere = "";
        public string CtOrder = "";
        public string CtGroup = "";
        public int First = -1;
        public Exception Exception;
        public int AffectedRecords;

        public abstract DataSet ReadData();

        // A kind that saves its vouchers overrides it.
        public virtual void SaveData(DataSet ds)
        {
        }
    }
}
