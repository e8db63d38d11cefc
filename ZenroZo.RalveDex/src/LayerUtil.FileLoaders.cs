using System;
using System.Collections;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;

namespace ZenroZo.RalveDex
{
    // The rest of LayerUtil (LayerUtil.cs): the file loaders. The personal GDB, shapefile, raster and CAD
    // loaders are part 027's (BELNOREL.LayerUtil); this half points at them. The file GDB (.gdb folder)
    // pair reads a folder as GetDatasetFromSDE in LayerUtil.cs reads a connection file.
    public partial class LayerUtil
    {
        public static bool ValidateGDBMdb(string strMdb) { return BELNOREL.LayerUtil.ValidateGDBMdb(strMdb); }
        public static ArrayList GetDatasetFromMDB(string strMdb) { return BELNOREL.LayerUtil.GetDatasetFromMDB(strMdb); }
        public static ILayer AddRasterFile(string strPath, string strName) { return BELNOREL.LayerUtil.AddRasterFile(strPath, strName); }
        public static ILayer AddShapeFile(string strPath, string strName) { return BELNOREL.LayerUtil.AddShapeFile(strPath, strName); }
        public static ArrayList AddCADFeatureLayers(string strPath, string strName) { return BELNOREL.LayerUtil.AddCADFeatureLayers(strPath, strName); }

        /// <summary>True when the folder opens as a file geodatabase; any failure gives false.</summary>
        public static bool ValidateGDBGdb(string strGdb)
        {
            try
            {
                return new FileGDBWorkspaceFactoryClass().OpenFromFile(strGdb, 0) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Every dataset (feature datasets and classes) at the root of a file geodatabase.</summary>
        public static ArrayList GetDatasetFromGDB(string strGdb)
        {
            ArrayList lstDataset = new ArrayList();
            try
            {
                IWorkspace pWorkspace = new FileGDBWorkspaceFactoryClass().OpenFromFile(strGdb, 0);
                IEnumDataset pEnumDataset = pWorkspace.get_Datasets(esriDatasetType.esriDTAny);
                pEnumDataset.Reset();
                for (IDataset pDataset = pEnumDataset.Next(); pDataset != null; pDataset = pEnumDataset.Next())
                    lstDataset.Add(pDataset);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
            return lstDataset;
        }
    }
}
