// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the stand-in's common base of segments (line, arc, Bezier curve),
// each kept as its end points and handed on as its densified vertices.
using System.Collections.Generic;
using System.Linq;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public abstract class SegmentGeometry : PartGeometry, ISegment
    {
        // The vertices that stand for this segment, from its start to its end.
        internal abstract List<PointClass> Densified();
        internal override IList<List<PointClass>> PartPoints { get { return new List<List<PointClass>> { Densified() }; } }
        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry1Dimension; } }
        internal override esriGeometryType OwnKind { get { return esriGeometryType.esriGeometryPolyline; } }
        internal override NtsGeometry ToNts() { return NtsConvert.Factory.CreateLineString(NtsConvert.Coordinates(Densified(), false)); }
        internal override GeometryBase NewEmpty() { return new PolylineClass(); }
        internal override IEnumerable<PointClass> Vertices { get { return Points; } }
    }
}
