// FA.Form.Control.FAGrid: the suite's grid on the C1FlexGrid stand-in. SetGridDefine lays it out from the table grid_define;
// before a cell is edited the grid keeps the cell's value in Tag (the AfterEdit handlers compare it).
using System;
using System.Collections.Generic;
using System.Data;
using C1.Win.C1FlexGrid;
using FA.Global;

namespace FA.Form.Control
{
    public class FAGrid : C1FlexGrid
    {
        static readonly string[] StyleNames = { "SL", "GIA", "GIA_NT", "TIEN", "TIEN_NT" };
        DataTable define;

        /// <summary>Fields of the layout's required columns (grid_define.required), in column order.</summary>
        public List<string> RequiredCols { get; private set; }

        public FAGrid()
        {
            RequiredCols = new List<string>();
        }

        /// <summary>The number format of a style name: option FORMAT_name, else M_ROUND_name decimals, else a general number.</summary>
        public static string FormatOf(string name)
        {
            string f = Options.Str("FORMAT_" + name);
            if (f != "") return f;
            string r = Options.Str("M_ROUND_" + name);
            if (r == "") return "#,##0.##########";
            int digits = Public.Get_Int(r);
            return digits > 0 ? "#,##0." + new string('0', digits) : "#,##0";
        }

        /// <summary>Lays the grid out from grid_define rows of gridId in order: field, caption (by M_LAN), width, format
        /// (a style name SL/GIA/GIA_NT/TIEN/TIEN_NT or a .NET format), visible, editable, required.
        /// Bound columns not in the layout are hidden and read-only. Kept when the grid is bound again.</summary>
        public void SetGridDefine(string gridId)
        {
            define = Sql.SQLRetrieve(Public.syscn, "SELECT * FROM grid_define WHERE grid_id = '" + gridId.Replace("'", "''") + "' ORDER BY ord");
            foreach (string s in StyleNames)
                if (Styles[s] == null) Styles.Add(s).Format = FormatOf(s);
            ApplyDefine();
        }

        void ApplyDefine()
        {
            RequiredCols.Clear();
            int n = 1;
            foreach (DataRow r in define.Rows)
            {
                string field = Public.Get_String(r["field"]).Trim();
                Column c = Cols[field];
                if (c == null)
                {
                    c = Cols.Add();
                    c.Name = field;
                }
                Cols.Move(c.Index, n++);
                c.Caption = Public.Get_String(r[Public.M_LAN == "V" ? "caption_v" : "caption_e"]);
                c.Width = Public.Get_Int(r["width"]);
                string format = Public.Get_String(r["format"]).Trim();
                if (Styles[format] != null) c.Style = Styles[format];
                else if (format != "") c.Format = format;
                c.Visible = Public.Get_Int(r["visible"]) == 1;
                c.AllowEditing = Public.Get_Int(r["editable"]) == 1;
                if (Public.Get_Int(r["required"]) == 1) RequiredCols.Add(field);
            }
            for (int i = n; i < Cols.Count; i++)
            {
                Cols[i].Visible = false;
                Cols[i].AllowEditing = false;
            }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (define != null) ApplyDefine();
        }

        protected override void OnBeforeEdit(RowColEventArgs e)
        {
            Tag = this[e.Row, e.Col];
            base.OnBeforeEdit(e);
        }
    }
}
