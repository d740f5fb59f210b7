using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;

namespace Tests
{
    public class ControlTests
    {
        [Fact]
        public void SetGridDefine_LaysOutTheBoundColumnsFromTheTable()
        {
            Public.CreateConnetion();
            Public.CreatePublic();
            DataTable t = new DataTable("ct84");
            foreach (string c in new[] { "stt_rec", "so_luong", "ten_vt", "ma_vt" }) t.Columns.Add(c);
            t.Rows.Add("A1", "5", "Thép", "VT01");
            FAGrid g = new FAGrid();
            g.SetDataBinding(new DataView(t), null);
            g.SetGridDefine("ct84");
            // layout order, captions by M_LAN, read-only and hidden columns, required ones; a bound column outside the layout is hidden
            Assert.Equal("ma_vt", g.Cols[1].Name);
            Assert.Equal("ten_vt", g.Cols[2].Name);
            Assert.Equal("Mã vật tư", g.Cols[1].Caption);
            Assert.False(g.Cols["ten_vt"].AllowEditing);
            Assert.True(g.Cols["so_luong"].AllowEditing);
            Assert.False(g.Cols["so_ct_pd1"].Visible);
            Assert.False(g.Cols["stt_rec"].Visible);
            Assert.Equal(new[] { "ma_vt", "ma_kho", "tk_vt", "ma_nx" }, g.RequiredCols.ToArray());
            Assert.Equal("VT01", ((DataRowView)g.Rows[1].DataSource)["ma_vt"]);
            // binding again keeps the layout
            g.SetDataBinding(new DataView(t), null);
            Assert.Equal("ma_vt", g.Cols[1].Name);
        }

        class KeyGrid : FAGrid
        {
            public void Type(string text, Keys key)
            {
                BeginEdit(true);
                EditingControl.Text = text;
                ProcessDialogKey(key);
            }
        }

        [Fact]
        public void TypingInTheNewRow_AddsOneRowThatTheEditHandlersWriteInto()
        {
            DataTable t = new DataTable("ct");
            t.Columns.Add("stt_rec").DefaultValue = "A1";
            t.Columns.Add("ma_vt");
            t.Columns.Add("ten_vt");
            DataView v = new DataView(t, "stt_rec = 'A1'", "", DataViewRowState.CurrentRows);
            KeyGrid g = new KeyGrid();
            g.AfterEdit += (s, e) => { DataRowView r = (DataRowView)g.Rows[e.Row].DataSource; r["ten_vt"] = "Ten " + r["ma_vt"]; };
            using (Form f = new Form())
            {
                f.Controls.Add(g);
                g.SetDataBinding(v, null);
                g.AllowAddNew = true;
                f.Show();
                DataGridView d = g;
                d.CurrentCell = d[d.Columns["ma_vt"].Index, d.NewRowIndex];
                g.Type("VT1", Keys.Enter);
                g.Type("VT2", Keys.Enter);
                g.Row = 1;
                // one data row per typed line, the handler's value in that same row; the row entered but left unedited is dropped
                Assert.Equal("VT1 Ten VT1|VT2 Ten VT2", string.Join("|", t.Select().Select(r => r["ma_vt"] + " " + r["ten_vt"])));
                Assert.Equal(2, v.Count);
                Assert.Equal("VT2", ((DataRowView)g.Rows[2].DataSource)["ma_vt"]);
            }
        }
    }
}
