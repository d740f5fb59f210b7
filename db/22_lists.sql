-- The lists the voucher joins and looks up, with a few demo rows, and three saved PXA vouchers of unit CTY.
CREATE TABLE dmdvcs (ma_dvcs varchar(8) PRIMARY KEY, ten_dvcs varchar(128) NOT NULL DEFAULT '', ten_dvcs2 varchar(128) NOT NULL DEFAULT '');
INSERT INTO dmdvcs VALUES ('CTY', 'Công ty TNHH Minh An', 'Minh An Co., Ltd');

CREATE TABLE dmkh (ma_kh varchar(16) PRIMARY KEY, ten_kh varchar(128) NOT NULL DEFAULT '', ten_kh2 varchar(128) NOT NULL DEFAULT '',
  dia_chi varchar(256) NOT NULL DEFAULT '', ong_ba varchar(64) NOT NULL DEFAULT '', ma_so_thue varchar(16) NOT NULL DEFAULT '',
  status char(1) NOT NULL DEFAULT '1');
INSERT INTO dmkh (ma_kh, ten_kh, ten_kh2, dia_chi, ong_ba, ma_so_thue) VALUES
 ('KH01', 'Công ty CP Dệt may Thành Công', 'Thanh Cong Textile JSC', '36 Tây Thạnh, Tân Phú, TP.HCM', 'Nguyễn Văn Bình', '0301234567'),
 ('KH02', 'Xưởng gia công Phú Lợi', 'Phu Loi Workshop', '12 Phú Lợi, Thủ Dầu Một, Bình Dương', 'Trần Thị Hoa', '3700123456'),
 ('NV01', 'Lê Minh Tuấn', 'Le Minh Tuan', 'Phòng sản xuất', 'Lê Minh Tuấn', '');

CREATE TABLE dmnt (ma_nt varchar(3) PRIMARY KEY, ten_nt varchar(64) NOT NULL DEFAULT '', ten_nt2 varchar(64) NOT NULL DEFAULT '',
  ty_gia numeric(19,4) NOT NULL DEFAULT 1);
INSERT INTO dmnt VALUES ('VND', 'Đồng Việt Nam', 'Vietnam dong', 1), ('USD', 'Đô la Mỹ', 'US dollar', 25000);

CREATE TABLE dmtk (tk varchar(16) PRIMARY KEY, ten_tk varchar(128) NOT NULL DEFAULT '', ten_tk2 varchar(128) NOT NULL DEFAULT '',
  vv_yn smallint NOT NULL DEFAULT 0, cp_yn smallint NOT NULL DEFAULT 0, bp_yn smallint NOT NULL DEFAULT 0);
INSERT INTO dmtk VALUES ('1388', 'Phải thu khác', 'Other receivables', 0, 0, 0), ('1521', 'Nguyên liệu, vật liệu', 'Raw materials', 0, 0, 0),
 ('1561', 'Hàng hóa', 'Goods', 0, 0, 0), ('621', 'Chi phí nguyên vật liệu trực tiếp', 'Direct material cost', 1, 0, 0),
 ('6272', 'Chi phí vật liệu phân xưởng', 'Workshop material cost', 0, 0, 1), ('811', 'Chi phí khác', 'Other expenses', 0, 0, 0);
-- the detail accounts, as the save checks read them
CREATE VIEW dmtk0 AS SELECT * FROM dmtk;

CREATE TABLE dmnx (ma_nx varchar(16) PRIMARY KEY, ten_nx varchar(128) NOT NULL DEFAULT '', ten_nx2 varchar(128) NOT NULL DEFAULT '');
INSERT INTO dmnx SELECT tk, ten_tk, ten_tk2 FROM dmtk WHERE tk IN ('1388', '621', '6272', '811');

CREATE TABLE dmloainx (ma_loainx varchar(16) PRIMARY KEY, ten_loainx varchar(128) NOT NULL DEFAULT '', ten_loainx2 varchar(128) NOT NULL DEFAULT '',
  loai_gd smallint NOT NULL DEFAULT 2, tk_no varchar(16) NOT NULL DEFAULT '', tk_co varchar(16) NOT NULL DEFAULT '');
INSERT INTO dmloainx VALUES ('XSX', 'Xuất cho sản xuất', 'Issue to production', 2, '621', '1521'),
 ('XKH', 'Xuất khác', 'Other issue', 2, '811', '1521'), ('NMH', 'Nhập mua hàng', 'Purchase receipt', 1, '1521', '331');

CREATE TABLE dmkho (ma_kho varchar(16) PRIMARY KEY, ten_kho varchar(128) NOT NULL DEFAULT '', ten_kho2 varchar(128) NOT NULL DEFAULT '',
  ma_dvcs varchar(8) NOT NULL DEFAULT 'CTY', gia_cong_ncc_yn smallint NOT NULL DEFAULT 0, status char(1) NOT NULL DEFAULT '1');
INSERT INTO dmkho (ma_kho, ten_kho, ten_kho2, gia_cong_ncc_yn) VALUES ('K01', 'Kho nguyên liệu', 'Materials store', 0),
 ('K02', 'Kho gia công ngoài', 'Subcontractor store', 1);

