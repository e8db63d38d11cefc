// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadCircle): a circle.
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadCircle : AcadEntity, IAcadCircle
    {
        public double[] Center { get; set; }
        public double Radius { get; set; }
    }
}
