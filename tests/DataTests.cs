using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Data;
using FA.Global;
using Xunit;

namespace Tests
{
    [Collection("db")]
    public class DataTests
    {
        public DataTests()
        {
            if (Public.cn == null) { Public.CreateConnetion(); Public.CreatePublic(); }
        }

        const string PhWhere = "status <> '*' AND ma_ct = 'PXA' AND ma_dvcs = 'CTY'";

        [Fact]
        public void Table_JoinsNamesAndHonoursFirst_AsInctpxaReadsVouchers()
        {
            DataTier ph = new Table("ph84") { Where = PhWhere, Order = "ngay_ct DESC, so_ct DESC", First = 2 };
            ph.SetDataRelation("ten_kh, dia_chi", "ten_kh, dia_chi", "dmkh", "ma_kh", "dmkh", "ma_kh", "Ph84", null, null, false);
            ph.SetDataRelation("ten_gd", "ten_gd", "dmmagd", "ma_gd, ma_ct", "dmmagd", "ma_gd, ma_ct", "Ph84", "ma_ct = 'PXA'", null, true);
            DataTable dt = ph.ReadData();
            Assert.Null(ph.Exception);
            Assert.Equal("ph84", dt.TableName);
            Assert.Equal(2, ph.AffectedRecords);
            Assert.Equal(new[] { "PXA0000000003", "PXA0000000002" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["stt_rec"]));
            Assert.Equal("Xưởng gia công Phú Lợi", dt.Rows[1]["ten_kh"]);
            Assert.Equal("Xuất gia công", dt.Rows[1]["ten_gd"]);

            DataTier ct = new Table("ct84") { Where = "stt_rec IN (SELECT stt_rec from ph84 where " + PhWhere + " ORDER BY ngay_ct DESC, so_ct DESC LIMIT 2)", Order = "stt_rec, ln" };
            ct.SetDataRelation("ten_vt, lo_yn", "ten_vt, lo_yn", "dmvt", "ma_vt", "dmvt", "ma_vt", "Ct84", null, null, false);
            ct.SetDataRelation("ten_vt", "ten_vt1", "dmvt1", "ma_vt", "dmvt", "ma_vt1", "Ct84", null, null, false);
            DataTable lines = ct.ReadData();
            Assert.Null(ct.Exception);
            Assert.Equal(new[] { "PXA0000000002", "PXA0000000003" }, lines.Rows.Cast<DataRow>().Select(r => (string)r["stt_rec"]));
            Assert.Equal("Vải cotton trắng khổ 1m6", lines.Rows[0]["ten_vt"]);
            Assert.Equal((short)1, lines.Rows[0]["lo_yn"]);
            Assert.Equal(DBNull.Value, lines.Rows[0]["ten_vt1"]);
        }

