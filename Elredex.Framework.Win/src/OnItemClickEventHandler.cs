namespace Elredex.Framework.Win
{
    /// <summary>
    /// Raised with the command of a clicked bar or navigation item.
    /// </summary>
    public delegate void OnItemClickEventHandler(IGoldCommand command);
}
