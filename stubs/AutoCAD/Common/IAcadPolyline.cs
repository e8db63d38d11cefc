// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.IAcadPolyline): a (heavy) polyline: flat x,y,z vertex triples, bulges, closed flag and kind.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface IAcadPolyline
    {
        object Coordinates { get; set; }
        bool Closed { get; set; }
        AcPolylineType Type { get; set; }
        double GetBulge(int Index);
    }
}
