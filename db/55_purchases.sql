-- Demo purchases of unit CTY (the last purchase prices of the price-list choices "02"/"03"): VAI01 bought twice, CHI01 once.
INSERT INTO ph71 (stt_rec, ma_ct, so_ct, ngay_ct, ma_dvcs, ma_kh, ma_nt, ty_gia, status) VALUES
  ('PNA0000000001', 'PNA', '1', '2024-04-02', 'CTY', 'KH01', 'VND', 1, '2'),
  ('PNA0000000002', 'PNA', '2', '2024-04-20', 'CTY', 'KH01', 'VND', 1, '2');
INSERT INTO ct71 (stt_rec, ln, ma_vt, dvt, so_luong, gia_nt, ck_nt) VALUES
  ('PNA0000000001', 1, 'VAI01', 'm', 100, 40000, 0),
  ('PNA0000000002', 1, 'VAI01', 'm', 10, 42000, 1000),
  ('PNA0000000002', 2, 'CHI01', 'cuon', 5, 13000, 0);
