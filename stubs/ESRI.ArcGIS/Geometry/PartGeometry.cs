// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the stand-in's common base of a single part (path or ring).
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geometry
{
    public abstract class PartGeometry : CurveGeometry
    {
        internal readonly List<PointClass> Points = new List<PointClass>();
        internal override IList<List<PointClass>> PartPoints { get { return new List<List<PointClass>> { Points }; } }
        internal override List<PointClass> PartForAdd(bool newPart) { return Points; }
        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry1Dimension; } }
        public override void SetEmpty() { Points.Clear(); }
        internal override void Assign(GeometryBase other)
        {
            var src = ((CurveGeometry)other).PartPoints.SelectMany(p => p).Select(p => p.CopyPoint()).ToList();
            Points.Clear(); Points.AddRange(src);
        }
    }
}
