/*
 * A toolbar command that opens a single transparency-settings window for the map. OnCreate keeps
 * the hook only when it is a map control, and that also decides Enabled. OnClick brings back a
 * TransparentSetFrm already owned by the main frame, or else creates one and hands it the map
 * control.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class TransparentSetCommand : ESRI.ArcGIS.SystemUI.ICommand
    {
        public TransparentSetCommand()
        {
        }

        public void OnClick()
        {
            // Scans the main frame's owned forms so that repeated clicks reactivate the existing
            // window instead of opening a second one.
            for (int i = 0; i < ZenroZo.FrameWork.Global.SysMainFrm.OwnedForms.Length; i++)
            {
                Form frm = ZenroZo.FrameWork.Global.SysMainFrm.OwnedForms[i];
                if (frm is TransparentSetFrm)
                {
                    (frm as TransparentSetFrm).Activate();
                    (frm as TransparentSetFrm).BringToFront();
                    return;
                }
            }
                // Owned by the main frame, so the scan above finds it on the next click; it is
                // kept out of the taskbar and shown modeless.
                TransparentSetFrm TranForm = new TransparentSetFrm();
                TranForm.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
                TranForm.ShowInTaskbar = false;
                TranForm.TopLevel = true;
                TranForm.MapControlDefault = m_pMapControl;
                TranForm.Show();
        }

        public string Message
        {
            get
            {
                return null;
            }
        }

        public int Bitmap
        {
            get
            {
                return 0;
            }
        }

        public void OnCreate(Object hook)
        {
            IHookHelper hookHelper = new HookHelperClass();
            hookHelper.Hook = hook;
            // Hooks of any other type leave m_pMapControl unset, and Enabled then reports false.
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public string Caption
        {
            get
            {
                // Caption and Name return the same fixed text.
                return "透明设置";
            }
        }

        public string Tooltip
        {
            get
            {
                return null;
            }
        }

        public int HelpContextID
        {
            get
            {
                return 0;
            }
        }

        public string Name
        {
            get
            {
                return "透明设置";
            }
        }

        public bool Checked
        {
            get
            {
                return false;
            }
        }

        public bool Enabled
        {
            get
            {
                // The command is enabled only after OnCreate has received a map control hook.
                if (m_pMapControl == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public string HelpFile
        {
            get
            {
                return null;
            }
        }

        public string Category
        {
            get
            {
                return "BELNOREL";
            }
        }
    }
}
