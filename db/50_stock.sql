-- Stock: the ledger postis() writes from saved issues, the stock functions the voucher calls,
-- voucher defaults, purchases (last price), and the source documents the imports and checks read.
-- Status '0' = saved, not posted. Filters passed as SQL text are run as given (EXECUTE).

CREATE TABLE voucherdefault (ma_dvcs varchar(8) NOT NULL DEFAULT '', ma_ct varchar(3) NOT NULL, st_recalc smallint NOT NULL DEFAULT 0,
  ma_nx varchar(16) NOT NULL DEFAULT '', ds_kho13 text NOT NULL DEFAULT '', check_seri smallint NOT NULL DEFAULT 0,
  allow_xuat_am smallint NOT NULL DEFAULT 0, PRIMARY KEY (ma_dvcs, ma_ct));
INSERT INTO voucherdefault (ma_dvcs, ma_ct) VALUES ('', 'PXA');

-- Stock ledger: one row per voucher line (per lot when the line has lots); quantities in the item's base unit.
CREATE TABLE ct70 (stt_rec varchar(16) NOT NULL, ma_ct varchar(3) NOT NULL, so_ct varchar(12) NOT NULL DEFAULT '', ngay_ct date NOT NULL,
  ma_dvcs varchar(8) NOT NULL DEFAULT '', ma_kh varchar(32) NOT NULL DEFAULT '', ln integer NOT NULL, ma_kho varchar(32) NOT NULL,
  ma_vt varchar(32) NOT NULL, ma_lo varchar(32) NOT NULL DEFAULT '', sl_nhap ud_float NOT NULL DEFAULT 0, sl_xuat ud_float NOT NULL DEFAULT 0,
  tien_nhap ud_float NOT NULL DEFAULT 0, tien_xuat ud_float NOT NULL DEFAULT 0);
CREATE INDEX ct70_vt ON ct70 (ma_vt, ma_kho, ngay_ct);
CREATE INDEX ct70_rec ON ct70 (stt_rec);

-- Purchases (last purchase price): header and lines.
CREATE TABLE ph71 (stt_rec varchar(16) PRIMARY KEY, ma_ct varchar(3) NOT NULL DEFAULT 'PNA', so_ct varchar(12) NOT NULL DEFAULT '',
  ngay_ct date NOT NULL, ma_dvcs varchar(8) NOT NULL DEFAULT '', ma_kh varchar(32) NOT NULL DEFAULT '', ma_nt varchar(3) NOT NULL DEFAULT '',
  ty_gia ud_float NOT NULL DEFAULT 1, status char(1) NOT NULL DEFAULT '2');
CREATE TABLE ct71 (stt_rec varchar(16) NOT NULL, ln integer NOT NULL, ma_vt varchar(32) NOT NULL, dvt varchar(16) NOT NULL DEFAULT '',
  so_luong ud_float NOT NULL DEFAULT 0, gia_nt ud_float NOT NULL DEFAULT 0, ck_nt ud_float NOT NULL DEFAULT 0, PRIMARY KEY (stt_rec, ln));

-- Production orders (PD1): header (ma_vt: the product), material lines (ln_item = product line), product lines.
CREATE TABLE ph87 (stt_rec varchar(16) PRIMARY KEY, ma_ct varchar(3) NOT NULL DEFAULT 'PD1', so_ct varchar(12) NOT NULL DEFAULT '',
  ngay_ct date NOT NULL, ma_dvcs varchar(8) NOT NULL DEFAULT '', ma_kh varchar(32) NOT NULL DEFAULT '', ma_gd integer NOT NULL DEFAULT 1,
  ma_vt varchar(32) NOT NULL DEFAULT '',
  ma_phan_xuong varchar(32) NOT NULL DEFAULT '', ma_nx varchar(16) NOT NULL DEFAULT '', dien_giai varchar(256) NOT NULL DEFAULT '',
  status char(1) NOT NULL DEFAULT '3');
