// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.esriGeometryDimension): topological dimension of a result.
namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryDimension
    {
        esriGeometryNoDimension = 0, esriGeometry0Dimension = 1, esriGeometry1Dimension = 2,
        esriGeometry2Dimension = 4, esriGeometry25Dimension = 5, esriGeometry3Dimension = 6
    }
}
