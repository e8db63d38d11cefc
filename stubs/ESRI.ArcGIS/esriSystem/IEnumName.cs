// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IEnumName): an enumeration of name objects.
namespace ESRI.ArcGIS.esriSystem
{
    public interface IEnumName
    {
        IName Next();
        void Reset();
    }
}
