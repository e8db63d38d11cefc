// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.SimpleRenderer): the class interface of SimpleRendererClass
// (which implements it, so `renderer is SimpleRenderer` tells its kind).
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("4B1C7D2E-8A3F-4C51-9D60-7E2F1A3B4C85"), CoClass(typeof(SimpleRendererClass))]
    public interface SimpleRenderer : ISimpleRenderer, IFeatureRenderer
    {
    }
}
