// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IPolygon2): polygon, version 2.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    public interface IPolygon2 : IPolygon { }
}
