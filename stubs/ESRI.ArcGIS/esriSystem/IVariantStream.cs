// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IVariantStream): a stream of values read back in the order
// they were written.
namespace ESRI.ArcGIS.esriSystem
{
    public interface IVariantStream
    {
        object Read();
        void Write(object Value);
    }
}
