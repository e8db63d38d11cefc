using System;
using System.Collections;
using DevExpress.XtraEditors;
using ComStructEnumLib;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace PelvaLix
{
    /// <summary>
    /// What the three importers share: the backup SDE connection and the feature classes of a
    /// survey MDB file.
    /// </summary>
    internal static class MdbImportHelper
    {
        /// <summary>
        /// Opens the second (backup) SDE from HKLM\SOFTWARE\DCIGX\SysSetting (SDESERVER2,
        /// SDEInstance2, SDEUSER2, SDEPWD2); null, with a message, when it can't be opened.
        /// </summary>
        public static IFeatureWorkspace OpenSDE2FeatureWorkspace()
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
                XtraMessageBox.Show("均载库连接失败," + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Sorts the feature classes of an MDB (top level and inside feature datasets, less the
        /// MAPNO record tables) into line classes and the others; a non-line class whose name holds
        /// updateAreaName (when given) is the update range and goes to updateArea instead.
        /// </summary>
        public static void ReadMdbClasses(IWorkspaceFactory factory, string strMdb, string updateAreaName,
            ArrayList lines, ArrayList others, out IFeatureClass updateArea)
        {
            updateArea = null;
            IPropertySet propset = new PropertySetClass();
            propset.SetProperty("DATABASE", strMdb);
            IWorkspace pWorkspace = factory.Open(propset, 0);
            IEnumDataset enumDataset = pWorkspace.get_Datasets(esriDatasetType.esriDTAny);
            enumDataset.Reset();
            for (IDataset pDataset = enumDataset.Next(); pDataset != null; pDataset = enumDataset.Next())
            {
                ArrayList classes = new ArrayList();
                if (pDataset.Type == esriDatasetType.esriDTFeatureClass)
                {
                    classes.Add(pDataset);
                }
                else if (pDataset.Type == esriDatasetType.esriDTFeatureDataset)
                {
                    IFeatureClassContainer container = pDataset as IFeatureClassContainer;
                    for (int i = 0; i < container.ClassCount; i++)
                    {
                        IDataset ds = container.get_Class(i) as IDataset;
                        if (!ds.BrowseName.ToUpper().Contains("MAPNO"))
                            classes.Add(ds);
                    }
                }
                foreach (IDataset ds in classes)
                {
                    IFeatureClass pClass = ds as IFeatureClass;
                    if (pClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                        lines.Add(pClass);
                    else if (!string.IsNullOrEmpty(updateAreaName) && ds.BrowseName.ToUpper().Contains(updateAreaName.ToUpper()))
                        updateArea = pClass;
                    else
                        others.Add(pClass);
                }
            }
        }
    }
}
