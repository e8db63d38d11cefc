// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IStream): a stream objects persist into; the stand-in's
// only stream is MemoryBlobStreamClass.
namespace ESRI.ArcGIS.esriSystem
{
    public interface IStream
    {
    }
}
