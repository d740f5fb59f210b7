// The modal pick list behind look-ups and the voucher list: a read-only grid of some columns of a view; Enter or a double click chooses.
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FA.Form
{
    internal class PickList : System.Windows.Forms.Form
    {
        readonly DataGridView grid = new DataGridView();

        PickList(string title, DataView view, string[] cols, int start)
        {
            Name = "PickList";
            Text = title;
            Size = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.AutoGenerateColumns = false;
            foreach (string c in cols)
            {
                string col = c.Trim();
                if (!view.Table.Columns.Contains(col)) continue;
                DataGridViewTextBoxColumn gc = new DataGridViewTextBoxColumn { DataPropertyName = col, HeaderText = col, Name = col, Width = 110 };
                if (view.Table.Columns[col].DataType == typeof(System.DateTime)) gc.DefaultCellStyle.Format = "dd/MM/yyyy";
                grid.Columns.Add(gc);
            }
            grid.DataSource = view;
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DialogResult = DialogResult.OK; };
            Controls.Add(grid);
            Shown += (s, e) => { if (start >= 0 && start < grid.Rows.Count) grid.CurrentCell = grid.Rows[start].Cells[0]; };
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter) { DialogResult = DialogResult.OK; return true; }
            if (keyData == Keys.Escape) { DialogResult = DialogResult.Cancel; return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>The chosen row of view, or null when cancelled.</summary>
        internal static DataRowView Choose(string title, DataView view, string[] cols, int start)
        {
            using (PickList f = new PickList(title, view, cols, start))
            {
                if (f.ShowDialog() != DialogResult.OK) return null;
                int i = f.grid.CurrentRow == null ? start : f.grid.CurrentRow.Index;
                return i >= 0 && i < view.Count ? view[i] : null;
            }
        }
    }
}
