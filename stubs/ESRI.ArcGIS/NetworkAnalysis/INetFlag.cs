// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.INetFlag): a flag on a network element, named by its user class, feature and sub-part.
namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface INetFlag
    {
        int UserClassID { get; set; }
        int UserID { get; set; }
        int UserSubID { get; set; }
    }
}
