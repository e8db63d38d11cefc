// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.esriArcOrientation): which way an arc runs from its start to its end.
namespace ESRI.ArcGIS.Geometry
{
    public enum esriArcOrientation
    {
        esriArcClockwise = 0,
        esriArcCounterClockwise = 1,
        esriArcMinor = 2,
        esriArcMajor = 3
    }
}
