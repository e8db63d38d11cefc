/*
 * Snapshot of the map's feature selection turned into SQL conditions. The constructor walks every
 * feature layer and, for each one with selected features, builds an OR chain of objectid tests.
 * Each chain is keyed by the layer's lower-case dataset name with ComClass.SdeSeverPre removed.
 * isSelect translates a layer name through Chi2EngConversion before the lookup, while GetWhere
 * looks up the name as given, lower-cased. Later selection changes are not seen.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using System.Collections;
using ESRI.ArcGIS.esriSystem;
using ComStructEnumLib;
using ZenroZo.Utility;

namespace ZenroZo.AlveZa
{
    class SelectionQS //查询选择集对象
    {
        /// <summary>
        /// Maps each lower-case layer name to its where-clause text.
        /// </summary>
        System.Collections.Hashtable selHash = null;
        private SelectionQS(){ }
        /// <summary>
        /// 获取当前地图中地图数据对象构造查询选择类
        /// </summary>
        /// <param name="map"></param>
        public SelectionQS(IMap map)
        {
            selHash = null;
            selHash = new Hashtable();
            IFeatureLayer featureLayer;
            IFeatureSelection featureSelection;
            IEnumIDs enumIDs;
            string lyName;
            string strTemp;
            int iID;
            ArrayList FeaLayers = FeaLayer.GetFeaLayers(map);
            for (int i = 0; i < FeaLayers.Count; i++)
            {
                featureLayer = FeaLayers[i] as IFeatureLayer;
                featureSelection = featureLayer as IFeatureSelection;
                lyName = (featureLayer.FeatureClass as IDataset).Name.ToLower().Replace(ComStructEnumLib.ComClass.SdeSeverPre.ToLower(), "");
                // Layers with nothing selected get no entry, so isSelect reports false and
                // GetWhere returns an empty string for them.
                if (featureSelection.SelectionSet.Count > 0)
                {
                    enumIDs = featureSelection.SelectionSet.IDs;
                    strTemp = " (";
                    while ((iID = enumIDs.Next()) != -1)
                    {
                        strTemp = strTemp + ComStructEnumLib.ComClass.SdeSeverPre + lyName + ".objectid = " + iID.ToString() + " or ";
                    }
                    // Drops the trailing "or ". For example, IDs 5 and 9 on layer pipe give "
                    // (Ppipe.objectid = 5 or Ppipe.objectid = 9 ) ", where P is SdeSeverPre.
                    strTemp = strTemp.Substring(0, strTemp.Length - 3) + ") ";
                    // Layers that reduce to the same name have their conditions OR'd together.
                    if (selHash.Contains(lyName))
                        selHash[lyName] = " (" + selHash[lyName].ToString() + "or" + strTemp + ") ";
                    else
                        selHash.Add(lyName, strTemp);
                }
            }
        }

        /// <summary>
        /// 判断该图层是否有被选择得地物
        /// </summary>
        /// <param name="tblName">图层名称</param>
        /// <returns></returns>
        public bool isSelect(string tblName)
        {
            string engTblName = Chi2EngConversion.GetInstance.GetEngLayerName(tblName.Replace(ComStructEnumLib.ComClass.SdeSeverPre, ""), "");
            return selHash.Contains(engTblName.ToLower());
        }
        /// <summary>
        /// 获取选择地物得查询条件
        /// </summary>
        /// <param name="tblName">图层名称</param>
        /// <returns></returns>
        public string GetWhere(string tblName)
        {            
            string lyName = tblName.ToLower();
            if (!selHash.Contains(lyName)) return "";
            return selHash[lyName].ToString();
        }
    }
}
