// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ISegment): a segment of a curve.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    public interface ISegment : ICurve
    {
    }
}
