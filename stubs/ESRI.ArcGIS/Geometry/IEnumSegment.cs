// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IEnumSegment): the segments of a geometry one by one, with their part and index.
namespace ESRI.ArcGIS.Geometry
{
    public interface IEnumSegment
    {
        void Next(out ISegment outSegment, ref int partIndex, ref int segmentIndex);
        void Reset();
    }
}
