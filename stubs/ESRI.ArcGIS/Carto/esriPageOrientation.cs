// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.esriPageOrientation): a page's orientation.
namespace ESRI.ArcGIS.Carto
{
    public enum esriPageOrientation
    {
        esriPageOrientationPortrait = 1,
        esriPageOrientationLandscape = 2
    }
}
