-- The stock-issue voucher's own tables: header ph84, lines ct84, lots ctlo, serials ctserial, locations ctvitri.
-- so_ct_* of ph84 are the source-document numbers the search form filters the headers on.
CREATE TABLE ph84 (stt_rec varchar(20) PRIMARY KEY, ma_ct varchar(3) NOT NULL DEFAULT 'PXA', ma_dvcs varchar(8) NOT NULL DEFAULT '',
  so_ct varchar(12) NOT NULL DEFAULT '', ngay_ct date NOT NULL DEFAULT current_date, ngay_lct date NOT NULL DEFAULT current_date,
  ma_kh varchar(16) NOT NULL DEFAULT '', ong_ba varchar(64) NOT NULL DEFAULT '', dien_giai varchar(256) NOT NULL DEFAULT '',
  ma_gd smallint NOT NULL DEFAULT 1, ma_loainx varchar(16) NOT NULL DEFAULT '', ma_nt varchar(3) NOT NULL DEFAULT 'VND',
  ty_gia numeric(19,4) NOT NULL DEFAULT 1, status char(1) NOT NULL DEFAULT '0',
  t_so_luong numeric(19,4) NOT NULL DEFAULT 0, t_tien numeric(19,4) NOT NULL DEFAULT 0, t_tien_nt numeric(19,4) NOT NULL DEFAULT 0,
  stt_rec_tk1 varchar(20) NOT NULL DEFAULT '', so_ct_tk1 varchar(12) NOT NULL DEFAULT '', so_ct_pnd_auto varchar(12) NOT NULL DEFAULT '',
  so_ct_pnd varchar(12) NOT NULL DEFAULT '', so_ct_dxv varchar(12) NOT NULL DEFAULT '', so_ct_pd1 varchar(12) NOT NULL DEFAULT '',
  so_ct_pd12 varchar(12) NOT NULL DEFAULT '', so_ct_lhk varchar(12) NOT NULL DEFAULT '',
  user_id0 int NOT NULL DEFAULT 0, date0 date, time0 varchar(8) NOT NULL DEFAULT '',
  user_id2 int NOT NULL DEFAULT 0, date2 date, time2 varchar(8) NOT NULL DEFAULT '');

CREATE TABLE ct84 (stt_rec varchar(20) NOT NULL, ln int NOT NULL, ma_vt varchar(16) NOT NULL DEFAULT '', ma_vt1 varchar(16) NOT NULL DEFAULT '',
  dvt varchar(8) NOT NULL DEFAULT '', he_so numeric(19,4) NOT NULL DEFAULT 1, ma_kho varchar(16) NOT NULL DEFAULT '',
  ma_lo varchar(16) NOT NULL DEFAULT '', ma_vi_tri varchar(16) NOT NULL DEFAULT '', ma_version varchar(16) NOT NULL DEFAULT '',
  ma_kieu varchar(16) NOT NULL DEFAULT '', ma_vv varchar(16) NOT NULL DEFAULT '', ma_bp varchar(16) NOT NULL DEFAULT '',
  ma_cp varchar(16) NOT NULL DEFAULT '', ma_cd_gt varchar(16) NOT NULL DEFAULT '', ma_thao_tac varchar(16) NOT NULL DEFAULT '',
  ma_td2 varchar(16) NOT NULL DEFAULT '', tk_vt varchar(16) NOT NULL DEFAULT '', ma_nx varchar(16) NOT NULL DEFAULT '',
  dien_giai varchar(256) NOT NULL DEFAULT '', po_khsx varchar(32) NOT NULL DEFAULT '', dau_tuan varchar(16) NOT NULL DEFAULT '',
  so_luong numeric(19,4) NOT NULL DEFAULT 0, so_luong1 numeric(19,4) NOT NULL DEFAULT 0, so_luong_sp numeric(19,4) NOT NULL DEFAULT 0,
  so_luong_pd1 numeric(19,4) NOT NULL DEFAULT 0, ton13 numeric(19,4) NOT NULL DEFAULT 0, px_gia_dd smallint NOT NULL DEFAULT 0,
  gia numeric(19,4) NOT NULL DEFAULT 0, gia_nt numeric(19,4) NOT NULL DEFAULT 0, tien numeric(19,4) NOT NULL DEFAULT 0,
  tien_nt numeric(19,4) NOT NULL DEFAULT 0,
  stt_rec_dxv varchar(20) NOT NULL DEFAULT '', ln_dxv int NOT NULL DEFAULT 0, so_ct_dxv varchar(12) NOT NULL DEFAULT '',
  stt_rec_pd1 varchar(20) NOT NULL DEFAULT '', ln_pd1 int NOT NULL DEFAULT 0, ln_pd1_2 int NOT NULL DEFAULT 0, so_ct_pd1 varchar(12) NOT NULL DEFAULT '',
  stt_rec_pd12 varchar(20) NOT NULL DEFAULT '', ln_pd12 int NOT NULL DEFAULT 0, ln_pd12_item int NOT NULL DEFAULT 0, so_ct_pd12 varchar(12) NOT NULL DEFAULT '',
  stt_rec_lhk varchar(20) NOT NULL DEFAULT '', ln_lhk int NOT NULL DEFAULT 0, so_ct_lhk varchar(12) NOT NULL DEFAULT '',
  stt_rec_pnd varchar(20) NOT NULL DEFAULT '', ln_pnd int NOT NULL DEFAULT 0, so_ct_pnd varchar(12) NOT NULL DEFAULT '',
  stt_rec_kk1 varchar(20) NOT NULL DEFAULT '', ln_kk1 int NOT NULL DEFAULT 0, so_ct_kk1 varchar(12) NOT NULL DEFAULT '',
  PRIMARY KEY (stt_rec, ln));

