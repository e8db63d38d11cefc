using System.Linq;
using ESRI.ArcGIS.Carto;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;

namespace DataVersionManager.Tests
{
    /// <summary>
    /// DCIDataVersionManager as 023's 打开默认地图 calls it after loading the default map, from the program's start: the
    /// map's versioned layers (the sample's, with STARTTIME and ENDTIME) show the current data (start time at or before
    /// the server time, end time after it) and the clause is kept for the queries of the other parts.
    /// </summary>
    public class DataVersionManagerTests
    {
        [Fact]
        public void OpenDefaultMap_FiltersTheVersionedLayersToTheCurrentData()
        {
            MainForm form = ProgramStart.Start();
            try
            {
                UserInput user = new UserInput(form);
                user.Ribbon("打开默认地图");

                IFeatureLayer pipes = Enumerable.Range(0, user.Map.LayerCount).Select(i => user.Map.get_Layer(i)).OfType<IFeatureLayer>().Single(l => l.Name == "给水管点");
                string where = ((IFeatureLayerDefinition)pipes).DefinitionExpression;
                Assert.Equal(where, Global.CurVersionWhereClause);
                Assert.Matches(@"^STARTTIME <= '\d{14}' AND ENDTIME > '\d{14}'$", where);
                Assert.Equal(8, pipes.FeatureClass.FeatureCount(null));
            }
            finally { ProgramStart.Close(form); }
        }
    }
}
