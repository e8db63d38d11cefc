/*
 * Runs rule-driven quality checks over the feature classes of one pipeline geodatabase and
 * collects every failure as a row in a single result table. CheckPipeData opens the personal or
 * file geodatabase and walks the selected rules. For each rule it resolves the target class
 * through the pipeline definition table and dispatches on the rule code to a private check method.
 * Each check scans its class with a cursor and sometimes reads sibling classes whose names reuse
 * the first two characters of the class alias plus a fixed suffix. It appends rows holding the
 * file name, pipe type, class, field, OID, message and a locating X/Y. The cross-layer cover
 * checks keep lists and counters alive across rules, so their findings depend on the order in
 * which rules run.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Data;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Carto;
using DevExpress.XtraEditors;
using System.Data.OleDb;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 与管线数据有关的监理
    /// </summary>
    internal class JCPipeData
    {
        /// <summary>
        /// Path of the text log that CheckPipeData appends progress lines to. It is assigned at the
        /// start of every run before the writer is opened.
        /// </summary>
        private string MDBLogFile;
        /// <summary>
        /// File name of the geodatabase being inspected, without its folder. CheckPipeData sets it
        /// before any check runs, and every check copies it into column 0 of each result row.
        /// </summary>
        private string MdbName = "";

        /// <summary>
        /// 检查编号或AppID码唯一
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void Check_A18(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // The check only runs when the rule's field exists in the class; otherwise the method
            // adds nothing. Values are compared as text, so "01" and "1" count as different codes.
            if (pFeatureClass.FindField(pNewRule.Fields) != -1)
            {
                // Holds each distinct non-empty value seen so far. The first feature carrying a
                // value is stored silently and every later feature with the same value is
                // reported, so three features sharing one code produce two rows. Contains is a
                // linear scan, so the cost grows with the square of the feature count.
                List<string> checkCodeList = new List<string>();
                // A null filter returns every feature. The second argument false asks for a
                // non-recycling cursor, so each NextFeature call hands back its own feature
                // object.
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
                IFeature pFeature = null;
                while ((pFeature = pFeatureCursor.NextFeature()) != null)
                {
                    // The field index is looked up again for each feature. A database null comes
                    // back as DBNull, whose text is empty, so nulls are skipped along with empty
                    // strings and are never counted as duplicates.
                    string checkCode = pFeature.get_Value(pFeature.Fields.FindField(pNewRule.Fields)).ToString();
                    if (checkCode == "")
                        continue;
                    if (checkCodeList.Contains(checkCode))
                    {
                        // Result row layout used by every check: 0 file name, 1 pipe type, 2 class
                        // alias, 3 field name, 4 OID, 5 message, 6 and 7 the X and Y used to
                        // locate the feature.
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[3] = pNewRule.Fields;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = pNewRule.Fields + "不唯一";

                        try
                        {
                            // Picks a representative coordinate for the row from the geometry
                            // type. Points use their own X/Y, polylines their midpoint along the
                            // line, and polygons their label point. Multipoints and other types
                            // leave columns 6 and 7 unset.
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    // With asRatio false the distance is in map units along the
                                    // curve, so Length * 0.5 is the halfway point. For a 40-unit
                                    // line the point lies 20 units from the start, even if the
                                    // line bends.
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    // IArea.LabelPoint is a point placed inside the polygon, so
                                    // the location falls on the feature even for concave shapes
                                    // where the centroid would lie outside.
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        // The row is added even if locating failed. In that case the catch has
                        // overwritten the rule message with the invalid-feature text, and columns
                        // 6 and 7 may be empty.
                        resultDt.Rows.Add(pRow);
                    }
                    else
                    {
                        checkCodeList.Add(checkCode);
                        continue;
                    }
                }
                // The cursor holds a COM reference into the geodatabase. It is released explicitly
                // here instead of waiting for garbage collection.
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
        }

        /// <summary>
        /// 注记字体检查
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void Check_A19(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // Field lookup goes through the Fields collection here, but the effect is the same as
            // the class-level FindField. A missing field means no rows are added.
            if (pFeatureClass.Fields.FindField(pNewRule.Fields) != -1)
            {
                IQueryFilter pQueryFilter = new QueryFilterClass();
                // Builds a where clause that selects features whose field value differs from the
                // required font name. The field name is inserted unquoted. Under SQL comparison
                // rules a null field value does not satisfy "<>", so features with no font value
                // are not returned and not reported.
                pQueryFilter.WhereClause = pNewRule.Fields + "<> " + "'正等线体'";
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(pQueryFilter, false);
                IFeature pFeature = null;
                // Every feature returned by the filtered search is already a failure, so each one
                // becomes a row without further tests.
                while ((pFeature = pFeatureCursor.NextFeature()) != null)
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    // Column 2 reports the text class name formed from the first two characters of
                    // the alias plus "Text". An alias shorter than two characters makes Substring
                    // throw.
                    pRow[2] = pFeatureClass.AliasName.Substring(0, 2) + "Text";
                    pRow[3] = pNewRule.Fields;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "注记字体错误";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
        }

        /// <summary>
        /// 检查管点NodeID 是否等管点在举例～规范化附录D.4中编码的前8位加上MapCode码
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void Check_A20(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // Unlike the other attribute checks, this one does not test that NodeID, PhyCode and
            // MapCode exist before reading them.
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                // IsInvalid marks a feature with a missing part. IsNotEqual marks a feature whose
                // parts are present but do not combine to NodeID.
                bool IsCheckCodeOk, IsPhyCodeOk, IsMapCodeOk, IsNotEqual = false, IsInvalid = false;
                // A value counts as present only when its text is non-empty; a DBNull value
                // converts to empty text and fails this test.
                IsCheckCodeOk = (pFeature.get_Value(pFeature.Fields.FindField("NodeID")).ToString() == "" || pFeature.get_Value(pFeature.Fields.FindField("NodeID")) == null) ? false : true;
                // PhyCode must also have at least 8 characters. This guarantees the Substring(0,
                // 8) in the comparison below can never run past the end of the string.
                IsPhyCodeOk = (pFeature.get_Value(pFeature.Fields.FindField("PhyCode")).ToString() == "" || pFeature.get_Value(pFeature.Fields.FindField("PhyCode")) == null || pFeature.get_Value(pFeature.Fields.FindField("PhyCode")).ToString().Length < 8) ? false : true;
                IsMapCodeOk = (pFeature.get_Value(pFeature.Fields.FindField("MapCode")).ToString() == "" || pFeature.get_Value(pFeature.Fields.FindField("MapCode")) == null) ? false : true;
                // If any of the three values is missing, the feature is marked invalid and the
                // concatenation test is not attempted.
                if (IsCheckCodeOk == false || IsPhyCodeOk == false || IsMapCodeOk == false)
                {
                    IsInvalid = true;
                }
                else if (pFeature.get_Value(pFeature.Fields.FindField("NodeID")).ToString() !=
                         pFeature.get_Value(pFeature.Fields.FindField("PhyCode")).ToString().Substring(0, 8).ToString()
                       + pFeature.get_Value(pFeature.Fields.FindField("MapCode")).ToString())
                {
                    // Example: PhyCode "12345678AB" and MapCode "M07" require NodeID
                    // "12345678M07". A NodeID of "12345678M7" fails the string comparison and sets
                    // this flag.
                    IsNotEqual = true;
                }
                // Both branches advance the cursor themselves. Every path through the loop body
                // calls NextFeature exactly once, which is what makes the while loop end.
                if (IsNotEqual == false && IsInvalid == false)
                {
                    pFeature = pFeatureCursor.NextFeature();
                }
                else
                {
                    // Missing parts and mismatches get the same message, so the row does not tell
                    // which case occurred. Column 3 is left unset.
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "NodeID不等于PhyCode前8位加上MapCode的值";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                    pFeature = pFeatureCursor.NextFeature();
                }
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        /// <summary>
        ///重点管控检查
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void Check_A21(IFeatureClass pFeatureClass, IFeatureClass AnnoClass, IFeatureClass ALineClass, NewRule pNewRule, ref DataTable resultDt)
        {
            //A21   辅助线图层中如果存在GeoObjNum字段值为4B2002的要素，且与管点要素相距距离小于0.2，
            //      判断管点的IsKeyControl属性值与辅助线（重点管控）旁的注记，如不相符
            //      则报日志

            if (pFeatureClass.Fields.FindField(pNewRule.Fields) != -1)
            {
                // Every feature passes through up to three stages. Each stage either lets the
                // feature continue or adds a row and skips to the next feature, so a point
                // produces at most one row.
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
                IFeature pFeature = null;
                while ((pFeature = pFeatureCursor.NextFeature()) != null)
                {
                    #region 情况1
                    //根据点构建缓冲面
                    List<IFeature> _2B2002Line_List = new List<IFeature>();
                    // Stage 1: buffers a copy of the point by 0.2 map units and collects auxiliary
                    // lines touching that buffer whose GeoObjNum, upper-cased, equals 4B2002.
                    ISpatialFilter pSFilter = new SpatialFilterClass();
                    pSFilter.Geometry = (pFeature.ShapeCopy as ITopologicalOperator).Buffer(0.2);
                    pSFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    IFeatureCursor pLineFeatureCursor = ALineClass.Search(pSFilter, false);
                    IFeature pLineFeature = null;
                    while ((pLineFeature = pLineFeatureCursor.NextFeature()) != null)
                    {
                        // The field index is looked up on each returned line. A line whose class
                        // has no GeoObjNum field returns -1 and is never collected.
                        int GeoObjNumIndex = pLineFeature.Fields.FindField("GeoObjNum");
                        if (GeoObjNumIndex > -1 && pLineFeature.get_Value(GeoObjNumIndex).ToString().ToUpper() == "4B2002")
                        {
                            _2B2002Line_List.Add(pLineFeature);
                        }
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pLineFeatureCursor);

                    // Exactly one nearby 4B2002 line lets the point go on to stage 2. More than
                    // one is reported. None means the point is skipped without a row.
                    if (_2B2002Line_List.Count == 1)
                    {
                    }
                    else if (_2B2002Line_List.Count > 1)
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[3] = pNewRule.Fields;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = "管点的" + pNewRule.Fields + "属性值没有注记与之对应";

                        try
                        {
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                        // The continue restarts the outer feature loop, so the later stages never
                        // see a point that was already reported here.
                        continue;
                    }
                    else
                    {
                        continue;
                    }

                    #endregion

                    #region 情况2
                    //根据管点的几何线构建起点或终点
                    List<IFeature> _2B2002Line_List2 = new List<IFeature>();
                    // Stage 2 works from the single line found in stage 1. It takes the line
                    // endpoint farther from the point, then looks for a second 4B2002 line
                    // starting there.
                    IPoint _Point = pFeature.ShapeCopy as IPoint;
                    IPolyline _2B2002Polyline = _2B2002Line_List[0].ShapeCopy as IPolyline;
                    IPoint _2B2002FromPoint = _2B2002Polyline.FromPoint;
                    IPoint _2B2002ToPoint = _2B2002Polyline.ToPoint;
                    IPoint br = null;
                    // Squared distances are enough to compare which endpoint is closer, so no
                    // square root is taken. Example: point (0,0), FromPoint (0.1,0), ToPoint (3,0)
                    // gives length1 0.01 and length2 9, so br becomes the ToPoint (3,0).
                    double length1 = (_2B2002FromPoint.X - _Point.X) * (_2B2002FromPoint.X - _Point.X) + (_2B2002FromPoint.Y - _Point.Y) * (_2B2002FromPoint.Y - _Point.Y);
                    double length2 = (_2B2002ToPoint.X - _Point.X) * (_2B2002ToPoint.X - _Point.X) + (_2B2002ToPoint.Y - _Point.Y) * (_2B2002ToPoint.Y - _Point.Y);
                    // When both endpoints are equally distant the ToPoint is chosen.
                    if (length1 <= length2)
                        br = _2B2002ToPoint;
                    else
                        br = _2B2002FromPoint;
                    //根据起点或终点构建缓冲面
                    pSFilter = new SpatialFilterClass();
                    // The far endpoint is buffered by the same 0.2 units, and auxiliary lines
                    // touching it are searched again.
                    pSFilter.Geometry = (br as ITopologicalOperator).Buffer(0.2);
                    pSFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    pLineFeatureCursor = ALineClass.Search(pSFilter, false);
                    pLineFeature = null;
                    while ((pLineFeature = pLineFeatureCursor.NextFeature()) != null)
                    {
                        int GeoObjNumIndex = pLineFeature.Fields.FindField("GeoObjNum");
                        if (GeoObjNumIndex > -1 && pLineFeature.get_Value(GeoObjNumIndex).ToString().ToUpper() == "4B2002")
                        {
                            // A candidate must also have SX and EX values that differ by less than
                            // 0.01. Example: SX 100.004 and EX 100.010 differ by 0.006, so the
                            // line is kept. A difference of 0.02 is rejected.
                            string _SX = pLineFeature.get_Value(pLineFeature.Fields.FindField("SX")).ToString();
                            string _EX = pLineFeature.get_Value(pLineFeature.Fields.FindField("EX")).ToString();

                            if (Math.Abs(Double.Parse(_SX) - Double.Parse(_EX)) < 0.01)
                            {
                                _2B2002Line_List2.Add(pLineFeature);
                            }
                        }
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pLineFeatureCursor);

                    // Anything other than exactly one qualifying line at the far end, including
                    // zero, is reported.
                    if (_2B2002Line_List2.Count == 1)
                    {
                    }
                    else
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[3] = pNewRule.Fields;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = "管点的" + pNewRule.Fields + "属性值没有注记与之对应";

                        try
                        {
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                        continue;
                    }

                    #endregion

                    #region 情况3
                    //根据辅助线（重点管控）构建缓冲面
                    List<IFeature> AnnoList = new List<IFeature>();
                    pSFilter = new SpatialFilterClass();
                    // Stage 3: buffers the stage 2 line by 1.3 map units and collects every
                    // annotation feature touching the buffer. There is no filter on annotation
                    // type.
                    pSFilter.Geometry = (_2B2002Line_List2[0].ShapeCopy as ITopologicalOperator).Buffer(1.3);
                    pSFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    IFeatureCursor pTextFeatureCursor = AnnoClass.Search(pSFilter, false);
                    IFeature pTextFeature = null;
                    while ((pTextFeature = pTextFeatureCursor.NextFeature()) != null)
                    {
                        AnnoList.Add(pTextFeature);
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pTextFeatureCursor);

                    // Exactly two annotations must be found near the line. One, three or none are
                    // all reported.
                    if (AnnoList.Count == 2)
                    {
                    }
                    else
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[3] = pNewRule.Fields;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = "管点的" + pNewRule.Fields + "属性值没有注记与之对应";

                        try
                        {
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                        continue;
                    }
                    // The point's value in the rule's field, as text, is what each nearby
                    // annotation is compared with.
                    string BlueLineText = pFeature.get_Value(pFeature.Fields.FindField(pNewRule.Fields)).ToString();
                    bool _IsEqual = false;
                    // Stops at the first annotation that matches, so only one of the two needs to
                    // agree with the field value.
                    for (int i = 0; i < AnnoList.Count; i++)
                    {
                        IAnnotationFeature pAnno = AnnoList[i] as IAnnotationFeature;
                        ITextElement pTxtElement = pAnno.Annotation as ITextElement;
                        string RedLineText = pTxtElement.Text;
                        // Any exception while comparing one annotation is swallowed, and that
                        // annotation simply counts as not matching. This covers empty annotation
                        // text and text that does not parse as a number.
                        try
                        {
                            // If the annotation starts with a letter, the texts are compared
                            // exactly, case included. For example, "Y" matches only a field value
                            // of "Y".
                            if (Char.IsLetter(Char.Parse(RedLineText.Substring(0, 1))))
                            {
                                if (RedLineText == BlueLineText)
                                {
                                    _IsEqual = true;
                                    break;
                                }
                            }
                            else
                            {
                                // Otherwise both sides are compared as numbers. The field value is
                                // formatted to two decimals first: 1.234 becomes "1.23", which
                                // matches annotation "1.23" with a difference of 0. Annotation
                                // "1.24" differs by slightly more than 0.01 in floating point and
                                // does not match.
                                double d = double.Parse((((Convert.ToDouble(BlueLineText)).ToString("0.00"))).ToString()) - double.Parse(RedLineText);//保留2为小数
                                if (Math.Abs(d) < 0.01)
                                {
                                    _IsEqual = true;
                                    break;
                                }
                            }
                        }
                        catch { }
                    }
                    // Reached only after the two-annotation test passed. A row is added when
                    // neither annotation agreed with the field value.
                    if (_IsEqual == false)
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[3] = pNewRule.Fields;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = "管点的" + pNewRule.Fields + "属性值没有注记与之对应";

                        try
                        {
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                    }
                    #endregion

                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
        }

        /// <summary>
        /// 检查管线要素的属性域值IsKeyControl 与注记是否一致
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void Check_A23(IFeatureClass pFeatureClass, IFeatureClass AnnoClass, NewRule pNewRule, ref DataTable resultDt)
        {
            //A23 注记（4B4004）周围5米内的管线，
            //如果管线的IsKeyControl属性值与注记不符，则报日志
            int IsKeyControlIndex = pFeatureClass.Fields.FindField(pNewRule.Fields);
            // The rule's field must exist in the pipeline class; its index is reused for every
            // line read below.
            if (IsKeyControlIndex != -1)
            {
                IQueryFilter pQFilter = new QueryFilterClass();
                // Only annotations whose GeoObjNum is 4B4004 are examined; all other annotations
                // in the text class are ignored.
                pQFilter.WhereClause = "GeoObjNum='4B4004'";
                IFeatureCursor pFeatureCursor = null;
                // A failed search is swallowed, leaving the cursor null.
                try { pFeatureCursor = AnnoClass.Search(pQFilter, false); }
                catch { }
                IFeature pFeature = null;
                while ((pFeature = pFeatureCursor.NextFeature()) != null)
                {
                    IAnnotationFeature pAnno = pFeature as IAnnotationFeature;
                    ITextElement pTxtElement = pAnno.Annotation as ITextElement;
                    string RedLineText = pTxtElement.Text;
                    // The annotation's anchor is taken from its element geometry as a point. It is
                    // buffered by 5 map units to find the pipelines around it.
                    IPoint AnnoPoint = pAnno.Annotation.Geometry as IPoint;
                    //根据注记点生成缓冲面
                    ISpatialFilter sFilter = new SpatialFilterClass();
                    sFilter.Geometry = (AnnoPoint as ITopologicalOperator).Buffer(5);
                    sFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    // Searches the pipeline class, not the annotation class, for lines touching
                    // the 5-unit buffer.
                    IFeatureCursor pBlueLinePointFCursor = pFeatureClass.Search(sFilter, false);
                    IFeature pBlueLinePointFFeature = null;
                    bool _IsEqual = false;
                    while ((pBlueLinePointFFeature = pBlueLinePointFCursor.NextFeature()) != null)
                    {
                        //这里只需要判断管线的KeyFlag属性域值为真（true）的这一种情况，
                        //因为KeyFlag属性为假 （false）在管线表中没有注记表达
                        string BlueLineText = pBlueLinePointFFeature.get_Value(IsKeyControlIndex).ToString();
                        // A match needs the annotation text to contain the line's field text
                        // anywhere. For example, annotation "xK1y" contains field value "K1". An
                        // empty field value always matches, because every string contains the
                        // empty string.
                        if (RedLineText.Contains(BlueLineText))
                        {
                            _IsEqual = true;
                            break;
                        }
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pBlueLinePointFCursor);

                    // One row per annotation with no matching line nearby. Columns 2 and 4 name
                    // the text class and the annotation's OID, not a pipeline.
                    if (_IsEqual == false)
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        // The text class name is derived from the pipeline alias. Reporting the
                        // annotation's own OID under that name points the user at the annotation
                        // itself.
                        pRow[2] = pFeatureClass.AliasName.Substring(0, 2) + "Text";
                        pRow[3] = pNewRule.Fields;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = "管线的" + pNewRule.Fields + "属性值与注记不一致";

                        try
                        {
                            // The feature located here is the annotation. Annotation shapes are
                            // usually polygons, which fall into the label-point branch.
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                    }
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
        }

        /// <summary>
        /// 检查管点连接类型与实际连接的管线数是否相符
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void Check_A25(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            if (pFeatureClass.FindField(pNewRule.Fields) != -1)
            {
                // Opens the arc class named from the first two alias characters plus "Arc". It is
                // looked up in the workspace of the point class's feature dataset, once for the
                // whole scan.
                IFeatureClass pArcFeaClass = ((pFeatureClass.FeatureDataset.Workspace as IFeatureWorkspace).OpenFeatureClass(pFeatureClass.AliasName.Substring(0, 2) + "Arc"));
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
                IFeature pFeature = null;
                while ((pFeature = pFeatureCursor.NextFeature()) != null)
                {
                    // Reads the connection type from the rule's field and the node ID from NODEID.
                    // Field names are matched by FindField, not by exact case.
                    string connectionType = pFeature.get_Value(pFeature.Fields.FindField(pNewRule.Fields)).ToString();
                    string NODEID = pFeature.get_Value(pFeature.Fields.FindField("NODEID")).ToString();
                    // Features with no connection type are skipped without a row.
                    if (connectionType == "") continue;
                    // MinCount is the arc count that satisfies the type. Maxcount 1 additionally
                    // lets a single arc pass. A type not listed keeps both at -1, and because the
                    // arc count is never -1 such a feature is always reported.
                    int MinCount = -1, Maxcount = -1;
                    switch (connectionType)
                    {
                        // A straight joint and an elbow both pass with 2 connected arcs, or with 1
                        // arc through the Maxcount flag.
                        case "直通":
                            Maxcount = 1;
                            MinCount = 2;
                            break;
                        case "三通":
                            MinCount = 3;
                            break;
                        case "四通":
                            MinCount = 4;
                            break;
                        // Five or more arcs pass here, because the count is capped at 5 before the
                        // comparison.
                        case "多通":
                            MinCount = 5;
                            break;
                        case "弯头":
                            Maxcount = 1;
                            MinCount = 2;
                            break;
                        // An eccentric joint passes only when no arc references the node at all.
                        case "偏心":
                            MinCount = 0;
                            break;
                        default:
                            break;
                    }
                    // Doubling single quotes keeps a node ID containing a quote from ending the
                    // SQL string literal early.
                    string safeNodeId = NODEID.Replace("'", "''");
                    IQueryFilter pFil = new QueryFilterClass();
                    // Counts arcs whose start node or end node equals this point's ID. An arc
                    // whose start and end both reference the point is counted once.
                    pFil.WhereClause = "SNODEID='" + safeNodeId + "' or ENODEID='" + safeNodeId + "'";
                    IFeatureCursor pCursor = pArcFeaClass.Search(pFil, false);
                    IFeature pFea = null;
                    int count = 0;
                    while ((pFea = pCursor.NextFeature()) != null)
                    {
                        count++;
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                    // The cap makes any count above 5 equal 5. For example, 7 arcs become 5 and
                    // satisfy the multi-way type.
                    if (count > 5) count = 5;
                    // The && binds tighter than ||. The feature passes when the count equals
                    // MinCount, or when exactly one arc exists and Maxcount is 1. Example: a tee
                    // with 2 arcs fails; an elbow with 1 arc passes.
                    if (count == MinCount || count == 1 && Maxcount == 1)
                        continue;
                    // Column 3 is left unset for this check.
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = pNewRule.Fields + "值与实际情况不相符";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
        }

        /// <summary>
        /// 检查有向点方向属性与分幅图层管线的方向
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void Check_A31(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // Opens the rules database through the Jet OLE DB provider to read the
            // PointOrientation table. The connection is closed in the finally block right after
            // the fill.
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=true;" + "Data Source=" + GlobalParamClass.RulesCheckFileDB);
            conn.Open();
            string strSql = "Select * from PointOrientation ";
            OleDbDataAdapter adapter = new OleDbDataAdapter(strSql, conn);
            DataTable dt = new DataTable();
            try
            {
                // A failed fill is swallowed and leaves dt empty. In that case the dictionary has
                // no keys and every feature is skipped below.
                adapter.Fill(dt);
            }
            catch { }
            finally { adapter.Dispose(); conn.Close(); }
            Dictionary<string, string> pDic = new Dictionary<string, string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Keys come from the row's third column and values from its second. Only the keys
                // are consulted below. A repeated key makes Dictionary.Add throw and ends the
                // check.
                pDic.Add(dt.Rows[i].ItemArray[2].ToString(), dt.Rows[i].ItemArray[1].ToString());
            }
            // A throwaway map holding only the arc layer, so SelectByShape can find pipelines near
            // each point.
            IMap pMap = new MapClass();
            IFeatureLayer pFeatureLayer = new FeatureLayerClass();
            pFeatureLayer.FeatureClass = ((pFeatureClass.FeatureDataset.Workspace as IFeatureWorkspace).OpenFeatureClass(pFeatureClass.AliasName.Substring(0, 2) + "Arc"));
            pMap.AddLayer(pFeatureLayer);
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = null;
            while ((pFeature = pFeatureCursor.NextFeature()) != null)
            {
                string GeoObjNum = pFeature.get_Value(pFeature.Fields.FindField("GeoObjNum")).ToString();
                // Only point features whose GeoObjNum appears as a key in the PointOrientation
                // table are checked.
                if (!pDic.ContainsKey(GeoObjNum)) continue;
                //已使用0.2米缓冲    
                IGeometry pGeometry = (pFeature.ShapeCopy as ITopologicalOperator).Buffer(.2);
                // The buffered point selects arcs in the map's single layer. The selection is then
                // read back as an enumeration of features.
                pMap.SelectByShape(pGeometry, null, false);
                ISelection pSelection = pMap.FeatureSelection;
                IEnumFeatureSetup pEnumFeaSetup = pSelection as IEnumFeatureSetup;
                // AllFields makes the enumerated features carry their attributes rather than only
                // their shapes.
                pEnumFeaSetup.AllFields = true;
                IEnumFeature pEnumFea = pSelection as IEnumFeature;
                IFeature pFea = null;
                List<IFeature> listFe = new List<IFeature>();
                while ((pFea = pEnumFea.Next()) != null)
                {
                    listFe.Add(pFea);
                }
                // The direction is tested only when exactly one arc touches the buffer. Zero arcs
                // or several arcs give the "cannot determine" row.
                if (listFe.Count != 1)
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "无法确定与有向点相交的管线方向";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }
                else
                {
                    // The single selected arc supplies the end points for the direction computed
                    // below.
                    IPolyline pPolyline = listFe[0].ShapeCopy as IPolyline;
                    // This is the arctangent of the ratio dy/dx of the arc's end points, in
                    // radians. From (0,0) to (1,1) gives about 0.7854. Equal X values give plus or
                    // minus pi/2.
                    double angle = Math.Atan((pPolyline.FromPoint.Y - pPolyline.ToPoint.Y) / (pPolyline.FromPoint.X - pPolyline.ToPoint.X));
                    // Values that are not positive are shifted by 3.1415926. An angle of -0.7854
                    // becomes about 2.3562, and an angle of exactly 0 becomes 3.1415926.
                    angle = angle > 0 ? angle : angle + 3.1415926;
                    // The rule's field holds the point's direction and is parsed as a double. It
                    // is compared directly with the angle computed above, in the same units.
                    double DirField = double.Parse(pFeature.get_Value(pFeature.Fields.FindField(pNewRule.Fields)).ToString());//方向字段属性
                    // The tolerance is read from SomeCheckParas under key A31. The read is
                    // repeated for each point that reaches this branch.
                    string CheckPara = MDBAccessC.GetInstance.Get_Data("select * from SomeCheckParas").GetFieldValue("mKey='A31'", "mValue");//读取比较误差阙值
                    double angleThreshold = double.Parse(CheckPara);
                    // The absolute difference between the direction field and the value above must
                    // not exceed the A31 threshold. A field of 1.2 against an angle of 1 with
                    // threshold 0.5 passes.
                    if (Math.Abs(DirField - angle) > angleThreshold)
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = "有向点方向与相交的管线方向不一致";

                        try
                        {
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolylineNew = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolylineNew.QueryPoint(esriSegmentExtension.esriNoExtension, pPolylineNew.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                    }
                }
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }
        
        /// <summary>
        /// 检查管线注记与地下管线及附属设施的符号是否压盖
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void Check_B05(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // Builds a map with two layers, the point class and the arc class sharing the
            // annotation class's two-character prefix. Each annotation is tested against both.
            IMap pMap = new MapClass();
            IFeatureLayer pFeatureLayerPoint = new FeatureLayerClass();
            pFeatureLayerPoint.FeatureClass = ((pFeatureClass.FeatureDataset.Workspace as IFeatureWorkspace).OpenFeatureClass(pFeatureClass.AliasName.Substring(0, 2) + "Point"));
            pMap.AddLayer(pFeatureLayerPoint);
            IFeatureLayer pFeatureLayerArc = new FeatureLayerClass();
            pFeatureLayerArc.FeatureClass = ((pFeatureClass.FeatureDataset.Workspace as IFeatureWorkspace).OpenFeatureClass(pFeatureClass.AliasName.Substring(0, 2) + "Arc"));
            pMap.AddLayer(pFeatureLayerArc);
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                IGeometry pGeometry = pFeature.ShapeCopy;
                // The annotation's own shape is the selection geometry. Any point or arc it
                // selects counts as an overlap.
                pMap.SelectByShape(pGeometry, null, false);
                ISelection pSelection = pMap.FeatureSelection;
                IEnumFeatureSetup pEnumFeaSetup = pSelection as IEnumFeatureSetup;
                pEnumFeaSetup.AllFields = true;
                IEnumFeature pEnumFea = pSelection as IEnumFeature;
                // Only whether the enumeration has a first feature matters; the number of features
                // hit does not change the row.
                if (pEnumFea.Next() == null)
                {
                    pFeature = pFeatureCursor.NextFeature();
                    continue;
                }
                DataRow pRow = resultDt.NewRow();
                pRow[0] = MdbName;
                pRow[1] = pNewRule.PipeType;
                pRow[2] = pFeatureClass.AliasName;
                pRow[4] = pFeature.OID.ToString();
                pRow[5] = "注记压盖地下管线或附属设施";

                try
                {
                    switch (pFeature.Shape.GeometryType)
                    {
                        case esriGeometryType.esriGeometryPoint:
                            pRow[6] = (pFeature.Shape as IPoint).X;
                            pRow[7] = (pFeature.Shape as IPoint).Y;
                            break;
                        case esriGeometryType.esriGeometryMultipoint:
                            break;
                        case esriGeometryType.esriGeometryPolyline:
                            IPolyline pPolyline = pFeature.Shape as IPolyline;
                            IPoint pMiddlePoint = new PointClass();
                            pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                            pRow[6] = pMiddlePoint.X;
                            pRow[7] = pMiddlePoint.Y;
                            break;
                        case esriGeometryType.esriGeometryPolygon:
                            IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                            pRow[6] = pArea.LabelPoint.X;
                            pRow[7] = pArea.LabelPoint.Y;
                            break;
                        default:
                            break;
                    }
                }
                catch { pRow[5] = "无效要素，无法定位"; }

                resultDt.Rows.Add(pRow);
                // Both the skip branch and the report branch advance the cursor, so the loop moves
                // forward exactly once per annotation.
                pFeature = pFeatureCursor.NextFeature();
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        /// <summary>
        /// 井边点管线完整性检查
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void Check_B31(IFeatureClass pFeatureClass, IFeatureClass ALineClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // Runs only when the class has a GeoObjNum field; otherwise nothing is read or
            // reported.
            if (pFeatureClass.Fields.FindField("GeoObjNum") != -1)
            {
                // The @ is C#'s verbatim-identifier prefix on GlobalParamClass and does not change
                // the path value.
                string pathName = @GlobalParamClass.RulesCheckFileDB;
                OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=true;" + "Data Source=" + pathName);
                conn.Open();
                string strSql = "Select GeoNum from JingBianDianAndBianJieXian ";
                OleDbDataAdapter adapter = new OleDbDataAdapter(strSql, conn);
                DataTable dt = new DataTable();
                try
                {
                    adapter.Fill(dt);
                }
                catch { }
                finally { adapter.Dispose(); conn.Close(); }
                List<string> JingBianDiaoLst = new List<string>();//存储附录D中井边点编码数组
                List<string> BianJieXianLst = new List<string>();//存储附录D中边界线编码数组
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string code = dt.Rows[i].ItemArray[0].ToString();
                    // Codes from the JingBianDianAndBianJieXian table are split by their last
                    // character. Codes ending in "1" are well-edge point codes; all others are
                    // boundary-line codes. For example, "123451" goes to the point list and
                    // "123452" to the line list.
                    if (code.Substring(code.Length - 1, 1) == "1")
                        JingBianDiaoLst.Add(code);
                    else
                        BianJieXianLst.Add(code);
                }

                // The search radius comes from SomeCheckParas under key B31 and applies to every
                // well-edge point.
                double _MinDis = double.Parse(MDBAccessC.GetInstance.Get_Data("select * from SomeCheckParas")
                                .GetFieldValue("mKey='B31'", "mValue"));
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
                IFeature pFeature = null;
                while ((pFeature = pFeatureCursor.NextFeature()) != null)
                {
                    string GeoNum = pFeature.get_Value(pFeature.Fields.FindField("GeoObjNum")).ToString();
                    // Only features whose GeoObjNum is a well-edge point code are checked; all
                    // other points are skipped.
                    if (!JingBianDiaoLst.Contains(GeoNum)) continue;

                    #region  判断井边点是否与边界线在容许的限差之内相邻
                    IPoint pPoint = pFeature.ShapeCopy as IPoint;
                    //根据井边点构建缓冲面
                    ISpatialFilter sFilter = new SpatialFilterClass();
                    // Buffers the point by the B31 distance and searches the auxiliary line class
                    // passed in, not the point class.
                    sFilter.Geometry = (pPoint as ITopologicalOperator).Buffer(_MinDis);
                    sFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    IFeatureCursor pLineFeatureCursor = ALineClass.Search(sFilter, false);
                    IFeature pLineFeature = null;
                    bool _IsNear = false;
                    while ((pLineFeature = pLineFeatureCursor.NextFeature()) != null)
                    {
                        int i = pLineFeature.Fields.FindField("GeoObjNum");
                        // A single boundary-coded auxiliary line inside the radius is enough to
                        // accept the point. The loop stops at the first one.
                        if (i > -1 && BianJieXianLst.Contains(pLineFeature.get_Value(i).ToString()))
                        {
                            //限差之内存在GeoObjNum为边界线编码的要素，认为此井边点有边界线与之对应
                            _IsNear = true;
                            break;
                        }
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pLineFeatureCursor);

                    //如果为假表示在限差之内没有搜寻到边界线，报错
                    if (_IsNear == false)
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = "井边点没有边界线与之对应";

                        try
                        {
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                    }
                    #endregion
                }

                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
        }

        /// <summary>
        /// 坐标范围检查：要素范围不能超出设定的坐标阙值
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void Check_B41(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // The four bounds come from SomeCheckParas under keys B41MinX, B41MaxX, B41MinY and
            // B41MaxY. Each query must return at least one row, because the value is read from
            // Rows[0].
            double MinX = 0, MaxX = 0, MinY = 0, MaxY = 0;
            string strSql = "select mValue from SomeCheckParas  where mKey='B41MinX'";
            MinX = Convert.ToDouble(MDBAccessC.GetInstance.Get_Data(strSql).Rows[0][0].ToString());
            strSql = "select mValue from SomeCheckParas  where mKey='B41MaxX'";
            MaxX = Convert.ToDouble(MDBAccessC.GetInstance.Get_Data(strSql).Rows[0][0].ToString());
            strSql = "select mValue from SomeCheckParas  where mKey='B41MinY'";
            MinY = Convert.ToDouble(MDBAccessC.GetInstance.Get_Data(strSql).Rows[0][0].ToString());
            strSql = "select mValue from SomeCheckParas  where mKey='B41MaxY'";
            MaxY = Convert.ToDouble(MDBAccessC.GetInstance.Get_Data(strSql).Rows[0][0].ToString());

            IFeatureCursor f3 = pFeatureClass.Search(null, false);
            IFeature fea = f3.NextFeature();
            while (fea != null)
            {
                IGeometry pGeometry = fea.ShapeCopy;
                // Features with no geometry are skipped without a row.
                if (pGeometry == null)
                {
                    fea = f3.NextFeature();
                    continue;
                }
                // Enlarging every shape by 0.05 means a feature must sit at least 0.05 map units
                // inside each bound. Example: with MaxX 1000 a point at X 999.97 buffers to XMax
                // 1000.02 and is reported.
                pGeometry = (pGeometry as ITopologicalOperator).Buffer(0.05);
                // All four comparisons are inclusive. The buffered envelope may touch a bound
                // exactly and still pass.
                if (pGeometry.Envelope.XMax <= MaxX && pGeometry.Envelope.XMin >= MinX && pGeometry.Envelope.YMax <= MaxY && pGeometry.Envelope.YMin >= MinY)
                {
                }
                else
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = fea.OID.ToString();
                    pRow[5] = "坐标范围超出";

                    try
                    {
                        switch (fea.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (fea.Shape as IPoint).X;
                                pRow[7] = (fea.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = fea.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (fea.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }
                // Reached on both the pass and the fail path, so every non-null feature advances
                // the cursor once.
                fea = f3.NextFeature();
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(f3);
        }

        /// <summary>
        /// 依规则，检查一个检查文件，用列表表示检查日志
        /// </summary>
        /// <param name="FileToInspect">检查文件名</param>
        /// <param name="m_RuleColl"></param>
        /// <param name="_MDBLogFile"></param>
        /// <param name="m_progressWnd"></param>
        /// <returns>包含此检查结果的表示检查日志的datatable</returns>
        public DataTable CheckPipeData(string FileToInspect, NewRuleColl m_RuleColl, string _MDBLogFile, frmProgressBar m_progressWnd)
        {
            MDBLogFile = _MDBLogFile;
            // Keeps only the text after the last backslash. For example, "dir\sheet.mdb" gives
            // "sheet.mdb", which every result row then carries.
            MdbName = FileToInspect.Substring(FileToInspect.LastIndexOf('\\') + 1);
            // The empty result table with its column layout comes from JCStructure. Every check
            // below appends to this same instance.
            DataTable resultDt = JCStructure.GetInspectResultTableOfNull();//创建表格1
            // These lists live for the whole run and are passed by ref into B01, B02 and B08. B01
            // keeps its own counter, repeatedPointNum, and repeatedAreaNum is shared by B02 and
            // B08.
            List<string> AllARCPIndexLst = new List<string>();//此图层中不相等管点编码-
            // Holds the line keys registered by the cross-layer line and auxiliary-line checks.
            List<string> AllARCLPIndexLst = new List<string>();//此图层中不相等管线编码
            // Shared window length for the line cover list. It is set to the list's full count
            // after each B02 or B08 run.
            int repeatedAreaNum = 0;
            // Window length for the point cover list, set after each B01 run.
            int repeatedPointNum = 0;
            // The pipeline definition table maps a feature type and pipe category to the feature
            // class name opened for each rule.
            DataTable dt = MDBAccessC.GetInstance.Get_Data("select * from 管线定义表");//定义查询
            // The table of valid GeoObjNum codes is loaded once and handed to the code-correctness
            // check for every rule that needs it.
            DataTable dtTypes = MDBAccessC.GetInstance.Get_Data("select * from AllGeoObjNums");//点是管点的还是其他符号
            IWorkspaceFactory pWspFactory = null;
            // Only the last three characters are tested, and they must be exactly lowercase "mdb".
            // Any other path, including one ending in "MDB", is opened as a file geodatabase.
            if (FileToInspect.Substring(FileToInspect.Length - 3, 3) == "mdb")
            {
                pWspFactory = new AccessWorkspaceFactoryClass();
            }
            else
            {
                pWspFactory = new FileGDBWorkspaceFactoryClass();
            }
            // Passing 0 as the window handle opens the workspace without a parent window.
            IFeatureWorkspace pFeatWsp = pWspFactory.OpenFromFile((FileToInspect), 0) as IFeatureWorkspace;
            m_progressWnd.StepIt(DateTime.Now.ToString() + "开始进行监理...");
            // The progress bar's length is the full rule count, including rules that are not
            // selected.
            m_progressWnd.SetLength(m_RuleColl.Count);
            // AppendText creates the log file if it does not exist. The writer stays open for the
            // whole loop and is closed after it.
            StreamWriter _WriteFile = File.AppendText(MDBLogFile);
            _WriteFile.WriteLine(DateTime.Now.ToString() + "开始进行监理...");

            for (int i = 0; i < m_RuleColl.Count; i++)
            {
                // Rules that are not selected are skipped before anything is logged for them.
                if (!m_RuleColl[i].Selected == true)
                    continue;
                m_progressWnd.StepIt(DateTime.Now.ToString() + "开始进行 " + m_RuleColl[i].Description + " 监理...，" + i + "/" + m_RuleColl.Count);
                m_progressWnd.SetPosition(i);
                NewRule pNewRule = m_RuleColl[i];

                #region 获取规则对应数据表中的要素
                string pipeCategory = pNewRule.PipeType;
                string PipeType = "";
                // TypeValue chooses the feature type name used both in the log line and in the
                // class lookup. An unlisted value leaves PipeType empty.
                switch (pNewRule.TypeValue)
                {
                    case "1":
                        PipeType = "管点";
                        break;
                    case "2":
                        PipeType = "管线";
                        break;
                    case "3":
                        PipeType = "注记";
                        break;
                    case "4":
                        PipeType = "辅助线";
                        break;
                    case "5":
                        PipeType = "元数据";
                        // This continue applies to the enclosing for loop, so metadata rules are
                        // skipped entirely, before logging and before any class is opened.
                        continue;
                    default: 
                        break;
                }
                _WriteFile.WriteLine(DateTime.Now.ToString() + "开始进行 " + m_RuleColl[i].PipeType + PipeType + m_RuleColl[i].Description + " 监理...，" + i + "/" + m_RuleColl.Count);

                string arcName = "";
                // Finds the class name whose type and owning category match the rule. The found
                // name is then opened from the inspected workspace.
                arcName = dt.GetFieldValue("类型='" + PipeType + "' and 所属大类='" + pipeCategory + "'", "名称");

                IFeatureClass pFeatureClass = null;
                try
                {
                    // A class that cannot be opened skips the rule without a result row or log
                    // entry.
                    pFeatureClass = pFeatWsp.OpenFeatureClass(arcName);
                }
                catch
                {
                    continue;
                }
                #endregion
                // Rule codes not listed in this switch open their class and then do nothing.
                switch (pNewRule.RuleCode)
                {
                    case "A09"://字段必填。在<规范化附录A 要素表>中，非括号的项（如：标识码 ）为必填字段，属性域值不允许为空。
                        GetNotNull(pFeatureClass, pNewRule, ref resultDt);
                        break;
                    case "A15"://代码(GeoObjNum)正确。为以规范诸如A.1.4中定义的十六进制字符串，长度为6个字符，大小写均可。
                        GetGeoCodeCorrect(pFeatureClass, pNewRule, dtTypes, ref resultDt);
                        break;
                    case "A16"://枚举型：属性域只能取该属性域的枚举值，不能为其他值。
                        GetFieldEnumerate(pFeatureClass, pNewRule, ref resultDt);
                        break;
                    case "A17":
                        GetFieldRel(pFeatureClass, pNewRule, ref resultDt);
                        break;
                    case "A18"://编号唯一。属性表中的编号和标识码,注记表中的GeoObjNum字段，均为图幅内唯一。
                        Check_A18(pFeatureClass, pNewRule, ref resultDt);
                        break;
                    case "A19":
                        break;
                    case "A20"://唯一码正确。管点的NodeID = 管点的PhyCode前 8 位 + MapCode。
                        Check_A20(pFeatureClass, pNewRule, ref resultDt);
                        break;
                    case "A21"://重点管控。辅助线图层中如果存在GeoObjNum字段值为4B2002的要素，且与管点要素相距距离小于0.2时，检查其注记
                        // The companion text and auxiliary-line classes are named from the alias's
                        // first two characters. Unlike the target class, these opens are not
                        // wrapped in a try, so a missing companion class raises out of
                        // CheckPipeData.
                        string WzName = pFeatureClass.AliasName.Substring(0, 2) + "Text";
                        IFeatureClass ATextClass = pFeatWsp.OpenFeatureClass(WzName);
                        string AuxName = pFeatureClass.AliasName.Substring(0, 2) + "AuxArc";
                        IFeatureClass AuxClass = pFeatWsp.OpenFeatureClass(AuxName);
                        Check_A21(pFeatureClass, ATextClass, AuxClass, pNewRule, ref resultDt);
                        break;
                    case "A23"://重点管控。检查管线要素的属性域值 IsKeyControl 与注记是否一致
                        string WzName1 = pFeatureClass.AliasName.Substring(0, 2) + "Text";
                        IFeatureClass ATextClass1 = pFeatWsp.OpenFeatureClass(WzName1);
                        Check_A23(pFeatureClass, ATextClass1, pNewRule, ref resultDt);
                        break;
                    case "A25"://实地位置。
                        Check_A25(pFeatureClass, pNewRule, ref resultDt);
                        break;
                    case "A31"://有向点方向。
                        Check_A31(pFeatureClass, pNewRule, ref resultDt);
                        break;

                    case "B01"://检查图层间点压盖
                        // The point counter and point-key list persist for the whole run. A later
                        // B01 rule on another class is compared with the points registered by
                        // earlier ones.
                        GetCoverPoints(pFeatureClass, pNewRule, ref repeatedPointNum, ref AllARCPIndexLst, ref resultDt);
                        break;

                    case "B02"://检查图层间线压盖
                        // B02 and B08 share both the line-key list and repeatedAreaNum, so lines
                        // registered by either one are in the window the other searches.
                        GetCoverLines(pFeatureClass, pNewRule, ref repeatedAreaNum, ref AllARCLPIndexLst, ref resultDt);
                        break;

                    case "B04"://检查注记之间压盖
                        GetCoverAnnos(pFeatureClass, pNewRule, ref resultDt);
                        break;

                    case "B06"://检查管点压盖
                        GetCoverPointsNew(pFeatureClass, pNewRule, ref resultDt);
                        break;

                    case "B07"://检查管线压盖
                        GetCoverLinesNew(pFeatureClass, pNewRule, ref resultDt);
                        break;

                    case "B08"://检查图层间辅助线压盖

                        GetCoverLinesAux(pFeatureClass, pNewRule, ref repeatedAreaNum, ref AllARCLPIndexLst, ref resultDt);
                        break;
                    case "B09"://检查辅助线压盖
                        GetCoverLinesAuxNew(pFeatureClass, pNewRule, ref resultDt);
                        break;
                    case "B05"://检查管线注记与地下管线及附属设施的符号是否压盖
                        Check_B05(pFeatureClass, pNewRule, ref resultDt);
                        break;
                    case "B11"://检查管线起、终点不相同
                        GetLengthAboveZero(pFeatureClass, pNewRule, ref resultDt);
                        break;
                    case "B21"://检查管线对应端点编号不一致,还有高程
                        // The point class for B21 comes from the same two-character prefix plus
                        // "Point".
                        string PointName = pFeatureClass.AliasName.Substring(0, 2) + "Point";
                        IFeatureClass pPointClass = pFeatWsp.OpenFeatureClass(PointName);
                        GetLinePearPoints(pFeatureClass, pPointClass, pNewRule, ref resultDt);
                        break;
                    case "B31":
                        string Aux = pFeatureClass.AliasName.Substring(0, 2) + "AuxArc";
                        IFeatureClass pAuxClass = pFeatWsp.OpenFeatureClass(Aux);
                        Check_B31(pFeatureClass, pAuxClass, pNewRule, ref resultDt);
                        break;
                    case "B41"://坐标范围检查
                        Check_B41(pFeatureClass, pNewRule, ref resultDt);
                        break;
                }
            }
            ((Form)m_progressWnd).Close();
            // Flushing before Close pushes the buffered log lines to the file. This happens after
            // the progress window has already been closed.
            _WriteFile.Flush();
            _WriteFile.Close();
            // The table holds one row per failure from all selected rules in rule order; it is
            // empty if nothing failed.
            return resultDt;
        }

        /// <summary>
        /// 检查注记之间压盖
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void GetCoverAnnos(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // Every annotation is tested against its own class, so a class with n features runs n
            // spatial searches.
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                IGeometry pGeometry = pFeature.ShapeCopy;
                ISpatialFilter pSFilter = new SpatialFilterClass();
                // If the geometry cannot be assigned, the exception is swallowed and the search
                // runs with the filter as it stands.
                try
                {
                    pSFilter.Geometry = pGeometry;
                }
                catch { }
                pSFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                // Searches the same class with the feature's own shape. The feature intersects
                // itself, so a lone annotation returns a count of 1.
                IFeatureCursor pCoverCursor = pFeatureClass.Search(pSFilter, false);
                IFeature pCoverFeature = null;
                int count = 0;
                while ((pCoverFeature = pCoverCursor.NextFeature()) != null)
                {
                    count++;
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCoverCursor);
                // Any count other than 1 is reported, and this includes 0. When two annotations
                // overlap, each one is reported once, so a pair gives two rows and three mutually
                // overlapping annotations give three.
                if (count != 1)
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "注记相互压盖";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }
                pFeature = pFeatureCursor.NextFeature();
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        /// <summary>
        /// 检查不同图层间管线重叠
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="FeatureNum">之前图层已登记的管线数</param>
        /// <param name="CoverLines">已登记的管线端点坐标</param>
        /// <param name="resultDt"></param>
        private void GetCoverLines(IFeatureClass pFeatureClass, NewRule pNewRule, ref int FeatureNum, ref List<string> CoverLines, ref DataTable resultDt)
        {
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                // The copy is cast to a polyline. The Length test below then skips zero-length
                // lines without reporting them.
                IPolyline pLine = pFeature.ShapeCopy as IPolyline;
                if (pLine.Length <= 0)
                {
                    pFeature = pFeatureCursor.NextFeature();
                    continue;
                }
                // The key is the exact text of both endpoints in from-to order plus the dataset's
                // browse name. Lines with equal endpoints but different middle vertices share a
                // key, and a reversed copy of the same line does not.
                string lineKey = pLine.FromPoint.X.ToString() + "+" + pLine.FromPoint.Y.ToString() + "+" + pLine.ToPoint.X.ToString() + "+" + pLine.ToPoint.Y.ToString() + "+" + (pFeatureClass as IDataset).BrowseName;
                // Only the first FeatureNum entries are searched, which are the keys registered by
                // earlier calls. Keys added during this call sit past that window. Example: after
                // a first call leaves 10 keys, the next call searches entries 0 to 9 while
                // appending its own from index 10.
                if (CoverLines.GetRange(0, FeatureNum).Contains(lineKey))
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "不同图层间存在重叠管线";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }
                else
                {
                    // A key is added only when it was not found. A reported line is therefore not
                    // registered a second time.
                    CoverLines.Add(lineKey);
                }
                pFeature = pFeatureCursor.NextFeature();
            }
            // Moves the window to the full list length, so the next B02 or B08 call searches
            // everything registered up to now.
            FeatureNum = CoverLines.Count;
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        /// <summary>
        /// 检查不同图层间辅助线重叠
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="FeatureNum">之前图层已登记的辅助线数</param>
        /// <param name="CoverLines">已登记的辅助线端点坐标</param>
        /// <param name="resultDt"></param>
        private void GetCoverLinesAux(IFeatureClass pFeatureClass, NewRule pNewRule, ref int FeatureNum, ref List<string> CoverLines, ref DataTable resultDt)
        {
            // The whole scan is wrapped in a try that swallows any exception. If one occurs, the
            // remaining features are not checked, FeatureNum is not updated and the cursor is not
            // released.
            try
            {
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    IPolyline pLine = pFeature.ShapeCopy as IPolyline;
                    // Features whose shape is not a polyline, or is empty, are skipped, as are
                    // zero-length lines.
                    if (pLine == null)
                    {
                        pFeature = pFeatureCursor.NextFeature();
                        continue;
                    }
                    if (pLine.Length <= 0)
                    {
                        pFeature = pFeatureCursor.NextFeature();
                        continue;
                    }
                    // Unlike the pipeline key, this key has no class name. Auxiliary lines from
                    // different classes with identical endpoint text therefore match each other.
                    string lineKey = pLine.FromPoint.X.ToString() + "+" + pLine.FromPoint.Y.ToString() + "+" + pLine.ToPoint.X.ToString() + "+" + pLine.ToPoint.Y.ToString();
                    // As with pipelines, only keys registered before this call fall inside the
                    // searched window.
                    if (CoverLines.GetRange(0, FeatureNum).Contains(lineKey))
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = "不同类型图层之间存在辅助线重叠";

                        try
                        {
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                    }
                    else
                    {
                        CoverLines.Add(lineKey);
                    }
                    pFeature = pFeatureCursor.NextFeature();
                }
                // Widens the window to the whole shared list, including keys added by this call.
                FeatureNum = CoverLines.Count;
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
            catch { }
        }

        /// <summary>
        /// 检查同一图层里辅助线重叠
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void GetCoverLinesAuxNew(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // The key list lives only for this call, so only lines within the one class are
            // compared.
            List<string> lineKeyList = new List<string>();
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                IPolyline pLine = pFeature.ShapeCopy as IPolyline;
                // Zero-length lines are neither registered nor reported.
                if (pLine.Length <= 0)
                {
                    pFeature = pFeatureCursor.NextFeature();
                    continue;
                }
                // The key uses the endpoint coordinates as text in from-to order, so a reversed
                // duplicate is not detected.
                string lineKey = pLine.FromPoint.X.ToString() + "+" + pLine.FromPoint.Y.ToString() + "+" + pLine.ToPoint.X.ToString() + "+" + pLine.ToPoint.Y.ToString();
                // The first line with a key is kept silently; each later one with the same key is
                // reported.
                if (lineKeyList.Contains(lineKey))
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "同一图层里存在重叠辅助线";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }
                else
                {
                    lineKeyList.Add(lineKey);
                }
                pFeature = pFeatureCursor.NextFeature();
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        /// <summary>
        /// 检查同一图层里管线重叠
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void GetCoverLinesNew(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // Works like the auxiliary-line version: a per-call key list over one class, with the
            // first occurrence kept and later ones reported.
            List<string> lineKeyList = new List<string>();
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                IPolyline pLine = pFeature.ShapeCopy as IPolyline;
                if (pLine.Length <= 0)
                {
                    pFeature = pFeatureCursor.NextFeature();
                    continue;
                }
                // Two lines count as overlapping when their start and end coordinates print
                // identically, regardless of the vertices between them.
                string lineKey = pLine.FromPoint.X.ToString() + "+" + pLine.FromPoint.Y.ToString() + "+" + pLine.ToPoint.X.ToString() + "+" + pLine.ToPoint.Y.ToString();
                if (lineKeyList.Contains(lineKey))
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "同一图层里存在管线重叠管线";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }
                else
                {
                    lineKeyList.Add(lineKey);
                }
                pFeature = pFeatureCursor.NextFeature();
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        /// <summary>
        /// 检查不同图层间管点重叠
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="FeatureNum">之前图层已登记的管点数</param>
        /// <param name="CoverPoints">已登记的管点坐标</param>
        /// <param name="resultDt"></param>
        private void GetCoverPoints(IFeatureClass pFeatureClass, NewRule pNewRule, ref int FeatureNum, ref List<string> CoverPoints, ref DataTable resultDt)
        {
            // Every shape is cast to a point, so this check expects a point class.
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            for (IFeature pFeature = pFeatureCursor.NextFeature(); pFeature != null; pFeature = pFeatureCursor.NextFeature())
            {
                IPoint pPoint = pFeature.ShapeCopy as IPoint;
                // The key is the X and Y as default-formatted text, so only points whose
                // coordinates print identically are treated as the same location.
                string pointKey = pPoint.X.ToString() + "+" + pPoint.Y.ToString();
                // Only keys registered by earlier B01 calls are in the searched window. Points
                // within this class are not compared with each other here.
                if (CoverPoints.GetRange(0, FeatureNum).Contains(pointKey))
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "不同图层间存在重叠管点";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                    // A reported point skips the Add below, so it is not registered a second time.
                    continue;
                }
                CoverPoints.Add(pointKey);
            }
            // Moves the window to cover every point key now in the list, ready for the next B01
            // rule.
            FeatureNum = CoverPoints.Count;
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        /// <summary>
        /// 检查同一图层里管点重叠
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void GetCoverPointsNew(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            // A fresh list per call limits the comparison to points within this one class.
            List<string> pointKeyList = new List<string>();
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            for (IFeature pFeature = pFeatureCursor.NextFeature(); pFeature != null; pFeature = pFeatureCursor.NextFeature())
            {
                IPoint pPoint = pFeature.ShapeCopy as IPoint;
                string pointKey = pPoint.X.ToString() + "+" + pPoint.Y.ToString();
                // The first point at a location is kept; each later point whose coordinate text
                // matches is reported.
                if (pointKeyList.Contains(pointKey))
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "同一图层里存在管点重叠管点";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                    continue;
                }
                pointKeyList.Add(pointKey);
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        /// <summary>
        /// 检查编码正确
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="DTComparison"></param>
        /// <param name="resultDt"></param>
        private void GetGeoCodeCorrect(IFeatureClass pFeatureClass, NewRule pNewRule, DataTable DTComparison, ref DataTable resultDt)
        {
            string strGeoype = "";
            // TypeValue selects the geometry word stored in the code table's GeoType column. Types
            // 2 and 4 both map to the line word.
            switch (pNewRule.TypeValue)
            {
                case "1": strGeoype = "点"; break;
                case "2": strGeoype = "线"; break;
                case "3": strGeoype = "注记"; break;
                case "4": strGeoype = "线"; break;
                case "5": strGeoype = "元数据"; break;
            }
            string strPPZ = "";
            // The Chinese pipe category is turned into the two-letter code stored in the GXType
            // column.
            switch (pNewRule.PipeType)
            {
                case "电力": strPPZ = "DL"; break;
                case "电信": strPPZ = "DX"; break;
                case "排水": strPPZ = "PS"; break;
                case "给水": strPPZ = "JS"; break;
                case "燃气": strPPZ = "RQ"; break;
                case "工业": strPPZ = "GY"; break;
                case "热力": strPPZ = "RL"; break;
                case "人防": strPPZ = "RF"; break;
                case "综合": strPPZ = "ZH"; break;
                case "不明": strPPZ = "BM"; break;
            }
            // Picks the code-table rows for this pipe code and geometry word. Values are quoted
            // inline in the DataTable filter expression.
            DataRow[] dr = DTComparison.Select("GXType=" + "'" + strPPZ + "'" + " and " + "GeoType=" + "'" + strGeoype + "'");
            List<string> lst = new List<string>();
            for (int i = 0; i < dr.Length; i++)
            {
                // The fourth column of each matching row holds one permitted code. Together they
                // form the allowed list for this class.
                lst.Add(dr[i].ItemArray[3].ToString());
            }
            if (pFeatureClass.FindField(pNewRule.Fields) != -1)
            {
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
                IFeature pFeature = null;
                while ((pFeature = pFeatureCursor.NextFeature()) != null)
                {
                    string checkCode = pFeature.get_Value(pFeature.Fields.FindField(pNewRule.Fields)).ToString();
                    // The value must be non-empty and appear in the list exactly, case included.
                    // Empty values are always reported.
                    if (checkCode != "" && lst.Contains(checkCode))//说明符号是符合编码库中的
                    {
                    }
                    else
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[3] = pNewRule.Fields;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = pNewRule.Fields + "不正确";

                        try
                        {
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                    }
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
        }

        /// <summary>
        /// 字段必须为指定的枚举值之一
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void GetFieldEnumerate(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            string fieldName = pNewRule.Fields;
            List<string> allowedValues = new List<string>();
            int indx;
            // The rule's Parameter lists the permitted values separated by "/".
            string remainingText = pNewRule.Parameter;
            while (remainingText.Length > 0)
            {
                indx = remainingText.IndexOf(@"/");
                // A slash at a position above 0 cuts off one value. Example: "A/B/C" yields "A",
                // "B", "C". A trailing slash adds nothing: "A/B/" yields "A", "B". A leading slash
                // takes the else branch, so "/A" is kept whole as one value.
                if (indx > 0) { allowedValues.Add(remainingText.Substring(0, indx)); }
                else
                {
                    allowedValues.Add(remainingText);
                    break;
                }
                // The text after the slash becomes the remainder. The loop ends when it is empty
                // or when no further separator exists.
                remainingText = remainingText.Substring(indx + 1);
            }
            // If the field is absent no rows are added, even though the allowed list was built.
            if (pFeatureClass.FindField(fieldName) != -1)
            {
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    string fieldValue = pFeature.get_Value(pFeature.Fields.FindField(fieldName)).ToString();
                    // Empty values are reported along with any value outside the list. An empty
                    // Parameter leaves the list empty, so every feature is reported.
                    if (fieldValue != "" && allowedValues.Contains(fieldValue))//说明在指定的属性域中
                    {

                    }
                    else
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[3] = fieldName;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = pNewRule.Fields + "不是指定枚举型";

                        try
                        {
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                    }
                    pFeature = pFeatureCursor.NextFeature();
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
        }

        /// <summary>
        /// 检查PGZ-PMZ是否等于PPZ
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void GetFieldRel(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                double PPZGround = 0;
                double PPZMudline = 0;
                double PPZAero = 0;

                // Empty or missing PGZ, PMZ and PPZ values are treated as 0 rather than skipped,
                // so a feature with all three empty passes.
                if (pFeature.get_Value(pFeature.Fields.FindField("PGZ")) == null || pFeature.get_Value(pFeature.Fields.FindField("PGZ")).ToString() == "")
                {
                    PPZGround = 0;
                }
                else
                {
                    PPZGround = double.Parse(pFeature.get_Value(pFeature.Fields.FindField("PGZ")).ToString());
                }

                if (pFeature.get_Value(pFeature.Fields.FindField("PMZ")) == null || pFeature.get_Value(pFeature.Fields.FindField("PMZ")).ToString() == "")
                {
                    PPZMudline = 0;
                }
                else
                {
                    PPZMudline = double.Parse(pFeature.get_Value(pFeature.Fields.FindField("PMZ")).ToString());
                }

                if (pFeature.get_Value(pFeature.Fields.FindField("PPZ")) == null || pFeature.get_Value(pFeature.Fields.FindField("PPZ")).ToString() == "")
                {
                    PPZAero = 0;
                }
                else
                {
                    PPZAero = double.Parse(pFeature.get_Value(pFeature.Fields.FindField("PPZ")).ToString());
                }

                // The difference PGZ - PMZ - PPZ must be at most 1e-8. Example: PGZ 12.5, PMZ 1.2,
                // PPZ 11.3 leaves only rounding noise and passes; PPZ 11.2 leaves 0.1 and is
                // reported.
                if (Math.Abs(PPZGround - PPZMudline - PPZAero) <= 0.00000001)
                {//浮点数相等的恰当比较,阙值是0.00000001
                }
                else
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "PGZ-PMZ " + "不等于" + " PPZ";

                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }
                pFeature = pFeatureCursor.NextFeature();
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        /// <summary>
        /// 不为空
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void GetNotNull(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            string fieldName = pNewRule.Fields;
            // A field that does not exist in the class produces no rows.
            if (pFeatureClass.FindField(fieldName) != -1)
            {
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    string fieldValue = pFeature.get_Value(pFeature.Fields.FindField(fieldName)).ToString();

                    // Empty text covers both empty strings and DBNull, since DBNull converts to
                    // empty text. A value of spaces only is not empty and passes.
                    if (fieldValue == "")//说明字段为空
                    {
                        DataRow pRow = resultDt.NewRow();
                        pRow[0] = MdbName;
                        pRow[1] = pNewRule.PipeType;
                        pRow[2] = pFeatureClass.AliasName;
                        pRow[3] = fieldName;
                        pRow[4] = pFeature.OID.ToString();
                        pRow[5] = pNewRule.Fields + "不能为空";

                        try
                        {
                            switch (pFeature.Shape.GeometryType)
                            {
                                case esriGeometryType.esriGeometryPoint:
                                    pRow[6] = (pFeature.Shape as IPoint).X;
                                    pRow[7] = (pFeature.Shape as IPoint).Y;
                                    break;
                                case esriGeometryType.esriGeometryMultipoint:
                                    break;
                                case esriGeometryType.esriGeometryPolyline:
                                    IPolyline pPolyline = pFeature.Shape as IPolyline;
                                    IPoint pMiddlePoint = new PointClass();
                                    pPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline.Length * 0.5, false, pMiddlePoint);
                                    pRow[6] = pMiddlePoint.X;
                                    pRow[7] = pMiddlePoint.Y;
                                    break;
                                case esriGeometryType.esriGeometryPolygon:
                                    IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                    pRow[6] = pArea.LabelPoint.X;
                                    pRow[7] = pArea.LabelPoint.Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch { pRow[5] = "无效要素，无法定位"; }

                        resultDt.Rows.Add(pRow);
                    }
                    pFeature = pFeatureCursor.NextFeature();
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
        }

        /// <summary>
        /// 检查管线起、终点不相同
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void GetLengthAboveZero(IFeatureClass pFeatureClass, NewRule pNewRule, ref DataTable resultDt)
        {
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                // The copy is cast to a polyline. Features whose shape is not a polyline, or is
                // empty, are skipped.
                IPolyline pPolyline = pFeature.ShapeCopy as IPolyline;
                if (pPolyline == null)
                {
                    pFeature = pFeatureCursor.NextFeature();
                    continue;
                }
                // Exact floating-point equality of start and end coordinates is required. A closed
                // loop is reported, while endpoints that differ by any amount pass.
                if (pPolyline.FromPoint.X == pPolyline.ToPoint.X && pPolyline.FromPoint.Y == pPolyline.ToPoint.Y)
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "起、终点相同";
                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline2 = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline2.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline2.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }
                pFeature = pFeatureCursor.NextFeature();
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        /// <summary>
        /// 检查线两端的点编码是否与端点的编码一致
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pPointClass"></param>
        /// <param name="pNewRule"></param>
        /// <param name="resultDt"></param>
        private void GetLinePearPoints(IFeatureClass pFeatureClass, IFeatureClass pPointClass, NewRule pNewRule, ref DataTable resultDt)
        {
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                // The whole line, not just its ends, is buffered below. A point anywhere within
                // 0.2 units along the line can satisfy an end.
                IPolyline pPolyline = pFeature.ShapeCopy as IPolyline;

                // The start and end node IDs the line claims to connect, compared as text with
                // each nearby point's NodeID.
                string S = pFeature.get_Value(pFeature.Fields.FindField("SnodeID")).ToString();
                string E = pFeature.get_Value(pFeature.Fields.FindField("EnodeID")).ToString();
                bool S_IsOK = false, E_IsOK = false;

                // The line's start and end elevations as text. They are compared with the point's
                // PPZ by string equality, so "12.50" and "12.5" do not match.
                string S_GZ = pFeature.get_Value(pFeature.Fields.FindField("LBTG")).ToString();
                string E_GZ = pFeature.get_Value(pFeature.Fields.FindField("LETG")).ToString();
                bool S_GZ_IsOK = false, E_GZ_IsOK = false;

                ISpatialFilter pSFilter = new SpatialFilterClass();
                pSFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                // Searches the point class for points touching a 0.2-unit buffer around the line.
                pSFilter.Geometry = (pPolyline as ITopologicalOperator).Buffer(0.2);
                IFeatureCursor pPointFCursor = pPointClass.Search(pSFilter, false);
                IFeature pPointF = pPointFCursor.NextFeature();
                while (pPointF != null)
                {
                    string code = pPointF.get_Value(pPointF.Fields.FindField("NodeID")).ToString();
                    string GZ = pPointF.get_Value(pPointF.Fields.FindField("PPZ")).ToString();

                    // A single point can satisfy both ends when the start and end IDs are equal.
                    // Every nearby point is tested, with no early exit.
                    if (code == S)
                    {
                        S_IsOK = true;
                        // An elevation can only be accepted on a point whose ID already matched
                        // that end.
                        if (GZ == S_GZ)
                            S_GZ_IsOK = true;
                    }
                    if (code == E)
                    {
                        E_IsOK = true;
                        if (GZ == E_GZ)
                            E_GZ_IsOK = true;
                    }
                    pPointF = pPointFCursor.NextFeature();
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pPointFCursor);
                // Both end IDs must be found among the nearby points, or an ID row is added.
                if (S_IsOK == true && E_IsOK == true)
                {
                }
                else
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "管线对应管点编号不一致";
                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline2 = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline2.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline2.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }

                    resultDt.Rows.Add(pRow);
                }

                // The elevation test is separate and runs after the ID test. A missing ID leaves
                // its elevation flag false, so that line gets both an ID row and an elevation row.
                if (S_GZ_IsOK == true && E_GZ_IsOK == true)
                {
                }
                else
                {
                    DataRow pRow = resultDt.NewRow();
                    pRow[0] = MdbName;
                    pRow[1] = pNewRule.PipeType;
                    pRow[2] = pFeatureClass.AliasName;
                    pRow[4] = pFeature.OID.ToString();
                    pRow[5] = "管线对应管点高程不一致";
                    try
                    {
                        switch (pFeature.Shape.GeometryType)
                        {
                            case esriGeometryType.esriGeometryPoint:
                                pRow[6] = (pFeature.Shape as IPoint).X;
                                pRow[7] = (pFeature.Shape as IPoint).Y;
                                break;
                            case esriGeometryType.esriGeometryMultipoint:
                                break;
                            case esriGeometryType.esriGeometryPolyline:
                                IPolyline pPolyline2 = pFeature.Shape as IPolyline;
                                IPoint pMiddlePoint = new PointClass();
                                pPolyline2.QueryPoint(esriSegmentExtension.esriNoExtension, pPolyline2.Length * 0.5, false, pMiddlePoint);
                                pRow[6] = pMiddlePoint.X;
                                pRow[7] = pMiddlePoint.Y;
                                break;
                            case esriGeometryType.esriGeometryPolygon:
                                IArea pArea = (pFeature.Shape as IPolygon) as IArea;
                                pRow[6] = pArea.LabelPoint.X;
                                pRow[7] = pArea.LabelPoint.Y;
                                break;
                            default:
                                break;
                        }
                    }
                    catch { pRow[5] = "无效要素，无法定位"; }
                    resultDt.Rows.Add(pRow);
                }
                pFeature = pFeatureCursor.NextFeature();
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }
    }
}