-- bp_me_yn: a workshop (a department that heads others)
CREATE TABLE dmbp (ma_bp varchar(16) PRIMARY KEY, ten_bp varchar(128) NOT NULL DEFAULT '', ten_bp2 varchar(128) NOT NULL DEFAULT '',
  bp_me_yn smallint NOT NULL DEFAULT 0);
INSERT INTO dmbp VALUES ('SX', 'Phân xưởng sản xuất', 'Production workshop', 1), ('KT', 'Phòng kỹ thuật', 'Engineering', 0);

CREATE TABLE dmvv (ma_vv varchar(16) PRIMARY KEY, ten_vv varchar(128) NOT NULL DEFAULT '', ten_vv2 varchar(128) NOT NULL DEFAULT '',
  status char(1) NOT NULL DEFAULT '1');
INSERT INTO dmvv (ma_vv, ten_vv, ten_vv2) VALUES ('VV01', 'Đơn hàng áo sơ mi 2024', 'Shirt order 2024'), ('VV02', 'Đơn hàng quần tây', 'Trousers order');

CREATE TABLE dmnhvt (ma_nh varchar(16) NOT NULL, loai_nh smallint NOT NULL, ten_nh varchar(128) NOT NULL DEFAULT '',
  ten_nh2 varchar(128) NOT NULL DEFAULT '', PRIMARY KEY (ma_nh, loai_nh));
INSERT INTO dmnhvt VALUES ('NL', 1, 'Nguyên liệu', 'Raw materials'), ('PL', 1, 'Phụ liệu', 'Accessories'), ('VAI', 2, 'Vải', 'Fabric'),
 ('CHI', 2, 'Chỉ, nút', 'Thread and buttons'), ('NK', 3, 'Nhập khẩu', 'Imported');

CREATE TABLE mfdmthaotac (ma_thao_tac varchar(16) PRIMARY KEY, ten_thao_tac varchar(128) NOT NULL DEFAULT '', ten_thao_tac2 varchar(128) NOT NULL DEFAULT '');
INSERT INTO mfdmthaotac VALUES ('CAT', 'Cắt', 'Cutting'), ('MAY', 'May', 'Sewing');

-- lo_yn: keeps lots; seri_yn: keeps serial numbers; vt_ton_kho: a stocked item
CREATE TABLE dmvt (ma_vt varchar(16) PRIMARY KEY, ten_vt varchar(128) NOT NULL DEFAULT '', ten_vt2 varchar(128) NOT NULL DEFAULT '',
  dvt varchar(8) NOT NULL DEFAULT '', tk_vt varchar(16) NOT NULL DEFAULT '', sua_tk_vt smallint NOT NULL DEFAULT 0,
  gia_ton smallint NOT NULL DEFAULT 1, vt_ton_kho smallint NOT NULL DEFAULT 1, lo_yn smallint NOT NULL DEFAULT 0,
  seri_yn smallint NOT NULL DEFAULT 0, weight numeric(19,4) NOT NULL DEFAULT 0, volume numeric(19,4) NOT NULL DEFAULT 0,
  ma_version varchar(16) NOT NULL DEFAULT '', ma_kho varchar(16) NOT NULL DEFAULT '', ma_vv varchar(16) NOT NULL DEFAULT '',
  ma_cd_gt varchar(16) NOT NULL DEFAULT '', ma_cp_yn smallint NOT NULL DEFAULT 0, gia_mua numeric(19,4) NOT NULL DEFAULT 0,
  nh_vt1 varchar(16) NOT NULL DEFAULT '', nh_vt2 varchar(16) NOT NULL DEFAULT '', nh_vt3 varchar(16) NOT NULL DEFAULT '',
  tk_gv varchar(16) NOT NULL DEFAULT '', tk_gvnb varchar(16) NOT NULL DEFAULT '', tk_dt varchar(16) NOT NULL DEFAULT '',
  tk_dtnb varchar(16) NOT NULL DEFAULT '', tk_tl varchar(16) NOT NULL DEFAULT '', tk_spdd varchar(16) NOT NULL DEFAULT '',
  tk_ck varchar(16) NOT NULL DEFAULT '', qc_yn smallint NOT NULL DEFAULT 0, status char(1) NOT NULL DEFAULT '1');
INSERT INTO dmvt (ma_vt, ten_vt, ten_vt2, dvt, tk_vt, lo_yn, seri_yn, weight, ma_version, ma_kho, ma_vv, gia_mua, nh_vt1, nh_vt2) VALUES
 ('VAI01', 'Vải cotton trắng khổ 1m6', 'White cotton fabric 1.6m', 'm', '1521', 1, 0, 0.2, 'V1', 'K01', 'VV01', 45000, 'NL', 'VAI'),
 ('CHI01', 'Chỉ may polyester', 'Polyester thread', 'cuon', '1521', 0, 0, 0.05, '', 'K01', 'VV01', 12000, 'PL', 'CHI'),
 ('NUT01', 'Nút áo 4 lỗ', 'Four-hole button', 'hop', '1521', 0, 0, 0.3, '', 'K01', '', 30000, 'PL', 'CHI'),
 ('MAY01', 'Máy may công nghiệp', 'Industrial sewing machine', 'cai', '1561', 0, 1, 40, '', 'K01', '', 9000000, 'NL', '');

