/*
 * Loads raster image files into a group layer on demand as the map extent changes, using a polygon
 * index feature class whose features carry a FilePath field. After an extent update at a scale
 * below 1:50000, it queries the index features that intersect the new extent, loads each raster
 * not yet loaded into m_pGroupLayer and caches it by file name. It prunes layers outside the view
 * once the cache grows. At smaller scales it hides the group and removes every loaded layer.
 * CreateRasterIndex fills an empty index class with one rectangle per .jpg file in m_RasterPath.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using DevExpress.XtraEditors;
using System.Collections;
using System.IO;
using ESRI.ArcGIS.Geometry;



namespace ZenroZo.FrameWork
{
    public class DynamicLoadRasterClass
    {
        /// <summary>
        /// Map whose spatial reference and current scale drive the extent handler.
        /// </summary>
        private IMapControlDefault m_MapControl = null; 
        /// <summary>
        /// When false, extent updates are ignored.
        /// </summary>
        private bool m_bEnable = true;
        /// <summary>
        /// Index feature class; if it is still null when an extent update arrives, it is opened
        /// then.
        /// </summary>
        private IFeatureClass m_IdxFeatureClass = null;

        /// <summary>
        /// Folder scanned by CreateRasterIndex; an empty string skips the scan.
        /// </summary>
        public string m_RasterPath="";
        /// <summary>
        /// Group layer that receives the loaded rasters; it must be assigned before an extent
        /// update or LoadRaster runs.
        /// </summary>
        public IGroupLayer m_pGroupLayer = null;

        /// <summary>
        /// Keyed by file name only, not by full path, so two index entries with the same file name
        /// in different folders share one cache entry and load once.
        /// </summary>
        private Hashtable m_LoadedLayerList = new Hashtable();

        public DynamicLoadRasterClass()
        { 

        } 

        public void Initialize()
        {
            m_IdxFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass("影像索引");
        }

        public bool Enabled
        {
            get { return m_bEnable; }
            set { m_bEnable = value; }

        }


        /// <summary>
        /// The envelope is given the map's spatial reference so that the intersect query and the
        /// index geometry are compared in the same coordinate system.
        /// </summary>
        private void pMapControlEvent_OnExtentUpdated(object displayTransformation, bool sizeChanged, object newEnvelope)
        {
            if (m_IdxFeatureClass == null)
            {
                m_IdxFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass("影像索引");
            }
            if (m_bEnable && m_IdxFeatureClass != null)
            {
                IEnvelope Env = newEnvelope as IEnvelope;
                Env.SpatialReference = m_MapControl.SpatialReference; 
                // Threshold scale denominator: at 1:20000 (20000 < 50000) rasters are loaded,
                // while at 1:100000 the group is hidden and emptied.
                double MapScale = ((double)50000.00);
 
                // Re-shown on every update, because the zoomed-out branch hides it.
                if (!m_pGroupLayer.Visible) m_pGroupLayer.Visible = true;

                if (m_MapControl.Map.MapScale < MapScale)
                { 
                    ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                    pSpatialFilter.Geometry = (IGeometry)Env;
                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    IFeatureCursor pFeatureCursor = m_IdxFeatureClass.Search((IQueryFilter)pSpatialFilter, false);

                    int FilePathIndex = m_IdxFeatureClass.Fields.FindField("FilePath");
                    ArrayList CurrentFilelist = new ArrayList();
                    IFeature pFeature = pFeatureCursor.NextFeature();
                    while (pFeature != null)
                    {
                        string strFilePath = pFeature.get_Value(FilePathIndex).ToString();

                        string strFileName = Path.GetFileName(strFilePath);

                        // Skips files already in the cache, so panning inside loaded tiles adds no
                        // duplicate layers.
                        if (!m_LoadedLayerList.ContainsKey(strFileName))
                        {  
                            IRasterLayer pRasterLayer = LoadRaster(strFilePath);
                            if(pRasterLayer!=null)   m_LoadedLayerList.Add(strFileName, pRasterLayer);
                        }

                        // Every file in view is recorded, including ones already loaded, so the
                        // pruning step below knows which entries to keep.
                        CurrentFilelist.Add(strFileName);

                        pFeature = pFeatureCursor.NextFeature();
                    }


                    // Pruning starts only above 4 cached layers and when more are cached than are
                    // in view; for example, with 6 cached and 3 visible, the 3 others are deleted,
                    // but with 4 cached nothing is pruned even if none are visible.
                    if (m_LoadedLayerList.Count > 4 && m_LoadedLayerList.Count > CurrentFilelist.Count)
                    {
                        //删除图层
                        foreach (string strFileName in new ArrayList(m_LoadedLayerList.Keys))
                        {
                            // The loop runs over a copy of the keys, so entries can be removed
                            // from the Hashtable inside it.
                            if (!CurrentFilelist.Contains(strFileName))
                            {
                                m_pGroupLayer.Delete(m_LoadedLayerList[strFileName] as ILayer);

                                m_LoadedLayerList.Remove(strFileName);
                            }
                        }
                    }
                }
                else
                {
                    m_pGroupLayer.Visible = false;
                    foreach (ILayer pLoadedLayer in m_LoadedLayerList.Values)
                    {
                        m_pGroupLayer.Delete(pLoadedLayer);
                    }
                    // Removes the loaded layers from the group and clears the bookkeeping, so
                    // zooming back in loads the files again once.
                    m_LoadedLayerList.Clear(); 
                }

            }

        }

        /// <summary>
        /// Uses the given layer's feature class as the index from then on, but writes features only
        /// when that class has none, so an existing index is never appended to.
        /// </summary>
        public void CreateRasterIndex(IFeatureLayer pFeaturelayer)
        {
            m_IdxFeatureClass = pFeaturelayer.FeatureClass;
            if (m_IdxFeatureClass == null) return;
            int lFCount = m_IdxFeatureClass.FeatureCount(null);
            if (lFCount > 0) return;

            if (m_RasterPath.Length > 0)
            {
                IDataset Dataset = m_IdxFeatureClass as IDataset;
                IWorkspaceEdit pWorkspaceEdit = Dataset.Workspace as IWorkspaceEdit;
                // An edit session and operation wrap the buffered insert cursor; Flush writes the
                // buffered rows before the operation ends, and StopEditing(true) saves them.
                pWorkspaceEdit.StartEditing(false);
                pWorkspaceEdit.StartEditOperation();
                IFeatureCursor pFCursor = m_IdxFeatureClass.Insert(true);
                IFeatureBuffer pFBuffer = m_IdxFeatureClass.CreateFeatureBuffer();

                // Only .jpg files directly in the folder are indexed; subfolders are not searched.
                string[] FileList = Directory.GetFiles(m_RasterPath, "*.jpg");
                foreach (string strFileItem in FileList)
                {
                    IRasterLayer pRasterLayer = new RasterLayerClass();
                    pRasterLayer.CreateFromFilePath(strFileItem);

                    // The raster's area of interest becomes the rectangle footprint that the
                    // extent query intersects later.
                    IEnvelope TmpEnvelope = pRasterLayer.AreaOfInterest;

                    IPolygon pPolygon = new PolygonClass();
                    ISegmentCollection SegmentCollection = pPolygon as ISegmentCollection;
                    SegmentCollection.SetRectangle(TmpEnvelope);

                    pFBuffer.Shape = pPolygon;
                    int iFilePath = pFBuffer.Fields.FindField("FilePath");
                    // Stores the full path, which the extent handler reads back and passes to
                    // LoadRaster.
                    pFBuffer.set_Value(iFilePath, strFileItem); 
                    pFCursor.InsertFeature(pFBuffer);

                }
                pFCursor.Flush();

                pWorkspaceEdit.StopEditOperation();
                pWorkspaceEdit.StopEditing(true);
            }

            // Shown whenever the class was empty, including when no folder was set.
            XtraMessageBox.Show("成功!");
        }


        /// <summary>
        /// Creates the layer from the file path, adds it to the group and collapses the group in
        /// the table of contents; callers must add the result to m_LoadedLayerList themselves.
        /// </summary>
        private IRasterLayer LoadRaster(string FilePath)
        {
            IRasterLayer pRasterLayer = new RasterLayerClass();
            pRasterLayer.CreateFromFilePath(FilePath);

            m_pGroupLayer.Add(pRasterLayer);
            m_pGroupLayer.Expanded = false;

            return pRasterLayer;
        }
    }
}
