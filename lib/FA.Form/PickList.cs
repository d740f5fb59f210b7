// The modal pick list behind look-ups and the voucher list: a read-only grid of some columns of a view; Enter or a double click chooses.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FA.Form
{
    internal class PickList : System.Windows.Forms.Form
    {
        readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// Index of the row made current when the list is shown.
        /// </summary>
        readonly int start;

        PickList(string title, DataView view, string[] columns, int start)
        {
            this.start = start;
            Name = "PickList";
            Text = title;
            Size = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            // Only the named columns appear, headed by their names; a name not in the table is
            // skipped.
            grid.AutoGenerateColumns = false;
            foreach (string column in columns)
            {
                string name = column.Trim();
                if (!view.Table.Columns.Contains(name)) continue;
                DataGridViewTextBoxColumn grid_column = new DataGridViewTextBoxColumn();
                grid_column.DataPropertyName = name;
                grid_column.HeaderText = name;
                grid_column.Width = 110;
                // A date column shows day, month and year as dd/MM/yyyy.
                if (view.Table.Columns[name].DataType == typeof(DateTime)) grid_column.DefaultCellStyle.Format = "dd/MM/yyyy";
                grid.Columns.Add(grid_column);
            }
            // The view is bound directly, so grid row i is view[i], which Choose relies on.
            grid.DataSource = view;
            grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            Controls.Add(grid);
            Shown += new EventHandler(this.PickList_Shown);
        }

        void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Set on Shown, once the grid has rows; a start past the end is ignored.
        /// </summary>
        void PickList_Shown(object sender, EventArgs e)
        {
            if (start < grid.Rows.Count) grid.CurrentCell = grid.Rows[start].Cells[0];
        }

        /// <summary>
        /// Enter and Escape are caught before the grid handles them; setting DialogResult closes
        /// the modal form, and returning true ends the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.Enter && keyData != Keys.Escape) return base.ProcessCmdKey(ref msg, keyData);
            DialogResult = keyData == Keys.Enter ? DialogResult.OK : DialogResult.Cancel;
            return true;
        }

        internal static DataRowView Choose(string title, DataView view, string[] columns, int start)
        {
            using (PickList pick_list = new PickList(title, view, columns, start))
            {
                if (pick_list.ShowDialog() != DialogResult.OK) return null;
                // Without a current row the start index is used; the range check makes an empty
                // view give null.
                int row_index = pick_list.grid.CurrentRow == null ? start : pick_list.grid.CurrentRow.Index;
                return row_index >= 0 && row_index < view.Count ? view[row_index] : null;
            }
        }
    }
}