CREATE TABLE dmqddvt (ma_vt varchar(16) NOT NULL, dvt varchar(8) NOT NULL, he_so numeric(19,4) NOT NULL DEFAULT 1, PRIMARY KEY (ma_vt, dvt));
INSERT INTO dmqddvt SELECT ma_vt, dvt, 1 FROM dmvt;
INSERT INTO dmqddvt VALUES ('NUT01', 'cai', 0.01), ('VAI01', 'cuon', 50);

CREATE TABLE dmlo (ma_vt varchar(16) NOT NULL, ma_lo varchar(16) NOT NULL, ten_lo varchar(128) NOT NULL DEFAULT '',
  ngay_sx date, ngay_hhsd date, PRIMARY KEY (ma_vt, ma_lo));
INSERT INTO dmlo VALUES ('VAI01', 'L2401', 'Lô vải tháng 1/2024', '2024-01-05', '2026-01-05'), ('VAI01', 'L2403', 'Lô vải tháng 3/2024', '2024-03-10', '2026-03-10');

CREATE TABLE dmkykk (ma_ky_kk varchar(16) PRIMARY KEY, ten_ky_kk varchar(128) NOT NULL DEFAULT '', ngay_kk date);
INSERT INTO dmkykk VALUES ('KK2406', 'Kiểm kê giữa năm 2024', '2024-06-30');

INSERT INTO ph84 (stt_rec, ma_dvcs, so_ct, ngay_ct, ngay_lct, ma_kh, ong_ba, dien_giai, ma_gd, ma_loainx, ma_nt, ty_gia, status,
  t_so_luong, t_tien, t_tien_nt, user_id0, date0, time0, user_id2, date2, time2) VALUES
 ('PXA0000000001', 'CTY', '           1', '2024-05-06', '2024-05-06', 'NV01', 'Lê Minh Tuấn', 'Xuất vải, chỉ cho phân xưởng', 2, 'XSX', 'VND', 1, '1', 70, 2490000, 2490000, 1, '2024-05-06', '08:10:00', 1, '2024-05-06', '08:10:00'),
 ('PXA0000000002', 'CTY', '           2', '2024-05-20', '2024-05-20', 'KH02', 'Trần Thị Hoa', 'Xuất vải gia công', 6, 'XSX', 'USD', 25000, '1', 50, 2250000, 90, 1, '2024-05-20', '09:30:00', 1, '2024-05-20', '09:30:00'),
 ('PXA0000000003', 'CTY', '           3', '2024-06-03', '2024-06-03', 'KH01', 'Nguyễn Văn Bình', 'Xuất máy may cho mượn', 1, 'XKH', 'VND', 1, '0', 1, 9000000, 9000000, 1, '2024-06-03', '14:00:00', 1, '2024-06-03', '14:00:00');
INSERT INTO ct84 (stt_rec, ln, ma_vt, dvt, he_so, ma_kho, ma_vv, ma_bp, tk_vt, ma_nx, so_luong, so_luong1, gia, gia_nt, tien, tien_nt) VALUES
 ('PXA0000000001', 1, 'VAI01', 'm', 1, 'K01', 'VV01', 'SX', '1521', '621', 50, 50, 45000, 45000, 2250000, 2250000),
 ('PXA0000000001', 2, 'CHI01', 'cuon', 1, 'K01', 'VV01', 'SX', '1521', '621', 20, 20, 12000, 12000, 240000, 240000),
 ('PXA0000000002', 1, 'VAI01', 'm', 1, 'K02', 'VV01', '', '1521', '621', 50, 50, 45000, 1.8, 2250000, 90),
 ('PXA0000000003', 1, 'MAY01', 'cai', 1, 'K01', '', '', '1561', '1388', 1, 1, 9000000, 9000000, 9000000, 9000000);
INSERT INTO ctlo (stt_rec, ln_item, ln, ma_kho, ma_vt, ma_lo, dvt, he_so, so_luong, gia, gia_nt, tien, tien_nt, ma_kh, ngay_nhap, ok_yn) VALUES
 ('PXA0000000001', 1, -32768, 'K01', 'VAI01', 'L2401', 'm', 1, 50, 45000, 45000, 2250000, 2250000, 'NV01', '2024-05-06', 1),
 ('PXA0000000002', 1, -32768, 'K02', 'VAI01', 'L2403', 'm', 1, 50, 45000, 1.8, 2250000, 90, 'KH02', '2024-05-20', 1);
INSERT INTO ctserial (stt_rec, ln_item, ln, ma_ct, ma_gd, ma_dvcs, ma_kh, so_ct, ngay_ct, ma_vt, dvt, ma_kho, so_seri_vt) VALUES
 ('PXA0000000003', 1, -32768, 'PXA', 1, 'CTY', 'KH01', '           3', '2024-06-03', 'MAY01', 'cai', 'K01', 'JK-8800-00127');
