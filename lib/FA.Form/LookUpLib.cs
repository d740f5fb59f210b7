// Look-up of a code in a list: the lookups row of the id names the table, key, name and list columns.
// By value: drvReturn is the row whose key equals the value, else the one chosen from a pick list (null when cancelled).
// By control: the label shows the name of the box's code; once the box is validated, the same look-up fills both
// (a box left empty stays empty: the form checks it).
using System;
using System.Data;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
    public class LookUpLib
    {
        /// <summary>
        /// Result of the last look-up: null when the value was blank, not found or the pick list
        /// was cancelled.
        /// </summary>
        public DataRowView drvReturn;

        /// <summary>
        /// notEmpty makes a blank value open the pick list instead of giving null; mustExist does
        /// the same for a value with no matching key.
        /// </summary>
        readonly bool notEmpty, mustExist;
        readonly string filter;
        readonly DataRow definition;
        readonly FATextBox textBox;
        readonly FALabel nameLabel;

        public LookUpLib(string value, bool notEmpty, bool mustExist, string id) : this(value, notEmpty, mustExist, "", id) { }

        /// <summary>
        /// The look-up runs at once and may show the pick list before the constructor returns.
        /// </summary>
        public LookUpLib(string value, bool notEmpty, bool mustExist, string filter, string id) : this(notEmpty, mustExist, filter, id)
        {
            drvReturn = Find(value);
        }

        public LookUpLib(FATextBox txt, FALabel lbl, bool notEmpty, bool mustExist, string id) : this(txt, lbl, notEmpty, mustExist, "", id) { }

        public LookUpLib(FATextBox txt, FALabel lbl, bool notEmpty, bool mustExist, string filter, string id) : this(notEmpty, mustExist, filter, id)
        {
            textBox = txt;
            nameLabel = lbl;
            txt.Validated += new EventHandler(this.textBox_Validated);
            // The label is filled by key alone, with no pick list, and the box's text is left as
            // it was.
            if (lbl != null) lbl.Value = NameOf(KeyRow(Public.Get_String(txt.Value).Trim()));
        }

        LookUpLib(bool notEmpty, bool mustExist, string filter, string id)
        {
            this.notEmpty = notEmpty;
            this.mustExist = mustExist;
            this.filter = filter;
            // Definitions come from syscn, while the listed table is read through cn.
            definition = Sql.GetRow(Public.syscn, "lookups", "id = '" + id.Replace("'", "''") + "'");
            if (definition == null) throw new ArgumentException((Public.M_LAN == "V" ? "Không có định nghĩa tra cứu " : "No look-up definition ") + id);
        }

        string Setting(string column)
        {
            return Public.Get_String(definition[column]).Trim();
        }

        /// <summary>
        /// Blank clears the box and label; a found row puts its trimmed key in the box; not found
        /// keeps the typed text unless mustExist, where the pick list opens and a cancel clears the
        /// box.
        /// </summary>
        void textBox_Validated(object sender, EventArgs e)
        {
            string value = Public.Get_String(textBox.Value).Trim();
            drvReturn = value == "" ? null : Find(value);
            if (drvReturn != null) textBox.Value = Public.Get_String(drvReturn[Setting("key_col")]).Trim();
            else if (mustExist || value == "") textBox.Value = "";
            if (nameLabel != null) nameLabel.Value = NameOf(drvReturn);
        }

        string NameOf(DataRowView row)
        {
            return row == null ? "" : Public.Get_String(row[Setting("name_col")]);
        }

        /// <summary>
        /// Each filter is appended with AND after 1=1: definition filter status=1 and caller filter
        /// type='A' give 1=1 AND (status=1) AND (type='A').
        /// </summary>
        string Where()
        {
            string where = "1=1";
            if (Setting("filter") != "") where += " AND (" + Setting("filter") + ")";
            if (!string.IsNullOrEmpty(filter)) where += " AND (" + filter + ")";
            return where;
        }

        /// <summary>
        /// The key is cast to text and trimmed before comparing, so a padded or numeric key matches
        /// the typed code; only the first match is returned.
        /// </summary>
        DataRowView KeyRow(string value)
        {
            if (value == "") return null;
            DataTable table = Sql.SQLRetrieve(Public.cn, "SELECT * FROM " + Setting("table_name") + " WHERE " + Where()
                + " AND trim(CAST(" + Setting("key_col") + " AS text)) = '" + value.Replace("'", "''") + "' LIMIT 1");
            return table.Rows.Count > 0 ? table.DefaultView[0] : null;
        }

        /// <summary>
        /// Blank without notEmpty gives null; a key found gives its row; not found without
        /// mustExist gives null; every other case opens the pick list.
        /// </summary>
        DataRowView Find(string value)
        {
            value = Public.Get_String(value).Trim();
            if (value == "" && !notEmpty) return null;
            if (value != "")
            {
                DataRowView row = KeyRow(value);
                if (row != null || !mustExist) return row;
            }
            DataTable list = Sql.SQLRetrieve(Public.cn, "SELECT * FROM " + Setting("table_name") + " WHERE " + Where() + " ORDER BY " + Setting("key_col"));
            int start = 0;
            // Start is the first row whose trimmed key is not ordinally below the value: keys A1,
            // B2, C3 and value B give 1; past the end it falls back to 0.
            while (start < list.Rows.Count && string.CompareOrdinal(Public.Get_String(list.Rows[start][Setting("key_col")]).Trim(), value) < 0)
                start++;
            if (start == list.Rows.Count) start = 0;
            // The title column follows M_LAN; list_cols is a comma list of the columns to show.
            return PickList.Choose(Setting(Public.M_LAN == "V" ? "title" : "title2"), list.DefaultView, Setting("list_cols").Split(','), start);
        }
    }
}
