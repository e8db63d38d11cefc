// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IPolygon4): rings of a polygon as bags.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    public interface IPolygon4 : IPolygon3
    {
        IGeometryBag ExteriorRingBag { get; }
        IGeometryBag get_InteriorRingBag(IRing exteriorRing);
        IGeometryBag ConnectedComponentBag { get; }
        void SimplifyEx(bool splitOverlappingRings, bool removeOverlappingRings, bool mergeOverlappingRings);
    }
}
