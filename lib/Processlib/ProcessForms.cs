// Processlib.ProcessData: the filter dialog and the two-list window (headers above, the current header's lines below).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Input;
using FA.Form.Control;
using FA.Global;

namespace Processlib
{
    public static partial class ProcessData
    {
        // The lines of the window being shown: a header chosen filters them, a header tagged tags them.
        static DataView lines_view;

        #region --AskFilter() dates and customer
        /// <summary>
        /// On OK this returns true, with filter holding zero or more " AND ..." clauses for the
        /// caller to append after its own condition. On cancel it returns false and filter stays
        /// "".
        /// </summary>
        static bool AskFilter(out string filter)
        {
            filter = "";
            bool vietnamese = Public.M_LAN == "V";
            FAForm frm = new FAForm();
            frm.Text = vietnamese ? "Lọc dữ liệu" : "Filter";
            frm.ClientSize = new Size(330, 150);
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.MaximizeBox = false;
            frm.MinimizeBox = false;
            frm.StartPosition = FormStartPosition.CenterParent;
            FADateTime txtNgay_Ct1 = new FADateTime();
            // The boxes open with the defaults DfDFrom, DfDTo and DfMa_kh.
            PlaceBox(txtNgay_Ct1, "txtNgay_Ct1", 12, DfDFrom);
            FADateTime txtNgay_Ct2 = new FADateTime();
            PlaceBox(txtNgay_Ct2, "txtNgay_Ct2", 40, DfDTo);
            FATextBox txtMa_kh = new FATextBox();
            PlaceBox(txtMa_kh, "txtMa_kh", 68, DfMa_kh);
            txtMa_kh.Visible = Ma_Kh_Visible;
            FAButton btnOk = NewButton(vietnamese ? "Nhận" : "OK", DialogResult.OK, new Point(120, 110));
            FAButton btnCancel = NewButton(vietnamese ? "Hủy" : "Cancel", DialogResult.Cancel, new Point(205, 110));
            FALabel lblMa_kh = NewLabel(vietnamese ? "Mã khách" : "Customer", 71);
            lblMa_kh.Visible = Ma_Kh_Visible;
            frm.Controls.AddRange(new Control[] { NewLabel(vietnamese ? "Từ ngày" : "Date from", 15), txtNgay_Ct1,
                NewLabel(vietnamese ? "Đến ngày" : "Date to", 43), txtNgay_Ct2, lblMa_kh, txtMa_kh, btnOk, btnCancel });
            frm.AcceptButton = btnOk;
            frm.CancelButton = btnCancel;
            // The dialog is disposed on both paths. On the OK path the values are read before it
            // is disposed.
            if (frm.ShowDialog() != DialogResult.OK)
            {
                frm.Dispose();
                return false;
            }
            // A blank date equals GetEmptyDate and adds no clause. Filling only the first box
            // therefore gives the single clause " AND ngay_ct >= '...'".
            if (Public.Get_DateTime(txtNgay_Ct1.Value) != Public.GetEmptyDate())
                filter += " AND ngay_ct >= '" + Public.Convert_to_en_US(txtNgay_Ct1.Value) + "'";
            if (Public.Get_DateTime(txtNgay_Ct2.Value) != Public.GetEmptyDate())
                filter += " AND ngay_ct <= '" + Public.Convert_to_en_US(txtNgay_Ct2.Value) + "'";
            string ma_kh = Public.Get_String(txtMa_kh.Value).Trim();
            // The customer code is ignored when its box is hidden, even if it holds a default
            // value.
            if (Ma_Kh_Visible && ma_kh != "")
                filter += " AND ma_kh LIKE '%" + ma_kh.Replace("'", "''") + "%'";
            frm.Dispose();
            return true;
        }

        /// <summary>
        /// Every box sits at x = 120 with width 100, lined up with the labels at x = 12.
        /// </summary>
        static void PlaceBox(C1TextBox box, string name, int top, object value)
        {
            box.Name = name;
            box.Location = new Point(120, top);
            box.Width = 100;
            box.Value = value;
        }

        static FALabel NewLabel(string text, int top)
        {
            FALabel label = new FALabel();
            label.Text = text;
            label.Location = new Point(12, top);
            label.AutoSize = true;
            return label;
        }

        static FAButton NewButton(string text, DialogResult result, Point location)
        {
            FAButton button = new FAButton();
            button.Text = text;
            button.DialogResult = result;
            button.Location = location;
            return button;
        }
        #endregion

