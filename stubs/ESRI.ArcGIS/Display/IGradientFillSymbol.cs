// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IGradientFillSymbol / GradientFillSymbolClass): an area
// filled with the colours of a ramp, in bands across the shape at an angle.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7914E604-C892-11D0-8BB6-080009EE4E41"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGradientFillSymbol : IFillSymbol
    {
        IColorRamp ColorRamp { get; set; }
        double GradientAngle { get; set; }
        double GradientPercentage { get; set; }
        int IntervalCount { get; set; }
        esriGradientFillStyle Style { get; set; }
    }

    public class GradientFillSymbolClass : SymbolBase, IGradientFillSymbol, IFillSymbol
    {
        public GradientFillSymbolClass()
        {
            Outline = new SimpleLineSymbolClass();
            IntervalCount = 5;
            GradientPercentage = 1;
        }

        public IColorRamp ColorRamp { get; set; }
        public double GradientAngle { get; set; }
        public double GradientPercentage { get; set; }
        public int IntervalCount { get; set; }
        public esriGradientFillStyle Style { get; set; }
        public ILineSymbol Outline { get; set; }

        /// <summary>The colour the plain drawing fills with: the middle of the ramp.</summary>
        public IColor Color
        {
            get
            {
                AlgorithmicColorRampClass r = ColorRamp as AlgorithmicColorRampClass;
                return r == null ? null : ColorUtil.FromColor(r.At(0.5));
            }
            set { }
        }

        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
