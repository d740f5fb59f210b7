// MgBatch.frmDetail2: the lines that keep lots above, the current line's lots below; editable in modes 'A'/'E'. Show() is modal.
using System;
using System.Data;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace MgBatch
{
    public class frmDetail2 : FAForm
    {
        public static DataView dv;
        public static DataView dvCt;
        public static string gridid;
        public static string grididCt;
        public static char M_MODE;

        protected readonly FAGrid grdItem = new FAGrid();
        protected readonly FAGrid grdCt = new FAGrid();
        readonly CurrencyManager cm;
        bool busy;

        public frmDetail2()
        {
            bool edit = M_MODE == 'A' || M_MODE == 'E';
            Text = SysMessage.Str(Serial ? "M11" : "M12");
            FAButton ok = new FAButton { Text = Public.M_LAN == "V" ? "Nhận" : "OK", DialogResult = DialogResult.OK };
            FAButton cancel = new FAButton { Text = Public.M_LAN == "V" ? "Hủy" : "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += delegate { grdCt.EndEdit(); BindingContext[dvCt].EndCurrentEdit(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            grdItem.Dock = grdCt.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(grdItem);
            split.Panel2.Controls.Add(grdCt);
            Controls.Add(split);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            grdItem.DataSource = dv;
            grdItem.SetGridDefine(gridid);
            grdItem.AllowEditing = grdItem.AllowAddNew = grdItem.AllowDelete = false;
            dvCt.RowFilter = "ln_item = " + (dv.Count == 0 ? 0 : Public.Get_Int(dv[0]["ln_item"]));
            grdCt.DataSource = dvCt;
            grdCt.SetGridDefine(grididCt);
            grdCt.AllowEditing = grdCt.AllowAddNew = grdCt.AllowDelete = edit;

            cm = (CurrencyManager)BindingContext[dv];
            cm.PositionChanged += delegate { if (cm.Position >= 0) dvCt.RowFilter = "ln_item = " + Public.Get_Int(dv[cm.Position]["ln_item"]); };
            dvCt.Table.TableNewRow += (s, e) => Detail.NewRow(e.Row, dv[cm.Position].Row);
            dvCt.Table.ColumnChanged += (s, e) => { if (!Serial && (e.Column.ColumnName == "ma_lo" || e.Column.ColumnName == "ma_kho")) MgBatch.SetStock(e.Row); };
            dvCt.Table.RowChanged += (s, e) => Recount();
            dvCt.Table.RowDeleted += (s, e) => Recount();
        }

        protected virtual bool Serial { get { return false; } }

        void Recount()
        {
            if (busy) return;
            busy = true;
            try { Detail.Recount(dv.Table, dvCt.Table, Serial); }
            finally { busy = false; }
        }

        public new void Show()
        {
            ShowDialog();
        }
    }
}
