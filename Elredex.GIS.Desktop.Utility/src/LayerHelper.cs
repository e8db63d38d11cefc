/*
 * Static helpers over ArcGIS maps and scenes that find layers by name, feature class or feature,
 * list fields and feature layers, build layers from feature classes, and change a layer's labels,
 * symbol, position or membership. Name and class lookups walk the top-level layers in display
 * order and recurse depth-first into group layers, returning the first match, so with duplicate
 * names the earliest layer in that order wins. RemoveLayerByName and MoveLayer locate a layer
 * through GetLayerByName and then use GetParentGroup to learn which group, if any, holds it. No
 * state is kept between calls; every method works only on its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Analyst3D;

namespace Elredex.GIS.Desktop.Utility
{
    /// <summary>
    /// Holds no fields; every member is static and is called on the class itself.
    /// </summary>
    public class LayerHelper
    {
        /// <summary>
        /// A null filter list makes GetFieldListByLayer keep every field whatever the flag, so the
        /// result lists all fields of the layer's feature class in their stored order.
        /// </summary>
        public static List<IField> GetAllFieldListByLayer(ILayer layer)
        {
            return GetFieldListByLayer(layer, null, true);
        }

        /// <summary>
        /// fiterIsNeed sets the meaning of fiterTypeList: true keeps only fields whose type is in
        /// the list, false drops them. The test negates Contains XOR flag; with the list {Blob} and
        /// the flag false, a Blob field gives !(true ^ false) = false and is dropped, a String
        /// field gives !(false ^ false) = true and is kept; with the flag true both results swap. A
        /// null list keeps every field.
        /// </summary>
        public static List<IField> GetFieldListByLayer(ILayer layer, List<esriFieldType> fiterTypeList, bool fiterIsNeed)
        {
            List<IField> fieldList = new List<IField>();

            // Precondition: the layer is a feature layer whose FeatureClass is set, since both are
            // dereferenced below.
            IFeatureLayer featureLayer = layer as IFeatureLayer;
            int fieldCount = featureLayer.FeatureClass.Fields.FieldCount;
            for (int i = 0; i < fieldCount; i++)
            {
                IField field = featureLayer.FeatureClass.Fields.get_Field(i);

                if (fiterTypeList == null || !(fiterTypeList.Contains(field.Type) ^ fiterIsNeed))
                {
                    fieldList.Add(field);
                }
            }

            return fieldList;
        }

        /// <summary>
        /// Lists the attribute fields of a class, each paired with its alias in a FieldValueInfo,
        /// in stored field order; a null feature class gives an empty list.
        /// </summary>
        public static List<FieldValueInfo> GetFieldValueInfoListByFeatureClass(IFeatureClass pFeatureClass)
        {
            IFields pFields = null;
            List<FieldValueInfo> fieldList = new List<FieldValueInfo>();
            IField pField = null;
            if (pFeatureClass != null)
            {
                pFields = pFeatureClass.Fields;
                for (int i = 0; i < pFields.FieldCount; i++)
                {
                    pField = pFields.get_Field(i);
                    // Blob fields are left out before the name test.
                    if (pField.Type == esriFieldType.esriFieldTypeBlob)
                    {
                        continue;
                    }
                    // ToUpper makes these four names match in any letter case, but only as exact
                    // whole names; a field under any other name stays in the list.
                    if (pField.Name.ToUpper() == "OBJECTID" ||
                        pField.Name.ToUpper() == "SHAPE" ||
                        pField.Name.ToUpper() == "SHAPE_LENGTH" ||
                        pField.Name.ToUpper() == "SHAPE_AREA")
                    {
                        continue;
                    }
                    fieldList.Add(new FieldValueInfo(pField.AliasName, pField));

                }
            }

            return fieldList;
        }

        /// <summary>
        /// Builds one LayerValueInfo from each feature layer's display name and feature class,
        /// covering layers nested in groups in the depth-first display order of
        /// GetAllFeatureLayerList; layers with no feature class are skipped.
        /// </summary>
        public static List<LayerValueInfo> GetLayerValueInfoList(IMap pMap)
        {
            List<LayerValueInfo> layerValueInfoList = new List<LayerValueInfo>();
            List<IFeatureLayer> pFeatLayerList = GetAllFeatureLayerList(pMap);
            foreach (IFeatureLayer pFeatLayer in pFeatLayerList)
            {
                if (pFeatLayer.FeatureClass != null)
                {
                    LayerValueInfo pLayerValueInfo = new LayerValueInfo(pFeatLayer.Name, pFeatLayer.FeatureClass);
                    layerValueInfoList.Add(pLayerValueInfo);
                }
            }
            return layerValueInfoList;
        }


        /// <summary>
        /// 根据名称在地图上查找相应的图层。
        /// </summary>
        /// <param name="pLayerName">图层名称</param>
        /// <param name="pMap">地图对象。</param>
        /// <returns>找到则返回图层，否则返回Null。</returns>
        public static ILayer GetLayerByName(string pLayerName, IMap pMap)
        {
            // Each top-level layer is tested by name before its children are searched, so a group
            // with the target name is returned itself rather than a child of the same name. Names
            // match case-insensitively through ToUpper, any layer type can match, and the first
            // hit in display order ends the search; null comes back when nothing matches.
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLayer = pMap.get_Layer(i);
                if (pLayer.Name.ToUpper() == pLayerName.ToUpper())
                {
                    return pLayer;
                }
                if (pLayer is IGroupLayer)
                {
                    ILayer pTmpLayer = GetLayerUnderGroup((pLayerName), pLayer as IGroupLayer);
                    if (pTmpLayer != null)
                    {                   
                        return pTmpLayer;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike GetLayerByName, a top-level layer only matches if it is a feature layer, while
        /// inside groups GetLayerUnderGroup still accepts any layer type with the matching name.
        /// </summary>
        public static ILayer GetLayerByNameFormScene(string pLayerName, IScene pScene)
        {
            for (int i = 0; i < pScene.LayerCount; i++)
            {
                ILayer pLayer = pScene.get_Layer(i);
                if (pLayer is IFeatureLayer && pLayer.Name.ToUpper() == pLayerName.ToUpper())
                {
                    return pLayer;
                }
                if (pLayer is IGroupLayer)
                {
                    ILayer pTmpLayer = GetLayerUnderGroup((pLayerName), pLayer as IGroupLayer);
                    if (pTmpLayer != null)
                    {
                        return pTmpLayer;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 在群組圖層底下查找名稱 = pLayerName的圖層，并返回
        /// </summary>
        /// <param name="pLayerName"></param>
        /// <param name="pGroupLayer"></param>
        /// <returns></returns>
        public static ILayer GetLayerUnderGroup(string pLayerName, IGroupLayer pGroupLayer)
        {
            // The group is read through ICompositeLayer to reach its children by index.
            ICompositeLayer pComposite = pGroupLayer as ICompositeLayer;
            int iCount = pComposite.Count;
            // Depth-first: each child is compared by name before a group child is descended into.
            // Searching "b" in a group holding [A, S], with S a group holding [B]: A fails, S
            // fails the name test and is searched, where B matches and is passed back up
            // unchanged.
            for (int j = 0; j < pComposite.Count; j++)
            {
                ILayer pTmpLayer = pComposite.get_Layer(j);
                if (pTmpLayer.Name.ToUpper() == pLayerName.ToUpper())
                {
                    return pTmpLayer;
                }
                if (pTmpLayer is IGroupLayer)
                {
                    ILayer pTmpLayer2 = GetLayerUnderGroup((pLayerName), (IGroupLayer)pTmpLayer);
                    if (pTmpLayer2 != null)
                    {
                       
                        return pTmpLayer2;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the layer built by GetTrueLayer to the map's top level and returns it, so the
        /// caller can set its symbol, labels or position afterwards.
        /// </summary>
        public static ILayer AddFeatureClassToMapLayer(IFeatureClass pFeatCls, IMap pMap)
        {
            ILayer pLyr = LayerHelper.GetTrueLayer(pFeatCls);
            pMap.AddLayer(pLyr);
            
            return pLyr;
        }

        /// <summary>
        /// Same as AddFeatureClassToMapLayer, but the new layer goes into the given group layer
        /// instead of the map's top level.
        /// </summary>
        public static ILayer AddFeatureClassToGroupLayer(IFeatureClass pFeatCls, IGroupLayer pGrpLyr)
        {
            ILayer pLyr = GetTrueLayer(pFeatCls);
            pGrpLyr.Add(pLyr);

            return pLyr;
        }

        public static ILayer GetTrueLayer(IFeatureClass pFeatCls)
        {
            // Annotation feature classes need an annotation layer, opened through
            // FDOGraphicsLayerFactory from the class's workspace, feature dataset and dataset
            // name; every other feature type becomes a plain FeatureLayer.
            if (pFeatCls.FeatureType == esriFeatureType.esriFTAnnotation)
            {
                // The class must support IDataset and its workspace IFeatureWorkspace; these
                // direct casts throw InvalidCastException otherwise.
                IDataset pDataset = (IDataset)pFeatCls;
                IAnnotationLayerFactory pAnnoLyrFactory = new FDOGraphicsLayerFactoryClass();
                IFeatureWorkspace pFeatWorkspace = (IFeatureWorkspace)pDataset.Workspace;
                IAnnotationLayer pAnnoLyr = pAnnoLyrFactory.OpenAnnotationLayer(pFeatWorkspace, 
                    pFeatCls.FeatureDataset, pDataset.Name);

                return (ILayer)pAnnoLyr;
            }
            else
            {
                IFeatureLayer pFeatLyr = new FeatureLayerClass();
                pFeatLyr.FeatureClass = pFeatCls;
                // The new feature layer takes the class alias as its name, so the name lookups
                // here find it by that alias.
                pFeatLyr.Name = pFeatCls.AliasName;

                return pFeatLyr;
            }
        }

        public static void SetSymbol(ILayer pLayer, ESRI.ArcGIS.Display.ISymbol pSymbol)
        {
            // Only feature layers are symbolized; any other layer, or null, is ignored without
            // error.
            IFeatureLayer pFeatLayer = pLayer as IFeatureLayer;
            if (pFeatLayer != null)
            {               
                SymbolHelper.SymbolizeLayer(pFeatLayer, pSymbol);
            }
        }

        /// <summary>
        /// 从当前地图图层队列中获取所有图层队形
        /// </summary>
        /// <returns></returns>
        public static List<IFeatureLayer> GetAllFeatureLayerList(IMap pMap)
        {
            // Collects every feature layer at any depth in display order, each group's contents
            // standing in the group's place. Layers that are neither feature nor group layers are
            // skipped, and unlike GetFeatureLayerList, layers without a feature class are kept.
            List<IFeatureLayer> featLyrList = new List<IFeatureLayer>();
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLyr = pMap.get_Layer(i);
                if (pLyr is IFeatureLayer)
                {
                    featLyrList.Add(pLyr as IFeatureLayer);
                }
                else if (pLyr is IGroupLayer)
                {
                    FillFeatureLayerListUnderGroup(featLyrList, pLyr as IGroupLayer);
                }
            }

            return featLyrList;
        }

        /// <summary>
        /// Appends into the caller's list rather than returning a new one, so nested groups keep
        /// adding to one list in depth-first order.
        /// </summary>
        private static void FillFeatureLayerListUnderGroup(List<IFeatureLayer> pFeatLyrList, IGroupLayer pGroupLayer)
        {
            List<ILayer> lyrList = GetLayerListUnderGroup(pGroupLayer);
            foreach (ILayer pLyr in lyrList)
            {
                if (pLyr is IFeatureLayer)
                {
                    pFeatLyrList.Add(pLyr as IFeatureLayer);
                }
                else if (pLyr is IGroupLayer)
                {
                    FillFeatureLayerListUnderGroup(pFeatLyrList, pLyr as IGroupLayer);
                }
            }
        }

        /// <summary>
        /// Returns only the direct children of the group; nested groups appear as group layers and
        /// are not expanded.
        /// </summary>
        public static List<ILayer> GetLayerListUnderGroup(IGroupLayer pGroupLayer)
        {
            List<ILayer> lyrList = new List<ILayer>();
            ICompositeLayer pComLyr = pGroupLayer as ICompositeLayer;
            for (int j = 0; j < pComLyr.Count; j++)
            {
                ILayer pTmpLyr = pComLyr.get_Layer(j);
                lyrList.Add(pTmpLyr);
            }
            return lyrList;
        }

        /// <summary>
        /// 图层是否存在
        /// </summary>
        /// <param name="pLayerName"></param>
        /// <param name="pMap"></param>
        /// <returns></returns>
        public static bool IsLayerExisted(string pLayerName,IMap pMap)
        {
            // Uses the same search as GetLayerByName, so a layer of any type, at any depth, whose
            // name matches in any letter case counts as existing.
            ILayer pLayer = GetLayerByName(pLayerName, pMap);

            return pLayer != null;
        }

        public static void SetLayerLabelExpression(ILayer pLayer, string strExpression)
        {
            // Labels are set only for layers implementing IGeoFeatureLayer; others are ignored.
            IGeoFeatureLayer pGFL = pLayer as IGeoFeatureLayer;
            if (pGFL != null)
            {
                //显示注记层
                pGFL.DisplayAnnotation = true;
                // DisplayAnnotation is switched on so the layer's labels are drawn once the
                // expression is set.
                IAnnotateLayerPropertiesCollection pAnno = pGFL.AnnotationProperties;

                IAnnotateLayerProperties pAnnoProp = null;
                IElementCollection pElementCol = null, pClone = null;
                // Only the annotation class at index 0 is changed, so layers with several label
                // classes keep their other expressions. Precondition: the collection has an item 0
                // whose properties implement ILabelEngineLayerProperties.
                pAnno.QueryItem(0, out pAnnoProp, out pElementCol, out pClone);
                ILabelEngineLayerProperties pLabelEngineLyrProp = pAnnoProp as ILabelEngineLayerProperties;

                // Clearing IsExpressionSimple makes the label engine treat strExpression as an
                // advanced expression rather than a simple field expression.
                pLabelEngineLyrProp.IsExpressionSimple = false;
                pLabelEngineLyrProp.Expression = strExpression;
            }
        }

        /// <summary>
        /// 根据名称查找图层并从当前视图中删除
        /// </summary>
        /// <param name="pLayerName"></param>
        /// <param name="pMap"></param>
        public static void RemoveLayerByName(string pLayerName, IMap pMap)
        {
            // Only the first layer found by name is removed; a layer inside a group is removed
            // from its group, any other layer through the map.
            ILayer pLayer = GetLayerByName(pLayerName, pMap);
            // Nothing happens when no layer has the name.
            if (pLayer != null)
            {                
                IGroupLayer pParent = null;
                // Each top-level group is searched in turn by GetParentGroup; the pParent == null
                // condition stops the scan at the first group that holds the layer.
                for (int i = 0; i < pMap.LayerCount && pParent == null; i++)
                {
                    if (pMap.get_Layer(i) is IGroupLayer)
                    {
                        pParent = GetParentGroup(pLayer, pMap.get_Layer(i) as ICompositeLayer);
                    }
                }
                if (pParent != null)
                {
                    pParent.Delete(pLayer);
                }
                else
                {
                    pMap.DeleteLayer(pLayer);
                }
            }
        }

        /// <summary>
        /// Returns the group that directly contains pTarget, searching pComposite and its nested
        /// groups depth-first, or null if pTarget is not under it. Children are compared by
        /// reference, not by name, so another layer with the same name does not count. Example: a
        /// map group G holding subgroup S holding L, searched from G, returns S, not G.
        /// </summary>
        private static IGroupLayer GetParentGroup(ILayer pTarget, ICompositeLayer pComposite)
        {
            for (int i = 0; i < pComposite.Count; i++)
            {
                ILayer pChild = pComposite.get_Layer(i);
                if (pChild == pTarget)
                {
                    // Every caller passes a composite taken from a group layer, so this cast gives
                    // that group.
                    return pComposite as IGroupLayer;
                }
                if (pChild is IGroupLayer)
                {
                    IGroupLayer pFound = GetParentGroup(pTarget, pChild as ICompositeLayer);
                    if (pFound != null)
                    {
                        return pFound;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据名称查找图层并更改图层在当前地图中的位置
        /// </summary>
        /// <param name="pLayerName">图层名称</param>
        /// <param name="toIndex">图层所在显示队列的位置</param>
        /// <param name="pMap">当前地图视图</param>
        public static void MoveLayer(string pLayerName, int toIndex, IMap pMap)
        {
            // Nothing moves when no layer has the name.
            ILayer pLayer = GetLayerByName(pLayerName, pMap);
            if (pLayer != null)
            {                
                // toIndex is a position among the layer's siblings: inside its group for a layer
                // found inside a group, among the top-level layers otherwise.
                IGroupLayer pParent = null;
                for (int i = 0; i < pMap.LayerCount && pParent == null; i++)
                {
                    if (pMap.get_Layer(i) is IGroupLayer)
                    {
                        pParent = GetParentGroup(pLayer, pMap.get_Layer(i) as ICompositeLayer);
                    }
                }
                if (pParent != null)
                {
                    // The layer is taken out of its group and reinserted into the same group at
                    // toIndex, so toIndex counts among the siblings left after the removal.
                    pParent.Delete(pLayer);
                    (pMap as IMapLayers).InsertLayerInGroup(pParent, pLayer, false, toIndex);
                }
                else
                {
                    // For a top-level layer the map's own MoveLayer places it at toIndex among the
                    // top-level layers.
                    pMap.MoveLayer(pLayer, toIndex);
                }
            }
        }

        public static string GetDatasetName(string strLyrName,IMap pMap)
        {
            // The as-cast gives null for a match that is not a feature layer, so such layers,
            // unknown names and layers without a feature class all yield null.
            IFeatureLayer pFLyr = LayerHelper.GetLayerByName(strLyrName,pMap) as IFeatureLayer;
            if (pFLyr == null || pFLyr.FeatureClass == null)
            {
                return null;
            }
            IDataset pDs = pFLyr.FeatureClass as IDataset;
            // Returns the dataset name, which can differ from both the layer name and the class
            // alias.
            return pDs.Name;
        }

        /// <summary>
        /// Maps names position by position: the result has the same length and order as arLyrNames,
        /// with null wherever GetDatasetName finds nothing; a null array gives null.
        /// </summary>
        public static string[] GetDatasetNames(string[] arLyrNames, IMap pMap)
        {
            if (arLyrNames == null)
            {
                return null;
            }
            string[] arNames = new string[arLyrNames.Length];
            for (int i = 0; i < arLyrNames.Length; i++)
            {
                arNames[i] = GetDatasetName(arLyrNames[i], pMap);
            }
            return arNames;
        }

        /// <summary>
        /// 根据给定的FeatureClass获取当前地图上对应的FeatureLayer
        /// </summary>
        /// <param name="pMap"></param>
        /// <param name="featureClass"></param>
        /// <returns></returns>
        public static IFeatureLayer GetFeatureLayerByFeatureClass(IMap pMap, IFeatureClass featureClass)
        {
            // Matches a layer by data source rather than object identity: class alias, dataset
            // name and workspace PathName must all be equal, compared case-sensitively, so a layer
            // whose class was opened separately from the same source is still found. The first
            // match in GetAllFeatureLayerList's order wins; null inputs or no match give null.
            if (pMap == null || featureClass == null)
            {
                return null;
            }            
            IList<IFeatureLayer> featureLayerList = GetAllFeatureLayerList(pMap);
            if (featureLayerList == null)
            {
                return null;
            }
            for (int i = 0; i < featureLayerList.Count; i++)
            {
                IFeatureLayer featureLayer = featureLayerList[i];
                if (featureLayer != null)
                {
                    IFeatureClass tempfeatureClass = featureLayer.FeatureClass;
                    if (tempfeatureClass != null)
                    {
                        if (tempfeatureClass.AliasName == featureClass.AliasName)
                        {
                            // A class that is not an IDataset on either side cannot match, and the
                            // search moves on.
                            IDataset ds = featureClass as IDataset;
                            IDataset tempds = tempfeatureClass as IDataset;
                            if (ds != null && tempds != null)
                            {
                                if (ds.Name == tempds.Name)
                                {
                                    IWorkspace ws = ds.Workspace;
                                    IWorkspace tempws = tempds.Workspace;
                                    if (ws != null && tempws != null)
                                    {
                                        // Two classes with the same alias and dataset name in
                                        // different workspaces are told apart here.
                                        if (ws.PathName == tempws.PathName)
                                        {
                                            return featureLayer;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;

        }
  

        public static IList<IFeatureLayer> GetFeatureLayerList(IMap pMap)
        {
            IList<IFeatureLayer> featureLayerList = new List<IFeatureLayer>();

            // The enumerator is filtered by the interface UID named in the comment, and the second
            // argument true makes it descend into group layers, so nested feature layers are
            // included.
            ESRI.ArcGIS.esriSystem.UID uid = new ESRI.ArcGIS.esriSystem.UIDClass();
            uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";//en:IFeatureLayer; cn:要素图层
            IEnumLayer pEnuLayer = pMap.get_Layers(uid, true);//include sublayer 

            // Next returns null at the end of the enumeration, which ends the loop; layers whose
            // FeatureClass is null are left out.
            IFeatureLayer tempFeatureLayer = pEnuLayer.Next() as IFeatureLayer;
            while (tempFeatureLayer != null)
            {
                if (tempFeatureLayer.FeatureClass != null)
                {
                    featureLayerList.Add(tempFeatureLayer);
                }
                tempFeatureLayer = pEnuLayer.Next() as IFeatureLayer;
            }

            // The enumerator's COM reference is released right after use instead of waiting for
            // garbage collection.
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pEnuLayer);
            return featureLayerList;
        }

        /// <summary>
        /// 根据Feature找到相应的层
        /// </summary>
        /// <param name="pMap"></param>
        /// <param name="pFeature"></param>
        /// <returns></returns>
        public static IFeatureLayer FindLayerByFeature(IMap pMap, IFeature pFeature)
        {
            // Finds the layer showing a feature by comparing the feature's class with each layer's
            // FeatureClass by reference, not by name or source; the first feature layer in
            // depth-first display order holding that same object wins, and groups are searched
            // through the ICompositeLayer overload. Null when none matches.
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLayer = pMap.get_Layer(i);
                if (pLayer is IFeatureLayer)
                {
                    if (pFeature.Class == (pLayer as IFeatureLayer).FeatureClass)
                    {
                        return pLayer as IFeatureLayer;
                    }
                }
                else if (pLayer is IGroupLayer)
                {
                    IFeatureLayer pFeatLyr = FindLayerByFeature(pLayer as ICompositeLayer, pFeature);
                    if (pFeatLyr != null)
                    {
                        return pFeatLyr;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same test as the map overload, applied to the children of a group; nested groups recurse
        /// into this overload.
        /// </summary>
        public static IFeatureLayer FindLayerByFeature(ICompositeLayer pCompositeLayer, IFeature pFeature)
        {
            for (int i = 0; i < pCompositeLayer.Count; i++)
            {
                ILayer pLayer = pCompositeLayer.get_Layer(i);
                if (pLayer is IFeatureLayer)
                {
                    if (pFeature.Class == (pLayer as IFeatureLayer).FeatureClass)
                    {
                        return pLayer as IFeatureLayer;
                    }
                }
                else if (pLayer is IGroupLayer)
                {
                    IFeatureLayer pFeatLyr = FindLayerByFeature(pLayer as ICompositeLayer, pFeature);
                    if (pFeatLyr != null)
                    {
                        return pFeatLyr;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据名称获取拓扑
        /// </summary>
        /// <param name="pFeatureDataset"></param>
        /// <param name="pTopologyName"></param>
        /// <returns></returns>
        public static ITopology GetTopologyByName(IFeatureDataset pFeatureDataset, string pTopologyName)
        {
            // A null dataset, or one that does not implement ITopologyContainer, gives null;
            // otherwise the lookup is left to get_TopologyByName.
            if (pFeatureDataset != null)
            {
                ITopologyContainer pTopologyContainer = pFeatureDataset as ITopologyContainer;
                if (pTopologyContainer != null)
                {
                    return pTopologyContainer.get_TopologyByName(pTopologyName);
                }
            }
            return null;
        }

        /// <summary>
        /// 根据图层名称取得feature layer（通过比较要素类的名称和别名）
        /// </summary>
        /// <param name="LayerName"></param>
        /// <param name="pMap"></param>
        /// <returns></returns>
        public static IFeatureLayer GetFeatureLayerFromMap(string LayerName, IMap pMap)
        {
            // Tries four rules on each feature layer, in order: layer name in any case, class
            // alias with exact case, dataset name in any case, and dataset name after its first
            // dot in any case. Example: dataset "OWNER.ROADS" matches "roads" by the last rule,
            // since IndexOf(".") is 5 and Substring(6) is "ROADS"; with "DB.OWNER.ROADS" the
            // remainder is "OWNER.ROADS", so "roads" does not match.
            IFeatureLayer fLayer = null;

            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLyr = pMap.get_Layer(i);

                // Top-level layers are tested against the FeatureLayer class, while
                // GetFeatureLayerFromGroupLayer tests layers inside groups against the
                // IFeatureLayer interface.
                if (pLyr is FeatureLayer)
                {
                    if (pLyr.Name.ToUpper() == LayerName.ToUpper())
                    {
                        // This break and the later returns all end the search at the first match
                        // in display order.
                        fLayer = pLyr as IFeatureLayer;
                        break;
                    }
                    IFeatureClass pCls = (pLyr as IFeatureLayer).FeatureClass;
                    if (pCls != null)
                    {
                        if (pCls.AliasName == LayerName)
                            return pLyr as IFeatureLayer;
                        if (pCls != null && (pCls as IDataset).Name.ToUpper() == LayerName.ToUpper())
                        {
                            fLayer = pLyr as IFeatureLayer;
                            return fLayer;
                        }
                        if (pCls != null && (pCls as IDataset).Name.Contains("."))
                        {
                            if ((pCls as IDataset).Name.Substring((pCls as IDataset).Name.IndexOf(".") + 1).ToUpper() == LayerName.ToUpper())
                            {
                                fLayer = pLyr as IFeatureLayer;
                                return fLayer;
                            }
                        }
                    }
                }
                else if (pLyr is IGroupLayer)
                {
                    // A group is searched with the same four rules; the first group that yields a
                    // layer ends the loop.
                    fLayer = GetFeatureLayerFromGroupLayer(pLyr, LayerName);
                    if (fLayer != null)
                    {
                        break;
                    }
                }

            }
            return fLayer;
        }

        /// <summary>
        /// 根据图层名称在群图层中查找该要素图层（通过比较要素类的名称和别名）
        /// </summary>
        /// <param name="pLyr"></param>
        /// <param name="LyrName"></param>
        /// <returns></returns>
        static public IFeatureLayer GetFeatureLayerFromGroupLayer(ILayer pLyr, string LyrName)
        {
            // Recursive over any layer: a group is searched child by child depth-first, a feature
            // layer is tested with the four rules of GetFeatureLayerFromMap, and any other layer
            // yields null.
            if (pLyr is IGroupLayer)
            {
                ICompositeLayer pCmpLyr = pLyr as ICompositeLayer;
                for (int j = 0; j < pCmpLyr.Count; j++)
                {
                    IFeatureLayer pLyr2 = GetFeatureLayerFromGroupLayer(pCmpLyr.get_Layer(j), LyrName);
                    if (pLyr2 != null)
                    {
                        return pLyr2;
                    }
                }
            }
            else if (pLyr is IFeatureLayer)
            {
                if (pLyr.Name.ToUpper() == LyrName.ToUpper())
                {
                    return pLyr as IFeatureLayer;
                }

                IFeatureClass pCls = (pLyr as IFeatureLayer).FeatureClass;
                if (pCls != null && pCls.AliasName == LyrName)
                    return pLyr as IFeatureLayer;
                if (pCls != null && (pCls as IDataset).Name.ToUpper() == LyrName.ToUpper())
                    return pLyr as IFeatureLayer;
                if (pCls != null && (pCls as IDataset).Name.Contains("."))
                {
                    if ((pCls as IDataset).Name.Substring((pCls as IDataset).Name.IndexOf(".") + 1).ToUpper() == LyrName.ToUpper())
                        return pLyr as IFeatureLayer;
                }

                return null;
            }
            return null;
        }

        #region 过时的接口(有问题的方法)
        /// <summary>
        /// 从当前地图图层队列中获取所有图层队形
        /// </summary>
        /// <returns></returns>
        public static List<IFeatureLayer> GetFeatureLayerListOld(IMap pMap)
        {
            // Top-level FeatureLayer objects are added as they are, but each top-level group adds
            // exactly one entry: the first feature layer GetFeatureLayer finds inside it, or null
            // when it holds none.
            List<IFeatureLayer> featLyrList = new List<IFeatureLayer>();
            IFeatureLayer tempLayer = null;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLyr = pMap.get_Layer(i);
                if (pLyr is FeatureLayer)
                {
                    tempLayer = pLyr as IFeatureLayer;
                    featLyrList.Add(tempLayer);
                }
                else if (pLyr is IGroupLayer)
                {
                    tempLayer = GetFeatureLayer(pLyr);
                    featLyrList.Add(tempLayer);
                }
            }
            return featLyrList;
        }

        /// <summary>
        /// Returns the layer itself if it is a feature layer, otherwise the first feature layer
        /// found depth-first inside a group, otherwise null.
        /// </summary>
        public static IFeatureLayer GetFeatureLayer(ILayer pLyr)
        {
            if (pLyr is IGroupLayer)
            {
                ICompositeLayer pCmpLyr = pLyr as ICompositeLayer;
                for (int j = 0; j < pCmpLyr.Count; j++)
                {
                    IFeatureLayer pLyr2 = GetFeatureLayer(pCmpLyr.get_Layer(j));
                    if (pLyr2 != null)
                    {
                        return pLyr2;
                    }
                }
            }
            else if (pLyr is IFeatureLayer)
            {
                return pLyr as IFeatureLayer;
            }
            return null;
        }

        /// <summary>
        /// 从当前地图图层队列中获取所有图层队形
        /// </summary>
        /// <returns></returns>
        public static List<IFeatureLayer> GetFeatureLayerListNew(IMap pMap)
        {
            // Uses the map's UID-filtered enumerator with recursion into groups and adds each
            // layer through an as-cast, so a layer not implementing IFeatureLayer is added as
            // null; unlike GetFeatureLayerList, layers without a feature class are kept.
            List<IFeatureLayer> featLyrList = new List<IFeatureLayer>();
            ESRI.ArcGIS.esriSystem.UIDClass suid = new ESRI.ArcGIS.esriSystem.UIDClass();
            suid.Value = "{E156D7E5-22AF-11D3-9F99-00C04F6BC78E}";//en:IFeatureLayer;IGeoFeatLayer;IGeoFeatureLayer;IAnnotationLayer;
            IEnumLayer pEnuLayer = pMap.get_Layers(suid, true);
            // Reset puts the enumerator before its first layer so the loop starts at the
            // beginning.
            pEnuLayer.Reset();
            ILayer pLayer2 = pEnuLayer.Next();
            while (pLayer2 != null)
            {
                featLyrList.Add(pLayer2 as IFeatureLayer);
                pLayer2 = pEnuLayer.Next();
            }
            return featLyrList;
        }
        #endregion
    }
}
