namespace Elredex.Framework.Win
{
    /// <summary>
    /// The kind of a status message passed to IBarManagerControl.DisplayStatusInfo.
    /// </summary>
    public enum MessageType
    {
        进度信息,
        其他
    }
}
