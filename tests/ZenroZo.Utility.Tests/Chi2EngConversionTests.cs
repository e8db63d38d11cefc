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

                Assert.Equal("给水管线", conv.GetChiLayerName("SSLINE_QDGX"));
                Assert.Equal("TRLINE_QDGX", conv.GetEngLayerName("燃气管线", ""));
                Assert.Equal("2", conv.GetDatabaseIdFromLayerFullName("LRCL"));
                // The sample's field names are the standard names: each maps to itself; an unknown field keeps its name.
                Assert.Equal("起点高程", conv.GetS2UserDataFieldName("起点高程", "SSLINE_QDGX"));
                Assert.Equal("起点高程", conv.GetS2UserDataFieldName("起点高程", "SSLINE", "1"));
                Assert.Equal("不存在", conv.GetS2UserDataFieldName("不存在", "SSLINE_QDGX"));
                Assert.Equal("RQ", conv.GetPipeParentCode("TRLINE_QDGX"));
                Assert.True(conv.isPipeLine("SSLINE_QDGX"));
                Assert.False(conv.isPipeLine("SSPOINT_QDGX"));
                Assert.False(conv.isPipeLine("LRCL"));
                Assert.Equal("UNKNOWN", conv.GetChiLayerName("UNKNOWN"));
            }
            finally { ProgramStart.Close(form); }
        }
    }
}
