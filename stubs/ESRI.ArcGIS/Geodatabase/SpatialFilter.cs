// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.SpatialFilter): the class interface of SpatialFilterClass, so that `new SpatialFilter()` makes one.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport, Guid("8d3c2b71-5e4a-4f19-a6c0-2b7e91d4f3a2"), CoClass(typeof(SpatialFilterClass))]
    public interface SpatialFilter : ISpatialFilter
    {
    }
}
