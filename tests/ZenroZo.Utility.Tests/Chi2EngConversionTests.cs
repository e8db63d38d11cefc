using System.Collections.Generic;
using Xunit;
using ZenroZo.Utility;

namespace ZenroZo.Utility.Tests
{
    [Collection("db")]
    public class Chi2EngConversionTests
    {
        [Fact]
        public void ConvertsLayerAndFieldNamesFromTheSystemTables()
        {
            TestDb.Open(
                "create table layerlist (LAYERFULLNAME varchar(50), LAYERENGNAME varchar(50), LAYERCHNNAME varchar(50), DATABASEID varchar(10), TYPE varchar(2), ISNETPIPE varchar(5))",
                "insert into layerlist values ('JSLINE_GX', 'JSLINE', '给水管线', '1', 'L', 'TRUE')",
                "insert into layerlist values ('JSPOINT_GX', 'JSPOINT', '给水管点', '1', 'P', 'FALSE')",
                "create table fieldlist (LAYERENGNAME varchar(50), DATABASEID varchar(10), FIELDENGNAME varchar(50), FIELDCHNNAME varchar(50), STDFIELDNAME varchar(50))",
                "insert into fieldlist values ('JSLINE', '1', 'QDGC', '起点高程', '起点高程')",
                "create table pipekind (LAYERFULLNAME varchar(50), PIPEKIND varchar(20), PIPEKINDCODE varchar(10), PARENTKINDE varchar(20), PARENTCODE varchar(10))",
                "insert into pipekind values ('JSLINE_GX', '给水', 'JS', '给水', 'JS')",
                "insert into pipekind values ('JSPOINT_GX', '给水', 'JS', '给水', 'JS')");
            Chi2EngConversion conv = new Chi2EngConversion();

            Assert.Equal("给水管线", conv.GetChiLayerName("JSLINE_GX"));
            Assert.Equal("JSLINE_GX", conv.GetEngLayerName("给水管线", ""));
            Assert.Equal("1", conv.GetDatabaseIdFromLayerFullName("JSLINE_GX"));
            // The standard field name comes back as the user's data field name, by full name or by
            // English name and sub-database; a field the table does not know keeps its name.
            Assert.Equal("QDGC", conv.GetS2UserDataFieldName("起点高程", "JSLINE_GX"));
            Assert.Equal("QDGC", conv.GetS2UserDataFieldName("起点高程", "JSLINE", "1"));
            Assert.Equal("终点高程", conv.GetS2UserDataFieldName("终点高程", "JSLINE_GX"));
            Assert.Equal("起点高程", conv.GetChiFieldName("QDGC", "JSLINE_GX"));
            Assert.Equal("JS", conv.GetPipeParentCode("JSLINE_GX"));
            Assert.True(conv.isPipeLine("JSLINE_GX"));
            Assert.False(conv.isPipeLine("JSPOINT_GX"));
            Assert.Equal(new List<string> { "JSLINE_GX" }, conv.GetFilterCheckLayerName("ISNETPIPE"));
            Assert.Equal("UNKNOWN", conv.GetChiLayerName("UNKNOWN"));
        }
    }
}
