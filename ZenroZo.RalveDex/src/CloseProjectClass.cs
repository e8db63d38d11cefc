/*
 * Closes the current map document in the hooked map control. It clears every graphic element from
 * the focus map, has a RalveDex helper close the document, then raises RefreshData so listeners
 * can rebuild their views. OnCreate must run first to capture an IMapControlDefault hook; until
 * then Enabled is false and OnClick does nothing.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using System.Windows.Forms;
namespace ZenroZo.RalveDex
{
    /// <summary>
    /// 关闭工程
    /// </summary>
    public partial class CloseProjectClass : BaseCommand
    {
        public delegate void myMethodDelegate();
        public event myMethodDelegate RefreshData;//刷新数据集树事件

        public CloseProjectClass()
        {
            m_pMapControl = null;
            base.m_caption = "关闭工程";  //localizable text
            base.m_category = "ZenroZo.RalveDex";
            m_message = "关闭工程";  //localizable text
            m_name = "关闭工程";   //unique id, non-localizable
            m_toolTip = "关闭工程";  //localizable text
        }
        /// <summary>
        /// 按钮创建时开始执行此处的内容
        /// </summary>
        /// <param name="hook"></param>
        public override void OnCreate(object hook)
        {
            // The as cast leaves m_pMapControl null for any other hook type, which keeps the
            // command disabled.
            m_pMapControl = hook as IMapControlDefault;
        }
        /// <summary>
        /// 点击按钮后，开始执行
        /// </summary>
        public override void OnClick()
        {
            if (m_pMapControl != null)
            {
                RalveDex ml = new RalveDex();
                ml.MapControlObj = m_pMapControl;
               // The container comes from the focus map before CloseMapDocument runs, so it is the
               // current map's graphics that get cleared.
               ESRI.ArcGIS.Carto.IGraphicsContainer pgc = m_pMapControl.ActiveView.FocusMap as ESRI.ArcGIS.Carto.IGraphicsContainer;
                pgc.DeleteAllElements();
                ml.CloseMapDocument();

                 // With no subscribers the event is null, and invoking it would throw a
                 // NullReferenceException.
                 if (RefreshData != null)
                 {
                     RefreshData();
                 }
            }
        }
        /// <summary>
        /// 按钮状态
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (m_pMapControl != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
