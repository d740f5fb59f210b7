// Stand-in for ComponentOne's C1.Win.C1Input (C1TextBox, C1NumericEdit, C1DateEdit, C1Label) on plain WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public enum FormatTypeEnum { ShortDate, CustomFormat }
    [Flags] public enum DropDownControlButtonFlags { None = 0, DropDown = 1 }
    public enum PreValidationTypeEnum { StandardValidation, PreValidatingEvent }
    public enum PostValidationTypeEnum { Values, PostValidatingEvent }
    [Flags]
    public enum PreValidationInheritFlags
    {
        Validation = 1, CaseSensitive = 2, ErrorMessage = 4, TrimStart = 8, TrimEnd = 16,
        Minimum = 32, Maximum = 64, Filter = 128
    }

    public class PreValidation
    {
        public PreValidationTypeEnum Validation { get; set; }
        public PreValidationInheritFlags Inherit { get; set; }
    }

    public class PostValidation
    {
        public PostValidationTypeEnum Validation { get; set; }
    }

    public class C1TextBox : TextBox, ISupportInitialize
    {
        readonly PreValidation pre_validation = new PreValidation();
        readonly PostValidation post_validation = new PostValidation();
        FormatTypeEnum format_type;
        string custom_format;

        /// <summary>
        /// The validation settings are only held here and nothing reads them, so no pre- or
        /// post-validation of the typed text runs, unlike ComponentOne's control, which validates
        /// against them.
        /// </summary>
        public PreValidation PreValidation { get { return pre_validation; } }
        public PostValidation PostValidation { get { return post_validation; } }

        public FormatTypeEnum FormatType
        {
            get { return format_type; }
            set { format_type = value; OnFormatChanged(); }
        }

        public string CustomFormat
        {
            get { return custom_format; }
            set { custom_format = value; OnFormatChanged(); }
        }

        public bool EmptyAsNull { get; set; }
        /// <summary>
        /// VisibleButtons is only stored: this stub draws no drop-down button, while ComponentOne's
        /// control shows the buttons these flags name.
        /// </summary>
        public DropDownControlButtonFlags VisibleButtons { get; set; }
        /// <summary>
        /// BorderColor is only kept and nothing here paints it, while ComponentOne's control draws
        /// its border in this color.
        /// </summary>
        public Color BorderColor { get; set; }

        public virtual object Value
        {
            get { return EmptyAsNull && Text == "" ? (object)DBNull.Value : Text; }
            set { Text = FormatValue(value); }
        }

        protected virtual string FormatValue(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        protected virtual void OnFormatChanged() { }

        // Mono takes hold of the mouse for a click once the field left is validated; when that opened a dialog (a pick list),
        // the button was let go in the dialog, and the field kept the hold: the next click anywhere came back to it
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (MouseButtons == MouseButtons.None) Capture = false;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class C1NumericEdit : C1TextBox
    {
        static readonly object Zero = 0m;
        // The number set or typed (null when empty), kept apart from the text that shows it in the current format;
        // Value hands back the same object while the number is unchanged
        object number;
        bool showing;

        public C1NumericEdit()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        public override object Value
        {
            get { return number != null ? number : EmptyAsNull ? DBNull.Value : Zero; }
            set
            {
                Keep(ToNumber(value));
                ShowNumber();
            }
        }

        void Keep(object value)
        {
            if (!Equals(value, number)) number = value;
        }

        static object ToNumber(object value)
        {
            decimal parsed;
            if (value == null || value == DBNull.Value) return null;
            if (!(value is string)) return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            if (!decimal.TryParse(((string)value).Replace(" ", ""), NumberStyles.Any, CultureInfo.InvariantCulture, out parsed)) return null;
            return parsed;
        }

        void ShowNumber()
        {
            showing = true;
            Text = FormatValue(number);
            showing = false;
        }

        protected override string FormatValue(object value)
        {
            if (value == null) return "";
            if (FormatType == FormatTypeEnum.CustomFormat && !string.IsNullOrEmpty(CustomFormat))
                return ((decimal)value).ToString(CustomFormat, CultureInfo.InvariantCulture).Trim();
            return ((decimal)value).ToString(CultureInfo.InvariantCulture);
        }

        protected override void OnFormatChanged()
        {
            ShowNumber();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!showing) Keep(ToNumber(Text));
            base.OnTextChanged(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            ShowNumber();
            base.OnLeave(e);
        }
    }

    public class C1DateEdit : C1TextBox
    {
        string DateFormat
        {
            get { return FormatType == FormatTypeEnum.CustomFormat && !string.IsNullOrEmpty(CustomFormat) ? CustomFormat : "dd/MM/yyyy"; }
        }

        public override object Value
        {
            get
            {
                DateTime date;
                string[] date_formats = new string[] { DateFormat, "d/M/yyyy", "yyyy-MM-dd" };
                if (DateTime.TryParseExact(Text.Trim(), date_formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
                return EmptyAsNull ? DBNull.Value : null;
            }
            set { Text = FormatValue(value); }
        }

        protected override string FormatValue(object value)
        {
            if (!(value is DateTime)) return "";
            return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
        }
    }

    public class C1Label : Label, ISupportInitialize
    {
        public object Value
        {
            get { return Text; }
            set { Text = value == null || value == DBNull.Value ? "" : Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
