// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.UniqueValueRenderer): the class interface of
// UniqueValueRendererClass (which implements it, so `renderer is UniqueValueRenderer` tells its kind).
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("4B1C7D2E-8A3F-4C51-9D60-7E2F1A3B4C84"), CoClass(typeof(UniqueValueRendererClass))]
    public interface UniqueValueRenderer : IUniqueValueRenderer, IFeatureRenderer
    {
    }
}