CREATE TABLE ctlo (stt_rec varchar(20) NOT NULL, ln_item int NOT NULL, ln int NOT NULL, nxt smallint NOT NULL DEFAULT 2,
  ma_kho varchar(16) NOT NULL DEFAULT '', ma_vt varchar(16) NOT NULL DEFAULT '', ma_lo varchar(16) NOT NULL DEFAULT '',
  ma_vi_tri varchar(16) NOT NULL DEFAULT '', dvt varchar(8) NOT NULL DEFAULT '', he_so numeric(19,4) NOT NULL DEFAULT 1,
  so_luong numeric(19,4) NOT NULL DEFAULT 0, gia numeric(19,4) NOT NULL DEFAULT 0, gia_nt numeric(19,4) NOT NULL DEFAULT 0,
  tien numeric(19,4) NOT NULL DEFAULT 0, tien_nt numeric(19,4) NOT NULL DEFAULT 0, ma_kh varchar(16) NOT NULL DEFAULT '',
  ngay_nhap date, ngay_sx date, ngay_bdsd date, ngay_hhsd date,
  ton13 numeric(19,4) NOT NULL DEFAULT 0, ton14 numeric(19,4) NOT NULL DEFAULT 0, ton_lk numeric(19,4) NOT NULL DEFAULT 0,
  ok_yn smallint NOT NULL DEFAULT 0, dau_tuan varchar(16) NOT NULL DEFAULT '', po_khsx varchar(32) NOT NULL DEFAULT '',
  PRIMARY KEY (stt_rec, ln_item, ln));

CREATE TABLE ctserial (stt_rec varchar(20) NOT NULL, ln_item int NOT NULL, ln int NOT NULL, nxt smallint NOT NULL DEFAULT 2,
  ma_ct varchar(3) NOT NULL DEFAULT '', ma_gd smallint NOT NULL DEFAULT 0, ma_dvcs varchar(8) NOT NULL DEFAULT '',
  ma_kh varchar(16) NOT NULL DEFAULT '', so_ct varchar(12) NOT NULL DEFAULT '', ngay_ct date,
  ma_vt varchar(16) NOT NULL DEFAULT '', dvt varchar(8) NOT NULL DEFAULT '', ma_kho varchar(16) NOT NULL DEFAULT '',
  so_seri_vt varchar(64) NOT NULL DEFAULT '', so_luong numeric(19,4) NOT NULL DEFAULT 1,
  PRIMARY KEY (stt_rec, ln_item, ln));

CREATE TABLE ctvitri (stt_rec varchar(20) NOT NULL, ln_item int NOT NULL, ln int NOT NULL, nxt smallint NOT NULL DEFAULT 2,
  ma_kho varchar(16) NOT NULL DEFAULT '', ma_vi_tri varchar(16) NOT NULL DEFAULT '', ma_vt varchar(16) NOT NULL DEFAULT '',
  dvt varchar(8) NOT NULL DEFAULT '', he_so numeric(19,4) NOT NULL DEFAULT 1, so_luong numeric(19,4) NOT NULL DEFAULT 0,
  PRIMARY KEY (stt_rec, ln_item, ln));
