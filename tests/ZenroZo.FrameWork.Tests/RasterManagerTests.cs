using Elredex.Pipe.PipeCheck;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace ZenroZo.FrameWork.Tests
{
    public class RasterManagerTests
    {
        [Fact]
        public void WithoutRasterLayerNamesTheDefaultCatalogsAreLookedFor()
        {
            // From the program's start (its SDE workspace, no raster layer names set): the manager falls back to its
            // default catalog names (sde.slraster, sde.slcraster); the sample SDE data has neither, so no raster.
            MainForm form = ProgramStart.Start();
            try
            {
                RasterManager manager = Global.pRasterManager;

                Assert.Equal(0, manager.RasterData.Count);
                IEnvelope area = new EnvelopeClass();
                area.PutCoords(40000, 30000, 40400, 30400);
                Assert.Empty(manager.RasterData.Get(area, "", "sde.slraster"));
            }
            finally { ProgramStart.Close(form); }
        }
    }
}