        #region --Browse() the two-list window
        /// <summary>
        /// The line view is kept in lines_view so the header events can filter and tag it. Returns
        /// true only when the window was closed with OK.
        /// </summary>
        static bool Browse(DataView ph, DataView ct)
        {
            lines_view = ct;
            ph.Table.ColumnChanged += new DataColumnChangeEventHandler(Ph_ColumnChanged);
            ct.Table.ColumnChanging += new DataColumnChangeEventHandler(Ct_ColumnChanging);

            bool vietnamese = Public.M_LAN == "V";
            FAForm frm = new FAForm();
            frm.Text = vietnamese ? "Chọn chứng từ" : "Choose vouchers";
            frm.Size = new Size(900, 600);
            frm.StartPosition = FormStartPosition.CenterParent;
            FAGrid grdPh = NewGrid("grdPh", ph);
            FAGrid grdCt = NewGrid("grdCt", ct);
            grdPh.Dock = DockStyle.Top;
            grdPh.Height = 250;
            grdCt.Dock = DockStyle.Fill;
            grdCt.Visible = List2Browse;
            grdPh.CurrentCellChanged += new EventHandler(grdPh_CurrentCellChanged);
            Panel bottom_panel = new Panel();
            bottom_panel.Dock = DockStyle.Bottom;
            bottom_panel.Height = 40;
            FAButton btnOk = NewButton(vietnamese ? "Nhận" : "OK", DialogResult.OK, new Point(10, 8));
            FAButton btnCancel = NewButton(vietnamese ? "Hủy" : "Cancel", DialogResult.Cancel, new Point(95, 8));
            bottom_panel.Controls.AddRange(new Control[] { btnOk, btnCancel });
            frm.Controls.AddRange(new Control[] { grdCt, grdPh, bottom_panel });
            frm.CancelButton = btnCancel;
            bool chosen = frm.ShowDialog() == DialogResult.OK;
            // Pending grid and row edits are ended whatever button closed the window, so tags and
            // quantities typed but not committed reach the tables.
            grdPh.EndEdit();
            grdCt.EndEdit();
            foreach (DataRowView header_row in ph)
                header_row.EndEdit();
            foreach (DataRowView line_row in ct)
                line_row.EndEdit();
            frm.Dispose();
            // Clearing the filter hands the caller every line again, not just those of the last
            // header shown.
            ct.RowFilter = "";
            return chosen;
        }

        /// <summary>
        /// In single-select mode, tagging one header sets every other tagged header's tag to 0.
        /// Each of those assignments raises this handler again with tag 0, so with AutoSelectCt the
        /// old header's lines are untagged as well.
        /// </summary>
        static void Ph_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName != "tag")
                return;
            int tag = Public.Get_Int(e.Row["tag"]);
            if (tag != 0 && !MultiSelect)
            {
                foreach (DataRow header_row in e.Row.Table.Rows)
                {
                    if (header_row != e.Row && Public.Get_Int(header_row["tag"]) != 0)
                        header_row["tag"] = 0;
                }
            }
            if (AutoSelectCt)
            {
                string stt_rec = Public.Get_String(e.Row["stt_rec"]).Replace("'", "''");
                // Select runs on the whole line table, not the filtered view, so lines are tagged
                // even when their header is not the current one.
                foreach (DataRow line_row in lines_view.Table.Select("stt_rec = '" + stt_rec + "'"))
                    line_row["tag"] = tag;
            }
        }

        // A line's quantity stays between 0 and the quantity still open.
        static void Ct_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Only rows that have an Original version are bounded, so lines added in memory accept
            // any quantity. For example, with an Original quantity of 10, typing 12 stores 10 and
            // typing -3 stores 0.
            if (e.Column.ColumnName != "so_luong" || !e.Row.HasVersion(DataRowVersion.Original))
                return;
            decimal so_luong_open = Public.Get_Decimal(e.Row["so_luong", DataRowVersion.Original]);
            decimal so_luong = Public.Get_Decimal(e.ProposedValue);
            e.ProposedValue = so_luong < 0 ? 0 : so_luong > so_luong_open ? so_luong_open : so_luong;
        }

        /// <summary>
        /// Moving to another header row refilters the lines to that header. With no header row the
        /// filter is stt_rec = '', which shows only lines with an empty stt_rec.
        /// </summary>
        static void grdPh_CurrentCellChanged(object sender, EventArgs e)
        {
            FAGrid grdPh = (FAGrid)sender;
            DataRowView header_row = grdPh.Rows[grdPh.Row].DataSource as DataRowView;
            string stt_rec = "";
            if (header_row != null)
                stt_rec = Public.Get_String(header_row["stt_rec"]).Replace("'", "''");
            lines_view.RowFilter = "stt_rec = '" + stt_rec + "'";
        }

        // Laid out by Gridid (one layout for both lists: each shows the fields it has); a double click tags or untags the row.
        static FAGrid NewGrid(string name, DataView view)
        {
            // Adding and deleting rows is switched off, so the user can only tag rows and edit
            // cells.
            FAGrid grid = new FAGrid();
            grid.Name = name;
            grid.AllowAddNew = false;
            grid.AllowDelete = false;
            grid.SetDataBinding(view, null);
            grid.SetGridDefine(Gridid);
            // The loop starts at 1, leaving the first column untouched. Any layout column missing
            // from this view's table is hidden.
            for (int i = 1; i < grid.Cols.Count; i++)
            {
                if (!view.Table.Columns.Contains(grid.Cols[i].Name))
                    grid.Cols[i].Visible = false;
            }
            grid.DoubleClick += new EventHandler(grid_DoubleClick);
            return grid;
        }

        static void grid_DoubleClick(object sender, EventArgs e)
        {
            FAGrid grid = (FAGrid)sender;
            DataRowView row = grid.Rows[grid.Row].DataSource as DataRowView;
            if (row == null)
                return;
            // Any nonzero tag becomes 0, and 0 becomes 1. EndEdit commits the change so it is not
            // left pending on the row view.
            row["tag"] = Public.Get_Int(row["tag"]) == 0 ? 1 : 0;
            row.EndEdit();
        }
        #endregion
    }
}
