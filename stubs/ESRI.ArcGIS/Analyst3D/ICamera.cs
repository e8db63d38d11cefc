// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Analyst3D.ICamera): the observer of a 3D viewer (no 3D engine here; members added as callers need them).
namespace ESRI.ArcGIS.Analyst3D
{
    public interface ICamera
    {
    }
}
