/*
 * Starts the program so its database connection exists, reads a shipped setting and a missing one,
 * writes a value with an apostrophe and reads it back, and in finally restores the setting and
 * closes the program.
 */
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.Utility;

namespace ZenroZo.Utility.Tests
{
    public class SysValueSetTests
    {
        [Fact]
        public void ReadsAndWritesSettingsOfTheSysvaluesetTable()
        {
            // The shipped settings, through the connection that the program's start makes.
            MainForm form = ProgramStart.Start();
            try
            {
                Assert.Equal("LRCL", OperateSysValueSetClass.get_SysValueSet("RoadLayerName"));
                // A missing key returns an empty string, not null or an exception.
                Assert.Equal("", OperateSysValueSetClass.get_SysValueSet("Missing"));

                // The apostrophe checks that the value is stored and read back unchanged.
                Assert.True(OperateSysValueSetClass.set_SysValueSet("RoadLayerName", "O'LRCL"));
                Assert.Equal("O'LRCL", OperateSysValueSetClass.get_SysValueSet("RoadLayerName"));
            }
            finally
            {
                OperateSysValueSetClass.set_SysValueSet("RoadLayerName", "LRCL");
                ProgramStart.Close(form);
            }
        }
    }
}
