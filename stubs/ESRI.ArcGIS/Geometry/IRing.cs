// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IRing): a closed part of a polygon.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("b1f3b0c4-2a77-4c49-8a0e-6ad1a1f7f306"), CoClass(typeof(RingClass))]
    public interface IRing : ICurve
    {
        void Close();
        bool IsExterior { get; }
    }
}
