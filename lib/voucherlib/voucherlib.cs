// The engine of a voucher window: the loaded vouchers (dsVoucher) and their views, the current header (cmPh/drvPh),
// the mode ('U' browse, 'A' new, 'E' edit), the 15-item menu and toolbar, and the calls of the form's public hooks by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using FA.Business;
using FA.Form;
using FA.Form.Control;
using FA.Global;

namespace voucherlib
{
    /// <summary>
    /// All state is static and shared by one voucher window at a time, apart from the menu members
    /// of the single instance vlib. The calls must come in order. First set frmVoucher, dsVoucher
    /// and ListTableNames, then call VoucherInit(true), because frmVoucher_Init's RefreshState
    /// reads ListGridDetails. Next call vlib.frmVoucher_Init, then the status, action and currency
    /// setups, and finally SetDBindings.
    /// </summary>
    public class voucherlib
    {
        /// <summary>
        /// Headers are read newest first but shown in ascending PhSort order. Position Count - 1 is
        /// therefore the newest header, and VoucherInit opens on it.
        /// </summary>
        public const string PhOrderDefault = "ngay_ct DESC, so_ct DESC, stt_rec DESC";
        public const string CtOrderDefault = "stt_rec, ln";
        const string PhSort = "ngay_ct, so_ct, stt_rec";

        public static voucherlib vlib;
        public static FAForm frmVoucher, frmSearch;
        public static Control frmVoucherFirstControl;
        public static string Ma_Ct = "", Ma_Nt = "";
        public static decimal Ty_Gia = 1;
        /// <summary>
        /// The mode is 'U' for browse, 'A' for a new voucher and 'E' for editing an existing one.
        /// RefreshState and every field handler branch on it.
        /// </summary>
        public static char M_MODE = 'U';
        public static DmCt boDmct;
        public static BusinessTier boVoucher;
        public static DataSet dsVoucher;
        /// <summary>
        /// Index 0 is the header table and each other index is a line table. ListDataTables and
        /// ListDataViews follow the same order, and ListGridDetails[i - 1] belongs to table i.
        /// </summary>
        public static string[] ListTableNames;
        public static DataTable[] ListDataTables;
        public static DataView[] ListDataViews;
        public static FAGrid[] ListGridDetails;
        public static CurrencyManager cmPh;
        public static int posPh = -1;
        public static DataRowView drvPh;
        public static string curVoucherID = "";
        public static FANumericTyGia txtTy_Gia;

        /// <summary>
        /// While bound is false, a position change only updates the current header and the line
        /// filters. It does not touch the controls, the action combo or the menu.
        /// </summary>
        static bool bound;
        static string previousID = "";
        static FADateTime txtNgay_Ct;
        static ComboBox cboAction, cboStatus;
        /// <summary>
        /// fixedControls is reset by VoucherInit(true) and filled once, at the next SetDBindings.
        /// </summary>
        static HashSet<Control> fixedControls;
        /// <summary>
        /// The status list is read once, for the Ma_Ct in effect at the first call, and reused
        /// after that.
        /// </summary>
        static DataTable statuses;
        static StatusBar statusBar;

        // New, Copy, Edit, Delete, Save, Cancel, Print, Search, View, First, Previous, Next, Last, Refresh, Close
        public BitArray curMenuItemEnableState = new BitArray(15);
        public MenuItem[] MenuItems;
        public ToolBarButton[] ToolBarButtons;

        #region --Init

