using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZenroZo.Utility
{
    /// <summary>
    /// The four Win32 private-profile calls IniFile makes, done in managed code so that they also
    /// run under Mono, where kernel32 is absent: sections and keys are matched without regard to
    /// case, values are trimmed and lose one pair of enclosing quotes, lines starting with ';' are
    /// comments, and a write creates the file, section or key it needs.
    /// </summary>
    public partial class IniFile
    {
        private static List<string> ReadLines(string fileName)
        {
            if (!File.Exists(fileName))
                return new List<string>();
            return new List<string>(File.ReadAllLines(fileName, Encoding.Default));
        }

        private static string SectionName(string line)
        {
            string t = line.Trim();
            if (t.StartsWith("[") && t.IndexOf(']') > 0)
                return t.Substring(1, t.IndexOf(']') - 1).Trim();
            return null;
        }

        /// <summary>Index of the section's header line, or -1.</summary>
        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (string.Equals(SectionName(lines[i]), section.Trim(), StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>Index of the line after the section's last line.</summary>
        private static int SectionEnd(List<string> lines, int header)
        {
            int i = header + 1;
            while (i < lines.Count && SectionName(lines[i]) == null)
                i++;
            return i;
        }

        /// <summary>Index of the key's line inside the section, or -1.</summary>
        private static int FindKey(List<string> lines, int header, string key)
        {
            int end = SectionEnd(lines, header);
            for (int i = header + 1; i < end; i++)
            {
                string t = lines[i].Trim();
                int eq = t.IndexOf('=');
                if (t.StartsWith(";") || eq < 0)
                    continue;
                if (string.Equals(t.Substring(0, eq).Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>The key's value, or null when the file, section or key is missing.</summary>
        private static string ProfileValue(string section, string key, string fileName)
        {
            List<string> lines = ReadLines(fileName);
            int header = FindSection(lines, section);
            if (header < 0)
                return null;
            int line = FindKey(lines, header, key);
            if (line < 0)
                return null;
            string value = lines[line].Substring(lines[line].IndexOf('=') + 1).Trim();
            if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                value = value.Substring(1, value.Length - 2);
            return value;
        }

        private static int GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName)
        {
            string value = ProfileValue(lpAppName, lpKeyName, lpFileName);
            if (value == null)
                return nDefault;
            // Like the Win32 call: the leading digits count, anything else gives 0.
            int i = 0;
            if (i < value.Length && (value[i] == '-' || value[i] == '+'))
                i++;
            while (i < value.Length && char.IsDigit(value[i]))
                i++;
            int result;
            return int.TryParse(value.Substring(0, i), out result) ? result : 0;
        }

        private static int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName)
        {
            string value = ProfileValue(lpAppName, lpKeyName, lpFileName) ?? (lpDefault ?? "").TrimEnd();
            if (value.Length > nSize - 1)
                value = value.Substring(0, nSize - 1);
            lpReturnedString.Length = 0;
            lpReturnedString.Append(value);
            return value.Length;
        }

        /// <summary>Fills the buffer with the section's "key=value" lines, each ended by a NUL, then one more NUL.</summary>
        private static int GetPrivateProfileSection(string lpAppName, byte[] lpReturnedString, int nSize, string lpFileName)
        {
            List<string> lines = ReadLines(lpFileName);
            int header = FindSection(lines, lpAppName);
            StringBuilder text = new StringBuilder();
            if (header >= 0)
            {
                int end = SectionEnd(lines, header);
                for (int i = header + 1; i < end; i++)
                {
                    string t = lines[i].Trim();
                    if (t.Length == 0 || t.StartsWith(";"))
                        continue;
                    text.Append(t).Append('\0');
                }
            }
            byte[] bytes = Encoding.Default.GetBytes(text.ToString());
            int count = Math.Min(bytes.Length, nSize - 2);
            Array.Copy(bytes, lpReturnedString, count);
            lpReturnedString[count] = 0;
            lpReturnedString[count + 1] = 0;
            return count;
        }

        /// <summary>Sets the key's value; a null value deletes the key, a null key the whole section.</summary>
        private static bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName)
        {
            List<string> lines = ReadLines(lpFileName);
            int header = FindSection(lines, lpAppName);
            if (lpKeyName == null)
            {
                if (header >= 0)
                    lines.RemoveRange(header, SectionEnd(lines, header) - header);
            }
            else if (header < 0)
            {
                if (lpString == null)
                    return true;
                lines.Add("[" + lpAppName + "]");
                lines.Add(lpKeyName + "=" + lpString);
            }
            else
            {
                int line = FindKey(lines, header, lpKeyName);
                if (line >= 0 && lpString == null)
                    lines.RemoveAt(line);
                else if (line >= 0)
                    lines[line] = lpKeyName + "=" + lpString;
                else if (lpString != null)
                    lines.Insert(SectionEnd(lines, header), lpKeyName + "=" + lpString);
            }
            try
            {
                File.WriteAllLines(lpFileName, lines.ToArray(), Encoding.Default);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
