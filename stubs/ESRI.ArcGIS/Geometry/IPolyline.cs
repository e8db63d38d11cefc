// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IPolyline): a line of one or more paths.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("b1f3b0c4-2a77-4c49-8a0e-6ad1a1f7f301"), CoClass(typeof(PolylineClass))]
    public interface IPolyline : IPolycurve
    {
        void SimplifyNetwork();
    }
}
