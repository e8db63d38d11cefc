// Stand-in for the Jet OLE DB provider's Excel driver: reads a workbook's sheets through NPOI (xls and xlsx)
// into tables named "<sheet>$" of an in-memory SQLite database, which the commands then query.
// HDR=Yes (the default): the first row gives the column names (empty ones become F1, F2, ...);
// a column whose cells are all numbers reads as DOUBLE, all dates as DATETIME, all true/false as BIT, else as TEXT.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;
using NPOI.SS.UserModel;

internal static class ExcelWorkbook
{
    internal static void Load(SqliteConnection db, string path, bool header)
    {
        IWorkbook book;
        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            book = WorkbookFactory.Create(fs);
        }
        // Only whole sheets become tables here, whereas Jet's Excel driver also offers the
        // workbook's named ranges as tables.
        for (int s = 0; s < book.NumberOfSheets; s++)
        {
            ISheet sheet = book.GetSheetAt(s);
            List<object[]> rows = new List<object[]>();
            int width = 0;
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                int n = row == null || row.LastCellNum < 0 ? 0 : row.LastCellNum;
                object[] values = new object[n];
                for (int c = 0; c < n; c++) values[c] = CellValue(row.GetCell(c));
                rows.Add(values);
                width = Math.Max(width, n);
            }
            List<string> names = new List<string>();
            for (int c = 0; c < width; c++)
            {
                string name = null;
                if (header && rows.Count > 0 && c < rows[0].Length && rows[0][c] != null) name = Convert.ToString(rows[0][c], CultureInfo.InvariantCulture).Trim();
                if (string.IsNullOrEmpty(name) || names.Contains(name)) name = "F" + (c + 1);
                names.Add(name);
            }
            if (header && rows.Count > 0) rows.RemoveAt(0);
            string[] types = new string[width];
            for (int c = 0; c < width; c++) types[c] = ColumnType(rows, c);

            string table = Quote(sheet.SheetName + "$");
            List<string> defs = new List<string>();
            for (int c = 0; c < width; c++) defs.Add(Quote(names[c]) + " " + types[c]);
            if (width == 0) defs.Add("F1 TEXT");
            Exec(db, "CREATE TABLE " + table + " (" + string.Join(", ", defs.ToArray()) + ")", null);
            if (width == 0) continue;
            List<string> marks = new List<string>();
            for (int c = 0; c < width; c++) marks.Add("@v" + c);
            string insert = "INSERT INTO " + table + " VALUES (" + string.Join(", ", marks.ToArray()) + ")";
            using (SqliteTransaction tr = db.BeginTransaction())
            {
                foreach (object[] values in rows)
                {
                    object[] bound = new object[width];
                    for (int c = 0; c < width; c++)
                    {
                        object v = c < values.Length ? values[c] : null;
                        if (v != null && types[c] == "TEXT" && !(v is string)) v = AsText(v);
                        bound[c] = v ?? DBNull.Value;
                    }
                    Exec(db, insert, bound);
                }
                tr.Commit();
            }
        }
    }

    private static object CellValue(ICell cell)
    {
        if (cell == null) return null;
        CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
        switch (type)
        {
            case CellType.Numeric:
                if (DateUtil.IsCellDateFormatted(cell)) return cell.DateCellValue;
                return cell.NumericCellValue;
            case CellType.String:
                string s = cell.StringCellValue;
                return string.IsNullOrEmpty(s) ? null : s;
            case CellType.Boolean:
                return cell.BooleanCellValue;
            default:
                return null;
        }
    }

    /// <summary>
    /// Every row is scanned, and any mix of types makes the column TEXT, whereas Jet guesses from
    /// the first rows only (eight by default) and takes the majority type.
    /// </summary>
    private static string ColumnType(List<object[]> rows, int c)
    {
        Type seen = null;
        foreach (object[] values in rows)
        {
            if (c >= values.Length || values[c] == null) continue;
            Type t = values[c].GetType();
            if (seen == null) seen = t;
            else if (seen != t) return "TEXT";
        }
        if (seen == typeof(double)) return "DOUBLE";
        if (seen == typeof(DateTime)) return "DATETIME";
        if (seen == typeof(bool)) return "BIT";
        return "TEXT";
    }

    private static string AsText(object v)
    {
        if (v is double) return ((double)v).ToString("G15", CultureInfo.InvariantCulture);
        if (v is DateTime) return ((DateTime)v).ToString(CultureInfo.CurrentCulture);
        if (v is bool) return (bool)v ? "TRUE" : "FALSE";
        return Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    private static string Quote(string name)
    {
        return "\"" + name.Replace("\"", "\"\"") + "\"";
    }

    private static void Exec(SqliteConnection db, string sql, object[] values)
    {
        using (SqliteCommand cmd = db.CreateCommand())
        {
            cmd.CommandText = sql;
            if (values != null)
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.Add(new SqliteParameter("@v" + i, values[i]));
            }
            cmd.ExecuteNonQuery();
        }
    }
}
