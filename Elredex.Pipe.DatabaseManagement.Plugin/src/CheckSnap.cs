/*
 * Turns snapping on the shared snap object on and off as a checkable command. Each click flips a
 * private flag, and Checked reports that flag, so the button's pressed look follows the value last
 * written to Global.DCISnapObj.SnapEnable. OnCreate has to run first: it takes the map control
 * that Enabled depends on and resets the flag to unchecked.
 */
using System;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using DCIWindows;
using System.Windows.Forms;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class CheckSnap : ICommand
    {
        IActiveView m_ActiveView;
        /// <summary>
        /// Backing state for Checked. OnCreate sets it to false, and only OnClick flips it, and
        /// only when a snap object exists.
        /// </summary>
        Boolean istrue;
        public CheckSnap()
        {
        }
        public void OnClick()
        {
            // With no snap object the click is ignored, so neither the flag nor the button's
            // checked look changes.
            if (Global.DCISnapObj != null)
            {
                if (istrue == false)
                {

                    istrue = true;

                }
                else
                {

                    istrue = false;
                }
                // Checked returns the flag just flipped, so SnapEnable gets the new state: the
                // first click after OnCreate writes true, the second writes false.
                Global.DCISnapObj.SnapEnable = this.Checked;
            }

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
        public void OnCreate(object hook)
        {
            // A hook that is not a map control leaves the map control field unset, and Enabled
            // then stays false; the active view is read from the hook helper in either case.
            IHookHelper pHookHelper = new HookHelperClass();
            pHookHelper.Hook = hook;
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
            m_ActiveView = pHookHelper.ActiveView;
            // Every new hook starts with the button shown as unchecked. SnapEnable itself is not
            // written until the next click.
            istrue = false;
        }
        public string Caption
        {
            get
            {
                return "检查是否捕捉";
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
                return "CheckSnap";
            }
        }
        public bool Checked
        {
            get
            {
                return istrue;
            }
        }
        public bool Enabled
        {
            get
            {
                // The command can only be used after OnCreate has received a map control hook.
                if (m_pMapControl == null)
                    return false;
                else
                    return true;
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
