// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadPoint): a point entity.
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadPoint : AcadEntity
    {
        public double[] Coordinates { get; set; }
    }
}
