/*
 * Writes geodatabase features into an AutoCAD drawing through the COM interop model, always into
 * the model space of m_tAcadDoc. Polygons become closed lightweight polylines with arc bulges and
 * an optional solid hatch. Circular and elliptic arcs become circles, arcs or ellipses, and any of
 * these may carry extended data from GetXdata, keeping only entries with a non-zero type code and
 * a non-null value. Labels run through Do_Laber, which for each CAD layer entry builds text with
 * getFieldValue, places it with getLaberLoc and writes it with Do_Text. getLaberInfo fills
 * m_PointFields and m_LineFields, dictionaries of the same shape Do_Laber takes.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesFile;
using System.Windows.Forms;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using ZenroZo.Utility;




namespace ZenroZo.DataExp
{
    partial class Exp2DwgClass1 : ExpFather
    {



        /// <summary>
        /// Draws one polygon feature, with each part of its shape becoming a closed lightweight
        /// polyline. When the shape has more than one part, the polylines are collected into a
        /// group named from the class alias name followed by the OID. ishatch is upper-cased before
        /// it is compared with "TRUE", so "true" also enables hatching. At the end the polyline
        /// drawn last is moved to the bottom of the model space draw order.
        /// </summary>
        private void Do_R(IFeature pFeature, string entityname, string[] fields, bool NeedExpXdata, string ishatch)
        {
            short[] FieldTypes = null;
            object[] FieldValues = null;

            ISegmentCollection pSegmentCollection = new PolygonClass();
            IGeometryCollection pGeometryCollection = new PolygonClass();
            pGeometryCollection = (IGeometryCollection)pFeature.Shape;
            double[] vertex;
            AcadLWPolyline pAcadLWPolyline = null;
            AcadGroup mygroup = null;
            AcadLWPolyline[] Linearr = null;
            int arrindex = 0;
            // A shape with no parts returns here, before any group, hatch or draw-order change is
            // made.
            if (pGeometryCollection.GeometryCount == 0)
            {
                return;
            }
            // Linearr and mygroup exist only for multipart shapes, so every later use of them sits
            // behind the same GeometryCount > 1 check; a single-part shape leaves both null.
            if (pGeometryCollection.GeometryCount > 1)
            {
                mygroup = m_tAcadDoc.Groups.Add(pFeature.Class.AliasName + pFeature.OID.ToString());
                Linearr = new AcadLWPolyline[pGeometryCollection.GeometryCount];
            }
            for (int j = 0; j < pGeometryCollection.GeometryCount; j++)
            {
                // Each part is read as a segment collection so its straight lines and arcs can be
                // visited by index.
                pSegmentCollection = pGeometryCollection.get_Geometry(j) as ISegmentCollection;

                // Only from-points are stored, as x,y pairs: a ring with 4 segments gives an
                // 8-element array. Each segment ends where the next starts, and setting Closed
                // below supplies the last edge back to the start.
                vertex = new double[pSegmentCollection.SegmentCount * 2];

                for (int k = 0; k < pSegmentCollection.SegmentCount; k++)
                {

                    vertex[k * 2] = pSegmentCollection.get_Segment(k).FromPoint.X;
                    vertex[k * 2 + 1] = pSegmentCollection.get_Segment(k).FromPoint.Y;

                }

                pAcadLWPolyline = m_tAcadDoc.ModelSpace.AddLightWeightPolyline(vertex);
                // Bulges are gathered after the polyline exists because SetBulge addresses
                // vertices of an existing entity; straight segments get no entry and keep a bulge
                // of zero.
                Hashtable _Hashtable = new Hashtable();
                for (int k = 0; k < pSegmentCollection.SegmentCount; k++)
                {

                    ISegment pSegment = pSegmentCollection.get_Segment(k);
                    if (pSegment.GeometryType == esriGeometryType.esriGeometryCircularArc)
                    {
                        // 如果是圆弧的话，计算该线段弧度并赋值给线要素
                        double CircleBulge = GetBulge(pSegment);
                        _Hashtable.Add(k, CircleBulge);
                    }

                }
                IDictionaryEnumerator iterator = _Hashtable.GetEnumerator();
                while (iterator.MoveNext())
                {
                    DictionaryEntry d = (DictionaryEntry)iterator.Current;
                    // The value handed to SetBulge is the bulge from GetBulge. For example, a
                    // counterclockwise semicircle gives 1. The key k is the vertex index, which is
                    // also the start vertex of segment k.
                    pAcadLWPolyline.SetBulge(Convert.ToInt32(d.Key), Convert.ToDouble(d.Value));
                    pAcadLWPolyline.Update();
                }

                if (pGeometryCollection.GeometryCount > 1)
                {
                    Linearr[arrindex] = pAcadLWPolyline;
                }
                // arrindex advances once per part, so Linearr[j] holds the polyline of part j.
                arrindex += 1;
                // Setting Linetype to a name the drawing does not have throws; the fallback uses
                // ByLayer and records the layer name and OID in m_BugList, so the export goes on.
                try
                {
                    pAcadLWPolyline.Linetype = entityname;
                }
                catch
                {
                    pAcadLWPolyline.Linetype = "ByLayer";
                    m_BugList.Add("图层为" + m_LayerChiName + ",OBJECTID为：" + pFeature.OID + "的实体,线性转化失败！，表comparison字段entityname");
                }
                pAcadLWPolyline.Closed = true;
                // Extended data is read again for every part, so each polyline of a multipart
                // shape carries the same attribute values.
                if (NeedExpXdata)
                {
                    GetXdata(pFeature, fields, ref FieldTypes, ref FieldValues);
                    short[] pFieldType = null;
                    object[] pFieldValue = null;
                    int filledCount = 0;

                    // Two passes compact the arrays: the first counts entries with a non-zero type
                    // code and a non-null value, the second copies them in order. For example,
                    // types {1001, 0, 1000} with values {"A", "x", null} keep only the first
                    // entry, giving arrays of length 1.
                    for (int k = 0; k < FieldTypes.GetLength(0); k++)
                    {
                        if (FieldTypes[k] == 0 || FieldValues[k] == null)
                        {
                            continue;
                        }
                        filledCount += 1;
                    }
                    pFieldType = new short[filledCount];
                    pFieldValue = new object[filledCount];
                    filledCount = 0;
                    for (int k = 0; k < FieldTypes.GetLength(0); k++)
                    {
                        if (FieldTypes[k] == 0 || FieldValues[k] == null)
                        {
                            continue;
                        }
                        pFieldType[filledCount] = FieldTypes[k];
                        pFieldValue[filledCount] = FieldValues[k];
                        filledCount += 1;
                    }
                    // With nothing to attach, continue moves straight to the next part, so
                    // SetXData is never given empty arrays; this also passes over the
                    // LinetypeGeneration step for that part.
                    if (pFieldType.GetLength(0) == 0)
                    {
                        continue;
                    }
                    pAcadLWPolyline.SetXData(pFieldType, pFieldValue);
                }

                // LinetypeGeneration makes the linetype pattern run continuously around the
                // vertices instead of restarting at each one.
                pAcadLWPolyline.LinetypeGeneration = true;
            }
            if (pGeometryCollection.GeometryCount > 1)
            {

                mygroup.AppendItems(Linearr);

                // For a multipart shape the hatch takes part 0 as its outer loop and part 1 as its
                // inner loop; parts after the second take no part in the hatch. Pattern type 1 is
                // a predefined pattern, here SOLID, and associativity ties the fill to its
                // boundary polylines.
                if (ishatch.ToUpper() == "TRUE")
                {

                    AcadEntity[] farr = new AcadEntity[1];
                    AcadEntity[] barr = new AcadEntity[1];
                    farr[0] = (AcadEntity)Linearr[0];
                    barr[0] = (AcadEntity)Linearr[1];
                    string PatternName1 = "SOLID";
                    int PatternType1 = 1;
                    bool Associativity1 = true;
                    AcadHatch Mypattern = m_tAcadDoc.ModelSpace.AddHatch(PatternType1, PatternName1, Associativity1, AcHatchObjectType.acHatchObject);
                    Mypattern.AppendOuterLoop(farr);
                    Mypattern.AppendInnerLoop(barr);
                    // Evaluate computes the fill only once both loops have been appended.
                    Mypattern.Evaluate();
                }
            }
            else
            {
                // With a single part, its one polyline is the whole boundary and there is no inner
                // loop.
                if (ishatch.ToUpper() == "TRUE")
                {

                    AcadEntity[] farr = new AcadEntity[1];
                    farr[0] = (AcadEntity)pAcadLWPolyline;
                    string PatternName1 = "SOLID";
                    int PatternType1 = 1;
                    bool Associativity1 = true;
                    AcadHatch Mypattern = m_tAcadDoc.ModelSpace.AddHatch(PatternType1, PatternName1, Associativity1, AcHatchObjectType.acHatchObject);
                    Mypattern.AppendOuterLoop(farr);
                    Mypattern.Evaluate();
                }

            }
            // Draw order is kept in the ACAD_SORTENTS table of the model space extension
            // dictionary. GetObject throws when that table is absent, so the catch creates it as
            // an AcDbSortentsTable and reads it again.
            AcadDictionary pADICT = m_tAcadDoc.ModelSpace.GetExtensionDictionary();
            // renew sortedents
            AcadSortentsTable pASort;
            try
            {
                pASort = (AcadSortentsTable)pADICT.GetObject("ACAD_SORTENTS");
            }
            catch
            {

                pADICT.AddObject("ACAD_SORTENTS", "AcDbSortentsTable");
                pASort = (AcadSortentsTable)pADICT.GetObject("ACAD_SORTENTS");
            }
            AcadObject[] pBase = new AcadObject[1];


            // pAcadLWPolyline refers to the last part drawn, so for a multipart shape only that
            // part is sent to the bottom.
            pBase[0] = m_tAcadDoc.ObjectIdToObject(pAcadLWPolyline.ObjectID) as AcadObject;

            pASort.MoveToBottom(pBase);
        }

        /// <summary>
        /// 获取凸度
        /// </summary>
        /// <param name="pSegment"></param>
        /// <returns></returns>
        private double GetBulge(ISegment pSegment)
        {
            // Do_R calls this only for segments whose geometry type is a circular arc, so the cast
            // succeeds there.
            ICircularArc pCircularArc = pSegment as ICircularArc;
            double a = pCircularArc.CentralAngle;
            // The bulge is tan(a / 4); a is signed, so a clockwise arc gives a negative bulge.
            return Math.Tan(a / 4);
        }
        /// <summary>
        /// Draws an elliptic arc as an AutoCAD ellipse built from its centre, a major-axis vector
        /// and the minor/major ratio. AddEllipse gets no start or end parameter, so the result is a
        /// whole ellipse. Extended data is attached only when NeedExpXdata and HasField are true
        /// and pFeature is non-null.
        /// </summary>
        private void Do_E(IEllipticArc pEllipticArc, bool HasField, IFeature pFeature, bool NeedExpXdata, string[] fields)
        {
            double dblSemeMinorAxisLength = 0;
            double dblSemiMajorAxisLength = 0;
            double dblMinorMajorRatio = 0;
            // GetAxes fills major, minor and their ratio in that order. Note the argument order when
            // reading the values back.
            pEllipticArc.GetAxes(ref dblSemiMajorAxisLength, ref dblSemeMinorAxisLength, ref dblMinorMajorRatio);
            //绘组
            AcadEllipse mEllipseObj = null;
            // Points are 3-element arrays because the interop calls take x, y and z; z stays 0.
            double[] vertex = new double[3];
            double[] vertex2 = new double[3];
            vertex[0] = pEllipticArc.CenterPoint.X;
            vertex[1] = pEllipticArc.CenterPoint.Y;
            // The major axis as a vector from the centre, turned by the arc's rotation.
            vertex2[0] = dblSemiMajorAxisLength * Math.Cos(pEllipticArc.Rotation);
            vertex2[1] = dblSemiMajorAxisLength * Math.Sin(pEllipticArc.Rotation);
            // For example, semi-axes 10 and 5 with rotation 0 give the vector (10, 0, 0) and a
            // ratio of 0.5.
            mEllipseObj = m_tAcadDoc.ModelSpace.AddEllipse(vertex, vertex2, dblMinorMajorRatio);
            if (!(NeedExpXdata && HasField && pFeature != null))
            {
                return;
            }

            short[] FieldTypes = null;
            object[] FieldValues = null;
            GetXdata(pFeature, fields, ref FieldTypes, ref FieldValues);
            short[] pFieldType = null;
            object[] pFieldValue = null;
            int filledCount = 0;
            // This is the same two-pass compaction as in Do_R: entries with type code 0 or a null
            // value are dropped before SetXData.
            for (int k = 0; k < FieldTypes.GetLength(0); k++)
            {
                if (FieldTypes[k] == 0 || FieldValues[k] == null)
                {
                    continue;
                }
                filledCount += 1;
            }
            pFieldType = new short[filledCount];
            pFieldValue = new object[filledCount];
            filledCount = 0;
            for (int k = 0; k < FieldTypes.GetLength(0); k++)
            {
                if (FieldTypes[k] == 0 || FieldValues[k] == null)
                {
                    continue;
                }
                pFieldType[filledCount] = FieldTypes[k];
                pFieldValue[filledCount] = FieldValues[k];
                filledCount += 1;
            }
            // An empty result leaves the ellipse without extended data.
            if (pFieldType.GetLength(0) == 0)
            {
                return;
            }

            mEllipseObj.SetXData(pFieldType, pFieldValue);
        }

        /// <summary>
        /// Draws a circular arc as either a circle or an arc in model space. It then attaches
        /// extended data, under the same conditions as Do_E, to whichever entity was made. Exactly
        /// one of mCircleObj and mArcObj is non-null after the branch.
        /// </summary>
        private void Do_C(ICircularArc pCircularArc, bool HasField, IFeature pFeature, bool NeedExpXdata, string[] fields)
        {
            //绘组
            double[] vertex = new double[3];
            AcadCircle mCircleObj = null;
            AcadArc mArcObj = null;
            // A central angle within 0.001 of 2 × 3.141592, in either direction, counts as a full
            // turn and becomes a circle. Anything else becomes an arc.
            if (Math.Abs(Math.Abs(pCircularArc.CentralAngle) - 2 * 3.141592) < 0.001)
            {
                // For example, a central angle of -6.2830 is about 0.0002 from 6.283184 and
                // becomes a circle, while 6.28 is about 0.003 away and becomes an arc.
                vertex[0] = pCircularArc.CenterPoint.X;
                vertex[1] = pCircularArc.CenterPoint.Y;
                mCircleObj = m_tAcadDoc.ModelSpace.AddCircle(vertex, pCircularArc.Radius);
            }
            else
            {
                vertex = new double[3];
                vertex[0] = pCircularArc.CenterPoint.X;
                vertex[1] = pCircularArc.CenterPoint.Y;
                double Radius = pCircularArc.Radius;
                // FromAngle and ToAngle are in radians, as AddArc takes them. The arc is drawn
                // counterclockwise, so a clockwise source arc is drawn from ToAngle to FromAngle.
                double StartAngle = pCircularArc.IsCounterClockwise ? pCircularArc.FromAngle : pCircularArc.ToAngle;
                double EndAngle = pCircularArc.IsCounterClockwise ? pCircularArc.ToAngle : pCircularArc.FromAngle;
                // For example, a clockwise arc from angle 1.0 to 0.5 is drawn counterclockwise
                // from 0.5 to 1.0, which covers the same points.
                mArcObj = m_tAcadDoc.ModelSpace.AddArc(vertex, Radius, StartAngle, EndAngle);
            }
            if (!(NeedExpXdata && HasField && pFeature != null))
            {
                return;
            }

            short[] FieldTypes = null;
            object[] FieldValues = null;
            GetXdata(pFeature, fields, ref FieldTypes, ref FieldValues);
            short[] pFieldType = null;
            object[] pFieldValue = null;
            int filledCount = 0;
            for (int k = 0; k < FieldTypes.GetLength(0); k++)
            {
                if (FieldTypes[k] == 0 || FieldValues[k] == null)
                {
                    continue;
                }
                filledCount += 1;
            }
            pFieldType = new short[filledCount];
            pFieldValue = new object[filledCount];
            filledCount = 0;
            for (int k = 0; k < FieldTypes.GetLength(0); k++)
            {
                if (FieldTypes[k] == 0 || FieldValues[k] == null)
                {
                    continue;
                }
                pFieldType[filledCount] = FieldTypes[k];
                pFieldValue[filledCount] = FieldValues[k];
                filledCount += 1;
            }
            if (pFieldType.GetLength(0) == 0)
            {
                return;
            }
            // The entity that was created takes the data; the other reference is still null.
            if (mCircleObj != null)
            {
                mCircleObj.SetXData(pFieldType, pFieldValue);
            }
            else
            {
                mArcObj.SetXData(pFieldType, pFieldValue);
            }
        }







        //导出标注
        private void Do_Laber(ESRI.ArcGIS.Geodatabase.IFeature pFeature, Dictionary<string, List<string>> pFields, AcColor pAcColor, string type)
        {
            // Writes the labels of one feature. For each pFields entry, keyed by CAD layer name,
            // it activates a layer named from the pipe kind code plus a suffix, colours that
            // layer, then builds and places the text. cc starts at the entry count and drops by
            // one per entry, so with 3 entries point labels sit 6, 4 and 2 units above the point.
            // Any exception ends labelling for this feature without a report.
            try
            {
                int cc = pFields.Count;
                string com = "";

                foreach (KeyValuePair<string, List<string>> kvp in pFields)
                {
                    // The pipe kind code depends only on LayerFullName, so it is the same on every
                    // pass; an empty code ends the method before any label of this or later
                    // entries is written.
                    com = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PipeKindCode");

                    if (com == "")
                        return;

                    AcadLayer newLayer = null;
                    // Layers.Add returns the existing layer when the name is already present, so
                    // later features reuse it. A key outside these four leaves newLayer null, the
                    // next lines throw, and the catch ends labelling for this feature.
                    switch (kvp.Key)
                    {
                        case "测量点号层":
                            newLayer = m_tAcadDoc.Layers.Add(com + "SUPTEXT"); break;
                        case "管井地面高注记层":
                            newLayer = m_tAcadDoc.Layers.Add(com + "DMGTEXT"); break;
                        case "管线管顶高注记层":
                            newLayer = m_tAcadDoc.Layers.Add(com + "GDGTEXT"); break;
                        case "管线其它注记层":
                            newLayer = m_tAcadDoc.Layers.Add(com + "OTHTEXT"); break;
                    }

                    m_tAcadDoc.ActiveLayer = newLayer;
                    newLayer.color = pAcColor;

                    double lngRotationAngle = 0;
                    string textname;
                    string textname2; ;
                    double[] InsPoint;
                    double[] InsPoint2;

                    getFieldValue(pFeature, kvp, type, out textname, out textname2);
                    getLaberLoc(pFeature, cc, kvp, type, out InsPoint, out InsPoint2, out lngRotationAngle);
                    cc = cc - 1;
                    // Angles in (PAI × 0.5, PAI] or [-PAI × 1.5, -PAI × 0.5] get PAI added, which
                    // turns the text half a turn.
                    if (lngRotationAngle > PAI * 0.5 && lngRotationAngle <= PAI)
                    {
                        lngRotationAngle = lngRotationAngle + PAI;
                    }
                    else if (lngRotationAngle >= -PAI * 1.5 && lngRotationAngle <= -PAI * 0.5)
                    {
                        lngRotationAngle = lngRotationAngle + PAI;
                    }
                    // Empty texts are skipped; textname2 is filled only for end-point fields of
                    // the 管线管顶高注记层 entry.
                    if (textname != "")
                        Do_Text(textname, 0.7, InsPoint, lngRotationAngle, 0.8);
                    if (textname2 != "")
                        Do_Text(textname2, 0.7, InsPoint2, lngRotationAngle, 0.8);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Builds the label text for one CAD layer entry, skipping fields that FindField does not
        /// find (index -1). For type "P" each field value is appended with a trailing space, so
        /// values 12 and A give "12 A ". For other types the 管线其它注记层 key joins the pipe kind code
        /// and the field values, with "DN " before the 管径 value. The 管线管顶高注记层 key puts start-point
        /// values in oTextName1 and end-point values in oTextName2, with no separator.
        /// </summary>
        private void getFieldValue(IFeature pFeature, KeyValuePair<string, List<string>> kvp, string type, out string oTextName1, out string oTextName2)
        {
            oTextName1 = "";
            oTextName2 = "";
            int FieldIndex = 0;
            foreach (string _field in kvp.Value)
            {
                if (type == "P")
                {
                    FieldIndex = pFeature.Fields.FindField(_field);
                    if (FieldIndex != -1)
                    {
                        oTextName1 = oTextName1 + pFeature.get_Value(FieldIndex).ToString() + " ";
                    }
                }
                else
                {
                    if (kvp.Key == "管线其它注记层")
                    {
                        if (_field == "管线代码")
                        {
                            oTextName1 = oTextName1 + Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PipeKindCode") + " ";
                        }
                        else
                        {
                            FieldIndex = pFeature.Fields.FindField(_field);
                            if (FieldIndex != -1)
                            {
                                if (_field == "管径")
                                {
                                    oTextName1 = oTextName1 + "DN ";
                                }
                                oTextName1 = oTextName1 + pFeature.get_Value(FieldIndex).ToString() + " ";
                            }
                        }

                    }
                    else if (kvp.Key == "管线管顶高注记层")
                    {
                        FieldIndex = pFeature.Fields.FindField(_field);
                        if (FieldIndex != -1)
                        {
                            if (_field == "起点高程" || _field == "起点埋深")
                            {
                                oTextName1 = oTextName1 + pFeature.get_Value(FieldIndex).ToString();
                            }
                            else if (_field == "终点高程" || _field == "终点埋深")
                            {
                                oTextName2 = oTextName2 + pFeature.get_Value(FieldIndex).ToString();
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Computes the insertion points and rotation for one label. Lines are rotated to the angle
        /// of the straight chord from the polyline's from-point to its to-point. For 管线管顶高注记层,
        /// start fields go to the from-point and any other field to the to-point. Types other than
        /// "P" and "L" leave both points at the origin with zero rotation.
        /// </summary>
        private void getLaberLoc(IFeature pFeature, int CadLayerNum, KeyValuePair<string, List<string>> kvp, string type, out double[] oInsPoint1, out double[] oInsPoint2, out double lngRotationAngle)
        {
            oInsPoint1 = new double[3];
            oInsPoint2 = new double[3];
            lngRotationAngle = 0;

            if (type == "P")
            {
                IPoint pPoint = pFeature.Shape as IPoint;
                oInsPoint1[0] = pPoint.X + 1;
                // With point (100, 50) and CadLayerNum 2, the label goes at (101, 54).
                oInsPoint1[1] = pPoint.Y + CadLayerNum * 2;
            }
            else if (type == "L")
            {
                IPolyline pPolyline = pFeature.Shape as IPolyline;
                ILine pLine = new LineClass();
                pLine.FromPoint = pPolyline.FromPoint;
                pLine.ToPoint = pPolyline.ToPoint;
                lngRotationAngle = pLine.Angle;
                if (kvp.Key == "管线其它注记层")
                {
                    oInsPoint1[0] = (pPolyline.FromPoint.X + pPolyline.ToPoint.X) / 2;
                    // This is the midpoint of the chord, not of the polyline's length: endpoints
                    // (0, 0) and (10, 4) give (5, 2).
                    oInsPoint1[1] = (pPolyline.FromPoint.Y + pPolyline.ToPoint.Y) / 2;
                }
                else if (kvp.Key == "管线管顶高注记层")
                {
                    foreach (string _field in kvp.Value)
                    {
                        if (_field == "起点高程" || _field == "起点埋深")
                        {
                            oInsPoint1[0] = pPolyline.FromPoint.X;
                            oInsPoint1[1] = pPolyline.FromPoint.Y;
                        }
                        else
                        {
                            oInsPoint2[0] = pPolyline.ToPoint.X;
                            oInsPoint2[1] = pPolyline.ToPoint.Y;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds single-line text in model space with the Standard style. With a non-left alignment,
        /// AutoCAD places the text by TextAlignmentPoint, so that point is set to oInsPoint as
        /// well, making it the bottom centre of the text.
        /// </summary>
        private void Do_Text(string oTextName, double oTextHeight, double[] oInsPoint, double lngRotationAngle, double ScaleFactor)
        {
            AcadText acadText = null;

            acadText = m_tAcadDoc.ModelSpace.AddText(oTextName, oInsPoint, oTextHeight);
            acadText.Rotation = lngRotationAngle;
            acadText.Alignment = AcAlignment.acAlignmentBottomCenter;
            acadText.TextAlignmentPoint = oInsPoint;
            // ScaleFactor is the width factor; the 0.8 passed by Do_Laber narrows the characters.
            acadText.ScaleFactor = ScaleFactor;
            acadText.StyleName = "Standard";


        }

        //加载管线标注需要导出的属性
        private void getLaberInfo()
        {
            // Loads the current user's label settings from pipe_cadlaber into two new dictionaries
            // keyed by cadlayer: rows typed 点 go to m_PointFields and rows typed 线 to
            // m_LineFields. The field column is split on semicolons, dropping empty names and
            // repeats, so "a;b;;a" gives [a, b]. A row left with no names is ignored.
            // Dictionary.Add throws if two rows of the same Type share a cadlayer.
            string[] fdNames;
            // The user name is null-coalesced to empty and its single quotes are doubled before it
            // is placed inside the quoted SQL literal.
            string sql = "select cadlayer,field,Type from pipe_cadlaber where sysuser='" + (Global.CurUser.UserName ?? "").Replace("'", "''") + "'";
            DataTable dt = DbUtil.GetInstance.GetDBTable(sql);
            m_PointFields = new Dictionary<string, List<string>>();
            m_LineFields = new Dictionary<string, List<string>>();
            foreach (DataRow dr in dt.Rows)
            {
                List<string> fds = new List<string>();
                fdNames = dr["field"].ToString().Split(";".ToCharArray());
                foreach (string fieldName in fdNames)
                {
                    if (!fds.Contains(fieldName) && fieldName != "")
                    {
                        fds.Add(fieldName);
                    }
                }
                if (dr["Type"].ToString() == "点" && fds.Count != 0)
                    m_PointFields.Add(dr["cadlayer"].ToString(), fds);
                else if (dr["Type"].ToString() == "线" && fds.Count != 0)
                    m_LineFields.Add(dr["cadlayer"].ToString(), fds);
            }
        }

    }

}
