/*
 * Static helpers that open ArcGIS workspaces from file paths or SDE connection files and turn
 * their contents into datasets or ready-made layers. Each opener sets a DATABASE property to a
 * folder or database path, opens the matching workspace factory, and wraps what it finds in the
 * layer type that fits the data. AddLayersFromFile splits a file path into folder and name and
 * dispatches on a numeric type code to the single-file openers. Failures are caught inside each
 * method: most show the exception message in an XtraMessageBox and return null or the list built
 * so far, while ValidateGDBMdb returns false silently.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesRaster;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;

namespace BELNOREL
{
    /// <summary>
    /// 数据模块类
    /// </summary>
    public  class LayerUtil
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LayerUtil()
        {
        }
        /// <summary>
        /// Returns true only when the personal geodatabase at strMdb opens and holds at least one
        /// feature dataset. A file that opens but has only standalone feature classes gives false,
        /// and so does any exception, with no message shown.
        /// </summary>
        public static bool ValidateGDBMdb(string strMdb)
        {
            try
            {
                IPropertySet pPropertySet = new PropertySetClass();
                pPropertySet.SetProperty("DATABASE", strMdb);
                //创建一个工作空间名对象
                IWorkspaceName pWSName = new WorkspaceNameClass();
                pWSName.WorkspaceFactoryProgID = "esriDataSourcesGDB.AccessWorkspaceFactory";
                pWSName.ConnectionProperties = pPropertySet;
                IWorkspaceFactory pWSFact = new AccessWorkspaceFactoryClass();

                //打开工作空间
                IWorkspace pws = pWSFact.Open(pPropertySet, 0);
                IEnumDataset pEnumDataset = pws.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                IDataset pDataset = pEnumDataset.Next();
                // Only the first dataset is fetched, since finding one is enough to decide the
                // result.
                if (pDataset == null)
                    return false;
                else
                    return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获得Oracle SDE数据库中的所有要素数据集对象
        /// </summary>
        /// <param name="strSDE"></param>
        /// <returns></returns>
        public  static ArrayList GetDatasetFromSDE(string strSDE)  
        {
            // strSDE is passed to OpenFromFile, so it is a path to a connection file, not a
            // connection string. On failure the message is shown and the list holds whatever
            // datasets were read before the error, often none.
            ArrayList pList = new ArrayList();
            try
            {
                IWorkspaceFactory pWSFact = new SdeWorkspaceFactoryClass();
                IWorkspace pws = pWSFact.OpenFromFile(strSDE, 0);
                IEnumDataset pEnumDataset = pws.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                pEnumDataset.Reset();
                IDataset pDataset = pEnumDataset.Next();
                while (pDataset != null)
                {
                    pList.Add(pDataset);
                    pDataset = pEnumDataset.Next();
                }
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
            return pList;
        }
        
        /// <summary>
        /// 获得MDB数据库中的所有要素数据集对象
        /// </summary>
        /// <param name="strMdb"></param>
        /// <returns></returns>
        public  static ArrayList GetDatasetFromMDB(string strMdb)  
        {
            // Same enumeration as GetDatasetFromSDE, but the workspace is opened from a property
            // set whose DATABASE entry is the .mdb path, using the Access workspace factory.
            ArrayList pList = new ArrayList();
            try
            {
                IPropertySet pPropertySet = new PropertySetClass();
                //设置属性数据
                pPropertySet.SetProperty("DATABASE", strMdb);
                //创建一个工作空间名对象
                IWorkspaceName pWSName = new WorkspaceNameClass();
                pWSName.WorkspaceFactoryProgID = "esriDataSourcesGDB.AccessWorkspaceFactory";
                pWSName.ConnectionProperties = pPropertySet;
                IWorkspaceFactory pWSFact = new AccessWorkspaceFactoryClass();

                //打开工作空间
                IWorkspace pws = pWSFact.Open(pPropertySet, 0);
                IEnumDataset pEnumDataset = pws.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                pEnumDataset.Reset();
                IDataset pDataset = pEnumDataset.Next();
                while (pDataset != null)
                {
                    pList.Add(pDataset);
                    pDataset = pEnumDataset.Next();
                }
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
            return pList;
        }
        /// <summary>
        /// Splits strFile into its folder, used as the workspace, and its file name, used as the
        /// dataset name, then picks an opener by iType. For example data\roads.shp with iType 4
        /// opens workspace data and feature class roads.shp. Codes other than 3, 14, 4 and 6 add
        /// nothing and give an empty list; null results from the openers are not added, so the list
        /// holds only layers that were built.
        /// </summary>
        public  static ArrayList AddLayersFromFile(string strFile, int iType)  
        {
            ILayer pLayer;
            ArrayList pLayers = new ArrayList();
            try
            {
                // FileInfo throws on an empty or malformed path; the catch shows the message and
                // the empty list is returned.
                System.IO.FileInfo pFileInfo = new System.IO.FileInfo(strFile);  
                string strName = pFileInfo.Name;
                string strPath = pFileInfo.DirectoryName;
                switch (iType)
                {
                    case 3://CAD工程
                        // A CAD project yields one layer per feature class, so its list is merged
                        // in rather than added as a single item.
                        ArrayList pcadlayers = AddCADFeatureLayers(strPath, strName);
                        if (pcadlayers != null)
                        {
                            if (pcadlayers.Count > 0)
                                pLayers.AddRange(pcadlayers);
                        }
                        break;
                    case 14://CAD绘图
                        pLayer = AddCADDrawingFile(strPath, strName);
                        if (pLayer != null)
                            pLayers.Add(pLayer);
                        break;
                    case 4://SHP文件
                        pLayer = AddShapeFile(strPath, strName);
                        if (pLayer != null)
                            pLayers.Add(pLayer);
                        break;
                    case 6://GRID
                        pLayer = AddRasterFile(strPath, strName);
                        if (pLayer != null)
                            pLayers.Add(pLayer);
                        break;
                    case 5://coverage
                        break;
                    default:
                        break;
                }
               
            }
            catch(System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
            return pLayers;
        }
        
        /// <summary>
        /// 添加一个栅格数据集文件
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        public  static ILayer AddRasterFile(string strPath, string strName)  
        {
       
            // The raster workspace is the folder and strName the file in it. Pyramids are built on
            // the dataset before the layer is created from it. Any failure along the way shows the
            // message and returns null.
            try
            {
                //获得栅格数据集的工作空间对象
                IWorkspaceFactory pWSFact = new RasterWorkspaceFactoryClass();
                IPropertySet pPropertySet = new PropertySetClass();  
                pPropertySet.SetProperty("DATABASE", strPath);
                IRasterWorkspace pWS = pWSFact.Open(pPropertySet, 0) as IRasterWorkspace;  
              
          
                //打开数据集对象
                IRasterDataset pDataset = pWS.OpenRasterDataset(strName);
                //创建金字塔
                IRasterPyramid pPyramid = pDataset as IRasterPyramid;
                    pPyramid.Create(); 

                //创建栅格图层对象
                ESRI.ArcGIS.Carto.IRasterLayer pLayer = new RasterLayerClass();
                pLayer.CreateFromDataset(pDataset);
                // The layer is named after the file name, extension included.
                pLayer.Name = strName;  
                return pLayer;
            }
            catch ( System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// 添加一个Shape文件
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        public  static ILayer AddShapeFile(string strPath, string strName)
        {
            try
            {
                //获得工作空间对象
                IWorkspaceFactory pWSFact = new ShapefileWorkspaceFactoryClass();
                IPropertySet pPropertySet = new PropertySetClass();
                pPropertySet.SetProperty("DATABASE", strPath);

                // The as cast gives null instead of throwing when the workspace is not a feature
                // workspace; that case returns null without a message.
                IFeatureWorkspace pWS = pWSFact.Open(pPropertySet, 0) as IFeatureWorkspace; 
                if (pWS != null)
                {
                    //打开要素类文件
                    IFeatureClass pFeatureClass = pWS.OpenFeatureClass(strName);
                    //创建要素图层对象
                    IFeatureLayer pLayer = new FeatureLayerClass();
                    //将要素图层对象和要素类对象赋值
                    pLayer.FeatureClass = pFeatureClass;
                    pLayer.Name = strName;
                    return pLayer;
                }
                return null;
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return null;
            }
            finally
            {

            }
        }
        
        /// <summary>
        /// 添加一个CAD文件
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        public  static ILayer AddCADDrawingFile(string strPath, string strName)
        {
            // Builds name objects for the CAD workspace (the folder) and drawing (the file) and
            // opens the drawing through IName.Open, giving one CAD layer that draws the whole file
            // rather than separate feature classes.
            try
            {
                //获得一个CAD文件的数据集的名称对象
                IDatasetName pDSName = new CadDrawingNameClass();
                //创建一个工作空间名对象
                IWorkspaceName pWSName = new WorkspaceNameClass();
                pWSName.WorkspaceFactoryProgID = "esriDataSourcesFile.CadWorkspaceFactory";
                pWSName.PathName = strPath;
                pDSName.Name = strName;
                pDSName.WorkspaceName = pWSName;

                //打开CAD文件对象
                IName pName = pDSName as IName;
                ICadDrawingDataset pDataset = pName.Open() as ICadDrawingDataset;
                //创建图层对象
                ICadLayer pLayer = new CadLayerClass();
                pLayer.CadDrawingDataset = pDataset;
                pLayer.Name = strName;
                return pLayer;
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// 添加一个CAD特征层
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        public  static ArrayList AddCADFeatureLayers(string strPath, string strName)
        {
            // The folder is opened as a CAD feature workspace and strName as a feature dataset,
            // then every feature class in it becomes its own CAD feature layer.
            ArrayList pLayers = new ArrayList();
            try
            {
                //获得工作空间对象
                IWorkspaceFactory pWSFact =  new CadWorkspaceFactoryClass();
                IPropertySet pPropertySet = new PropertySetClass();
                pPropertySet.SetProperty("DATABASE", strPath);

                IFeatureWorkspace pWS = pWSFact.Open(pPropertySet, 0) as IFeatureWorkspace; 
                //打开要素数据集
                IFeatureDataset pFeatureDataset = pWS.OpenFeatureDataset(strName);
                IFeatureClassContainer pFeatureClassContainer = pFeatureDataset as IFeatureClassContainer;
                
                for (int i = 0; i < pFeatureClassContainer.ClassCount; i++)
                {
                    //创建要素图层
                    ILayer pLayer = new CadFeatureLayerClass();
                    IFeatureClass pFeatureClass = pFeatureClassContainer.get_Class(i);
                    (pLayer as IFeatureLayer).FeatureClass = pFeatureClass;
                    // Layer names join the file name and class alias with no separator: site.dwg
                    // with a class aliased Polyline gives site.dwgPolyline.
                    pLayer.Name = strName + pFeatureClass.AliasName;
                    pLayers.Add(pLayer);
                }
            }
            catch (System.Exception ex)
            {
                // A failure partway keeps the layers already built; they are still returned.
                XtraMessageBox.Show(ex.Message);
            }
            return pLayers;
        }
        
        /// <summary>
        /// 读取Oracle SDE数据库中的要素数据集对象，并将它里面的要素（包括注记）装载出来，返回一组图层对象
        /// </summary>
        /// <param name="fds"></param>
        /// <returns></returns>
        public  static ArrayList AddDatasetsLayers(IFeatureDataset fds)  
        {
            // A null dataset gives an empty list rather than an exception.
            ArrayList pList = new ArrayList();
            if (fds == null)
                return pList;
            IFeatureLayer pFLayer = null;//添加要素图层
            try
            {
                IFeatureClassContainer pFClassContainer = fds as IFeatureClassContainer;
                // Each class becomes one layer, in container order; the kind of layer depends on
                // the class extension and feature type.
                for (int i = 0; i < pFClassContainer.ClassCount; i++)
                {
                    pFLayer = null; 
                    //创建要素图层对象
                    IFeatureClass pFClass = pFClassContainer.get_Class(i);
                    IDataset pDataset = pFClass as IDataset;
                    if (pFClass.Extension != null)
                    {
                        // Geodatabase annotation classes are opened through the FDO graphics layer
                        // factory by dataset name in the class's own workspace, so the resulting
                        // layer draws annotation rather than plain features.
                        if (pFClass.Extension is IAnnoClass)
                        {
                            pFLayer = new FeatureLayerClass();
                            IFDOGraphicsLayerFactory pGLFactory = new FDOGraphicsLayerFactoryClass();
                            //创建一个引擎机注记层
                            pFLayer = pGLFactory.OpenGraphicsLayer(pDataset.Workspace as IFeatureWorkspace, null, pDataset.Name) as IFeatureLayer;
                        }
                        else if (pFClass.FeatureType == esriFeatureType.esriFTCoverageAnnotation)
                        {
                            // Classes with an extension that are coverage annotation get a
                            // coverage annotation layer; every other class, with or without an
                            // extension, gets a plain feature layer.
                            pFLayer = new CoverageAnnotationLayer();
                            pFLayer.FeatureClass = pFClass;
                        }
                        else
                        {
                            pFLayer = new FeatureLayer();
                            pFLayer.FeatureClass = pFClass;
                        }
                    }
                    else
                    {
                        pFLayer = new FeatureLayer();
                        pFLayer.FeatureClass = pFClass;
                    }
                    // Every layer is named by the class alias, not its dataset name.
                    pFLayer.Name = pFClass.AliasName;  
                    pList.Add(pFLayer);

                }
            }
            catch(System.Exception ex)
            {
                // An exception ends the loop; layers built before it are still returned.
                XtraMessageBox.Show(ex.Message);
            }
            return pList;  
        }   
    }
}
