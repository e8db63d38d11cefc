/*
 * Wraps either a map layer or a dataset so it can be placed in list controls, which display the
 * text that ToString returns. Either reference can be set through its constructor or its property.
 * When both are set, the layer decides the displayed text.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// LayerObject类是一个用来将ILayer、IDataset跟ComboBox等界面控件联系起来的一个对象
    /// 主要在地图的图层的属性填写，对象选择等地方作为对象参数使用。
    /// </summary>
    public class LayerObject
    {
        #region 成员变量
        /// <summary>
        /// Each constructor sets only one field and the other keeps its null initializer, so an
        /// object built from a layer has a null Dataset until one is assigned.
        /// </summary>
        private ILayer m_pLayer = null;
        private IDataset m_pDataset = null;
        #endregion

        public LayerObject()
        {
            m_pLayer = null;
            m_pDataset = null;
        }

        /// <summary>
        /// 根据显身体对象初始化
        /// </summary>
        /// <param name="pLayer"></param>
        public LayerObject(ILayer pLayer)
        {
            m_pLayer = pLayer;
        }

        /// <summary>
        /// 根据DataSet对象初始化
        /// </summary>
        /// <param name="pDataset"></param>
        public LayerObject(IDataset pDataset)
        {
            m_pDataset = pDataset;
        }

        #region IObject 成员

        public override string ToString()
        {
            // With neither reference set, the result is an empty string, which shows as a blank
            // entry.
            if (m_pLayer != null)
            {
                // Raster layers show their dataset BrowseName instead of the layer name. This step
                // casts the layer to IDataset, so it relies on the raster layer also implementing
                // that interface.
                if (m_pLayer is IRasterLayer)
                {
                    IRasterLayer pRasterLayer = m_pLayer as IRasterLayer;
                    IDataset pdataset = pRasterLayer as IDataset;
                    return pdataset.BrowseName;
                }
                else
                    return m_pLayer.Name;
            }
            else if (m_pDataset != null)
            {
                // Raster bands likewise use BrowseName, and every other dataset type shows its
                // Name.
                if (m_pDataset.Type == esriDatasetType.esriDTRasterBand)
                {
                    return m_pDataset.BrowseName;
                }
                else
                    return m_pDataset.Name;

            }
            else
                return "";
        }

        /// <summary>
        /// Property:返回地图图层
        /// </summary>
        public ILayer Layer
        {
            get
            {
                return m_pLayer;
            }

            set
            {
                m_pLayer = value;
            }
        }

        /// <summary>
        /// Property:返回Dataset对象
        /// </summary>
        public IDataset Dataset
        {
            get
            {
                return m_pDataset;
            }

            set
            {
                m_pDataset = value;
            }
        }
        #endregion
    }
}
