// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriIPictureType): the kind of picture file a picture
// symbol is read from.
namespace ESRI.ArcGIS.Display
{
    public enum esriIPictureType
    {
        esriIPictureBitmap = 0,
        esriIPictureEMF = 1
    }
}
