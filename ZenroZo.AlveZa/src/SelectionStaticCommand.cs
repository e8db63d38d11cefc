/*
 * Command that runs statistics over the map's current selection. OnCreate keeps the map-control
 * hook. Each click either warns that the selection is empty or hands the map control to a new
 * SQLStatics for StatisticRecords.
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
    /// Summary description for SeletionStaticCommand.
    /// </summary>
    [Guid("85b75142-d66e-43ec-9f14-3bd4f31c2869")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("AlveZa.SelectionStaticCommand")]
    public class SelectionStaticCommand : BaseCommand
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;

        SQLStatics pSQLStatic;

        public SelectionStaticCommand()
        {
            m_pMapControl = null;
            pSQLStatic = null;
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            m_name = "SelectionStaticCommand";
            // With a different hook m_pMapControl stays null; because the click reads
            // m_pMapControl.Map, a map-control hook is required.
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
            {
                m_pMapControl = (ESRI.ArcGIS.Controls.IMapControlDefault)hook;
            }
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "选择集统计： 对当前地图的选择集进行统计");
            // SelectionCount totals selected features across the whole map, so a selection in any
            // layer is enough to proceed.
            if (m_pMapControl.Map.SelectionCount == 0)
            {
                XtraMessageBox.Show("选择集为空,请选择需要统计的要素!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // A new SQLStatics is made per click; the field only keeps the last one.
                pSQLStatic = new SQLStatics();
                pSQLStatic.StatisticRecords(m_pMapControl, "选择集统计");
            }

        }
        #endregion
    }
}
