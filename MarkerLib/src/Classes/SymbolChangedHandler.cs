namespace MarkerLib.Classes
{
    /// <summary>Raised by UCSymbol when the chosen symbol changes.</summary>
    public delegate void SymbolChangedHandler(object sender, SymbolChangedArgs e);
}
