/*
 * Opens the edit-settings window as a single instance owned by the main frame, and plugs into the
 * host as a map command. OnCreate keeps the hook only when it is a map control, which is what
 * makes Enabled true, and OnClick hands that control to the window.
 */
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using ZenroZo.FrameWork;
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class EditSetCommand : ESRI.ArcGIS.SystemUI.ICommand
    {
        public EditSetCommand()
        {

        }

        #region ICommand member
        public void OnClick()
        {
            
            // Only forms owned by the main frame are searched, so an EditSetFrm with another owner
            // is not found here and a second window is created.
            foreach (Form frm in ZenroZo.FrameWork.Global.SysMainFrm.OwnedForms)
            {
                if (frm is EditSetFrm)
                {
                    //解决老窗口覆盖新窗口问题
                    (frm as EditSetFrm).Activate();
                    (frm as EditSetFrm).BringToFront();
                    return;
                }
            }
            EditSetFrm frmEditOP = new EditSetFrm();
            // The owner must be the main frame so that the search above finds this window on the
            // next click.
            frmEditOP.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            frmEditOP.ShowInTaskbar = false;
            frmEditOP.TopLevel = true;
            frmEditOP.MapControlDefault = this.m_pMapControl;
            (frmEditOP as Form).Show();
        }
        public string Message
        {
            get
            { return null; }
        }
        public int Bitmap
        {
            get { return 0; }
        }
        public void OnCreate(object hook)
        {
            IHookHelper hookHelper = new HookHelperClass();
            hookHelper.Hook = hook;
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }
        public string Caption
        {
            get
            { return "可编辑设置"; }
        }
        public string Tooltip
        {
            get { return null; }
        }
        public int HelpContextID
        { get { return 0; } }
        public string Name
        {
            get { return "可编辑设置"; }
        }
        public bool Checked
        {
            get { return false; }
        }
        public bool Enabled
        {
            // Stays false until OnCreate receives a map control hook, so the command is greyed out
            // in any other host.
            get
            { return this.m_pMapControl != null; }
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
