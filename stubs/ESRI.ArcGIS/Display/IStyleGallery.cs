// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IStyleGallery): the symbols of the style files added
// to a gallery, by symbol class and category.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("AC0E9829-91CB-11D1-8813-080009EC732A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStyleGallery
    {
        IEnumStyleGalleryItem get_Items(string ClassName, string styleSet, string Category);
        void Clear();
        int ClassCount { get; }
        IStyleGalleryClass get_Class(int index);
    }
}
