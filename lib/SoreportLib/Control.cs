// Fills a combo with the (id, name) rows of a query; allValue (e.g. "*") adds a first "all" choice.
using System.Data;
using System.Windows.Forms;
using FA.Global;
using Npgsql;

namespace SoreportLib
{
    public static class Control
    {
        /// <summary>
        /// The query must return columns named id and name. The combo binds to them as the value
        /// and the text.
        /// </summary>
        public static void Init_Combobox(ComboBox combo, NpgsqlConnection cn, string name, string sql, string allValue)
        {
            DataTable table = Sql.SQLRetrieve(cn, sql);
            // Ids are trimmed inside the table itself, so 'K1   ' becomes 'K1' and SelectedValue
            // gives the bare code.
            foreach (DataRow row in table.Rows) row["id"] = Public.Get_String(row["id"]).Trim();
            if (!string.IsNullOrEmpty(allValue))
            {
                DataRow all_row = table.NewRow();
                all_row["id"] = allValue;
                all_row["name"] = Public.M_LAN == "V" ? "Tất cả" : "All";
                // Putting the "all" row at index 0 makes it the choice that the selection below
                // starts on.
                table.Rows.InsertAt(all_row, 0);
            }
            // Unbinding first means the member names are changed while no table is attached. The
            // new table is then bound once, with both names already in place.
            combo.DataSource = null;
            combo.DisplayMember = "name";
            combo.ValueMember = "id";
            combo.DataSource = table;
            // An empty result with no allValue leaves the combo with nothing selected.
            if (table.Rows.Count > 0) combo.SelectedIndex = 0;
        }
    }
}
