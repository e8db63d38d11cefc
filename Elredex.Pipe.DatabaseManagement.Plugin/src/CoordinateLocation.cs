/*
 * Provides a map command that opens one modeless window for entering coordinates, bound to the map
 * control. OnCreate must run first: it captures the map control from the hook, and Enabled stays
 * false until that capture succeeds. OnClick then reuses the window if the main frame already owns
 * one, and otherwise creates a new window and hands it the map control.
 */
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using Elredex.Pipe.DatabaseManagement.Plugin.定位;
using ZenroZo.FrameWork;
using System.Windows.Forms;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 功能：根据输入的坐标（x，y）查询图上的位置。
    /// </summary>
    public partial class CoordinateLocation : ICommand
    {
        private IActiveView m_ActiveView;

        public CoordinateLocation()
        {
        }

        public void OnClick()
        {
            // 遍历屏幕上的全部窗体
            //寻找已打开的坐标定位窗体

            foreach (Form form in Global.SysMainFrm.OwnedForms)
            {
                // The first matching window is activated and the method returns, so an open window
                // is reused rather than duplicated.
                if (form is frmCoordinateLocation)
                {

                    //如果已经打开，显示在上层
                    (form as frmCoordinateLocation).Activate();
                    (form as frmCoordinateLocation).BringToFront();
                    return;
                }
            }
            frmCoordinateLocation frmCoordinateLocation = new frmCoordinateLocation();
            // The search above looks only through the main frame's owned forms, so setting Owner
            // is what lets a later click find this window again.
            frmCoordinateLocation.Owner = Global.SysMainFrm;
            frmCoordinateLocation.MapControlDefault = m_pMapControl;
            frmCoordinateLocation.ShowInTaskbar = false;
            frmCoordinateLocation.TopLevel = true;
            frmCoordinateLocation.Show();
        }

        #region ICommand 成员

        public string Message
        {
            get { return null; }
        }

        public int Bitmap
        {
            get { return 0; }
        }

        /// <summary>
        /// The hook helper supplies the active view for any hook type. m_pMapControl is set only
        /// when the hook itself is an IMapControlDefault; otherwise it is left untouched, and
        /// Enabled reports false if it was never set.
        /// </summary>
        public void OnCreate(object hook)
        {
            ESRI.ArcGIS.Controls.IHookHelper pHK = new ESRI.ArcGIS.Controls.HookHelperClass();
            pHK.Hook = hook;
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
            {
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
            }
            m_ActiveView = pHK.ActiveView;
        }

        public string Caption
        {
            get { return "坐标定位"; }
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
            get { return "CoordinateLocation"; }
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
            get { return "BELNOREL"; }
        }

        #endregion
    }
}
