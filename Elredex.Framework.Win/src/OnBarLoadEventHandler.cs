namespace Elredex.Framework.Win
{
    /// <summary>
    /// Asked for each configured item by its 编号 before the item is built; false leaves the item out.
    /// </summary>
    public delegate bool OnBarLoadEventHandler(string id);
}
