using System.Data;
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
    }
}
