namespace Elredex.Framework.Win
{
    /// <summary>
    /// The host that BarManagerControlClass builds for: its hook is handed to every created command, and the
    /// command marked 初始加载 becomes its default command.
    /// </summary>
    public interface IFramework
    {
        object Hook { get; }
        IGoldCommand DefaultCommand { set; }
    }
}
