// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ITextElement / TextElementClass): text placed at the
// element's geometry.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("8D9F0F1F-3C8F-11D1-87F2-0000F8751720"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITextElement
    {
        string Text { get; set; }
        ITextSymbol Symbol { get; set; }
        bool ScaleText { get; set; }
    }

    public class TextElementClass : ElementBase, ITextElement, TextElement
    {
        public string Text { get; set; }

        private ITextSymbol symbol = new TextSymbolClass();

        /// <summary>The symbol the element draws its text with: it carries the element's text (the exporters read
        /// an element's text as Symbol.Text).</summary>
        public ITextSymbol Symbol
        {
            get { if (symbol != null && Text != null) symbol.Text = Text; return symbol; }
            set { symbol = value; }
        }
        public bool ScaleText { get; set; }

        protected override ISymbol DrawSymbol
        {
            get { return Symbol as ISymbol; }
        }

        public override void Draw(IDisplay Display, ITrackCancel TrackCancel)
        {
            if (Display == null || Geometry == null || Geometry.IsEmpty)
                return;
            Display.SetSymbol(DrawSymbol);
            Display.DrawText(Geometry, Text);
        }
    }
}
