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

        public PreValidation PreValidation { get { return pre_validation; } }
        public PostValidation PostValidation { get { return post_validation; } }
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

    public class C1NumericEdit : C1TextBox
    {
        // Value hands back the same object while the number is unchanged
        object last_value;

        public C1NumericEdit()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        public override object Value
        {
            get
            {
                decimal number;
                object current_value = ParseNumber(Text, out number) ? number : EmptyAsNull ? (object)DBNull.Value : 0m;
                if (!current_value.Equals(last_value)) last_value = current_value;
                return last_value;
            }
            set { Text = FormatValue(value); }
        }

        static bool ParseNumber(string text, out decimal number)
        {
            return decimal.TryParse(text.Replace(" ", ""), NumberStyles.Any, CultureInfo.InvariantCulture, out number);
        }

        protected override string FormatValue(object value)
        {
            decimal number;
            if (value == null || value == DBNull.Value) return "";
            if (value is string)
            {
                if (!ParseNumber((string)value, out number)) return "";
            }
            else
            {
                number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            if (FormatType == FormatTypeEnum.CustomFormat && !string.IsNullOrEmpty(CustomFormat))
                return number.ToString(CustomFormat, CultureInfo.InvariantCulture).Trim();
            return number.ToString(CultureInfo.InvariantCulture);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (Text != "") Text = FormatValue(Value);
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
