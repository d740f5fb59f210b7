// A voucher kind's data: the filters its ReadData applies to the header (Ph) and lines (Ct).
using System;
using System.Data;
using FA.Data;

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

        public virtual void SaveData(DataSet ds)
        {
            Exception = null;
            AffectedRecords = 0;
            foreach (DataTable data_table in ds.Tables)
            {
                DataTable changes = data_table.GetChanges();
                if (changes == null) continue;
                Table table = new Table(data_table.TableName);
                table.SaveData(changes);
                if (table.Exception != null)
                {
                    Exception = table.Exception;
                    AffectedRecords = 0;
                    return;
                }
                AffectedRecords += table.AffectedRecords;
                data_table.AcceptChanges();
            }
        }
    }
}
