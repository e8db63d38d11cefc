// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ILegendItem2): one layer's legend entry: its layer and the
// graphics it builds for a display and legend format.
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface ILegendItem2 : ILegendItem
    {
        ILayer Layer { get; set; }
        void CreateGraphics(IDisplay Display, ILegendFormat pLegendFormat);
        IEnumElement Graphics { get; }
    }
}
