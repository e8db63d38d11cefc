// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadArc): a circular arc (angles in radians).
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadArc : AcadEntity
    {
        public double[] Center { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
    }
}