CREATE TABLE ct87 (stt_rec varchar(16) NOT NULL, ln integer NOT NULL, ln_item integer NOT NULL, so_ct varchar(12) NOT NULL DEFAULT '',
  ngay_ct date, ma_vt varchar(32) NOT NULL, ten_vt varchar(128) NOT NULL DEFAULT '', dvt varchar(16) NOT NULL DEFAULT '', he_so ud_float NOT NULL DEFAULT 1,
  ma_kho varchar(32) NOT NULL DEFAULT '', so_luong ud_float NOT NULL DEFAULT 0, so_luong_sp ud_float NOT NULL DEFAULT 0,
  ma_vv varchar(32) NOT NULL DEFAULT '', ma_thao_tac varchar(32) NOT NULL DEFAULT '', PRIMARY KEY (stt_rec, ln));
CREATE TABLE ct87sp (stt_rec varchar(16) NOT NULL, ln integer NOT NULL, ma_vt varchar(32) NOT NULL, dvt varchar(16) NOT NULL DEFAULT '',
  so_luong ud_float NOT NULL DEFAULT 0, po_khsx varchar(32) NOT NULL DEFAULT '', dau_tuan varchar(32) NOT NULL DEFAULT '',
  close_yn smallint NOT NULL DEFAULT 0, PRIMARY KEY (stt_rec, ln));

-- Material requests (DXV).
CREATE TABLE phdxnvl (stt_rec varchar(16) PRIMARY KEY, ma_ct varchar(3) NOT NULL DEFAULT 'DXV', so_ct varchar(12) NOT NULL DEFAULT '',
  ngay_ct date NOT NULL, ma_dvcs varchar(8) NOT NULL DEFAULT '', ma_kh varchar(32) NOT NULL DEFAULT '', ma_nv varchar(32) NOT NULL DEFAULT '',
  ma_bp varchar(32) NOT NULL DEFAULT '', ma_gd integer NOT NULL DEFAULT 1, loai_ecn smallint NOT NULL DEFAULT 0,
  dien_giai varchar(256) NOT NULL DEFAULT '', status char(1) NOT NULL DEFAULT '2');
CREATE TABLE ctdxnvl (stt_rec varchar(16) NOT NULL, ln integer NOT NULL, ma_vt varchar(32) NOT NULL, ten_vt varchar(128) NOT NULL DEFAULT '',
  dvt varchar(16) NOT NULL DEFAULT '', ma_kho varchar(32) NOT NULL DEFAULT '', tk_vt varchar(16) NOT NULL DEFAULT '', so_luong ud_float NOT NULL DEFAULT 0,
  app_yn_i smallint NOT NULL DEFAULT 1, stt_rec_pd1 varchar(16) NOT NULL DEFAULT '', ln_pd1 integer, so_ct_pd1 varchar(12) NOT NULL DEFAULT '',
  so_luong_pd1 ud_float NOT NULL DEFAULT 0, ln_pd12 integer, ma_vv varchar(32) NOT NULL DEFAULT '', ma_thao_tac varchar(32) NOT NULL DEFAULT '',
  po_khsx varchar(32) NOT NULL DEFAULT '', dau_tuan varchar(32) NOT NULL DEFAULT '', stt_rec_pnd varchar(16) NOT NULL DEFAULT '',
  so_ct_pnd varchar(12) NOT NULL DEFAULT '', ln_pnd integer, stt_rec_pxa varchar(16) NOT NULL DEFAULT '', PRIMARY KEY (stt_rec, ln));

-- Receipts (PND).
CREATE TABLE ph74 (stt_rec varchar(16) PRIMARY KEY, ma_ct varchar(3) NOT NULL DEFAULT 'PND', so_ct varchar(12) NOT NULL DEFAULT '',
  ngay_ct date NOT NULL, ma_dvcs varchar(8) NOT NULL DEFAULT '', ma_kh varchar(32) NOT NULL DEFAULT '', ma_gd integer NOT NULL DEFAULT 1,
  ng_yn smallint NOT NULL DEFAULT 0, ma_nt varchar(3) NOT NULL DEFAULT '', ty_gia ud_float NOT NULL DEFAULT 1,
  dien_giai varchar(256) NOT NULL DEFAULT '', status char(1) NOT NULL DEFAULT '1');
