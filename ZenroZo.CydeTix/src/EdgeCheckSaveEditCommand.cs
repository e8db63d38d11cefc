/*
 * A command for ArcGIS map, scene and globe hosts that, when clicked, stops the edit session on
 * the workspace of the application's current feature layer and saves the edits. OnCreate keeps the
 * hook as a map control when it is one. It then tries a 2D, scene and globe hook helper in turn
 * and keeps the first one that exposes an active view. Enabled decides from the map control and
 * the live edit state of that workspace. The COM register and unregister functions file the class
 * GUID under the ArcGIS command categories, so hosts can list the command.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.CydeTix
{
    /// <summary>
    /// Summary description for EdgeCheckSaveEditCommand.
    /// </summary>
    [Guid("ab238242-f08c-4e87-84a6-5aaa01016d34")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CydeTix.EdgeCheckSaveEditCommand")]
    public sealed class EdgeCheckSaveEditCommand : BaseCommand
    {
        #region COM Registration Function(s)
        /// <summary>
        /// COM registration calls this with the class type, so its CLSID can be filed under the
        /// ArcGIS command categories.
        /// </summary>
        [ComRegisterFunction()]
        [ComVisible(false)]
        static void RegisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryRegistration(registerType);
        }

        /// <summary>
        /// Mirror of RegisterFunction; it removes the same category entries when the assembly is
        /// unregistered.
        /// </summary>
        [ComUnregisterFunction()]
        [ComVisible(false)]
        static void UnregisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryUnregistration(registerType);
        }

        #region ArcGIS Component Category Registrar generated code
        /// <summary>
        /// Required method for ArcGIS Component Category registration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryRegistration(Type registerType)
        {
            // The doubled braces in the format string emit literal braces, so a GUID g gives
            // HKEY_CLASSES_ROOT\CLSID\{g}, the key form the category registrars take.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            // The same key goes into the globe, desktop map, scene and controls command
            // categories, so each host type can offer the command.
            GMxCommands.Register(regKey);
            MxCommands.Register(regKey);
            SxCommands.Register(regKey);
            ControlsCommands.Register(regKey);
        }
        /// <summary>
        /// Required method for ArcGIS Component Category unregistration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            // This builds the same key as registration, so unregistration removes exactly the
            // entries that were added.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            GMxCommands.Unregister(regKey);
            MxCommands.Unregister(regKey);
            SxCommands.Unregister(regKey);
            ControlsCommands.Unregister(regKey);
        }

        #endregion
        #endregion

        /// <summary>
        /// After OnCreate, at most one of these three helpers is non-null, because each later one
        /// is tried only when the earlier ones failed.
        /// </summary>
        private IHookHelper m_hookHelper = null;
        private IGlobeHookHelper m_globeHookHelper = null;
        private ISceneHookHelper m_sceneHookHelper = null;
        /// <summary>
        /// This is set only when the hook is a map control. Enabled requires it, so in scene or
        /// globe hosts the command stays disabled.
        /// </summary>
        private IMapControlDefault m_pMapControl = null;

        public EdgeCheckSaveEditCommand()
        {
            m_category = "接边编辑";
            m_caption = "结束接边编辑";
            m_message = "";
            m_toolTip = "结束接边编辑";
            m_name = "结束接边编辑";
            try
            {
                // The bitmap is looked up as an embedded resource named after the class. A failure
                // is only traced, so the command is still created, just without an icon.
                string bitmapResourceName = GetType().Name + ".bmp";
                m_bitmap = new Bitmap(GetType(), bitmapResourceName);
            }
            catch (Exception ex)
            {
				System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created.  Use to initialize resources for the command.
        /// </summary>
        /// <param name="hook">An object that references the hook for this command.</param>
        public override void OnCreate(object hook)
        {
            // A null hook returns before any helper is tried, leaving m_enabled unchanged.
            if (hook == null)
                return;
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
            {
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
            }
            try
            {
                m_hookHelper = new HookHelperClass();
                m_hookHelper.Hook = hook;
                // A helper whose ActiveView is null does not match this kind of hook. Discarding
                // it lets the scene and then the globe helper be tried.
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
            {
                try
                {
                    m_sceneHookHelper = new SceneHookHelperClass();
                    m_sceneHookHelper.Hook = hook;
                    if (m_sceneHookHelper.ActiveViewer == null)
                    {
                        m_sceneHookHelper = null;
                    }
                }
                catch
                {
                    m_sceneHookHelper = null;
                }

                if (m_sceneHookHelper == null)
                {
                    try
                    {
                        m_globeHookHelper = new GlobeHookHelperClass();
                        m_globeHookHelper.Hook = hook;
                        if (m_globeHookHelper.ActiveViewer == null)
                        {
                            m_globeHookHelper = null;
                        }
                    }
                    catch
                    {
                        m_globeHookHelper = null;
                    }
                }
            }

            // This flag records whether any helper bound, but the Enabled override below decides
            // from the map control and the edit state instead.
            if (m_globeHookHelper == null && m_sceneHookHelper == null && m_hookHelper == null)
                m_enabled = false;
            else
                m_enabled = true;
        }

        /// <summary>
        /// Occurs when this command is clicked.
        /// </summary>
        public override void OnClick()
        {
            // Ends the edit session that Enabled requires, the current layer's workspace's, saving the edits.
            IDataset pDataset = ZenroZo.FrameWork.Global.CurrentFeatureLayer.FeatureClass as IDataset;
            // A feature class that is not an IDataset is skipped. StopEditing(true) saves the
            // pending edits and closes the session.
            if (pDataset != null)
                (pDataset.Workspace as IWorkspaceEdit).StopEditing(true);
        }

        public override bool Enabled
        {
            get
            {
                // The command is disabled until a map control hook exists and the application has
                // a current feature layer.
                if (m_pMapControl == null || ZenroZo.FrameWork.Global.CurrentFeatureLayer == null)
                {
                    return false;
                }
                else
                {
                    IFeatureLayer pFeatureLayer = ZenroZo.FrameWork.Global.CurrentFeatureLayer;
                    IDataset pDataset = pFeatureLayer.FeatureClass as IDataset;
                    if (pDataset != null)
                    {
                        IWorkspace pWorkspace = pDataset.Workspace;
                        IWorkspaceEdit pWsEdit = pWorkspace as IWorkspaceEdit;
                        // A workspace that does not support IWorkspaceEdit, or that has no open
                        // edit session, disables the command. OnClick relies on this check because
                        // it casts without testing for null.
                        if (pWsEdit == null || !pWsEdit.IsBeingEdited())
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
        }
        #endregion


    }
}
