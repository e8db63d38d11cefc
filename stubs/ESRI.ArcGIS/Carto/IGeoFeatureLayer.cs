// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IGeoFeatureLayer): a feature layer drawn with a renderer.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("E156D7E5-22AF-11D3-9F99-00C04F6BC78E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGeoFeatureLayer : IFeatureLayer
    {
        IFeatureRenderer Renderer { get; set; }
        bool DisplayAnnotation { get; set; }
        ESRI.ArcGIS.Geodatabase.IFeatureClass DisplayFeatureClass { get; }
        IAnnotateLayerPropertiesCollection AnnotationProperties { get; set; }
    }
}
