// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ISimpleFillSymbol / SimpleFillSymbolClass): a solid,
// hatched or hollow fill with an outline.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7914E601-C892-11D0-8BB6-080009EE4E41"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimpleFillSymbol : IFillSymbol
    {
        esriSimpleFillStyle Style { get; set; }
    }

    [ComImport, Guid("7914E602-C892-11D0-8BB6-080009EE4E41"), CoClass(typeof(SimpleFillSymbolClass))]
    public interface SimpleFillSymbol : ISimpleFillSymbol { }

    public class SimpleFillSymbolClass : SymbolBase, SimpleFillSymbol, ISimpleFillSymbol, IFillSymbol
    {
        public SimpleFillSymbolClass()
        {
            Color = ColorUtil.FromColor(System.Drawing.Color.FromArgb(210, 210, 210));
            Outline = new SimpleLineSymbolClass();
        }

        public IColor Color { get; set; }
        public ILineSymbol Outline { get; set; }
        public esriSimpleFillStyle Style { get; set; }

        /// <summary>
        /// MemberwiseClone is shallow: the clone shares the original's Color and Outline objects,
        /// unlike ArcGIS, whose symbol clone copies them.
        /// </summary>
        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
