// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IActiveViewEvents_ContentsChangedEventHandler): raised when a view's contents change.
namespace ESRI.ArcGIS.Carto
{
    public delegate void IActiveViewEvents_ContentsChangedEventHandler();
}
