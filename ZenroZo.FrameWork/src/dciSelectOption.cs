/*
 * Two selection scopes, the current layer only or all loaded layers, with fixed values 0 and 1.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using ESRI.ArcGIS.SystemUI;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace ZenroZo.FrameWork
{
    #region 设置选择几何对象选项
    public enum dciSelectOption
    {
        CurrentLayerOnly = 0, //根据系统选中的threamlayer中的对象
        AllLayers = 1 //系统加载的所有threamlayer对象
    }
    #endregion
}
