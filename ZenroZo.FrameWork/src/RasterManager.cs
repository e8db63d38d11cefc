/*
 * Opens feature classes by name from a geodatabase workspace into a RasterData object that callers
 * read through the RasterData property. That object stays empty until Initialize runs, and each
 * call clears it before adding, so the latest call determines its contents. When no names are
 * passed, Initialize uses the default list kept from construction. The private helpers open a
 * raster workspace from a folder path, open a dataset in it and compute any missing band
 * statistics, sending open failures to the overridable PostError.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesRaster;

namespace ZenroZo.FrameWork
{
    /// <summary>
    /// 影像数据管理类
    /// </summary>
    public class RasterManager
    {
        /// <summary>
        /// Used only when Initialize is given no names; the constructor replaces these with the
        /// array it receives, when it receives one.
        /// </summary>
        private readonly string[] defaultRasterCatalogNames = new string[] { "sde.slraster", "sde.slcraster" };
        /// <summary>
        /// Created once and reused, because Initialize clears it rather than replacing it, so a
        /// reference taken from RasterData stays current.
        /// </summary>
        private RasterData rasterData = new RasterData();

        /// <summary>
        /// A null argument keeps the built-in names, but an empty array replaces them, so a later
        /// Initialize with no names opens nothing.
        /// </summary>
        public RasterManager(string[] pdefaultRasterCatalogNames)
        {
            if (pdefaultRasterCatalogNames != null)
                defaultRasterCatalogNames = pdefaultRasterCatalogNames;
        }

        public RasterData RasterData
        {
            get { return rasterData; }
        }

        public void Initialize(IWorkspace workspace, params string[] names)
        {
            rasterData.Clear();
            // Clear has already run, so an unsupported workspace leaves the collection empty when
            // the ArgumentException is thrown.
            IFeatureWorkspace pFWS = workspace as IFeatureWorkspace;
            if (pFWS == null)
            {
                throw new ArgumentException("无效参数", "workspace");
            }

            if (names.Length == 0)
            {
                names = defaultRasterCatalogNames;
            }

            IFeatureClass rasterCatalog;
            foreach (string name in names)
            {
                // Each name is opened on its own; a name that fails to open is skipped silently,
                // so the collection can end up with fewer entries than names.
                try
                {
                    rasterCatalog = pFWS.OpenFeatureClass(name);
                    rasterData.Add(name, rasterCatalog);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 创建栅格数据目录
        /// </summary>
        /// <returns></returns>
        public IRasterCatalog CreateRasterCatalog()
        {
            return null;
        }
        /// <summary>
        /// 创建影像工作空间
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private IRasterWorkspace CreateRasterWorkspace(string path)
        {
            IWorkspaceFactory fact = new RasterWorkspaceFactoryClass();
            // The second argument is the parent window handle, passed as 0; a result that is not a
            // raster workspace comes back as null through the as cast.
            return fact.OpenFromFile(path, 0) as IRasterWorkspace;
        }
        /// <summary>
        /// 打开影像数据集
        /// </summary>
        /// <param name="rasterWorkspace"></param>
        /// <param name="rasterFileName"></param>
        /// <returns></returns>
        private IRasterDataset OpenRasterDataset(IRasterWorkspace rasterWorkspace, string rasterFileName)
        {
            if (rasterWorkspace == null)
            {
                return null;
            }

            try
            {
                // On failure the message goes to PostError, which does nothing unless overridden,
                // and null is returned.
                return rasterWorkspace.OpenRasterDataset(rasterFileName);
            }
            catch (Exception ex)
            {
                PostError(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// 创建统计信息
        /// </summary>
        /// <param name="rasterDataset"></param>
        private void CalculateStats(IRasterDataset rasterDataset)
        {
            if (rasterDataset == null)
            {
                return;
            }

            // Statistics and histograms are computed only for bands reporting none, so bands that
            // already have them are left untouched.
            IRasterBandCollection rbc = rasterDataset as IRasterBandCollection;
            for (int i = 0; i < rbc.Count; i++)
            {
                IRasterBand rb = rbc.Item(i);
                bool bHasStat = false;
                rb.HasStatistics(out bHasStat);
                if (!bHasStat)
                {
                    rb.ComputeStatsAndHist();
                }
            }
        }

        /// <summary>
        /// Empty hook for subclasses that want to surface messages from OpenRasterDataset.
        /// </summary>
        public virtual void PostError(string msg)
        {
        }
    }
}
