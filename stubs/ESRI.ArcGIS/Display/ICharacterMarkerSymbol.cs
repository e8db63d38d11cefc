// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ICharacterMarkerSymbol / CharacterMarkerSymbolClass): a
// marker showing one character of a font; drawn plainly as a marker of its colour and size.
namespace ESRI.ArcGIS.Display
{
    public interface ICharacterMarkerSymbol : IMarkerSymbol
    {
        int CharacterIndex { get; set; }
        stdole.IFontDisp Font { get; set; }
    }

    public class CharacterMarkerSymbolClass : SymbolBase, ICharacterMarkerSymbol, IMarkerSymbol
    {
        public CharacterMarkerSymbolClass()
        {
            Color = ColorUtil.FromColor(System.Drawing.Color.Black);
            Size = 8;
            Font = new stdole.StdFontClass();
        }

        public IColor Color { get; set; }
        public double Size { get; set; }
        public double Angle { get; set; }
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public int CharacterIndex { get; set; }
        public stdole.IFontDisp Font { get; set; }

        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
