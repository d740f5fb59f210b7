using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Business;
using FA.Form;
using FA.Form.Control;
using FA.Global;
using Xunit;
using V = voucherlib.voucherlib;

namespace Tests
{
    /// <summary>The voucher engine driven through a small voucher form over the demo vouchers of unit CTY.</summary>
    [Collection("db")]
    public class EngineTests
    {
        class PhCt : BusinessTier
        {
            public override DataSet ReadData()
            {
                DataSet ds = new DataSet();
                string ids = " WHERE stt_rec IN (SELECT stt_rec FROM ph84 WHERE " + PhWhere + ")";
                Sql.SQLRetrieve(Public.cn, "SELECT * FROM ph84 WHERE " + PhWhere + " ORDER BY " + PhOrder, "ph84", ref ds);
                Sql.SQLRetrieve(Public.cn, "SELECT * FROM ct84" + ids + " ORDER BY " + CtOrder, "ct84", ref ds);
                Sql.SQLRetrieve(Public.cn, "SELECT * FROM ctlo" + ids, "ctlo", ref ds);
                ds.Tables["ph84"].PrimaryKey = new[] { ds.Tables["ph84"].Columns["stt_rec"] };
                ds.Relations.Add(ds.Tables["ph84"].Columns["stt_rec"], ds.Tables["ct84"].Columns["stt_rec"]);
                AffectedRecords = ds.Tables["ph84"].Rows.Count;
                return ds;
            }
        }

        public class TestForm : FAForm
        {
            public FATextBox txtMa_kh = new FATextBox { Name = "txtMa_kh" }, txtDien_giai = new FATextBox { Name = "txtDien_giai" }, txtMa_nt = new FATextBox { Name = "txtMa_nt" };
            public FANumericTyGia txtTy_gia = new FANumericTyGia { Name = "txtTy_gia" };
            public FADateTime txtNgay_lct = new FADateTime { Name = "txtNgay_lct" }, txtNgay_ct = new FADateTime { Name = "txtNgay_ct" };
            public FACombo txtStatus = new FACombo { Name = "txtStatus" }, cboAction = new FACombo();
            public bool EditOk = true;
            public int AddNewCalls, SaveCalls;

            public TestForm()
            {
                Controls.AddRange(new System.Windows.Forms.Control[] { txtMa_kh, txtDien_giai, txtMa_nt, txtTy_gia, txtNgay_lct, txtNgay_ct, txtStatus, cboAction });
            }

            protected override void OnLoad(EventArgs e)
            {
                V.frmVoucher_Init_Status(txtStatus);
                V.frmVoucher_Init_Actions(cboAction);
                V.frmVoucher_InitFC(txtMa_nt, txtTy_gia);
                V.frmVoucher_InitDateVoucher(txtNgay_lct, txtNgay_ct);
                V.SetDBindings();
                V.cmPh_PositionChanged(null, null);
                base.OnLoad(e);
            }

            public void SetDBindings()
            {
                DBindings.Set("txt", this, V.ListDataViews[0]);
                V.ListGridDetails[0].SetDataBinding(V.ListDataViews[1], null, false);
            }

            public void AddNew() { AddNewCalls++; }
            public bool Edit() { return EditOk; }
            public bool Save() { SaveCalls++; return true; }
        }

        static TestForm Open()
        {
            if (Public.cn == null) { Public.CreateConnetion(); Public.CreatePublic(); }
            Public.SysID = "ISTran";
            FA.Global.Message.InitMessage(Public.SysID);
            Assert.True(Security.Login("admin", "admin"));
            TestForm f = new TestForm();
            V.Ma_Ct = "PXA";
            V.M_MODE = 'U';
            V.boDmct = new DmCt("PXA");
            V.boVoucher = new PhCt { PhOrder = V.PhOrderDefault, CtOrder = V.CtOrderDefault, PhWhere = V.GetPhWhere("status <> '*' AND ma_dvcs = 'CTY'") };
            V.dsVoucher = V.boVoucher.ReadData();
            V.ListTableNames = new[] { "ph84", "ct84", "ctlo" };
            V.frmVoucher = f;
            V.frmVoucherFirstControl = f.txtMa_kh;
            V.vlib = new V();
            V.VoucherInit(true);
            V.vlib.frmVoucher_Init(f);
            f.Show();
            return f;
        }

        [Fact]
        public void New_AddsAHeaderWithDefaultsInModeA_CancelRemovesIt()
        {
            using (TestForm f = Open())
            {
                int count = V.ListDataViews[0].Count;
                string newest = V.curVoucherID;
                Assert.Equal("PXA0000000003", newest);
                Assert.True(f.txtMa_kh.ReadOnly);

                App.Click(0);
                Assert.Equal('A', V.M_MODE);
                Assert.Equal(count + 1, V.ListDataViews[0].Count);
                Assert.StartsWith("WS01PXA", V.curVoucherID);
                Assert.Equal(new object[] { "PXA", "CTY", DateTime.Today, "VND", 1m }, new[] { V.drvPh["ma_ct"], V.drvPh["ma_dvcs"], V.drvPh["ngay_ct"], V.drvPh["ma_nt"], V.drvPh["ty_gia"] });
                Assert.Equal(V.drvPh["status"], f.txtStatus.SelectedValue);
                Assert.Equal(1, f.AddNewCalls);
                Assert.Empty(V.ListDataViews[1]);
                Assert.False(f.txtMa_kh.ReadOnly);
                Assert.False(V.vlib.curMenuItemEnableState[0]);
                Assert.True(V.vlib.curMenuItemEnableState[4]);

                App.Click(5);
                Assert.Equal('U', V.M_MODE);
                Assert.Equal(count, V.ListDataViews[0].Count);
                Assert.Equal(newest, V.curVoucherID);
                Assert.True(f.txtMa_kh.ReadOnly);
            }
        }

