// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IPath): a part of a polyline.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("b1f3b0c4-2a77-4c49-8a0e-6ad1a1f7f305"), CoClass(typeof(PathClass))]
    public interface IPath : ICurve
    {
        void Smooth(double maxAllowableOffset);
    }
}