CREATE TABLE ct74 (stt_rec varchar(16) NOT NULL, ln integer NOT NULL, so_ct varchar(12) NOT NULL DEFAULT '', ma_vt varchar(32) NOT NULL,
  ten_vt varchar(128) NOT NULL DEFAULT '', dvt varchar(16) NOT NULL DEFAULT '', ma_kho varchar(32) NOT NULL DEFAULT '', tk_vt varchar(16) NOT NULL DEFAULT '',
  ma_nx varchar(16) NOT NULL DEFAULT '', ma_vv varchar(32) NOT NULL DEFAULT '', so_luong ud_float NOT NULL DEFAULT 0,
  stt_rec_lhk varchar(16) NOT NULL DEFAULT '', ln_lhk integer, stt_rec_dxv varchar(16) NOT NULL DEFAULT '', ln_dxv integer,
  stt_rec_pxa varchar(16) NOT NULL DEFAULT '', ln_pxa integer, PRIMARY KEY (stt_rec, ln));

-- Cutting orders (LHK): lines to issue (ctlhk) and lines to receive back (ctlhk1); split kinds.
CREATE TABLE phlhk (stt_rec varchar(16) PRIMARY KEY, ma_ct varchar(3) NOT NULL DEFAULT 'LHK', so_ct varchar(12) NOT NULL DEFAULT '',
  ngay_ct date NOT NULL, ma_dvcs varchar(8) NOT NULL DEFAULT '', ma_kh varchar(32) NOT NULL DEFAULT '',
  dien_giai varchar(256) NOT NULL DEFAULT '', status char(1) NOT NULL DEFAULT '2');
CREATE TABLE ctlhk (stt_rec varchar(16) NOT NULL, ln integer NOT NULL, ma_vt varchar(32) NOT NULL, ten_vt varchar(128) NOT NULL DEFAULT '',
  dvt varchar(16) NOT NULL DEFAULT '', tk_vt varchar(16) NOT NULL DEFAULT '', so_luong ud_float NOT NULL DEFAULT 0, sl_duyet ud_float NOT NULL DEFAULT 0,
  app_yn_i smallint NOT NULL DEFAULT 1, ma_kieu varchar(32) NOT NULL DEFAULT '', PRIMARY KEY (stt_rec, ln));
CREATE TABLE ctlhk1 (stt_rec varchar(16) NOT NULL, ln integer NOT NULL, ma_vt varchar(32) NOT NULL, dvt varchar(16) NOT NULL DEFAULT '',
  so_luong ud_float NOT NULL DEFAULT 0, PRIMARY KEY (stt_rec, ln));
CREATE TABLE dmxuattach (ma_kieu varchar(32) PRIMARY KEY, ten_kieu varchar(128) NOT NULL DEFAULT '');

