using Xunit;
using ZenroZo.Utility;

namespace ZenroZo.Utility.Tests
{
    [Collection("db")]
    public class SysValueSetTests
    {
        [Fact]
        public void ReadsAndWritesSettingsOfTheSysvaluesetTable()
        {
            TestDb.Open(
                "create table sysvalueset (keyname varchar(50), mvalue varchar(200))",
                "insert into sysvalueset values ('RoadLayerName', 'SDE.ROAD')");

            Assert.Equal("SDE.ROAD", OperateSysValueSetClass.get_SysValueSet("RoadLayerName"));
            Assert.Equal("", OperateSysValueSetClass.get_SysValueSet("Missing"));

            Assert.True(OperateSysValueSetClass.set_SysValueSet("AnnoSign", "O'ZJ"));
            Assert.Equal("O'ZJ", OperateSysValueSetClass.get_SysValueSet("AnnoSign"));
            Assert.Equal(2, OperateSysValueSetClass.get_allItems().Length);
        }
    }
}
