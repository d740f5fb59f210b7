// The suite's grid, laid out from the table grid_define; Tag keeps the value a cell had before it was edited.
using System;
using System.Collections.Generic;
using System.Data;
using C1.Win.C1FlexGrid;
using FA.Global;

namespace FA.Form.Control
{
    public class FAGrid : C1FlexGrid
    {
        /// <summary>
        /// Named styles made in SetGridDefine; a layout row whose format equals one of these names
        /// gets that style.
        /// </summary>
        static readonly string[] StyleNames = { "SL", "GIA", "GIA_NT", "TIEN", "TIEN_NT" };
        DataTable define;

        /// <summary>
        /// Fields flagged required in the layout, rebuilt each time the layout is applied.
        /// </summary>
        public readonly List<string> RequiredCols = new List<string>();

        /// <summary>
        /// FORMAT_name wins; else M_ROUND_name gives the decimals: 2 gives #,##0.00, 0 gives #,##0,
        /// and no option gives up to ten optional decimals.
        /// </summary>
        public static string FormatOf(string name)
        {
            string format = Options.Str("FORMAT_" + name);
            if (format != "")
                return format;
            string round = Options.Str("M_ROUND_" + name);
            if (round == "")
                return "#,##0.##########";
            int digits = Public.Get_Int(round);
            return digits > 0 ? "#,##0." + new string('0', digits) : "#,##0";
        }

        // Columns not in the layout are hidden and read-only.
        public void SetGridDefine(string gridId)
        {
            // Rows come in ord order, which sets the column positions.
            define = Sql.SQLRetrieve(Public.syscn, "SELECT * FROM grid_define WHERE grid_id = '" + gridId.Replace("'", "''") + "' ORDER BY ord");
            // A style is added only when missing, so calling again keeps the existing styles.
            foreach (string style in StyleNames)
                if (Styles[style] == null)
                    Styles.Add(style).Format = FormatOf(style);
            ApplyDefine();
        }

        void ApplyDefine()
        {
            RequiredCols.Clear();
            // Positions start at 1, so column 0 keeps its place.
            int position = 1;
            foreach (DataRow row in define.Rows)
            {
                string field = Public.Get_String(row["field"]).Trim();
                Column column = Cols[field];
                // A field the data lacks still gets an empty column of that name, so the layout
                // applies whatever the source.
                if (column == null)
                {
                    column = Cols.Add();
                    column.Name = field;
                }
                Cols.Move(column.Index, position++);
                column.Caption = Public.Get_String(row[Public.M_LAN == "V" ? "caption_v" : "caption_e"]);
                column.Width = Public.Get_Int(row["width"]);
                string format = Public.Get_String(row["format"]).Trim();
                // The format names a style, or else is a format string of its own; an empty format
                // leaves the column's format as it was.
                if (Styles[format] != null)
                    column.Style = Styles[format];
                else if (format != "")
                    column.Format = format;
                column.Visible = Public.Get_Int(row["visible"]) == 1;
                column.AllowEditing = Public.Get_Int(row["editable"]) == 1;
                if (Public.Get_Int(row["required"]) == 1)
                    RequiredCols.Add(field);
            }
            for (int i = position; i < Cols.Count; i++)
            {
                Cols[i].Visible = false;
                Cols[i].AllowEditing = false;
            }
        }

        /// <summary>
        /// A new data source can bring new columns, so the layout is applied again; before
        /// SetGridDefine, define is null and nothing is done.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (define != null)
                ApplyDefine();
        }

        protected override void OnBeforeEdit(RowColEventArgs e)
        {
            Tag = this[e.Row, e.Col];
            base.OnBeforeEdit(e);
        }
    }
}
