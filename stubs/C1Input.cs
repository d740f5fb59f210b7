// Stand-in for ComponentOne's C1.Win.C1Input (C1TextBox, C1NumericEdit, C1DateEdit, C1Label) on plain WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public enum FormatTypeEnum { DefaultFormat, ShortDate, CustomFormat }
    [Flags] public enum DropDownControlButtonFlags { None = 0, DropDown = 1 }
    public enum PreValidationTypeEnum { StandardValidation, PreValidatingEvent }
    public enum PostValidationTypeEnum { Values, PostValidatingEvent }
    [Flags]
    public enum PreValidationInheritFlags
    {
        None = 0, Validation = 1, CaseSensitive = 2, ErrorMessage = 4, TrimStart = 8, TrimEnd = 16,
        Minimum = 32, Maximum = 64, Filter = 128
    }

    /// <summary>Designer-set validation settings; accepted, no behaviour.</summary>
    public class PreValidation
    {
        public PreValidationTypeEnum Validation { get; set; }
        public PreValidationInheritFlags Inherit { get; set; }
    }

    public class PostValidation
    {
        public PostValidationTypeEnum Validation { get; set; }
    }

    /// <summary>A text box whose Value is its text (null/DBNull shows empty).</summary>
    public class C1TextBox : TextBox, ISupportInitialize
    {
        readonly PreValidation preValidation = new PreValidation();
        readonly PostValidation postValidation = new PostValidation();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PreValidation PreValidation { get { return preValidation; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PostValidation PostValidation { get { return postValidation; } }
        public FormatTypeEnum FormatType { get; set; }
        public string CustomFormat { get; set; }
        public bool EmptyAsNull { get; set; }
        public DropDownControlButtonFlags VisibleButtons { get; set; }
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

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A number edit: Value is a decimal read from the text (the same object while the number is unchanged), shown with CustomFormat.</summary>
    public class C1NumericEdit : C1TextBox
    {
        object value;

        public C1NumericEdit()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        public override object Value
        {
            get
            {
                decimal d;
                object v = Parse(Text, out d) ? d : EmptyAsNull ? (object)DBNull.Value : 0m;
                if (!v.Equals(value)) value = v;
                return value;
            }
            set { Text = FormatValue(value); }
        }

        static bool Parse(string s, out decimal d)
        {
            return decimal.TryParse(s.Replace(" ", ""), NumberStyles.Any, CultureInfo.InvariantCulture, out d);
        }

        protected override string FormatValue(object value)
        {
            decimal d;
            if (value == null || value == DBNull.Value) return "";
            if (value is string) { if (!Parse((string)value, out d)) return ""; }
            else d = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            return FormatType == FormatTypeEnum.CustomFormat && !string.IsNullOrEmpty(CustomFormat)
                ? d.ToString(CustomFormat, CultureInfo.InvariantCulture).Trim()
                : d.ToString(CultureInfo.InvariantCulture);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (Text != "") Text = FormatValue(Value);
            base.OnLeave(e);
        }
    }

    /// <summary>A date edit: Value is a DateTime (DBNull when empty and EmptyAsNull), text dd/MM/yyyy or CustomFormat.</summary>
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
                DateTime d;
                if (DateTime.TryParseExact(Text.Trim(), new[] { DateFormat, "d/M/yyyy", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
                return EmptyAsNull ? (object)DBNull.Value : null;
            }
            set { Text = FormatValue(value); }
        }

        protected override string FormatValue(object value)
        {
            if (!(value is DateTime)) return "";
            return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A label whose Value is its text.</summary>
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