-- Later documents that take an issue (an issue they use can't be edited or deleted).
CREATE TABLE phtksx (stt_rec varchar(16) PRIMARY KEY, so_ct varchar(12) NOT NULL DEFAULT '', ngay_ct date, stt_rec_pxa varchar(16) NOT NULL DEFAULT '', status char(1) NOT NULL DEFAULT '1');
CREATE TABLE phqc (stt_rec varchar(16) PRIMARY KEY, so_ct varchar(12) NOT NULL DEFAULT '', ngay_ct date, status char(1) NOT NULL DEFAULT '1');
CREATE TABLE ctqc (stt_rec varchar(16) NOT NULL, ln integer NOT NULL, ma_vt varchar(32) NOT NULL DEFAULT '', so_luong ud_float NOT NULL DEFAULT 0,
  stt_rec_pxa varchar(16) NOT NULL DEFAULT '', ln_pxa integer, PRIMARY KEY (stt_rec, ln));
CREATE TABLE phnl (stt_rec varchar(16) PRIMARY KEY, so_ct varchar(12) NOT NULL DEFAULT '', ngay_ct date, status char(1) NOT NULL DEFAULT '1');
CREATE TABLE ctnl1 (stt_rec varchar(16) NOT NULL, ln integer NOT NULL, ma_vt varchar(32) NOT NULL DEFAULT '', so_luong ud_float NOT NULL DEFAULT 0,
  stt_rec_pxa varchar(16) NOT NULL DEFAULT '', ln_pxa integer, PRIMARY KEY (stt_rec, ln));

-- Stocktakes (KK1): counted quantities of a period (dmkykk) at a date; status '1' open, '2' taken by an issue.
CREATE TABLE phkk1 (stt_rec varchar(16) PRIMARY KEY, ma_ct varchar(3) NOT NULL DEFAULT 'KK1', so_ct varchar(12) NOT NULL DEFAULT '',
  ngay_ct date NOT NULL, ma_dvcs varchar(8) NOT NULL DEFAULT '', ma_ky_kk varchar(32) NOT NULL DEFAULT '',
  dien_giai varchar(256) NOT NULL DEFAULT '', status char(1) NOT NULL DEFAULT '1');
CREATE TABLE ctkk1 (stt_rec varchar(16) NOT NULL, ln integer NOT NULL, ma_kho varchar(32) NOT NULL, ma_vt varchar(32) NOT NULL,
  sl_kk ud_float NOT NULL DEFAULT 0, PRIMARY KEY (stt_rec, ln));

-- Bills of materials: structure (ma_vv = job), old and new component lists.
CREATE TABLE dmbom (ma_cau_truc varchar(32) PRIMARY KEY, ma_sp varchar(32) NOT NULL DEFAULT '', ma_vv varchar(32) NOT NULL DEFAULT '', status char(1) NOT NULL DEFAULT '1');
CREATE TABLE dmbom1 (ma_cau_truc varchar(32) NOT NULL, ma_sp varchar(32) NOT NULL DEFAULT '', ma_vt varchar(32) NOT NULL, so_luong ud_float NOT NULL DEFAULT 0,
  ngay_ct1 date NOT NULL DEFAULT '1900-01-01', ngay_ct2 date NOT NULL DEFAULT '1900-01-01', status char(1) NOT NULL DEFAULT '1');
CREATE TABLE dmbom4 (ma_cau_truc varchar(32) NOT NULL, ma_sp varchar(32) NOT NULL DEFAULT '', ma_vt varchar(32) NOT NULL, so_luong ud_float NOT NULL DEFAULT 0,
  ngay_hl1 date NOT NULL DEFAULT '1900-01-01', ngay_hl2 date NOT NULL DEFAULT '1900-01-01', status char(1) NOT NULL DEFAULT '1');

-- Excel versions for the import (Excel.getExcelStrCnn appends " Data Source = <file>").
CREATE TABLE sysexcelversion (version_id varchar(8) PRIMARY KEY, version_name varchar(64) NOT NULL, extension_name varchar(64) NOT NULL, connectionstring text NOT NULL);
INSERT INTO sysexcelversion VALUES
  ('1', 'Excel 97-2003', '*.xls', 'Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties="Excel 8.0;HDR=Yes;IMEX=1";'),
  ('2', 'Excel 2007+', '*.xlsx', 'Provider=Microsoft.ACE.OLEDB.12.0;Extended Properties="Excel 12.0 Xml;HDR=Yes;IMEX=1";');

-- Units whose vouchers may be transferred, and from which workstation database.
CREATE TABLE vouchertranssource (ma_dvcs varchar(8) NOT NULL, db_ws_id varchar(32) NOT NULL, PRIMARY KEY (ma_dvcs, db_ws_id));
INSERT INTO vouchertranssource VALUES ('CTY', 'WS01');

-- Column lengths of the issue header (the search pads so_ct to it).
CREATE VIEW columns AS SELECT column_name::varchar AS column_name, character_maximum_length::integer AS length
  FROM information_schema.columns WHERE table_schema = current_schema() AND table_name = 'ph84';

-- Writes the ledger rows of a stock issue again: nothing when it isn't posted.
CREATE FUNCTION postis(p_stt_rec text) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM ct70 WHERE stt_rec = p_stt_rec;
  INSERT INTO ct70 (stt_rec, ma_ct, so_ct, ngay_ct, ma_dvcs, ma_kh, ln, ma_kho, ma_vt, ma_lo, sl_xuat, tien_xuat)
  SELECT h.stt_rec, h.ma_ct, h.so_ct, h.ngay_ct, h.ma_dvcs, h.ma_kh, d.ln, coalesce(nullif(l.ma_kho, ''), d.ma_kho), d.ma_vt, coalesce(l.ma_lo, ''),
    CASE WHEN l.ln IS NULL THEN d.so_luong * coalesce(nullif(d.he_so, 0), 1) ELSE l.so_luong * coalesce(nullif(l.he_so, 0), 1) END,
    CASE WHEN l.ln IS NULL THEN d.tien ELSE round(d.tien * l.so_luong / nullif(d.so_luong, 0), 0) END
  FROM ph84 h JOIN ct84 d ON d.stt_rec = h.stt_rec LEFT JOIN ctlo l ON l.stt_rec = d.stt_rec AND l.ln_item = d.ln
  WHERE h.stt_rec = p_stt_rec AND h.status <> '0';
END $$;

-- A deleted issue leaves the ledger with it (Delete posts after the voucher is gone).
CREATE FUNCTION ph84_unpost() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM ct70 WHERE stt_rec = OLD.stt_rec;
  RETURN OLD;
END $$;
CREATE TRIGGER ph84_unpost AFTER DELETE ON ph84 FOR EACH ROW EXECUTE FUNCTION ph84_unpost();

-- Movements and balances between two dates ('yyyy-MM-dd') of the ledger rows that p_where keeps, per
-- item and the key columns p_keys names (the lot comes back empty unless keyed).
CREATE FUNCTION stock_balance(p_ngay1 text, p_ngay2 text, p_where text, p_keys text)
RETURNS TABLE (ma_lo varchar, ton_dau numeric, sl_nhap numeric, sl_xuat numeric, ton_cuoi numeric) LANGUAGE plpgsql AS $$
BEGIN
  RETURN QUERY EXECUTE format($q$
    SELECT %1$s, sum(CASE WHEN ngay_ct < $1 THEN sl_nhap - sl_xuat ELSE 0 END)::numeric,
      sum(CASE WHEN ngay_ct >= $1 THEN sl_nhap ELSE 0 END)::numeric, sum(CASE WHEN ngay_ct >= $1 THEN sl_xuat ELSE 0 END)::numeric,
      sum(sl_nhap - sl_xuat)::numeric
    FROM ct70 WHERE ngay_ct <= $2 AND (%2$s) GROUP BY %3$s$q$,
    CASE WHEN p_keys LIKE '%lo%' THEN 'ma_lo' ELSE '''''::varchar' END, p_where,
    concat_ws(', ', CASE WHEN p_keys LIKE '%kho%' THEN 'ma_kho' END, 'ma_vt', CASE WHEN p_keys LIKE '%lo%' THEN 'ma_lo' END))
    USING p_ngay1::date, p_ngay2::date;
END $$;

-- Per warehouse and item; the four filters are SQL on the ledger rows, p_ma_dvcs a comma list of units ('' = all).
CREATE FUNCTION incd1(p_ngay1 text, p_ngay2 text, p_vt text, p_vt2 text, p_kho text, p_kho2 text, p_ma_dvcs text)
RETURNS TABLE (ton_cuoi numeric) LANGUAGE sql AS $$
  SELECT ton_cuoi
  FROM stock_balance(p_ngay1, p_ngay2, format('(%s) AND (%s) AND (%s) AND (%s)', p_vt, p_vt2, p_kho, p_kho2)
    || CASE WHEN p_ma_dvcs = '' THEN '' ELSE format(' AND inlist(ma_dvcs, %L)', p_ma_dvcs) END, 'kho')
$$;

-- Per lot: p_group '3' per warehouse, item and lot, else per item and lot; p_zero '0' leaves out all-zero rows.
CREATE FUNCTION incdlo(p_ngay1 text, p_ngay2 text, p_vt text, p_vt2 text, p_kho text, p_kho2 text, p_group text, p_zero text)
RETURNS TABLE (ma_lo varchar, ton_cuoi numeric) LANGUAGE sql AS $$
  SELECT b.ma_lo, b.ton_cuoi FROM stock_balance(p_ngay1, p_ngay2, format('(%s) AND (%s) AND (%s) AND (%s)', p_vt, p_vt2, p_kho, p_kho2),
    CASE WHEN p_group = '3' THEN 'kho,lo' ELSE 'lo' END) b
  WHERE p_zero <> '0' OR b.ton_dau <> 0 OR b.sl_nhap <> 0 OR b.sl_xuat <> 0 OR b.ton_cuoi <> 0
$$;

-- Stock a subcontractor holds in a warehouse at the end of a year.
CREATE FUNCTION get_ton13_gc(p_nam integer, p_ma_vt text, p_ma_kho text, p_ma_kh text) RETURNS numeric LANGUAGE sql AS $$
  SELECT coalesce(sum(sl_nhap - sl_xuat), 0)::numeric FROM ct70
  WHERE ma_vt = p_ma_vt AND ma_kho = p_ma_kho AND ma_kh = p_ma_kh AND ngay_ct < make_date(p_nam + 1, 1, 1)
$$;

-- Stocktake lines against book stock at the stocktake date (issues taken from the stocktake left out):
-- sl_cl = counted - book, sl_giam the shortage, sl_cd the shortage not yet issued, gia_net the book unit cost.
-- Empty arguments don't filter.
CREATE FUNCTION inthkk1(p_ma_ky_kk text, p_ma_kho text, p_ma_vt text, p_nh_vt1 text, p_nh_vt2 text, p_nh_vt3 text, p_ma_dvcs text, p_stt_rec text)
RETURNS TABLE (stt_rec varchar, so_ct varchar, ngay_ct date, ln integer, ma_kho varchar, ma_vt varchar, ten_vt varchar, ten_vt2 varchar,
  dvt varchar, tk_vt varchar, sl_ton numeric, sl_kk numeric, sl_cl numeric, sl_tang numeric, sl_giam numeric, sl_cd numeric, gia_net numeric)
LANGUAGE sql AS $$
  SELECT k.stt_rec, k.so_ct, k.ngay_ct, k.ln, k.ma_kho, k.ma_vt, k.ten_vt, k.ten_vt2, k.dvt, k.tk_vt, k.sl_ton, k.sl_kk, k.sl_kk - k.sl_ton,
    greatest(k.sl_kk - k.sl_ton, 0), greatest(k.sl_ton - k.sl_kk, 0), greatest(k.sl_ton - k.sl_kk - k.sl_da_xuat, 0),
    CASE WHEN k.sl_ton = 0 THEN 0 ELSE round(k.du_ton / k.sl_ton, 4) END
  FROM (SELECT h.stt_rec, h.so_ct, h.ngay_ct, d.ln, d.ma_kho, d.ma_vt, v.ten_vt, v.ten_vt2, v.dvt, v.tk_vt, d.sl_kk::numeric,
      coalesce(t.sl, 0) AS sl_ton, coalesce(t.du, 0) AS du_ton,
      (SELECT coalesce(sum(c.so_luong * coalesce(nullif(c.he_so, 0), 1)), 0) FROM ct84 c JOIN ph84 p ON p.stt_rec = c.stt_rec
        WHERE p.status <> '0' AND c.stt_rec_kk1 = h.stt_rec AND c.ln_kk1 = d.ln)::numeric AS sl_da_xuat
    FROM phkk1 h JOIN ctkk1 d ON d.stt_rec = h.stt_rec LEFT JOIN dmvt v ON v.ma_vt = d.ma_vt
    LEFT JOIN LATERAL (SELECT sum(l.sl_nhap - l.sl_xuat)::numeric AS sl, sum(l.tien_nhap - l.tien_xuat)::numeric AS du FROM ct70 l
      WHERE l.ma_kho = d.ma_kho AND l.ma_vt = d.ma_vt AND l.ngay_ct <= h.ngay_ct
        AND NOT EXISTS (SELECT 1 FROM ct84 c WHERE c.stt_rec = l.stt_rec AND c.stt_rec_kk1 = h.stt_rec)) t ON true
    WHERE (p_ma_ky_kk = '' OR h.ma_ky_kk = p_ma_ky_kk) AND (p_ma_kho = '' OR d.ma_kho = p_ma_kho) AND (p_ma_vt = '' OR d.ma_vt = p_ma_vt)
      AND (p_nh_vt1 = '' OR v.nh_vt1 = p_nh_vt1) AND (p_nh_vt2 = '' OR v.nh_vt2 = p_nh_vt2) AND (p_nh_vt3 = '' OR v.nh_vt3 = p_nh_vt3)
      AND (p_ma_dvcs = '' OR h.ma_dvcs = p_ma_dvcs) AND (p_stt_rec = '' OR h.stt_rec = p_stt_rec)) k
$$;

-- Material lines of production orders (code 1, status 3/4, product line open) in a unit, a date range, an order
-- number and a workshop ('' = any), with the quantity planned (sl_nhap_qt), issued (sl_xuat_qt) and left (so_luong).
CREATE FUNCTION mfctpd1c(p_ma_dvcs text, p_ngay1 text, p_ngay2 text, p_so_ct text, p_ma_phan_xuong text)
RETURNS TABLE (tag integer, stt_rec varchar, ln integer, ln_item integer, so_ct varchar, ngay_ct date, ma_vt varchar, ten_vt varchar,
  dvt varchar, ma_kho varchar, tk_vt varchar, ma_vv varchar, ma_thao_tac varchar, sl_nhap_qt numeric, sl_xuat_qt numeric, so_luong numeric)
LANGUAGE sql AS $$
  SELECT 0, x.stt_rec, x.ln, x.ln_item, x.so_ct, x.ngay_ct, x.ma_vt, x.ten_vt, x.dvt, x.ma_kho, x.tk_vt, x.ma_vv, x.ma_thao_tac,
    x.sl_nhap_qt, x.sl_xuat_qt, x.sl_nhap_qt - x.sl_xuat_qt
  FROM (SELECT a.stt_rec, a.ln, a.ln_item, h.so_ct, h.ngay_ct, a.ma_vt, coalesce(v.ten_vt, a.ten_vt) AS ten_vt, a.dvt, a.ma_kho, v.tk_vt,
      a.ma_vv, a.ma_thao_tac, a.so_luong::numeric AS sl_nhap_qt,
      (SELECT coalesce(sum(c.so_luong), 0) FROM ct84 c JOIN ph84 p ON p.stt_rec = c.stt_rec
        WHERE p.status <> '0' AND c.stt_rec_pd1 = a.stt_rec AND c.ln_pd1 = a.ln)::numeric AS sl_xuat_qt
    FROM ct87 a JOIN ph87 h ON h.stt_rec = a.stt_rec JOIN ct87sp s ON s.stt_rec = a.stt_rec AND s.ln = a.ln_item
      LEFT JOIN dmvt v ON v.ma_vt = a.ma_vt
    WHERE h.ma_gd = 1 AND h.status IN ('3', '4') AND s.close_yn = 0 AND (p_ma_dvcs = '' OR h.ma_dvcs = p_ma_dvcs)
      AND h.ngay_ct BETWEEN p_ngay1::date AND p_ngay2::date AND (p_so_ct = '' OR trim(h.so_ct) LIKE '%' || p_so_ct || '%')
      AND (p_ma_phan_xuong = '' OR h.ma_phan_xuong = p_ma_phan_xuong)) x
  WHERE x.sl_nhap_qt > x.sl_xuat_qt
$$;

-- Product lines of production orders (ln = the material lines' ln_item); so_luong_nvl is the quantity to issue for.
CREATE FUNCTION mfctpd1cph()
RETURNS TABLE (tag integer, stt_rec varchar, ln integer, so_ct varchar, ngay_ct date, ma_sp varchar, so_luong_nvl numeric, so_luong numeric,
  ten_sp varchar, dvt varchar, ma_phan_xuong varchar, ma_kh varchar, dien_giai varchar, ma_nx varchar, po_khsx varchar, dau_tuan varchar)
LANGUAGE sql AS $$
  SELECT 0, h.stt_rec, s.ln, h.so_ct, h.ngay_ct, s.ma_vt, s.so_luong::numeric, s.so_luong::numeric, v.ten_vt, s.dvt, h.ma_phan_xuong, h.ma_kh,
    h.dien_giai, h.ma_nx, s.po_khsx, s.dau_tuan
  FROM ph87 h JOIN ct87sp s ON s.stt_rec = h.stt_rec LEFT JOIN dmvt v ON v.ma_vt = s.ma_vt
  ORDER BY h.so_ct, s.ln
$$;

-- Status of the source documents (p_ph/p_ct, quantity p_qty) that the lines of voucher p_stt_rec in p_ct2 link to
-- (p_stt_field, p_ln_field): from the quantity posted vouchers of p_ph2/p_ct2 (p_qty2) took of them — p_none when
-- nothing, p_full when every line is covered, else p_partial. 'DEL' leaves voucher p_stt_rec out (it is being deleted).
CREATE FUNCTION updatestatus(p_ph text, p_ct text, p_qty text, p_ph2 text, p_ct2 text, p_qty2 text, p_stt_field text, p_ln_field text,
  p_stt_rec text, p_action text, p_partial text, p_full text, p_none text) RETURNS void LANGUAGE plpgsql AS $$
DECLARE r record; v_total numeric; v_cov numeric; v_taken numeric;
BEGIN
  FOR r IN EXECUTE format('SELECT DISTINCT %1$I AS src FROM %2$I WHERE stt_rec = $1 AND coalesce(%1$I, '''') <> ''''', p_stt_field, p_ct2)
    USING p_stt_rec LOOP
    EXECUTE format($q$SELECT coalesce(sum(a.%1$I), 0), coalesce(sum(least(coalesce(t.taken, 0), a.%1$I)), 0), coalesce(sum(t.taken), 0)
      FROM %2$I a LEFT JOIN (SELECT c.%5$I AS ln, sum(c.%4$I) AS taken FROM %3$I c JOIN %6$I h ON h.stt_rec = c.stt_rec
        WHERE c.%7$I = $1 AND h.status <> '0' AND ($2 <> 'DEL' OR c.stt_rec <> $3) GROUP BY c.%5$I) t ON t.ln = a.ln
      WHERE a.stt_rec = $1$q$, p_qty, p_ct, p_ct2, p_qty2, p_ln_field, p_ph2, p_stt_field)
      INTO v_total, v_cov, v_taken USING r.src, p_action, p_stt_rec;
    EXECUTE format('UPDATE %I SET status = $1 WHERE stt_rec = $2', p_ph)
      USING CASE WHEN v_taken = 0 THEN p_none WHEN v_cov >= v_total THEN p_full ELSE p_partial END, r.src;
  END LOOP;
END $$;

-- Status of the stocktakes the lines of voucher p_stt_rec in p_ct link to: '2' while lines of posted vouchers
-- take from them, else '1' ('DEL' leaves voucher p_stt_rec out).
CREATE FUNCTION updatestatuskk1(p_stt_rec text, p_ct text, p_action text) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
  EXECUTE format($q$UPDATE phkk1 k SET status = CASE WHEN EXISTS (SELECT 1 FROM %1$I c JOIN %2$I h ON h.stt_rec = c.stt_rec
      WHERE c.stt_rec_kk1 = k.stt_rec AND h.status <> '0' AND ($2 <> 'DEL' OR c.stt_rec <> $1)) THEN '2' ELSE '1' END
    WHERE k.stt_rec IN (SELECT stt_rec_kk1 FROM %1$I WHERE stt_rec = $1)$q$, p_ct, 'ph' || substr(p_ct, 3))
    USING p_stt_rec, p_action;
END $$;

-- Demo: opening stock of the sample items, the sample issues posted, a mid-year stocktake of K01.
INSERT INTO ct70 (stt_rec, ma_ct, ngay_ct, ma_dvcs, ma_kh, ln, ma_kho, ma_vt, ma_lo, sl_nhap, tien_nhap) VALUES
  ('TDK2024', 'TDK', '2024-01-01', 'CTY', '', 1, 'K01', 'VAI01', 'L2401', 300, 13500000),
  ('TDK2024', 'TDK', '2024-01-01', 'CTY', 'KH02', 2, 'K02', 'VAI01', 'L2403', 100, 4500000),
  ('TDK2024', 'TDK', '2024-01-01', 'CTY', '', 3, 'K01', 'CHI01', '', 200, 2400000),
  ('TDK2024', 'TDK', '2024-01-01', 'CTY', '', 4, 'K01', 'NUT01', '', 100, 3000000),
  ('TDK2024', 'TDK', '2024-01-01', 'CTY', '', 5, 'K01', 'MAY01', '', 3, 27000000);
SELECT postis(stt_rec) FROM ph84;
INSERT INTO phkk1 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_ky_kk, dien_giai) VALUES ('KK10000000001', 'KK2406', '2024-06-30', 'CTY', 'KK2406', 'Kiểm kê kho K01');
INSERT INTO ctkk1 (stt_rec, ln, ma_kho, ma_vt, sl_kk) VALUES ('KK10000000001', 1, 'K01', 'VAI01', 240), ('KK10000000001', 2, 'K01', 'CHI01', 180),
  ('KK10000000001', 3, 'K01', 'NUT01', 95);
