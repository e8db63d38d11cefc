/*
 * Turns one feature layer's renderer into an ordered list of legend items for a page layout: a
 * layer-name row, then a patch-and-label row per symbol. GetStandardLegendItems first calls
 * LayerLegendInfo, which checks the layer against the shared query geometry ParamClass.pGeometry.
 * For a single-field unique-value renderer, LayerLegendInfo also prunes a copied renderer down to
 * the values GetLayerUniqueFieldValueByDataStatistics finds among intersecting features. Row
 * positions come from the static spacing fields, and the first symbol's color is written to the
 * shared ParamClass.Color. GetGridLineItems separately makes row + col - 1 grid line items.
 */
using System.Collections;
using System.IO;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using System;
using System.Linq;
using CustomLegendClassByTorrario.Legend;

namespace ComDll.Legend
{
    public static class LegendPump
    {
        #region 私有变量
        /// <summary>
        /// Row geometry shared by every item built here: m_PatchWidth and m_PatchHeight size the
        /// symbol box, m_SpaceInStandardItem is the gap from a patch to its label, and
        /// m_InnerSpaceY is added once per row after the first. These fields are static and
        /// writable, so a change shifts every legend built afterwards.
        /// </summary>
        static double m_PatchWidth = 0.84765;
        static double m_PatchHeight = 0.84765;
        static double m_SpaceInStandardItem = 0.13715;
        static double m_InnerSpaceX = 0.6513;
        static double m_InnerSpaceY = 0.1474;
        #endregion