        [Fact]
        public void Edit_AsTheFormAllows_ThenSave_WritesTheVoucherAndBrowsesAgain()
        {
            using (TestForm f = Open())
            {
                f.EditOk = false;
                App.Click(2);
                Assert.Equal('U', V.M_MODE);

                f.EditOk = true;
                App.Click(2);
                Assert.Equal('E', V.M_MODE);
                f.txtDien_giai.Focus();
                f.txtDien_giai.Value = "Sửa diễn giải";
                App.Click(4);
                Assert.Equal('U', V.M_MODE);
                Assert.Equal(1, f.SaveCalls);
                Assert.False(V.dsVoucher.HasChanges());
                Assert.Equal("Sửa diễn giải", Sql.GetValue(Public.cn, "ph84", "dien_giai", "stt_rec = 'PXA0000000003'"));
                Assert.Equal(1, Public.Get_Int(Sql.GetValue(Public.cn, "ph84", "user_id2", "stt_rec = 'PXA0000000003'")));
            }
            Sql.SQLExecuteNonQuery(Public.cn, "UPDATE ph84 SET dien_giai = 'Xuất máy may cho mượn' WHERE stt_rec = 'PXA0000000003'");
        }

        [Fact]
        public void PositionChange_ShowsTheLinesAndCurrencyOfTheCurrentVoucher()
        {
            using (TestForm f = Open())
            {
                V.cmPh.Position = 1;
                Assert.Equal("PXA0000000002", V.curVoucherID);
                Assert.Equal("USD", V.Ma_Nt);
                Assert.Equal(25000m, V.Ty_Gia);
                Assert.Single(V.ListDataViews[1].Cast<DataRowView>(), r => (string)r["stt_rec"] == "PXA0000000002");
                Assert.Equal("USD", f.txtMa_nt.Text);

                App.Click(9);
                Assert.Equal("PXA0000000001", V.curVoucherID);
                Assert.Equal(new[] { "VAI01", "CHI01" }, V.ListDataViews[1].Cast<DataRowView>().Select(r => (string)r["ma_vt"]).ToArray());
                Assert.False(V.vlib.curMenuItemEnableState[10]);
            }
        }

        [Fact]
        public void LookUp_AnExistingValueGivesItsRow_AMissingOneOpensThePickListAtIt()
        {
            if (Public.cn == null) { Public.CreateConnetion(); Public.CreatePublic(); }
            Assert.Equal("Xưởng gia công Phú Lợi", new LookUpLib("KH02", true, true, "dmkh").drvReturn["ten_kh"]);
            Assert.Null(new LookUpLib("KH015", true, false, "dmkh").drvReturn);

            Answer(DialogResult.OK);
            Assert.Equal("KH02", new LookUpLib("KH015", true, true, "dmkh").drvReturn["ma_kh"]);
            Answer(DialogResult.Cancel);
            Assert.Null(new LookUpLib("99", true, true, "ma_ct = 'PXA'", "dmgd").drvReturn);
        }

        /// <summary>Closes the next pick list with the given answer.</summary>
        static void Answer(DialogResult result)
        {
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form f in Application.OpenForms)
                    if (f.Name == "PickList") { t.Stop(); f.DialogResult = result; return; }
            };
            t.Start();
        }

        [Fact]
        public void BranchRights_LimitTheVouchersToTheUsersUnits()
        {
            if (Public.cn == null) { Public.CreateConnetion(); Public.CreatePublic(); }
            Sql.SQLExecuteNonQuery(Public.cn, "INSERT INTO dmdvcs (ma_dvcs) VALUES ('CN2'); INSERT INTO userdvcs VALUES (7, 'CN2')");
            try
            {
                Session.CurrUserId = 7;
                Session.Is_Admin = false;
                Assert.Equal("CN2", SmRightsLib.VoucherRights.GetBranchRights());
                Assert.Equal(0, Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, "SELECT count(*) FROM ph84 WHERE " + V.GetPhWhere("status <> '*'"))));
                Session.Is_Admin = true;
                Assert.Equal("CN2,CTY", SmRightsLib.VoucherRights.GetBranchRights());
                Assert.Equal(3, Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, "SELECT count(*) FROM ph84 WHERE " + V.GetPhWhere("status <> '*'"))));
            }
            finally
            {
                Sql.SQLExecuteNonQuery(Public.cn, "DELETE FROM userdvcs WHERE user_id = 7; DELETE FROM dmdvcs WHERE ma_dvcs = 'CN2'");
            }
        }
    }
}
