// Binds every control named <prefix><column> (at any depth of the form) to that column of the view.
using System.Data;
using System.Windows.Forms;

namespace FA.Form
{
    public static class DBindings
    {
        /// <summary>
        /// The name must start with the prefix, ignoring case, and have more after it; that rest
        /// must be a column of the view's table.
        /// </summary>
        public static void Set(string prefix, System.Windows.Forms.Control parent, DataView view)
        {
            foreach (System.Windows.Forms.Control child in parent.Controls)
            {
                string name = child.Name;
                if (name.Length > prefix.Length && name.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase))
                {
                    string column = name.Substring(prefix.Length);
                    if (view.Table.Columns.Contains(column))
                    {
                        // Binds Value when the control's type has that property, SelectedValue for
                        // a ComboBox, else Text; formatting is on, so values are converted both
                        // ways.
                        string property = child.GetType().GetProperty("Value") != null ? "Value" : child is ComboBox ? "SelectedValue" : "Text";
                        // Clearing first lets Set run again on the same form, since a second
                        // binding to the same property throws.
                        child.DataBindings.Clear();
                        child.DataBindings.Add(new Binding(property, view, view.Table.Columns[column].ColumnName, true));
                    }
                }
                // Every child is searched, bound or not, so fields inside group boxes and tabs are
                // found.
                Set(prefix, child, view);
            }
        }
    }
}