        /// <summary>
        /// Pass first = true for a new window. A refresh passes false, keeping the detail grids and
        /// the recorded fixed controls.
        /// </summary>
        public static void VoucherInit(bool first)
        {
            int table_count = ListTableNames.Length;
            ListDataTables = new DataTable[table_count];
            ListDataViews = new DataView[table_count];
            for (int i = 0; i < table_count; i++)
            {
                DataTable table = dsVoucher.Tables[ListTableNames[i]];
                ListDataTables[i] = table;
                foreach (DataColumn column in table.Columns)
                {
                    // ReadOnly is cleared so the form's code can write any column. The defaults ""
                    // and zero keep new rows free of DBNull. For a decimal column, ChangeType(0,
                    // decimal) gives 0m, which matches the column's type as DefaultValue requires.
                    column.ReadOnly = false;
                    if (column.DataType == typeof(string))
                        column.DefaultValue = "";
                    else if (column.DataType.IsPrimitive || column.DataType == typeof(decimal))
                        column.DefaultValue = Convert.ChangeType(0, column.DataType);
                }
                ListDataViews[i] = new DataView(table);
                // Line tables number their new rows, while the header table pushes changes made in
                // code back to the controls.
                if (i > 0)
                    table.TableNewRow += new DataTableNewRowEventHandler(Detail_TableNewRow);
                else
                    table.ColumnChanged += new DataColumnChangeEventHandler(Ph_ColumnChanged);
            }
            ListDataViews[0].Sort = PhSort;
            // The detail grids are created only for a new window; a refresh reuses the grids
            // already bound on the form.
            if (first)
            {
                fixedControls = null;
                ListGridDetails = new FAGrid[table_count - 1];
                for (int i = 1; i < table_count; i++) ListGridDetails[i - 1] = new FAGrid();
            }
            // The handler is moved from the old manager to the new one. Each refresh builds new
            // views, and the binding context hands back a separate manager for each new view.
            if (cmPh != null) cmPh.PositionChanged -= new EventHandler(cmPh_PositionChanged);
            // Clearing bound keeps the position jump below from touching controls or the menu
            // before SetDBindings has run again.
            bound = false;
            cmPh = (CurrencyManager)frmVoucher.BindingContext[ListDataViews[0]];
            cmPh.PositionChanged += new EventHandler(cmPh_PositionChanged);
            ListDataViews[0].ListChanged += new ListChangedEventHandler(PhView_ListChanged);
            // The handler is also called directly because setting Position to the value it already
            // holds raises no event. The state still has to be set then, including for an empty
            // table, where the position is -1.
            cmPh.Position = cmPh.Count - 1;
            cmPh_PositionChanged(null, null);
        }

        // The current header that moves in the date/number order stays current (Mono's CurrencyManager keeps the position).
        static void PhView_ListChanged(object sender, ListChangedEventArgs e)
        {
            // A header moves when its date, number or record ID changes. The handler keeps that
            // header current by following it to its new index.
            if (e.ListChangedType == ListChangedType.ItemMoved && e.OldIndex == cmPh.Position) cmPh.Position = e.NewIndex;
        }

        static void Detail_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["stt_rec"] = curVoucherID;
            e.Row["ln"] = Public.Get_Int(e.Row.Table.Compute("MAX(ln)", "stt_rec = '" + curVoucherID.Replace("'", "''") + "'")) + 1;
        }

        // Bound controls read-only or disabled at the first binding stay so in every mode.
        public static void SetDBindings()
        {
            // The form's own SetDBindings runs first, so its bindings exist when the fixed
            // controls are scanned.
            CallHook("SetDBindings");
            bound = true;
            if (fixedControls != null) return;
            fixedControls = new HashSet<Control>();
            FindFixedControls(frmVoucher);
        }

