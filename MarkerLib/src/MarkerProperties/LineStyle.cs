namespace MarkerLib.MarkerProperties
{
    /// <summary>
    /// Line style shown in the property grid. The values follow esriSimpleLineStyle, which
    /// SymbolService casts them to and from.
    /// </summary>
    public enum LineStyle
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        Null,
        InsideFrame
    }
}
