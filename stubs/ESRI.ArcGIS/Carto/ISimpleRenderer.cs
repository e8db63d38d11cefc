// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ISimpleRenderer / SimpleRendererClass): one symbol for every feature.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("F3435801-5779-11D0-98BF-00805F7CED21"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimpleRenderer
    {
        ISymbol Symbol { get; set; }
        string Label { get; set; }
        string Description { get; set; }
    }

    public class SimpleRendererClass : ISimpleRenderer, IFeatureRenderer, SimpleRenderer
    {
        public ISymbol Symbol { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }

        public ISymbol get_SymbolByFeature(IFeature Feature)
        {
            return Symbol;
        }

        public bool CanRender(IFeatureClass featClass, IDisplay Display)
        {
            return featClass != null;
        }
    }
}
