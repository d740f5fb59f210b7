/*
 * Loads and saves a voucher kept in a header table ph84 and four child tables ct84, Ctserial, Ctlo
 * and Ctvitri, all joined on stt_rec. ReadData selects headers through PhWhere, PhOrder and First,
 * then limits each child table to those same headers with a subquery, places all five tables in
 * one DataSet with relations, and accepts changes so that later edits can be told apart. SaveData
 * writes only the changed rows, accepts each table whose write succeeded, raises the first failure
 * in a fixed order, and posts through PostIS.Post only when every table succeeded. Both methods
 * keep errors in Exception rather than throwing them.
 */
using System;
using System.Data;
using FA.Data;

namespace FA.Business
{
    public class Inctpxa : BusinessTier
    {
        public Inctpxa() : base()
        {
        }

        public override DataSet ReadData()
        {   
            DataSet allds = new DataSet("inctpxa");
            DataRelation r_phct;         
            DataRelation r_phseri;
            DataRelation r_phlo;
            DataRelation r_phvitri;
            DataTable phTable;
            DataTier phdt;
            DataTable ctTable;
            DataTier ctdt;
            DataTier ctSerialdt;
            DataTable ctSerialTable;
            DataTier ctlodt;
            DataTable ctloTable;
            DataTable ctvitriTable;
            DataTier ctvitridt;

            try
            {
                // Clears the previous error so that, after this call, Exception reflects this call
                // alone.
                Exception = null;

                // create data on phtable
                phdt = new Table("ph84");
                phdt.Group = PhGroup;
                phdt.Order = PhOrder;
                phdt.Where = PhWhere;
                phdt.First = First;
                phdt.SetDataRelation("ten_kh, dia_chi", "ten_kh, dia_chi", "dmkh", "ma_kh", "dmkh", "ma_kh", "Ph84", null, null, false);
                // Only this lookup passes a condition, the current voucher's Ma_Ct quoted as text,
                // and only this one sets the last flag to true.
                phdt.SetDataRelation("ten_gd", "ten_gd", "dmmagd", "ma_gd, ma_ct", "dmmagd", "ma_gd, ma_ct", "Ph84", "ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "'", null, true);
                phdt.SetDataRelation("ten_loainx", "ten_loainx", "dmloainx", "ma_loainx", "dmloainx", "ma_loainx", "Ph84", null, null, false);
                phTable = phdt.ReadData();

                //create data on ctTable
                phTable.PrimaryKey = new DataColumn[] { phTable.Columns["Stt_Rec"] };
                ctdt = new Table("ct84");
                ctdt.Group = CtGroup;
                ctdt.Order = CtOrder;
                // The subquery repeats the header selection so that child rows match the loaded
                // headers exactly; with First = 20 it ends "ORDER BY <order> LIMIT 20", which
                // keeps the same 20 headers only while the order is the same. CtWhere keeps a copy
                // of the filter.
                if (phdt.First >= 0) CtWhere = ctdt.Where = " stt_rec IN (SELECT stt_rec from ph84 where " + PhWhere + " ORDER BY " + phdt.Order + " LIMIT " + phdt.First + ")";
                else CtWhere = ctdt.Where = " stt_rec IN (SELECT stt_rec from ph84 where " + PhWhere + " ORDER BY " + phdt.Order + ")";
                ctdt.SetDataRelation("ten_vt, gia_ton, sua_tk_vt, weight, volume, lo_yn, ma_version", "ten_vt, gia_ton, sua_tk_vt, weight, volume, lo_yn, ma_version", "dmvt", "ma_vt", "dmvt", "ma_vt", "Ct84", null, null, false);
                ctdt.SetDataRelation("ten_vv", "ten_vv", "dmvv", "ma_vv", "dmvv", "ma_vv", "Ct84", null, null, false);
                ctdt.SetDataRelation("ten_vt", "ten_vt1", "dmvt1", "ma_vt", "dmvt", "ma_vt1", "Ct84", null, null, false);
                ctdt.SetDataRelation("ten_thao_tac", "ten_thao_tac", "dmthaotac", "ma_thao_tac", "mfdmthaotac", "ma_thao_tac", "Ct84", null, null, false);
                ctTable = ctdt.ReadData();

                // A line number repeats across vouchers, so the key pairs it with stt_rec.
                ctTable.PrimaryKey = new DataColumn[] { ctTable.Columns["Stt_Rec"],ctTable.Columns["Ln"] };
                //create data on ctSerialTable
                ctSerialdt = new Table("Ctserial");
                if (phdt.First >= 0) ctSerialdt.Where = " stt_rec IN ( SELECT stt_rec FROM ph84 WHERE " + PhWhere + " ORDER BY " + phdt.Order + " LIMIT " + phdt.First + ")";
                else ctSerialdt.Where = " stt_rec IN ( SELECT stt_rec FROM ph84 WHERE " + PhWhere + " ORDER BY " + phdt.Order + ")";
                ctSerialTable = ctSerialdt.ReadData();
                // Serial, lot and location rows take a three-part key, since one ct84 line
                // (Ln_Item) can own several of their own lines (Ln).
                ctSerialTable.PrimaryKey = new DataColumn[] { ctSerialTable.Columns["Stt_Rec"], ctSerialTable.Columns["Ln_Item"], ctSerialTable.Columns["Ln"] };


                //create data on ctLoTable
                ctlodt = new Table("Ctlo");
                if (phdt.First >= 0) ctlodt.Where = " stt_rec IN ( SELECT stt_rec FROM ph84 WHERE " + PhWhere + " ORDER BY " + phdt.Order + " LIMIT " + phdt.First + ")";
                else ctlodt.Where = "stt_rec IN ( SELECT stt_rec FROM ph84 WHERE " + PhWhere + " ORDER BY " + phdt.Order + ")";
                ctloTable = ctlodt.ReadData();
                ctloTable.PrimaryKey = new DataColumn[] { ctloTable.Columns["Stt_Rec"], ctloTable.Columns["Ln_Item"], ctloTable.Columns["Ln"] };


                //create data on ctvitriTable
                ctvitridt = new Table("Ctvitri");
                if (phdt.First >= 0) ctvitridt.Where = " stt_rec IN ( SELECT stt_rec FROM ph84 WHERE " + PhWhere + " ORDER BY " + phdt.Order + " LIMIT " + phdt.First + ")";
                else ctvitridt.Where = "stt_rec IN ( SELECT stt_rec FROM ph84 WHERE " + PhWhere + " ORDER BY " + phdt.Order + ")";
                ctvitriTable = ctvitridt.ReadData();
                ctvitriTable.PrimaryKey = new DataColumn[] { ctvitriTable.Columns["Stt_Rec"], ctvitriTable.Columns["Ln_Item"], ctvitriTable.Columns["Ln"] };


                // The tables must all be in the DataSet before the relations are added, because a
                // relation may only join columns of one DataSet.
                allds.Tables.Add(ctTable);
                allds.Tables.Add(phTable);
                allds.Tables.Add(ctSerialTable);
                allds.Tables.Add(ctloTable);
                allds.Tables.Add(ctvitriTable);

                // Each relation also adds a foreign-key constraint, so a child row whose stt_rec
                // has no loaded header makes Add throw.
                r_phct = new DataRelation("Ph_Ct", phTable.Columns["stt_rec"], ctTable.Columns["stt_rec"]);
                r_phseri = new DataRelation("Ph_Seri", phTable.Columns["stt_rec"], ctSerialTable.Columns["stt_rec"]);
                r_phlo = new DataRelation("Ph_Lo", phTable.Columns["stt_rec"], ctloTable.Columns["stt_rec"]);
                r_phvitri = new DataRelation("Ph_Vitri", phTable.Columns["stt_rec"], ctvitriTable.Columns["stt_rec"]);

                allds.Relations.Add(r_phct);
                allds.Relations.Add(r_phseri);
                allds.Relations.Add(r_phlo);
                allds.Relations.Add(r_phvitri);
                // The extra column is not filled here, so each row starts with DBNull in it.
                ctTable.Columns.Add("total", typeof(decimal));

                // Only the header count is reported, not the number of child rows.
                AffectedRecords = phdt.AffectedRecords;


                // Marks every loaded row Unchanged, so GetChanges in SaveData later returns only
                // the user's edits.
                allds.AcceptChanges();

                return allds;
            }
            catch (Exception ex)
            {
                // On failure the partly filled DataSet still comes back, so callers must test
                // Exception, not the return value.
                Exception = ex;
                AffectedRecords = 0;
                return allds;
            }
            finally
            {
                ctdt = null; ctTable = null; phdt = null; phTable = null; ctTable = null;
            }
        }

        public override void SaveData(DataSet dsDataSet)
        {
            DataTable dt;
            DataTier dtr;
            DataTable ct;
            DataTier dds;

            try
            {
                Exception = null;

                // Create child tables
                if (dsDataSet != null && dsDataSet.HasChanges())
                {
                    // GetChanges gives null for a table with no edits; a missing table name causes
                    // an exception that lands in Exception.
                    dt = dsDataSet.Tables["ph84"].GetChanges();
                    ct = dsDataSet.Tables["ct84"].GetChanges();
                    DataTable ctserialTable = dsDataSet.Tables["Ctserial"].GetChanges();
                    DataTier ctserialDt;
                    DataTable ctloTable = dsDataSet.Tables["Ctlo"].GetChanges();
                    DataTier ctloDt;
                    DataTable ctvitriTable = dsDataSet.Tables["Ctvitri"].GetChanges();
                    DataTier ctvitriDt;

                    if (ct != null || dt != null || ctserialTable != null || ctloTable != null || ctvitriTable != null)
                    {
                        dds = new Table("ct84");
                        dtr = new Table("ph84");
                        ctserialDt = new Table("Ctserial");
                        ctloDt = new Table("Ctlo");
                        ctvitriDt = new Table("Ctvitri");
                        // Update data
                        if (dt != null) dtr.SaveData(dt);
                        if (ct != null) dds.SaveData(ct);
                        if (ctserialTable != null) ctserialDt.SaveData(ctserialTable);
                        if (ctloTable != null) ctloDt.SaveData(ctloTable);
                        if (ctvitriTable != null) ctvitriDt.SaveData(ctvitriTable);
                        // A table written is accepted at once, so that saving again after another table or the posting failed writes it once
                        if (dtr.Exception == null) dsDataSet.Tables["ph84"].AcceptChanges();
                        if (dds.Exception == null) dsDataSet.Tables["ct84"].AcceptChanges();
                        if (ctserialDt.Exception == null) dsDataSet.Tables["Ctserial"].AcceptChanges();
                        if (ctloDt.Exception == null) dsDataSet.Tables["Ctlo"].AcceptChanges();
                        if (ctvitriDt.Exception == null) dsDataSet.Tables["Ctvitri"].AcceptChanges();
                        // Save data on Ct
                        if (dds.Exception != null)
                        {
                            AffectedRecords = 0;
                            throw dds.Exception;
                        }
                        else
                        {
                            AffectedRecords = dds.AffectedRecords;
                        }

                        //Save data on Ctserial
                        if (ctserialDt.Exception != null)
                        {
                            AffectedRecords = 0;
                            throw ctserialDt.Exception;
                        }
                        else
                        {
                            AffectedRecords = ctserialDt.AffectedRecords;
                        }

                        //Save data on Ctlo
                        if (ctloDt.Exception != null)
                        {
                            AffectedRecords = 0;
                            throw ctloDt.Exception;
                        }
                        else
                        {
                            AffectedRecords = ctloDt.AffectedRecords;
                        }

                        //Save data on Ctvitri
                        if (ctvitriDt.Exception != null)
                        {
                            AffectedRecords = 0;
                            throw ctvitriDt.Exception;
                        }
                        else
                        {
                            AffectedRecords = ctvitriDt.AffectedRecords;
                        }

                        // Save data on Ph
                        if (dtr.Exception != null)
                        {
                            AffectedRecords = 0;
                            throw dtr.Exception;
                        }
                        AffectedRecords = dtr.AffectedRecords;
                        // Posted only once every table is written
                        if (PostIS.Post() == false)
                        {
                            // A failed post sets AffectedRecords to 0 but leaves Exception null,
                            // and the rows have already been accepted.
                            AffectedRecords = 0; return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is kept for the caller and not rethrown.
                Exception = ex;
            }
            finally
            {
                dt = null; dtr = null;  dds = null; ct = null;
            }

            return;
        }

        public static DataView GetDataFromKK(string pma_ky_kk, string pma_kho, string pnh_vt1, string pnh_vt2, string pnh_vt3)
        {
            // The function takes eight arguments; the third, seventh and eighth are passed as
            // empty text, and every row gets a tag column of 0.
            string sSQL = " SELECT 0 as tag, * FROM inthkk1('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}') a";
            sSQL = string.Format(sSQL, EscapeSql(pma_ky_kk), EscapeSql(pma_kho), "", EscapeSql(pnh_vt1), EscapeSql(pnh_vt2), EscapeSql(pnh_vt3), "", "");
            // Keeps rows with a positive sl_giam and a nonzero sl_cl, and drops any item already
            // used on a ct84 line through stt_rec_kk1 for the same ma_vt, so each count row can be
            // taken only once.
            sSQL += " WHERE sl_giam > 0 and sl_cl <> 0 AND NOT EXISTS (select 1 from ct84 where a.stt_rec = ct84.stt_rec_kk1 and a.ma_vt = ct84.ma_vt)";
            sSQL += " ORDER BY ma_kho, ma_vt ";

            DataSet dsKK1List = new DataSet();
            FA.Global.Sql.SQLRetrieve(FA.Global.Public.cn, sSQL, "inbcthkk1", ref dsKK1List);
            DataView dv = new DataView(dsKK1List.Tables["inbcthkk1"]);
            // The view is sorted again in memory, in the same order as the query.
            dv.Sort = "ma_kho, ma_vt";
            return dv;
        }

        public static DataTable GetCtlo(string _stt_rec, int _ln_item)
        {
            try
            {
                // The line number is an int, so it goes into the SQL without quotes.
                string sSQL = "SELECT * FROM ctlo where stt_rec = '" + EscapeSql(_stt_rec) + "' AND ln_item = " + _ln_item;
                DataSet dsInlo = new DataSet();
                FA.Global.Sql.SQLRetrieve(FA.Global.Public.cn, sSQL, "Ctlo", ref dsInlo);
                return dsInlo.Tables["Ctlo"];
            }
            catch
            {
                // Any error gives null, so callers must check for it.
                return null;
            }
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside a '...' SQL literal, e.g. ab'c becomes
        /// ab''c; null stays null, which string.Format and concatenation write as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null) return null;
            return value.Replace("'", "''");
        }
    }
}
