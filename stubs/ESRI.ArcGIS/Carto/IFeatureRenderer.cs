// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IFeatureRenderer): picks the symbol a feature is drawn with.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("40A9E88C-5533-11D0-98BE-00805F7CED21"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFeatureRenderer
    {
        ISymbol get_SymbolByFeature(IFeature Feature);
        bool CanRender(IFeatureClass featClass, IDisplay Display);
    }
}
