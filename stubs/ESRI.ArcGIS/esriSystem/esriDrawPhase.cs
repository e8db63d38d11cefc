// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.esriDrawPhase): the phase a layer is asked to draw.
namespace ESRI.ArcGIS.esriSystem
{
    public enum esriDrawPhase
    {
        esriDPGeography = 1,
        esriDPAnnotation = 2,
        esriDPSelection = 4
    }
}