        [Fact]
        public void SaveData_InsertsUpdatesAndDeletesTheTablesOwnColumns()
        {
            DataTier ph = new Table("ph84") { Where = "1 = 0" };
            DataTable phT = ph.ReadData();
            DataRow h = phT.NewRow();
            h["stt_rec"] = "TST1"; h["ma_dvcs"] = "TST";
            phT.Rows.Add(h);
            ph.SaveData(phT.GetChanges());
            Assert.Null(ph.Exception);

            DataTier ct = new Table("Ct84") { Where = "stt_rec = 'TST1'" };
            ct.SetDataRelation("ten_vt", "ten_vt", "dmvt", "ma_vt", "dmvt", "ma_vt", "Ct84", null, null, false);
            DataTable lines = ct.ReadData();
            lines.Columns.Add("total", typeof(decimal));
            lines.Rows.Add(Line(lines, 1, "VAI01", 5m));
            lines.Rows.Add(Line(lines, 2, "CHI01", 7m));
            ct.SaveData(lines.GetChanges());
            Assert.Null(ct.Exception);
            Assert.Equal(2, ct.AffectedRecords);
            lines.AcceptChanges();

            lines.Rows[0]["so_luong"] = "12.5";
            lines.Rows[1].Delete();
            lines.Rows.Add(Line(lines, 3, "NUT01", 1m));
            ct.SaveData(lines.GetChanges());
            Assert.Null(ct.Exception);
            Assert.Equal(3, ct.AffectedRecords);
            DataTable back = ct.ReadData();
            Assert.Equal(new[] { "1 VAI01 12.5000 Vải cotton trắng khổ 1m6", "3 NUT01 1.0000 Nút áo 4 lỗ" },
                back.Select("", "ln").Select(r => r["ln"] + " " + r["ma_vt"] + " " + r["so_luong"] + " " + r["ten_vt"]));

            foreach (DataRow r in back.Rows) r.Delete();
            ct.SaveData(back.GetChanges());
            phT.AcceptChanges();
            phT.Rows[0].Delete();
            ph.SaveData(phT.GetChanges());
            Assert.Equal(1, ph.AffectedRecords);
            Assert.Null(Sql.GetValue(Public.cn, "ct84", "1", "stt_rec = 'TST1'"));
            Assert.NotNull(Sql.GetValue(Public.cn, "ph84", "1", "stt_rec = 'PXA0000000001'"));
        }

        static DataRow Line(DataTable t, int ln, string ma_vt, decimal so_luong)
        {
            DataRow r = t.NewRow();
            r["stt_rec"] = "TST1"; r["ln"] = ln; r["ma_vt"] = ma_vt; r["so_luong"] = so_luong;
            r["ten_vt"] = "not saved"; r["total"] = 1m;
            return r;
        }

        [Fact]
        public void CheckSaveVoucher_NumbersANewVoucherAndStampsTheUser()
        {
            Session.CurrUserId = 1;
            DataTable phT = new Table("ph84") { Where = "1 = 0" }.ReadData();
            DataView dv = new DataView(phT);
            DataRowView drv = dv.AddNew();
            FA.Business.DmCt dmct = new FA.Business.DmCt("PXA");
            int next = Public.Get_Int(Sql.GetValue(Public.syscn, "dmct", "so_ct", "ma_ct = 'PXA'")) + 1;
            try
            {
                FA.Business.DmCt.CheckSaveVoucher(drv, dmct);
                Assert.Equal(next.ToString().PadLeft(12), drv["so_ct"]);
                Assert.Equal(1, drv["user_id0"]);
                Assert.Equal(DateTime.Today, drv["date2"]);
                drv.EndEdit();
                phT.AcceptChanges();
                drv["so_ct"] = "";
                FA.Business.DmCt.CheckSaveVoucher(dv[0], dmct);
                Assert.Equal("", dv[0]["so_ct"]);
            }
            finally
            {
                Sql.SQLExecuteNonQuery(Public.syscn, "UPDATE dmct SET so_ct = so_ct - 1 WHERE ma_ct = 'PXA'");
            }
        }

        [Fact]
        public void Login_RefusesAWrongPasswordAndKeepsTheDialogOpen()
        {
            Session.CurrUserId = 0;
            Assert.False(Security.Login("admin", "wrong"));
            Assert.Equal(0, Session.CurrUserId);
            Assert.True(Security.Login("ADMIN", "admin"));
            Assert.True(Session.Is_Admin && Session.CurrUserId == 1 && Session.DfUnit == "CTY");

            int step = 0;
            bool stayedOpen = false;
            Timer t = new Timer { Interval = 200 };
            t.Tick += delegate
            {
                System.Windows.Forms.Form login = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.GetType().Name == "LoginForm");
                System.Windows.Forms.Form other = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f != login);
                if (login == null) return;
                if (step == 0)
                {
                    login.Controls["txtUser"].Text = "admin";
                    login.Controls["txtPassword"].Text = "wrong";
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
    }
}
