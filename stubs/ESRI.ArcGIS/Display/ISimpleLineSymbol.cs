// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ISimpleLineSymbol / SimpleLineSymbolClass): a solid or
// dashed line.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7914E5FE-C892-11D0-8BB6-080009EE4E41"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimpleLineSymbol : ILineSymbol
    {
        esriSimpleLineStyle Style { get; set; }
    }

    [ComImport, Guid("7914E600-C892-11D0-8BB6-080009EE4E41"), CoClass(typeof(SimpleLineSymbolClass))]
    public interface SimpleLineSymbol : ISimpleLineSymbol { }

    public class SimpleLineSymbolClass : SymbolBase, SimpleLineSymbol, ISimpleLineSymbol, ILineSymbol
    {
        public SimpleLineSymbolClass()
        {
            Color = ColorUtil.FromColor(System.Drawing.Color.Black);
            Width = 1;
        }

        public IColor Color { get; set; }
        public double Width { get; set; }
        public esriSimpleLineStyle Style { get; set; }

        /// <summary>
        /// MemberwiseClone is shallow: the clone shares the original's Color object, unlike ArcGIS,
        /// whose symbol clone copies it.
        /// </summary>
        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
