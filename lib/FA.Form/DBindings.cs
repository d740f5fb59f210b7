// Binds every control named <prefix><column> (at any depth of the form) to that column of the view.
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace FA.Form
{
    public static class DBindings
    {
        public static void Set(string prefix, System.Windows.Forms.Control parent, DataView view)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                string name = c.Name ?? "";
                if (name.Length > prefix.Length && name.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase))
                {
                    string col = name.Substring(prefix.Length);
                    if (view.Table.Columns.Contains(col))
                    {
                        string prop = c.GetType().GetProperties().Any(p => p.Name == "Value") ? "Value" : c is ComboBox ? "SelectedValue" : "Text";
                        c.DataBindings.Clear();
                        c.DataBindings.Add(new Binding(prop, view, view.Table.Columns[col].ColumnName, true));
                    }
                }
                Set(prefix, c, view);
            }
        }
    }
}
