// Stand-in for Oracle's client: the Oracle SQL functions this program's SQL calls, as SQLite functions.
// Dates are kept as text "yyyy-MM-dd HH:mm:ss" (as Mono.Data.Sqlite writes DateTime values).
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    internal static class OracleFunctions
    {
        private static bool registered;

        internal static void Register()
        {
            if (registered) return;
            registered = true;
            SqliteFunction.RegisterFunction(typeof(ToChar1));
            SqliteFunction.RegisterFunction(typeof(ToChar2));
            SqliteFunction.RegisterFunction(typeof(ToDate));
        }

        // An Oracle date format (yyyy, mm, dd, hh24, hh, mi, ss, letter case free) as a .NET one.
        private static string NetFormat(string oracle)
        {
            StringBuilder sb = new StringBuilder();
            string f = oracle ?? "";
            int i = 0;
            while (i < f.Length)
            {
                string rest = f.Substring(i).ToLowerInvariant();
                if (rest.StartsWith("yyyy")) { sb.Append("yyyy"); i += 4; }
                else if (rest.StartsWith("hh24")) { sb.Append("HH"); i += 4; }
                else if (rest.StartsWith("hh12")) { sb.Append("hh"); i += 4; }
                else if (rest.StartsWith("hh")) { sb.Append("hh"); i += 2; }
                else if (rest.StartsWith("mm")) { sb.Append("MM"); i += 2; }
                else if (rest.StartsWith("dd")) { sb.Append("dd"); i += 2; }
                else if (rest.StartsWith("mi")) { sb.Append("mm"); i += 2; }
                else if (rest.StartsWith("ss")) { sb.Append("ss"); i += 2; }
                else if (rest.StartsWith("yy")) { sb.Append("yy"); i += 2; }
                else if (char.IsLetter(f[i])) { sb.Append('\\').Append(f[i]); i++; }
                else { sb.Append('\'').Append(f[i]).Append('\''); i++; }
            }
            return sb.ToString();
        }

        private static DateTime? AsDate(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is DateTime) return (DateTime)v;
            DateTime d;
            if (DateTime.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            return null;
        }

        [SqliteFunction(Name = "to_char", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class ToChar1 : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) return DBNull.Value;
                return Convert.ToString(args[0], CultureInfo.InvariantCulture);
            }
        }

        [SqliteFunction(Name = "to_char", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class ToChar2 : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                DateTime? d = AsDate(args[0]);
                if (!d.HasValue) return DBNull.Value;
                return d.Value.ToString(NetFormat(Convert.ToString(args[1])), CultureInfo.InvariantCulture);
            }
        }

        // to_date: the text read with the given format; Oracle stops the statement on text that does not match it,
        // here the value is Null then.
        [SqliteFunction(Name = "to_date", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class ToDate : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) return DBNull.Value;
                string text = Convert.ToString(args[0], CultureInfo.InvariantCulture).Trim();
                string format = NetFormat(Convert.ToString(args[1])).Replace("' '' '", "' '");
                DateTime d;
                if (!DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)
                    && !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return DBNull.Value;
                return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }
    }
}
