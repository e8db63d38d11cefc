/*
 * Runs an area statistics command on the map. A click opens a modal area form bound to the map
 * control. On OK, the form's geometry is stored in Global.QueryGeometry, then flashed, outlined
 * and passed with the map to SQLStatics.YSStatic. The map control comes from the hook in OnCreate
 * and stays null if the hook is of another type.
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
    /// Summary description for AreaFSWStatics.
    /// </summary>
    [Guid("8c4d6874-6a66-4cba-9f2f-1997a78802e5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("AlveZa.AreaFSWStatics")]
    public class AreaFSWStatics : BaseCommand
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_MapControl;
        public override void OnCreate(object hook)
        {
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_MapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        /// <summary>
        /// frm holds the form from the latest click, so the result step can read its GEOMETRY after
        /// the dialog closes.
        /// </summary>
        StaticAreaFrm frm = null;

        public AreaFSWStatics()
        {
            m_name = "AreaFSWStaticsCommad";
        }

        #region Overridden Class Methods
        public override void OnClick()
        {
            Global.OutputMessage(this, "图幅统计：统计所选行政区域内的所有数据");
            frm = new StaticAreaFrm();
            frm.MapControlDefault = m_MapControl;
            // The cast assumes the main frame object is a Form; any other type makes it throw.
            frm.Owner = (Form)Global.SysMainFrm;
            // The dialog is modal, so the statistics run only after the user confirms with OK.
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                frmTF_SelectMessage();
            }
        }
        /// <summary>
        /// This step reads frm, so it must only run after OnClick has created and shown the form.
        /// </summary>
        private void frmTF_SelectMessage()
        {
            SQLStatics pSQLStatic = new SQLStatics();

            //单击执行查询
            //获得查询的图形
            Global.QueryGeometry = frm.GEOMETRY;
            // A null geometry means no area was chosen, so nothing is flashed or counted.
            if(Global.QueryGeometry!=null)
            {
                // The shape flashes 3 times at 300 ms intervals, with the default symbol because
                // null is passed.
                m_MapControl.FlashShape(Global.QueryGeometry, 3, 300, null);
                Global.DrawSymbol(Global.QueryGeometry);//驱动绘制矩形框
                // Only the selection phase over the visible extent is refreshed, which is the
                // phase in which the AfterDraw handler redraws the outline.
                m_MapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_MapControl.ActiveView.Extent);
                //进行查询
                pSQLStatic.YSStatic(frm.GEOMETRY, m_MapControl.Map);
            } 
        }
        /// <summary>
        /// This handler redraws the area outline after the selection phase.
        /// </summary>
        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            if (phase == esriViewDrawPhase.esriViewGeoSelection && Global.QueryGeometry != null)
            {
                Global.DrawSymbol(Global.QueryGeometry);//驱动绘制矩形框
            }

        }
        #endregion
    }
}
