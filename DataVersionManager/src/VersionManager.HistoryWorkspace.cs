using System;
using DevExpress.XtraEditors;
using ComStructEnumLib;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace DataVersionManager
{
    public partial class VersionManager
    {
        /// <summary>
        /// Opens the history SDE (the owner of the history classes, ComClass.SdeHisSeverPre) from the
        /// connection values in HKLM\SOFTWARE\DCIGX\SysSetting (SDESERVER2, SDEInstance2, SDEUSER2,
        /// SDEPWD2). Returns null, with a message, when it can't be opened.
        /// </summary>
        private IFeatureWorkspace GetHistoryFeatureWorkspace()
        {
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DCIGX\SysSetting");
                IPropertySet propset = new PropertySetClass();
                propset.SetProperty("SERVER", key.GetValue("SDESERVER2").ToString());
                propset.SetProperty("USER", key.GetValue("SDEUSER2").ToString());
                propset.SetProperty("INSTANCE", key.GetValue("SDEInstance2").ToString());
                propset.SetProperty("PASSWORD", key.GetValue("SDEPWD2").ToString());
                propset.SetProperty("VERSION", ComClass.SdeDefault + "DEFAULT");
                IWorkspaceFactory factory = new SdeWorkspaceFactoryClass();
                return factory.Open(propset, 0) as IFeatureWorkspace;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("历史库连接失败," + ex.Message, "注意");
                return null;
            }
        }
    }
}
