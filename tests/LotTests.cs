using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;

namespace Tests
{
    public class LotTests
    {
        static DataTable Lines(params object[][] rows)
        {
            DataTable t = new DataTable("ct84");
            foreach (string c in new[] { "stt_rec", "ma_vt", "dvt", "ma_kho" }) t.Columns.Add(c);
            t.Columns.Add("ln", typeof(int));
            t.Columns.Add("he_so", typeof(decimal));
            t.Columns.Add("so_luong", typeof(decimal));
            foreach (object[] r in rows) t.Rows.Add("H5V1", r[1], "CAI", "H5K", r[0], 1m, r[2]);
            return t;
        }

        static DataView Voucher(string table)
        {
            DataView v = new DataView(Sql.SQLRetrieve(Public.cn, "SELECT * FROM " + table + " WHERE 1 = 0"));
            v.RowFilter = "stt_rec = 'H5V1'";
            return v;
        }

        static DataRow Add(DataTable t, params object[] values)
        {
            DataRow r = t.NewRow();
            r["stt_rec"] = "H5V1";
            for (int i = 0; i < values.Length; i += 2) r[(string)values[i]] = values[i + 1];
            t.Rows.Add(r);
            return r;
        }

        static void Setup()
        {
            Public.CreateConnetion();
            Public.CreatePublic();
            Sql.SQLExecuteNonQuery(Public.cn, "DELETE FROM dmvt WHERE ma_vt LIKE 'H5%';"
                + " INSERT INTO dmvt (ma_vt, ten_vt, lo_yn, seri_yn) VALUES ('H5LO', 'lot item', 1, 0), ('H5NO', 'plain item', 0, 0), ('H5SE', 'serial item', 0, 1)");
        }

        [Fact]
        public void OnlyLinesWhoseItemKeepsLotsOrSerials_OpenUntilTheyAddUp()
        {
            Setup();
            DataView lines = new DataView(Lines(new object[] { 1, "H5LO", 10m }, new object[] { 2, "H5NO", 5m }, new object[] { 3, "H5SE", 2m }));
            DataView lots = Voucher("ctlo");
            DataRow lot = Add(lots.Table, "ln_item", 1, "ma_vt", "H5LO", "ma_kho", "H5K", "ma_lo", "L1", "so_luong", 4m);

            DataSet ds = MgBatch.MgBatch.GetItemBatch("PXA", lines, lots, true);
            DataTable item = ds.Tables["item"];
            Assert.Single(item.Rows);
            Assert.Equal(1, item.Rows[0]["ln_item"]);
            Assert.Equal(1, item.Rows[0]["t_opened"]);
            Assert.Equal(1, Public.Get_Int(ds.Tables["batch"].Rows[0]["ok_yn"]));

            lot["so_luong"] = 10m;
            Assert.Equal(0, MgBatch.MgBatch.GetItemBatch("PXA", lines, lots, true).Tables["item"].Rows[0]["t_opened"]);
            Assert.Null(MgBatch.MgBatch.GetItemBatch("PXA", lines, lots, false));
            lines.RowFilter = "ma_vt = 'H5NO'";
            Assert.Null(MgBatch.MgBatch.GetItemBatch("PXA", lines, lots, true));

            lines.RowFilter = "";
            DataView seris = Voucher("ctserial");
            Add(seris.Table, "ln_item", 3, "ma_vt", "H5SE", "so_seri_vt", "S1");
            ds = MgSerial.MgSerial.GetItemSeris("PXA", lines, seris, true);
            Assert.Equal(3, ds.Tables["item"].Rows[0]["ln_item"]);
            Assert.Equal(1, ds.Tables["item"].Rows[0]["t_opened"]);
            Assert.Equal("S1", ds.Tables["seri"].Rows[0]["so_seri_vt"]);
        }
    
        [Fact]
        public void LotStockComesFromTheLedgerInTheLotsUnit()
        {
            Setup();
            Sql.SQLExecuteNonQuery(Public.cn, "DELETE FROM ct70 WHERE ma_vt = 'H5LO'; INSERT INTO dmkho (ma_kho) VALUES ('H5K') ON CONFLICT DO NOTHING; INSERT INTO ct70 (stt_rec, ma_ct, ngay_ct, ln, ma_kho, ma_vt, ma_lo, sl_nhap, sl_xuat) VALUES"
                + " ('H5N1', 'PNA', '2024-01-02', 1, 'H5K', 'H5LO', 'L1', 30, 0), ('H5X1', 'PXA', '2024-01-03', 1, 'H5K', 'H5LO', 'L1', 0, 6),"
                + " ('H5N2', 'PNA', '2024-01-02', 1, 'H5K', 'H5LO', 'L2', 50, 0), ('H5N3', 'PNA', '2024-01-02', 1, 'K01', 'H5LO', 'L1', 70, 0)");
            DataTable lines = Lines(new object[] { 1, "H5LO", 10m });
            lines.Rows[0]["he_so"] = 2m;
            DataView lots = Voucher("ctlo");
            Add(lots.Table, "ln_item", 1, "ma_vt", "H5LO", "ma_kho", "H5K", "ma_lo", "L1", "so_luong", 4m);
            Assert.Equal(12m, Public.Get_Decimal(MgBatch.MgBatch.GetItemBatch("PXA", new DataView(lines), lots, true).Tables["batch"].Rows[0]["ton13"]));
        }

        [Fact]
        public void WindowIsModal_LotsEditableInAddMode_NewLotsTakeTheLine()
        {
            Setup();
            DataView lots = Voucher("ctlo");
            DataSet ds = MgBatch.MgBatch.GetItemBatch("PXA", new DataView(Lines(new object[] { 1, "H5LO", 10m })), lots, true);
            DataView items = new DataView(ds.Tables["item"]), batch = new DataView(ds.Tables["batch"]);
            MgBatch.frmDetail2.dv = items;
            MgBatch.frmDetail2.dvCt = batch;
            MgBatch.frmDetail2.gridid = "ItemLo";
            MgBatch.frmDetail2.grididCt = "ItemLoCt";
            bool editable = true;
            foreach (char mode in new[] { 'U', 'A' })
            {
                MgBatch.frmDetail2.M_MODE = mode;
                MgBatch.frmDetail2 f = new MgBatch.frmDetail2();
                Timer t = new Timer { Interval = 200 };
                t.Tick += delegate
                {
                    t.Stop();
                    editable = Controls(f).OfType<FAGrid>().Single(g => g.GridId == "ItemLoCt").AllowEditing;
                    if (editable)
                    {
                        DataRow r = batch.Table.NewRow();
                        r["ma_lo"] = "L1";
                        r["so_luong"] = 10m;
                        batch.Table.Rows.Add(r);
                    }
                    ((Button)f.AcceptButton).PerformClick();
                };
                t.Start();
                f.Show();
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(mode == 'A', editable);
            }
            DataRow lot = ds.Tables["batch"].Rows[0];
            Assert.Equal("H5V1|1|H5K|1", lot["stt_rec"] + "|" + lot["ln_item"] + "|" + lot["ma_kho"] + "|" + lot["ok_yn"]);
            Assert.Equal(0, ds.Tables["item"].Rows[0]["t_opened"]);
        }

        static System.Collections.Generic.IEnumerable<Control> Controls(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in Controls(x)) yield return y;
            }
        }
    }
}
