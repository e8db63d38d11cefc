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
        public ITextSymbol Symbol { get; set; } = new TextSymbolClass();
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
