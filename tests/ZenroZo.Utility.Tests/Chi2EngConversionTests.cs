using System.Collections.Generic;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.Utility;

namespace ZenroZo.Utility.Tests
{
    public class Chi2EngConversionTests
    {
        [Fact]
        public void ConvertsLayerAndFieldNamesFromTheSystemTables()
        {
            // The shipped system tables (layerlist, fieldlist, pipekind of the sample SDE data), read through the
            // connection that the program's start makes.
            MainForm form = ProgramStart.Start();
            try
            {
                Chi2EngConversion conv = Chi2EngConversion.GetInstance;

                Assert.Equal("给水管线", conv.GetChiLayerName("JSLINE_GX"));
                Assert.Equal("RQLINE_GX", conv.GetEngLayerName("燃气管线", ""));
                Assert.Equal("2", conv.GetDatabaseIdFromLayerFullName("ROAD"));
                // The sample's field names are the standard names: each maps to itself; an unknown field keeps its name.
                Assert.Equal("起点高程", conv.GetS2UserDataFieldName("起点高程", "JSLINE_GX"));
                Assert.Equal("起点高程", conv.GetS2UserDataFieldName("起点高程", "JSLINE", "1"));
                Assert.Equal("不存在", conv.GetS2UserDataFieldName("不存在", "JSLINE_GX"));
                Assert.Equal("RQ", conv.GetPipeParentCode("RQLINE_GX"));
                Assert.True(conv.isPipeLine("JSLINE_GX"));
                Assert.False(conv.isPipeLine("JSPOINT_GX"));
                Assert.False(conv.isPipeLine("ROAD"));
                Assert.Equal("UNKNOWN", conv.GetChiLayerName("UNKNOWN"));
            }
            finally { ProgramStart.Close(form); }
        }
    }
}
