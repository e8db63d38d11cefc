// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.INorthArrow): a north arrow map surround: colour, size
// (points) and calibration angle (degrees).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface INorthArrow
    {
        IColor Color { get; set; }
        double Size { get; set; }
        double CalibrationAngle { get; set; }
    }
}
