/*
 * Opens local geodatabase workspaces and zooms an active view to a feature or a geometry.
 * OpenLocalWorkSpace chooses a workspace factory from the text of the path, creating a missing
 * personal or file geodatabase before opening it. The two zoom methods share
 * ConvertPixelsToMapUnits to pad a point's zero-size envelope by a fixed screen distance, while
 * any other shape's envelope is doubled around its centre before it becomes the view extent and
 * the view is refreshed.
 */
using System;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using System.IO;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesGDB;

namespace Elredex.GIS.Desktop.Utility
{
    public class AoUtility
    {
        /// <summary>
        /// 打开本地工作空间
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static IWorkspace OpenLocalWorkSpace(string fileName)
        {
            // Stays null and is returned when the path contains none of the three tested
            // extensions.
            IWorkspace wsp = null;
            try
            {
                // The tests are substring matches on the upper-cased path, tried in the order
                // .SHP, .MDB, .GDB, so a path containing ".shp" anywhere, even in a folder name,
                // takes the shapefile branch.
                IWorkspaceFactory wspFct;
                //shp
                if (fileName.ToUpper().IndexOf(".SHP") > -1)
                {
                    wspFct = null;
                    wspFct = new ShapefileWorkspaceFactoryClass();

                    FileInfo fi = new FileInfo(fileName);

                    // A shapefile workspace is its folder, so the file name itself is not used to
                    // open it.
                    wsp = wspFct.OpenFromFile(fi.DirectoryName, 0);

                    return wsp;
                }
                else if (fileName.ToUpper().IndexOf(".MDB") > -1)
                {
                    wspFct = null;
                    Type type;
                    IPropertySet pSet;
                    try
                    {
                        // If the early-bound factory class cannot be created, the same factory is
                        // built late-bound from its ProgID instead.
                        wspFct = new AccessWorkspaceFactoryClass();
                    }
                    catch
                    {
                        type = Type.GetTypeFromProgID("esriDataSourcesGDB.AccessWorkspaceFactory");
                        wspFct = (IWorkspaceFactory)Activator.CreateInstance(type);
                    }
                    // A missing .mdb file is created empty before it is opened.
                    if (!File.Exists(fileName))
                        wspFct.Create(Path.GetDirectoryName(fileName), Path.GetFileName(fileName), null, 0);
                    // This check runs after any creation step, so a path that exists but is not a
                    // personal geodatabase ends in this exception.
                    if (!wspFct.IsWorkspace(fileName)) 
                        throw new Exception("非法的个人空间数据库文件");

                    // The personal geodatabase is opened through a property set whose "Database"
                    // key holds the full file path.
                    pSet = new PropertySetClass();
                    pSet.SetProperty("Database", fileName);

                    return wspFct.Open(pSet,0);
                }
                else if(fileName.ToUpper().IndexOf(".GDB") > -1)
                {
                    wspFct = null;
                    Type type;
                    try
                    {
                        wspFct = new FileGDBWorkspaceFactoryClass();
                    }
                    catch
                    {
                        type = Type.GetTypeFromProgID("esriDataSourcesGDB.FileGDBWorkspaceFactory");
                        wspFct = (IWorkspaceFactory)Activator.CreateInstance(type);
                    }
                    // A file geodatabase is a folder, so its existence is tested with Directory
                    // rather than File.
                    if (!Directory.Exists(fileName) )
                    {
                        // A missing .gdb folder is created before it is opened.
                        string folder = Path.GetDirectoryName(fileName);//获取文件夹目录
                        string pName = Path.GetFileName(fileName);
                        wspFct.Create(folder, pName, null, 0);
                    }
                    if (!wspFct.IsWorkspace(fileName))
                    
                        throw new Exception("非法的文件型空间数据库文件");//抛出异常

                    IPropertySet pSet;
                    pSet = new PropertySetClass();
                    pSet.SetProperty("Database", fileName);
                    return wspFct.Open(pSet,0);
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return wsp;
        }

        /// <summary>
        /// 根据要素缩放至指定的要素处
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="pFeature"></param>
        public static void Zoom2Feature(IActiveView pActiveView, IFeature pFeature)
        {
            if ( pFeature != null)
            {
                IEnvelope pEnvelope = pFeature.Shape.Envelope;
                // Ten screen pixels are converted to map units to give the padding for a point,
                // whose envelope has zero width and height.
                double pixelExtent = ConvertPixelsToMapUnits(pActiveView, 10);
                if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPoint)
                {
                    // With asRatio false the values are map-unit distances added to the envelope,
                    // giving a point a small fixed window around it.
                    pEnvelope.Expand(pixelExtent, pixelExtent, false);
                }
                else
                {
                    // With asRatio true the envelope is scaled by 2 about its centre, so a 100 by
                    // 50 envelope becomes 200 by 100 and leaves a margin around the shape.
                    pEnvelope.Expand(2, 2, true);
                }

                pActiveView.Extent = pEnvelope;
                pActiveView.Refresh();
            }
        }
        /// <summary>
        /// 根据几何缩放至指定的位置
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="pGeoemtry"></param>
        public static void Zoom2Geometry(IActiveView pActiveView, IGeometry pGeoemtry)
        {
            // Same zoom rules as Zoom2Feature, applied to a geometry passed in directly.
            IEnvelope pEnvelope = pGeoemtry.Envelope;
            double pixelExtent = ConvertPixelsToMapUnits(pActiveView, 10);
            if (pGeoemtry.GeometryType == esriGeometryType.esriGeometryPoint)
            {
                pEnvelope.Expand(pixelExtent, pixelExtent, false);
            }
            else
            {
                pEnvelope.Expand(2, 2, true);
            }

            pActiveView.Extent = pEnvelope;
            pActiveView.Refresh();

        }
        /// <summary>
        /// 转换pixels数到地图单位数，用来指定一个固定范围框选要素
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="pixels"></param>
        /// <returns></returns>
        public static double ConvertPixelsToMapUnits(IActiveView pActiveView, double pixels)
        {
            // Width of the view's device frame in pixels.
            int deviceWidth = pActiveView.ScreenDisplay.DisplayTransformation.DeviceFrame.right - pActiveView.ScreenDisplay.DisplayTransformation.DeviceFrame.left;
            // A zero-width frame would divide by zero, so the pixel count is returned unchanged.
            if (deviceWidth == 0) return pixels;
            // Map units per pixel: visible bounds 5000 m wide over 1000 pixels gives 5, so 10
            // pixels become 50 m.
            double realWorldDisplayWidth = (pActiveView.ScreenDisplay.DisplayTransformation.VisibleBounds.Width / deviceWidth);
            return pixels * realWorldDisplayWidth;
        }
    }
}
