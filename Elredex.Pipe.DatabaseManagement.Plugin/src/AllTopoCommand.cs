/*
 * Provides a toolbar command that opens the 入库拓扑检查 window for the map control it is hooked to.
 * OnCreate keeps the hook only when it is a map control, and Enabled stays false until then, so
 * the command cannot be clicked without one. OnClick keeps a single window: it reuses any
 * AllTopoFrm already owned by the main frame and builds a new one only when none is open.
 */
using System.Drawing;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using Elredex.GIS.Desktop.Utility;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Display;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 入库拓扑检查命令
    /// </summary>
    public partial class AllTopoCommand : ICommand
    {
        public AllTopoCommand() 
        { 
        }

        #region Overriden Class Methods

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public void OnClick()
        {
            // Scans the main frame's owned forms so a second click brings the open window forward
            // instead of opening a duplicate; this works only because each new window gets that
            // frame as Owner below.
            foreach (Form pForm in Global.SysMainFrm.OwnedForms)
            {
                if (pForm is AllTopoFrm)
                {
                    (pForm as AllTopoFrm).Activate();
                    (pForm as AllTopoFrm).BringToFront();
                    return;
                }
            }

            AllTopoFrm pAllTopoFrm = new AllTopoFrm();         

            pAllTopoFrm.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            pAllTopoFrm.ShowInTaskbar = false;
            pAllTopoFrm.TopLevel = true;
            // The map control is handed over before Show so the window has it from its first load.
            pAllTopoFrm.MapControlDefault = this.m_pMapControl;
            pAllTopoFrm.Show();
        }

        public string Message
        {
            get { return null; }
        }
        public int Bitmap
        {
            get { return 0; }
        }

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public void OnCreate(object hook)
        {
            // The hook helper is used only to attach the hook here; the command keeps just the map
            // control.
            IHookHelper pHookHelper = new HookHelperClass();
            pHookHelper.Hook = hook;

            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public string Caption
        {
            get { return "入库拓扑检查"; }
        }
        public string Tooltip
        {
            get { return null; }
        }
        public int HelpContextID
        {
            get { return 0; }
        }
        public string Name
        {
            get { return "入库拓扑检查"; }
        }

        public bool Checked
        {
            get { return false; }
        }
        public bool Enabled
        {
            get { return (this.m_pMapControl != null); }
        }
        public string HelpFile
        {
            get { return null; }
        }

        public string Category
        {
            get
            {
                return "BELNOREL";
            }
        }

        #endregion
    }
}
