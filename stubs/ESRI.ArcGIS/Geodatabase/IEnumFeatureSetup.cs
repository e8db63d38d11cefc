// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumFeatureSetup): what an enumeration of features fetches.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumFeatureSetup
    {
        bool AllFields { get; set; }
    }
}
