using System.Collections;

namespace Elredex.GIS.Desktop.Framework
{
    public partial class RibbonToolbarBuilder
    {
        /// <summary>
        /// 工具条枚举接口. The ribbon is built of pages and groups, not of bars, so there is no bar
        /// whose state can be saved or restored: the enumeration is empty.
        /// </summary>
        public IEnumToolBar Toolbars
        {
            get
            {
                EnumToolBarClass pToolBars = new EnumToolBarClass();
                pToolBars.Enumerator = new ArrayList().GetEnumerator();
                return pToolBars;
            }
        }
    }
}
