/*
 * Tests IniFile against temporary .ini files that each test writes through WriteIni. The tests
 * cover reading strings and integers with defaults, sections and keys matched without regard to
 * case, and quotes stripped from values. They also cover writing to existing and new sections, and
 * the name and value pairs that ReadSection returns.
 */
using System.Collections;
using System.IO;
using Xunit;
using ZenroZo.Utility;

namespace ZenroZo.Utility.Tests
{
    public class IniFileTests
    {
        private static string WriteIni(string text)
        {
            // A random file name keeps the tests from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), "zz_ini_" + Path.GetRandomFileName() + ".ini");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ReadsValuesAsTheProfileApiDoes()
        {
            // port=1521abc tests that ReadInt takes only the leading digits, 1521.
            string path = WriteIni("[SDE]\r\nuid = sde\r\npwd=\"se cret\"\r\n[Database]\r\ndatabase=orcl\r\nport=1521abc\r\n");
            IniFile ini = new IniFile(path);

            // Lowercase "sde" and uppercase "UID" still find [SDE] uid.
            Assert.Equal("sde", ini.ReadString("sde", "UID", "x"));
            // The surrounding quotes are dropped, while the inner space is kept.
            Assert.Equal("se cret", ini.ReadString("SDE", "pwd", "x"));
            Assert.Equal("none", ini.ReadString("SDE", "missing", "none"));
            Assert.Equal(1521, ini.ReadInt("Database", "port", 0));
            Assert.Equal(7, ini.ReadInt("Database", "missing", 7));

            // This replaces an existing value; the next write creates both a section and a key.
            ini.WriteString("Database", "database", "test");
            ini.WriteString("New", "k", "v");
            Assert.Equal("test", ini.ReadString("Database", "database", ""));
            Assert.Equal("v", ini.ReadString("New", "k", ""));
            Assert.Equal("sde", ini.ReadString("SDE", "uid", ""));
        }

        [Fact]
        public void ReadSectionCutsTheValueAfterTheRawKey()
        {
            // The key is XML-encoded for the result, but its raw length marks where the value starts.
            string path = WriteIni("[Items]\r\nA&B=1\r\nplain=two\r\n");
            IList items = new IniFile(path).ReadSection("Items");

            Assert.Equal(2, items.Count);
            IniFile.SectionCollection first = (IniFile.SectionCollection)items[0];
            // In "A&B=1" the raw key has 3 characters, so the value starts at index 4 and gives
            // "1"; the 7-character encoded name would point past the end of the line.
            Assert.Equal("A&amp;B", first.Name);
            Assert.Equal("1", first.Value);
            Assert.Equal("two", ((IniFile.SectionCollection)items[1]).Value);
        }

        [Fact]
        public void ReadSectionKeepsChineseText()
        {
            // Chinese section names, keys and values come back unchanged.
            IList items = new IniFile(WriteIni("[图层]\r\n名称=给水管线\r\n")).ReadSection("图层");

            IniFile.SectionCollection first = (IniFile.SectionCollection)items[0];
            Assert.Equal("名称", first.Name);
            Assert.Equal("给水管线", first.Value);
        }
    }
}
