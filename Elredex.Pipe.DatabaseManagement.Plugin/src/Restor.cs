/*
 * Provides a command that opens the 恢复空间数据 window, RestorNew, for the hooked map control. OnCreate
 * keeps the hook only when it is a map control, and Enabled checks that same condition. OnClick
 * keeps one window at a time. An open RestorNew owned by the main frame is brought forward;
 * otherwise a new one is built with the map control and shown, owned by that frame.
 */
using System.Drawing;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using ZenroZo.FrameWork;


namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class Restor:ICommand
    {
        private IActiveView m_ActiveView;

        public Restor()
        {        
        }

        #region Overriden Class Methods
        
        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public void OnClick()
        {
            // Finding the open window depends on Owner being set below; without it, each click
            // would open another copy.
            foreach (Form pForm in Global.SysMainFrm.OwnedForms)
            {
                if (pForm is RestorNew)
                {
                    (pForm as RestorNew).Activate();
                    (pForm as RestorNew).BringToFront();
                    return;
                }
            }

            // This window receives the map control through its constructor rather than a property.
            RestorNew pRestorNew = new RestorNew(this.m_pMapControl);

            pRestorNew.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            pRestorNew.ShowInTaskbar = false;
            pRestorNew.TopLevel = true;
            pRestorNew.Show();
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
            IHookHelper pHookHelper = new HookHelperClass();
            pHookHelper.Hook = hook;

            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
            m_ActiveView = pHookHelper.ActiveView;
        }

        public string Caption
        {
            get { return "恢复空间数据"; }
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
            get { return "恢复空间数据"; }
        }

        public bool Checked
        {
            get { return false; }
        }
        public bool Enabled
        {
            // False until OnCreate receives a map control as its hook.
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
