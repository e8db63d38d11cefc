// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IMapFrame): the page layout element that shows a map.
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IMapFrame
    {
        IMap Map { get; }
        IEnvelope MapBounds { get; }
    }
}
