using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;
using vl = voucherlib.voucherlib;

namespace Tests
{
    /// <summary>Jobs 2 (browse), 3 (new voucher and save) and 6 (cancel) through MainApp.Main, and the rules they rest on.</summary>
    public class BrowseSaveTests
    {
        static T Ctl<T>(Form frm, string name) where T : Control
        {
            return (T)frm.Controls.Find(name, true)[0];
        }

        [Fact]
        public void Job02_BrowseMovesHeaderAndLines_FindFiltersLines_CheckShowsLinkColumns()
        {
            App.Run(frm =>
            {
                FAGrid g = vl.ListGridDetails[0];
                vl.vlib.DoAction(9);
                Assert.Equal("PXA0000000001", vl.curVoucherID);
                Assert.Equal("NV01", Public.Get_String(frm.txtMa_Kh.Value).Trim());
                Assert.Equal(3, g.Rows.Count);
                vl.vlib.DoAction(11);
                Assert.Equal("KH02", Public.Get_String(frm.txtMa_Kh.Value).Trim());
                Assert.Equal("USD", Public.Get_String(Ctl<FATextBox>(frm, "txtMa_Nt").Value).Trim());
                vl.vlib.DoAction(12);
                vl.vlib.DoAction(10);
                Assert.Equal("PXA0000000002", vl.curVoucherID);
                App.Answer(DialogResult.OK, f =>
                {
                    DataGridView list = (DataGridView)f.Controls[0];
                    list.CurrentCell = list.Rows[0].Cells[0];
                });
                App.WithDialogs(() => vl.vlib.DoAction(8));
                Assert.Equal("PXA0000000001", vl.curVoucherID);
                Assert.Equal("VAI01", Public.Get_String(g[1, g.Cols["ma_vt"].Index]));

                Ctl<FATextBox>(frm, "txbFind").Text = "chỉ";
                Assert.Equal(2, g.Rows.Count);
                Assert.Equal("CHI01", Public.Get_String(g[1, g.Cols["ma_vt"].Index]));
                Ctl<FATextBox>(frm, "txbFind").Text = "";
                Assert.Equal(3, g.Rows.Count);

                FACheckBox hide = Ctl<FACheckBox>(frm, "txbHide_col_yn");
                hide.Checked = true;
                Assert.True(g.Cols["so_ct_pd1"].Visible && g.Cols["so_ct_dxv"].Visible);
                hide.Checked = false;
                Assert.False(g.Cols["so_ct_pd1"].Visible || g.Cols["so_ct_dxv"].Visible);
                Assert.Empty(App.Unexpected);
            });
        }
    }
}
