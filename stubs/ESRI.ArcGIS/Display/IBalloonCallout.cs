// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IBalloonCallout / BalloonCalloutClass): a callout drawn as
// a filled balloon (rectangle, rounded rectangle or oval) behind the text, pointing at its anchor point.
namespace ESRI.ArcGIS.Display
{
    public interface IBalloonCallout : ICallout
    {
        esriBalloonCalloutStyle Style { get; set; }
        IFillSymbol Symbol { get; set; }
    }

    public class BalloonCalloutClass : IBalloonCallout, ICallout, ITextBackground
    {
        public BalloonCalloutClass()
        {
            Style = esriBalloonCalloutStyle.esriBCSRoundedRectangle;
            ISimpleFillSymbol fill = new SimpleFillSymbolClass();
            fill.Color = ColorUtil.FromColor(System.Drawing.Color.White);
            Symbol = fill;
        }

        public ESRI.ArcGIS.Geometry.IPoint AnchorPoint { get; set; }
        public double LeaderTolerance { get; set; }
        public esriBalloonCalloutStyle Style { get; set; }
        public IFillSymbol Symbol { get; set; }
        public ITextSymbol TextSymbol { get; set; }
    }
}
