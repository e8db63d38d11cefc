/*
 * Command that keeps the map control from its hook and, on each click, opens a new modeless
 * frmLifeAnalyse window bound to it.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using System.Windows.Forms;
using ZenroZo.FrameWork;
using ZenroZo.PipeTools;

namespace ZenroZo.PipeTools
{
    public partial class LifeAnalyse : BaseCommand
    {

        public LifeAnalyse()
        {
            m_MapControl = null;
        }

        #region Overrides of BaseCommand

        public override void OnCreate(object hook)
        {
            // If the hook is not an IMapControlDefault, the cast yields null and the form receives
            // null.
            m_MapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            frmLifeAnalyse pFrmLifeAnalyse = new frmLifeAnalyse(m_MapControl);
            // An owned form stays above the main window and minimizes with it.
            pFrmLifeAnalyse.Owner = Global.SysMainFrm;
            pFrmLifeAnalyse.Show();
        }

        #endregion
    }
}
