// FA.Form.Control.FAForm: the form every window of the suite derives from, with the value conversions the forms call unqualified.
using System;

namespace FA.Form.Control
{
    public class FAForm : System.Windows.Forms.Form
    {
        public static string Get_String(object value) { return FA.Global.Public.Get_String(value); }
        public static int Get_Int(object value) { return FA.Global.Public.Get_Int(value); }
        public static decimal Get_Decimal(object value) { return FA.Global.Public.Get_Decimal(value); }
        public static DateTime Get_DateTime(object value) { return FA.Global.Public.Get_DateTime(value); }
    }
}
