/*
 * Command that opens the database-management output settings form for the hooked map control. It
 * points the form at SCSZ.xml in the executable's folder.
 */
using System.IO;
using Microsoft.Win32;
using ZenroZo.FrameWork;
using ESRI;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ZenroZo.Utility;
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class SCSZ : ESRI.ArcGIS.SystemUI.ICommand
    {

        private ESRI.ArcGIS.Carto.IActiveView m_ActiveView;
        public SCSZ()
        {
        }


        #region ICommand 成员

        /// <summary>
        /// Each click opens a fresh form. Its settings are read from and written to SCSZ.xml, as
        /// are the other output settings command's.
        /// </summary>
        public void OnClick()
        {
            // No check for a form that is already open and no Owner is set, so each click adds
            // another window.
            SCSZFrm frm = new SCSZFrm(this.m_pMapControl);
            // Built from StartupPath, so the file follows the executable's folder and not the
            // working directory.
            frm.File = System.Windows.Forms.Application.StartupPath + "\\SCSZ.xml"; 
            frm.Show() ;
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
            ESRI.ArcGIS.Controls.IHookHelper pHookHelper = new ESRI.ArcGIS.Controls.HookHelperClass();
            pHookHelper.Hook = hook;
            // m_pMapControl is assigned only for map-control hooks; otherwise Enabled stays false.
            if (hook is IMapControlDefault)
                m_pMapControl = hook as IMapControlDefault;
            this.m_ActiveView= pHookHelper.ActiveView ;
        }

        public string Caption
        {
           get { return "数据库管理输出设置"; }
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
            // Name and Caption are separate; this short name is the command's identifier.
            get { return "glsc"; }
        }

        public bool Checked
        {
            get { return false; }
        }

        public bool Enabled
        {
            // Disabled until a map-control hook has been received.
            get { return m_pMapControl != null; }
        }

        public string HelpFile
        {
            get { return null; }
        }

        public string Category
        {
            get { return "BELNOREL"; }
        }

        #endregion
    }
}
