// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.IAcadLWPolyline): a lightweight polyline as the interface the callers cast to: flat x,y vertex pairs, closed flag, bulges.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface IAcadLWPolyline
    {
        double[] Coordinates { get; set; }
        bool Closed { get; set; }
        double GetBulge(int Index);
    }
}
