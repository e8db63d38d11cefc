/*
 * Command that opens the publish-data output settings form, SCSZFrm1, for the hooked map control.
 * It uses the same SCSZ.xml as the database-management settings command.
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
    public partial class SCSZ1 : ESRI.ArcGIS.SystemUI.ICommand
    {

        private ESRI.ArcGIS.Carto.IActiveView m_ActiveView;
        public SCSZ1()
        {
        }


        #region ICommand 成员

        public void OnClick()
        {
            // A new form is created on each click, with no check for one that is already open.
            SCSZFrm1 frm = new SCSZFrm1(this.m_pMapControl);
            // The settings file sits next to the executable: SCSZ.xml, which the start reads into
            // Global.SCSZ, whose publish profiles the 发布 outputs read.
            frm.File = System.Windows.Forms.Application.StartupPath + "\\SCSZ.xml"; 
            // Shown without an Owner, unlike the pipe-point check form.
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
            // m_pMapControl is assigned only when the hook is a map control.
            if (hook is IMapControlDefault)
                m_pMapControl = hook as IMapControlDefault;
            this.m_ActiveView= pHookHelper.ActiveView ;
        }

        public string Caption
        {
           get { return "发布数据输出设置"; }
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
            // Short identifier, kept apart from the caption.
            get { return "fbsc"; }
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
