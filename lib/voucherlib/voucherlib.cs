// The engine of a voucher window: the loaded vouchers (dsVoucher) and their views, the current header (cmPh/drvPh),
// the mode ('U' browse, 'A' new, 'E' edit), the 15-item menu and toolbar, and the calls of the form's public hooks
// (AddNew, Edit, Save, Delete, Print, Search, vCaptionRefresh, vTextRefresh, EDFC, UpdateTotal, SetDBindings, vFCRate) by name.
using System;
using System.Collections;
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
    public class voucherlib
    {
        public const string PhOrderDefault = "ngay_ct DESC, so_ct DESC, stt_rec DESC";
        public const string CtOrderDefault = "stt_rec, ln";
        const string PhSort = "ngay_ct, so_ct, stt_rec";

        public static voucherlib vlib;
        public static FAForm frmVoucher;
        public static System.Windows.Forms.Control frmVoucherFirstControl;
        public static FAForm frmSearch;
        public static string Ma_Ct = "";
        public static string Ma_Nt = "";
        public static decimal Ty_Gia = 1;
        public static char M_MODE = 'U';
        public static DmCt boDmct;
        public static BusinessTier boVoucher;
        public static DataSet dsVoucher;
        public static string[] ListTableNames;
        public static DataTable[] ListDataTables;
        public static DataView[] ListDataViews;
        public static FAGrid[] ListGridDetails;
        public static CurrencyManager cmPh;
        public static int posPh = -1;
        public static DataRowView drvPh;
        public static string curVoucherID = "";
        public static FANumericTyGia txtTy_Gia;

        static bool bound;
        static FATextBox txtMa_Nt;
        static ComboBox cboAction, cboStatus;
        static System.Collections.Generic.HashSet<System.Windows.Forms.Control> fixedControls;
        static DataTable statuses;
        static StatusBar statusBar;

        // New, Copy, Edit, Delete, Save, Cancel, Print, Search, View, First, Previous, Next, Last, Refresh, Close
        public BitArray curMenuItemEnableState = new BitArray(15);
        public MenuItem[] MenuItems;
        public ToolBarButton[] ToolBarButtons;

        #region Data, position and hooks

        /// <summary>Tables and views of dsVoucher named by ListTableNames, the detail grids (first time), cmPh on the newest voucher.</summary>
        public static void VoucherInit(bool first)
        {
            int n = ListTableNames.Length;
            ListDataTables = new DataTable[n];
            ListDataViews = new DataView[n];
            for (int i = 0; i < n; i++)
            {
                DataTable t = ListDataTables[i] = dsVoucher.Tables[ListTableNames[i]];
                foreach (DataColumn c in t.Columns)
                {
                    c.ReadOnly = false;
                    if (c.DataType == typeof(string)) c.DefaultValue = "";
                    else if (c.DataType.IsPrimitive || c.DataType == typeof(decimal)) c.DefaultValue = Convert.ChangeType(0, c.DataType);
                }
                ListDataViews[i] = new DataView(t);
                if (i > 0) t.TableNewRow += Detail_TableNewRow;
                else t.ColumnChanged += Ph_ColumnChanged;
            }
            ListDataViews[0].Sort = PhSort;
            if (first)
            {
                fixedControls = null;
                ListGridDetails = new FAGrid[n - 1];
                for (int i = 1; i < n; i++) ListGridDetails[i - 1] = new FAGrid();
            }
            if (cmPh != null) cmPh.PositionChanged -= cmPh_PositionChanged;
            bound = false;
            cmPh = (CurrencyManager)frmVoucher.BindingContext[ListDataViews[0]];
            cmPh.PositionChanged += cmPh_PositionChanged;
            cmPh.Position = cmPh.Count - 1;
            cmPh_PositionChanged(null, null);
        }

        static void Detail_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            DataTable t = e.Row.Table;
            e.Row["stt_rec"] = curVoucherID;
            if (t.Columns.Contains("ln"))
                e.Row["ln"] = Public.Get_Int(t.Compute("MAX(ln)", "stt_rec = '" + curVoucherID.Replace("'", "''") + "'")) + 1;
        }

        /// <summary>The current header follows cmPh: posPh, drvPh, curVoucherID, Ma_Nt, Ty_Gia; detail views show its lines; then the form's hooks.</summary>
        public static void cmPh_PositionChanged(object sender, EventArgs e)
        {
            posPh = cmPh.Position;
            drvPh = cmPh.Count > 0 && posPh >= 0 ? (DataRowView)cmPh.Current : null;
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
            if (cboAction != null && drvPh != null)
                cboAction.SelectedIndex = System.Math.Max(-1, System.Math.Min(cboAction.Items.Count - 1, StatusIndex(Public.Get_String(drvPh["status"]))));
            CallHook("vTextRefresh");
            if (txtTy_Gia != null) txtTy_Gia.OldValue = txtTy_Gia.Value;
            RefreshState();
        }

        /// <summary>Binds the form (its SetDBindings hook); from then on position changes call the hooks.
        /// Bound controls read-only or disabled at the first binding stay so in every mode.</summary>
        public static void SetDBindings()
        {
            CallHook("SetDBindings");
            bound = true;
            if (fixedControls != null) return;
            fixedControls = new System.Collections.Generic.HashSet<System.Windows.Forms.Control>();
            FindFixed(frmVoucher);
        }

        static void FindFixed(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                if (c.DataBindings.Count > 0 && (!c.Enabled || (c is TextBoxBase && ((TextBoxBase)c).ReadOnly))) fixedControls.Add(c);
                FindFixed(c);
            }
        }

        static object CallHook(string name)
        {
            MethodInfo m = frmVoucher == null ? null : frmVoucher.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (m == null) return null;
            try { return m.Invoke(frmVoucher, null); }
            catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }

        /// <summary>A hook returning bool; true when it is missing or returns anything else.</summary>
        static bool CallBoolHook(string name)
        {
            object r = CallHook(name);
            return !(r is bool) || (bool)r;
        }

        static void GoTo(string sttRec)
        {
            for (int i = 0; i < ListDataViews[0].Count; i++)
                if (Public.Get_String(ListDataViews[0][i]["stt_rec"]) == sttRec)
                {
                    if (cmPh.Position != i) { cmPh.Position = i; return; }
                    break;
                }
            cmPh_PositionChanged(null, null);
        }

        /// <summary>Menu and toolbar for the mode and position, then vCaptionRefresh; header and grid input only in 'A'/'E'.</summary>
        static void RefreshState()
        {
            bool edit = M_MODE == 'A' || M_MODE == 'E';
            if (edit) SetInput(frmVoucher, true);
            if (vlib != null)
            {
                bool any = drvPh != null, browse = !edit;
                bool[] s = {
                    browse && CheckRights("new"), false, browse && any && CheckRights("edit"), browse && any && CheckRights("delete"),
                    edit, edit, browse && any && CheckRights("print"), browse, browse && any,
                    browse && posPh > 0, browse && posPh > 0, browse && any && posPh < cmPh.Count - 1, browse && any && posPh < cmPh.Count - 1,
                    browse, true };
                vlib.curMenuItemEnableState = new BitArray(s);
                vlib.frmVoucher_Refresh_Menu(vlib.curMenuItemEnableState, vlib.MenuItems, vlib.ToolBarButtons);
            }
            if (bound && drvPh != null) CallHook("vCaptionRefresh");
            if (!edit) SetInput(frmVoucher, false);
        }

        static void SetInput(System.Windows.Forms.Control parent, bool edit)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                if (c.DataBindings.Count > 0 && !(c is Label) && (fixedControls == null || !fixedControls.Contains(c)))
                {
                    if (c is TextBoxBase) ((TextBoxBase)c).ReadOnly = !edit;
                    else c.Enabled = edit;
                }
                if (!(c is C1FlexGridBase)) SetInput(c, edit);
            }
            if (parent == frmVoucher && ListGridDetails != null)
                foreach (C1FlexGridBase g in ListGridDetails) g.AllowEditing = g.AllowAddNew = g.AllowDelete = edit;
        }

        #endregion

        #region Rights, filters, checks

        /// <summary>The where clause limited to the user's units.</summary>
        public static string GetPhWhere(string where)
        {
            return "(" + where + ") AND inlist(ma_dvcs, '" + SmRightsLib.VoucherRights.GetBranchRights().Replace("'", "''") + "')";
        }

        public static bool CheckRights(string right)
        {
            return Security.CheckRights(right);
        }

        /// <summary>False (with a message) when a line of the current voucher leaves a required column of its grid layout empty.</summary>
        public static bool CheckRowColEmpty()
        {
            foreach (FAGrid g in ListGridDetails)
            {
                DataView v = g.DataSource as DataView;
                if (v == null) continue;
                foreach (string col in g.RequiredCols)
                    for (int i = 0; i < v.Count; i++)
                        if (Public.Get_String(v[i][col]).Trim() == "")
                        {
                            Msg.Alert(string.Format(SysMessage.Str("E01"), i + 1, g.Cols[col].Caption));
                            return false;
                        }
            }
            return true;
        }

        public static void SetNotify(string text)
        {
            if (statusBar == null) return;
            statusBar.Text = text;
            statusBar.Refresh();
        }

        public static void SetGridDefine(string ma_ct, string gridId, FAGrid grid)
        {
            grid.SetGridDefine(gridId);
        }

        #endregion

        #region Form set-up

        /// <summary>Status choices of the voucher type (display only: the chosen action sets the status).</summary>
        public static void frmVoucher_Init_Status(ComboBox combo)
        {
            cboStatus = combo;
            combo.Enabled = false;
            combo.DisplayMember = "name";
            combo.ValueMember = "status";
            combo.DataSource = Statuses();
        }

        /// <summary>Actions on save: action i gives status i of the voucher type (action 0 = save without posting).</summary>
        public static void frmVoucher_Init_Actions(ComboBox combo)
        {
            cboAction = combo;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Items.Clear();
            foreach (DataRow r in Statuses().Rows) combo.Items.Add(Public.Get_String(r["name"]));
            combo.SelectedIndexChanged += (s, e) =>
            {
                if (drvPh == null || combo.SelectedIndex < 0 || (M_MODE != 'A' && M_MODE != 'E')) return;
                drvPh["status"] = statuses.Rows[combo.SelectedIndex]["status"];
                if (cboStatus != null) cboStatus.SelectedValue = drvPh["status"];
            };
        }

        static DataTable Statuses()
        {
            if (statuses == null)
                statuses = Sql.SQLRetrieve(Public.syscn, "SELECT trim(status) AS status, " + (Public.M_LAN == "V" ? "statusname" : "statusname2") + " AS name"
                    + " FROM dmttct WHERE ma_ct = '" + Ma_Ct.Replace("'", "''") + "' ORDER BY status");
            return statuses;
        }

        static int StatusIndex(string status)
        {
            DataTable t = Statuses();
            for (int i = 0; i < t.Rows.Count; i++)
                if (Public.Get_String(t.Rows[i]["status"]) == status.Trim()) return i;
            return -1;
        }

        /// <summary>Currency look-up on txtMa_Nt (rate 1 for the home currency, else the list's rate dmnt.ty_gia); a changed rate calls vFCRate.</summary>
        public static void frmVoucher_InitFC(FATextBox maNt, FANumericTyGia tyGia)
        {
            txtMa_Nt = maNt;
            txtTy_Gia = tyGia;
            maNt.Validated += (s, e) =>
            {
                if (M_MODE != 'A' && M_MODE != 'E') return;
                string nt = Public.Get_String(maNt.Value).Trim();
                if (nt == Ma_Nt) return;
                LookUpLib l = new LookUpLib(nt, true, true, "dmnt");
                if (l.drvReturn != null) Ma_Nt = Public.Get_String(l.drvReturn["ma_nt"]).Trim();
                drvPh["ma_nt"] = maNt.Value = Ma_Nt;
                if (l.drvReturn == null) return;
                decimal rate = Ma_Nt == Options.Str("M_MA_NT0").Trim() ? 1 : Public.Get_Decimal(l.drvReturn["ty_gia"]);
                if (rate != 0) { tyGia.Value = rate; RateChanged(); }
                CallHook("EDFC");
                RefreshState();
            };
            tyGia.Validated += (s, e) => { if (M_MODE == 'A' || M_MODE == 'E') RateChanged(); };
        }

        static void RateChanged()
        {
            drvPh["ty_gia"] = Ty_Gia = Public.Get_Decimal(txtTy_Gia.Value);
            CallHook("vFCRate");
            txtTy_Gia.OldValue = txtTy_Gia.Value;
        }

        /// <summary>The posting date follows the voucher date unless the voucher type lets it be entered (DmCt.M_Ngay_Ct = 1).</summary>
        public static void frmVoucher_InitDateVoucher(FADateTime ngayLct, FADateTime ngayCt)
        {
            ngayLct.Validated += (s, e) =>
            {
                if ((M_MODE != 'A' && M_MODE != 'E') || boDmct.M_Ngay_Ct == 1 || drvPh == null) return;
                ngayCt.Value = ngayLct.Value;
                drvPh["ngay_ct"] = ngayLct.Value ?? DBNull.Value;
            };
        }

        /// <summary>The menu and toolbar of the 15 actions, and a status bar.</summary>
        public void frmVoucher_Init(FAForm frm)
        {
            string[] v = { "&Mới", "Sao &chép", "&Sửa", "&Xóa", "&Lưu", "&Hủy", "&In", "&Tìm", "X&em", "Đầ&u", "&Trước", "Sa&u", "Cuố&i", "Làm &mới", "&Thoát" };
            string[] en = { "&New", "&Copy", "&Edit", "&Delete", "&Save", "C&ancel", "&Print", "Sea&rch", "&View", "&First", "Pre&vious", "&Next", "&Last", "Re&fresh", "&Close" };
            Shortcut[] keys = { Shortcut.CtrlN, Shortcut.None, Shortcut.CtrlE, Shortcut.CtrlDel, Shortcut.CtrlS, Shortcut.None, Shortcut.CtrlP, Shortcut.CtrlF,
                Shortcut.CtrlL, Shortcut.None, Shortcut.None, Shortcut.None, Shortcut.None, Shortcut.F5, Shortcut.None };
            string[] texts = Public.M_LAN == "V" ? v : en;
            MenuItems = new MenuItem[15];
            ToolBarButtons = new ToolBarButton[15];
            MenuItem top = new MenuItem(Public.M_LAN == "V" ? "&Chứng từ" : "&Voucher");
            ToolBar bar = new ToolBar { Appearance = ToolBarAppearance.Flat, TextAlign = ToolBarTextAlign.Right, Dock = DockStyle.Top, Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 7.5f) };
            for (int i = 0; i < 15; i++)
            {
                int k = i;
                MenuItems[i] = new MenuItem(texts[i], (s, e) => DoAction(k), keys[i]);
                top.MenuItems.Add(MenuItems[i]);
                if (i == 9 || i == 13) top.MenuItems.Add("-");
                ToolBarButtons[i] = new ToolBarButton(texts[i].Replace("&", "")) { Tag = i };
                bar.Buttons.Add(ToolBarButtons[i]);
            }
            bar.ButtonClick += (s, e) => DoAction((int)e.Button.Tag);
            if (frm.Menu == null) frm.Menu = new MainMenu();
            frm.Menu.MenuItems.Add(top);
            statusBar = new StatusBar();
            frm.Controls.Add(bar);
            frm.Controls.Add(statusBar);
            RefreshState();
        }

        public void frmVoucher_Refresh_Menu(BitArray state, MenuItem[] items, ToolBarButton[] buttons)
        {
            for (int i = 0; i < state.Count; i++)
            {
                if (items != null && i < items.Length) items[i].Enabled = state[i];
                if (buttons != null && i < buttons.Length) buttons[i].Enabled = state[i];
            }
        }

        #endregion

        #region Actions

        /// <summary>Runs action i of the menu (New … Close) when it is enabled.</summary>
        void DoAction(int i)
        {
            if (!curMenuItemEnableState[i]) return;
            switch (i)
            {
                case 0: New(); break;
                case 2:
                    if (!CallBoolHook("Edit")) return;
                    M_MODE = 'E';
                    RefreshState();
                    if (frmVoucherFirstControl != null) frmVoucherFirstControl.Focus();
                    break;
                case 3: Delete(); break;
                case 4: Save(); break;
                case 5: Cancel(); break;
                case 6: CallHook("Print"); break;
                case 7: CallHook("Search"); break;
                case 8: View(); break;
                case 9: cmPh.Position = 0; break;
                case 10: cmPh.Position = posPh - 1; break;
                case 11: cmPh.Position = posPh + 1; break;
                case 12: cmPh.Position = cmPh.Count - 1; break;
                case 13: Refresh(); break;
                case 14: frmVoucher.Close(); break;
            }
        }

        static string previousID = "";

        static void New()
        {
            previousID = curVoucherID;
            DataRowView r = ListDataViews[0].AddNew();
            r["stt_rec"] = NewSttRec();
            SetIf(r, "ma_ct", Ma_Ct);
            SetIf(r, "ma_dvcs", Session.DfUnit);
            SetIf(r, "ngay_ct", DateTime.Today);
            SetIf(r, "ngay_lct", DateTime.Today);
            string nt = Options.Str("M_MA_NT0").Trim();
            SetIf(r, "ma_nt", nt);
            SetIf(r, "ty_gia", 1m);
            SetIf(r, "ma_gd", previousID != "" ? drvPh["ma_gd"] : Sql.SQLExecuteScalar(Public.syscn, "SELECT min(ma_gd) FROM dmmagd WHERE status = '1' AND ma_ct = '" + Ma_Ct.Replace("'", "''") + "'"));
            int action = cboAction == null || cboAction.SelectedIndex < 0 ? Statuses().Rows.Count - 1 : cboAction.SelectedIndex;
            if (action >= 0) SetIf(r, "status", Statuses().Rows[action]["status"]);
            r.EndEdit();
            M_MODE = 'A';
            GoTo(Public.Get_String(r["stt_rec"]));
            CallHook("AddNew");
            CallHook("UpdateTotal");
            if (frmVoucherFirstControl != null) frmVoucherFirstControl.Focus();
        }

        static void SetIf(DataRowView r, string col, object value)
        {
            if (r.Row.Table.Columns.Contains(col)) r[col] = value ?? DBNull.Value;
        }

        /// <summary>M_WS_ID + Ma_Ct + a number one above the highest of that prefix in the header table and in memory.</summary>
        static string NewSttRec()
        {
            string prefix = Options.Str("M_WS_ID").Trim() + Ma_Ct.Trim();
            string p = prefix.Replace("'", "''");
            long max = (long)Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT max(substr(trim(stt_rec), " + (prefix.Length + 1) + ")::bigint) FROM " + boDmct.M_Ph
                + " WHERE stt_rec LIKE '" + p + "%' AND substr(trim(stt_rec), " + (prefix.Length + 1) + ") ~ '^[0-9]+$'"));
            foreach (DataRow r in ListDataTables[0].Rows)
            {
                if (r.RowState == DataRowState.Deleted) continue;
                string id = Public.Get_String(r["stt_rec"]).Trim();
                long n;
                if (id.StartsWith(prefix) && long.TryParse(id.Substring(prefix.Length), out n) && n > max) max = n;
            }
            return prefix + (max + 1).ToString("D" + System.Math.Max(1, 13 - prefix.Length));
        }

        /// <summary>A header value the form sets in code shows in its bound field (Mono's bindings don't follow a row in edit).</summary>
        static void Ph_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (cmPh == null || drvPh == null || e.Row != drvPh.Row) return;
            foreach (Binding b in cmPh.Bindings)
                if (string.Equals(b.BindingMemberInfo.BindingField, e.Column.ColumnName, StringComparison.OrdinalIgnoreCase)) b.ReadValue();
        }

        static void Save()
        {
            boVoucher.Exception = null;
            frmVoucher.Validate();
            foreach (Binding b in cmPh.Bindings)
                if (!(b.Control is Label)) b.WriteValue();
            cmPh.EndCurrentEdit();
            EndRowEdits();
            if (!CallBoolHook("Save"))
            {
                if (boVoucher.Exception != null) Msg.Alert(boVoucher.Exception.Message);
                return;
            }
            M_MODE = 'U';
            GoTo(curVoucherID);
        }

        /// <summary>Mono's DataRowView leaves a row in edit when the form sets a value on it (.NET commits at once): end those edits so they are saved.</summary>
        static void EndRowEdits()
        {
            foreach (DataTable t in dsVoucher.Tables)
                foreach (DataRow r in t.Rows)
                    if (r.RowState != DataRowState.Deleted && r.HasVersion(DataRowVersion.Proposed)) r.EndEdit();
        }

        static void Cancel()
        {
            string id = M_MODE == 'A' ? previousID : curVoucherID;
            cmPh.CancelCurrentEdit();
            dsVoucher.RejectChanges();
            cmPh.Refresh();
            M_MODE = 'U';
            GoTo(id);
        }

        static void Delete()
        {
            if (!CallBoolHook("Delete")) return;
            M_MODE = 'U';
            cmPh_PositionChanged(null, null);
        }

        static void Refresh()
        {
            string id = curVoucherID;
            DataSet ds = boVoucher.ReadData();
            if (boVoucher.Exception != null) { Msg.Alert(boVoucher.Exception.Message); return; }
            dsVoucher = ds;
            VoucherInit(false);
            SetDBindings();
            GoTo(id);
        }

        /// <summary>The loaded vouchers in a list; the chosen one becomes current.</summary>
        public static void View()
        {
            DataView v = new DataView(ListDataTables[0], ListDataViews[0].RowFilter, PhSort, DataViewRowState.CurrentRows);
            DataRowView r = PickList.Choose(frmVoucher.Text, v, new[] { "ngay_ct", "so_ct", "ma_kh", "ten_kh", "dien_giai", "t_tien_nt", "ma_nt", "status" }, posPh);
            GoTo(r == null ? curVoucherID : Public.Get_String(r["stt_rec"]));
        }

        #endregion
    }
}
