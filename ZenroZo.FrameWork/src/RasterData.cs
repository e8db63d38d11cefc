/*
 * Registry of named raster catalogs that turns a query into raster layers. Get with a geometry and
 * clause builds an intersects spatial filter. Get with a filter runs it against every catalog
 * whose name matches case-insensitively and returns one layer per matching row, built from that
 * row's raster dataset. The cursor is released after each catalog is read. Add takes a lock on the
 * dictionary; the lookups and removals use the dictionary's default case-sensitive keys.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.FrameWork 
{
	public class RasterData
	{
		// 存放栅格数据目录表，现在支持多个数据目录表
		IDictionary<string, IRasterCatalog> rasterCatalogs = new Dictionary<string, IRasterCatalog>();
        /// <summary>
        /// 添加一个数据目录
        /// </summary>
        /// <param name="name">数据目录名称</param>
        /// <param name="catalog">栅格目录</param>
        public void Add(string name, IRasterCatalog catalog)
        {
            lock (rasterCatalogs)
 			{
 				// Indexer assignment replaces an existing catalog of the same name instead of
 				// throwing.
 				rasterCatalogs[name] = catalog;
 			}
        }
        //添加一个目录表
        public void Add(string name, IFeatureClass fclass)
        {
            // A feature class that is not a raster catalog makes the cast yield null, which is
            // rejected with ArgumentException.
            IRasterCatalog catalog = fclass as IRasterCatalog;
            // 如果不是有效的图层，则直接退出
            if (catalog == null)
                throw new System.ArgumentException("参数不是有效的IRasterCatalog类型", "fclass");
            Add(name, catalog);
        }

        // 数据目录个数
        public int Count
        {
            get { return rasterCatalogs.Count; }
        }

        // 判断一个名称的数据集是否存在
        public bool Contains(string name)
        {
            // 索引内含一个名称?
            return rasterCatalogs.Keys.Contains(name);
        }

        // 删除其中的一个栅格目录
        public bool Remove(string name)
        {
            // 直接返回调用结果
            return rasterCatalogs.Remove(name);
        }

        // 清除所有的记录
        public void Clear()
        {
            rasterCatalogs.Clear();
        }
        //根据几何对象和查询条件返回栅格数据
        public List<IRasterLayer> Get(IGeometry geometry, string clause,string RasterName)
        {
            // Returns rasters whose footprints intersect the geometry and satisfy the clause.
            IQueryFilter filter = CreateFilter(geometry, clause, esriSpatialRelEnum.esriSpatialRelIntersects);
            return Get(filter,RasterName);
        }
        /// <summary>
        /// 根据查询条件获取栅格数据目录数据
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="RasterName"></param>
        /// <returns></returns>
        public List<IRasterLayer> Get(IQueryFilter filter, string RasterName)
        {
            // Stays empty when no catalog name matches or no rows qualify.
            List<IRasterLayer> rasterlayers = new List<IRasterLayer>();
            IRasterCatalog rastercata;
            IFeatureClass fc;
            IFeatureCursor fcursor;
            IFeature feature;

            foreach (KeyValuePair<string, IRasterCatalog> rclayer in rasterCatalogs)
            {
                // Upper-cases both names, unlike Get(string), Contains and Remove, so "dem"
                // matches a catalog added as "DEM"; every key that differs only in case
                // contributes rows.
                if (rclayer.Key.ToUpper() == RasterName.ToUpper())
                {
                    rastercata = rclayer.Value;
                    if (rastercata != null)
                    {
                        fc = rastercata as IFeatureClass;
                        // Non-recycling cursor: each NextFeature call returns its own feature
                        // object.
                        fcursor = fc.Search(filter, false);
                        try
                        {
                            feature = fcursor.NextFeature();
                            while (feature != null)
                            {
                                rasterlayers.Add(CreateRasterLayer(feature));
                                feature = fcursor.NextFeature();
                            }
                        }
                        finally
                        {
                            // Releases the cursor's COM object even when building a layer throws.
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(fcursor);
                        }
                    }
                }
            }
            return rasterlayers;
        }
        // 返回一个ArcGIS栅格目录
        public IRasterCatalog Get(string name)
        {
            // A missing name yields null rather than an exception.
            IRasterCatalog catalog = null;

            // 直接返回索引调用结果
            return rasterCatalogs.TryGetValue(name, out catalog) ? catalog : null;
        }

        /// <summary>
        /// 创建空间过滤器
        /// </summary>
        /// <param name="geometry">几何对象</param>
        /// <param name="clause">SQL子句</param>
        /// <param name="rel">设置空间查询关系</param>
        /// <returns>返回过滤器</returns>
        private ISpatialFilter CreateFilter(IGeometry geometry, string clause, esriSpatialRelEnum rel)
        {
            // 根据参数新建一个过滤器并返回
            ISpatialFilter SpatialFilter = new SpatialFilterClass();
            SpatialFilter.Geometry = geometry;
            SpatialFilter.SpatialRel = rel;
            // Spatial search order returns rows in spatial order rather than attribute order.
            SpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
            SpatialFilter.WhereClause = clause;
            return SpatialFilter;
        }
        //从feature转换为rasterlayer
        private IRasterLayer CreateRasterLayer(IFeature feature)
        {
            IRasterLayer rasterlayer = new RasterLayerClass();

            // The feature must be a raster catalog item; the layer is created from that row's
            // raster dataset.
            IRasterCatalogItem rastercata = feature as IRasterCatalogItem;
            IRasterDataset rasterdataset = rastercata.RasterDataset;

            rasterlayer.CreateFromDataset(rasterdataset);

            return rasterlayer;
        }

	}
}
