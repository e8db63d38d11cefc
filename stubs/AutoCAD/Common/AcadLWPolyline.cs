// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadLWPolyline): a lightweight polyline: flat x,y vertex pairs, a bulge and widths per segment.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadLWPolyline : AcadEntity, IAcadLWPolyline
    {
        private readonly Dictionary<int, double> m_bulges = new Dictionary<int, double>();

        public double[] Coordinates { get; set; }
        public bool Closed { get; set; }
        public bool LinetypeGeneration { get; set; }

        public void SetBulge(int Index, double bulge) { m_bulges[Index] = bulge; }

        public double GetBulge(int Index)
        {
            double b;
            return m_bulges.TryGetValue(Index, out b) ? b : 0;
        }

        public void SetWidth(int SegmentIndex, double StartWidth, double EndWidth) { }
    }
}
