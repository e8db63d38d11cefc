/*
 * Command that opens the property settings window, keeping one PropertySetFrm owned by the main
 * form. OnCreate stores the hook as the map control when it is one, and Enabled depends on that,
 * so the command stays disabled otherwise. OnClick reuses an open window if it finds one, or else
 * creates one bound to the map control. The remaining ICommand members return fixed values.
 */
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using ZenroZo.FrameWork;
using ZenroZo.DataExp;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 属性设置
    /// </summary>
    public partial class PropertySetCommand : ICommand
    {
        #region ICommand 成员
        public PropertySetCommand()
        {

        }
        public void OnClick()
        {
            // Searching owned forms stops a second settings window from opening; an existing one
            // is brought forward instead.
            foreach (Form f in Global.SysMainFrm.OwnedForms)
            {
                if (f is PropertySetFrm)
                {
                    (f as Form).Activate();
                    (f as Form).BringToFront();
                    return;
                }
            }
            // Owned by the main form and kept out of the taskbar, so the owned-form search above
            // finds it on later clicks.
            new PropertySetFrm()
            {
                Owner = Global.SysMainFrm,
                ShowInTaskbar = false,
                TopLevel = true,
                MapControlDefault = m_pMapControl
            }.Show();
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
            IHookHelper pHookHelper = new HookHelperClass();
            pHookHelper.Hook = hook;
            // Only a map-control hook is kept; any other hook leaves m_pMapControl unset and the
            // command disabled.
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public string Caption
        {
            get { return "属性设置"; }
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
            get { return "属性设置"; }
        }

        public bool Checked
        {
            get { return false; }
        }

        public bool Enabled
        {
            get { return (m_pMapControl != null); }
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
