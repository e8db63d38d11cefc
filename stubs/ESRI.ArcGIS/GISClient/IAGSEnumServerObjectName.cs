// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GISClient.IAGSEnumServerObjectName): the services of a server
// connection, one by one; Next gives null after the last. (The other GISClient interfaces are declared
// in the program's own ZenroZo.RalveDex/src/ESRI/ArcGIS/GISClient/ESRI.ArcGIS.GISClient.cs.)
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.GISClient
{
    [ComImport, Guid("9D93E4C2-2E86-4A2B-9C6E-8C4D2F1E7A10"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGSEnumServerObjectName
    {
        IAGSServerObjectName Next();
        void Reset();
    }
}
