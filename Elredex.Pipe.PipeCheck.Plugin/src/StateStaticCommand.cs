/*
 * Adds an ArcGIS command that opens the update-state statistics window and reuses a single such
 * window owned by the main frame. OnClick searches the main frame's owned forms and brings an
 * existing frmClassifyStatics forward. If none is found, it creates one owned by the main frame,
 * so the next click finds that window. Enabled depends only on the pipe collection and the pipe
 * database in the SystemHandler singleton. The COM functions register the class in the ArcMap and
 * control command categories.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using Elredex.Pipe.PipeCheck.BusinessModules;

namespace Elredex.Pipe.PipeCheck.Plugin
{
    /// <summary>
    /// Summary description for StateStaticCommand.
    /// </summary>
    [Guid("26178dea-34ee-4578-a838-f4e24cf093c8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Elredex.Pipe.PipeCheck.Plugin.StateStaticCommand")]
    public sealed class StateStaticCommand : BaseCommand
    {
        #region COM Registration Function(s)
        [ComRegisterFunction()]
        [ComVisible(false)]
        static void RegisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryRegistration(registerType);
        }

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
            // The doubled braces give literal braces, so the key names the class GUID in CLSID
            // form.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            // Registering in both the ArcMap and the Engine control command categories lets either
            // kind of host offer the command.
            MxCommands.Register(regKey);
            ControlsCommands.Register(regKey);
        }
        /// <summary>
        /// Required method for ArcGIS Component Category unregistration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Unregister(regKey);
            ControlsCommands.Unregister(regKey);
        }

        #endregion
        #endregion

        private IHookHelper m_hookHelper = null;
        public StateStaticCommand()
        {
            m_category = "数据统计";
            m_caption = "更新状态统计";
            m_message = "This should work in ArcMap/MapControl/PageLayoutControl";
            m_toolTip = "更新状态统计";
            m_name = this.GetType().Name;
            try
            {
                // The icon is an embedded resource named after the class; if it is missing, the
                // failure is only traced and the command shows without an image.
                string bitmapResourceName = this.GetType().Name + ".bmp";
                m_bitmap = new Bitmap(this.GetType(), bitmapResourceName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }

        public override void OnCreate(object hook)
        {
            // With a null hook the method returns before m_enabled is set.
            if (hook == null)
                return;

            try
            {
                m_hookHelper = new HookHelperClass();
                m_hookHelper.Hook = hook;
                if (m_hookHelper.ActiveView == null)
                {
                    m_hookHelper = null;
                }
            }
            catch
            {
                m_hookHelper = null;
            }

            // m_enabled records whether a view was found, but the Enabled override below checks
            // SystemHandler state instead.
            if (m_hookHelper == null)
                m_enabled = false;
            else
                m_enabled = true;
        }

        public override void OnClick()
        {
            try
            {
                // Only forms owned by the main frame are searched, so a statistics window opened
                // without that owner would not be found and a second one would open.
                Form[] allForms = ZenroZo.FrameWork.Global.SysMainFrm.OwnedForms;
                foreach (Form formItem in allForms)
                {
                    if (formItem is frmClassifyStatics)
                    {
                        (formItem as frmClassifyStatics).Activate();
                        (formItem as frmClassifyStatics).BringToFront();
                        // Returning here keeps a single window; the first match wins.
                        return;
                    }
                }

                // Setting Owner adds the form to OwnedForms, which the search above relies on, and
                // keeps the window above the main frame and closed along with it.
                frmClassifyStatics form = new frmClassifyStatics()
                {
                    Owner = ZenroZo.FrameWork.Global.SysMainFrm,
                    ShowInTaskbar = false,
                    TopLevel = true
                };
                // Show is modeless, so the user can keep working in the map while the window is
                // open.
                form.Show();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override bool Enabled
        {
            get
            {
                // Unlike the property check, no checker object is required here; only the pipe
                // collection and the pipe database must exist.
                if (BusinessModules.SystemHandler.Instance.PipeColl == null || BusinessModules.SystemHandler.Instance.PipeDB == null)
                    return false;
                else
                    return true;
            }
        }
    }
}
