/*
 * A map command that opens the path-analysis form, but only once AnalyseComClass.NetWorkManager
 * holds at least one entry. If the collection is empty, it shows an information box instead. The
 * network must therefore be loaded elsewhere before this command is clicked.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using DevExpress.XtraEditors;


namespace ZenroZo.PipeTools
{
    public partial class PathAnalyseTool : BaseCommand
    {
        // The map control that OnCreate takes from the hook.
        private IMapControlDefault m_pMapControl;
        public PathAnalyseTool()
        {
            m_pMapControl = null;
        }

        #region 
        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "网络分析...");
            // A count of zero means no network is loaded, so frmPathAnalyse is not created at all.
            if (AnalyseComClass.NetWorkManager.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先初始化网络！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            frmPathAnalyse frmPath = new frmPathAnalyse();
            frmPath.Owner = Global.SysMainFrm;
            // Show is modeless, so OnClick returns at once, and each click opens another instance.
            frmPath.Show();
        }
        #endregion 
    }
}
