// Processlib.ProcessData: the filter dialog and the two-list window (headers above, the current header's lines below).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace Processlib
{
    public static partial class ProcessData
    {
        static bool AskFilter(out string filter)
        {
            filter = "";
            bool vn = Public.M_LAN == "V";
            FAForm frm = new FAForm { Name = "frmFilter", Text = vn ? "Lọc dữ liệu" : "Filter", ClientSize = new Size(330, 150), FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent };
            FADateTime d1 = new FADateTime { Name = "txtNgay_Ct1", Location = new Point(120, 12), Width = 100, Value = DfDFrom };
            FADateTime d2 = new FADateTime { Name = "txtNgay_Ct2", Location = new Point(120, 40), Width = 100, Value = DfDTo };
            FATextBox kh = new FATextBox { Name = "txtMa_kh", Location = new Point(120, 68), Width = 100, Value = DfMa_kh, Visible = Ma_Kh_Visible };
            FAButton ok = new FAButton { Text = vn ? "Nhận" : "OK", DialogResult = DialogResult.OK, Location = new Point(120, 110) };
            FAButton cancel = new FAButton { Text = vn ? "Hủy" : "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, 110) };
            frm.Controls.AddRange(new Control[] {
                new FALabel { Text = vn ? "Từ ngày" : "Date from", Location = new Point(12, 15), AutoSize = true }, d1,
                new FALabel { Text = vn ? "Đến ngày" : "Date to", Location = new Point(12, 43), AutoSize = true }, d2,
                new FALabel { Text = vn ? "Mã khách" : "Customer", Location = new Point(12, 71), AutoSize = true, Visible = Ma_Kh_Visible }, kh, ok, cancel });
            frm.AcceptButton = ok;
            frm.CancelButton = cancel;
            if (frm.ShowDialog() != DialogResult.OK)
                return false;
            if (Public.Get_DateTime(d1.Value) != Public.GetEmptyDate())
                filter += " AND ngay_ct >= '" + Public.Convert_to_en_US(d1.Value) + "'";
            if (Public.Get_DateTime(d2.Value) != Public.GetEmptyDate())
                filter += " AND ngay_ct <= '" + Public.Convert_to_en_US(d2.Value) + "'";
            string ma_kh = Public.Get_String(kh.Value).Trim();
            if (Ma_Kh_Visible && ma_kh != "")
                filter += " AND ma_kh LIKE '%" + ma_kh.Replace("'", "''") + "%'";
            return true;
        }

        static bool Browse(DataView ph, DataView ct)
        {
            ph.Table.ColumnChanged += (s, e) =>
            {
                if (e.Column.ColumnName != "tag")
                    return;
                int tag = Public.Get_Int(e.Row["tag"]);
                if (tag != 0 && !MultiSelect)
                    foreach (DataRow r in ph.Table.Rows)
                        if (r != e.Row && Public.Get_Int(r["tag"]) != 0) r["tag"] = 0;
                if (AutoSelectCt)
                    foreach (DataRow r in ct.Table.Select("stt_rec = '" + Public.Get_String(e.Row["stt_rec"]).Replace("'", "''") + "'"))
                        r["tag"] = tag;
            };
            ct.Table.ColumnChanging += (s, e) =>
            {
                if (e.Column.ColumnName != "so_luong" || !e.Row.HasVersion(DataRowVersion.Original))
                    return;
                decimal open = Public.Get_Decimal(e.Row["so_luong", DataRowVersion.Original]);
                decimal v = Public.Get_Decimal(e.ProposedValue);
                e.ProposedValue = v < 0 ? 0 : v > open ? open : v;
            };

            bool vn = Public.M_LAN == "V";
            FAForm frm = new FAForm { Name = "frmProcessData", Text = vn ? "Chọn chứng từ" : "Choose vouchers", Size = new Size(900, 600), StartPosition = FormStartPosition.CenterParent };
            FAGrid grdPh = NewGrid("grdPh", ph);
            FAGrid grdCt = NewGrid("grdCt", ct);
            grdPh.Dock = DockStyle.Top;
            grdPh.Height = 250;
            grdCt.Dock = DockStyle.Fill;
            grdCt.Visible = List2Browse;
            grdPh.CurrentCellChanged += (s, e) =>
            {
                DataRowView h = grdPh.Rows[grdPh.Row].DataSource as DataRowView;
                ct.RowFilter = "stt_rec = '" + (h == null ? "" : Public.Get_String(h["stt_rec"]).Replace("'", "''")) + "'";
            };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            FAButton ok = new FAButton { Text = vn ? "Nhận" : "OK", DialogResult = DialogResult.OK, Location = new Point(10, 8) };
            FAButton cancel = new FAButton { Text = vn ? "Hủy" : "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(95, 8) };
            bottom.Controls.AddRange(new Control[] { ok, cancel });
            frm.Controls.AddRange(new Control[] { grdCt, grdPh, bottom });
            frm.CancelButton = cancel;
            bool chosen = frm.ShowDialog() == DialogResult.OK;
            grdPh.EndEdit();
            grdCt.EndEdit();
            foreach (DataView v in new[] { ph, ct })
                foreach (DataRowView r in v) r.EndEdit();
            ct.RowFilter = "";
            return chosen;
        }

        // Laid out by Gridid (one layout for both lists: each shows the fields it has); a double click tags or untags the row.
        static FAGrid NewGrid(string name, DataView dv)
        {
            FAGrid g = new FAGrid { Name = name, AllowAddNew = false, AllowDelete = false };
            g.SetDataBinding(dv, null);
            g.SetGridDefine(Gridid);
            for (int i = 1; i < g.Cols.Count; i++)
                if (!dv.Table.Columns.Contains(g.Cols[i].Name)) g.Cols[i].Visible = false;
            g.DoubleClick += (s, e) =>
            {
                DataRowView r = g.Rows[g.Row].DataSource as DataRowView;
                if (r == null) return;
                r["tag"] = Public.Get_Int(r["tag"]) == 0 ? 1 : 0;
                r.EndEdit();
            };
            return g;
        }
    }
}
