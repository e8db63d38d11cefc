// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ICartographicLineSymbol / CartographicLineSymbolClass): a
// line with caps, joins, a dash template and decorations; drawn plainly as a line of its colour and width.
namespace ESRI.ArcGIS.Display
{
    public interface ICartographicLineSymbol : ILineSymbol
    {
        esriLineCapStyle Cap { get; set; }
        esriLineJoinStyle Join { get; set; }
        double MiterLimit { get; set; }
    }

    public class CartographicLineSymbolClass : SymbolBase, ICartographicLineSymbol, ILineSymbol, ILineProperties
    {
        public CartographicLineSymbolClass()
        {
            Color = ColorUtil.FromColor(System.Drawing.Color.Black);
            Width = 1;
        }

        public IColor Color { get; set; }
        public double Width { get; set; }
        public esriLineCapStyle Cap { get; set; }
        public esriLineJoinStyle Join { get; set; }
        public double MiterLimit { get; set; }
        public double Offset { get; set; }
        public ITemplate Template { get; set; }
        public ILineDecoration LineDecoration { get; set; }

        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
