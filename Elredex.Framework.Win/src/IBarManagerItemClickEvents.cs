namespace Elredex.Framework.Win
{
    /// <summary>
    /// The events of a bar builder: the per-item load check and the item click.
    /// </summary>
    public interface IBarManagerItemClickEvents
    {
        event OnBarLoadEventHandler OnBarLoadEvent;
        event OnItemClickEventHandler OnItemClickEvent;
    }
}
