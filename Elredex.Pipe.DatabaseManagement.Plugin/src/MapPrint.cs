/*
 * ICommand written by hand that switches the main window to its print view by selecting tab page 1
 * of the global XtraTabControl. It is enabled only after OnCreate has received a hook that is an
 * IMapControlDefault. Every other ICommand member returns a fixed value: no bitmap, message,
 * tooltip or help, never checked, and the "BELNOREL" category.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geometry;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

using System.Xml.XPath;
using System.Xml.Xsl;
using ESRI.ArcGIS.Output;
using DCIWindows;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 地图打印
    /// </summary>
    public partial class MapPrint : ICommand
    {
        public MapPrint()
        { }

        #region Command方法
        public void OnClick()
        {
            // If no global tab control has been set, the click does nothing.
            if (ZenroZo.FrameWork.Global.XtraTabControl != null)
            {
                ZenroZo.FrameWork.Global.XtraTabControl.SelectedTabPageIndex = 1;
            }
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
        /// A HookHelper is given the hook, but only the direct type test decides whether the map
        /// control is stored; any other hook leaves m_pMapControl at its earlier value.
        /// </summary>
        public void OnCreate(object hook)
        {
            IHookHelper pHook = new HookHelperClass();
            pHook.Hook = hook;

            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public string Caption
        {
            get { return "地图打印切换"; }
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

        public string Name
        {
            get { return "地图打印切换"; }
        }

        public bool Checked
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True exactly when OnCreate has stored a map control.
        /// </summary>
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
