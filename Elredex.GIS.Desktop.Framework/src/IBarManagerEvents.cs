using System;
using DevExpress.XtraBars;
using System.Windows.Forms;
using ESRI.ArcGIS.SystemUI;

namespace Elredex.GIS.Desktop.Framework
{
    #region Enum bar toolitem color
    /// <summary>
    /// Display states of a toolbar item. Values count from zero in declaration order, so reordering
    /// changes their numbers.
    /// </summary>
    public enum enumToolBarItemColor
    {
        eItemActive,
        eItemEnable,
        eItemDisable
    }
    #endregion

    /// <summary>
    /// 工具条管理类需要用到的事件集合
    /// </summary>
    public interface IBarManagerEvents
    {
        #region 事件
        ///<summary>Occurs when the MainForm toolbar item has been clicked.</summary>
        event OnItemClickEventHandler OnItemClickEvent;
        #endregion
    }
}
