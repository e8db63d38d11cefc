// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IClone): copying an object.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    [ComImport, Guid("9BFF8AEB-E415-11D0-943C-080009EEBECB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClone
    {
        IClone Clone();
        void Assign(IClone src);
        bool IsEqual(IClone other);
        bool IsIdentical(IClone other);
    }
}
