// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ISimpleMarkerSymbol / SimpleMarkerSymbolClass): a
// circle, square, cross, x or diamond marker, optionally outlined.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7914E5FC-C892-11D0-8BB6-080009EE4E41"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimpleMarkerSymbol : IMarkerSymbol
    {
        esriSimpleMarkerStyle Style { get; set; }
        bool Outline { get; set; }
        IColor OutlineColor { get; set; }
        double OutlineSize { get; set; }
    }

    [ComImport, Guid("7914E5FD-C892-11D0-8BB6-080009EE4E41"), CoClass(typeof(SimpleMarkerSymbolClass))]
    public interface SimpleMarkerSymbol : ISimpleMarkerSymbol { }

    public class SimpleMarkerSymbolClass : SymbolBase, SimpleMarkerSymbol, ISimpleMarkerSymbol, IMarkerSymbol
    {
        public SimpleMarkerSymbolClass()
        {
            Color = ColorUtil.FromColor(System.Drawing.Color.Black);
            Size = 8;
            OutlineColor = ColorUtil.FromColor(System.Drawing.Color.Black);
            OutlineSize = 1;
        }

        public IColor Color { get; set; }
        public double Size { get; set; }
        public double Angle { get; set; }
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public esriSimpleMarkerStyle Style { get; set; }
        public bool Outline { get; set; }
        public IColor OutlineColor { get; set; }
        public double OutlineSize { get; set; }

        /// <summary>
        /// MemberwiseClone is shallow: the clone shares the original's Color and OutlineColor
        /// objects, unlike ArcGIS, whose symbol clone copies them.
        /// </summary>
        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
