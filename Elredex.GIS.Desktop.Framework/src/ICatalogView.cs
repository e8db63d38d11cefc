/*
 * Exposes a catalog tree view, typed as object, read-only.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface ICatalogView
    {
        #region 属性 
        object GxTreeView
        {
            get;
        }
        #endregion
    }
}
