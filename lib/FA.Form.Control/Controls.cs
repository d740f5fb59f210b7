// The suite's input controls. Inputs keep OldValue, the value when the field was entered.
using System;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1List;
using FA.Global;

namespace FA.Form.Control
{
    public class FATextBox : C1TextBox
    {
        public object OldValue { get; set; }
        public bool AttachInGrid { get; set; }
        public object Items { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            // Value is taken before base.OnEnter runs, so Enter handlers already see the value
            // from before editing.
            OldValue = Value;
            base.OnEnter(e);
        }
    }

    public class FATextBoxPadL : FATextBox
    {
        public bool TrimStart { get; set; }
        int given_width;

        public override object Value
        {
            get
            {
                string code = Text.Trim();
                // The width is MaxLength when it is set below 32767, else the length of the value
                // last assigned; e.g. MaxLength 8 and text A1 give six spaces then A1.
                int width = MaxLength > 0 && MaxLength < 32767 ? MaxLength : given_width;
                // Empty text stays empty rather than turning into a run of spaces.
                return code != "" ? code.PadLeft(width) : code;
            }
            set
            {
                string code = Public.Get_String(value);
                // The untrimmed length is kept, so a value shown trimmed reads back padded: three
                // spaces then A1 sets width 5, shows A1 and returns the five characters.
                given_width = code.Length;
                Text = TrimStart ? code.TrimStart() : code;
            }
        }
    }

    public class FALabel : C1Label
    {
        // A label sized late (once it gets a text) comes back above a group box it lies on.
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

    public class FANumericTyGia : FANumeric
    {
        /// <summary>
        /// The format is resolved only when the control is created, so a subclass's FormatName and
        /// the loaded options apply; a CustomFormat already set is kept.
        /// </summary>
        protected override void OnCreateControl()
        {
            if (string.IsNullOrEmpty(CustomFormat))
                CustomFormat = FAGrid.FormatOf(FormatName);
            FormatType = FormatTypeEnum.CustomFormat;
            // Assigning Value to itself makes the current value show in the format just set.
            Value = Value;
            base.OnCreateControl();
        }

        /// <summary>
        /// The subclasses differ only in this name, which picks the FORMAT_ or M_ROUND_ option
        /// through FAGrid.FormatOf.
        /// </summary>
        protected virtual string FormatName { get { return "TY_GIA"; } }
    }

    public class FANumericTien : FANumericTyGia
    {
        protected override string FormatName { get { return "TIEN"; } }
    }

    public class FANumericTienNt : FANumericTyGia
    {
        protected override string FormatName { get { return "TIEN_NT"; } }
    }

    public class FANumericSoLuong : FANumericTyGia
    {
        protected override string FormatName { get { return "SL"; } }
    }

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

    /// <summary>
    /// An item for FACombo.List; ToString returns Display, so that text is what the list shows.
    /// </summary>
    public class FAList
    {
        public string Display { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Both parts go through Get_String, so null or DBNull becomes an empty string.
        /// </summary>
        internal static FAList NewItem(object display, object value)
        {
            FAList item = new FAList();
            item.Display = Public.Get_String(display);
            item.Value = Public.Get_String(value);
            return item;
        }

        public override string ToString()
        {
            return Display;
        }
    }

    public class FACombo : C1Combo
    {
        public object OldValue { get; set; }
        public string ItemsString { get; set; }

        /// <summary>
        /// Write-only: it detaches any data source, clears the items, then fills them from the
        /// array bound by Display and Value.
        /// </summary>
        public FAList[] List
        {
            set
            {
                DataSource = null;
                Items.Clear();
                DisplayMember = "Display";
                ValueMember = "Value";
                Items.AddRange(value);
            }
        }

        /// <summary>
        /// The getter gives null when nothing is selected or the item is not an FAList; the setter
        /// selects by Value, and null clears the selection.
        /// </summary>
        public FAList select
        {
            get { return SelectedItem as FAList; }
            set { SelectedValue = value == null ? null : value.Value; }
        }

        protected override void OnEnter(EventArgs e)
        {
            // Unlike the other inputs, OldValue here is the selected value, not the text.
            OldValue = SelectedValue;
            base.OnEnter(e);
        }
    }

    public class FACheckBox : CheckBox { }
    public class FAGroupBox : GroupBox { }
    public class FATabControl : TabControl { }
    public class FAButton : Button { }
}
