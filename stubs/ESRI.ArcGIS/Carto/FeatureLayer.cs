// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.FeatureLayer): the class interface of FeatureLayerClass, so
// that `new FeatureLayer()` makes one and `is FeatureLayer` tells plain feature layers from other layers.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("5c3b1e64-8a1f-4d8e-9b7a-2f40c1d6e801"), CoClass(typeof(FeatureLayerClass))]
    public interface FeatureLayer : IGeoFeatureLayer
    {
    }
}
