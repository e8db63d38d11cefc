// Stand-in for the Jet OLE DB provider: turns the Jet SQL forms this program sends into SQLite SQL.
// - `?` and `@name` marks are positional in Jet: each becomes @p0, @p1, ... in the order met;
// - `DELETE * FROM t` is `DELETE FROM t`;
// - IsNull(x), Left(s,n), Right(s,n) are keywords in SQLite: they are called as jet_isnull/jet_left/jet_right
//   (IsEmpty, IsNumeric, CInt, Int, Mid are plain functions: see JetFunctions).
// String literals '...' and [bracketed names] pass unchanged (SQLite reads both).
using System.Text;

internal static class JetSql
{
    internal static string Translate(string sql, out int marks)
    {
        marks = 0;
        if (sql == null) return "";
        System.Text.RegularExpressions.Match del = System.Text.RegularExpressions.Regex.Match(sql, @"^\s*delete\s*\*\s*from\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        if (del.Success) sql = "DELETE FROM" + sql.Substring(del.Length);
        StringBuilder sb = new StringBuilder(sql.Length + 16);
        int i = 0;
        while (i < sql.Length)
        {
            char c = sql[i];
            if (c == '\'' || c == '[')
            {
                char close = c == '[' ? ']' : '\'';
                int j = i + 1;
                while (j < sql.Length)
                {
                    if (sql[j] == close)
                    {
                        if (close == '\'' && j + 1 < sql.Length && sql[j + 1] == '\'') { j += 2; continue; }
                        break;
                    }
                    j++;
                }
                int end = System.Math.Min(j + 1, sql.Length);
                sb.Append(sql, i, end - i);
                i = end;
            }
            else if (c == '?')
            {
                sb.Append("@p").Append(marks++);
                i++;
            }
            else if (c == '@' && i + 1 < sql.Length && IsWordChar(sql[i + 1]))
            {
                int j = i + 1;
                while (j < sql.Length && IsWordChar(sql[j])) j++;
                sb.Append("@p").Append(marks++);
                i = j;
            }
            else if (IsWordChar(c) && !char.IsDigit(c))
            {
                int j = i;
                while (j < sql.Length && IsWordChar(sql[j])) j++;
                string word = sql.Substring(i, j - i);
                int k = j;
                while (k < sql.Length && char.IsWhiteSpace(sql[k])) k++;
                if (k < sql.Length && sql[k] == '(')
                {
                    string lower = word.ToLowerInvariant();
                    if (lower == "isnull" || lower == "left" || lower == "right") word = "jet_" + lower;
                }
                sb.Append(word);
                i = j;
            }
            else if (char.IsDigit(c))
            {
                int j = i;
                while (j < sql.Length && (IsWordChar(sql[j]) || sql[j] == '.')) j++;
                sb.Append(sql, i, j - i);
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

    private static bool IsWordChar(char c)
    {
        return char.IsLetterOrDigit(c) || c == '_' || c == '$';
    }
}
