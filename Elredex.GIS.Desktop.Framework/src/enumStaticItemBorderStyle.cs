/*
 * Eight border styles for static bar items, numbered 0 to 7, with Default last at 7.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public enum enumStaticItemBorderStyle
    {
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003,
        Default,
    }
}
