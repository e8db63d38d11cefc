// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IStyleGalleryStorage): the style files a gallery reads.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("AC0E982A-91CB-11D1-8813-080009EC732A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStyleGalleryStorage
    {
        void AddFile(string Path);
        void RemoveFile(string Path);
        int FileCount { get; }
        string get_File(int index);
    }
}
