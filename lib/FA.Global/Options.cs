using System;
using System.Collections.Generic;
using System.Data;

namespace FA.Global
{
    /// <summary>The suite's options (table options: name, val), read once at start.</summary>
    public static class Options
    {
        static Dictionary<string, string> values;

        public static void Load()
        {
            values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow r in Sql.SQLRetrieve(Public.syscn, "SELECT name, val FROM options").Rows)
                values[Public.Get_String(r["name"]).Trim()] = Public.Get_String(r["val"]);
        }

        public static string Str(string name)
        {
            if (values == null) Load();
            string v;
            return values.TryGetValue(name, out v) ? v : "";
        }

        public static int Int(string name)
        {
            return Public.Get_Int(Str(name));
        }
    }

    /// <summary>Texts of a SysID (table message: sysid, id, text_v, text_e), in the language M_LAN.</summary>
    public static class Message
    {
        static Dictionary<string, string> texts = new Dictionary<string, string>();

        internal static Dictionary<string, string> Read(string sysId)
        {
            Dictionary<string, string> d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string col = Public.M_LAN == "V" ? "text_v" : "text_e";
            foreach (DataRow r in Sql.SQLRetrieve(Public.syscn, "SELECT id, " + col + " AS txt FROM message WHERE sysid = '" + sysId.Replace("'", "''") + "'").Rows)
                d[Public.Get_String(r["id"]).Trim()] = Public.Get_String(r["txt"]);
            return d;
        }

        public static void InitMessage(string sysId)
        {
            texts = Read(sysId);
        }

        public static string Str(string id)
        {
            string v;
            return texts.TryGetValue(id, out v) ? v : "";
        }
    }

    /// <summary>Common texts of the suite (message rows of sysid 'SYS').</summary>
    public static class SysMessage
    {
        static Dictionary<string, string> texts;

        public static string Str(string id)
        {
            if (texts == null) texts = Message.Read("SYS");
            string v;
            return texts.TryGetValue(id, out v) ? v : "";
        }
    }
}
