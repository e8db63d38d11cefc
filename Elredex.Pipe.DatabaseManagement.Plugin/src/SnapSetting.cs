/*
 * ICommand that opens the snap settings form through Global.DCISnapObj. OnCreate stores the hook
 * as the map control when it is an IMapControlDefault, and stores the helper's active view.
 * Enabled depends only on whether a map control was stored. Every other ICommand member returns a
 * fixed value, with the same "BELNOREL" category as the print command.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;
using ZenroZo.FrameWork;
using System.Windows.Forms;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 捕捉设置
    /// </summary>
    public partial class SnapSetting: ICommand
    {
        /// <summary>
        /// The active view taken from the hook helper in OnCreate; it is null when the hook has
        /// none.
        /// </summary>
        IActiveView m_ActiveView;
        public SnapSetting()
        {}

        #region Command方法

        public void OnClick()
        {
            Global.DCISnapObj.ShowSnapSetFrm();
        }
        #endregion
        #region ICommand 成员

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

        /// <summary>
        /// The map control is stored only for an IMapControlDefault hook, while the active view is
        /// always read from the helper.
        /// </summary>
        public void OnCreate(object hook)
        {
            IHookHelper pHook = new HookHelperClass();
            pHook.Hook = hook;

            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }

            m_ActiveView = pHook.ActiveView as IActiveView;
        }

        public string Caption
        {
            get { return "检查是否捕捉"; }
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
            get { return 0; }
        }

        /// <summary>
        /// The internal name "CheckSnap" differs from the caption shown to users.
        /// </summary>
        public string Name
        {
            get { return "CheckSnap"; }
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
                return m_pMapControl == null ? false : true;
            }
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
