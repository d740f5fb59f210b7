/*
 * Keeps the Ctlo table rows of the current voucher (voucherlib.curVoucherID) in step with its
 * detail lines. AddBatchNo sends the detail view and the voucher's Ctlo rows to MgBatch, shows the
 * returned item and batch tables in frmDetail2, and on OK replaces the voucher's Ctlo rows with
 * the batch rows that qualify. DeleteBatchNo, DeleteBatchNotInList and DeleteBlankRows each remove
 * some of the voucher's Ctlo rows: by line, by ma_vt missing from the detail view, or when empty.
 * The other members are a lookup handler that pushes accounts into detail rows, four Check_
 * queries against other tables, and a find box that filters the detail view.
 */
namespace voucher
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using FA.Global;
    using FA.Form;
    using voucherlib;

    public partial class voucher : FA.Form.Control.FAForm
    {
        /// <summary>
        /// Add new batch no
        /// </summary>
        /// <param name="viewmode">True:xem,False: sua</param>
        /// <returns></returns>
        private bool AddBatchNo(bool viewmode)
        {
            // ListDataViews[1] is the detail view; it is also scanned by DeleteBatchNotInList and
            // filtered by txbFind_TextChanged.
            DataView dv = voucherlib.ListDataViews[1];
            DataTable dtLo = voucherlib.dsVoucher.Tables["Ctlo"];

            DataView dvLo = new DataView(dtLo);
            // Limits the view to the current voucher's Ctlo rows; the same filter is set again
            // before the delete loop.
            dvLo.RowFilter = "stt_rec = '" + voucherlib.curVoucherID + "'";

            #region ExportData

            DataSet ds;
            ds = MgBatch.MgBatch.GetItemBatch (voucherlib.Ma_Ct, dv, dvLo, viewmode); 

            // A null dataset ends the method with true, without showing a window or touching Ctlo.
            if (ds == null)
                return true;
            DataTable dtItem = ds.Tables["item"];
            DataTable dtBatch = ds.Tables["batch"];

            DataView dvItem = new DataView(dtItem);
            DataView dvBatch = new DataView(dtBatch);

            // The views, grid ids and mode are set through the type itself, before the instance is
            // created.
            MgBatch.frmDetail2.dv = dvItem;
            MgBatch.frmDetail2.dvCt = dvBatch;
            MgBatch.frmDetail2.gridid = "ItemLo";
            MgBatch.frmDetail2.grididCt = "ItemLoCt";
            MgBatch.frmDetail2.M_MODE = voucherlib.M_MODE;
            MgBatch.frmDetail2 frmD = new MgBatch.frmDetail2();
            frmD.StartPosition = FormStartPosition.CenterParent;
            frmD.Width = (voucherlib.frmVoucher as voucher).Width;
            frmD.Height = (voucherlib.frmVoucher as voucher).Height;
            frmD.Show();

            #endregion

            #region MODE= U

            // In mode 'U' the window is shown and true is returned with Ctlo left unchanged.
            if (voucherlib.M_MODE == 'U')
                return true;
            #endregion
            #region MODE = A
            // On OK the voucher's existing Ctlo rows are deleted and rebuilt from dtBatch; any
            // other result only removes blank rows and returns false.
            if (frmD.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                #region Delete
                dvLo.RowFilter="stt_rec = '"+voucherlib.curVoucherID +"'";
                string vstt_rec;
                try
                {
                        // Any exception in this loop is swallowed by the empty catch, so the rows
                        // deleted before it stay deleted and the rebuild still runs.
                        foreach (DataRowView rv in dvLo)
                        {
                            vstt_rec = Public.Get_String (rv["stt_rec"]);
                            if (vstt_rec == voucherlib.curVoucherID )
                            {
                                rv.Delete();
                            }
                        }
                    
                       
                }
                catch { }
                #endregion
                #region Copy data from Batch to Detail
                // nxt is 2 for every new row. ln starts at Int16.MinValue (-32768) and grows by 4
                // only when a row is kept, so three kept rows get -32768, -32764 and -32760.
                int nxt = 2;
                int ln = Int16.MinValue;

                // Only batch rows whose stt_rec is the current voucher are copied.
                DataRow[] MyRows = dtBatch.Select("stt_rec = '" + voucherlib.curVoucherID + "'");
                DataRow drLo;
                foreach (DataRow dr in MyRows)
                {
                    drLo = voucherlib.dsVoucher.Tables["Ctlo"].NewRow();

                    drLo["stt_rec"] = voucherlib.curVoucherID;
                    drLo["ln_item"] = dr["ln_item"];

                    drLo["ln"] = ln;
                    drLo["nxt"] = nxt;
                    drLo["ma_kho"] = Public.Get_String(dr["ma_kho"]);
                    string ma_vt = Public.Get_String(dr["ma_vt"]);
                    drLo["ma_vt"] = ma_vt;
                    string ma_lo = Public.Get_String(dr["ma_lo"]);
                    drLo["ma_lo"] = ma_lo;
                    
                    drLo["dvt"] = dr["dvt"];
                    drLo["he_so"] = dr["he_so"];
                    decimal so_luong = Public.Get_Decimal(dr["so_luong"]);
                    drLo["so_luong"] = so_luong;
                    
                    drLo["gia_nt"] = dr["gia_nt"];                    
                    drLo["gia"] = dr["gia"];
                    drLo["tien_nt"] = dr["tien_nt"];
                    drLo["tien"] = dr["tien"];
                    // ma_kh and ngay_nhap come from the header row drvPh, not from the batch row.
                    drLo["ma_kh"] = voucherlib.drvPh["ma_kh"];

                    drLo["ngay_nhap"] = voucherlib.drvPh["ngay_ct"];
                    drLo["ngay_bdsd"] = dr["ngay_bdsd"];
                    drLo["ngay_hhsd"] = dr["ngay_hhsd"];
                    drLo["ngay_sx"] = dr["ngay_sx"];
                    string ma_vi_tri = Public.Get_String(dr["ma_vi_tri"]);
                    drLo["ma_vi_tri"] = ma_vi_tri;
                    drLo["ton13"] = dr["ton13"];
                    drLo["ton14"] = dr["ton14"];
                    drLo["ton_lk"] = dr["ton_lk"];

                    drLo["ok_yn"] = dr["ok_yn"];
                    drLo["dau_tuan"] = dr["dau_tuan"];
                    drLo["po_khsx"] = dr["po_khsx"];

                    // The new row is added only when ma_vt is non-empty, ma_lo or ma_vi_tri is
                    // non-empty, and so_luong is non-zero; otherwise it is dropped unattached.
                    if (ma_vt != "" && (ma_lo != "" || ma_vi_tri !="") && so_luong != 0)
                    {
                        voucherlib.dsVoucher.Tables["Ctlo"].Rows.Add(drLo);                        
                        ln += 4;
                    }							
                }
                DeleteBlankRows();
                #endregion

            }
            else
            {
                DeleteBlankRows();
                return false;
            }

            // Returns false when t_opened sums to non-zero over the items, or when the largest
            // ok_yn among the voucher's batch rows is 0. For example, a t_opened sum of 0 with a
            // largest ok_yn of 1 gives true.
            if (Public.Get_Int(dtItem.Compute("SUM(t_opened)", "1=1")) != 0 || Public.Get_Int(dtBatch.Compute("MAX(ok_yn)", "stt_rec = '" + voucherlib.curVoucherID + "'")) == 0)
                return false;
            else
                return true;
            #endregion
        }
        /// <summary>
        /// Delete Record match  m_nb_item eq ln_item 
        /// </summary>
        /// <param name="pln_item"></param>
        public void DeleteBatchNo(int pln_item)
        {
            // Every Ctlo row of the current voucher whose ln_item equals pln_item is deleted; the
            // stt_rec test repeats the view filter.
            DataView dvLo = new DataView(voucherlib.dsVoucher.Tables["Ctlo"]);
            dvLo.RowFilter = "stt_rec = '" + voucherlib.curVoucherID + "'";
            int ln_item;
            string stt_rec;
            foreach (DataRowView rv in dvLo)
            {
                ln_item = Public.Get_Int(rv["ln_item"]);
                stt_rec = Public.Get_String(rv["stt_rec"]);
                if (ln_item == pln_item && stt_rec == voucherlib.curVoucherID )
                {
                    rv.Delete();
                }
            }
           
        }
        /// <summary>
        /// Delete records not match with list
        /// </summary>
        public void DeleteBatchNotInList()
        {
            // Joins the ma_vt of the rows currently visible in the detail view with commas, so
            // detail rows A and B give "A,B". Because enumeration honours the view's RowFilter, a
            // filter set by the find box narrows this list.
            string list = "";
            foreach (DataRowView rv in voucherlib.ListDataViews[1])
            {
                if (list == "")
                    list = Public.Get_String(rv["ma_vt"]);
                else
                    list = list + "," + Public.Get_String(rv["ma_vt"]);
            }
            DataView dvLo = new DataView(voucherlib.dsVoucher.Tables["Ctlo"]);
            dvLo.RowFilter = "stt_rec = '" + voucherlib.curVoucherID + "'";
            int ln_item;
            string stt_rec;
            string ma_vt;
            foreach (DataRowView rv in dvLo)
            {
                ln_item = Public.Get_Int(rv["ln_item"]);
                stt_rec = Public.Get_String(rv["stt_rec"]);
                ma_vt = Public.Get_String(rv["ma_vt"]);
                // A Ctlo row of the voucher is deleted when Strings.InList does not find its ma_vt
                // in the list.
                if ( stt_rec == voucherlib.curVoucherID && !Strings.InList(list, ma_vt))
                {
                    rv.Delete();
                }
            }
	    }
        /// <summary>
        /// Delete blank rows
        /// </summary>
        private void DeleteBlankRows()
        {
            DataView dvLo = new DataView(voucherlib.dsVoucher.Tables["Ctlo"]);
            dvLo.RowFilter = "stt_rec = '" + voucherlib.curVoucherID + "'";

            string stt_rec;
            int ln_item;
            string ma_lo;
            decimal so_luong;
            foreach (DataRowView rv in dvLo)
            {
                stt_rec = Public.Get_String(rv["stt_rec"]);
                ln_item = Public.Get_Int(rv["ln_item"]);
                ma_lo = Public.Get_String(rv["ma_lo"]);
                so_luong = Public.Get_Decimal(rv["so_luong"]);
                // Deletes only when ma_lo is empty and so_luong is zero; unlike the add test,
                // ma_vi_tri is not looked at.
                if (stt_rec == voucherlib.curVoucherID && (ma_lo == "" && so_luong == 0))
                {
                    rv.Delete();
                }
            }
        }
        private void txtma_loainx_Validated(object sender, EventArgs e)
        {
            // Nothing changes in mode 'U'.
            if (voucherlib.M_MODE == 'U')
                return;
            string value = Public.Get_String(txtma_loainx.Value);
            string oldvalue = Public.Get_String(txtma_loainx.OldValue);
            // The lookup runs when the value changed or is empty.
            if (string.Compare(value, oldvalue) != 0 || value == string.Empty)
            {
                LookUpLib lup = new LookUpLib(value, true,true, "loai_gd=2","dmloainx");
                // A null drvReturn leaves the header and the detail rows as they were.
                if (lup.drvReturn != null)
                {
                    value = Public.Get_String(lup.drvReturn["ma_loainx"]);
                    string ten_ct = Public.Get_String(lup.drvReturn["ten_loainx"]);
                    // Each assignment writes the same value to the control on
                    // voucherlib.frmVoucher and to the header row.
                    voucherlib.drvPh["ma_loainx"] = ((voucherlib.frmVoucher as voucher).txtma_loainx.Value = value);
                    voucherlib.drvPh["ten_loainx"] = ((voucherlib.frmVoucher as voucher).txtten_loainx.Value = ten_ct);
                    // tk_no and tk_co are class fields, so they keep the last looked-up accounts
                    // after the handler returns.
                    tk_no = Public.Get_String(lup.drvReturn["tk_no"]);
                    tk_co = Public.Get_String(lup.drvReturn["tk_co"]);
                    if (voucherlib.ListDataViews[1].Count > 0)
                    {
                        foreach (System.Data.DataRowView rv in voucherlib.ListDataViews[1])
                        {
                            rv.BeginEdit();
                            // An empty account leaves the existing ma_nx or tk_vt of the detail
                            // row as it is, so a lookup without accounts does not clear them.
                            if (!tk_no.Equals(""))
                            {
                                rv["ma_nx"] = tk_no;
                            }
                            if (!tk_co.Equals(""))
                            {
                                rv["tk_vt"] = tk_co;
                            }
                            rv.EndEdit();
                        }
                    }
                }
            }
	    }

        /// <summary>
        /// Wraps *, %, [ and ] in brackets so a DataView LIKE pattern treats them literally, and
        /// doubles single quotes so the text stays inside the quoted literal. For example, a%b'c
        /// becomes a[%]b''c. Null or empty input gives an empty string.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        public bool Check_PXA()
        {
            // Returns false when the query yields 1, meaning some phtksx row has stt_rec_pxa equal
            // to the current voucher. Returns true otherwise, including when no row is found.
            string sql = "SELECT 1 FROM phtksx " +
                            "WHERE stt_rec_pxa = '" + SqlText(voucherlib.curVoucherID) + "'";
            Int32 sl = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, sql));
            if (sl == 1)
                return false;
            else
                return true;

	    }

        public bool Check_QC1()
        {
            // Same rule as Check_PXA, over ctqc joined to phqc. The test on b.status in WHERE
            // drops unmatched rows, so only lines whose header status is not '0' count.
            string sql = "SELECT 1 FROM ctqc a left join phqc b ON a.stt_rec = b.stt_rec WHERE b.status <> '0' AND stt_rec_pxa = '" + SqlText(voucherlib.curVoucherID) + "'";
            Int32 sl = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, sql));
            if (sl == 1)
                return false;
            else
                return true;

        }

        public bool Check_DXV()
        {
            // Same rule over ctdxnvl joined to phdxnvl, counting only headers whose status is not
            // '0'.
            string sql = "SELECT 1 FROM ctdxnvl a left join phdxnvl b ON a.stt_rec = b.stt_rec WHERE b.status <> '0' AND stt_rec_pxa = '" + SqlText(voucherlib.curVoucherID) + "'";
            Int32 sl = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, sql));
            if (sl == 1)
                return false;
            else
                return true;

        }

        public bool Check_NL1()
        {
            // Same rule over ctnl1 joined to phnl, counting only headers whose status is not '0'.
            string sql = "SELECT 1 FROM ctnl1 a left join phnl b ON a.stt_rec = b.stt_rec WHERE b.status <> '0' AND stt_rec_pxa = '" + SqlText(voucherlib.curVoucherID) + "'";
            Int32 sl = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, sql));
            if (sl == 1)
                return false;
            else
                return true;

        }

        private void txbFind_TextChanged(object sender, EventArgs e)
	    {
            // The typed text is escaped before it is placed inside the LIKE patterns.
            string textfind = EscapeLikeValue(txbFind.Text);
            // A row matches when the text appears in any of six columns, and it must also belong
            // to the current voucher. The filter is kept in RowFilter, and it also narrows the
            // list DeleteBatchNotInList builds.
            this.RowFilter = "(ma_vt like '%" + textfind + 
                 "%' or ten_vt like '%" + textfind 
                 + "%'  or ma_vv like '%" + textfind 
                 + "%'  or so_ct_pd1 like '%" + textfind
                 + "%'  or so_ct_dxv like '%" + textfind + "%' or so_ct_pnd like '%" + textfind
                 + "%') and stt_rec = '" + voucherlib.curVoucherID + "'";
            voucherlib.ListDataViews[1].RowFilter = RowFilter;
            if (voucherlib.ListDataViews[1].Count > 0)
            {
                // Moves the first detail grid to cell (1, 1) only when some rows still match.
                voucherlib.ListGridDetails[0].Select(1, 1);
            }
	    }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
