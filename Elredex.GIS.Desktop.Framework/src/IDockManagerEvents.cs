namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>Events of the dock manager (none are raised yet).</summary>
    public interface IDockManagerEvents
    {
    }
}
