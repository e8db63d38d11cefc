// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IAnchorPoint / AnchorPointClass): a marker drawn at a point of a
// display (the snapped point), moved by MoveTo; it stays on the display's window till the display is refreshed.
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface IAnchorPoint
    {
        ISymbol Symbol { get; set; }
        void MoveTo(IPoint point, IDisplay Display);
    }

    public class AnchorPointClass : IAnchorPoint
    {
        public ISymbol Symbol { get; set; }

        /// <summary>The point the anchor was last moved to.</summary>
        public IPoint Location { get; private set; }

        /// <summary>Moves the anchor to the point and draws its symbol there on the display (and on its window's next
        /// drawings, till a refresh of the display asks for the view without it).</summary>
        public void MoveTo(IPoint point, IDisplay Display)
        {
            Location = point;
            if (point == null || Display == null || Symbol == null)
                return;
            if (Display is ScreenDisplayClass)
                ((ScreenDisplayClass)Display).Anchor = this;
            Display.StartDrawing(Display.hDC, 0);
            Display.SetSymbol(Symbol);
            Display.DrawPoint(point);
            Display.FinishDrawing();
        }
    }
}
