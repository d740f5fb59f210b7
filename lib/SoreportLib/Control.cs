// Fills a combo with the (id, name) rows of a query; allValue (e.g. "*") adds a first "all" choice.
using System.Data;
using System.Windows.Forms;
using FA.Global;
using Npgsql;

namespace SoreportLib
{
    public static class Control
    {
        public static void Init_Combobox(ComboBox combo, NpgsqlConnection cn, string name, string sql, string allValue)
        {
            DataSet ds = new DataSet();
            Sql.SQLRetrieve(cn, sql, name, ref ds);
            DataTable t = ds.Tables[name];
            foreach (DataColumn c in t.Columns) c.ReadOnly = false;
            foreach (DataRow r in t.Rows) r["id"] = Public.Get_String(r["id"]).Trim();
            if (!string.IsNullOrEmpty(allValue))
            {
                DataRow all = t.NewRow();
                all["id"] = allValue;
                all["name"] = Public.M_LAN == "V" ? "Tất cả" : "All";
                t.Rows.InsertAt(all, 0);
            }
            combo.DataSource = null;
            combo.DisplayMember = "name";
            combo.ValueMember = "id";
            combo.DataSource = t;
            if (t.Rows.Count > 0) combo.SelectedIndex = 0;
        }
    }
}
