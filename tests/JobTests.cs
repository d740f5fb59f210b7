using System.Data;
using FA.Global;
using Xunit;
using vl = voucherlib.voucherlib;

namespace Tests
{
    /// <summary>One short test per job of the voucher window, through MainApp.Main.</summary>
    public class JobTests
    {
        [Fact]
        public void Job01_StartShowsTheNewestVoucherOfTheUnit_OrTheOneGiven()
        {
            App.Run(frm =>
            {
                Assert.Equal("PXA0000000003", vl.curVoucherID);
                Assert.Equal("KH01", Public.Get_String(frm.txtMa_Kh.Value));
                Assert.Single(vl.ListDataViews[1]);
                Assert.Equal(Message.Str("000"), frm.Text);
            });
            App.Run(frm =>
            {
                Assert.Equal("PXA0000000001", vl.curVoucherID);
                Assert.Equal(2, vl.ListDataViews[1].Count);
            }, "PXA", "PXA0000000001");
        }

        [Fact]
        public void VoucherWindowLabel_TakesTheTextOfItsTag()
        {
            App.Run(frm => Assert.Equal("Loại xuất", frm.Controls.Find("faLabel10", true)[0].Text));
        }
    }
}
