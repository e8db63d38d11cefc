// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IStyleGalleryItem / ServerStyleGalleryItemClass): a named
// symbol of a style, in a category.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("AC0E9827-91CB-11D1-8813-080009EC732A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStyleGalleryItem
    {
        string Name { get; set; }
        string Category { get; set; }
        object Item { get; set; }
        int ID { get; }
    }

    public class ServerStyleGalleryItemClass : IStyleGalleryItem
    {
        public string Name { get; set; }
        public string Category { get; set; }
        public object Item { get; set; }
        public int ID { get; internal set; }
    }
}
