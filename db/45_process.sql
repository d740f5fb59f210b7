-- Layouts of the lists Processlib.ProcessData shows when lines are taken from earlier vouchers: one layout per Gridid
-- serves both lists (headers above, lines below); each list shows the fields it has.
INSERT INTO grid_define (grid_id, ord, field, caption_v, caption_e, width, format, visible, editable, required)
SELECT g.grid_id, u.ord, f.field, f.caption_v, f.caption_e, f.width, f.format, 1, f.editable, 0
FROM (VALUES ('ctqtqc23', 'ph:so_ct,ngay_ct,ma_kh,ten_kh,ten_nv,ten_bp,dien_giai ct:ma_vt,ten_vt,dvt,ma_kho,sl_nhap_qt,sl_xuat_qt,so_luong'),
             ('ctqtqc23b', 'ph:so_ct,ngay_ct,ma_kh,ten_kh,ten_nv,ten_bp,dien_giai ct:ma_vt,ten_vt,dvt,ma_kho,so_ct_pd1,po_khsx,sl_nhap_qt,sl_xuat_qt,so_luong'),
             ('PD1TranPXA', 'ph:so_ct,ngay_ct,ma_kh,ten_kh,ten_phan_xuong,dien_giai ct:ma_vt,ten_vt,dvt,ma_kho,ma_thao_tac,ten_thao_tac,sl_nhap_qt,sl_xuat_qt,so_luong'),
             ('Inctlhk', 'ph:so_ct,ngay_ct,ma_kh,ten_kh,dien_giai ct:ma_vt,ten_vt,dvt,ma_kieu,ten_kieu,ma_kho_vt,sl_nhap_qt,sl_xuat_qt,so_luong'),
             ('ctqtsx12', 'ph:so_ct,ngay_ct,dien_giai ct:ma_vt,ten_vt,dvt,ma_kho,so_luong')) g (grid_id, fields)
CROSS JOIN LATERAL (SELECT n AS ord, x AS field FROM unnest(string_to_array('tag,' || replace(replace(replace(g.fields, 'ph:', ''), ' ct:', ','), 'ct:', ''), ','))
    WITH ORDINALITY u (x, n)) u
JOIN (VALUES ('tag', 'Chọn', 'Tag', 40, '', 1), ('so_ct', 'Số c.từ', 'Number', 80, '', 0), ('ngay_ct', 'Ngày c.từ', 'Date', 80, 'dd/MM/yyyy', 0),
             ('ma_kh', 'Mã khách', 'Customer', 80, '', 0), ('ten_kh', 'Tên khách', 'Customer name', 180, '', 0),
             ('ten_nv', 'Nhân viên', 'Employee', 150, '', 0), ('ten_bp', 'Bộ phận', 'Department', 150, '', 0),
             ('ten_phan_xuong', 'Phân xưởng', 'Workshop', 150, '', 0), ('dien_giai', 'Diễn giải', 'Description', 250, '', 0),
             ('ma_vt', 'Mã vật tư', 'Item', 100, '', 0), ('ten_vt', 'Tên vật tư', 'Item name', 200, '', 0), ('dvt', 'Đvt', 'Unit', 50, '', 0),
             ('ma_kho', 'Mã kho', 'Site', 70, '', 0), ('ma_kho_vt', 'Mã kho', 'Site', 70, '', 0), ('so_ct_pd1', 'Lệnh SX', 'Prod. order', 80, '', 0),
             ('po_khsx', 'PO', 'PO', 80, '', 0), ('ma_thao_tac', 'Thao tác', 'Operation', 70, '', 0), ('ten_thao_tac', 'Tên thao tác', 'Operation name', 150, '', 0),
             ('ma_kieu', 'Kiểu xuất', 'Kind', 70, '', 0), ('ten_kieu', 'Tên kiểu', 'Kind name', 150, '', 0),
             ('sl_nhap_qt', 'SL chứng từ', 'Voucher qty', 90, 'SL', 0), ('sl_xuat_qt', 'SL đã xuất', 'Issued qty', 90, 'SL', 0),
             ('so_luong', 'SL xuất', 'Quantity', 90, 'SL', 1)) f (field, caption_v, caption_e, width, format, editable) ON f.field = u.field;
