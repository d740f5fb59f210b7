-- Demo receipts the issue takes lines from (code 10 from receipts of code 10, code 9 from subcontract receipts, ng_yn = 1).
INSERT INTO ph74 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, ma_gd, ng_yn, ma_nt, ty_gia, dien_giai, status) VALUES
  ('PND0000000001', 'PN2405', '2024-05-25', 'CTY', 'KH01', 10, 0, 'VND', 1, 'Nhập hàng mượn của KH01', '2'),
  ('PND0000000002', 'PN2406', '2024-06-05', 'CTY', 'KH02', 1, 1, 'VND', 1, 'Nhập gia công từ xưởng Phú Lợi', '2');
INSERT INTO ct74 (stt_rec, ln, so_ct, ma_vt, ten_vt, dvt, ma_kho, tk_vt, ma_nx, so_luong) VALUES
  ('PND0000000001', 1, 'PN2405', 'NUT01', 'Nút áo 4 lỗ', 'hop', 'K01', '1521', '3388', 20),
  ('PND0000000001', 2, 'PN2405', 'CHI01', 'Chỉ may polyester', 'cuon', 'K01', '1521', '3388', 30),
  ('PND0000000002', 1, 'PN2406', 'NUT01', 'Nút áo 4 lỗ', 'hop', 'K02', '1521', '154', 10);
