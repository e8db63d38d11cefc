/*
 * A command that opens a QSXXStaticFrm for the hooked map on each click. OnCreate takes the map
 * control and the active view from the hook, and Enabled is true only when a map control was
 * received.
 */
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


namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class QSXXStatic : ICommand
    {
        IActiveView m_ActiveView;
        public QSXXStatic()
        {
        }
        public void OnClick()
        {
            // A fresh form is made on every click, with no owner set, so repeated clicks open
            // several independent windows.
            QSXXStaticFrm QSXX = new QSXXStaticFrm();
            // The form gets the map control stored by OnCreate. Enabled prevents clicks while it
            // is null.
            QSXX.MapControlDefault = m_pMapControl;
            QSXX.Show();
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
            // The hook helper supplies the active view. A hook that is not a map control leaves
            // the map control null.
            IHookHelper pHookHelper = new HookHelperClass();
            pHookHelper.Hook = hook;
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
            m_ActiveView = pHookHelper.ActiveView;
        }
        public string Caption
        {
            get
            {
                return "权属信息统计";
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
                return "QSXXStatic";
            }
        }
        public bool Checked
        {
            get
            {
                // Never shows as pressed, because the command only opens a form.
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
