// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.Polyline): the class interface of PolylineClass, so that `new Polyline()` makes one.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("5f1e9a24-7b3c-4d8a-9e61-0c2d4b7a8f13"), CoClass(typeof(PolylineClass))]
    public interface Polyline : IPolyline
    {
    }
}
