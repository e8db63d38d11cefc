/*
 * A status bar element exposes only its border style, as a read-only enumeration value.
 */
namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// 状态条组件
    /// </summary>
    public interface IBarStaticItem
    {
        #region 属性    
        /// <summary>
        /// 状态条组件边框类型
        /// </summary>
        enumStaticItemBorderStyle BorderStyle
        {
            get;
        }
        #endregion
    }
}
