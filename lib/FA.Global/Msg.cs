using System.Windows.Forms;

namespace FA.Global
{
    public static class Msg
    {
        public static void Alert(string text)
        {
            Alert(text, Application.ProductName);
        }

        public static void Alert(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Yes/No question; 1 = yes, 2 = no. defaultButton 1 or 2 is the focused answer.</summary>
        public static int Question(string text, int defaultButton)
        {
            DialogResult r = MessageBox.Show(text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                defaultButton == 2 ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
            return r == DialogResult.Yes ? 1 : 2;
        }
    }

    /// <summary>The logged-in user (filled by Security.isLogin).</summary>
    public static class Session
    {
        public static int CurrUserId;
        public static bool Is_Admin;
        public static string DfUnit = "";
    }

    public static class Strings
    {
        /// <summary>The n-th (1-based) word of s separated by sep; "" when there is none.</summary>
        public static string GetWordNum(string s, int n, char sep)
        {
            string[] words = (s ?? "").Split(sep);
            return n >= 1 && n <= words.Length ? words[n - 1] : "";
        }

        /// <summary>True when value is one of the comma-separated items of list.</summary>
        public static bool InList(string list, string value)
        {
            foreach (string item in (list ?? "").Split(','))
                if (item.Trim() == (value ?? "").Trim()) return true;
            return false;
        }

        public static string Trim(string s)
        {
            return (s ?? "").Trim();
        }
    }

    public static class Math
    {
        public static decimal Round(decimal value, int digits)
        {
            return System.Math.Round(value, System.Math.Max(0, System.Math.Min(28, digits)), System.MidpointRounding.AwayFromZero);
        }
    }
}
