// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ILineProperties): the offset, dash template and
// decoration of a cartographic or marker line symbol.
namespace ESRI.ArcGIS.Display
{
    public interface ILineProperties
    {
        double Offset { get; set; }
        ITemplate Template { get; set; }
        ILineDecoration LineDecoration { get; set; }
    }
}
