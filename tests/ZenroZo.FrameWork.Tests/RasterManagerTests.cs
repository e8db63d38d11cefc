using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;
using ZenroZo.FrameWork;

namespace ZenroZo.FrameWork.Tests
{
    public class RasterManagerTests
    {
        [Fact]
        public void WithoutRasterLayerNamesTheDefaultCatalogsAreLookedFor()
        {
            // Global.RasterLayerName is not set: the manager falls back to its default catalog names
            // (sde.slraster, sde.slcraster); a workspace that has neither gives no catalog and no raster.
            IWorkspaceFactory factory = new InMemoryWorkspaceFactoryClass();
            IWorkspaceName name = factory.Create("", "rastertest" + System.Guid.NewGuid().ToString("N"), null, 0);
            Global.SdeFeatureWorkspace = (IFeatureWorkspace)((IName)name).Open();
            Global.RasterLayerName = null;
            Global.pRasterManager = null;

            RasterManager manager = Global.pRasterManager;

            Assert.Equal(0, manager.RasterData.Count);
            IEnvelope area = new EnvelopeClass();
            area.PutCoords(0, 0, 10, 10);
            Assert.Empty(manager.RasterData.Get(area, "", "sde.slraster"));
        }
    }
}
