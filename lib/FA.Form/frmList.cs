// A window listing the header rows of a BusinessTier (boObject) in grdLookUp, laid out by the grid layout named as its data set, with the
// menu and toolbar the caller describes (MenuItemsTexts/ShortCuts/Pics, comma lists) and handlers; ds, dv, drv follow the list.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FA.Business;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
    public class frmList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so the caller sets boObject before showing the form, and handlers read ds, dv
        /// and drv from here.
        /// </summary>
        public static BusinessTier boObject;
        public static frmList FormList;
        public static DataSet ds;
        public static DataView dv;
        public static DataRowView drv;
        public static EventHandler menuEventHandler;
        public static ToolBarButtonClickEventHandler toolbarButtonClickEventHandler;

        public FAGrid grdLookUp = new FAGrid();
        public CurrencyManager cm;
        public string MenuItemsTexts = "";
        public string MenuItemsShortCuts = "";
        public string MenuItemsPics = "";
        public bool SetSecurity;

        public frmList()
        {
            StartPosition = FormStartPosition.CenterScreen;
            grdLookUp.Dock = DockStyle.Fill;
            Controls.Add(grdLookUp);
        }

        protected override void OnLoad(EventArgs e)
        {
            // ReadData must return a set with at least one relation; its parent table is the
            // header list shown.
            ds = boObject.ReadData();
            dv = new DataView(ds.Relations[0].ParentTable);
            grdLookUp.SetDataBinding(dv, null);
            // The layout is applied after binding so it finds the data's columns, and is applied
            // again on each later rebinding.
            grdLookUp.SetGridDefine(ds.DataSetName);
            cm = (CurrencyManager)BindingContext[dv];
            cm.PositionChanged += new EventHandler(this.cm_PositionChanged);
            // Called once so drv holds the first row before any move.
            cm_PositionChanged(cm, e);
            AddMenuAndToolbar();
            base.OnLoad(e);
        }

        void cm_PositionChanged(object sender, EventArgs e)
        {
            // An empty list leaves drv null.
            drv = cm.Count > 0 ? (DataRowView)cm.Current : null;
        }

        void AddMenuAndToolbar()
        {
            // The three lists are matched by index, so shortcuts and pictures need at least as
            // many entries as texts; e.g. texts &New,-,&Edit with pictures new.png,,edit.png.
            string[] texts = MenuItemsTexts.Split(',');
            string[] shortcuts = MenuItemsShortCuts.Split(',');
            string[] pictures = MenuItemsPics.Split(',');
            MenuItem top = new MenuItem(Public.M_LAN == "V" ? "&Chức năng" : "&File");
            ToolBar toolbar = new ToolBar();
            toolbar.Appearance = ToolBarAppearance.Flat;
            toolbar.ImageList = new ImageList();
            toolbar.TextAlign = ToolBarTextAlign.Right;
            toolbar.Dock = DockStyle.Top;
            for (int i = 0; i < texts.Length; i++)
            {
                // Every entry adds an image, a blank 16x16 when the file is missing, so image i
                // stays with button i.
                string picture = Path.Combine(Public.AppPath, "Pics", pictures[i].Trim());
                toolbar.ImageList.Images.Add(File.Exists(picture) ? Image.FromFile(picture) : new Bitmap(16, 16));
                ToolBarButton button = new ToolBarButton();
                button.ImageIndex = i;
                if (texts[i] == "-")
                {
                    top.MenuItems.Add("-");
                    button.Style = ToolBarButtonStyle.Separator;
                }
                else
                {
                    // The shortcut entry is read as a number and cast to Shortcut; an empty entry
                    // gives 0.
                    top.MenuItems.Add(new MenuItem(texts[i], menuEventHandler, (Shortcut)Public.Get_Int(shortcuts[i])));
                    // The button caption drops the & marks of the menu text.
                    button.Text = texts[i].Replace("&", "");
                }
                toolbar.Buttons.Add(button);
            }
            // All buttons share one handler, and all menu items share menuEventHandler; the
            // handlers must tell the sender apart.
            toolbar.ButtonClick += toolbarButtonClickEventHandler;
            // Replaces any menu the form already had.
            Menu = new MainMenu();
            Menu.MenuItems.Add(top);
            Controls.Add(toolbar);
        }
    }
}
