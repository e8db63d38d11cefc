// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.esriNetworkType): the kinds of networks.
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriNetworkType
    {
        esriNTUtilityNetwork = 1,
        esriNTStreetNetwork = 2
    }
}
