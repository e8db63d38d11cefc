namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>Marks a command shown as a plain bar button.</summary>
    public interface IBarButtonItem
    {
    }
}