        static void FindFixedControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                bool read_only = child is TextBoxBase && ((TextBoxBase)child).ReadOnly;
                // A bound control that is disabled or read-only at the moment of this scan is
                // recorded as fixed.
                if (child.DataBindings.Count > 0 && (!child.Enabled || read_only)) fixedControls.Add(child);
                FindFixedControls(child);
            }
        }

        #endregion

        #region --Position and hooks

        /// <summary>
        /// Also called directly with null arguments to refresh every piece of state derived from
        /// the current position.
        /// </summary>
        public static void cmPh_PositionChanged(object sender, EventArgs e)
        {
            posPh = cmPh.Position;
            drvPh = cmPh.Count > 0 ? (DataRowView)cmPh.Current : null;
            curVoucherID = drvPh == null ? "" : Public.Get_String(drvPh["stt_rec"]);
            DmCt.Voucher = drvPh;
            if (drvPh != null)
            {
                Ma_Nt = Public.Get_String(drvPh["ma_nt"]).Trim();
                Ty_Gia = Public.Get_Decimal(drvPh["ty_gia"]);
            }
            for (int i = 1; i < ListDataViews.Length; i++)
                ListDataViews[i].RowFilter = "stt_rec = '" + curVoucherID.Replace("'", "''") + "'";
            if (!bound) return;
            if (drvPh != null)
                cboAction.SelectedIndex = StatusIndex(Public.Get_String(drvPh["status"]));
            CallHook("vTextRefresh");
            // OldValue is reset so the rate box compares later edits against the loaded rate.
            txtTy_Gia.OldValue = txtTy_Gia.Value;
            RefreshState();
        }

        // A header value the form sets in code is read again into the control bound to its column.
        static void Ph_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Only changes to the current header matter. Each binding whose field matches the
            // column name, ignoring case, is read again.
            if (drvPh == null || e.Row != drvPh.Row) return;
            foreach (Binding binding in cmPh.Bindings)
                if (string.Equals(binding.BindingMemberInfo.BindingField, e.Column.ColumnName, StringComparison.OrdinalIgnoreCase))
                    binding.ReadValue();
        }

        /// <summary>
        /// Setting a different Position raises the position event. When the voucher is already
        /// current or is not found, the handler is called directly, so the derived state is
        /// refreshed either way.
        /// </summary>
        static void GoToVoucher(string stt_rec)
        {
            for (int i = 0; i < ListDataViews[0].Count; i++)
            {
                if (Public.Get_String(ListDataViews[0][i]["stt_rec"]) != stt_rec) continue;
                if (cmPh.Position == i) break;
                cmPh.Position = i;
                return;
            }
            cmPh_PositionChanged(null, null);
        }

        static object CallHook(string name)
        {
            try
            {
                // The hook is a public instance method with no parameters, looked up by name. A
                // missing hook makes GetMethod return null, and Invoke then throws
                // NullReferenceException.
                return frmVoucher.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(frmVoucher, null);
            }
            catch (TargetInvocationException ex)
            {
                // An exception thrown by the hook is rethrown as itself with its original stack,
                // not wrapped in TargetInvocationException.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        #endregion

        #region --Menu and toolbar

        /// <summary>
        /// Each menu item and button stores its action index in Tag, which DoAction dispatches on.
        /// The texts and shortcut arrays follow the same order. Separators follow View and Refresh.
        /// </summary>
        public void frmVoucher_Init(FAForm frm)
        {
            string[] texts_v = { "&Mới", "Sao &chép", "&Sửa", "&Xóa", "&Lưu", "&Hủy", "&In", "&Tìm", "X&em", "Đầ&u", "&Trước", "Sa&u",
                "Cuố&i", "Làm &mới", "&Thoát" };
            string[] texts_e = { "&New", "&Copy", "&Edit", "&Delete", "&Save", "C&ancel", "&Print", "Sea&rch", "&View", "&First", "Pre&vious",
                "&Next", "&Last", "Re&fresh", "&Close" };
            Shortcut[] shortcuts = { Shortcut.CtrlN, Shortcut.None, Shortcut.CtrlE, Shortcut.CtrlDel, Shortcut.CtrlS, Shortcut.None, Shortcut.CtrlP,
                Shortcut.CtrlF, Shortcut.CtrlL, Shortcut.None, Shortcut.None, Shortcut.None, Shortcut.None, Shortcut.F5, Shortcut.None };
            string[] texts = Public.M_LAN == "V" ? texts_v : texts_e;
            MenuItems = new MenuItem[15];
            ToolBarButtons = new ToolBarButton[15];
            MenuItem voucher_menu = new MenuItem(Public.M_LAN == "V" ? "&Chứng từ" : "&Voucher");
            ToolBar tool_bar = new ToolBar();
            tool_bar.Appearance = ToolBarAppearance.Flat;
            tool_bar.TextAlign = ToolBarTextAlign.Right;
            tool_bar.Dock = DockStyle.Top;
            tool_bar.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 7.5f);
            for (int i = 0; i < 15; i++)
            {
                MenuItems[i] = new MenuItem(texts[i], new EventHandler(this.MenuItem_Click), shortcuts[i]);
                MenuItems[i].Tag = i;
                voucher_menu.MenuItems.Add(MenuItems[i]);
                if (i == 8 || i == 13) voucher_menu.MenuItems.Add("-");
                ToolBarButtons[i] = new ToolBarButton(texts[i].Replace("&", ""));
                ToolBarButtons[i].Tag = i;
                tool_bar.Buttons.Add(ToolBarButtons[i]);
            }
            tool_bar.ButtonClick += new ToolBarButtonClickEventHandler(this.ToolBar_ButtonClick);
            frm.Menu = new MainMenu();
            frm.Menu.MenuItems.Add(voucher_menu);
            statusBar = new StatusBar();
            frm.Controls.Add(tool_bar);
            frm.Controls.Add(statusBar);
            RefreshState();
        }

        void MenuItem_Click(object sender, EventArgs e)
        {
            DoAction((int)((MenuItem)sender).Tag);
        }

        void ToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            DoAction((int)e.Button.Tag);
        }

        /// <summary>
        /// The items and buttons arrays need at least as many entries as state.
        /// </summary>
        public void frmVoucher_Refresh_Menu(BitArray state, MenuItem[] items, ToolBarButton[] buttons)
        {
            for (int i = 0; i < state.Count; i++)
            {
                items[i].Enabled = state[i];
                buttons[i].Enabled = state[i];
            }
        }

        /// <summary>
        /// In edit modes the inputs are opened before the caption hook runs. In browse mode they
        /// are locked only after it. For example, browsing the first of three headers (posPh 0)
        /// disables First and Previous while Next and Last stay enabled.
        /// </summary>
        static void RefreshState()
        {
            bool edit = M_MODE == 'A' || M_MODE == 'E';
            if (edit) SetInput(frmVoucher, true);
            bool browse = !edit;
            bool on_voucher = browse && drvPh != null;
            bool not_first = browse && posPh > 0;
            bool not_last = on_voucher && posPh < cmPh.Count - 1;
            // These values follow the order in the menu comment above. Copy is always disabled,
            // Save and Cancel work only while editing, and Close is always enabled.
            bool[] enabled_states = { browse && CheckRights("new"), false, on_voucher && CheckRights("edit"), on_voucher && CheckRights("delete"),
                edit, edit, on_voucher && CheckRights("print"), browse, on_voucher, not_first, not_first, not_last, not_last, browse, true };
            vlib.curMenuItemEnableState = new BitArray(enabled_states);
            vlib.frmVoucher_Refresh_Menu(vlib.curMenuItemEnableState, vlib.MenuItems, vlib.ToolBarButtons);
            if (bound && drvPh != null) CallHook("vCaptionRefresh");
            if (!edit) SetInput(frmVoucher, false);
        }

        static void SetInput(Control parent, bool edit)
        {
            foreach (Control child in parent.Controls)
            {
                bool is_fixed = fixedControls != null && fixedControls.Contains(child);
                // Text boxes get ReadOnly, so their text can still be selected and copied. Other
                // bound controls are disabled. Labels and fixed controls keep their state.
                if (child.DataBindings.Count > 0 && !(child is Label) && !is_fixed)
                {
                    if (child is TextBoxBase)
                        ((TextBoxBase)child).ReadOnly = !edit;
                    else
                        child.Enabled = edit;
                }
                // Flex grids are not descended into. Only at the top-level call do the detail
                // grids get their add, delete and edit permissions from the mode.
                if (!(child is C1FlexGridBase)) SetInput(child, edit);
            }
            if (parent != frmVoucher) return;
            foreach (C1FlexGridBase grid in ListGridDetails)
            {
                grid.AllowDelete = edit;
                grid.AllowAddNew = edit;
                grid.AllowEditing = edit;
            }
        }

        #endregion

        #region --Status, currency and dates

        /// <summary>
        /// The status combo is display-only, always disabled and bound to the status list.
        /// </summary>
        public static void frmVoucher_Init_Status(ComboBox combo)
        {
            cboStatus = combo;
            combo.Enabled = false;
            combo.DisplayMember = "name";
            combo.ValueMember = "status";
            combo.DataSource = Statuses();
        }

        // Action i gives status i of the voucher type (action 0 = save without posting).
        public static void frmVoucher_Init_Actions(ComboBox combo)
        {
            cboAction = combo;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Items.Clear();
            foreach (DataRow status_row in Statuses().Rows)
                combo.Items.Add(Public.Get_String(status_row["name"]));
            combo.SelectedIndexChanged += new EventHandler(cboAction_SelectedIndexChanged);
        }

        static void cboAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Outside edit modes a selection change writes nothing. This covers the index set by
            // cmPh_PositionChanged while browsing.
            if (cboAction.SelectedIndex < 0 || (M_MODE != 'A' && M_MODE != 'E')) return;
            drvPh["status"] = statuses.Rows[cboAction.SelectedIndex]["status"];
            cboStatus.SelectedValue = drvPh["status"];
        }

        static DataTable Statuses()
        {
            if (statuses == null)
                statuses = Sql.SQLRetrieve(Public.syscn, "SELECT trim(status) AS status, " + (Public.M_LAN == "V" ? "statusname" : "statusname2") + " AS name"
                    + " FROM dmttct WHERE ma_ct = '" + Ma_Ct.Replace("'", "''") + "' ORDER BY status");
            return statuses;
        }

        /// <summary>
        /// The comparison trims the stored status. When nothing matches, -1 is returned.
        /// </summary>
        static int StatusIndex(string status)
        {
            for (int i = 0; i < statuses.Rows.Count; i++)
                if (Public.Get_String(statuses.Rows[i]["status"]) == status.Trim()) return i;
            return -1;
        }

        public static void frmVoucher_InitFC(FATextBox maNt, FANumericTyGia tyGia)
        {
            txtTy_Gia = tyGia;
            maNt.Validated += new EventHandler(txtMa_Nt_Validated);
            tyGia.Validated += new EventHandler(txtTy_Gia_Validated);
        }

        /// <summary>
        /// Outside edit modes, or when the code is unchanged, nothing happens. When the lookup
        /// returns nothing, the old currency is restored to the box and the header, and the rate is
        /// left alone.
        /// </summary>
        static void txtMa_Nt_Validated(object sender, EventArgs e)
        {
            if (M_MODE != 'A' && M_MODE != 'E') return;
            FATextBox txt_ma_nt = (FATextBox)sender;
            string ma_nt = Public.Get_String(txt_ma_nt.Value).Trim();
            if (ma_nt == Ma_Nt) return;
            LookUpLib lookup_nt = new LookUpLib(ma_nt, true, true, "dmnt");
            if (lookup_nt.drvReturn != null) Ma_Nt = Public.Get_String(lookup_nt.drvReturn["ma_nt"]).Trim();
            txt_ma_nt.Value = Ma_Nt;
            drvPh["ma_nt"] = Ma_Nt;
            if (lookup_nt.drvReturn == null) return;
            // The base currency M_MA_NT0 always gets rate 1. Any other currency takes the rate
            // from the lookup, and a zero rate leaves the current one in place.
            decimal ty_gia = Ma_Nt == Options.Str("M_MA_NT0").Trim() ? 1 : Public.Get_Decimal(lookup_nt.drvReturn["ty_gia"]);
            if (ty_gia != 0)
            {
                txtTy_Gia.Value = ty_gia;
                RateChanged();
            }
            CallHook("EDFC");
            RefreshState();
        }

        static void txtTy_Gia_Validated(object sender, EventArgs e)
        {
            if (M_MODE == 'A' || M_MODE == 'E') RateChanged();
        }

        /// <summary>
        /// Ty_Gia and the header are updated before the vFCRate hook runs, so the hook sees the new
        /// rate. OldValue is reset only afterwards.
        /// </summary>
        static void RateChanged()
        {
            Ty_Gia = Public.Get_Decimal(txtTy_Gia.Value);
            drvPh["ty_gia"] = Ty_Gia;
            CallHook("vFCRate");
            txtTy_Gia.OldValue = txtTy_Gia.Value;
        }

        public static void frmVoucher_InitDateVoucher(FADateTime ngayLct, FADateTime ngayCt)
        {
            txtNgay_Ct = ngayCt;
            ngayLct.Validated += new EventHandler(txtNgay_Lct_Validated);
        }

        static void txtNgay_Lct_Validated(object sender, EventArgs e)
        {
            // When M_Ngay_Ct is 1 the voucher date is kept apart. Otherwise it follows the
            // document date, and an empty date is stored as DBNull.
            if ((M_MODE != 'A' && M_MODE != 'E') || boDmct.M_Ngay_Ct == 1) return;
            object ngay_lct = ((FADateTime)sender).Value;
            txtNgay_Ct.Value = ngay_lct;
            drvPh["ngay_ct"] = ngay_lct == null ? DBNull.Value : ngay_lct;
        }

        #endregion

        #region --Rights and checks

        public static string GetPhWhere(string where)
        {
            // The caller's condition is parenthesized so an OR inside it cannot bypass the unit
            // limit. For example, "status = '2'" becomes "(status = '2') AND inlist(ma_dvcs,
            // 'A,B')". Quotes in the list are doubled.
            return "(" + where + ") AND inlist(ma_dvcs, '" + SmRightsLib.VoucherRights.GetBranchRights().Replace("'", "''") + "')";
        }

        public static bool CheckRights(string right)
        {
            return Security.CheckRights(right);
        }

        /// <summary>
        /// Only the lines in each grid's current view are checked, which are those of the current
        /// voucher. Each grid's DataSource must be a DataView. At the first required cell that is
        /// blank after trimming, the method alerts with the 1-based row and the column caption,
        /// then returns false.
        /// </summary>
        public static bool CheckRowColEmpty()
        {
            foreach (FAGrid grid in ListGridDetails)
            {
                DataView grid_view = (DataView)grid.DataSource;
                foreach (string column_name in grid.RequiredCols)
                    for (int i = 0; i < grid_view.Count; i++)
                    {
                        if (Public.Get_String(grid_view[i][column_name]).Trim() != "") continue;
                        Msg.Alert(string.Format(SysMessage.Str("E01"), i + 1, grid.Cols[column_name].Caption));
                        return false;
                    }
            }
            return true;
        }

        public static void SetNotify(string text)
        {
            statusBar.Text = text;
            statusBar.Refresh();
        }

        public static void SetGridDefine(string ma_ct, string gridId, FAGrid grid)
        {
            grid.SetGridDefine(gridId);
        }

        #endregion

        #region --Actions

        void DoAction(int i)
        {
            // A disabled action does nothing however it was invoked. The navigation actions only
            // set Position and leave the rest to the position event.
            if (!curMenuItemEnableState[i]) return;
            if (i == 0) New();
            else if (i == 2) Edit();
            else if (i == 3) Delete();
            else if (i == 4) Save();
            else if (i == 5) Cancel();
            else if (i == 6) CallHook("Print");
            else if (i == 7) CallHook("Search");
            else if (i == 8) View();
            else if (i == 9) cmPh.Position = 0;
            else if (i == 10) cmPh.Position = posPh - 1;
            else if (i == 11) cmPh.Position = posPh + 1;
            else if (i == 12) cmPh.Position = cmPh.Count - 1;
            else if (i == 13) Refresh();
            else if (i == 14) frmVoucher.Close();
        }

        static void New()
        {
            // The previous ID is kept so that Cancel in add mode can return to it.
            previousID = curVoucherID;
            DataRowView row = ListDataViews[0].AddNew();
            row["stt_rec"] = NewSttRec();
            row["ma_ct"] = Ma_Ct;
            row["ma_dvcs"] = Session.DfUnit;
            row["ngay_ct"] = DateTime.Today;
            row["ngay_lct"] = DateTime.Today;
            row["ma_nt"] = Options.Str("M_MA_NT0").Trim();
            row["ty_gia"] = 1m;
            // drvPh is still the previous voucher at this point, so the new voucher copies its
            // ma_gd. Only without a previous voucher is the smallest active ma_gd of the type
            // read.
            object ma_gd = previousID != "" ? drvPh["ma_gd"]
                : Sql.SQLExecuteScalar(Public.syscn, "SELECT min(ma_gd) FROM dmmagd WHERE status = '1' AND ma_ct = '" + Ma_Ct.Replace("'", "''") + "'");
            row["ma_gd"] = ma_gd == null ? DBNull.Value : ma_gd;
            // With no action chosen, the last status in the list is used.
            int action = cboAction.SelectedIndex < 0 ? Statuses().Rows.Count - 1 : cboAction.SelectedIndex;
            if (action >= 0) row["status"] = Statuses().Rows[action]["status"];
            // EndEdit commits the row into the table so the sorted view places it and GoToVoucher
            // can find it.
            row.EndEdit();
            // The mode is set before moving, so the position refresh opens the inputs for a new
            // voucher.
            M_MODE = 'A';
            GoToVoucher(Public.Get_String(row["stt_rec"]));
            CallHook("AddNew");
            CallHook("UpdateTotal");
            frmVoucherFirstControl.Focus();
        }

        // M_WS_ID + Ma_Ct + a number above the highest of that prefix in the table and in memory.
        static string NewSttRec()
        {
            string prefix = Options.Str("M_WS_ID").Trim() + Ma_Ct.Trim();
            string number_from = "substr(trim(stt_rec), " + (prefix.Length + 1) + ")";
            long max_number = (long)Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT max(" + number_from + "::bigint) FROM " + boDmct.M_Ph
                + " WHERE stt_rec LIKE '" + prefix.Replace("'", "''") + "%' AND " + number_from + " ~ '^[0-9]+$'"));
            foreach (DataRow header_row in ListDataTables[0].Rows)
            {
                if (header_row.RowState == DataRowState.Deleted) continue;
                string stt_rec = Public.Get_String(header_row["stt_rec"]).Trim();
                long number;
                if (stt_rec.StartsWith(prefix) && long.TryParse(stt_rec.Substring(prefix.Length), out number) && number > max_number)
                    max_number = number;
            }
            return prefix + (max_number + 1).ToString("D" + System.Math.Max(1, 13 - prefix.Length));
        }

        static void Edit()
        {
            // When the hook returns false, the mode stays browse.
            if (!(bool)CallHook("Edit")) return;
            M_MODE = 'E';
            RefreshState();
            frmVoucherFirstControl.Focus();
        }

        static void Save()
        {
            boVoucher.Exception = null;
            // Validate runs the Validated handlers for currency, rate and date. WriteValue then
            // pushes every non-label control into the header before the edit is ended.
            frmVoucher.Validate();
            foreach (Binding binding in cmPh.Bindings)
                if (!(binding.Control is Label)) binding.WriteValue();
            cmPh.EndCurrentEdit();
            EndRowEdits();
            // On failure the mode stays unchanged so the user can correct the voucher. The message
            // is shown only when the business tier recorded an exception.
            if (!(bool)CallHook("Save"))
            {
                if (boVoucher.Exception != null) Msg.Alert(boVoucher.Exception.Message);
                return;
            }
            M_MODE = 'U';
            // GoToVoucher with mode 'U' refreshes the position state and locks the inputs.
            GoToVoucher(curVoucherID);
        }

        // Rows the form's code left in edit are ended so that they are saved.
        static void EndRowEdits()
        {
            foreach (DataTable table in dsVoucher.Tables)
                foreach (DataRow row in table.Rows)
                    if (row.RowState != DataRowState.Deleted && row.HasVersion(DataRowVersion.Proposed)) row.EndEdit();
        }

        static void Cancel()
        {
            // A new voucher is thrown away, so the view returns to the one that was current before
            // New.
            string stt_rec = M_MODE == 'A' ? previousID : curVoucherID;
            cmPh.CancelCurrentEdit();
            // RejectChanges covers every table, removing added rows and restoring edited and
            // deleted ones. cmPh.Refresh then makes the bound controls read the restored values.
            dsVoucher.RejectChanges();
            cmPh.Refresh();
            M_MODE = 'U';
            GoToVoucher(stt_rec);
        }

        static void Delete()
        {
            if (!(bool)CallHook("Delete")) return;
            // The hook performs the deletion. The position state is then recomputed for whichever
            // header is now current.
            cmPh_PositionChanged(null, null);
        }

        static void Refresh()
        {
            string stt_rec = curVoucherID;
            // On a read failure the loaded data stays in place and only the alert is shown.
            DataSet voucher_data = boVoucher.ReadData();
            if (boVoucher.Exception != null)
            {
                Msg.Alert(boVoucher.Exception.Message);
                return;
            }
            dsVoucher = voucher_data;
            // The window is rebound to the new tables with the existing grids, the form's binding
            // hook runs again, and the view returns to the same voucher if it is still there.
            VoucherInit(false);
            SetDBindings();
            GoToVoucher(stt_rec);
        }

        public static void View()
        {
            // The view uses the same filter and sort as the header view, so posPh points at the
            // same row in both. Rows deleted in memory are left out.
            DataView header_view = new DataView(ListDataTables[0], ListDataViews[0].RowFilter, PhSort, DataViewRowState.CurrentRows);
            string[] list_columns = { "ngay_ct", "so_ct", "ma_kh", "ten_kh", "dien_giai", "t_tien_nt", "ma_nt", "status" };
            DataRowView chosen_row = PickList.Choose(frmVoucher.Text, header_view, list_columns, posPh);
            // Closing the list without a choice keeps the current voucher.
            GoToVoucher(chosen_row == null ? curVoucherID : Public.Get_String(chosen_row["stt_rec"]));
        }

        #endregion
    }
}
