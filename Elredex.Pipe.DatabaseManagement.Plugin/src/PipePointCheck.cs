/*
 * Command that opens the pipe-point check form, keeping at most one open at a time. If such a form
 * is already among the main frame's owned forms, it is brought forward instead. A new form gets
 * the hooked map control and the main frame as owner, then is shown modelessly.
 */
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
    public partial class PipePointCheck : ESRI.ArcGIS.SystemUI.ICommand
    {

        private ESRI.ArcGIS.Carto.IActiveView m_ActiveView;
        public PipePointCheck()
        {
        }


        #region ICommand 成员

        public void OnClick()
        {
            // Only forms owned by SysMainFrm appear in OwnedForms, which is why the new form's
            // Owner is set below.
            foreach (Form frm in ZenroZo.FrameWork.Global.SysMainFrm.OwnedForms)
            {
                if (frm is PipePointCheckFrm)
                {
                    (frm as PipePointCheckFrm).Activate();
                    (frm as PipePointCheckFrm).BringToFront();
                    return;
                }
            }
            PipePointCheckFrm frmNew = new PipePointCheckFrm();

            // Set before Show so the form has the map control from its first load.
            frmNew.MapControlDefault = this.m_pMapControl;
            frmNew.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            // Owned, top-level and hidden from the taskbar, so it stays above the main frame as a
            // tool window.
            frmNew.ShowInTaskbar = false;
            frmNew.TopLevel = true;
            frmNew.Show();
           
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
            // m_pMapControl is assigned only for map-control hooks; Enabled depends on that.
            if (hook is IMapControlDefault)
                m_pMapControl = hook as IMapControlDefault;
            this.m_ActiveView= pHookHelper.ActiveView ;
        }

        public string Caption
        {
           get { return "检查管点"; }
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
            // Name differs from the class name.
            get { return "CheckGD"; }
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
