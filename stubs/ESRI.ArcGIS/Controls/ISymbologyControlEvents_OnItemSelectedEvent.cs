// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ISymbologyControlEvents_OnItemSelectedEvent): arguments of
// the symbology control event of that name: the style gallery item selected.
namespace ESRI.ArcGIS.Controls
{
    public class ISymbologyControlEvents_OnItemSelectedEvent
    {
        public object styleGalleryItem;
        public ISymbologyControlEvents_OnItemSelectedEvent(object styleGalleryItem)
        {
            this.styleGalleryItem = styleGalleryItem;
        }
    }
}
