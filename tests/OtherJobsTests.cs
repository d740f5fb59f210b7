using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Global;
using Xunit;
using Message = FA.Global.Message;
using vl = voucherlib.voucherlib;

namespace Tests
{
    /// <summary>Jobs 17-22 through MainApp.Main: stocktake and receipt imports, Excel, the suite's programs.</summary>
    public class OtherJobsTests
    {
        static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        /// <summary>Types a value into a field and leaves it (Validating pushes it to the header, Validated runs the form's handler).</summary>
        static void Enter(Control box, object value)
        {
            box.GetType().GetProperty("Value").SetValue(box, value);
            Raise(box, "OnValidating", new CancelEventArgs());
            Raise(box, "OnValidated", EventArgs.Empty);
        }

        static string Text(Form f)
        {
            FieldInfo m = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return m != null ? (string)m.GetValue(f) : string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
        }

        static void Cleanup(string stt_rec)
        {
            Sql.SQLExecuteNonQuery(Public.cn, "DELETE FROM ct70 WHERE stt_rec = '" + stt_rec + "'; DELETE FROM ctlo WHERE stt_rec = '" + stt_rec
                + "'; DELETE FROM ctserial WHERE stt_rec = '" + stt_rec + "'; DELETE FROM ctvitri WHERE stt_rec = '" + stt_rec
                + "'; DELETE FROM ct84 WHERE stt_rec = '" + stt_rec + "'; DELETE FROM ph84 WHERE stt_rec = '" + stt_rec + "'");
        }

        [Fact]
        public void Job17_LinesFromAStocktake()
        {
            string id = null, msg = null, items = null;
            try
            {
                App.Run(frm =>
                {
                    vl.vlib.DoAction(0);
                    id = vl.curVoucherID;
                    Enter(frm.txtMa_Gd, 1);
                    App.Answer(DialogResult.OK, f => msg = Text(f));
                    App.WithDialogs(frm.RetrieveItemsFromKK);
                    Enter(frm.txtMa_Gd, 3);
                    App.Answer(DialogResult.OK, f =>
                    {
                        ((voucher.frmFilterKK)f).txtMa_ky_kk.Value = "KK2406";
                        ((voucher.frmFilterKK)f).txtMa_kho.Value = "K01";
                        ((Button)f.Controls["btnOk"]).PerformClick();
                    });
                    App.Answer(DialogResult.OK, f =>
                    {
                        FA.Form.Control.FAGrid g = f.Controls.OfType<FA.Form.Control.FAGrid>().Single();
                        items = string.Join(" ", Enumerable.Range(1, g.Rows.Count - 1).Select(r => g[r, g.Cols["ma_vt"].Index] + "=" + Public.Get_Decimal(g[r, g.Cols["sl_cd"].Index]).ToString("0")));
                        g[1, g.Cols["tag"].Index] = 1;
                    });
                    App.WithDialogs(frm.RetrieveItemsFromKK);
                    Enter(frm.txtMa_Kh, "KH01");
                    Enter(frm.txtma_loainx, "XKH");
                    Assert.Empty(App.Unexpected);
                    App.Answer(DialogResult.OK, f => System.IO.File.AppendAllText("/tmp/h13_dbg.txt", "save msg " + f.GetType().FullName + " " + string.Join(";", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(x => x.Name + "=" + x.GetValue(f))) + "\n"));
                    App.WithDialogs(() => vl.vlib.DoAction(4));
                    Assert.Empty(App.Unexpected);
                });
                Assert.Equal(Message.Str("958"), msg);
                // the shortages not yet issued (CHI01 counted as booked is left out); the ticked line is saved with its link, price and accounts
                Assert.Equal("NUT01=5 VAI01=10", items);
                DataTable t = Sql.SQLRetrieve(Public.cn, "SELECT ma_vt, so_luong, gia, tien, so_ct_kk1, ln_kk1, ma_td2, tk_vt, ma_nx FROM ct84 WHERE stt_rec = '" + id + "'");
                Assert.Equal("NUT01 5 30000 150000 KK2406 3 KK2406 1521 811", string.Join("|", t.Rows.Cast<DataRow>().Select(r => string.Join(" ",
                    r.ItemArray.Select(v => v is decimal ? ((decimal)v).ToString("0") : Public.Get_String(v).Trim())))));
            }
            finally
            {
                if (id != null) Cleanup(id);
                Sql.SQLExecuteNonQuery(Public.cn, "UPDATE phkk1 SET status = '1' WHERE stt_rec = 'KK10000000001'");
            }
        }
    }
}
