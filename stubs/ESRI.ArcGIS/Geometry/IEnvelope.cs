// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IEnvelope): an axis-aligned rectangle.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// `new IEnvelope()` makes an EnvelopeClass here, unlike the engine, whose IEnvelope also has
    /// members such as Depth.
    /// </summary>
    [ComImport, Guid("6b1f4f35-54c8-4c0b-9a42-93b7e8a8c1d2"), CoClass(typeof(EnvelopeClass))]
    public interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
        double ZMin { get; set; }
        double ZMax { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        IPoint LowerLeft { get; set; }
        IPoint LowerRight { get; set; }
        IPoint UpperLeft { get; set; }
        IPoint UpperRight { get; set; }
        void PutCoords(double XMin, double YMin, double XMax, double YMax);
        void QueryCoords(out double XMin, out double YMin, out double XMax, out double YMax);
        void Expand(double dx, double dy, bool asRatio);
        void Union(IEnvelope inEnvelope);
        void Intersect(IEnvelope inEnvelope);
        void CenterAt(IPoint p);
        void Offset(double X, double Y);
        void Centroid_get(out double x, out double y);
    }
}
