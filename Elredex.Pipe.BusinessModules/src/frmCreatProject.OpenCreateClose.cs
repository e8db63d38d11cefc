// The half of frmCreatProject that holds the constructor (the program's map control and
// its mouse and active-view events), the create button and the closing handler.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using Elredex.GIS.Desktop.Utility;

namespace Elredex.Pipe.BusinessModules
{
    public partial class frmCreatProject
    {
        /// <summary>
        /// The program-wide map control, taken from Global when the form is built.
        /// </summary>
        private AxMapControl m_AxMapControl;

        public frmCreatProject()
        {
            InitializeComponent();
            m_AxMapControl = ZenroZo.FrameWork.Global.axMapControl;
            // These handlers sit on a control shared by the whole program, so
            // frmCreatProject_FormClosing must remove every one of them, or they would keep being
            // called for the closed form.
            m_MapEvents = m_AxMapControl.Object as IMapControlEvents2_Event;
            m_MapEvents.OnMouseDown += new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);
            m_MapEvents.OnMouseMove += new IMapControlEvents2_OnMouseMoveEventHandler(m_MapEvents_OnMouseMove);
            m_MapEvents.OnDoubleClick += new IMapControlEvents2_OnDoubleClickEventHandler(m_MapEvents_OnDoubleClick);
            m_AVEvent = m_AxMapControl.ActiveView as IActiveViewEvents_Event;
            m_AVEvent.AfterDraw += new IActiveViewEvents_AfterDrawEventHandler(pAVEvent_AfterDraw);
        }

        /// <summary>
        /// 创建项目：把构造好的项目范围面存为项目范围图层（FeatureClassName）的一个新要素（现势数据），
        /// 选中它并在属性窗口中填写工程编号、工程名称等属性
        /// </summary>
        private void simpleButton_Creat_Click(object sender, EventArgs e)
        {
            // Opens the class named by m_FeatureClassName in the SDE workspace and creates a
            // feature whose shape is the range held in m_Geometry.
            IFeatureClass pFeatureClass = FeatureClassHelper.GetFeatureClassFromWorkSpace(m_FeatureClassName, ZenroZo.FrameWork.Global.SdeFeatureWorkspace as IWorkspace);
            IFeature pFeature = pFeatureClass.CreateFeature();
            pFeature.Shape = m_Geometry;
            // StartFeature gets the feature by reference before Store, so it runs before the row
            // is saved.
            ZenroZo.CydeTix.Common.StartFeature(ref pFeature);
            pFeature.Store();
            // Raised after Store, so listeners refresh against the saved feature.
            ZenroZo.FrameWork.Global.FireCurMapVersionTimeStrNeedRefreshEvent();
            IFeatureLayer pLayer = ZenroZo.FrameWork.Global.GetSDELayer(m_FeatureClassName);
            m_AxMapControl.Map.ClearSelection();
            m_AxMapControl.Map.SelectFeature(pLayer, pFeature);
            // The attribute dialog is owned by the main window and gets a one-layer list holding
            // the project layer, where the new feature is now selected.
            frmGHEditFeatureAtt frm = new frmGHEditFeatureAtt();
            frm.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            frm.Show();
            frm.init(new List<IFeatureLayer> { pLayer });
            // Closing runs frmCreatProject_FormClosing, which unhooks the map events.
            this.Close();
        }

        private void frmCreatProject_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_MapEvents.OnMouseDown -= new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);
            m_MapEvents.OnMouseMove -= new IMapControlEvents2_OnMouseMoveEventHandler(m_MapEvents_OnMouseMove);
            m_MapEvents.OnDoubleClick -= new IMapControlEvents2_OnDoubleClickEventHandler(m_MapEvents_OnDoubleClick);
            m_AVEvent.AfterDraw -= new IActiveViewEvents_AfterDrawEventHandler(pAVEvent_AfterDraw);
            // Clears the range and redraws the map foreground once the handlers are removed.
            m_Geometry = null;
            m_AxMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground);
        }
    }
}
