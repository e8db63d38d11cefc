// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IPointCollection): the vertices of a geometry.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("b1f3b0c4-2a77-4c49-8a0e-6ad1a1f7f307")]
    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
        void UpdatePoint(int i, IPoint p);
        void QueryPoint(int i, IPoint p);
        void AddPoint(IPoint inPoint, [Optional] ref object before, [Optional] ref object after);
        void AddPointCollection(IPointCollection newPoints);
        void AddPoints(int Count, ref IPoint newPoints);
        void RemovePoints(int index, int count);
        void SetPointCollection(IPointCollection newPoints);
    }
}
