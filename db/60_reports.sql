-- Print templates of each SysID (reportlib.InitComboReport/SetReportVars; files under Reports/<rep_file>.rpt);
-- fields_ph: header columns printed as report variables, fields_ct: line columns drawn. Company options.
CREATE TABLE reports (sysid varchar(32) NOT NULL, rep_id varchar(8) NOT NULL, rep_file varchar(64) NOT NULL,
  title_v text NOT NULL DEFAULT '', title_e text NOT NULL DEFAULT '', fields_ph text NOT NULL DEFAULT '',
  fields_ct text NOT NULL DEFAULT '', PRIMARY KEY (sysid, rep_id));
INSERT INTO reports VALUES
 ('ISTran', '001', 'INCTPXA', 'Phiếu xuất kho', 'Stock issue voucher', 'ong_ba,dien_giai', 'ma_vt,ten_vt,dvt,ma_kho,so_luong,gia,tien'),
 ('ISTran', '002', 'INCTPXA2', 'Phiếu xuất kho (ngoại tệ)', 'Stock issue voucher (foreign currency)', 'ong_ba,dien_giai,ma_nt,ty_gia', 'ma_vt,ten_vt,dvt,ma_kho,so_luong,gia_nt,tien_nt,tien'),
 ('ISTran', '003', 'INCTPXA3', 'Phiếu xuất kho (không giá)', 'Stock issue voucher (no prices)', 'ong_ba,dien_giai', 'ma_vt,ten_vt,dvt,ma_kho,so_luong');
INSERT INTO options VALUES ('M_TEN_CTY', 'Công ty TNHH Thương mại Minh Anh'), ('M_DIA_CHI_CTY', '12 Lê Lợi, Quận 1, TP. Hồ Chí Minh');
