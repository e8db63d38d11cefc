/*
 * Command that loads the default map document, Project\默认.mxd under the application's startup
 * folder, into the hooked map control while a wait form is shown. It then asks the data version
 * manager to switch to the current data view. It is enabled only when the hook was a map control.
 */
using System.IO;
using Microsoft.Win32;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ZenroZo.Utility;
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class OpenDefaultMap : ESRI.ArcGIS.SystemUI.ICommand
    {

        private ESRI.ArcGIS.Carto.IActiveView m_ActiveView;
        private DataVersionManager.DCIDataVersionManager DVersionManager;
        public OpenDefaultMap()
        {
        }


        #region ICommand 成员

        public void OnClick()
        {
            ZenroZo.Utility.FormWait wait = null;
            // A new version manager is created on every click.
            DVersionManager = new DataVersionManager.DCIDataVersionManager();
            string strwfname = System.Windows.Forms.Application.StartupPath + "\\Project\\默认.mxd";
            // When the document is missing, the click does nothing and shows no message.
            if (File.Exists(strwfname))
            {
                wait = new FormWait();
                wait.Show();//显示等待
                wait.Owner = Global.SysMainFrm;
                // DoEvents lets the wait form paint before the blocking load starts.
                Application.DoEvents();
                // If CheckMxFile rejects the file, the current map stays in place, yet
                // GotoCurDataView still runs.
                if (m_pMapControl.CheckMxFile(strwfname))
                {
                    m_pMapControl.Map = Global.setDataSource(strwfname);
                }
                
                DVersionManager.GotoCurDataView();
                wait.Close();
            }
        }

        public string Message
        {
            get { return null; }
        }

        public int Bitmap
        {
            get { return 0; }
        }

        public void OnCreate(object hook)
        {
            // The hook helper supplies the active view; m_pMapControl is assigned only when the
            // hook is a map control, and Enabled depends on that.
            ESRI.ArcGIS.Controls.IHookHelper pHookHelper = new ESRI.ArcGIS.Controls.HookHelperClass();
            pHookHelper.Hook = hook;
            if (hook is IMapControlDefault)
                m_pMapControl = hook as IMapControlDefault;
            this.m_ActiveView = pHookHelper.ActiveView;
        }

        public string Caption
        {
            get { return "打开默认地图"; }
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
            get { return "OpenDefaultMap"; }
        }

        public bool Checked
        {
            get { return false; }
        }

        public bool Enabled
        {
            get { return m_pMapControl != null; }
        }

        public string HelpFile
        {
            get { return null; }
        }

        public string Category
        {
            // This category string is also used by the other commands in this plugin.
            get { return "BELNOREL"; }
        }

        #endregion
    }
}
