using System.Data;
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
    }
}
