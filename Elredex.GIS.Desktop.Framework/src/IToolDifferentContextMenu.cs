namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>Marks a tool whose context menu is its own (set up by Init when the map redraws).</summary>
    public interface IToolDifferentContextMenu : IToolContextMenu
    {
    }
}