        /// <summary>
        /// 获取唯一值图层的标准图例项
        /// </summary>
        /// <param name="pageLayout"></param>
        /// <param name="player"></param>
        /// <returns></returns>
        public static ArrayList GetStandardLegendItems(IPageLayout3 pageLayout, ILayer player)
        {
            // Null comes back in two cases: a simple-renderer layer has no feature intersecting
            // ParamClass.pGeometry, or LayerLegendInfo throws internally, for example for a
            // renderer that is neither simple nor unique-value. The caller then gets an empty
            // list.
            player = LayerLegendInfo(player);
            if (player == null)
            {
                return new ArrayList();
            }

            ArrayList standardLegendItems = new ArrayList();
            try
            {
                // Stays empty for shape types other than point, polyline and polygon. That skips
                // the color capture below and gives each patch an empty m_Type.
                string strSymbolType = "";
                IFeatureLayer pFeatureLayer = player as IFeatureLayer;
                IGeoFeatureLayer pGeoFeatureLayer = pFeatureLayer as IGeoFeatureLayer;
                if (pGeoFeatureLayer != null)
                {
                    switch (pFeatureLayer.FeatureClass.ShapeType)
                    {
                        case esriGeometryType.esriGeometryPoint:
                            strSymbolType = "esriGeometryPoint";
                            break;
                        case esriGeometryType.esriGeometryPolyline:
                            strSymbolType = "esriGeometryPolyline";
                            break;
                        case esriGeometryType.esriGeometryPolygon:
                            strSymbolType = "esriGeometryPolygon";
                            break;
                    }
                }


                IFeatureRenderer pFeatureRenderer = pGeoFeatureLayer.Renderer;
                // A renderer of any other kind falls through both branches, and the empty list is
                // returned.
                if (pFeatureRenderer is UniqueValueRenderer)
                {
                    IUniqueValueRenderer pUniqueValueRenderer = pFeatureRenderer as IUniqueValueRenderer;

                    // With ValueCount 0, for example when every value was pruned by
                    // LayerLegendInfo, the loop never runs and not even the layer-name row is
                    // produced.
                    for (int i = 0; i < pUniqueValueRenderer.ValueCount; i++)
                    {


                        // The layer-name row is emitted once, before the first value row. The
                        // symbol at value index 0 is the only one whose color is captured.
                        if (i == 0)
                        {
                            //图层名*************************
                            //符号项
                            try
                            {
                                // This patch only holds the symbol while its color is read; it is
                                // never created or added to the list. Any failure in this block is
                                // swallowed so that a missing color does not stop the legend.
                                StandardElementPatchItem Patch = new StandardElementPatchItem(pageLayout);
                                // 获取样式
                                string v = pUniqueValueRenderer.get_Value(i);
                                Patch.m_Symbol = pUniqueValueRenderer.get_Symbol(v);

                                //获取符号的实际颜色，供最终的图例颜色调整功能用。因为调整图例颜色的方法中的颜色取自实际的节点图层样式颜色，所以此处要获取实际的符号颜色，而非图例中的符号颜色，会有差别。
                                if (strSymbolType == "esriGeometryPolyline")
                                {
                                    IElement tempElement = new LineElementClass();
                                    (tempElement as ILineElement).Symbol = Patch.m_Symbol as ILineSymbol;
                                    ParamClass.Color = (tempElement as ILineElement).Symbol.Color;
                                }
                                else if (strSymbolType == "esriGeometryPoint")
                                {
                                    IElement tempElement = new MarkerElementClass();
                                    (tempElement as IMarkerElement).Symbol = Patch.m_Symbol as IMarkerSymbol;
                                    ParamClass.Color = (tempElement as IMarkerElement).Symbol.Color;
                                }
                                else if (strSymbolType == "esriGeometryPolygon")
                                {
                                    IElement tempElement = new PolygonElementClass();
                                    (tempElement as IFillShapeElement).Symbol = Patch.m_Symbol as IFillSymbol;
                                    ParamClass.Color = (tempElement as IFillShapeElement).Symbol.Color;
                                }
                            }
                            catch
                            {
                            }
                            //描述项（说明属性值_标注）
                            StandardDescriptionItem pDescriptionTemp = new StandardDescriptionItem(pageLayout);
                            // The name row reuses the row formula with i = 0, so it lies at the
                            // same height as the first value row: 0.84765 * 2 + 0 + 0.5 = 2.1953.
                            // The box is as wide as a patch plus the name's measured width at size
                            // 8.
                            IEnvelope pEnvelope = new EnvelopeClass();
                            pEnvelope.XMin = 0;
                            pEnvelope.YMin = m_PatchHeight * (i + 1 + 1) + m_InnerSpaceY * (i + 1 - 1) + 0.0005 * 1000;
                            pEnvelope.XMax = m_PatchWidth + SubLegend.CalcTextWidth(player.Name, 8);
                            pEnvelope.YMax = m_PatchHeight * (i + 1 + 1) + m_InnerSpaceY * (i + 1 - 1) + 0.0005 * 1000;
                            pDescriptionTemp.m_Envelope = pEnvelope;
                            pDescriptionTemp.m_Text = player.Name;
                            pDescriptionTemp.Create();

                            //标准图例项
                            StandardLegendItem standardLegendItem = new StandardLegendItem(pageLayout);
                            // The name row carries no patch, only its description.
                            standardLegendItem.m_Patch = null;
                            standardLegendItem.m_Description = pDescriptionTemp;
                            standardLegendItem.Create();
                            standardLegendItems.Add(standardLegendItem);
                        }

                        #region 符号和值
                        //符号项
                        StandardElementPatchItem elementPatch = new StandardElementPatchItem(pageLayout);
                        // Row i sits at m_PatchHeight * (i + 2) + m_InnerSpaceY * i + 0.5; for i =
                        // 1 that is 0.84765 * 3 + 0.1474 + 0.5 = 3.19035. YMin equals YMax, so the
                        // envelope gives the patch a row height and a width but no height.
                        IEnvelope envelope = new EnvelopeClass();
                        envelope.XMin = 0;
                        envelope.YMin = m_PatchHeight * (i + 1 + 1) + m_InnerSpaceY * (i + 1 - 1) + 0.0005 * 1000;
                        envelope.XMax = m_PatchWidth;
                        envelope.YMax = m_PatchHeight * (i + 1 + 1) + m_InnerSpaceY * (i + 1 - 1) + 0.0005 * 1000;
                        elementPatch.m_Envelope = envelope;
                        elementPatch.m_Type = strSymbolType;
                        // Label and symbol are both looked up by the value string, so they follow
                        // the renderer's own value-to-label mapping.
                        string strValue = pUniqueValueRenderer.get_Value(i);
                        string strLabel = pUniqueValueRenderer.get_Label(strValue);
                        elementPatch.m_Symbol = pUniqueValueRenderer.get_Symbol(strValue);
                        elementPatch.Create();
                        
                        //描述项（说明属性值_标注）
                        StandardDescriptionItem pDescription = new StandardDescriptionItem(pageLayout);
                        string strText = strLabel;

                        IEnvelope envelopeDescription = new EnvelopeClass();
                        // The label starts one gap (0.13715) to the right of the patch. Its YMin
                        // is half a patch height (0.423825) above the YMax of the same row.
                        envelopeDescription.XMin = m_PatchWidth + m_SpaceInStandardItem;
                        envelopeDescription.YMin = m_PatchHeight * (i + 1 + 1) + m_InnerSpaceY * (i + 1 - 1) + 0.0005 * 1000 + m_PatchHeight / 2;
                        envelopeDescription.XMax = m_PatchWidth + m_SpaceInStandardItem + SubLegend.CalcTextWidth(strText, 8);
                        envelopeDescription.YMax = m_PatchHeight * (i + 1 + 1) + m_InnerSpaceY * (i + 1 - 1) + 0.0005 * 1000;
                        pDescription.m_Envelope = envelopeDescription;
                        pDescription.m_Text = strText;
                        pDescription.Create();

                        //标准图例项
                        StandardLegendItem item = new StandardLegendItem(pageLayout);
                        item.m_Patch = elementPatch;
                        item.m_Description = pDescription;
                        item.Create();
                        // Items are appended in renderer value order, so list order is row order.
                        standardLegendItems.Add(item);
                        #endregion
                    }
                }
                else if (pFeatureRenderer is SimpleRenderer)
                {
                    ISimpleRenderer pSimpleRenderer = pFeatureRenderer as ISimpleRenderer;
                    if (pSimpleRenderer != null)
                    {
                        try
                        {
                            // As in the unique-value branch, this patch only carries the symbol
                            // while its color is copied to ParamClass.Color, and any failure is
                            // ignored.
                            StandardElementPatchItem Patch = new StandardElementPatchItem(pageLayout);
                            Patch.m_Symbol = pSimpleRenderer.Symbol;

                            //获取符号的实际颜色，供最终的图例颜色调整功能用。因为调整图例颜色的方法中的颜色取自实际的节点图层样式颜色，所以此处要获取实际的符号颜色，而非图例中的符号颜色，会有差别。
                            if (strSymbolType == "esriGeometryPolyline")
                            {
                                IElement TempElement = new LineElementClass();
                                (TempElement as ILineElement).Symbol = Patch.m_Symbol as ILineSymbol;
                                ParamClass.Color = (TempElement as ILineElement).Symbol.Color;
                            }
                            else if (strSymbolType == "esriGeometryPoint")
                            {
                                IElement TempElement = new MarkerElementClass();
                                (TempElement as IMarkerElement).Symbol = Patch.m_Symbol as IMarkerSymbol;
                                ParamClass.Color = (TempElement as IMarkerElement).Symbol.Color;
                            }
                            else if (strSymbolType == "esriGeometryPolygon")
                            {
                                IElement TempElement = new PolygonElementClass();
                                (TempElement as IFillShapeElement).Symbol = Patch.m_Symbol as IFillSymbol;
                                ParamClass.Color = (TempElement as IFillShapeElement).Symbol.Color;
                            }
                        }
                        catch
                        {
                        }

                        //图层名*************************
                        //描述项（说明属性值_标注）
                        StandardDescriptionItem pDescriptionTemp = new StandardDescriptionItem(pageLayout);
                        // A simple renderer gives a fixed two-row legend: the layer name at the
                        // first row height, 2.1953, and the single symbol at the second.
                        IEnvelope pEnvelope = new EnvelopeClass();
                        pEnvelope.XMin = 0;
                        pEnvelope.YMin = m_PatchHeight * 2 + m_InnerSpaceY * 0 + 0.0005 * 1000;
                        pEnvelope.XMax = m_PatchWidth + SubLegend.CalcTextWidth(player.Name, 8);
                        pEnvelope.YMax = m_PatchHeight * 2 + m_InnerSpaceY * 0 + 0.0005 * 1000;
                        pDescriptionTemp.m_Envelope = pEnvelope;
                        pDescriptionTemp.m_Text = player.Name;
                        pDescriptionTemp.Create();

                        //标准图例项
                        StandardLegendItem standardLegendItem = new StandardLegendItem(pageLayout);
                        standardLegendItem.m_Patch = null;
                        standardLegendItem.m_Description = pDescriptionTemp;
                        standardLegendItem.Create();
                        standardLegendItems.Add(standardLegendItem);


                        #region 符号
                        //符号项
                        StandardElementPatchItem elementPatch = new StandardElementPatchItem(pageLayout);
                        IEnvelope envelope = new EnvelopeClass();
                        envelope.XMin = 0;
                        // Second row: 0.84765 * 3 + 0.1474 * 1 + 0.5 = 3.19035, the same height a
                        // unique-value renderer gives its value at index 1.
                        envelope.YMin = m_PatchHeight * 3 + m_InnerSpaceY * 1 + 0.0005 * 1000;
                        envelope.XMax = m_PatchWidth;
                        envelope.YMax = m_PatchHeight * 3 + m_InnerSpaceY * 1 + 0.0005 * 1000;
                        elementPatch.m_Envelope = envelope;
                        elementPatch.m_Type = strSymbolType;
                        elementPatch.m_Symbol = pSimpleRenderer.Symbol;
                        elementPatch.Create();
                        
                        //描述项（说明属性值_标注）
                        StandardDescriptionItem pDescription = new StandardDescriptionItem(pageLayout);
                        // A simple renderer has no per-value label, so the description text is
                        // empty.
                        string strText = "";

                        IEnvelope envelopeDescription = new EnvelopeClass();
                        envelopeDescription.XMin = m_PatchWidth + m_SpaceInStandardItem;
                        envelopeDescription.YMin = m_PatchHeight * 3 + m_InnerSpaceY * 1 + 0.0005 * 1000 + m_PatchHeight / 2;
                        envelopeDescription.XMax = m_PatchWidth + m_SpaceInStandardItem + SubLegend.CalcTextWidth(strText, 8);
                        envelopeDescription.YMax = m_PatchHeight * 3 + m_InnerSpaceY * 1 + 0.0005 * 1000;
                        pDescription.m_Envelope = envelopeDescription;
                        pDescription.m_Text = strText;
                        pDescription.Create();

                        //标准图例项
                        StandardLegendItem item = new StandardLegendItem(pageLayout);
                        item.m_Patch = elementPatch;
                        item.m_Description = pDescription;
                        item.Create();
                        standardLegendItems.Add(item);
                        #endregion
                    }
                }

                // The list holds two items for a simple renderer and ValueCount + 1 for a
                // unique-value one, or none when ValueCount is 0.
                return standardLegendItems;
            }
            catch (Exception ee)
            {
                //图例生成失败
                NLogManage.NLogDebug(ee);
                // Failures are logged and reported as an empty list, never as null, so callers can
                // iterate the result directly.
                return new ArrayList();
            }
        }

