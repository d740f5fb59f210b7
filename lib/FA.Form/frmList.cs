// A window listing the rows of a BusinessTier (boObject) in grdLookUp, with the menu and toolbar the caller describes
// (MenuItemsTexts / MenuItemsShortCuts / MenuItemsPics, comma lists) and handlers it gives; ds, dv, drv follow the list.
// The list is laid out by the grid layout named as the data set boObject reads.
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
        public static BusinessTier boObject;
        public static frmList FormList;
        public static DataSet ds;
        public static DataView dv;
        public static DataRowView drv;
        public static System.EventHandler menuEventHandler;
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

        protected override void OnLoad(System.EventArgs e)
        {
            ds = boObject.ReadData();
            DataTable t = ds.Relations.Count > 0 ? ds.Relations[0].ParentTable : ds.Tables[0];
            dv = new DataView(t);
            grdLookUp.SetDataBinding(dv, null);
            grdLookUp.SetGridDefine(ds.DataSetName);
            cm = (CurrencyManager)BindingContext[dv];
            cm.PositionChanged += (s, a) => drv = cm.Count > 0 ? (DataRowView)cm.Current : null;
            drv = cm.Count > 0 ? (DataRowView)cm.Current : null;
            AddMenuAndToolbar();
            base.OnLoad(e);
        }

        void AddMenuAndToolbar()
        {
            string[] texts = MenuItemsTexts.Split(',');
            string[] keys = MenuItemsShortCuts.Split(',');
            string[] pics = MenuItemsPics.Split(',');
            MenuItem top = new MenuItem(Public.M_LAN == "V" ? "&Chức năng" : "&File");
            ToolBar bar = new ToolBar { Appearance = ToolBarAppearance.Flat, ImageList = new ImageList(), TextAlign = ToolBarTextAlign.Right, Dock = DockStyle.Top };
            for (int i = 0; i < texts.Length; i++)
            {
                string pic = Path.Combine(Public.AppPath, "Pics", i < pics.Length ? pics[i].Trim() : "");
                bar.ImageList.Images.Add(File.Exists(pic) ? Image.FromFile(pic) : new Bitmap(16, 16));
                if (texts[i] == "-")
                {
                    top.MenuItems.Add("-");
                    bar.Buttons.Add(new ToolBarButton { Style = ToolBarButtonStyle.Separator, ImageIndex = i });
                    continue;
                }
                Shortcut key = (Shortcut)(i < keys.Length ? Public.Get_Int(keys[i]) : 0);
                top.MenuItems.Add(new MenuItem(texts[i], menuEventHandler, key));
                bar.Buttons.Add(new ToolBarButton { Text = texts[i].Replace("&", ""), ImageIndex = i });
            }
            if (toolbarButtonClickEventHandler != null) bar.ButtonClick += toolbarButtonClickEventHandler;
            Menu = new MainMenu();
            Menu.MenuItems.Add(top);
            Controls.Add(bar);
        }
    }
}
