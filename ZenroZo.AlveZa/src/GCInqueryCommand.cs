/*
 * Toolbar command that opens a single project-inquiry window. Each time that window signals a
 * selection, the command opens a statistics window built from the inquiry window's current strSql.
 * Both windows are owned by the main frame and target the same feature class, looked up by the
 * same index key and Global.PipeDataBaseId.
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
    /// Summary description for GCInqueryCommand.
    /// </summary>
    [Guid("a040a9f7-c6dc-4ad2-a780-6927d0598fd8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("AlveZa.GCInqueryCommand")]
    public class GCInqueryCommand : BaseCommand
    {
        private Form_Inquiry frm;

        public GCInqueryCommand()
        {
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            m_name = "GCInqueryCommand";
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "项目信息查询统计：");
            // A new inquiry window is built only when none exists or the last one was closed and
            // disposed; otherwise the click just logs the message.
            if (frm == null || (frm != null && frm.IsDisposed))
            {
                frm = new Form_Inquiry();
                frm.FeatureClassName = Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);
                frm.Owner = (Form)Global.SysMainFrm;
                // The handler is attached once per window instance, so a click while the window is
                // open adds no duplicate handler.
                frm.SelectMessage += new Form_Inquiry.OKEventHandler(SelectMessage);
                frm.Show();
            }
        }
        private void SelectMessage()
        {
            // strSql is read when the event fires, and every event opens another statistics
            // window.
            frmGCStatic fm = new frmGCStatic(frm.strSql);
            fm.FeatureClassName = Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);

            fm.Owner = (Form)Global.SysMainFrm;
            fm.Show();
        
        }
        #endregion
    }
}
