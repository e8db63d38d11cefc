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
                Assert.Equal("ROAD", OperateSysValueSetClass.get_SysValueSet("RoadLayerName"));
                Assert.Equal("", OperateSysValueSetClass.get_SysValueSet("Missing"));

                Assert.True(OperateSysValueSetClass.set_SysValueSet("RoadLayerName", "O'ROAD"));
                Assert.Equal("O'ROAD", OperateSysValueSetClass.get_SysValueSet("RoadLayerName"));
            }
            finally
            {
                OperateSysValueSetClass.set_SysValueSet("RoadLayerName", "ROAD");
                ProgramStart.Close(form);
            }
        }
    }
}
