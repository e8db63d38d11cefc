// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IPoint): a point keeping X, Y, Z, M and ID.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("4e53a92c-6c2f-48c8-ba6c-101f12ecee59"), CoClass(typeof(PointClass))]
    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        double M { get; set; }
        int ID { get; set; }
        void PutCoords(double x, double y);
        void QueryCoords(out double x, out double y);
        int Compare(IPoint otherPoint);
    }
}
