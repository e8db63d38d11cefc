// Stand-in for Oracle's client: turns the Oracle SQL forms this program sends into SQLite SQL.
// - `:name` parameter marks become `@name` (bound by name);
// - `sysdate` is the local date and time (as to_date writes it); `from dual` is dropped (SQLite selects without a table);
// - to_char(value, format) and to_date(text, format) are functions (see OracleFunctions); cast('<text>' as date) is
//   to_date('<text>', 'dd-mon-rr'), the server's default date format (SQLite's cast gives the year); to_date reads text
//   that doesn't fit it, such as the yyyy-mm-dd text the program casts too, as a plain date text;
// - Oracle Spatial's package functions sdo_geom.<name>(...) become the functions sdo_geom_<name> (see OracleFunctions);
// - an SDE shape's attributes <alias>.shape.len and <alias>.shape.area (ArcSDE's ST_Geometry) become st_len(<alias>.shape)
//   and st_area(<alias>.shape) (see OracleFunctions), named SHAPE.LEN, SHAPE.AREA where they are selected;
// - "delete <table> where ...", which Oracle takes without FROM, gets its FROM.
// - a statement that writes <owner>.<name> (update, delete from, insert into) of an attached owner's schema whose file keeps
//   the table as "<owner>.<name>" (an SDE geodatabase: <name> is a view of it, which SQLite can't write) writes that table,
//   as Oracle writes the table of a view that selects from one table (see WriteTarget); so does a statement that writes a
//   <name> without owner that the database doesn't hold itself, which reaches the attached owner's view, as an Oracle synonym
//   of that owner's table would.
// String literals '...' and "quoted names" pass unchanged.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    internal static class OracleSql
    {
        internal static string Translate(string sql)
        {
            if (sql == null) return "";
            StringBuilder sb = new StringBuilder(sql.Length + 16);
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    int j = i + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j] == c)
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == c) { j += 2; continue; }
                            break;
                        }
                        j++;
                    }
                    int end = Math.Min(j + 1, sql.Length);
                    sb.Append(sql, i, end - i);
                    i = end;
                }
                else if (c == ':' && i + 1 < sql.Length && IsWordChar(sql[i + 1]))
                {
                    int j = i + 1;
                    while (j < sql.Length && IsWordChar(sql[j])) j++;
                    sb.Append('@').Append(sql, i + 1, j - i - 1);
                    i = j;
                }
                else if (IsWordChar(c))
                {
                    int j = i;
                    while (j < sql.Length && IsWordChar(sql[j])) j++;
                    string word = sql.Substring(i, j - i);
                    string lower = word.ToLowerInvariant();
                    Match dual = lower == "from" ? Regex.Match(sql.Substring(j), @"^\s+dual\b", RegexOptions.IgnoreCase) : Match.Empty;
                    Match member = lower == "sdo_geom" ? Regex.Match(sql.Substring(j), @"^\.(\w+)") : Match.Empty;
                    Match shape = j < sql.Length && sql[j] == '.' ? Regex.Match(sql.Substring(i), @"^(\w+\.(shape))\.(len|area)\b", RegexOptions.IgnoreCase) : Match.Empty;
                    Match bare = lower == "delete" ? Regex.Match(sql.Substring(j), @"^\s+(?!from\b)\w", RegexOptions.IgnoreCase) : Match.Empty;
                    Match cast = lower == "cast" ? Regex.Match(sql.Substring(j), @"^\s*\(\s*('(?:[^']|'')*')\s*as\s+date\s*\)", RegexOptions.IgnoreCase) : Match.Empty;
                    if (dual.Success)
                    {
                        j += dual.Length;
                    }
                    else if (member.Success)
                    {
                        sb.Append("sdo_geom_").Append(member.Groups[1].Value.ToLowerInvariant());
                        j += member.Length;
                    }
                    else if (shape.Success)
                    {
                        sb.Append("st_").Append(shape.Groups[3].Value.ToLowerInvariant()).Append('(').Append(shape.Groups[1].Value).Append(')');
                        j = i + shape.Length;
                        // A selected attribute keeps its name (SHAPE.LEN), as the SDE field of that name.
                        if (Regex.IsMatch(sql.Substring(j), @"^\s*(,|from\b)", RegexOptions.IgnoreCase))
                            sb.Append(" \"").Append((shape.Groups[2].Value + "." + shape.Groups[3].Value).ToUpperInvariant()).Append('"');
                    }
                    else if (bare.Success)
                    {
                        sb.Append(word).Append(" from");
                    }
                    else if (cast.Success)
                    {
                        sb.Append("to_date(").Append(cast.Groups[1].Value).Append(", 'dd-mon-rr')");
                        j += cast.Length;
                    }
                    else if (lower == "sysdate" && (i == 0 || sql[i - 1] != '.'))
                    {
                        sb.Append("to_date(datetime('now','localtime'), 'yyyy-mm-dd hh24:mi:ss')");
                    }
                    else
                    {
                        sb.Append(word);
                    }
                    i = j;
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            return sb.ToString();
        }

        // The translated statement with its target <owner>.<name> turned into <owner>."<owner>.<name>" when the schema <owner> is
        // attached to the connection and holds a table of that name; a target <name> without owner is taken as <owner>.<name> of
        // the attached owner it reaches (see Synonym). Selects keep reading the views (a view may add columns).
        internal static string WriteTarget(string sql, SqliteConnection conn)
        {
            Match m = Regex.Match(sql, @"^\s*(?:update|delete\s+from|insert\s+into)\s+(?:(\w+)\.)?(\w+)\b", RegexOptions.IgnoreCase);
            if (!m.Success) return sql;
            string owner = m.Groups[1].Success ? m.Groups[1].Value : Synonym(m.Groups[2].Value, conn);
            if (owner == null) return sql;
            using (SqliteCommand find = conn.CreateCommand())
            {
                find.CommandText = "select name from \"" + owner + "\".sqlite_master where type = 'table' and name = @name collate nocase";
                find.Parameters.Add(new SqliteParameter("@name", owner + "." + m.Groups[2].Value));
                object name;
                try { name = find.ExecuteScalar(); }
                catch (SqliteException) { return sql; } // no schema of that name attached
                if (name == null) return sql;
                return sql.Substring(0, (m.Groups[1].Success ? m.Groups[1] : m.Groups[2]).Index) + owner + ".\"" + Convert.ToString(name).Replace("\"", "\"\"") + "\"" + sql.Substring(m.Index + m.Length);
            }
        }

        // The attached owner whose <name> a name without owner reaches (SQLite looks in main, temp, then the attached schemas in
        // the order attached), or null when the database holds <name> itself or none has it.
        private static string Synonym(string name, SqliteConnection conn)
        {
            List<string> schemas = new List<string>();
            using (SqliteCommand list = conn.CreateCommand())
            {
                list.CommandText = "pragma database_list";
                using (SqliteDataReader r = list.ExecuteReader())
                    while (r.Read()) schemas.Add(r.GetString(1));
            }
            foreach (string schema in schemas)
            {
                using (SqliteCommand find = conn.CreateCommand())
                {
                    find.CommandText = "select count(*) from \"" + schema.Replace("\"", "\"\"") + "\".sqlite_master where name = @name collate nocase";
                    find.Parameters.Add(new SqliteParameter("@name", name));
                    if (Convert.ToInt64(find.ExecuteScalar()) > 0) return schema == "main" || schema == "temp" ? null : schema;
                }
            }
            return null;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#';
        }
    }
}
