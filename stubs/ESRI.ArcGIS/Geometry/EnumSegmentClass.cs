// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IEnumSegment implementation): the segments of a geometry one by one,
// null at the end.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geometry
{
    public class EnumSegmentClass : IEnumSegment
    {
        readonly IList<List<PointClass>> parts;
        readonly ISpatialReference sr;
        int part, seg;
        internal EnumSegmentClass(IList<List<PointClass>> parts, ISpatialReference sr) { this.parts = parts; this.sr = sr; }
        public void Next(out ISegment outSegment, ref int partIndex, ref int segmentIndex)
        {
            while (part < parts.Count && seg >= parts[part].Count - 1) { part++; seg = 0; }
            if (part >= parts.Count) { outSegment = null; return; }
            // This is always a LineClass here, whereas real ArcGIS yields each stored segment,
            // including circular arcs and Bezier curves.
            var l = new LineClass();
            l.PutCoords(parts[part][seg], parts[part][seg + 1]);
            l.SpatialReference = sr;
            outSegment = l;
            partIndex = part; segmentIndex = seg;
            seg++;
        }
        public void Reset() { part = 0; seg = 0; }
    }
}
