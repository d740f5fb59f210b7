-- The voucher engine's system rows: look-up definitions, the menu rows of a SysID (each names a public method of the
-- form), and the units each non-administrator user may see (administrators see every unit of dmdvcs).
CREATE TABLE lookups (
  id varchar(16) PRIMARY KEY,
  table_name varchar(32) NOT NULL,
  key_col varchar(32) NOT NULL,
  name_col varchar(32) NOT NULL,
  list_cols text NOT NULL,
  filter text NOT NULL DEFAULT '',
  title text NOT NULL DEFAULT '',
  title2 text NOT NULL DEFAULT '');
INSERT INTO lookups (id, table_name, key_col, name_col, list_cols, filter, title, title2) VALUES
('dmbp', 'dmbp', 'ma_bp', 'ten_bp', 'ma_bp,ten_bp', '', 'Bộ phận', 'Departments'),
('dmdvcs', 'dmdvcs', 'ma_dvcs', 'ten_dvcs', 'ma_dvcs,ten_dvcs', '', 'Đơn vị cơ sở', 'Units'),
('dmgd', 'dmmagd', 'ma_gd', 'ten_gd', 'ma_gd,ten_gd', 'status = ''1''', 'Mã giao dịch', 'Transaction codes'),
('dmkh', 'dmkh', 'ma_kh', 'ten_kh', 'ma_kh,ten_kh,dia_chi,ma_so_thue', '', 'Khách hàng', 'Customers'),
('dmkho', 'dmkho', 'ma_kho', 'ten_kho', 'ma_kho,ten_kho', '', 'Kho', 'Warehouses'),
('dmkho2', 'dmkho', 'ma_kho', 'ten_kho', 'ma_kho,ten_kho,ma_dvcs', '', 'Kho', 'Warehouses'),
('dmkykk', 'dmkykk', 'ma_ky_kk', 'ten_ky_kk', 'ma_ky_kk,ten_ky_kk', '', 'Kỳ kiểm kê', 'Stocktake periods'),
('dmlo', 'dmlo', 'ma_lo', 'ten_lo', 'ma_lo,ten_lo,ma_vt', '', 'Lô', 'Lots'),
('dmloainx', 'dmloainx', 'ma_loainx', 'ten_loainx', 'ma_loainx,ten_loainx,tk_no,tk_co', '', 'Loại nhập xuất', 'Issue types'),
('dmnhvt', 'dmnhvt', 'ma_nh', 'ten_nh', 'ma_nh,ten_nh,loai_nh', '', 'Nhóm vật tư', 'Item groups'),
('dmnt', 'dmnt', 'ma_nt', 'ten_nt', 'ma_nt,ten_nt', '', 'Ngoại tệ', 'Currencies'),
('dmnx', 'dmnx', 'ma_nx', 'ten_nx', 'ma_nx,ten_nx', '', 'Mã nhập xuất', 'Issue reasons'),
('dmqddvt', 'dmqddvt', 'dvt', 'dvt', 'dvt,he_so', '', 'Đơn vị tính', 'Units of measure'),
('dmtk', 'dmtk', 'tk', 'ten_tk', 'tk,ten_tk', '', 'Tài khoản', 'Accounts'),
('dmvt', 'dmvt', 'ma_vt', 'ten_vt', 'ma_vt,ten_vt,dvt,tk_vt', '', 'Vật tư', 'Items'),
('dmvv', 'dmvv', 'ma_vv', 'ten_vv', 'ma_vv,ten_vv', '', 'Vụ việc', 'Jobs');

CREATE TABLE menu (
  sysid varchar(32) NOT NULL,
  stt smallint NOT NULL,
  bar text NOT NULL,
  bar2 text NOT NULL,
  method varchar(64) NOT NULL DEFAULT '',
  PRIMARY KEY (sysid, stt));
INSERT INTO menu (sysid, stt, bar, bar2, method) VALUES
('ISTran', 1, 'Lấy từ phiếu đề nghị xuất vật tư', 'Items from material requests', 'RetrieveItemsFromDXV'),
('ISTran', 2, 'Lấy từ đề nghị xuất nguyên liệu gia công', 'Items from subcontract material requests', 'RetrieveItemsFromDXVNG'),
('ISTran', 3, 'Lấy từ đề nghị xuất cho vay', 'Items from loan requests', 'RetrieveItemsFromDXVVAY'),
('ISTran', 4, 'Lấy từ lệnh sản xuất gia công', 'Items from subcontract production orders', 'RetrieveItemsFromPD1GC'),
('ISTran', 5, 'Lấy từ lệnh sản xuất', 'Items from production orders', 'RetrieveItemsFromPD1'),
('ISTran', 7, 'Lấy từ lệnh hạ khổ', 'Items from cutting orders', 'RetrieveItemsFromLHK'),
('ISTran', 8, 'Lấy từ kiểm kê', 'Items from a stocktake', 'RetrieveItemsFromKK'),
('ISTran', 9, 'Lấy từ phiếu nhập', 'Items from receipts', 'RetrieveItemsFromPND'),
('ISTran', 10, 'Lấy từ phiếu nhập gia công', 'Items from subcontract receipts', 'RetrieveItemsFromPNDNG'),
('ISTran', 11, 'Lấy từ tệp Excel', 'Items from an Excel file', 'RetrieveItemsFromExcel'),
('ISTran', 12, '-', '-', ''),
('ISTran', 13, 'Tồn kho theo kỳ', 'Item availability by period', 'ItemAvailabilityByPeriod'),
('ISTran', 14, 'Tồn kho theo kho', 'Item availability by warehouse', 'ItemAvailabilityByWarehouse'),
('ISTran', 15, 'Tồn kho thực tế theo kho', 'Physical availability by warehouse', 'ItemPhysicalAvailabilityByWarehouse'),
('ISTran', 16, '-', '-', ''),
('ISTran', 17, 'Chuyển chứng từ sang cơ sở dữ liệu khác', 'Transfer the voucher to another database', 'VoucherTransfer');

CREATE TABLE userdvcs (
  user_id integer NOT NULL,
  ma_dvcs varchar(8) NOT NULL,
  PRIMARY KEY (user_id, ma_dvcs));

INSERT INTO message (sysid, id, text_v, text_e) VALUES ('SYS', 'E01', 'Dòng {0}: chưa nhập {1}!', 'Line {0}: {1} is empty!');
