// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadPolyline): a (heavy) polyline entity: flat x,y,z vertex triples, a bulge per segment, closed flag and kind.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadPolyline : AcadEntity, IAcadPolyline
    {
        private readonly Dictionary<int, double> m_bulges = new Dictionary<int, double>();

        public object Coordinates { get; set; }
        public bool Closed { get; set; }
        public AcPolylineType Type { get; set; }

        public void SetBulge(int Index, double bulge) { m_bulges[Index] = bulge; }

        public double GetBulge(int Index)
        {
            double b;
            return m_bulges.TryGetValue(Index, out b) ? b : 0;
        }
    }
}
