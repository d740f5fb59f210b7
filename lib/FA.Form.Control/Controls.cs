// FA.Form.Control: the suite's input controls on the ComponentOne stand-in. Inputs keep OldValue, the value when the field was entered.
using System;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1List;

namespace FA.Form.Control
{
    public class FATextBox : C1TextBox
    {
        public object OldValue { get; set; }
        public bool AttachInGrid { get; set; }
        public object Items { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }
    }

    /// <summary>A number-like code box: Value is the text padded on the left with spaces to MaxLength (when set, else to the width of the value it was given), shown without leading spaces when TrimStart.</summary>
    public class FATextBoxPadL : FATextBox
    {
        public bool TrimStart { get; set; }
        int given_width;

        public override object Value
        {
            get
            {
                string s = Text.Trim();
                int width = MaxLength > 0 && MaxLength < 32767 ? MaxLength : given_width;
                return s != "" ? s.PadLeft(width) : s;
            }
            set
            {
                string s = FA.Global.Public.Get_String(value);
                given_width = s.Length;
                Text = TrimStart ? s.TrimStart() : s;
            }
        }
    }

    public class FALabel : C1Label
    {
        // Mono shows an empty label (no width) only once it gets a text, and then leaves it at the bottom of its container:
        // it takes its place among the other controls again (under a group box it lies on, it would stay hidden).
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateZOrder();
        }
    }

    public class FANumeric : C1NumericEdit
    {
        public object OldValue { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }
    }

    /// <summary>Amount fields: shown with the suite's formats (options FORMAT_*) unless the form sets CustomFormat.</summary>
    public class FANumericTyGia : FANumeric
    {
        protected override void OnCreateControl()
        {
            if (string.IsNullOrEmpty(CustomFormat)) CustomFormat = FAGrid.FormatOf(FormatName);
            FormatType = FormatTypeEnum.CustomFormat;
            Value = Value;
            base.OnCreateControl();
        }

        protected virtual string FormatName { get { return "TY_GIA"; } }
    }

    public class FANumericTien : FANumericTyGia { protected override string FormatName { get { return "TIEN"; } } }
    public class FANumericTienNt : FANumericTyGia { protected override string FormatName { get { return "TIEN_NT"; } } }
    public class FANumericSoLuong : FANumericTyGia { protected override string FormatName { get { return "SL"; } } }

    public class FADateTime : C1DateEdit
    {
        public object OldValue { get; set; }
        public bool AttachInGrid { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }
    }

    /// <summary>An item of an FACombo: the text shown and the value chosen.</summary>
    public class FAList
    {
        public string Display { get; set; }
        public string Value { get; set; }
        public override string ToString() { return Display; }
    }

    public class FACombo : C1Combo
    {
        public object OldValue { get; set; }
        public string ItemsString { get; set; }

        /// <summary>The items (DisplayMember Display, ValueMember Value).</summary>
        public FAList[] List
        {
            set
            {
                DataSource = null;
                Items.Clear();
                DisplayMember = "Display";
                ValueMember = "Value";
                if (value != null) Items.AddRange(value);
            }
        }

        /// <summary>The chosen item; set chooses the item of the same Value.</summary>
        public FAList select
        {
            get { return SelectedItem as FAList; }
            set { SelectedValue = value == null ? null : value.Value; }
        }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = SelectedValue;
            base.OnEnter(e);
        }
    }

    public class FACheckBox : CheckBox { }
    public class FAGroupBox : GroupBox { }
    public class FATabControl : TabControl { }
    public class FAButton : Button { }
}
