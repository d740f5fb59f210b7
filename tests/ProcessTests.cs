using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Processlib;
using Xunit;

namespace Tests
{
    public class ProcessTests
    {
        // Source vouchers sph/sct, issues iph/ict linking through stt_rec_s/ln_s/so_ct_s (temp tables of this connection).
        static void Setup()
        {
            if (Public.cn == null) { Public.CreateConnetion(); Public.CreatePublic(); }
            Sql.SQLExecuteNonQuery(Public.cn, @"DROP TABLE IF EXISTS sph, sct, iph, ict;
CREATE TEMP TABLE sph (stt_rec varchar(16), so_ct varchar(12), ngay_ct date, ma_kh varchar(32), status char(1), dien_giai varchar(64));
CREATE TEMP TABLE sct (stt_rec varchar(16), ln int, ma_vt varchar(32), dvt varchar(16), so_luong ud_float, app_yn_i int, ghi_chu varchar(32));
CREATE TEMP TABLE iph (stt_rec varchar(16), status char(1));
CREATE TEMP TABLE ict (stt_rec varchar(16), ln int, stt_rec_s varchar(16), ln_s int, so_ct_s varchar(12), loai int, so_luong ud_float);
DO $$BEGIN IF to_regclass('dmvt') IS NULL THEN CREATE TEMP TABLE dmvt (ma_vt varchar(32), ten_vt varchar(128), tk_vt varchar(16), ma_vv varchar(32)); END IF; END$$;
INSERT INTO sph VALUES ('S1','001','2024-01-10','K1','2','first'), ('S2','002','2024-01-20','K2','2','second'), ('S3','003','2024-01-10','K1','0','draft');
INSERT INTO sct VALUES ('S1',1,'V1','c',10,1,'a'), ('S1',2,'V2','c',5,1,'b'), ('S1',3,'V3','c',7,1,'c'), ('S1',4,'V4','c',3,0,'d'),
  ('S2',1,'V1','c',6,1,'e'), ('S3',1,'V1','c',9,1,'f');
INSERT INTO iph VALUES ('I1','2'), ('I2','0'), ('CUR','2');
INSERT INTO ict VALUES ('I1',1,'S1',1,'001',1,4), ('I1',2,'S1',2,'001',1,5), ('I1',3,'S1',1,'001',2,3), ('I2',1,'S2',1,'002',1,6), ('CUR',1,'S1',3,'001',1,7);");
            voucherlib.voucherlib.curVoucherID = "CUR";
        }

        static DataSet Read(string phFilter, string linesSql)
        {
            return ProcessData.ReadData("sph", "sct", phFilter, "a.app_yn_i = 1", "so_luong", "iph", "ict", "status <> '0'", "b.loai = 1", "so_luong",
                "stt_rec_s", "ln_s", "b.dien_giai AS dg", "LEFT JOIN sph b ON a.stt_rec = b.stt_rec",
                "c.ghi_chu", "LEFT JOIN sct c ON a.stt_rec = c.stt_rec AND a.ln = c.ln", linesSql);
        }

        static string Lines(DataTable t)
        {
            return string.Join(" ", t.Select("", "stt_rec, ln").Select(r => r["stt_rec"] + "/" + r["ln"] + "=" + Public.Get_Decimal(r["so_luong"]).ToString("0") + r["ghi_chu"]));
        }

        [Fact]
        public void OpenQuantityIsSourceLessTakenByOtherVouchers_FiltersApply()
        {
            Setup();
            DataSet ds = Read("status IN ('1','2')", "");
            // S1/1: 10 less 4 (the 3 of another line kind is outside ct_Filter); S1/2 fully taken; S1/3 taken only by the voucher being edited;
            // S1/4 outside the line filter; S2/1 taken by a voucher outside FilterPrevious; S3 outside the header filter
            Assert.Equal("S1/1=6a S1/3=7c S2/1=6e", Lines(ds.Tables["ct"]));
            Assert.Equal("first second", string.Join(" ", ds.Tables["ph"].Select("", "stt_rec").Select(r => r["dg"] + "")));
            Assert.True(ds.Tables["ph"].Rows.Cast<DataRow>().All(r => Public.Get_Int(r["tag"]) == 0));
            Assert.Equal("S1/1=6a S1/3=7c", Lines(Read("status = '2' AND ma_kh = 'K1'", "").Tables["ct"]));
        }

        [Fact]
        public void TwentyArgumentFormTakesTheLinesSql()
        {
            Setup();
            DataSet ds = Read("status = '2'", "SELECT 0 AS tag, stt_rec, ln, so_luong, ghi_chu FROM sct WHERE ln = 4");
            Assert.Equal("S1/4=3d", Lines(ds.Tables["ct"]));
            Assert.Equal("S1", string.Join(" ", ds.Tables["ph"].Rows.Cast<DataRow>().Select(r => r["stt_rec"])));
        }

        static void Answer(Action<Form> act)
        {
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (f == null) return;
                t.Stop();
                act(f);
            };
            t.Start();
        }

        static void Run()
        {
            ProcessData.GetDataFromPrevious(1, "sph", "sct", "status = '2'", "a.app_yn_i = 1", "so_luong", "iph", "ict", "status <> '0'", "b.loai = 1", "so_luong",
                "stt_rec_s", "ln_s", "so_ct_s", "b.dien_giai AS dg", "LEFT JOIN sph b ON a.stt_rec = b.stt_rec", "c.ghi_chu", "LEFT JOIN sct c ON a.stt_rec = c.stt_rec AND a.ln = c.ln");
        }

        [Fact]
        public void CancelLeavesDsImpNull_OkGivesTaggedHeadersAndLines()
        {
            Setup();
            ProcessData.List2Browse = ProcessData.MultiSelect = ProcessData.AutoSelectCt = true;
            ProcessData.Gridid = "ctqtqc23";
            ProcessData.FormFilter = true;
            ProcessData.dsImp = new DataSet();
            Answer(f => f.DialogResult = DialogResult.Cancel);
            Run();
            Assert.Null(ProcessData.dsImp);

            ProcessData.FormFilter = false;
            ProcessData.dsImp = new DataSet();
            Answer(f => f.DialogResult = DialogResult.Cancel);
            Run();
            Assert.Null(ProcessData.dsImp);

            Answer(f =>
            {
                DataView ph = ((FAGrid)f.Controls.Find("grdPh", true)[0]).View;
                ph[0]["tag"] = 1;
                DataView ct = ((FAGrid)f.Controls.Find("grdCt", true)[0]).View;
                ct.Table.Select("stt_rec = 'S1' AND ln = 1")[0]["so_luong"] = 99;
                ct.Table.Select("stt_rec = 'S1' AND ln = 3")[0]["so_luong"] = 2;
                f.DialogResult = DialogResult.OK;
            });
            Run();
            Assert.NotNull(ProcessData.dsImp);
            Assert.Equal("S1", string.Join(" ", ProcessData.dvImp.Cast<DataRowView>().Where(r => Public.Get_Int(r["tag"]) == 1).Select(r => r["stt_rec"])));
            ProcessData.dvImp1.RowFilter = "tag = 1";
            Assert.Equal("S1/1=6a S1/3=2c", Lines(ProcessData.dvImp1.ToTable()));
        }
    }
}