        /// <summary>
        /// 获取标准图例网格线项集合
        /// </summary>
        /// <param name="pageLayout"></param>
        /// <returns></returns>
        public static ArrayList GetGridLineItems(IPageLayout3 pageLayout,int row,int col)
        {
            try
            {
                ArrayList gridLineItems = new ArrayList();
                // The count is one less than rows plus columns: row = 3 and col = 2 give 4 items,
                // and a sum of 1 or less gives an empty list. Items are only created here; no
                // position is set on them.
                int lineCount = row + col - 1;
                for (int i = 0; i < lineCount; i++)
                {
                    GridLineItem item = new GridLineItem(pageLayout);
                    item.Create();
                    gridLineItems.Add(item);
                }

                return gridLineItems;
            }
            catch (Exception ee)
            {
                NLogManage.NLogDebug(ee);
                // Unlike GetStandardLegendItems, a failure here returns null, so callers must
                // check for it.
                return null;
            }
        }

        /// <summary>
        /// Decides which layer the legend is built from, and any renderer pruning is applied to the
        /// object returned by IObjectCopy.Copy, not to the passed layer. For a simple renderer it
        /// returns the original layer if a feature intersects ParamClass.pGeometry, otherwise null.
        /// For a single-field unique-value renderer it returns the copy with unmatched values
        /// removed, and for a multi-field one it returns the original unchanged. Any exception
        /// gives null, including one from a layer that is not a geo feature layer or a renderer of
        /// another kind.
        /// </summary>
        private static ILayer LayerLegendInfo(ILayer player)
        {
            try
            {
                object o;
                IObjectCopy pObjectCopy = new ObjectCopyClass();
                //按照图层原型拷贝图层供图例使用
                o = pObjectCopy.Copy(player);
                ILayer pLayer = o as ILayer;
                IGeoFeatureLayer pGeoFeatureLayer = pLayer as IGeoFeatureLayer;
                if (pGeoFeatureLayer.Renderer is ISimpleRenderer)
                {
                    ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                    pSpatialFilter.Geometry = ParamClass.pGeometry;
                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    IQueryFilter pQueryFilter = pSpatialFilter as IQueryFilter;
                    // The count uses the original layer's feature class with the intersects
                    // filter; only a count above zero keeps the layer.
                    int count = (player as IFeatureLayer).FeatureClass.FeatureCount(pQueryFilter);
                    if (count > 0)
                    {
                        return player;
                    }
                    return null;
                }
                else
                {
                    IUniqueValueRenderer pUniqueValueRenderer = pGeoFeatureLayer.Renderer as IUniqueValueRenderer;
                    if (pUniqueValueRenderer.FieldCount == 1)
                    {
                        string filedName = pUniqueValueRenderer.get_Field(0);
                        ArrayList gList = GetLayerUniqueFieldValueByDataStatistics(player as IFeatureLayer, ParamClass.pGeometry, filedName);
                        int count = pUniqueValueRenderer.ValueCount;
                        // Walks backwards so that removing a value does not shift the indices
                        // still to be visited.
                        for (int i = count - 1; i >= 0; i--)
                        {
                            object value = pUniqueValueRenderer.get_Value(i);
                            // The renderer's values are strings; the field values are compared by
                            // their text, as the renderer matches features.
                            if (!gList.ToArray().Select(v => v.ToString()).Contains(value.ToString()))
                            {
                                pUniqueValueRenderer.RemoveValue(value.ToString());
                            }
                        }
                        // The pruned renderer is assigned back to the copied layer before that
                        // copy is returned.
                        pGeoFeatureLayer.Renderer = pUniqueValueRenderer as ESRI.ArcGIS.Carto.IFeatureRenderer;
                        pLayer = pGeoFeatureLayer;
                        return pLayer;
                    }
                    return player;
                }
            }
            catch
            {
                return null;
            }
        }

