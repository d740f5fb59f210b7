// String helpers; null is read as "".
namespace FA.Global
{
    /// <summary>
    /// Each helper reads null as "" through Public.Get_String before splitting, comparing or
    /// trimming.
    /// </summary>
    public static class Strings
    {
        public static string GetWordNum(string s, int n, char sep)
        {
            string[] words = Public.Get_String(s).Split(sep);
            // n counts from 1: GetWordNum("a,b,c", 2, ',') gives "b", while 0 or 4 give "".
            return n >= 1 && n <= words.Length ? words[n - 1] : "";
        }

        public static bool InList(string list, string value)
        {
            // Both sides are trimmed and compared case-sensitively, so InList("A, B", "B") is
            // true.
            foreach (string item in Public.Get_String(list).Split(','))
                if (item.Trim() == Public.Get_String(value).Trim())
                    return true;
            return false;
        }

        public static string Trim(string s)
        {
            return Public.Get_String(s).Trim();
        }
    }
}
