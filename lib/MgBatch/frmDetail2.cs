// The lot window: the lines above, the current line's lots below; editable in modes 'A'/'E'.
using System;
using System.Data;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace MgBatch
{
    /// <summary>
    /// Shows the lines of dv in the upper grid and, below, the dvCt rows whose ln_item is the
    /// selected line's. The constructor reads the static views, grid ids and mode, so they must be
    /// set before the window is created, and dv needs at least one row. While the window is open,
    /// events on dvCt's table fill new rows from the current line, refresh lot stock and recount
    /// dv's table.
    /// </summary>
    public class frmDetail2 : FAForm
    {
        public static DataView dv;
        public static DataView dvCt;
        public static string gridid;
        public static string grididCt;
        public static char M_MODE;

        protected readonly FAGrid grdItem = new FAGrid();
        protected readonly FAGrid grdCt = new FAGrid();
        readonly CurrencyManager lines;
        bool busy;

        public frmDetail2()
        {
            // Serial is virtual, so the serial subclass's override already applies in this base
            // constructor.
            Text = SysMessage.Str(Serial ? "M11" : "M12");
            FAButton cmdOk = new FAButton();
            FAButton cmdCancel = new FAButton();
            cmdOk.Text = Public.M_LAN == "V" ? "Nhận" : "OK";
            cmdCancel.Text = Public.M_LAN == "V" ? "Hủy" : "Cancel";
            cmdOk.DialogResult = DialogResult.OK;
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdOk.Click += new EventHandler(this.cmdOk_Click);
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.AddRange(new Control[] { cmdCancel, cmdOk });
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            grdItem.Dock = grdCt.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(grdItem);
            split.Panel2.Controls.Add(grdCt);
            Controls.Add(split);
            Controls.Add(buttons);
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;

            grdItem.DataSource = dv;
            grdItem.SetGridDefine(gridid);
            grdItem.AllowEditing = grdItem.AllowAddNew = grdItem.AllowDelete = false;
            dvCt.RowFilter = "ln_item = " + Public.Get_Int(dv[0]["ln_item"]);
            grdCt.DataSource = dvCt;
            grdCt.SetGridDefine(grididCt);
            grdCt.AllowEditing = grdCt.AllowAddNew = grdCt.AllowDelete = M_MODE == 'A' || M_MODE == 'E';

            // The currency manager for dv follows the selected line; its PositionChanged refilters
            // the lower grid.
            lines = (CurrencyManager)BindingContext[dv];
            lines.PositionChanged += new EventHandler(this.lines_PositionChanged);
            dvCt.Table.TableNewRow += new DataTableNewRowEventHandler(this.dvCt_TableNewRow);
            dvCt.Table.ColumnChanged += new DataColumnChangeEventHandler(this.dvCt_ColumnChanged);
            dvCt.Table.RowChanged += new DataRowChangeEventHandler(this.dvCt_RowChanged);
            // Deletions share the handler, so removing a row recounts too.
            dvCt.Table.RowDeleted += new DataRowChangeEventHandler(this.dvCt_RowChanged);
        }

        protected virtual bool Serial { get { return false; } }

        void cmdOk_Click(object sender, EventArgs e)
        {
            // Commits the edit in progress so the last typed value is in its row, and recounted,
            // before the dialog closes with OK.
            grdCt.EndEdit();
            BindingContext[dvCt].EndCurrentEdit();
        }

        void lines_PositionChanged(object sender, EventArgs e)
        {
            dvCt.RowFilter = "ln_item = " + Public.Get_Int(dv[lines.Position]["ln_item"]);
        }

        void dvCt_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            Detail.NewRow(e.Row, dv[lines.Position].Row);
        }

        void dvCt_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (!Serial && (e.Column.ColumnName == "ma_lo" || e.Column.ColumnName == "ma_kho"))
                MgBatch.SetStock(e.Row);
        }

        void dvCt_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // busy blocks re-entry: Recount writes ok_yn on dvCt's rows, which raises RowChanged
            // again.
            if (busy)
                return;
            busy = true;
            try
            {
                Detail.Recount(dv.Table, dvCt.Table, Serial);
            }
            finally
            {
                busy = false;
            }
        }

        /// <summary>
        /// Hides Form.Show so calls on this type open the window modally; a call through a Form
        /// reference still runs the base Show.
        /// </summary>
        public new void Show()
        {
            ShowDialog();
        }
    }
}