        // 查找图层属性列表
        private static ArrayList GetLayerUniqueFieldValueByDataStatistics(IFeatureLayer pFeatureLayer, IGeometry pGeometry, string FieldName)
        {
            // Collects the distinct values of FieldName among features intersecting pGeometry,
            // then sorts them. Exceptions are not caught here; they reach the catch in
            // LayerLegendInfo.
            ArrayList aList = new ArrayList();

            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = pGeometry;
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            // SubFields limits the fetched attributes to the one field being collected.
            pSpatialFilter.SubFields = FieldName;

            ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor = null;

            IQueryFilter pQueryFilter = pSpatialFilter as IQueryFilter;

            // Search with recycling off returns a separate feature object for each row.
            featureCursor = pFeatureLayer.FeatureClass.Search(pSpatialFilter, false);

            IFeature feature = featureCursor.NextFeature();
            while (feature != null)
            {
                // Duplicates are found by a linear scan comparing text forms, so 1 and "1" count
                // as one value; the first feature is added without a scan. The cost grows with
                // features times distinct values.
                if (aList.Count >= 1)
                {
                    int zz = 0;
                    foreach (var allist in aList)
                    {
                        if (allist.ToString() == feature.get_Value(feature.Fields.FindField(FieldName)).ToString())
                        {
                            zz++;
                            break;
                        }
                    }
                    if (zz == 0)
                    {
                        aList.Add(feature.get_Value(feature.Fields.FindField(FieldName)));
                    }
                }
                else
                {
                    aList.Add(feature.get_Value(feature.Fields.FindField(FieldName)));
                }

                feature = featureCursor.NextFeature();
            }

            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(featureCursor);
            // Sort needs comparable values of one type; a null (DBNull) compares with none of the
            // field's values, so it is put first and the others keep their own order.
            aList.Sort(System.Collections.Generic.Comparer<object>.Create((a, b) => a is DBNull || b is DBNull ? (b is DBNull).CompareTo(a is DBNull) : Comparer.Default.Compare(a, b)));
            return aList;
        }
    }
}
