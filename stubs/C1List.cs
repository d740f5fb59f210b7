// Stand-in for ComponentOne's C1.Win.C1List (the C1Combo drop-down list) on a plain WinForms ComboBox.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public enum LineStyleEnum { None }
    public enum ComboStyleEnum { DropdownCombo, DropdownList, SimpleCombo }

    public class Style { }

    public class RowDivider
    {
        public Color Color { get; set; }
        public LineStyleEnum Style { get; set; }
    }

    /// <summary>
    /// Only the ComboBox underneath does anything. The caption, height, color, style, divider and
    /// image properties just keep what is set and change nothing on screen, unlike C1Combo.
    /// BeginInit and EndInit are empty, and ComboStyle can be set but not read.
    /// </summary>
    public class C1Combo : ComboBox, ISupportInitialize
    {
        readonly RowDivider row_divider = new RowDivider();
        readonly List<Image> images = new List<Image>();

        public C1Combo()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public ComboStyleEnum ComboStyle
        {
            set { DropDownStyle = value == ComboStyleEnum.DropdownCombo ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }

        // the ValueMember of the chosen item, with or without a DataSource
        public new object SelectedValue
        {
            get { return SelectedIndex < 0 ? null : FilterItemOnProperty(SelectedItem, ValueMember); }
            set
            {
                string wanted_value = Convert.ToString(value, CultureInfo.InvariantCulture);
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Convert.ToString(FilterItemOnProperty(Items[i], ValueMember), CultureInfo.InvariantCulture) == wanted_value)
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                SelectedIndex = -1;
            }
        }

        public new string SelectedText
        {
            get { return SelectedIndex < 0 ? "" : GetItemText(SelectedItem); }
        }

        public RowDivider RowDivider { get { return row_divider; } }
        public List<Image> Images { get { return images; } }
        public char AddItemSeparator { get; set; }
        public string Caption { get; set; }
        public int CaptionHeight { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public int ContentHeight { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public Color EditorBackColor { get; set; }
        public Font EditorFont { get; set; }
        public Color EditorForeColor { get; set; }
        public int EditorHeight { get; set; }
        public long MatchEntryTimeout { get; set; }
        public Cursor MouseCursor { get; set; }
        public Color RowSubDividerColor { get; set; }
        public string PropBag { get; set; }
        public Style CaptionStyle { get; set; }
        public Style EvenRowStyle { get; set; }
        public Style OddRowStyle { get; set; }
        public Style FooterStyle { get; set; }
        public Style HeadingStyle { get; set; }
        public Style HighLightRowStyle { get; set; }
        public Style SelectedStyle { get; set; }
        public Style Style { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
