// The suite's options (table options: name, val), read once at start.
using System;
using System.Collections.Generic;
using System.Data;

namespace FA.Global
{
    public static class Options
    {
        /// <summary>
        /// Null until Load runs; Str loads on first use.
        /// </summary>
        static Dictionary<string, string> values;

        public static void Load()
        {
            // Names are trimmed and compared ignoring case; a repeated name keeps its last row.
            values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in Sql.SQLRetrieve(Public.syscn, "SELECT name, val FROM options").Rows)
                values[Public.Get_String(row["name"]).Trim()] = Public.Get_String(row["val"]);
        }

        public static string Str(string name)
        {
            if (values == null) Load();
            string value;
            // A missing option gives an empty string, which Int turns into 0.
            return values.TryGetValue(name, out value) ? value : "";
        }

        public static int Int(string name)
        {
            return Public.Get_Int(Str(name));
        }
    }
}
