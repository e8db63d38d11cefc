// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IPersistVariant): an object that saves itself to and loads
// itself from a variant stream.
namespace ESRI.ArcGIS.esriSystem
{
    public interface IPersistVariant
    {
        UID ID { get; }
        void Load(IVariantStream Stream);
        void Save(IVariantStream Stream);
    }
}
