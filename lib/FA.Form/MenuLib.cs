// Adds the menu rows of a SysID (table menu) to the form's main menu; each row names a public method of the form.
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using FA.Global;

namespace FA.Form
{
    public class MenuLib
    {
        readonly System.Windows.Forms.Form form;
        readonly string sysId;

        public MenuLib(System.Windows.Forms.Form form, string sysId)
        {
            this.form = form;
            this.sysId = sysId;
        }

        public void AddMenuToForm()
        {
            DataTable t = Sql.SQLRetrieve(Public.syscn, "SELECT bar, bar2, method FROM menu WHERE sysid = '" + sysId.Replace("'", "''") + "' ORDER BY stt");
            MenuItem top = new MenuItem(Public.M_LAN == "V" ? "&Chức năng" : "F&unctions");
            foreach (DataRow r in t.Rows)
            {
                string text = Public.Get_String(r[Public.M_LAN == "V" ? "bar" : "bar2"]).Trim();
                MethodInfo m = form.GetType().GetMethod(Public.Get_String(r["method"]).Trim(), BindingFlags.Public | BindingFlags.Instance, null, System.Type.EmptyTypes, null);
                if (text == "-") top.MenuItems.Add("-");
                else if (m != null) top.MenuItems.Add(text, (s, e) => m.Invoke(form, null));
            }
            if (top.MenuItems.Count == 0) return;
            if (form.Menu == null) form.Menu = new MainMenu();
            form.Menu.MenuItems.Add(top);
        }
    }
}
