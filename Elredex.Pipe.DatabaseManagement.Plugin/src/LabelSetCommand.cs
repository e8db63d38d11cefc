/*
 * Opens the label settings form for the hooked map and reuses it if it is already open. OnClick
 * searches the forms owned by the main window and brings an existing LabelSetFrm to the front. If
 * there is none, it creates one owned by that window, and that ownership lets the next click find
 * it. OnCreate stores the map control, and Enabled stays false until one is stored.
 */
using ESRI.ArcGIS.ADF;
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
using ZenroZo.FrameWork;


namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class LabelSetCommand : ICommand
    {
        public LabelSetCommand()
        {
        }
        public void OnClick()
        {
            // Only forms owned by Global.SysMainFrm are searched, so a LabelSetFrm with any other
            // owner would not be found.
            foreach(System.Windows.Forms.Form o in Global.SysMainFrm.OwnedForms)
            {
                if(o is LabelSetFrm)
                {
                    (o as LabelSetFrm).Activate();
                    (o as LabelSetFrm).BringToFront();
                    // Returning here stops a second form from being created while one is open.
                    return;
                }
            }

          LabelSetFrm labelfrm = new LabelSetFrm();
          // Setting Owner adds the form to the main form's OwnedForms, which is what the search
          // above depends on.
          labelfrm.Owner = Global.SysMainFrm;
          labelfrm.ShowInTaskbar = false;
          labelfrm.TopLevel = true;
          labelfrm.MapControlDefault = m_pMapControl;
          labelfrm.Show();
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
            IHookHelper pHookHelper = new HookHelperClass();
            pHookHelper.Hook = hook;
            if (hook is IMapControlDefault)
            {
                // Any other kind of hook leaves the field null, so Enabled stays false and the
                // button cannot be clicked.
                m_pMapControl = hook as IMapControlDefault;
            }
        }
        public string Caption
        {
            get
            {
                return "标注设置";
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
                // Returns the same text as Caption, not an identifier like the other commands'
                // names.
                return "标注设置";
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
