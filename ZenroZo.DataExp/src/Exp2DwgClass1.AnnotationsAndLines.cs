/*
 * Converts ArcGIS annotation and polyline features into entities in the AutoCAD drawing held by
 * m_tAcadDoc. Do_A makes one of three things from an annotation: single-line text, multiline text,
 * or a block named after the feature's OID that holds text and lightweight polylines and is
 * inserted at the origin. Do_L sends a polyline that is one arc to Do_E or Do_C. Any other
 * polyline becomes one lightweight polyline per part, with width, bulges and linetype set, and is
 * moved to the bottom of the draw order. Optional attribute fields override symbol properties, and
 * when NeedExpXdata is set, extended data from GetXdata is attached after entries with a zero type
 * code or null value are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using System.Collections;


namespace ZenroZo.DataExp
{
    partial class Exp2DwgClass1 : ExpFather
    {

        /// <summary>
        /// Builds AutoCAD entities from one annotation feature. entityname picks TEXT or BLOCK
        /// output, and any other value adds nothing. fields is passed on only to GetXdata.
        /// </summary>
        private void Do_A(IFeature pFeature, string entityname, string[] fields,bool NeedExpXdata)
        {
            // Set only when the resolved angle equals 289 degrees; it switches the single-line
            // text to centered alignment with an oblique slant.
            bool IsRightside=false;
            IRgbColor pColor = new RgbColorClass();
            // The feature shape is read here, but each branch overwrites pPoint from the
            // annotation element's geometry before using it.
            IPoint pPoint=(pFeature.Shape as IPoint);
            // Z stays 0; only X and Y are filled from the annotation geometry.
            double[] InsertPoint = new double[3];
            IAnnotationFeature pAnno = (IAnnotationFeature)pFeature;
            IElement pEle = pAnno.Annotation;
            // Non-null only when the annotation is a group element; the BLOCK branch uses it to
            // choose between one text and walking every child element.
            IGroupElement pG = pEle as IGroupElement;
            // Stays empty unless the FONTNAME field holds a value; in the BLOCK group loop it
            // keeps its value across iterations.
            string STyleName = "";
            // Upper-casing makes the match case-insensitive, so "text" or "Block" also select a
            // branch.
            string entityType = entityname.ToUpper();
            if (entityType == "TEXT")
            {
                // The cast throws if the annotation is a group or other non-text element, so TEXT
                // output expects a plain text element.
                ITextElement pText = (ITextElement)pEle;
                int idx = pFeature.Fields.FindField("angle");

                double Angle;
                if ((idx < 0) || (pFeature.get_Value(idx).ToString() == ""))
                {
                    Angle = pText.Symbol.Angle * PAI / 180;
                }
                else
                {
                    // The angle field is stored in degrees and converted to radians. When the
                    // field is missing or empty, the symbol angle, also in degrees, is converted.
                    Angle = System.Convert.ToDouble(pFeature.get_Value(idx)) * PAI / 180;
                }
              
                // When the angle converts back to exactly 289 degrees, rotation is reset to 0 and
                // IsRightside marks the text for the centered, slanted placement below.
                if ((Angle * 180 / PAI) == 289)
                {
                    Angle = 0;
                    IsRightside = true;
                }

                string txt = pText.Symbol.Text;
                pColor = pText.Symbol.Color as IRgbColor;
                double height ; //设置高度
                idx = pFeature.Fields.FindField("HSIZE");
                if ((idx < 0) || (pFeature.get_Value(idx).ToString() == ""))
                {
                    // Without an HSIZE value the symbol size is divided by 8, so a symbol size of
                    // 24 gives a text height of 3; an HSIZE value is used as the height unchanged.
                    height = pText.Symbol.Size / 8;
                }
                else
                {
                    height = System.Convert.ToDouble(pFeature.get_Value(idx));
                }

                // FONTNAME is read once here and feeds the style choice of both the single-line
                // and the multiline text.
                idx = pFeature.Fields.FindField("FONTNAME");
                if ((idx >= 0) && (pFeature.get_Value(idx).ToString() != ""))
                {
                    STyleName = pFeature.get_Value(idx).ToString();
                }
                // A polyline geometry, as for text placed along a line, contributes its start
                // point as the insertion point.
                pPoint = pAnno.Annotation.Geometry as IPoint;
                if (pPoint == null)
                {
                    IPolyline pPLine = pAnno.Annotation.Geometry as IPolyline;

                    InsertPoint[0] = pPLine.FromPoint.X;
                    InsertPoint[1] = pPLine.FromPoint.Y;
                }
                else
                {

                    InsertPoint[0] = pPoint.X;
                    InsertPoint[1] = pPoint.Y;
                }

                // Text containing the \P paragraph marker becomes multiline text; anything else
                // becomes single-line text.
                if (!txt.Contains("\\P"))
                {
                    AcadText text = (AcadText)(((IAcadModelSpace)m_tAcadDoc.ModelSpace).AddText(txt, InsertPoint,
                        height));
                    text.Rotation=(Angle);
                    // With a non-left alignment AutoCAD places the text by TextAlignmentPoint, so
                    // it is set to the same insert point to keep the text anchored there.
                    text.Alignment=(AcAlignment.acAlignmentMiddleLeft);
                    text.TextAlignmentPoint=(InsertPoint);
                    if(IsRightside)
                    {
                          text.Alignment = (AcAlignment.acAlignmentMiddleCenter);
                        text.TextAlignmentPoint = (InsertPoint);
                        // 345 degrees, converted with PAI / 180 like the rotation.
                        text.ObliqueAngle = 345 * PAI / 180;
                    }
                    idx = pFeature.Fields.FindField("CHARACTERWIDTH");
                    if (idx >= 0 && pFeature.get_Value(idx).ToString() != "")
                        text.ScaleFactor = System.Convert.ToDouble(pFeature.get_Value(idx)) / 100;

                    if (STyleName == "方正细等线简体")
                    {
                        try
                        {
                            text.StyleName = "Standard";
                        }
                        catch
                        {
                            text.StyleName = "Standard";
                        }
                    }
                    else
                        text.StyleName = "Standard";
                    if (NeedExpXdata)
                    {
                        // This extended-data step recurs for text, multiline text and block
                        // references. GetXdata fills parallel arrays of type codes and values, and
                        // only entries with a non-zero code and a non-null value are copied on.
                        short[] typeCode = null;
                        object[] dataValue = null;
                        short[] NewtypeCode = null;
                        object[] NewdataValue = null;
                        int TranstypeCode = 0;
                        GetXdata(pFeature, fields, ref typeCode, ref dataValue);
                        // The first pass only counts the kept entries so the new arrays can be
                        // sized exactly. For example, codes {1001, 0, 1000} with values {"A", "B",
                        // null} keep one entry.
                        for (int i = 0; i < typeCode.GetLength(0); i++)
                        {
                            if (typeCode[i] != 0 && dataValue[i] != null)
                                TranstypeCode = TranstypeCode + 1;
                        }
                        NewtypeCode = new short[TranstypeCode];
                        NewdataValue = new object[TranstypeCode];
                        TranstypeCode = 0;
                        for (int i = 0; i < typeCode.GetLength(0); i++)
                        {
                            if (typeCode[i] != 0 && dataValue[i] != null)
                            {
                                NewtypeCode[TranstypeCode] = typeCode[i];
                                NewdataValue[TranstypeCode] = dataValue[i];
                                TranstypeCode = TranstypeCode + 1;
                            }
                        }

                       
                        // With nothing left the method returns without calling SetXData; this is
                        // the last step of the branch, so nothing else is skipped.
                        if (NewtypeCode.GetLength(0) == 0)
                            return;
                        text.SetXData(NewtypeCode, NewdataValue);
                    }
                }
                else
                {
                    // Multiline text gets a fixed width of 128 drawing units; height is set
                    // separately because AddMText takes no height argument.
                    AcadMText mtext = (AcadMText)(((IAcadModelSpace)m_tAcadDoc.ModelSpace).AddMText(InsertPoint, 128, txt));
                    mtext.Rotation=(Angle);
                    mtext.Height=(height);
                    // A font name other than HT is tried as the text style and, if AutoCAD rejects
                    // it, HT is used instead; an empty name or HT itself gives Standard.
                    if (STyleName != "" && STyleName != "HT")
                    {
                        try
                        {
                            mtext.StyleName = STyleName;
                        }
                        catch
                        {
                            mtext.StyleName = "HT";
                        }
                    }
                    else
                        mtext.StyleName ="Standard";
                    if (NeedExpXdata)
                    {
                         short[] typeCode = null;
                         object[] dataValue = null;
                         short[] NewtypeCode = null;
                         object[] NewdataValue = null;
                         int TranstypeCode = 0;
                       
                        GetXdata(pFeature, fields, ref typeCode, ref dataValue);
                        for (int i = 0; i < typeCode.GetLength(0); i++)
                        {
                            if (typeCode[i] != 0 && dataValue[i] != null)
                                TranstypeCode = TranstypeCode + 1;
                        }
                        NewtypeCode = new short[TranstypeCode];
                        NewdataValue = new object[TranstypeCode];
                        TranstypeCode = 0;
                        for (int i = 0; i < typeCode.GetLength(0); i++)
                        {
                            if (typeCode[i] != 0 && dataValue[i] != null)
                            {
                                NewtypeCode[TranstypeCode] = typeCode[i];
                                NewdataValue[TranstypeCode] = dataValue[i];
                                TranstypeCode = TranstypeCode + 1;
                            }
                        }
                        
                        if (NewtypeCode.GetLength(0) == 0)
                            return;
                       
                        mtext.SetXData(NewtypeCode, NewdataValue);
                    }
                }
            }
            else if (entityType == "BLOCK")
            {
                double[] dbBlockInsert = new double[3];
                dbBlockInsert[0] = 0;
                dbBlockInsert[1] = 0;
                dbBlockInsert[2] = 0;
                // The block definition is named by the feature's OID, so each annotation feature
                // gets its own block, with its base point at the origin.
                AcadBlock block = m_tAcadDoc.Blocks.Add(dbBlockInsert, pFeature.OID.ToString());
                if (pG == null)
                {
                    // A non-group annotation is cast to a single text element, as in the TEXT
                    // branch.
                    ITextElement pText = (ITextElement)pEle;
                    int idx = pFeature.Fields.FindField("angle");

                    double Angle;
                    if ((idx < 0) || (pFeature.get_Value(idx).ToString() == ""))
                    {
                        Angle = pText.Symbol.Angle * PAI / 180;
                    }
                    else
                    {
                        Angle = System.Convert.ToDouble(pFeature.get_Value(idx)) * PAI / 180;
                    }

                    string txt = pText.Symbol.Text;
                    

                    double height; //设置高度
                    idx = pFeature.Fields.FindField("FONTSIZE");
                    if ((idx < 0) || (pFeature.get_Value(idx).ToString() == ""))
                    {
                        // Here the fallback divides the symbol size by 4, not 8, and the override
                        // field is FONTSIZE, so a symbol size of 24 gives a height of 6.
                        height = pText.Symbol.Size / 4;
                    }
                    else
                    {
                        height = System.Convert.ToDouble(pFeature.get_Value(idx));
                    }
               

                    // A polyline geometry gives its start point as the insertion point.
                    pPoint = pEle.Geometry as IPoint;
                    if (pPoint == null)
                        pPoint = (pEle.Geometry as IPolyline).FromPoint;
                    InsertPoint[0] = pPoint.X;
                    InsertPoint[1] = pPoint.Y;


                    AcadText text = (AcadText)(block.AddText(txt, InsertPoint,
                        height));
                    text.Rotation = (Angle);
                   
                    idx = pFeature.Fields.FindField("CHARACTERWIDTH");
                    if (idx >= 0 && pFeature.get_Value(idx).ToString() != "")
                        text.ScaleFactor = System.Convert.ToDouble(pFeature.get_Value(idx)) / 100;

                    idx = pFeature.Fields.FindField("Italic");
                    if (idx >= 0 && pFeature.get_Value(idx).ToString() != "")
                        text.ObliqueAngle = System.Convert.ToDouble(pFeature.get_Value(idx));

                    idx = pFeature.Fields.FindField("FONTNAME");
                    if (idx >= 0 && pFeature.get_Value(idx).ToString() != "")
                        STyleName = pFeature.get_Value(idx).ToString(); ;

                    if (STyleName != "" && STyleName != "HT")
                    {
                        try
                        {
                            text.StyleName = STyleName;
                        }
                        catch
                        {
                            text.StyleName = "HT";
                        }
                    }
                    else
                        text.StyleName = "Standard";
                }
                else
                {
                    // Each child element is handled by geometry type: point geometry is treated as
                    // text and polyline geometry as a lightweight polyline inside the block; any
                    // other type is skipped.
                    for (int i = 0; i < pG.ElementCount; i++)
                    {
                        if (pG.get_Element(i).Geometry.GeometryType == esriGeometryType.esriGeometryPoint)
                        {
                            ITextElement pText = (ITextElement)pG.get_Element(i);
                            int idx = pFeature.Fields.FindField("angle");

                            double Angle;
                            if ((idx < 0) || (pFeature.get_Value(idx).ToString() == ""))
                            {
                                Angle = pText.Symbol.Angle * PAI / 180;
                            }
                            else
                            {
                                Angle = System.Convert.ToDouble(pFeature.get_Value(idx)) * PAI / 180;
                            }

                            string txt = pText.Symbol.Text;


                            double height; //设置高度
                            idx = pFeature.Fields.FindField("FONTSIZE");
                            if ((idx < 0) || (pFeature.get_Value(idx).ToString() == ""))
                            {
                                height = pText.Symbol.Size / 4;
                            }
                            else
                            {
                                height = System.Convert.ToDouble(pFeature.get_Value(idx));
                            }


                            // Each text keeps its own map position, so the block contents sit at
                            // their original coordinates.
                            pPoint = pG.get_Element(i).Geometry as IPoint;
                            InsertPoint[0] = pPoint.X;
                            InsertPoint[1] = pPoint.Y;


                            AcadText text = (AcadText)(block.AddText(txt, InsertPoint,
                                height));
                            text.Rotation = (Angle);

                            idx = pFeature.Fields.FindField("CHARACTERWIDTH");
                            if (idx >= 0 && pFeature.get_Value(idx).ToString() != "")
                                text.ScaleFactor = System.Convert.ToDouble(pFeature.get_Value(idx)) / 100;

                            idx = pFeature.Fields.FindField("Italic");
                            if (idx >= 0 && pFeature.get_Value(idx).ToString() != "")
                                text.ObliqueAngle = System.Convert.ToDouble(pFeature.get_Value(idx));

                            idx = pFeature.Fields.FindField("FONTNAME");
                            if (idx >= 0 && pFeature.get_Value(idx).ToString() != "")
                                STyleName = pFeature.get_Value(idx).ToString(); ;

                            if (STyleName != "" && STyleName != "HT")
                            {
                                try
                                {
                                    text.StyleName = STyleName;
                                }
                                catch
                                {
                                    text.StyleName = "HT";
                                }
                            }
                            else
                                text.StyleName = "Standard";

                        }
                        else  if (pG.get_Element(i).Geometry.GeometryType == esriGeometryType.esriGeometryPolyline)
                            {
                                IPolyline ppline = pG.get_Element(i).Geometry as IPolyline;
                                ISegmentCollection psegCol = new PolylineClass();

                                psegCol = ppline as ISegmentCollection;
                                // The vertex array holds X,Y pairs: the start of each segment plus
                                // the end of the last. With 3 segments it has 8 doubles, or 4
                                // vertices; arc segments contribute only their endpoints.
                                double[] points = new double[psegCol.SegmentCount * 2 + 2];
                                for (int j = 0; j < psegCol.SegmentCount; j++)
                                {
                                    points[j * 2] = psegCol.get_Segment(j).FromPoint.X;
                                    points[j * 2 + 1] = psegCol.get_Segment(j).FromPoint.Y;
                                }
                                points[psegCol.SegmentCount * 2] = psegCol.get_Segment(psegCol.SegmentCount-1).ToPoint.X;
                                points[psegCol.SegmentCount * 2+1] = psegCol.get_Segment(psegCol.SegmentCount-1).ToPoint.Y;
                                // Unlike in Do_L, no width, bulge or linetype is applied to
                                // polylines inside a block.
                                AcadLWPolyline pLinePolyline = block.AddLightWeightPolyline(points);

                            }
                        
                    }
                }

                // The reference is inserted at (0, 0, 0) with unit scale and no rotation. The
                // block contents keep their original coordinates relative to the block's origin
                // base point.
                dbBlockInsert[0] = 0;
                dbBlockInsert[1] = 0;
                dbBlockInsert[2] = 0;

                 // The OID name ties this reference to the block definition created above.
                 AcadBlockReference LinkBlock = m_tAcadDoc.ModelSpace.InsertBlock(dbBlockInsert, pFeature.OID.ToString(), 1, 1, 1, 0, null);
                 if (NeedExpXdata)
                 {
                     short[] typeCode = null;
                     object[] dataValue = null;
                     short[] NewtypeCode = null;
                     object[] NewdataValue = null;
                     int TranstypeCode = 0;

                     GetXdata(pFeature, fields, ref typeCode, ref dataValue);
                     for (int i = 0; i < typeCode.GetLength(0); i++)
                     {
                         if (typeCode[i] != 0 && dataValue[i]!=null)
                             TranstypeCode = TranstypeCode + 1;
                     }
                     NewtypeCode = new short[TranstypeCode];
                     NewdataValue = new object[TranstypeCode];
                     TranstypeCode = 0;
                     for (int i = 0; i < typeCode.GetLength(0); i++)
                     {
                         if (typeCode[i] != 0 && dataValue[i] != null)
                         {
                             NewtypeCode[TranstypeCode] = typeCode[i];
                             NewdataValue[TranstypeCode] = dataValue[i];
                             TranstypeCode = TranstypeCode + 1;
                         }
                     }


                     if (NewtypeCode.GetLength(0) == 0)
                         return;


                     // Extended data goes on the block reference in model space, not on the
                     // entities inside the block.
                     LinkBlock.SetXData(NewtypeCode, NewdataValue);
                 }
            }
        }
       

        /// <summary>
        /// Exports one polyline feature into model space; ShapeCopy supplies a clone, so the
        /// feature's own geometry is only read.
        /// </summary>
        private void Do_L(IFeature pFeature, string entityname, string []fields,bool NeedExpXdata)
        {
            IPolyline p = pFeature.ShapeCopy as IPolyline;
            ISegmentCollection pSegCollection = new PolylineClass();
            pSegCollection = p as ISegmentCollection;
            // An empty polyline adds nothing to the drawing.
            if (pSegCollection.SegmentCount == 0)
            {
                return;
            }
            ISegment pSeg = pSegCollection.get_Segment(0);
            IEllipticArc EArc = pSeg as IEllipticArc;
            ICircularArc CArc = pSeg as ICircularArc;
            // A polyline made of a single arc segment goes to Do_E or Do_C; any other polyline
            // is drawn part by part below.
            if (EArc != null && pSegCollection.SegmentCount == 1)
            {
                // The true flag, the feature and fields are passed on; drawing the arc and any
                // extended data are handled there.
                Do_E(EArc, true, pFeature, NeedExpXdata, fields);
                return;
            }
            else if (CArc != null && pSegCollection.SegmentCount == 1)
            {
                Do_C(CArc, true, pFeature,NeedExpXdata,fields);
                return;
            }
            else
            {
                IGeometryCollection PolylinePGeom = p as IGeometryCollection;
                // Each part of a multipart polyline becomes its own lightweight polyline, with its
                // own width, bulges, linetype, extended data and draw-order move.
                for (int j = 0; j < PolylinePGeom.GeometryCount;j++ )
                {
                    // Maps segment index to bulge for circular arc segments only; it is created
                    // per part, so indices restart at 0.
                    Hashtable PHash=new Hashtable();
                    short[] NewtypeCode=null;
                    object[] NewdataValue=null;

                    double[] points;
                    ISegmentCollection psegCol = new PolylineClass();

                    psegCol = PolylinePGeom.get_Geometry(j) as ISegmentCollection;
                    points = new double[psegCol.SegmentCount * 2 + 2];
                    for (int k = 0; k < psegCol.SegmentCount; k++)
                    {
                        points[k * 2] = psegCol.get_Segment(k).FromPoint.X;
                        points[k * 2 + 1] = psegCol.get_Segment(k).FromPoint.Y;
                    }
                    // Same vertex layout as in the block branch: N segments give N + 1 vertices,
                    // or 2N + 2 doubles.
                    points[psegCol.SegmentCount * 2] = psegCol.get_Segment(psegCol.SegmentCount - 1).ToPoint.X;
                    points[psegCol.SegmentCount * 2 + 1] = psegCol.get_Segment(psegCol.SegmentCount - 1).ToPoint.Y;
                    AcadLWPolyline pLinePolyline = ((IAcadModelSpace)m_tAcadDoc.ModelSpace).AddLightWeightPolyline(points);

                    for (int i = 0; i < psegCol.SegmentCount; i++)
                    {
                        ISegment pSegman = (ISegment)psegCol.get_Segment(i);
                        // Every segment gets the same start and end width, m_Lwidth.
                        pLinePolyline.SetWidth(i, m_Lwidth, m_Lwidth);
                        if (pSegman.GeometryType == esriGeometryType.esriGeometryCircularArc)
                        {
                            // Only circular arcs get a bulge; elliptic or Bezier segments stay
                            // straight between their endpoints.
                            double bulge = GetBulge(pSegman);
                            PHash.Add(i, bulge);
                        }
                    }
                    foreach (DictionaryEntry d in PHash)
                    {
                        // The bulge stored per segment is written to the vertex as GetBulge gave it.
                        pLinePolyline.SetBulge(Convert.ToInt32(d.Key), Convert.ToDouble(d.Value));
                        
                        // Update runs after each bulge assignment, so once per arc segment.
                        pLinePolyline.Update();
                    }
                    try
                    {
                        // entityname is used directly as the linetype name. AutoCAD throws if that
                        // linetype is not loaded in the drawing; the catch then falls back to
                        // ByLayer and logs the layer name and OID to m_BugList.
                        pLinePolyline.Linetype = entityname;
                    }
                    catch
                    {
                        pLinePolyline.Linetype = "ByLayer";
                        m_BugList.Add("图层为" + m_LayerChiName + ",OBJECTID为：" + pFeature.OID + "的实体,线性转化失败！，表comparison字段entityname");
                    }
                    if (NeedExpXdata)
                    {
                       
                        // GetXdata is called once per part, so every part of the feature carries
                        // the same extended data.
                        GetXdata(pFeature,fields, ref NewtypeCode, ref  NewdataValue);
                        int newPi=0;
                        // Same two-pass filter as in Do_A: count entries with a non-zero code and
                        // a non-null value, then copy them into exactly sized arrays.
                        for (int i = 0; i < NewtypeCode.GetLength(0); i++)
                        {
                            if (NewtypeCode[i] != 0 && NewdataValue[i] != null)
                                newPi = newPi + 1;
                        }
                        short[] NewtypeCode2 = new short[newPi];
                        object[] NewdataValue2 = new object[newPi];
                        newPi = 0;
                        for (int i = 0; i < NewtypeCode.GetLength(0); i++)
                        {
                            if (NewtypeCode[i] != 0 && NewdataValue[i] != null)
                            {
                                NewtypeCode2[newPi] = NewtypeCode[i];
                                NewdataValue2[newPi] = NewdataValue[i];
                                newPi = newPi + 1;
                            }
                        }

                 
                        // When no extended data is left after filtering, SetXData is not called;
                        // the draw-order step and later parts still follow.
                        if (NewtypeCode2.GetLength(0) != 0)
                            pLinePolyline.SetXData(NewtypeCode2, NewdataValue2);
                        
                    }
                    // Linetype generation makes the linetype pattern run continuously across
                    // vertices instead of restarting at each one.
                    pLinePolyline.LinetypeGeneration = true;

                    // Draw order in model space is kept in the ACAD_SORTENTS table of its
                    // extension dictionary.
                    AcadDictionary pDictionary = ((IAcadModelSpace)m_tAcadDoc.ModelSpace).GetExtensionDictionary();
                    AcadSortentsTable pSortTable;
                    try
                    {
                        // GetObject throws when the entry is missing; the catch then creates the
                        // sort table and fetches it again.
                        pSortTable = pDictionary.GetObject("ACAD_SORTENTS") as AcadSortentsTable;
                    }
                    catch
                    {
                        pDictionary.AddObject("ACAD_SORTENTS", "AcDbSortentsTable");
                        pSortTable = pDictionary.GetObject("ACAD_SORTENTS") as AcadSortentsTable;

                    }
                    // MoveToBottom takes an array of objects. Here it holds only the new polyline,
                    // which is placed beneath the entities already drawn.
                    AcadObject[] RectAllObject = new AcadObject[1];
                    RectAllObject[0] = m_tAcadDoc.ObjectIdToObject(pLinePolyline.ObjectID) as AcadObject;
                    pSortTable.MoveToBottom(RectAllObject);
                }
                return;

            }
      
        }
        private void Do_Index(IFeature pFeature, string entityname, string[] fields,bool NeedExpXdata)
        {

        }

    }
}
