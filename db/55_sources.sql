-- Demo source documents the issue takes lines from (menu "Chức năng"), all of unit CTY in June 2024:
-- material requests (DXV, kinds 1, 4 and 5 by ma_gd), production orders (PD1, code 1 and subcontract code 2), a cutting order (LHK).
INSERT INTO dmvt (ma_vt, ten_vt, ten_vt2, dvt, vt_ton_kho, nh_vt1) VALUES ('AO01', 'Áo sơ mi nam', 'Men''s shirt', 'cai', 0, 'NL');
INSERT INTO dmqddvt VALUES ('AO01', 'cai', 1);

INSERT INTO ph87 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, ma_gd, ma_vt, ma_phan_xuong, ma_nx, dien_giai, status) VALUES
 ('PD10000000001', 'LSX01', '2024-06-05', 'CTY', '', 1, 'AO01', 'SX', '621', 'Lệnh sản xuất áo sơ mi', '3'),
 ('PD10000000002', 'LSX02', '2024-06-07', 'CTY', 'KH02', 2, 'AO01', 'SX', '621', 'Lệnh gia công áo sơ mi tại Phú Lợi', '3');
INSERT INTO ct87sp (stt_rec, ln, ma_vt, dvt, so_luong, po_khsx, dau_tuan) VALUES
 ('PD10000000001', 1, 'AO01', 'cai', 100, 'PO-2406', 'W23'), ('PD10000000002', 1, 'AO01', 'cai', 40, 'PO-2407', 'W24');
INSERT INTO ct87 (stt_rec, ln, ln_item, so_ct, ngay_ct, ma_vt, ten_vt, dvt, ma_kho, so_luong, so_luong_sp, ma_vv, ma_thao_tac) VALUES
 ('PD10000000001', 1, 1, 'LSX01', '2024-06-05', 'VAI01', 'Vải cotton trắng khổ 1m6', 'm', 'K01', 150, 100, 'VV01', 'CAT'),
 ('PD10000000001', 2, 1, 'LSX01', '2024-06-05', 'CHI01', 'Chỉ may polyester', 'cuon', 'K01', 40, 100, 'VV01', 'MAY'),
 ('PD10000000002', 1, 1, 'LSX02', '2024-06-07', 'VAI01', 'Vải cotton trắng khổ 1m6', 'm', 'K01', 40, 40, 'VV01', 'MAY');

INSERT INTO phdxnvl (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, ma_nv, ma_bp, ma_gd, dien_giai, status) VALUES
 ('DXV0000000001', 'DXV01', '2024-06-10', 'CTY', '', 'NV01', 'SX', 1, 'Đề nghị xuất vải, chỉ cho lệnh LSX01', '2'),
 ('DXV0000000002', 'DXV02', '2024-06-11', 'CTY', 'KH02', 'NV01', 'SX', 4, 'Đề nghị xuất nút cho gia công', '2'),
 ('DXV0000000003', 'DXV03', '2024-06-12', 'CTY', 'KH01', 'NV01', 'KT', 5, 'Đề nghị cho mượn chỉ', '2');
INSERT INTO ctdxnvl (stt_rec, ln, ma_vt, ten_vt, dvt, ma_kho, tk_vt, so_luong, stt_rec_pd1, ln_pd1, so_ct_pd1, so_luong_pd1, ln_pd12,
  ma_vv, ma_thao_tac, po_khsx, dau_tuan, stt_rec_pnd, so_ct_pnd, ln_pnd) VALUES
 ('DXV0000000001', 1, 'VAI01', 'Vải cotton trắng khổ 1m6', 'm', '', '1521', 30, 'PD10000000001', 1, 'LSX01', 150, 1, 'VV01', 'CAT', 'PO-2406', 'W23', '', '', NULL),
 ('DXV0000000001', 2, 'CHI01', 'Chỉ may polyester', 'cuon', 'K01', '1521', 10, '', NULL, '', 0, NULL, 'VV01', 'MAY', '', '', '', '', NULL),
 ('DXV0000000002', 1, 'NUT01', 'Nút áo 4 lỗ', 'hop', 'K01', '1521', 5, '', NULL, '', 0, NULL, '', '', '', '', '', '', NULL),
 ('DXV0000000003', 1, 'CHI01', 'Chỉ may polyester', 'cuon', 'K01', '1521', 8, '', NULL, '', 0, NULL, '', '', '', '', 'PNDVAY0000001', 'PNV01', 1);
-- the loan receipt the loan request goes back to (closed: no receipt import lists it); its currency passes to the issue
INSERT INTO ph74 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, ma_gd, ma_nt, ty_gia, dien_giai, status) VALUES
 ('PNDVAY0000001', 'PNV01', '2024-06-01', 'CTY', 'KH01', 5, 'USD', 25000, 'Nhận chỉ mượn', '3');

INSERT INTO dmxuattach VALUES ('HK14', 'Hạ khổ 1m6 xuống 1m4');
INSERT INTO phlhk (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, dien_giai, status) VALUES
 ('LHK0000000001', 'LHK01', '2024-06-12', 'CTY', 'KH02', 'Hạ khổ vải trắng cho Phú Lợi', '2');
INSERT INTO ctlhk (stt_rec, ln, ma_vt, ten_vt, dvt, tk_vt, so_luong, sl_duyet, ma_kieu) VALUES
 ('LHK0000000001', 1, 'VAI01', 'Vải cotton trắng khổ 1m6', 'm', '1521', 45, 40, 'HK14');
INSERT INTO ctlhk1 (stt_rec, ln, ma_vt, dvt, so_luong) VALUES ('LHK0000000001', 1, 'VAI01', 'm', 40);
