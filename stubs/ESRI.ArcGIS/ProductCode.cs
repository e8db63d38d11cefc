// Stand-in for ArcGIS Engine (ESRI.ArcGIS.ProductCode): the runtimes RuntimeManager.Bind can bind to.
namespace ESRI.ArcGIS
{
    public enum ProductCode
    {
        Engine = 0,
        Desktop = 1,
        Server = 2,
        EngineOrDesktop = 3
    }
}
