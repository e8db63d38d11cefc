// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarItemPaintStyle): whether a link shows its caption, glyph or both.
namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle
    {
        Standard = 0,
        Caption = 1,
        CaptionInMenu = 2,
        CaptionGlyph = 3
    }
}
