namespace MarkerLib.MarkerProperties
{
    /// <summary>
    /// Fill style shown in the property grid. SymbolPaint draws each one; SymbolService casts the
    /// value to esriSimpleFillStyle, whose values follow the same order.
    /// </summary>
    public enum FillStyle
    {
        实心填充,
        过渡颜色,
        不填充,
        横线填充,
        竖线填充,
        向前45度填充,
        向后45度填充,
        十字形填充,
        十字形45度填充
    }
}
