// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IStyleGalleryClass): a class of symbols in a style
// gallery ("Marker Symbols", "Line Symbols", ...), known by its name.
namespace ESRI.ArcGIS.Display
{
    public interface IStyleGalleryClass
    {
        string Name { get; }
    }

    /// <summary>The class of a gallery's items named by the items' "class" attribute.</summary>
    internal class NamedStyleGalleryClass : IStyleGalleryClass
    {
        internal NamedStyleGalleryClass(string name) { Name = name; }
        public string Name { get; private set; }
    }
}
