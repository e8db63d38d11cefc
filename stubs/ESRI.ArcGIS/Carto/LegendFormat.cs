// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.LegendFormat): the class interface of LegendFormatClass,
// so that `new LegendFormat()` makes one.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("3E1B6A2C-5F0D-4B8E-9A47-1C2D3E4F5A61"), CoClass(typeof(LegendFormatClass))]
    public interface LegendFormat : ILegendFormat
    {
    }
}
