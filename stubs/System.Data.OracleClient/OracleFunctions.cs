// Stand-in for Oracle's client: the Oracle SQL functions this program's SQL calls, as SQLite functions.
// Dates are kept as text "yyyy-MM-dd HH:mm:ss", a date at midnight as its day alone "yyyy-MM-dd" (as the sample's day-only
// dates are), so that text order is date order (see DateText).
// Geometries (the shape columns of the SDE geodatabase file, attached as its owner's schema) are WKB blobs.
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
            SqliteFunction.RegisterFunction(typeof(SdoLength));
            SqliteFunction.RegisterFunction(typeof(StLen));
            SqliteFunction.RegisterFunction(typeof(StArea));
        }

        // The server's default date language (months 1月 … 12月), two-digit years as RR reads them: this century's 00-49 (the
        // next's once the year ends in 50-99) and the 50-99 before them.
        private static readonly CultureInfo ServerDates = RrDates((CultureInfo)new CultureInfo("zh-CN").Clone(), DateTime.Today.Year);

        private static CultureInfo RrDates(CultureInfo c, int y)
        {
            c.DateTimeFormat.Calendar.TwoDigitYearMax = y / 100 * 100 + (y % 100 < 50 ? 49 : 149);
            return c;
        }

        // An Oracle date format (yyyy, mm, mon, dd, hh24, hh, mi, ss, rr, letter case free) as a .NET one.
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
                else if (rest.StartsWith("mon")) { sb.Append("MMM"); i += 3; }
                else if (rest.StartsWith("rr")) { sb.Append("yy"); i += 2; }
                else if (rest.StartsWith("dd")) { sb.Append("dd"); i += 2; }
                else if (rest.StartsWith("mi")) { sb.Append("mm"); i += 2; }
                else if (rest.StartsWith("ss")) { sb.Append("ss"); i += 2; }
                else if (rest.StartsWith("yy")) { sb.Append("yy"); i += 2; }
                else if (char.IsLetter(f[i])) { sb.Append('\\').Append(f[i]); i++; }
                else { sb.Append('\'').Append(f[i]).Append('\''); i++; }
            }
            return sb.ToString();
        }

        // A date as the stand-in writes it: its day alone at midnight, else "yyyy-MM-dd HH:mm:ss".
        internal static string DateText(DateTime d)
        {
            return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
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
                if (!DateTime.TryParseExact(text, format, ServerDates, DateTimeStyles.AllowWhiteSpaces, out d)
                    && !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return DBNull.Value;
                return DateText(d);
            }
        }

        // sdo_geom.sdo_length(geometry, tolerance): the length of a line, the perimeter of an area (0 for points).
        [SqliteFunction(Name = "sdo_geom_sdo_length", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class SdoLength : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                byte[] wkb = args[0] as byte[];
                if (wkb == null) return DBNull.Value;
                int at = 0;
                return WkbMeasure(wkb, ref at, false);
            }
        }

        // An SDE shape's attribute len (ArcSDE's ST_Geometry): its length, as sdo_length's.
        [SqliteFunction(Name = "st_len", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class StLen : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                byte[] wkb = args[0] as byte[];
                int at = 0;
                return wkb == null ? (object)DBNull.Value : WkbMeasure(wkb, ref at, false);
            }
        }

        // An SDE shape's attribute area: a polygon's area (0 for points and lines).
        [SqliteFunction(Name = "st_area", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class StArea : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                byte[] wkb = args[0] as byte[];
                int at = 0;
                return wkb == null ? (object)DBNull.Value : WkbMeasure(wkb, ref at, true);
            }
        }

        // The length of the WKB geometry at 'at' (moved past it): lines and rings summed over their parts; or its area:
        // each polygon's outer ring less its holes.
        private static double WkbMeasure(byte[] wkb, ref int at, bool area)
        {
            bool little = wkb[at] == 1;
            at++;
            uint type = ReadUInt(wkb, ref at, little);
            bool ewkbZ = (type & 0x80000000) != 0, ewkbM = (type & 0x40000000) != 0;
            if ((type & 0x20000000) != 0) at += 4;
            type &= 0x0FFFFFFF;
            int dims = 2 + (ewkbZ ? 1 : 0) + (ewkbM ? 1 : 0);
            if (type > 3000) { dims = 4; type -= 3000; }
            else if (type > 2000) { dims = 3; type -= 2000; }
            else if (type > 1000) { dims = 3; type -= 1000; }
            switch (type)
            {
                case 1:
                    at += 8 * dims;
                    return 0;
                case 2:
                    {
                        double length = PathLength(wkb, ref at, little, dims, false);
                        return area ? 0 : length;
                    }
                case 3:
                    {
                        uint rings = ReadUInt(wkb, ref at, little);
                        double sum = 0;
                        for (uint r = 0; r < rings; r++) sum += (area && r > 0 ? -1 : 1) * PathLength(wkb, ref at, little, dims, area);
                        return sum;
                    }
                default:
                    {
                        uint parts = ReadUInt(wkb, ref at, little);
                        double sum = 0;
                        for (uint p = 0; p < parts; p++) sum += WkbMeasure(wkb, ref at, area);
                        return sum;
                    }
            }
        }

        // A path's length, or the area its ring encloses.
        private static double PathLength(byte[] wkb, ref int at, bool little, int dims, bool area)
        {
            uint n = ReadUInt(wkb, ref at, little);
            double sum = 0, px = 0, py = 0;
            for (uint i = 0; i < n; i++)
            {
                double x = ReadDouble(wkb, ref at, little), y = ReadDouble(wkb, ref at, little);
                at += 8 * (dims - 2);
                if (i > 0) sum += area ? px * y - x * py : Math.Sqrt((x - px) * (x - px) + (y - py) * (y - py));
                px = x;
                py = y;
            }
            return area ? Math.Abs(sum) / 2 : sum;
        }

        private static uint ReadUInt(byte[] b, ref int at, bool little)
        {
            byte[] v = new byte[4];
            Array.Copy(b, at, v, 0, 4);
            at += 4;
            if (little != BitConverter.IsLittleEndian) Array.Reverse(v);
            return BitConverter.ToUInt32(v, 0);
        }

        private static double ReadDouble(byte[] b, ref int at, bool little)
        {
            byte[] v = new byte[8];
            Array.Copy(b, at, v, 0, 8);
            at += 8;
            if (little != BitConverter.IsLittleEndian) Array.Reverse(v);
            return BitConverter.ToDouble(v, 0);
        }
    }
}
