/*
 * Starts the voucher window and the login dialog to check which vouchers and lines the window
 * loads, the texts of its labels and title, that a wrong password is refused, and how a user's
 * branch rights narrow the ph84 rows that GetPhWhere selects. Tests that change system or data
 * rows set them back in a finally block.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Global;
using Xunit;
using Message = FA.Global.Message;
using vl = voucherlib.voucherlib;

namespace Tests
{
    /// <summary>Start and log in through MainApp.Main, and the rules it rests on.</summary>
    public class StartLoginTests
    {
        [Fact]
        public void StartShowsTheNewestVouchersOfTheUnit_OrTheOneGiven()
        {
            Public.CreateConnetion();
            object count = Sql.SQLExecuteScalar(Public.syscn, "SELECT m_sl_ct0 FROM dmct WHERE ma_ct = 'PXA'");
            // With m_sl_ct0 set to 2, only the two newest vouchers are loaded, oldest first, and
            // the last one is shown; finally writes back the old value read above.
            Sql.SQLExecuteNonQuery(Public.syscn, "UPDATE dmct SET m_sl_ct0 = 2 WHERE ma_ct = 'PXA'");
            try
            {
                App.Run(frm =>
                {
                    Assert.Equal("PXA0000000003", vl.curVoucherID);
                    Assert.Equal(new[] { "PXA0000000002", "PXA0000000003" }, vl.ListDataViews[0].Cast<DataRowView>().Select(r => (string)r["stt_rec"]));
                    Assert.Equal("KH01", Public.Get_String(frm.txtMa_Kh.Value));
                    Assert.Single(vl.ListDataViews[1]);
                    Assert.Equal(Message.Str("000"), frm.Text);
                });
            }
            finally { Sql.SQLExecuteNonQuery(Public.syscn, "UPDATE dmct SET m_sl_ct0 = " + Public.Get_Int(count) + " WHERE ma_ct = 'PXA'"); }
            // Given a voucher id, the window opens on that voucher instead, with its two lines.
            App.Run(frm =>
            {
                Assert.Equal("PXA0000000001", vl.curVoucherID);
                Assert.Equal(2, vl.ListDataViews[1].Count);
            }, "PXA", "PXA0000000001");
        }

        [Fact]
        public void VoucherWindowLabel_TakesTheTextOfItsTag()
        {
            App.Run(frm =>
            {
                Assert.Equal("Loại xuất", frm.Controls.Find("faLabel10", true)[0].Text);
                Assert.Equal("Trạng thái", frm.Controls.Find("faLabel5", true)[0].Text);
            });
        }

        [Fact]
        public void Login_AWrongPasswordIsRefused_TheDialogStaysOpenWithThePasswordCleared()
        {
            Public.CreateConnetion();
            Public.CreatePublic();
            int step = 0;
            bool stayedOpen = false;
            // Security.isLogin shows the login dialog modally on this thread, so a WinForms timer
            // drives it from within that dialog's message loop, taking one step every 200 ms.
            Timer t = new Timer { Interval = 200 };
            t.Tick += delegate
            {
                Form login = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "LoginForm");
                Form other = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != login);
                if (login == null) return;
                if (step == 0)
                {
                    login.Controls["txtUser"].Text = "admin";
                    login.Controls["txtPassword"].Text = "wrong";
                    // BeginInvoke queues the click so this tick returns first; otherwise the
                    // message box the click opens would block the tick.
                    login.BeginInvoke((Action)((Button)login.Controls["cmdOk"]).PerformClick);
                    step = 1;
                }
                else if (step == 1 && other != null)
                {
                    other.Close();
                    step = 2;
                }
                else if (step == 2 && other == null)
                {
                    stayedOpen = login.Visible && login.Controls["txtPassword"].Text == "";
                    ((Button)login.Controls["cmdCancel"]).PerformClick();
                    t.Stop();
                }
            };
            t.Start();
            Assert.False(Security.isLogin());
            Assert.True(stayedOpen);
        }

        [Fact]
        public void BranchRights_LimitTheVouchersToTheUsersUnits()
        {
            Public.CreateConnetion();
            Sql.SQLExecuteNonQuery(Public.cn, "INSERT INTO dmdvcs (ma_dvcs) VALUES ('CN2'); INSERT INTO userdvcs VALUES (7, 'CN2')");
            try
            {
                // User 7 is given only branch CN2, so as a non-admin it sees no ph84 rows; as an
                // admin it gets CN2 and CTY and all 3 seed vouchers.
                Session.CurrUserId = 7;
                Session.Is_Admin = false;
                Assert.Equal("CN2", SmRightsLib.VoucherRights.GetBranchRights());
                Assert.Equal(0, Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, "SELECT count(*) FROM ph84 WHERE " + vl.GetPhWhere("status <> '*'"))));
                Session.Is_Admin = true;
                Assert.Equal("CN2,CTY", SmRightsLib.VoucherRights.GetBranchRights());
                Assert.Equal(3, Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, "SELECT count(*) FROM ph84 WHERE " + vl.GetPhWhere("status <> '*'"))));
            }
            finally
            {
                Sql.SQLExecuteNonQuery(Public.cn, "DELETE FROM userdvcs WHERE user_id = 7; DELETE FROM dmdvcs WHERE ma_dvcs = 'CN2'");
            }
        }
    }
}
