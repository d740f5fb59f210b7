// Processlib.ProcessData: the filter dialog and the two-list window (headers above, the current header's lines below).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FA.Global;

namespace Processlib
{
    public static partial class ProcessData
    {
        static bool AskFilter(out string filter)
        {
            filter = "";
            bool vn = Public.M_LAN == "V";
            Form frm = new Form { Text = vn ? "Lọc dữ liệu" : "Filter", ClientSize = new Size(330, 150), FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent };
            DateTimePicker d1 = new DateTimePicker { Name = "txtNgay_Ct1", Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy", Location = new Point(120, 12), Width = 120 };
            DateTimePicker d2 = new DateTimePicker { Name = "txtNgay_Ct2", Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy", Location = new Point(120, 40), Width = 120 };
            TextBox kh = new TextBox { Name = "txtMa_kh", Location = new Point(120, 68), Width = 120, Text = DfMa_kh, Visible = Ma_Kh_Visible };
            if (DfDFrom > d1.MinDate) d1.Value = DfDFrom;
            if (DfDTo > d2.MinDate) d2.Value = DfDTo;
            Button ok = new Button { Text = vn ? "Nhận" : "OK", DialogResult = DialogResult.OK, Location = new Point(120, 110) };
            Button cancel = new Button { Text = vn ? "Hủy" : "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, 110) };
            frm.Controls.AddRange(new Control[] {
                new Label { Text = vn ? "Từ ngày" : "Date from", Location = new Point(12, 15), AutoSize = true }, d1,
                new Label { Text = vn ? "Đến ngày" : "Date to", Location = new Point(12, 43), AutoSize = true }, d2,
                new Label { Text = vn ? "Mã khách" : "Customer", Location = new Point(12, 71), AutoSize = true, Visible = Ma_Kh_Visible }, kh, ok, cancel });
            frm.AcceptButton = ok;
            frm.CancelButton = cancel;
            if (frm.ShowDialog() != DialogResult.OK)
                return false;
            filter = " AND ngay_ct >= '" + Public.Convert_to_en_US(d1.Value.Date) + "' AND ngay_ct <= '" + Public.Convert_to_en_US(d2.Value.Date) + "'";
            if (Ma_Kh_Visible && kh.Text.Trim() != "")
                filter += " AND ma_kh LIKE '%" + kh.Text.Trim().Replace("'", "''") + "%'";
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
            Form frm = new Form { Name = "frmProcessData", Text = vn ? "Chọn chứng từ" : "Choose vouchers", Size = new Size(900, 600), StartPosition = FormStartPosition.CenterParent };
            DataGridView grdPh = NewGrid("grdPh", ph, "tag");
            DataGridView grdCt = NewGrid("grdCt", ct, "tag", "so_luong");
            grdPh.Dock = DockStyle.Top;
            grdPh.Height = 250;
            grdCt.Dock = DockStyle.Fill;
            grdCt.Visible = List2Browse;
            grdPh.CurrentCellChanged += (s, e) =>
            {
                DataRowView h = grdPh.CurrentRow == null ? null : grdPh.CurrentRow.DataBoundItem as DataRowView;
                ct.RowFilter = "stt_rec = '" + (h == null ? "" : Public.Get_String(h["stt_rec"]).Replace("'", "''")) + "'";
            };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button ok = new Button { Text = vn ? "Nhận" : "OK", DialogResult = DialogResult.OK, Location = new Point(10, 8) };
            Button cancel = new Button { Text = vn ? "Hủy" : "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(95, 8) };
            bottom.Controls.AddRange(new Control[] { ok, cancel });
            frm.Controls.AddRange(new Control[] { grdCt, grdPh, bottom });
            frm.CancelButton = cancel;
            bool chosen = frm.ShowDialog() == DialogResult.OK;
            ct.RowFilter = "";
            return chosen;
        }

        static DataGridView NewGrid(string name, DataView dv, params string[] editable)
        {
            DataGridView g = new DataGridView { Name = name, DataSource = dv, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
            g.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn c in g.Columns)
                    c.ReadOnly = Array.IndexOf(editable, c.DataPropertyName) < 0;
            };
            return g;
        }
    }
}
