// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IPolygon): an area of one or more rings.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("b1f3b0c4-2a77-4c49-8a0e-6ad1a1f7f303"), CoClass(typeof(PolygonClass))]
    public interface IPolygon : IPolycurve
    {
        int ExteriorRingCount { get; }
        void Close();
        void SimplifyPreserveFromTo();
    }
}
