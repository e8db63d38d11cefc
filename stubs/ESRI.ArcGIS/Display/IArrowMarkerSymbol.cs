// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IArrowMarkerSymbol / ArrowMarkerSymbolClass): an arrow
// head marker of a length and width (points); drawn plainly as a marker of its colour and length.
namespace ESRI.ArcGIS.Display
{
    public interface IArrowMarkerSymbol : IMarkerSymbol
    {
        double Length { get; set; }
        double Width { get; set; }
        esriArrowMarkerStyle Style { get; set; }
    }

    public class ArrowMarkerSymbolClass : SymbolBase, IArrowMarkerSymbol, IMarkerSymbol
    {
        public ArrowMarkerSymbolClass()
        {
            Color = ColorUtil.FromColor(System.Drawing.Color.Black);
            Length = 8;
            Width = 6;
        }

        public IColor Color { get; set; }

        /// <summary>The size of an arrow marker is its length.</summary>
        public double Size
        {
            get { return Length; }
            set { Length = value; }
        }

        public double Angle { get; set; }
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public esriArrowMarkerStyle Style { get; set; }

        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
