// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.IAcadCircle): a circle as the interface the callers cast to: centre (x,y,z) and radius.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface IAcadCircle
    {
        double[] Center { get; set; }
        double Radius { get; set; }
    }
}
