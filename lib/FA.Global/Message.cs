// Texts of a SysID (table message: sysid, id, text_v, text_e), in the language M_LAN.
using System;
using System.Collections.Generic;
using System.Data;

namespace FA.Global
{
    public static class Message
    {
        static Dictionary<string, string> texts = new Dictionary<string, string>();

        /// <summary>
        /// Ids are trimmed and compared ignoring case; a repeated id keeps its last row. The
        /// language is taken when read, so a later change of M_LAN needs InitMessage again.
        /// </summary>
        internal static Dictionary<string, string> Read(string sysId)
        {
            Dictionary<string, string> texts_by_id = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string sql = "SELECT id, " + (Public.M_LAN == "V" ? "text_v" : "text_e") + " AS txt FROM message WHERE sysid = '" + sysId.Replace("'", "''") + "'";
            foreach (DataRow row in Sql.SQLRetrieve(Public.syscn, sql).Rows)
                texts_by_id[Public.Get_String(row["id"]).Trim()] = Public.Get_String(row["txt"]);
            return texts_by_id;
        }

        public static void InitMessage(string sysId)
        {
            // Replaces the whole table; until the first call Str gives an empty string.
            texts = Read(sysId);
        }

        public static string Str(string id)
        {
            string text;
            // An unknown id gives an empty string.
            return texts.TryGetValue(id, out text) ? text : "";
        }
    }
}
