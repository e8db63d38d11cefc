/*
 * Describes a toolbar edit item. The editor object can only be assigned, never read back through
 * this interface, while its style and width are read-only.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IBarEditItem
    {
        #region 属性

        /// <summary>
        /// 实际的可编辑对象
        /// </summary>

        object BarEditItem
        {
            set;
        }

        /// <summary>
        /// 可编辑对象的类型
        /// </summary>
        enumBarEditStyle BarEditStyle
        {
            get;
        }

        int ItemWidth
        {
            get;
        }

        #endregion
    }
}
