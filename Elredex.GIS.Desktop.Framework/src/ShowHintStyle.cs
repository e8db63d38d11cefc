/*
 * Hint placement, either floating or on one of four sides, with explicit values 0 to 4.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public enum ShowHintStyle
    {
        Float = 0,
        Top = 1,
        Bottom = 2,
        Left = 3,
        Right = 4,
    }
}
