using System;
using System.Data;
using System.Linq;
using FA.Global;
using Xunit;

namespace Tests
{
    // Stock ledger and functions of db/50_stock.sql, solib.Stock and polib.PoPrice on data each test makes.
    public class StockTests : IDisposable
    {
        readonly string k = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);

        public StockTests()
        {
            Public.CreateConnetion();
            Public.CreatePublic();
        }

        public void Dispose()
        {
            foreach (string t in "ph84 ct84 ctlo ct70 phkk1 ctkk1 phdxnvl ctdxnvl ph71 ct71".Split(' '))
                Exec($"DELETE FROM {t} WHERE stt_rec LIKE '{k}%'");
        }

        static void Exec(string sql) { Sql.SQLExecuteNonQuery(Public.cn, sql); }
        static decimal Num(string sql) { return Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, sql)); }

        void Receipt(string ngay, string ma_lo, decimal sl, decimal tien)
        {
            Exec($"INSERT INTO ct70 (stt_rec, ma_ct, ngay_ct, ma_kh, ln, ma_kho, ma_vt, ma_lo, sl_nhap, tien_nhap) VALUES ('{k}R', 'PNA', '{ngay}', '{k}', (SELECT count(*) FROM ct70), '{k}', '{k}', '{ma_lo}', {sl}, {tien})");
        }

        void Issue(string id, string ngay, string status, decimal sl, string links = "")
        {
            Exec($"INSERT INTO ph84 (stt_rec, ma_ct, so_ct, ngay_ct, ngay_lct, ma_dvcs, ma_kh, status, ma_gd) VALUES ('{k}{id}', 'PXA', '{id}', '{ngay}', '{ngay}', '', '{k}', '{status}', 1)");
            Exec($"INSERT INTO ct84 (stt_rec, ln, ma_vt, ma_kho, he_so, so_luong, tien{(links == "" ? "" : ", stt_rec_dxv, ln_dxv, stt_rec_kk1, ln_kk1")}) VALUES ('{k}{id}', 1, '{k}', '{k}', 1, {sl}, {sl * 100}{links})");
            Exec($"SELECT postis('{k}{id}')");
        }

        [Fact]
        public void PostedIssueLowersStockOnHand_DraftDoesNot()
        {
            Receipt("2024-01-05", "", 10, 1000);
            Issue("X1", "2024-02-01", "2", 4);
            Exec($"SELECT postis('{k}X1')");
            Assert.Equal(6m, solib.Stock.Get_Ton13(k, k));
            Assert.Equal(6m, solib.Stock.Get_Ton13("OTHER," + k, k, true));
            Assert.Equal(6m, Num($"SELECT get_ton13_gc(2024::integer, '{k}', '{k}', '{k}')"));
            Issue("X2", "2024-02-02", "0", 3);
            Assert.Equal(6m, solib.Stock.Get_Ton13(k, k));
            Exec($"UPDATE ph84 SET status = '0' WHERE stt_rec = '{k}X1'; SELECT postis('{k}X1')");
            Assert.Equal(10m, solib.Stock.Get_Ton13(k, k));
        }

        [Fact]
        public void Incd1AndIncdlo_GiveOpeningMovementsAndClosing()
        {
            Receipt("2024-01-05", "L1", 10, 1000);
            Receipt("2024-01-05", "L2", 5, 500);
            Issue("X1", "2024-02-01", "2", 4);
            Exec($"INSERT INTO ctlo (stt_rec, ln_item, ln, ma_vt, ma_lo, so_luong) VALUES ('{k}X1', 1, 1, '{k}', 'L1', 3), ('{k}X1', 1, 2, '{k}', 'L2', 1); SELECT postis('{k}X1')");
            string f = $"'ma_vt = ''{k}''', '1=1', 'ma_kho = ''{k}''', '1=1'";
            DataRow r = Sql.SQLRetrieve(Public.cn, $"SELECT * FROM INCD1('2024-02-01', '2024-02-28', {f}, '')").Rows[0];
            Assert.Equal(new[] { 15m, 0m, 4m, 11m, 1100m }, new[] { r["ton_dau"], r["sl_nhap"], r["sl_xuat"], r["ton_cuoi"], r["du_cuoi"] }.Select(Public.Get_Decimal));
            Assert.Equal(15m, Num($"SELECT sum(ton_cuoi) FROM INCD1('2024-01-31', '2024-01-31', {f}, '')"));
            Assert.Equal(7m, Num($"SELECT sum(ton_cuoi) FROM incdlo('2024-02-01', '2024-02-01', {f}, '3', '0') WHERE ma_lo = 'L1'"));
            Assert.Equal(4m, Num($"SELECT sum(ton_cuoi) FROM incdlo('2024-02-01', '2024-02-01', {f}, '3', '0') WHERE ma_lo = 'L2'"));
        }

        [Fact]
        public void Inthkk1_ComparesCountWithBookStock()
        {
            Receipt("2024-01-05", "", 10, 1000);
            Exec($"INSERT INTO phkk1 (stt_rec, so_ct, ngay_ct, ma_ky_kk) VALUES ('{k}K', 'KK1', '2024-01-31', '{k}')");
            Exec($"INSERT INTO ctkk1 (stt_rec, ln, ma_kho, ma_vt, sl_kk) VALUES ('{k}K', 1, '{k}', '{k}', 7), ('{k}K', 2, '{k}', '{k}', 12)");
            string sql = $"SELECT * FROM inthkk1('{k}', '{k}', '', '', '', '', '', '') ORDER BY ln";
            DataTable t = Sql.SQLRetrieve(Public.cn, sql);
            Assert.Equal(new[] { 10m, 7m, -3m, 3m, 3m, 100m }, new[] { "sl_ton", "sl_kk", "sl_cl", "sl_giam", "sl_cd", "gia_net" }.Select(c => Public.Get_Decimal(t.Rows[0][c])));
            Assert.Equal(new[] { 2m, 0m, 0m }, new[] { "sl_cl", "sl_giam", "sl_cd" }.Select(c => Public.Get_Decimal(t.Rows[1][c])));
            Issue("X1", "2024-01-31", "2", 2, $", '', 0, '{k}K', 1");
            t = Sql.SQLRetrieve(Public.cn, sql);
            Assert.Equal(new[] { 10m, 3m, 1m }, new[] { "sl_ton", "sl_giam", "sl_cd" }.Select(c => Public.Get_Decimal(t.Rows[0][c])));
        }

        [Fact]
        public void UpdateStatus_FollowsWhatRemainsAfterADelete()
        {
            Exec($"INSERT INTO phdxnvl (stt_rec, ngay_ct, status) VALUES ('{k}D', '2024-01-02', '4'); INSERT INTO ctdxnvl (stt_rec, ln, ma_vt, so_luong) VALUES ('{k}D', 1, '{k}', 5)");
            Exec($"INSERT INTO phkk1 (stt_rec, ngay_ct, status) VALUES ('{k}K', '2024-01-02', '2')");
            Issue("X1", "2024-02-01", "2", 3, $", '{k}D', 1, '{k}K', 1");
            Issue("X2", "2024-02-01", "2", 2, $", '{k}D', 1, '', 0");
            string del = "select updatestatus('phdxnvl','ctdxnvl','so_luong','ph84','ct84','so_luong','stt_rec_dxv','ln_dxv','{0}','DEL','3','4','2');"
                + "select updatestatusKK1('{0}', 'ct84', 'DEL');";
            Func<string, string> status = t => Public.Get_String(Sql.GetValue(Public.cn, t, "status", $"stt_rec LIKE '{k}%'"));
            Exec(string.Format(del, k + "X2"));
            Assert.Equal("3", status("phdxnvl"));
            Exec($"DELETE FROM ct84 WHERE stt_rec = '{k}X2'");
            Exec(string.Format(del, k + "X1"));
            Assert.Equal("2", status("phdxnvl"));
            Assert.Equal("1", status("phkk1"));
        }

        [Fact]
        public void LastPurchasePrice_IsTheNewestPostedPurchase()
        {
            string u = k.Substring(0, 8);
            Exec($"INSERT INTO ph71 (stt_rec, ngay_ct, ma_dvcs, status) VALUES ('{k}1', '2024-01-01', '{u}', '2'), ('{k}2', '2024-03-01', '{u}', '2'), ('{k}3', '2024-02-01', '{u}', '2'), ('{k}4', '2024-04-01', '{u}', '0')");
            Exec($"INSERT INTO ct71 (stt_rec, ln, ma_vt, so_luong, gia_nt, ck_nt) VALUES ('{k}1', 1, '{k}', 1, 10, 0), ('{k}2', 1, '{k}', 4, 12, 8), ('{k}3', 1, '{k}', 1, 11, 0), ('{k}4', 1, '{k}', 1, 99, 0)");
            DataRowView r = polib.PoPrice.GetLastPurchasePrice(u, k);
            Assert.Equal(12m, Public.Get_Decimal(r["gia_mua2"]));
            Assert.Equal(10m, Public.Get_Decimal(r["gia_net2"]));
            Assert.Null(polib.PoPrice.GetLastPurchasePrice(u, "none"));
        }
    }
}
