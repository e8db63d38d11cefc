// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IEnumNameEdit): adds name objects to a names enumerator.
namespace ESRI.ArcGIS.esriSystem
{
    public interface IEnumNameEdit
    {
        void Add(IName Name);
    }
}
