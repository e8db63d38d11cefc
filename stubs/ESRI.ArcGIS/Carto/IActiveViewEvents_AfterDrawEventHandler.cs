// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IActiveViewEvents_AfterDrawEventHandler): a view has drawn the phase on the display.
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public delegate void IActiveViewEvents_AfterDrawEventHandler(IDisplay Display, esriViewDrawPhase phase);
}
