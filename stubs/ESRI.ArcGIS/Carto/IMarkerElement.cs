// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IMarkerElement / MarkerElementClass): a point graphic.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("8D9F0F1D-3C8F-11D1-87F2-0000F8751720"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMarkerElement
    {
        IMarkerSymbol Symbol { get; set; }
    }

    public class MarkerElementClass : ElementBase, IMarkerElement
    {
        public IMarkerSymbol Symbol { get; set; } = new SimpleMarkerSymbolClass();

        protected override ISymbol DrawSymbol
        {
            get { return Symbol as ISymbol; }
        }
    }
}
