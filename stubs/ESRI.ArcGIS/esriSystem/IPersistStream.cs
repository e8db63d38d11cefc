// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IPersistStream): an object that writes itself into a
// stream and reads itself back.
namespace ESRI.ArcGIS.esriSystem
{
    public interface IPersistStream
    {
        void Save(IStream pstm, int fClearDirty);
        void Load(IStream pstm);
    }
}
