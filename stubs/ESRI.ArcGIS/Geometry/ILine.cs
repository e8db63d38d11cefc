// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ILine): a straight line segment.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("b1f3b0c4-2a77-4c49-8a0e-6ad1a1f7f30a"), CoClass(typeof(LineClass))]
    public interface ILine : ISegment
    {
        double Angle { get; }
        void PutCoords(IPoint from, IPoint to);
        void QueryCoords(IPoint from, IPoint to);
    }
}
