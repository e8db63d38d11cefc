/*
 * Sheet statistics command built like the area statistics command, but it finishes with
 * SQLStatics.YSStatic on the map itself instead of StatisticRecords on the map control. Each click
 * opens a sheet-query window owned by the main frame. Its OK makes the window's ResultGeometry the
 * shared Global.QueryGeometry. The shape is flashed, drawn and refreshed, and then the statistics
 * run inside it.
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
    /// Summary description for TFYSStaticCommand.
    /// </summary>
    [Guid("f2b5556c-a375-4328-8e8b-ae9ae3099f4f")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("AlveZa.TFYSStaticCommand")]
    public class TFYSStaticCommand : BaseCommand
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_MapControl;
        public override void OnCreate(object hook)
        {
            // Any other hook leaves m_MapControl null, and both the click code and the statistics
            // code use it.
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_MapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        //从窗体获取查询几何体和反映用户是否点击了"统计"按钮键的标识

        private DCIWindows.Form_TFQuery frm;

        public TFYSStaticCommand()
        {
            base.m_name = "TFYSStaticCommand"; //localizable text
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "图幅统计：统计所选图幅内的所有数据");
            // Each click creates a new form with its own handler, which points frm back at that
            // form.
            frm = new Form_TFQuery(m_MapControl);
            frm.Owner = (Form)Global.SysMainFrm;
            // Sets the OK caption with T as its access key.
            frm.OkButtonName = "统计(&T)";
            DCIWindows.Form_TFQuery dlg = frm;
            // Each handler restores frm to its own window before the shared method reads
            // frm.ResultGeometry, so an older window is not answered with a newer one's shape.
            frm.SelectMessage += new DCIWindows.Form_TFQuery.OKEventHandler(delegate { frm = dlg; frmTF_SelectMessage(); });
            IActiveViewEvents_Event pAVEvent = (IActiveViewEvents_Event)m_MapControl.ActiveView;
            // Remove then add, so repeated clicks leave one AfterDraw subscription.
            pAVEvent.AfterDraw -= new IActiveViewEvents_AfterDrawEventHandler(pAVEvent_AfterDraw);
            pAVEvent.AfterDraw += new IActiveViewEvents_AfterDrawEventHandler(pAVEvent_AfterDraw);
            frm.Show();
        }
        #endregion

        private void frmTF_SelectMessage()
        {
            SQLStatics pSQLStatic = new SQLStatics();
            //获得查询的图形
            Global.QueryGeometry = frm.ResultGeometry;

            m_MapControl.FlashShape(Global.QueryGeometry, 3, 300, null);
            Global.DrawSymbol(Global.QueryGeometry);//驱动绘制矩形框
            m_MapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_MapControl.ActiveView.Extent);

            //进行查询
            pSQLStatic.YSStatic(frm.ResultGeometry, m_MapControl.Map);
        }
        /// <summary>
        /// Redraws the shared query shape only in the geo-selection phase and only while one is
        /// stored.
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
