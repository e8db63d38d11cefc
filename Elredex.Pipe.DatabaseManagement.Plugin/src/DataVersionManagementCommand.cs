/*
 * ArcGIS command that opens the data version manager dialog and then redraws the main map. The COM
 * register and unregister hooks add or remove the class's CLSID key in the MxCommands and
 * ControlsCommands categories, so ArcMap and the map controls can list the command. OnCreate
 * enables the command only when the hook yields an active view. OnClick logs a message, shows the
 * manager, and then refreshes Global.MapControl rather than the hooked view.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ZenroZo.FrameWork;
using ZenroZo.DataExp;
using ESRI.ArcGIS.Geodatabase;
using DataVersionManager;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// Command that works in ArcMap/Map/PageLayout
    /// </summary>
    [Guid("2a451701-4862-4c35-840d-aaf187a3b354")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Elredex.Pipe.DatabaseManagement.Plugin.DataVersionManagementCommand")]
    public sealed class DataVersionManagementCommand : BaseCommand
    {
        [ComRegisterFunction()]
        [ComVisible(false)]
        static void RegisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryRegistration(registerType);
        }

        [ComVisible(false)]
        [ComUnregisterFunction()]
        static void UnregisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryUnregistration(registerType);
        }

        private static void ArcGISCategoryRegistration(Type registerType)
        {
            // The doubled braces in the format string give literal braces, so the key ends in
            // "{guid}" as CLSID keys require.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Register(regKey);
            ControlsCommands.Register(regKey);
        }

        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Unregister(regKey);
            ControlsCommands.Unregister(regKey);
        }

        /// <summary>
        /// Stays null when the hook is missing, throws, or has no active view; it is only used to
        /// decide whether the command is enabled.
        /// </summary>
        private IHookHelper m_hookHelper = null;
        public DataVersionManagementCommand()
        {
            base.m_category = "版本"; //localizable text
            base.m_caption="数据版本管理";//localizable text 
            base.m_message = "This should work in ArcMap/MapControl/PageLayoutControl";//localizable text
            base.m_toolTip = "数据版本管理";//localizable text
            base.m_name = (this.GetType()).Name;//unique id, non-localizable (e.g. "MyCategory_MyCommand")
            
            // The icon is an embedded resource named after the class plus ".bmp"; if it fails to
            // load, the error is only traced and the command is still built, just without a
            // bitmap.
            try
            {
                string bitmapResourceName = GetType().Name + ".bmp";
                base.m_bitmap = new System.Drawing.Bitmap(GetType(), bitmapResourceName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }

        #region Overriden Class Methods

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {


            // A null hook returns here without touching m_enabled.
            if (hook == null)
                return;

            try
            {
                m_hookHelper = new HookHelperClass();
                m_hookHelper.Hook = hook;
                // A hook that gives no active view is treated the same as one that throws: the
                // command is disabled.
                if (m_hookHelper.ActiveView == null)
                {
                    m_hookHelper = null;
                }
            }
            catch
            {
                m_hookHelper = null;
            }
            if (m_hookHelper == null)
                base.m_enabled = false;
            else
                base.m_enabled = true;
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "数据版本管理： 对数据库里的版本信息进行维护");

            // The refreshes below run once ShowVersionManager returns.
            new DCIDataVersionManager().ShowVersionManager();

            // Both the geography and the selection phases are invalidated over the visible extent,
            // so features and their selection highlight are redrawn together.
            Global.MapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, Global.MapControl.ActiveView.Extent);
            Global.MapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, Global.MapControl.ActiveView.Extent);
        }

        #endregion
    }
}
