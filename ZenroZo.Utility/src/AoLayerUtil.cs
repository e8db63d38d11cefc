/*
 * Looks up feature layers on a map control by name, by feature class, or checks whether a named
 * layer is shown. GetLayerVisible walks the control's top-level layers and one level of group
 * children. The other lookups ask the map for a recursive enumeration that holds only feature
 * layers. Every method reads through the control passed to the constructor, and name tests are
 * exact, case-sensitive string comparisons.
 */
using System;
using ESRI.ArcGIS.Carto;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Controls;
using ComStructEnumLib;
namespace ZenroZo.Utility
{
    public class AoLayerUtil
    {
        /// <summary>
        /// Set once by the constructor; no method checks it for null, so a null control makes every
        /// call throw.
        /// </summary>
        IMapControlDefault m_pMapControl = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pMapControl">mapControl控件</param>
        public AoLayerUtil(IMapControlDefault pMapControl)
        {
            m_pMapControl = pMapControl;
        }
        /// <summary>
        /// 图层是否显示
        /// </summary>
        /// <param name="strName">图层名</param>
        /// <returns>显示返回true，不显示或有错误返回false</returns>
        public bool GetLayerVisible(string strName)
        {
            // Layers are visited in control order and the first name match decides the result, so
            // a duplicate name further down is never seen.
            for (int i = 0; i < m_pMapControl.LayerCount; i++)
            {
                ILayer pLayer = m_pMapControl.get_Layer(i);
                if (pLayer is IFeatureLayer)
                {

                    IFeatureLayer pFeatCls = (IFeatureLayer)pLayer;
                    if (strName == pFeatCls.Name)
                        return (pFeatCls.Visible && pFeatCls.Valid);
                }
                else if (pLayer is IGroupLayer)
                {
                    // Only direct children of a group are read; a group nested inside a group is
                    // skipped, so a layer two levels deep yields false.
                    ICompositeLayer pGroup = (ICompositeLayer)pLayer;
                    for (int j = 0; j < pGroup.Count; j++)
                    {
                        ILayer pSubLayer = pGroup.get_Layer(j);
                        if (pSubLayer is IFeatureLayer)
                        {
                            IFeatureLayer pFeatCls = (IFeatureLayer)pSubLayer;
                            if (strName == pFeatCls.Name)
                            {
                                // A child counts as shown only if its parent group is also visible
                                // and valid; for example, a hidden group with a visible child
                                // returns false.
                                if (!(pLayer.Visible && pLayer.Valid)) return false;
                                return (pFeatCls.Visible && pFeatCls.Valid);


                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 获取图层类型
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <returns></returns>
        public IFeatureLayer GetFeatureLayer(ESRI.ArcGIS.Geodatabase.IFeatureClass pFeatureClass)
        {
            try
            {
                // The UID value equals the Guid declared on IFeatureLayer, so get_Layers yields
                // only layers implementing that interface; true makes it descend into groups at
                // any depth.
                UID uid = new UIDClass();
                uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";
                IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(uid, true);
                IFeatureLayer pFeatLayer = pEnumLayer.Next() as IFeatureLayer;
                while (pFeatLayer != null)
                {
                    // Interface references are compared with ==, which is reference equality, so a
                    // class with the same name but a different object does not match.
                    if (pFeatLayer.FeatureClass == pFeatureClass)
                    {
                        return pFeatLayer;
                    }
                    pFeatLayer = pEnumLayer.Next() as IFeatureLayer;
                }
            }
            catch (Exception e)
            {
                // The error is shown and control falls through to return null, so callers cannot
                // tell a failure from a miss.
                XtraMessageBox.Show(e.Message);
            }
            return null;
        }
        /// <summary>
        /// 根据要素类名获取图层类型
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public IFeatureLayer GetSDELayer(string strName)
        {
            // With no try/catch here, an exception from the enumeration reaches the caller.
            UID uid = new UIDClass();
            uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(uid, true);
            IFeatureLayer pFeatLayer = pEnumLayer.Next() as IFeatureLayer;
            while (pFeatLayer != null)
            {
                // The second test uppercases the layer name and removes ComClass.SdeSeverPre, but
                // strName is left as given, so that branch can match only an upper-case strName.
                if (pFeatLayer.Name == strName|| pFeatLayer.Name .ToUpper ().Replace (ComClass.SdeSeverPre,"")== strName)
                {
                    // A name match is kept only for the two SDE data source labels; any other
                    // source is skipped and the search goes on.
                    if (pFeatLayer.DataSourceType == "SDE Feature Class" || pFeatLayer.DataSourceType == "SDE 要素类")
                    {
                        return pFeatLayer;
                    }
                }
                pFeatLayer = pEnumLayer.Next() as IFeatureLayer;
            }
            return null;
        }
        /// <summary>
        /// 根据图层名获取图层类型
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public IFeatureLayer GetFeatureLayer(string name)
        {
            try
            {
                UID uid = new UIDClass();
                uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";
                // An empty map returns null before any enumeration is created.
                if (m_pMapControl.Map.LayerCount == 0)
                {
                    return null;
                }
                IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(uid, true);
                IFeatureLayer pFeatLayer = pEnumLayer.Next() as IFeatureLayer;
                while (pFeatLayer != null)
                {
                    // Unlike GetSDELayer, there is no uppercasing or prefix removal; only the
                    // exact layer name matches.
                    if (pFeatLayer.Name == name)
                    {
                        if (pFeatLayer.DataSourceType == "SDE Feature Class" || pFeatLayer.DataSourceType == "SDE 要素类")
                        {
                            return pFeatLayer;
                        }
                    }
                    pFeatLayer = pEnumLayer.Next() as IFeatureLayer;
                }
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message);
            }
            return null;
        }
    }
}
