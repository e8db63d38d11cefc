// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ILineElement / LineElementClass): a line graphic.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("8D9F0F1C-3C8F-11D1-87F2-0000F8751720"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILineElement
    {
        ILineSymbol Symbol { get; set; }
    }

    public class LineElementClass : ElementBase, ILineElement, LineElement
    {
        public ILineSymbol Symbol { get; set; } = new SimpleLineSymbolClass();

        protected override ISymbol DrawSymbol
        {
            get { return Symbol as ISymbol; }
        }
    }
}
