/*
 * Static helpers for ArcObjects features. They read the first or all selected features from a map
 * or layer, get and set field values by name or alias, and copy attribute values between rows and
 * buffers. They also collect features from cursors, layers or whole feature classes, replace a
 * layer's selection, and find a "parent" feature in another layer by spatial overlap. Overloads
 * that take a layer name resolve it with LayerHelper.GetLayerByName and then reuse the ILayer
 * overloads. List-building methods drain a non-recycling cursor and then release it with
 * ComReleaser. The caller receives the features but never the cursor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace Elredex.GIS.Desktop.Utility
{
    /// <summary>
    /// 要素/要素集处理类
    /// </summary>
    public class FeatureHelper
    {
        /// <summary>
        /// 获取第一个选中部分
        /// </summary>
        /// <param name="pMap"></param>
        /// <returns></returns>
        public static IFeature GetFirstSelectedFeature(IMap pMap)
        {
            // The map-wide selection covers every layer. Reset is called before Next so
            // enumeration starts at the first selected feature, even if the same enumerator was
            // advanced elsewhere. When nothing is selected, Next yields null and so does this
            // method.
            IEnumFeature pEnumFeature = pMap.FeatureSelection as IEnumFeature;
            pEnumFeature.Reset();
            IFeature pFeature = pEnumFeature.Next();
            return pFeature;
        }

        /// <summary>
        /// 获取指定图层的第一个选中要素
        /// </summary>
        /// <param name="pLayerName"></param>
        /// <returns></returns>
        public static IFeature GetFirstSelectedFeature(string pLayerName, IMap pMap)
        {
            // If no layer has this name, the ILayer overload receives null and returns null.
            ILayer pLayer = LayerHelper.GetLayerByName(pLayerName, pMap);

            return GetFirstSelectedFeature(pLayer, pMap);
        }

       /// <summary>
        /// 从选中要素集合中获取第一个要素
       /// </summary>
       /// <param name="pLayerName"></param>
       /// <returns></returns>
        public static IFeature GetFirstSelectedFeature(ILayer pLayer, IMap pMap)
        {
            // A null layer (for example, an unknown name from the string overload) yields null
            // rather than an exception.
            if (pLayer == null)
                return null;
            IFeatureSelection pFeaSel = pLayer as IFeatureSelection;
            ISelectionSet pSelSet = pFeaSel.SelectionSet;

            ICursor pCursor;
            // A null filter returns every selected row. Passing false for recycling makes the
            // returned feature a separate object that stays valid after later cursor moves. An
            // empty selection gives null.
            pSelSet.Search(null, false, out pCursor);
            IFeatureCursor pFeaCur = pCursor as IFeatureCursor;

            IFeature pFea = pFeaCur.NextFeature();
            return pFea;
        }

        /// <summary>
        /// 获取要素值,针对一些String类型值可能会，product^成本^1000kg变成Nullable object导致的问题
        /// </summary>
        /// <param name="pFeature">要素</param>
        /// <param name="pFieldName">字段名称</param>
        /// <returns></returns>
        public static string GetFieldValue(IFeature pFeature, string pFieldName)
        {
            // 先验证别名，如果无 再验证字段名
            int index = pFeature.Fields.FindFieldByAliasName(pFieldName.Trim());
            // The alias is tried before the field name, and both use the trimmed input. For a
            // field named NAME with the alias 名称, passing " 名称 " matches the alias. If neither
            // matches, string.Empty is returned; a DBNull value also becomes an empty string
            // through ToString.
            if (index < 0)
            {
                index = pFeature.Fields.FindField(pFieldName.Trim());
            }
            return  index >= 0 ? pFeature.get_Value(index).ToString() : string.Empty;
        }

        /// <summary>
        /// 获取要素值,针对一些String类型值可能会，product^成本^1000kg变成Nullable object导致的问题
        /// </summary>
        public static string GetFieldValue(IObject targetObj, string pFieldName)
        {
            // 先验证别名，如果无 再验证字段名
            int index = targetObj.Fields.FindFieldByAliasName(pFieldName.Trim());
            // The lookup order and return values are the same as the IFeature overload: alias
            // first, then name, and an empty string when nothing matches.
            if (index < 0)
            {
                index = targetObj.Fields.FindField(pFieldName.Trim());
            }
            return index >= 0 ? targetObj.get_Value(index).ToString() : string.Empty;
        }

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="targetObj">要素</param>
        /// <param name="FieldName">字段名称</param>
        /// <param name="Value">值</param>
        /// <returns></returns>
        public static bool SetFieldValue(IObject targetObj, string FieldName, Object Value)
        {
            // Unlike the other SetFieldValue overloads, this one looks up the name before the
            // alias. It also calls Store, so the row is written immediately; the other overloads
            // only change the value in memory.
            if (targetObj == null)
                return false;

            // The name is not trimmed here, unlike in GetFieldValue, so surrounding spaces prevent
            // a match.
            int findex = targetObj.Fields.FindField(FieldName);
            if(findex<0)
                findex = targetObj.Fields.FindFieldByAliasName(FieldName);
            if (findex < 0)
                return false;
            // A C# null is written as DBNull.Value, which is how geodatabase rows represent a
            // missing value.
            if (Value == null)
                targetObj.set_Value(findex, DBNull.Value);
            else
                targetObj.set_Value(findex, Value);
            // Save the row
            targetObj.Store();
            return true;
        }

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="pFeature">要素</param>
        /// <param name="FieldName">字段名称</param>
        /// <param name="Value">值</param>
        /// <returns></returns>
        public static bool SetFieldValue(IFeature pFeature, string FieldName, Object Value)
        {

            // A variable typed IFeature binds to this overload rather than the IObject one,
            // because IFeature is the more specific interface. This path looks up the alias before
            // the name and never calls Store, so the caller must store the feature for the change
            // to persist.
            int pField_Index = pFeature.Fields.FindFieldByAliasName(FieldName);
            if (pField_Index < 0)
                pField_Index = pFeature.Fields.FindField(FieldName);

            if (pField_Index < 0)
                return false;
            if (Value == null)
                pFeature.set_Value(pField_Index, DBNull.Value);
            else
                pFeature.set_Value(pField_Index, Value);
            return true;
        }

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="pRowBuffer">存储空间</param>
        /// <param name="FieldName">字段名称</param>
        /// <param name="Value">值</param>
        /// <returns></returns>
        public static bool SetFieldValue(IRowBuffer pRowBuffer, string FieldName, Object Value)
        {
            // Only the field name is matched here; aliases are ignored. Nothing is stored, because
            // a buffer's values are written by whatever insert or update later consumes it.
            int pField_Index = pRowBuffer.Fields.FindField(FieldName);
            if (pField_Index < 0)
                return false;
            if (Value == null)
                pRowBuffer.set_Value(pField_Index, DBNull.Value);
            else
                pRowBuffer.set_Value(pField_Index, Value);
            return true;
        }

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="pFeaBuf">存储对象</param>
        /// <param name="FieldName">字段名称</param>
        /// <param name="Value">值</param>
        /// <returns></returns>
        public static bool SetFieldValue(IFeatureBuffer pFeaBuf, string FieldName, Object Value)
        {
            // The field must match by name, as in the row-buffer overload. The buffer is only
            // filled, not written.
            int pField_Index = pFeaBuf.Fields.FindField(FieldName);
            if (pField_Index < 0)
                return false;
            if (Value == null)
                pFeaBuf.set_Value(pField_Index, DBNull.Value);
            else
                pFeaBuf.set_Value(pField_Index, Value);
            return true;
        }

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="pRow">要素行</param>
        /// <param name="FieldName">字段名称</param>
        /// <param name="Value">值</param>
        /// <returns></returns>
        public static bool SetFieldValue(IRow pRow, string FieldName, Object Value)
        {
            // The field is matched by name only. The row is not stored, so the caller must call
            // Store afterwards.
            int pField_Index = pRow.Fields.FindField(FieldName);
            if (pField_Index < 0)
                return false;
            if (Value == null)
                pRow.set_Value(pField_Index, DBNull.Value);
            else
                pRow.set_Value(pField_Index, Value);
            return true;
        }

        /// <summary>
        /// 属性字段赋值（有编辑）
        /// </summary>
        /// <param name="pFeatureBuffer"></param>
        /// <param name="pFeature"></param>
        public static void CopyFields(IFeatureBuffer pFeatureBuffer, IFeature pFeature)
        {
            // Every editable source field is copied to the target field with the same name. The
            // geometry field is not excluded here, so the shape is copied when it is editable and
            // present in both.
            IFields pFields = pFeatureBuffer.Fields;
            IFields pSourceFields = pFeature.Fields;
            int i = 0;
            int j = 0;
            for (i = 0; i < pSourceFields.FieldCount; i++)
            {
                //如果字段可编辑
                if (pSourceFields.get_Field(i).Editable)
                {
                    //如果目标要素拥有源要素的字段
                    j = pFields.FindField(pSourceFields.get_Field(i).Name);
                    // FindField returns -1 when the buffer has no field with this name, and such
                    // fields are skipped.
                    if (j != -1)
                    {
                        try
                        {
                            // A value the target rejects, such as one with a mismatched type, is
                            // only logged to debug output. The loop then continues, so one bad
                            // field does not stop the rest from copying.
                            pFeatureBuffer.set_Value(j, pFeature.get_Value(i));
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine(ex.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 属性字段赋值（有编辑）
        /// </summary>
        /// <param name="sourceObject"></param>
        /// <param name="destObject"></param>
        public static void CopyFields(IObject sourceObject, IObject destObject)
        {
            // This overload is stricter than the buffer overload. It skips geometry and OID
            // fields, non-editable fields, names missing from the destination, fields whose types
            // differ, and DBNull source values. Nothing is stored; the caller must store the
            // destination.
            IFields sourceFields = sourceObject.Fields;
            IFields destFields = destObject.Fields;

            if (sourceFields == null || destFields == null)
                return;

            for (int i = 0; i < sourceFields.FieldCount; i++)
            {
                IField souField = sourceFields.get_Field(i);
                if (souField == null)
                    continue;

                if (souField.Type == esriFieldType.esriFieldTypeGeometry || souField.Type == esriFieldType.esriFieldTypeOID)//esriFieldType.esriFieldTypeGeometry 几何图形字段  esriFieldType.esriFieldTypeOID //OID
                {
                    continue;
                }

                if (!souField.Editable)       //  如果字段不可编辑，则略过
                    continue;

                string souParaName = souField.Name;
                int index = destFields.FindField(souParaName);
                // FindField gives -1 for a missing name, and such fields are skipped.
                if (index <= -1)  //  如果字段在目的要素中找不到
                {
                    continue;
                }

                IField destField = destFields.get_Field(index);
                if (destField == null)
                    continue;
                // The types must match exactly. For example, a source Integer field is not copied
                // into a destination Double field with the same name.
                if (destField.Type != souField.Type)
                    continue;

                object tmpValue = sourceObject.get_Value(i);
                // A null source value is skipped rather than written, so the destination keeps
                // whatever value it already had.
                if (System.Convert.IsDBNull(tmpValue))
                    continue;
                destObject.set_Value(index, tmpValue);
            }

            // For annotation features the text element is copied too. Cloning it means the two
            // features do not end up sharing one element object.
            if (destObject is IAnnotationFeature && sourceObject is IAnnotationFeature)
            {
                IElement element = ((sourceObject as IAnnotationFeature).Annotation as IClone).Clone() as IElement;
                (destObject as IAnnotationFeature).Annotation = element;
            }
        }

        /// <summary>
        /// 相同字段所有属性值都复制给新Feature，包括Editable为FALSE的字段
        /// </summary>
        /// <param name="pSourceFeat"></param>
        /// <param name="pTargetFeat"></param>
        /// <param name="withShapeField"></param>
        public static void CopySameFields(IFeature pSourceFeat, IFeature pTargetFeat, bool withShapeField)
        {
            // Every target/source field pair is compared, so the cost is the target field count
            // times the source field count. Names are compared case-insensitively. Source fields
            // are read even when they are not editable, but the target field must be editable to
            // receive a value.
            IFields pSourceFields = pSourceFeat.Fields;
            IFields pTargetFields = pTargetFeat.Fields;
            int fldsCount = pSourceFields.FieldCount;  //字段个数

            for (int i = 0, N = pTargetFields.FieldCount; i < N; i++)
            {
                for (int j = 0; j < fldsCount; j++)
                {
                    IField pTargetField = pTargetFields.get_Field(i);
                    IField pSourceField = pSourceFields.get_Field(j);

                    // The target's OID field is never written. Its geometry field is skipped
                    // unless withShapeField is true.
                    if (pTargetField.Type == esriFieldType.esriFieldTypeOID || (!withShapeField && pTargetField.Type == esriFieldType.esriFieldTypeGeometry))
                    {
                        continue;
                    }

                    // Names are compared in upper case, so a source field "Name" fills a target
                    // field "NAME".
                    if (pTargetField.Editable && pTargetField.Name.ToUpper() == pSourceField.Name.ToUpper())   //如果相同字段editable设为false则不继续复制
                    {
                        object OrinValue = pSourceFeat.get_Value(j);
                        pTargetFeat.set_Value(i, OrinValue);
                    }
                }
            }
        }

        /// <summary>
        /// 从游标获取要素列表
        /// </summary>
        /// <param name="pFeatCur"></param>
        /// <returns></returns>
        public static List<IFeature> GetFeatureListFromFeatureCursor(IFeatureCursor pFeatCur)
        {
            // The cursor should be non-recycling. A recycling cursor reuses one feature object, so
            // the list would hold repeated references to the last row. The cursor is released
            // after the loop, so the caller must not use it afterwards.
            List<IFeature> ls = new List<IFeature>();

            for (IFeature pFeat = pFeatCur.NextFeature(); pFeat != null; pFeat = pFeatCur.NextFeature())
                ls.Add(pFeat);

            ComReleaser.ReleaseCOMObject(pFeatCur);

            return ls;

        }

        /// <summary>
        /// 根据图层和过滤条件获取要素列表
        /// </summary>
        /// <param name="pLayer"></param>
        /// <param name="pExpression"></param>
        /// <returns></returns>
        public static List<IFeature> GetFeatureListFromFeatureLayer(IFeatureLayer pLayer, string pExpression)
        {
            // An empty list, never null, is returned when the layer or its feature class is
            // missing.
            List<IFeature> ls = new List<IFeature>();

            if (pLayer != null && pLayer.FeatureClass != null)
            {
                IQueryFilter pQueryFilter = new QueryFilterClass();
                pQueryFilter.WhereClause = pExpression;

                // The layer's own definition query is not applied, because the search goes to the
                // feature class directly. Only pExpression filters the rows.
                IFeatureCursor pFeatCur = pLayer.FeatureClass.Search(pQueryFilter, false);

                ls = GetFeatureListFromFeatureCursor(pFeatCur);
            }

            return ls;
        }

        /// <summary>
        /// 智能选择图形
        /// </summary>
        /// <param name="pFeaLyr"></param>
        /// <param name="pGeo"></param>
        /// <returns></returns>
        public static IFeature IntelligentSelectFeature(IFeatureLayer pFeaLyr, IGeometry pGeo)
        {
            // The first feature that intersects the geometry, in cursor order, is returned and
            // becomes the layer's only selected feature. Invalid input gives null and leaves the
            // selection untouched.
            if (pFeaLyr == null || pFeaLyr.FeatureClass == null || pGeo == null || pGeo.IsEmpty)
                return null;

            IFeatureClass pFeaCls = pFeaLyr.FeatureClass;

            ISpatialFilter pSpaFil = new SpatialFilterClass();
            pSpaFil.Geometry = pGeo;
            pSpaFil.GeometryField = pFeaCls.ShapeFieldName;
            pSpaFil.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

            IFeatureCursor pFeaCur = pFeaCls.Search(pSpaFil, false);
            IFeature pFea = pFeaCur.NextFeature();

            // Releasing the cursor here does not invalidate pFea, because the search was
            // non-recycling.
            ComReleaser.ReleaseCOMObject(pFeaCur);

            // When nothing intersects, pFea is null. SelectFeature then returns early, so the
            // previous selection stays in place.
            SelectFeature(pFeaLyr, pFea);

            return pFea;
        }

        /// <summary>
        /// 选择图形
        /// </summary>
        /// <param name="pFeaLyr"></param>
        /// <param name="pFea"></param>
        public static void SelectFeature(IFeatureLayer pFeaLyr, IFeature pFea)
        {
            if (pFeaLyr == null || pFea == null)
                return;

            // The selection is cleared before the add, so it ends up holding only this feature.
            // The display is not refreshed here.
            IFeatureSelection pFeaSel = pFeaLyr as IFeatureSelection;
            pFeaSel.Clear();
            pFeaSel.Add(pFea);
        }

        /// <summary>
        /// 批量选择图形
        /// </summary>
        /// <param name="pFeaLyr"></param>
        /// <param name="pFeas"></param>
        public static void SelectFeatures(IFeatureLayer pFeaLyr, IFeature[] pFeas)
        {
            // The selection is replaced by exactly these features. An empty array clears it, while
            // a null array leaves it unchanged.
            if (pFeaLyr == null || pFeas == null)
                return;


            IFeatureSelection pFeaSel = pFeaLyr as IFeatureSelection;
            pFeaSel.Clear();
            for (int i = 0; i < pFeas.Length; i++)
            {
                pFeaSel.Add(pFeas[i]);
            }
        }


        /// <summary>
        /// 从选择集中返回游标
        /// </summary>
        /// <param name="pFeaSel"></param>
        /// <returns></returns>
        public static IFeatureCursor GetFeatureCursorFromFeatureSelection(IFeatureSelection pFeaSel)
        {
            // This returns a cursor over every selected feature without reading from it. The
            // caller owns the cursor and must release it.
            ICursor pCursor = null;
            pFeaSel.SelectionSet.Search(null, false, out pCursor);

            return pCursor as IFeatureCursor;
        }

        /// <summary>
        /// 获取选择部分要素集
        /// </summary>
        /// <param name="pMap"></param>
        /// <returns></returns>
        public static List<IFeature> GetSelectedFeatureList(IMap pMap)
        {
            // This reads the map-wide selection from all layers. The enumerator is released once
            // the list is built.
            List<IFeature> ls = new List<IFeature>();

            IEnumFeature pEnumFeature = pMap.FeatureSelection as IEnumFeature;
            pEnumFeature.Reset();

            for (IFeature pFeature = pEnumFeature.Next(); pFeature != null; pFeature = pEnumFeature.Next())
            {
                ls.Add(pFeature);
            }

            ComReleaser.ReleaseCOMObject(pEnumFeature);

            return ls;
        }

        /// <summary>
        /// 获取图层中选择部分要素集
        /// </summary>
        /// <param name="pMap"></param>
        /// <returns></returns>
        public static List<IFeature> GetSelectedFeatureList(ILayer pLayer, IMap pMap)
        {
            // A null layer returns null rather than an empty list, so callers must check for null.
            if (pLayer == null)
                return null;

            List<IFeature> ls = new List<IFeature>();

            IFeatureSelection pFeaSel = pLayer as IFeatureSelection;
            ISelectionSet pSelSet = pFeaSel.SelectionSet;

            ICursor pCurosr;
            // A null filter covers every selected row. Because the cursor is non-recycling, each
            // feature in the list is a distinct object.
            pSelSet.Search(null, false, out pCurosr);
            IFeatureCursor pFeaCur = pCurosr as IFeatureCursor;

            for (IFeature pFeature = pFeaCur.NextFeature(); pFeature != null; pFeature = pFeaCur.NextFeature())
            {
                ls.Add(pFeature);
            }

            return ls;
        }

        /// <summary>
        /// 获取选择部分要素集
        /// </summary>
        /// <param name="pMap"></param>
        /// <returns></returns>
        public static List<IFeature> GetSelectedFeatureList(string strLyrName, IMap pMap)
        {
            // This resolves the layer by name; an unknown name leads to a null result.
            ILayer pLayer = LayerHelper.GetLayerByName(strLyrName, pMap);

            return GetSelectedFeatureList(pLayer, pMap);
        }


        /// <summary>
        /// 获取子要素对应的父级要素对象
        /// 根据不同子要素和几何形状和父要素几何形状之间做不同的拓扑操作类型
        /// </summary>
        /// <param name="souFeature"></param>
        /// <param name="parFeaLayer"></param>
        /// <returns></returns>
        public static IFeature GetParentFeature(IFeature souFeature, IFeatureLayer parFeaLayer)
        {
            // Among the parent-layer features that intersect the source shape, one is chosen by
            // geometry type. A point takes the first hit, a line takes the candidate with the
            // longest shared line, and a polygon takes the candidate with the largest shared area.
            // Any other geometry type returns null.
            IFeature parFeature = null;

            // A missing feature, an empty shape, or a missing layer or class returns null before
            // any query runs.
            if (souFeature == null || souFeature.Shape == null || souFeature.Shape.IsEmpty || parFeaLayer == null || parFeaLayer.FeatureClass == null)
                return null;

            IFeatureCursor pFeaCur = null;//游标
            IGeometry pQueryGeometry = souFeature.Shape; //查询几何对象
            IFeatureClass pFeaCla = parFeaLayer.FeatureClass;//要素类
            try
            {
                ISpatialFilter pSpaFil = new SpatialFilterClass();
                pSpaFil.Geometry = pQueryGeometry;
                // The filter names the geometry field "SHAPE" directly, so the parent class's
                // shape field must have that name for the search to work.
                pSpaFil.GeometryField = "SHAPE";
                pSpaFil.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                IQueryFilter pQueryFilter = pSpaFil as IQueryFilter;
                pFeaCur = pFeaCla.Search(pQueryFilter, false);

                ITopologicalOperator topOper = pQueryGeometry as ITopologicalOperator;

                // 根据图形几何结构来判断查询的拓扑方式
                if (pQueryGeometry.GeometryType == esriGeometryType.esriGeometryPoint)
                {
                    // For a point, no ranking is done; the first intersecting feature in cursor
                    // order is the parent.
                    parFeature = pFeaCur.NextFeature();
                }
                else if (pQueryGeometry.GeometryType == esriGeometryType.esriGeometryPolyline ||
                    pQueryGeometry.GeometryType == esriGeometryType.esriGeometryLine)
                {
                    // Lines are ranked by the length of their 1-D intersection. For example, if
                    // candidate A shares 5 units and candidate B shares 12, B wins. Candidates
                    // with a null or empty shape are skipped.
                    IFeature pTempFea = pFeaCur.NextFeature();
                    IGeometry pGeoTemp = null;
                    while (pTempFea != null)
                    {
                        if (pTempFea.Shape == null || pTempFea.Shape.IsEmpty)
                        {
                            pTempFea = pFeaCur.NextFeature();
                            continue;
                        }

                        if (parFeature == null)
                        {
                            parFeature = pTempFea;
                            // The first valid candidate is accepted unconditionally, and its
                            // overlap becomes the baseline length that later candidates must beat.
                            pGeoTemp = topOper.Intersect(parFeature.ShapeCopy, esriGeometryDimension.esriGeometry1Dimension);
                            pTempFea = pFeaCur.NextFeature();
                            continue;
                        }

                        IGeometry pCurGeo = topOper.Intersect(pTempFea.ShapeCopy, esriGeometryDimension.esriGeometry1Dimension);
                        if (pCurGeo != null && !pCurGeo.IsEmpty)
                        {
                            IPolyline curLine = pCurGeo as IPolyline; // 取相交部分最长的线
                            IPolyline maxLLine = pGeoTemp as IPolyline;
                            // The comparison is strict, so on equal lengths the earlier candidate
                            // is kept.
                            if (curLine.Length > maxLLine.Length)
                            {
                                parFeature = pTempFea;
                                pGeoTemp = pCurGeo;
                            }
                        }

                        pTempFea = pFeaCur.NextFeature();
                    }
                }
                else if (pQueryGeometry.GeometryType == esriGeometryType.esriGeometryPolygon ||
                    pQueryGeometry.GeometryType == esriGeometryType.esriGeometryRing)
                {
                    // Polygons are ranked by the area of their 2-D intersection. For example,
                    // overlaps of 30 for A and 45 for B select B.
                    IFeature pTempFea = pFeaCur.NextFeature();
                    IGeometry pTempGeo = null;
                    while (pTempFea != null)
                    {
                        if (pTempFea.Shape == null || pTempFea.Shape.IsEmpty)
                        {
                            pTempFea = pFeaCur.NextFeature();
                            continue;
                        }

                        if (parFeature == null)
                        {
                            parFeature = pTempFea;
                            try
                            {
                                pTempGeo = topOper.Intersect(parFeature.ShapeCopy, esriGeometryDimension.esriGeometry2Dimension);
                            }
                            catch
                            {
                                // If intersecting the first candidate throws, that candidate is
                                // returned at once and no further ranking takes place.
                                return parFeature;
                            }
                            pTempFea = pFeaCur.NextFeature();
                            continue;
                        }

                        IGeometry pCurGeo = topOper.Intersect(pTempFea.ShapeCopy, esriGeometryDimension.esriGeometry2Dimension);
                        if (pCurGeo != null && !pCurGeo.IsEmpty)
                        {
                            // A later candidate must have a strictly larger overlap area to
                            // replace the current one, so ties keep the earlier candidate.
                            if ((pTempGeo as IArea).Area < (pCurGeo as IArea).Area) // 取相交部分最多的面
                            {
                                parFeature = pTempFea;
                                pTempGeo = pCurGeo;
                            }
                        }

                        pTempFea = pFeaCur.NextFeature();
                    }
                }
                //释放游标
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeaCur);
            }
            catch
            {
                // Any exception during the query or ranking returns null, and the best candidate
                // found so far is discarded.
                return null;
            }
            return parFeature;
        }

        /// <summary>
        /// 获取几何范围对应的父级要素对象
        /// 根据不同子要素和几何形状和父要素几何形状之间做不同的拓扑操作类型
        /// </summary>
        /// <param name="souGeo"></param>
        /// <param name="parFeaLayer"></param>
        /// <returns></returns>
        public static IFeature GetParentFeature(IGeometry souGeo, IFeatureLayer parFeaLayer)
        {
            // This version applies the same selection rules to a bare geometry instead of a
            // feature's shape.
            IFeature parFeature = null;

            if (souGeo == null || souGeo.IsEmpty || parFeaLayer == null || parFeaLayer.FeatureClass == null)
                return null;

            IFeatureCursor pFeaCur = null;//游标
            IGeometry pQueryGeometry = souGeo; //查询几何对象
            IFeatureClass pFeaCla = parFeaLayer.FeatureClass;//要素类
            try
            {
                ISpatialFilter pSpaFil = new SpatialFilterClass();
                pSpaFil.Geometry = pQueryGeometry;
                pSpaFil.GeometryField = "SHAPE";
                pSpaFil.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                IQueryFilter pQueryFilter = pSpaFil as IQueryFilter;
                pFeaCur = pFeaCla.Search(pQueryFilter, false);

                ITopologicalOperator topOper = pQueryGeometry as ITopologicalOperator;

                // 根据图形几何结构来判断查询的拓扑方式
                if (pQueryGeometry.GeometryType == esriGeometryType.esriGeometryPoint)
                {
                    parFeature = pFeaCur.NextFeature();
                }
                else if (pQueryGeometry.GeometryType == esriGeometryType.esriGeometryPolyline ||
                    pQueryGeometry.GeometryType == esriGeometryType.esriGeometryLine)
                {
                    IFeature pTempFea = pFeaCur.NextFeature();
                    IGeometry pGeoTemp = null;
                    while (pTempFea != null)
                    {
                        if (pTempFea.Shape == null || pTempFea.Shape.IsEmpty)
                        {
                            pTempFea = pFeaCur.NextFeature();
                            continue;
                        }

                        if (parFeature == null)
                        {
                            parFeature = pTempFea;
                            pGeoTemp = topOper.Intersect(parFeature.ShapeCopy, esriGeometryDimension.esriGeometry1Dimension);
                            pTempFea = pFeaCur.NextFeature();
                            continue;
                        }

                        IGeometry pCurGeo = topOper.Intersect(pTempFea.ShapeCopy, esriGeometryDimension.esriGeometry1Dimension);
                        if (pCurGeo != null && !pCurGeo.IsEmpty)
                        {
                            IPolyline curLine = pCurGeo as IPolyline; // 取相交部分最长的线
                            IPolyline maxLLine = pGeoTemp as IPolyline;
                            if (curLine.Length > maxLLine.Length)
                            {
                                parFeature = pTempFea;
                                pGeoTemp = pCurGeo;
                            }
                        }

                        pTempFea = pFeaCur.NextFeature();
                    }
                }
                else if (pQueryGeometry.GeometryType == esriGeometryType.esriGeometryPolygon ||
                    pQueryGeometry.GeometryType == esriGeometryType.esriGeometryRing)
                {
                    IFeature pTempFea = pFeaCur.NextFeature();
                    IGeometry pTempGeo = null;
                    while (pTempFea != null)
                    {
                        if (pTempFea.Shape == null || pTempFea.Shape.IsEmpty)
                        {
                            pTempFea = pFeaCur.NextFeature();
                            continue;
                        }

                        if (parFeature == null)
                        {
                            parFeature = pTempFea;
                            // There is no inner try here, so a failing first intersection reaches
                            // the outer catch and the method returns null.
                            pTempGeo = topOper.Intersect(parFeature.ShapeCopy, esriGeometryDimension.esriGeometry2Dimension);
                            pTempFea = pFeaCur.NextFeature();
                            continue;
                        }

                        IGeometry pCurGeo = topOper.Intersect(pTempFea.ShapeCopy, esriGeometryDimension.esriGeometry2Dimension);
                        if (pCurGeo != null && !pCurGeo.IsEmpty)
                        {
                            // As in the feature overload, only a strictly larger shared area
                            // replaces the current parent.
                            if ((pTempGeo as IArea).Area < (pCurGeo as IArea).Area) // 取相交部分最多的面
                            {
                                parFeature = pTempFea;
                                pTempGeo = pCurGeo;
                            }
                        }

                        pTempFea = pFeaCur.NextFeature();
                    }
                }
                //释放游标
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeaCur);
            }
            catch
            {
                // Any exception returns null, whatever candidate had been chosen so far.
                return null;
            }
            return parFeature;
        }

        /// <summary>
        /// 通过字段名获取字段字符串值
        /// </summary>
        /// <param name="pFeature"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public static string GetStrValueByFieldName(IFeature pFeature, string FieldName)
        {
            // GetFieldValue returns a string, so a missing field or a null value comes back as an
            // empty string rather than null.
            object fieldValue = FeatureHelper.GetFieldValue(pFeature, FieldName);
            if (fieldValue == null)
                return "";
            return fieldValue.ToString();
        }

        /// <summary>
        /// This builds a spatial index over every feature in the class on each call, then asks it
        /// for the feature nearest the point. The cost therefore grows with the size of the class.
        /// </summary>
        public static IFeature GetNearestFeature(IFeatureLayer pLayer, IPoint pPoint)
        {
            IFeature pFeature = null;

            int pFeatureOID;
            double pFeatureDistance;

            IQueryFilter pQueryFilter = new QueryFilterClass();
            IFeatureCursor pfeatureCursor = pLayer.FeatureClass.Search(pQueryFilter, false);

            IFeatureIndex pNearestFeatureIndex = new FeatureIndexClass();
            pNearestFeatureIndex.FeatureClass = pLayer.FeatureClass;
            pNearestFeatureIndex.FeatureCursor = pfeatureCursor;
            // The index covers the whole extent of the dataset. Passing null means no progress
            // tracker is used.
            pNearestFeatureIndex.Index(null, (pLayer.FeatureClass as IGeoDataset).Extent);

            IIndexQuery2 pIndexQuery = pNearestFeatureIndex as IIndexQuery2;
            pIndexQuery.NearestFeature(pPoint, out pFeatureOID, out pFeatureDistance);
            // Only a non-negative OID is fetched with GetFeature; otherwise the method returns
            // null.
            if (pFeatureOID > -1)
            {
                pFeature = pLayer.FeatureClass.GetFeature(pFeatureOID);
            }

            return pFeature;
        }

        /// <summary>
        /// The alias or the name must match exactly and case-sensitively. The first match in field
        /// order wins, and null is returned when nothing matches.
        /// </summary>
        public static IField GetField(IFeatureClass pFeatureClass, string fieldAliasName)
        {
            IFields pFields = pFeatureClass.Fields;
            IField pField = null;

            for (int i = 0; i < pFields.FieldCount; i++)
            {
                pField = pFields.get_Field(i);
                // Matches alias or name exactly; if nothing matches, null is returned.
                if (pField.AliasName == fieldAliasName || pField.Name == fieldAliasName)
                {
                    return pField;
                }
            }

            return null;
        }

        /// <summary>
        /// Membership is tested by OID alone. A feature from another class with the same OID
        /// therefore counts as present. An empty list gives false.
        /// </summary>
        public static bool IsInList(IFeature pFeature, List<IFeature> pFeatureList)
        {
            bool result = false;

            foreach (IFeature item in pFeatureList)
            {
                if (item.OID == pFeature.OID)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Passing a null filter returns every row. The non-recycling search keeps each feature
        /// distinct in the list, and the cursor is released before returning.
        /// </summary>
        public static List<IFeature> GetAllFeaturesFromFeatureClass(IFeatureClass pFeatureClass)
        {
            List<IFeature> features = new List<IFeature>();

            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();

            while (pFeature != null)
            {
                features.Add(pFeature);
                pFeature = pFeatureCursor.NextFeature();
            }

            ComReleaser.ReleaseCOMObject(pFeatureCursor);
            pFeatureCursor = null;

            return features;
        }
    }
}
