// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcPolylineType): the kind of a (heavy) polyline: plain vertices with bulges, or a fitted/spline curve.
namespace Autodesk.AutoCAD.Interop.Common
{
    public enum AcPolylineType
    {
        acSimplePoly = 0,
        acFitCurvePoly = 1,
        acQuadSplinePoly = 2,
        acCubicSplinePoly = 3
    }
}
