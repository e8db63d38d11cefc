namespace Elredex.Framework.Win
{
    /// <summary>
    /// The status bar a BarManagerControlClass holds for the host.
    /// </summary>
    public interface IStatusBar
    {
    }
}
