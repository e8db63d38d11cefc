// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFeatureBuffer): the values and shape of a new feature.
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureBuffer : IRowBuffer
    {
        IGeometry Shape { get; set; }
    }
}
