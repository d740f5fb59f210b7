// Adds the menu rows of a SysID (table menu) to the form's main menu; each row names a public method of the form.
using System;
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

        /// <summary>
        /// Rows run in stt order; a row is added only if its method is a public, parameterless
        /// instance method of the form's type, else it is left out; a - row is always a separator.
        /// </summary>
        public void AddMenuToForm()
        {
            DataTable menu = Sql.SQLRetrieve(Public.syscn, "SELECT bar, bar2, method FROM menu WHERE sysid = '" + sysId.Replace("'", "''") + "' ORDER BY stt");
            MenuItem top = new MenuItem(Public.M_LAN == "V" ? "&Chức năng" : "F&unctions");
            foreach (DataRow row in menu.Rows)
            {
                string text = Public.Get_String(row[Public.M_LAN == "V" ? "bar" : "bar2"]).Trim();
                string name = Public.Get_String(row["method"]).Trim();
                MethodInfo method = form.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                if (text == "-") top.MenuItems.Add("-");
                else if (method != null) top.MenuItems.Add(text, new EventHandler(this.menuItem_Click)).Tag = method;
            }
            // With no items the top menu is not added; separators alone still count as items.
            if (top.MenuItems.Count == 0) return;
            // form.Menu must already exist here.
            form.Menu.MenuItems.Add(top);
        }

        /// <summary>
        /// The stored MethodInfo runs on the form; an exception it throws arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        void menuItem_Click(object sender, EventArgs e)
        {
            ((MethodInfo)((MenuItem)sender).Tag).Invoke(form, null);
        }
    }
}
