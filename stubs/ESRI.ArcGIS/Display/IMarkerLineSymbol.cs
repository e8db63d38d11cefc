// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IMarkerLineSymbol / MarkerLineSymbolClass): a line of
// repeated markers along a template; drawn plainly as a line of its colour and width.
namespace ESRI.ArcGIS.Display
{
    public interface IMarkerLineSymbol : ILineSymbol
    {
        IMarkerSymbol MarkerSymbol { get; set; }
    }

    public class MarkerLineSymbolClass : SymbolBase, IMarkerLineSymbol, ILineSymbol, ILineProperties
    {
        public MarkerLineSymbolClass()
        {
            MarkerSymbol = new SimpleMarkerSymbolClass();
            Width = 1;
        }

        public IMarkerSymbol MarkerSymbol { get; set; }

        /// <summary>The colour of the marker.</summary>
        public IColor Color
        {
            get { return MarkerSymbol == null ? null : MarkerSymbol.Color; }
            set { if (MarkerSymbol != null) MarkerSymbol.Color = value; }
        }

        public double Width { get; set; }
        public double Offset { get; set; }
        public ITemplate Template { get; set; }
        public ILineDecoration LineDecoration { get; set; }

        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
