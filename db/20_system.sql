-- System tables: users and their rights, voucher types (dmct), transaction codes (dmmagd), statuses (dmttct),
-- the options and texts the PXA window asks for. Passwords: sha256 of lower(name) || ':' || password, hex.
CREATE TABLE users (user_id int PRIMARY KEY, name varchar(32) NOT NULL UNIQUE, comment varchar(128) NOT NULL DEFAULT '',
  password char(64) NOT NULL, is_admin boolean NOT NULL DEFAULT false, ma_dvcs varchar(8) NOT NULL DEFAULT '');
INSERT INTO users VALUES (1, 'admin', 'Quản trị hệ thống', encode(sha256(convert_to('admin:admin', 'UTF8')), 'hex'), true, 'CTY');
-- one row per right (new, edit, delete, read = see other users' vouchers, print) a user has in a program (SysID)
CREATE TABLE rights (user_id int NOT NULL, sysid varchar(32) NOT NULL, right_id varchar(16) NOT NULL, PRIMARY KEY (user_id, sysid, right_id));
INSERT INTO rights SELECT 1, 'ISTran', r FROM unnest(ARRAY['new', 'edit', 'delete', 'read', 'print']) r;

-- so_ct: the last number given to a new voucher of the type (DmCt.CheckSaveVoucher)
CREATE TABLE dmct (ma_ct varchar(3) PRIMARY KEY, ten_ct varchar(64) NOT NULL DEFAULT '', ten_ct2 varchar(64) NOT NULL DEFAULT '',
  m_sl_ct0 int NOT NULL DEFAULT 20, m_ngay_ct smallint NOT NULL DEFAULT 0, tieu_de_ct varchar(128) NOT NULL DEFAULT '',
  tieu_de_ct2 varchar(128) NOT NULL DEFAULT '', so_lien smallint NOT NULL DEFAULT 1, m_ph varchar(16) NOT NULL, m_ct varchar(16) NOT NULL,
  so_ct int NOT NULL DEFAULT 0);
INSERT INTO dmct VALUES ('PXA', 'Phiếu xuất kho', 'Stock issue', 20, 0, 'PHIẾU XUẤT KHO', 'STOCK ISSUE VOUCHER', 2, 'ph84', 'ct84', 3);

CREATE TABLE dmmagd (ma_ct varchar(3) NOT NULL, ma_gd smallint NOT NULL, ten_gd varchar(128) NOT NULL DEFAULT '',
  ten_gd2 varchar(128) NOT NULL DEFAULT '', status char(1) NOT NULL DEFAULT '1', PRIMARY KEY (ma_ct, ma_gd));
INSERT INTO dmmagd (ma_ct, ma_gd, ten_gd, ten_gd2) VALUES
 ('PXA', 1, 'Xuất khác', 'Other issue'),
 ('PXA', 2, 'Xuất nguyên vật liệu cho sản xuất', 'Materials to production'),
 ('PXA', 3, 'Xuất điều chỉnh theo kiểm kê', 'Stocktake adjustment'),
 ('PXA', 4, 'Xuất trả nhà cung cấp', 'Return to supplier'),
 ('PXA', 5, 'Xuất dùng nội bộ', 'Internal use'),
 ('PXA', 6, 'Xuất gia công', 'Issue for subcontracting'),
 ('PXA', 7, 'Xuất theo lệnh sản xuất loại 2', 'Production order issue (kind 2)'),
 ('PXA', 8, 'Xuất theo yêu cầu loại 8', 'Material request issue (kind 8)'),
 ('PXA', 9, 'Xuất theo yêu cầu loại 9', 'Material request issue (kind 9)'),
 ('PXA', 10, 'Xuất cho vay mượn', 'Issue on loan'),
 ('PXA', 11, 'Xuất theo thay đổi kỹ thuật (ECN)', 'Engineering change issue'),
 ('PXA', 12, 'Xuất theo lệnh hạ khổ', 'Cutting order issue'),
 ('PXA', 13, 'Xuất theo yêu cầu loại 10', 'Material request issue (kind 10)'),
 ('PXA', 14, 'Xuất theo yêu cầu loại 11', 'Material request issue (kind 11)'),
 ('PXA', 15, 'Xuất theo yêu cầu loại 12', 'Material request issue (kind 12)'),
 ('PXA', 16, 'Xuất theo yêu cầu loại 13', 'Material request issue (kind 13)'),
 ('PXA', 17, 'Xuất theo yêu cầu loại 14', 'Material request issue (kind 14)');

CREATE TABLE dmttct (ma_ct varchar(3) NOT NULL, status char(1) NOT NULL, statusname varchar(64) NOT NULL DEFAULT '',
  statusname2 varchar(64) NOT NULL DEFAULT '', PRIMARY KEY (ma_ct, status));
INSERT INTO dmttct VALUES ('PXA', '0', 'Lập chứng từ (chưa ghi sổ)', 'Draft (not posted)'),
 ('PXA', '1', 'Ghi sổ kho', 'Posted to stock'), ('PXA', '2', 'Chuyển vào sổ cái', 'Posted to ledger');

INSERT INTO options VALUES ('M_ROUND_SL', '3'), ('M_ROUND_GIA', '2'), ('M_ROUND_GIA_NT', '4'), ('M_ROUND_TIEN', '0'),
 ('M_ROUND_TIEN_NT', '2'), ('FORMAT_SL', '#,##0.000'), ('FORMAT_TIEN', '#,##0'), ('FORMAT_TIEN_NT', '#,##0.00'),
 ('M_MA_NT0', 'VND'), ('M_SURE_DELE', 'Có chắc chắn xóa chứng từ này không?'),
 ('M_SURE_POST', 'Chứng từ đã lưu nhưng chưa ghi sổ được. Bấm OK để sửa lại, Cancel để bỏ qua.'),
 ('M_WS_ID', 'WS01'), ('m_process', 'Đang xử lý...');

INSERT INTO message (sysid, id, text_v, text_e) VALUES
 ('ISTran', '000', 'Phiếu xuất kho', 'Stock issue voucher'),
 ('ISTran', '017', 'Không tìm thấy chứng từ nào thỏa điều kiện!', 'No voucher matches the conditions!'),
 ('ISTran', '018', 'Tiền VND', 'Amount VND'),
 ('ISTran', '019', 'Tiền {0}', 'Amount {0}'),
 ('ISTran', '024', 'Giá VND', 'Price VND'),
 ('ISTran', '025', 'Giá {0}', 'Price {0}'),
 ('ISTran', '034', 'Số lượng xuất vượt quá số lượng yêu cầu còn lại!', 'The quantity exceeds the quantity still requested!'),
 ('ISTran', '122', 'Tìm kiếm chứng từ', 'Search vouchers'),
 ('ISTran', '401', 'Ngày {0} tháng {1} năm {2}', 'Date {0}/{1}/{2}'),
 ('ISTran', '402', 'Số: {0}', 'No.: {0}'),
 ('ISTran', '403', 'Bằng chữ: {0}', 'In words: {0}'),
 ('ISTran', '918', 'Lọc lệnh sản xuất', 'Filter production orders'),
 ('ISTran', '953', 'Lấy giá theo bảng giá', 'Prices from the price list'),
 ('ISTran', '954', 'Thay giá các dòng theo "{0}"?', 'Replace the line prices by "{0}"?'),
 ('ISTran', '955', 'Lấy giá', 'Replace prices'),
 ('ISTran', '958', 'Chỉ lấy số liệu kiểm kê cho mã giao dịch 3!', 'Stocktake lines only for transaction code 3!'),
 ('ISTran', '963', 'Đang lấy giá vật tư {0}...', 'Getting the price of item {0}...'),
 ('ISTran', '977', 'Lọc số liệu kiểm kê', 'Filter stocktake data'),
 ('ISTran', '981', 'Chưa nhập kỳ kiểm kê!', 'Enter the stocktake period!'),
 ('ISTran', '982', 'Chưa nhập mã kho!', 'Enter the warehouse!'),
 ('ISTran', '985', 'Vật tư {0} không đủ tồn kho. Số lượng tồn: {1}', 'Item {0}: not enough stock. On hand: {1}'),
 ('ISTran', '986', 'Chứng từ đã được dùng ở phiếu {0}. Không sửa, xóa được!', 'The voucher is used by document {0}: it can''t be changed or deleted!'),
 ('ISTran', 'I00', 'Danh sách vật tư kiểm kê', 'Stocktake items'),
 ('ISTran', 'M01', 'Tài khoản {0} phải nhập {1}!', 'Account {0} requires a {1}!'),
 ('ISTran', 'M02', 'Áp dụng kho này cho tất cả các dòng?', 'Apply this warehouse to all lines?'),
 ('ISTran', 'M03', 'Áp dụng bộ phận này cho tất cả các dòng?', 'Apply this department to all lines?'),
 ('ISTran', 'M04', 'Áp dụng mã chi phí này cho tất cả các dòng?', 'Apply this cost code to all lines?'),
 ('ISTran', 'M11', 'Số serial', 'Serial numbers'),
 ('ISTran', 'M12', 'Số lô', 'Lots'),
 ('ISTran', 'M21', 'Chưa nhập đủ số serial!', 'Serial numbers are missing!'),
 ('ISTran', 'M22', 'Chưa nhập đủ số lô!', 'Lots are missing!'),
 ('SYS', '017', 'Không tìm thấy chứng từ nào thỏa điều kiện!', 'No voucher matches the conditions!'),
 ('SYS', '122', 'Tìm kiếm chứng từ', 'Search vouchers'),
 ('SYS', 'M11', 'Số serial', 'Serial numbers'),
 ('SYS', 'M12', 'Số lô', 'Lots'),
 ('SYS', 'M21', 'Chưa nhập đủ số serial!', 'Serial numbers are missing!'),
 ('SYS', 'M22', 'Chưa nhập đủ số lô!', 'Lots are missing!'),
 ('SYS', 'L01', 'Tên người dùng hoặc mật khẩu không đúng!', 'Wrong user name or password!'),
 ('SYS', 'L02', 'Đăng nhập', 'Log in'),
 ('SYS', 'L03', 'Người dùng', 'User'),
 ('SYS', 'L04', 'Mật khẩu', 'Password');
