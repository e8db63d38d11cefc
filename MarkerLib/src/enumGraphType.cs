namespace MarkerLib
{
    /// <summary>How SymbolPaint draws a GraphPart: as a point, a line, a filled area or a text.</summary>
    public enum enumGraphType
    {
        Point,
        Line,
        Fill,
        Text
    }
}
