// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ISegmentCollection): the segments of a curve.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("b1f3b0c4-2a77-4c49-8a0e-6ad1a1f7f308")]
    public interface ISegmentCollection
    {
        int SegmentCount { get; }
        ISegment get_Segment(int i);
        void QuerySegments(int Index, int count, out ISegment segments);
        void AddSegment(ISegment inSegment, [Optional] ref object before, [Optional] ref object after);
        void AddSegmentCollection(ISegmentCollection segments);
        void SetCircle(IPoint cp, double circleRadius);
        void SetRectangle(IEnvelope inEnvelope);
        IEnumSegment EnumSegments { get; }
    }
}
