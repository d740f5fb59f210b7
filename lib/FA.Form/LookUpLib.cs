// Look-up of a code in a list: the lookups row of the id names the table, key, name and list columns.
// By value: drvReturn is the row whose key equals the value, else the one chosen from a pick list (null when cancelled).
// By control: the name label shows the name of the code the box holds, and the text box's Validated event runs the same look-up
// and fills the key and the name label; a box left empty stays empty (the form checks it).
using System;
using System.Data;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
    public class LookUpLib
    {
        public DataRowView drvReturn;

        readonly bool notEmpty, mustExist;
        readonly string filter;
        readonly DataRow def;
        readonly FATextBox txt;
        readonly FALabel lbl;

        public LookUpLib(string value, bool notEmpty, bool mustExist, string id) : this(value, notEmpty, mustExist, "", id) { }

        public LookUpLib(string value, bool notEmpty, bool mustExist, string filter, string id)
        {
            this.notEmpty = notEmpty; this.mustExist = mustExist; this.filter = filter;
            def = Definition(id);
            drvReturn = Find(value);
        }

        public LookUpLib(FATextBox txt, FALabel lbl, bool notEmpty, bool mustExist, string id) : this(txt, lbl, notEmpty, mustExist, "", id) { }

        public LookUpLib(FATextBox txt, FALabel lbl, bool notEmpty, bool mustExist, string filter, string id)
        {
            this.txt = txt; this.lbl = lbl; this.notEmpty = notEmpty; this.mustExist = mustExist; this.filter = filter;
            def = Definition(id);
            txt.Validated += txt_Validated;
            if (lbl != null)
                lbl.Value = NameOf(Row(Public.Get_String(txt.Value).Trim()));
        }

        static DataRow Definition(string id)
        {
            DataRow r = Sql.GetRow(Public.syscn, "lookups", "id = '" + id.Replace("'", "''") + "'");
            if (r == null) throw new ArgumentException((Public.M_LAN == "V" ? "Không có định nghĩa tra cứu " : "No look-up definition ") + id);
            return r;
        }

        string Col(string name) { return Public.Get_String(def[name]).Trim(); }

        void txt_Validated(object sender, EventArgs e)
        {
            string value = Public.Get_String(txt.Value).Trim();
            drvReturn = value == "" ? null : Find(value);
            if (drvReturn != null) txt.Value = Public.Get_String(drvReturn[Col("key_col")]).Trim();
            else if (mustExist || value == "") txt.Value = "";
            if (lbl != null) lbl.Value = NameOf(drvReturn);
        }

        string NameOf(DataRowView row)
        {
            return row == null ? "" : Public.Get_String(row[Col("name_col")]);
        }

        string Where()
        {
            string where = "1=1";
            if (Col("filter") != "") where += " AND (" + Col("filter") + ")";
            if (!string.IsNullOrEmpty(filter)) where += " AND (" + filter + ")";
            return where;
        }

        // the row whose key is value, null when none
        DataRowView Row(string value)
        {
            if (value == "") return null;
            DataTable t = Sql.SQLRetrieve(Public.cn, "SELECT * FROM " + Col("table_name") + " WHERE " + Where() + " AND trim(CAST(" + Col("key_col") + " AS text)) = '" + value.Replace("'", "''") + "' LIMIT 1");
            return t.Rows.Count > 0 ? t.DefaultView[0] : null;
        }

        DataRowView Find(string value)
        {
            value = (value ?? "").Trim();
            if (value == "" && !notEmpty) return null;
            if (value != "")
            {
                DataRowView row = Row(value);
                if (row != null || !mustExist) return row;
            }
            DataTable list = Sql.SQLRetrieve(Public.cn, "SELECT * FROM " + Col("table_name") + " WHERE " + Where() + " ORDER BY " + Col("key_col"));
            int start = 0;
            for (int i = 0; i < list.Rows.Count; i++)
                if (string.CompareOrdinal(Public.Get_String(list.Rows[i][Col("key_col")]).Trim(), value) >= 0) { start = i; break; }
            string title = Col(Public.M_LAN == "V" ? "title" : "title2");
            return PickList.Choose(title, list.DefaultView, Col("list_cols").Split(','), start);
        }
    }
}
