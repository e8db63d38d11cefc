// Stand-in for the Jet OLE DB provider: the Jet expression functions this program's SQL calls, as SQLite functions.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

internal static class JetFunctions
{
    private static bool registered;

    internal static void Register()
    {
        if (registered) return;
        registered = true;
        SqliteFunction.RegisterFunction(typeof(IsNullFunction));
        SqliteFunction.RegisterFunction(typeof(IsEmptyFunction));
        SqliteFunction.RegisterFunction(typeof(IsNumericFunction));
        SqliteFunction.RegisterFunction(typeof(CIntFunction));
        SqliteFunction.RegisterFunction(typeof(IntFunction));
        SqliteFunction.RegisterFunction(typeof(MidFunction2));
        SqliteFunction.RegisterFunction(typeof(MidFunction3));
        SqliteFunction.RegisterFunction(typeof(LeftFunction));
        SqliteFunction.RegisterFunction(typeof(RightFunction));
    }

    private static bool IsNull(object v)
    {
        return v == null || v is DBNull;
    }

    // A number or a string that reads as one (Jet's IsNumeric); null when it is neither.
    private static double? AsNumber(object v)
    {
        if (IsNull(v)) return null;
        if (v is long || v is int || v is double || v is float || v is decimal || v is short) return Convert.ToDouble(v, CultureInfo.InvariantCulture);
        if (v is bool) return (bool)v ? -1 : 0;
        string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
        double d;
        if (s.Length > 0 && double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d)) return d;
        return null;
    }

    [SqliteFunction(Name = "jet_isnull", Arguments = 1, FuncType = FunctionType.Scalar)]
    private sealed class IsNullFunction : SqliteFunction
    {
        /// <summary>
        /// True comes back as 1 here and in isnumeric, whereas Jet's True is -1, so SQL that
        /// compares these results with -1 gets a different answer.
        /// </summary>
        public override object Invoke(object[] args) { return IsNull(args[0]) ? 1L : 0L; }
    }

    // Jet's IsEmpty is true only for an uninitialised Variant, which a field's value never is (a Null field gives False).
    [SqliteFunction(Name = "isempty", Arguments = 1, FuncType = FunctionType.Scalar)]
    private sealed class IsEmptyFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return 0L; }
    }

    [SqliteFunction(Name = "isnumeric", Arguments = 1, FuncType = FunctionType.Scalar)]
    private sealed class IsNumericFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return AsNumber(args[0]).HasValue ? 1L : 0L; }
    }

    // CInt rounds half to even; a value that is no number gives Null (Jet stops the query with a type mismatch there).
    [SqliteFunction(Name = "cint", Arguments = 1, FuncType = FunctionType.Scalar)]
    private sealed class CIntFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            double? d = AsNumber(args[0]);
            if (!d.HasValue) return DBNull.Value;
            // No range check is made, whereas Jet's CInt stops with an overflow outside -32768 to
            // 32767; here, 40000 gives 40000.
            return (long)Math.Round(d.Value, MidpointRounding.ToEven);
        }
    }

    [SqliteFunction(Name = "int", Arguments = 1, FuncType = FunctionType.Scalar)]
    private sealed class IntFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            double? d = AsNumber(args[0]);
            if (!d.HasValue) return DBNull.Value;
            return Math.Floor(d.Value);
        }
    }

    private static object Mid(object s, object start, object length)
    {
        if (IsNull(s)) return DBNull.Value;
        string str = Convert.ToString(s, CultureInfo.InvariantCulture);
        // A start below 1 is treated as 1 here, whereas Jet's Mid raises an invalid-argument error
        // for it.
        int from = Convert.ToInt32(start) - 1;
        if (from < 0) from = 0;
        if (from >= str.Length) return "";
        int len = length == null ? str.Length - from : Math.Min(Convert.ToInt32(length), str.Length - from);
        return str.Substring(from, Math.Max(len, 0));
    }

    [SqliteFunction(Name = "mid", Arguments = 2, FuncType = FunctionType.Scalar)]
    private sealed class MidFunction2 : SqliteFunction
    {
        public override object Invoke(object[] args) { return Mid(args[0], args[1], null); }
    }

    [SqliteFunction(Name = "mid", Arguments = 3, FuncType = FunctionType.Scalar)]
    private sealed class MidFunction3 : SqliteFunction
    {
        public override object Invoke(object[] args) { return Mid(args[0], args[1], args[2]); }
    }

    [SqliteFunction(Name = "jet_left", Arguments = 2, FuncType = FunctionType.Scalar)]
    private sealed class LeftFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (IsNull(args[0])) return DBNull.Value;
            string str = Convert.ToString(args[0], CultureInfo.InvariantCulture);
            return str.Substring(0, Math.Min(Convert.ToInt32(args[1]), str.Length));
        }
    }

    [SqliteFunction(Name = "jet_right", Arguments = 2, FuncType = FunctionType.Scalar)]
    private sealed class RightFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (IsNull(args[0])) return DBNull.Value;
            string str = Convert.ToString(args[0], CultureInfo.InvariantCulture);
            int n = Math.Min(Convert.ToInt32(args[1]), str.Length);
            return str.Substring(str.Length - n);
        }
    }
}
