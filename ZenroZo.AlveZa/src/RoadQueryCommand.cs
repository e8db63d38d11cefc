/*
 * Road query command. Each click opens a road-search window set up with the road layer and key
 * field found under one index key for Global.PipeDataBaseId. When a window reports a choice, its
 * ResultGeometry becomes the shared Global.QueryGeometry. That shape is flashed, drawn and
 * refreshed, and then every layer is searched inside it through SQLStatics. An AfterDraw handler
 * on the active view redraws the shared shape after each selection-phase redraw.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using DevExpress.XtraEditors;
using DCIWindows;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using ZenroZo.Utility;
using ZenroZo.FrameWork;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// Summary description for RoadQueryCommand.
    /// </summary>
    [Guid("4c8b6b24-cf65-4211-91ed-d21c63f49c69")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("AlveZa.RoadQueryCommand")]
    public class RoadQueryCommand : BaseCommand
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public override void OnCreate(object hook)
        {
            // Only a map-control hook is kept; the click and search code all go through
            // m_pMapControl.
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        //从窗体获取查询几何体和反映用户是否点击了"应用"按钮键的标识

        private DCIWindows.Form_RoadQuery frm;

        public RoadQueryCommand()
        {
            base.m_name = "RoadQueryCommand"; //localizable text
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "道路查询： 查询道路附近一定半径内的数据（支持拼音首字母查询，回车确定）");
            // Every click opens a new road form and attaches a new handler to it, which points frm
            // back at that form; earlier forms are not closed.
            frm = new Form_RoadQuery(m_pMapControl);
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("路名索引定位", Global.PipeDataBaseId);
            frm.RoadLayerName = Chi2EngConversion.GetInstance.GetIndexManageLayer("路名索引定位", Global.PipeDataBaseId);
            frm.CaptionLabel = "道路查询";
            // frmTF_SelectMessage reads ResultGeometry through frm. Resetting frm to the captured
            // form makes an older window's OK use its own geometry rather than the newest
            // window's.
            DCIWindows.Form_RoadQuery dlg = frm;
            frm.SelectMessage += new DCIWindows.Form_RoadQuery.OKEventHandler(delegate { frm = dlg; frmTF_SelectMessage(); });
            IActiveViewEvents_Event pAVEvent = (IActiveViewEvents_Event)m_pMapControl.ActiveView;
            // Removing before adding keeps repeated clicks from stacking duplicate AfterDraw
            // handlers on the view.
            pAVEvent.AfterDraw -= new IActiveViewEvents_AfterDrawEventHandler(pAVEvent_AfterDraw);
            pAVEvent.AfterDraw += new IActiveViewEvents_AfterDrawEventHandler(pAVEvent_AfterDraw);
            frm.Owner = (Form)Global.SysMainFrm;
            frm.Show();
        }
        #endregion
        private void frmTF_SelectMessage()
        {
            SQLStatics pSQLStatic = new SQLStatics();

            //获得查询的图形
            Global.QueryGeometry = frm.ResultGeometry;
            // The shape is shown before the search starts.
            m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, null);
            Global.DrawSymbol(Global.QueryGeometry);//驱动绘制矩形框
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pMapControl.ActiveView.Extent);


            //进行查询
            pSQLStatic.SearchRecords(frm.ResultGeometry, true, null, m_pMapControl, "道路查询");
        }
        /// <summary>
        /// Runs on every view redraw but acts only in the geo-selection phase when a shape is
        /// stored. Because Global.QueryGeometry is shared, it redraws whatever shape any command
        /// set last.
        /// </summary>
        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            if (phase == esriViewDrawPhase.esriViewGeoSelection && Global.QueryGeometry != null)
            {
                Global.DrawSymbol(Global.QueryGeometry);//驱动绘制矩形框
            }

        }
    }
   
}
