namespace Elredex.Framework.Win
{
    /// <summary>
    /// A plug-in command that BarManagerControlClass loads by assembly path and type name: its name, caption and
    /// category label the bar item, and OnCreate receives the framework's hook.
    /// </summary>
    public interface IGoldCommand
    {
        string Name { get; }
        string Caption { get; }
        string Category { get; }
        void OnCreate(object hook);
    }
}
