using System;
using System.Data;
using FA.Data;

namespace FA.Business
{
    /// <summary>A voucher kind's data: the filters its ReadData applies to the header (Ph) and lines (Ct).</summary>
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

        /// <summary>Writes the changes of every table of the set to the database table of its name.</summary>
        public virtual void SaveData(DataSet ds)
        {
            Exception = null;
            AffectedRecords = 0;
            foreach (DataTable t in ds.Tables)
            {
                DataTable changes = t.GetChanges();
                if (changes == null) continue;
                Table table = new Table(t.TableName);
                table.SaveData(changes);
                if (table.Exception != null)
                {
                    Exception = table.Exception;
                    AffectedRecords = 0;
                    return;
                }
                AffectedRecords += table.AffectedRecords;
                t.AcceptChanges();
            }
        }
    }
}
