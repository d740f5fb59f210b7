// Common texts of the suite (message rows of sysid 'SYS').
using System.Collections.Generic;

namespace FA.Global
{
    public static class SysMessage
    {
        static Dictionary<string, string> texts;

        public static string Str(string id)
        {
            if (texts == null) texts = Message.Read("SYS");
            string text;
            return texts.TryGetValue(id, out text) ? text : "";
        }
    }
}
