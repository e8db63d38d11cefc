/*
 * Exports two kinds of data to an AutoCAD drawing: point features at the ends of lines that cross
 * a query geometry but lie outside it, and annotation features as text, multiline text or blocks.
 * ExpOutPoint selects the line features that intersect the geometry. It uses SQL to look up each
 * line's start and end point numbers in the matching point layer and sends each outside point to
 * ExpOutFeature, at most once per point number in a call. ExpOutFeature uses m_MainFieldName,
 * which ExpOutPoint sets first, to read the point's code. It maps that code through m_ComparisonDT
 * to a DWG layer, entity name and color, then calls Do_P to draw the point. Do_A_ReRang handles a
 * list of annotation items on its own, picking the output kind per item and optionally attaching
 * xdata.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DevExpress.XtraEditors;
using ZenroZo.Utility;
using ComStructEnumLib;
using ZenroZo.FrameWork;
using ZenroZo.DataExp;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;

namespace ZenroZo.DataExp
{
    partial class Exp2DwgClass1 : ExpFather
    {
        
        #region 输出点要素
        /// <summary>
        /// Exports the point features found at the ends of lines in pFeatureClass that intersect
        /// pGeometry, keeping only points disjoint from pGeometry. sdeLineName names the line
        /// layer, and the point layer name is derived from it.
        /// </summary>
        private void ExpOutPoint(IFeatureClass pFeatureClass, IGeometry pGeometry, string sdeLineName)
        {
            try
            {
                // The point feature class is fetched only when at least one line is selected. The
                // loop below runs only in that case, so it never sees a null class.
                IFeatureClass pointFeatureClass = null;
                IPoint pPoint1 = new PointClass();
                IFeature lineFeature, pointFeature;
                DataTable dt;
                // The geometry is used both as the spatial filter and, through this interface, to
                // test whether each end point lies outside it.
                IRelationalOperator pRel = (IRelationalOperator)pGeometry;
                // sqlwhere is a one-element array (splitting an empty string gives one empty
                // entry). Its first slot holds the point-number field name for each line.
                string[] fds_p=null,sqlwhere="".Split(",".ToCharArray());
                string sqlstr="",name="",endName="";
                string xFieldName,yFieldName,startNoFieldName,endNoFieldName;
                // -100 is the "nothing to export" marker for the start and end point IDs. It is
                // reset after every line.
                int startPointId=-100,endPointId=-100;
                // Collects the point numbers already exported in this call, so a point shared by
                // several crossing lines is written only once.
                List<string> pointnumarray = new List<string>();
                // Every occurrence of ComClass.LineLayerLag in the line layer name is replaced
                // with ComClass.PointLayerLag to get the point layer's SDE name.
                string sdePointName = sdeLineName.Replace(ComClass.LineLayerLag,ComClass.PointLayerLag);
                // The English layer name is shown in the progress text and passed to
                // ExpOutFeature, where it is matched against the shplayername column.
                string pointLayername = Chi2EngConversion.GetInstance.GetLayerCustomInfo(sdePointName, "LAYERENGNAME");
                // Records the point layer being exported in the shared LayerFullName field.
                LayerFullName = sdePointName;
                ISpatialFilter pSF = new SpatialFilterClass();
                //指定SpatialFilter        
                pSF.Geometry = pGeometry;
                pSF.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                // The same version clause is appended to the SQL queries below, so the spatial
                // selection and the point lookups see the same version of the data.
                pSF.WhereClause = Global.CurVersionWhereClause;

                //查询提取
                ISelectionSet pSOfFlagg = pFeatureClass.Select(pSF,
                    esriSelectionType.esriSelectionTypeSnapshot,
                    esriSelectionOption.esriSelectionOptionNormal, null);
                 if (pSOfFlagg.Count > 0)
                 {
                     this.m_frmProgress.SetStatus2("正在导出图层:" + pointLayername);
                     // The progress bar gets one step per selected line and is advanced at the top
                     // of each loop pass.
                     this.m_frmProgress.SetProg2MaxValue(pSOfFlagg.Count);
                     pointFeatureClass = Global.GetSDELayer(sdePointName).FeatureClass;
                     // The name of the point-code field comes from the system check table row with
                     // keyname POINTCODE for this database. It is lowercased, and ExpOutFeature
                     // reads each point's code through it.
                     m_MainFieldName = Global.GetFieldValue(m_SysCheckValueDT, "keyname='POINTCODE' and databaseid='" + this.m_DataBaseID + "'", "MVALUE").ToLower();
                     string fds = Chi2EngConversion.GetInstance.GetLayerCustomInfo(sdePointName, "FIELDINFO");
                     // FIELDINFO is a semicolon-separated field list, for example "A;B" gives
                     // ["A","B"]. It is passed on as the fields to write as xdata.
                     fds_p = fds.Split(";".ToCharArray());
                 }
                 IEnumIDs pEnumIDs = pSOfFlagg.IDs;
                 int index_p = pEnumIDs.Next();
                 // IEnumIDs.Next returns -1 once all selected IDs are used, which ends the loop.
                 while (index_p != -1)
                 {
                     this.m_frmProgress.UpdateBarValue(true);
                     // Lets the window repaint and process input between lines during a long
                     // export.
                     System.Windows.Forms.Application.DoEvents();

                     lineFeature = pFeatureClass.GetFeature(index_p);
                     // Field names are resolved on every pass. The coordinate and point-number
                     // fields come from the point layer, while the start and end number fields
                     // come from the line layer.
                     xFieldName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("X坐标", sdePointName);
                     yFieldName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("Y坐标", sdePointName);
                     startNoFieldName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", sdeLineName);
                     endNoFieldName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", sdeLineName);
                     sqlwhere[0] = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", sdePointName);
                     // The start and end point numbers are read from the line as strings. They
                     // become the lookup keys into the point layer.
                     name = lineFeature.get_Value(lineFeature.Fields.FindField(startNoFieldName)).ToString();
                     endName = lineFeature.get_Value(lineFeature.Fields.FindField(endNoFieldName)).ToString();
                     // A number already exported is skipped. A number whose point lies inside
                     // pGeometry is never added, so it is queried again for each line that
                     // references it.
                     if (!pointnumarray.Contains(name))
                     {
                         if (pointFeatureClass.FindField("objectid_1") != -1)
                         {
                             // When the point class has an objectid_1 field the query returns four
                             // columns (x, y, objectid_1, objectid), otherwise three (x, y,
                             // objectid). Single quotes in the number are doubled, for example
                             // 12'A becomes '12''A'.
                             sqlstr = "select " + xFieldName + "," + yFieldName + ",objectid_1,objectid from " + ComClass.SdeSeverPre + sdePointName + " where " + sqlwhere[0] + "='" + name.Replace("'", "''") + "' and " + Global.CurVersionWhereClause;
                         }
                         else
                         {
                             sqlstr = "select " + xFieldName + "," + yFieldName + ",objectid from " + ComClass.SdeSeverPre + sdePointName + " where " + sqlwhere[0] + "='" + name.Replace("'", "''") + "' and " + Global.CurVersionWhereClause;
                         }
                         // Only the first returned row is used when several points share the
                         // number.
                         dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(sqlstr); //根据关系型获取点要素
                         // With no matching point row, startPointId stays -100 and nothing is exported
                         // for this end.
                         if (dt.Rows.Count != 0)
                         {

                             // Column 0 holds xFieldName and column 1 holds yFieldName. Column 1 is written
                             // to X and column 0 to Y.
                             pPoint1.X = Convert.ToDouble(dt.Rows[0][1]);
                             pPoint1.Y = Convert.ToDouble(dt.Rows[0][0]);

                             // Only a point outside pGeometry is exported. A point inside is left
                             // to whatever exports the area itself.
                             if (pRel.Disjoint(pPoint1))
                             {
                                 // Column 2 is used as the feature ID when it is non-empty and not
                                 // "0". Otherwise column 3 is used, which the query returns only
                                 // when objectid_1 exists.
                                 if ((dt.Rows[0][2].ToString() != "") && (dt.Rows[0][2].ToString() != "0"))
                                 {
                                     startPointId = Convert.ToInt32(dt.Rows[0][2].ToString());
                                 }
                                 else
                                 {
                                     startPointId = Convert.ToInt32(dt.Rows[0][3].ToString());
                                 }
                                 // The number is recorded only after an outside point is found, so
                                 // the end-point check below skips a line whose start and end
                                 // numbers are the same.
                                 pointnumarray.Add(name);
                             }
                         }
                     }
                     // Same lookup as for the start point, now keyed on the end point number. The
                     // existing startPointId is left untouched.
                     if (!pointnumarray.Contains(endName))
                     {
                         if (pointFeatureClass.FindField("objectid_1") != -1)
                         {
                             sqlstr = "select " + xFieldName + "," + yFieldName + ",objectid_1,objectid from " + ComClass.SdeSeverPre + sdePointName + " where " + sqlwhere[0] + "='" + endName.Replace("'", "''") + "' and " + Global.CurVersionWhereClause;
                         }
                         else
                         {
                             sqlstr = "select " + xFieldName + "," + yFieldName + ",objectid from " + ComClass.SdeSeverPre + sdePointName + " where " + sqlwhere[0] + "='" + endName.Replace("'", "''") + "' and " + Global.CurVersionWhereClause;
                         }
                         dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(sqlstr); //根据关系型获取点要素
                         if (dt.Rows.Count != 0)
                         {

                             pPoint1.X = Convert.ToDouble(dt.Rows[0][1]);
                             pPoint1.Y = Convert.ToDouble(dt.Rows[0][0]);

                             if (pRel.Disjoint(pPoint1))
                             {
                                 if ((dt.Rows[0][2].ToString() != "") && (dt.Rows[0][2].ToString() != "0"))
                                 {
                                     endPointId = Convert.ToInt32(dt.Rows[0][2].ToString());
                                 }
                                 else
                                 {
                                     endPointId = Convert.ToInt32(dt.Rows[0][3].ToString());
                                 }
                                 pointnumarray.Add(endName);
                             }
                         }
                     }
                     // The ID from the SQL row is used to fetch the full point feature, which
                     // ExpOutFeature needs for its code field and attributes.
                     if (startPointId != -100)
                     {
                         pointFeature = pointFeatureClass.GetFeature(startPointId);
                         this.ExpOutFeature(pointFeature, pointLayername, fds_p);
                     }
                     if (endPointId != -100)
                     {
                         pointFeature = pointFeatureClass.GetFeature(endPointId);
                         this.ExpOutFeature(pointFeature, pointLayername, fds_p);
                     }
                     // Both IDs are reset so the next line cannot export these points again when
                     // its own lookups find nothing.
                     startPointId = -100;
                     endPointId = -100;
                     index_p = pEnumIDs.Next();
                 }

            }
            catch (Exception e)
            {
                // Any exception ends the export of this layer after a message box. Points already
                // written stay in the drawing.
                XtraMessageBox.Show(e.Message);
            }

        }
        #endregion
        /// <summary>
        /// Draws one point feature. The feature's code selects a row of m_ComparisonDT for this
        /// layer and database, and that row supplies the DWG layer, entity name and color.
        /// m_MainFieldName must already be set, as ExpOutPoint does, before this is called.
        /// </summary>
        private void ExpOutFeature(IFeature pFeature, string sdePointName, string[] fields)
        {
            // Any failure, such as a BLOCKCOLOR value that is not three comma-separated integers,
            // is swallowed, and the feature is skipped without notice.
            try
            {
                AcadAcCmColor acColor;
                AcadLayer acLayer;
                DataRow[] r1;
                string entityname = "";
                // The code value is kept in the shared m_CodeValue field as well as used in the
                // filter below.
                m_CodeValue = pFeature.get_Value(pFeature.Fields.FindField(m_MainFieldName)).ToString();
                DataTable dtc=m_ComparisonDT;
                // DataTable.Select filter on layer name, code and database ID. Single quotes in
                // the code are doubled so the filter expression still parses.
                r1 = dtc.Select("shplayername='" + sdePointName + "' and shpcode='" + this.m_CodeValue.Replace("'", "''") + "' and databaseid='" + this.m_DataBaseID + "'");
                // When no comparison row matches, nothing is drawn for this feature.
                if (r1.Length > 0)
                {
                    // AutoCAD's Layers.Add returns the named layer, creating it if needed. Making
                    // it active puts the entities drawn by Do_P on it.
                    acLayer = m_tAcadDoc.Layers.Add(r1[0]["dwglayername"].ToString());
                    m_tAcadDoc.ActiveLayer = acLayer;
                    entityname = r1[0]["entityname"].ToString(); ;
                    // The layer's color object is changed with SetRGB and then written back
                    // through TrueColor, so the layer takes the new color.
                    acColor = acLayer.TrueColor;
                    // An empty BLOCKCOLOR makes the layer white.
                    if (r1[0]["BLOCKCOLOR"].ToString() == "")
                    {
                        acLayer.color = AcColor.acWhite;
                    }
                    else
                    {
                        // BLOCKCOLOR holds "r,g,b", for example "0,128,255" gives red 0, green
                        // 128, blue 255.
                        string[] cColor = r1[0]["BLOCKCOLOR"].ToString().Split(",".ToCharArray());
                        int cr = Convert.ToInt32(cColor[0]);
                        int cg = Convert.ToInt32(cColor[1]);
                        int cb = Convert.ToInt32(cColor[2]);
                        acColor.SetRGB(cr, cg, cb);
                        acLayer.TrueColor = acColor;
                    }
                    // Do_P does the drawing for the chosen entity name, writing the listed fields
                    // as xdata when the base class flag asks for it.
                    Do_P(pFeature, entityname,fields, base.NeedExpXdata);
                }
                
            }
            catch
            {
            }
        }
        #region 常规制图注记输出
        /// <summary>
        /// Writes annotation features as AutoCAD entities according to each item's entityname: TEXT
        /// gives text or multiline text, and BLOCK gives a block named after the feature's OID.
        /// Text content is ShortName plus the 1-based position, for example ShortName "GX" and j =
        /// 0 give "GX1". Other entity names are ignored. The loop covers every item in the
        /// list.
        /// </summary>
        private void Do_A_ReRang(List<TextStruct> pFeatureTexts, string ShortName, string[] fields, bool NeedExpXdata)
        {

            // k is the 1-based position of the item, used in the generated text for the
            // single-text cases.
            for (int j = 0; j < pFeatureTexts.Count; j++)
            {
                IFeature pFeature = pFeatureTexts[j].AnnoFeature as IFeature;

                string entityname = pFeatureTexts[j].entityname;
                string k = (j + 1).ToString();
                bool is314 = false;
                IRgbColor pColor = new RgbColorClass();
                IPoint p;
                double[] position = new double[3];
                // Each item's feature is cast to an annotation feature, so every item must hold
                // one.
                IAnnotationFeature annoFeature = (IAnnotationFeature)pFeature;
                IElement pEle = annoFeature.Annotation;
                // pGroupEle is non-null only for group annotations. The BLOCK branch uses this to
                // draw every element instead of one text.
                IGroupElement pGroupEle = pEle as IGroupElement;
                ITextElement pTextEle;
                int Index;
                string pStrExp = "";
                double anRot = 0.0;
                string pStrName = "";
                double pdblSize = 0.0;
                AcadText pAcadText = null;
                short[] pShort = null;
                object[] pObject = null;
                short[] pNewShort;
                object[] pNewObject;
                IPolyline pline;
                ISegmentCollection pSegCol;
                double[] linePoints;
                AcadLWPolyline pAcadGeo;
                AcadBlockReference acadblock;
                // The entity name is compared in upper case, so "text" and "Text" both take the
                // TEXT branch.
                switch (entityname.ToUpper())
                {
                    case "TEXT"://Text

                        pTextEle = pEle as ITextElement;
                        Index = pFeature.Fields.FindField("angle");
                        // An "angle" field value is in degrees and is converted to radians.
                        // Without it, the symbol's own angle, also in degrees, is converted.
                        if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                        {
                            anRot = Convert.ToDouble(pFeature.get_Value(Index)) * PAI / 180;
                        }
                        else
                        {
                            anRot = pTextEle.Symbol.Angle * PAI / 180;
                        }
                        // When the angle, turned back to degrees, equals exactly 289, the text is
                        // drawn unrotated, centered on the position, with a 345-degree oblique
                        // angle (set below).
                        if (anRot * 180 / PAI == 289)
                        {
                            anRot = 0.0;
                            is314 = true;
                        }
                        pStrExp = ShortName + k;
                        pColor = pTextEle.Symbol.Color as IRgbColor;
                        // HSIZE gives the text height directly. Without it the symbol size is
                        // divided by 8, for example 16 gives 2.
                        Index = pFeature.Fields.FindField("HSIZE");
                        if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                        {
                            pdblSize = Convert.ToDouble(pFeature.get_Value(Index));
                        }
                        else
                        {
                            pdblSize = pTextEle.Symbol.Size / 8;
                        }
                        Index = pFeature.Fields.FindField("FONTNAME");
                        if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                        {
                            pStrName = pFeature.get_Value(Index).ToString();
                        }
                        // The insertion point is the annotation's point, or the start of its
                        // polyline when the geometry is a line. The z value stays 0.
                        p = pEle.Geometry as IPoint;
                        if (p == null)
                        {
                            IPolyline pl;
                            pl = pEle.Geometry as IPolyline;
                            position[0] = pl.FromPoint.X;
                            position[1] = pl.FromPoint.Y;
                        }
                        else
                        {
                            position[0] = p.X;
                            position[1] = p.Y;
                        }
                        // Text containing the paragraph code \P goes to multiline text. Since the
                        // text is ShortName plus a number, this happens only when ShortName
                        // contains it.
                        if (pStrExp.Contains("\\P") == false)
                        {
                            pAcadText = m_tAcadDoc.ModelSpace.AddText(pStrExp, position, pdblSize);
                            pAcadText.Rotation = anRot;
                            // With a non-left alignment AutoCAD places the text by
                            // TextAlignmentPoint, so that point is set to the same position to
                            // keep the text where it was added.
                            pAcadText.Alignment = AcAlignment.acAlignmentMiddleLeft;
                            pAcadText.TextAlignmentPoint = position;
                            if (is314)
                            {
                                pAcadText.Alignment = AcAlignment.acAlignmentMiddleCenter;
                                pAcadText.TextAlignmentPoint = position;
                                pAcadText.ObliqueAngle = 345.0 * PAI / 180;
                            }

                            Index = pFeature.Fields.FindField("CHARACTERWIDTH");
                            if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                            {
                                // CHARACTERWIDTH is treated as a percentage here, for example 80
                                // gives a width factor of 0.8, as in the BLOCK branch.
                                pAcadText.ScaleFactor = Convert.ToDouble(pFeature.get_Value(Index)) / 100;
                            }
                            // Whatever FONTNAME holds, single-line text ends with the Standard
                            // style on every path.
                            if (pStrName == "方正细等线简体")
                            {
                                try
                                {
                                    pAcadText.StyleName = "Standard";
                                }
                                catch
                                {
                                    pAcadText.StyleName = "Standard";
                                }
                            }
                            else
                            {
                                pAcadText.StyleName = "Standard";
                            }

                            #region 添加Xdata
                            if (NeedExpXdata)
                            {
                                // GetXdata fills parallel arrays of xdata type codes and values
                                // for the listed fields.
                                GetXdata(pFeature, fields, ref pShort, ref pObject);

                                int len = 0;
                                // The first pass counts usable entries (code not 0, value not
                                // null) and the second copies them into arrays of that exact size.
                                // For example, codes {1001, 0, 1000} with values {"A", "B", null}
                                // compact to {1001} and {"A"}.
                                for (int xx = 0; xx < pShort.GetLength(0); xx++)
                                {
                                    if (pShort[xx] != 0 && pObject[xx] != null)
                                    {
                                        len++;
                                    }
                                }

                                pNewShort = new short[len];
                                pNewObject = new object[len];

                                len = 0;
                                for (int jj = 0; jj < pShort.GetLength(0); jj++)
                                {
                                    if (pShort[jj] != 0 && pObject[jj] != null)
                                    {
                                        pNewShort[len] = pShort[jj];
                                        pNewObject[len] = pObject[jj];
                                        len++;
                                    }
                                }

                                // With no remaining xdata, no xdata is set and the loop moves on
                                // to the next item.
                                if (pNewShort.GetLength(0) == 0)
                                {
                                    continue;
                                }

                                // The compacted xdata is attached to the single-line text entity.
                                pAcadText.SetXData(pNewShort, pNewObject);
                            }
                            #endregion
                        }
                        else
                        {
                            AcadMText MText = null;
                            // The multiline text is given a fixed width of 128 drawing units and
                            // its height from pdblSize.
                            MText = m_tAcadDoc.ModelSpace.AddMText(position, 128, pStrExp);
                            MText.Rotation = anRot;
                            MText.Height = pdblSize;

                            // A FONTNAME other than empty or "HT" is tried as the text style name.
                            // If setting it fails, the style falls back to HT. An empty name or
                            // "HT" gives Standard.
                            if (pStrName != "" && pStrName != "HT")
                            {
                                try
                                {
                                    MText.StyleName = pStrName;
                                }
                                catch
                                {
                                    MText.StyleName = "HT";
                                }
                            }
                            else
                            {
                                MText.StyleName = "Standard";
                            }
                            #region 添加Xdata
                            if (NeedExpXdata)
                            {
                                // Same xdata compaction as for single-line text, attached to the
                                // multiline text.
                                GetXdata(pFeature, fields, ref pShort, ref pObject);

                                int len = 0;
                                for (int xx = 0; xx < pShort.GetLength(0); xx++)
                                {
                                    if (pShort[xx] != 0 && pObject[xx] != null)
                                    {
                                        len++;
                                    }
                                }

                                pNewShort = new short[len];
                                pNewObject = new object[len];

                                len = 0;
                                for (int jj = 0; jj < pShort.GetLength(0); jj++)
                                {
                                    if (pShort[jj] != 0 && pObject[jj] != null)
                                    {
                                        pNewShort[len] = pShort[jj];
                                        pNewObject[len] = pObject[jj];
                                        len++;
                                    }
                                }

                                if (pNewShort.GetLength(0) == 0)
                                {
                                    continue;
                                }
                                MText.SetXData(pNewShort, pNewObject);
                            }
                            #endregion
                        }
                        break;
                    // Builds a block definition holding the annotation's content and then inserts
                    // one reference to it.
                    case "BLOCK":
                        //Block
                        AcadBlock ablock;
                        double[] ppp = new double[3];
                        ppp[0] = 0;
                        ppp[1] = 0;
                        ppp[2] = 0;
                        // The block definition is named after the feature's OID and has its base
                        // point at the origin.
                        ablock = m_tAcadDoc.Blocks.Add(ppp, pFeature.OID.ToString());
                        if (pGroupEle == null)
                        {
                            pTextEle = pEle as ITextElement;
                            Index = pFeature.Fields.FindField("angle");
                            if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                            {
                                anRot = Convert.ToDouble(pFeature.get_Value(Index)) * PAI / 180;
                            }
                            else
                            {
                                anRot = pTextEle.Symbol.Angle * PAI / 180;
                            }
                            pStrExp = ShortName + k;
                            // Here FONTSIZE gives the height. Without it the symbol size is
                            // divided by 4, for example 16 gives 4.
                            Index = pFeature.Fields.FindField("FONTSIZE");
                            if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                            {
                                pdblSize = Convert.ToDouble(pFeature.get_Value(Index));
                            }
                            else
                            {
                                pdblSize = pTextEle.Symbol.Size / 4;
                            }
                            p = pEle.Geometry as IPoint;
                            // The single-element path reads the geometry as a point. Unlike the
                            // TEXT branch, it has no polyline fallback.
                            position[0] = p.X; position[1] = p.Y;
                            pAcadText = ablock.AddText(pStrExp, position, pdblSize);
                            pAcadText.Rotation = anRot;
                            Index = pFeature.Fields.FindField("CHARACTERWIDTH");
                            if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                            {
                                pAcadText.ScaleFactor = Convert.ToDouble(pFeature.get_Value(Index)) / 100;
                            }
                            // The Italic value is assigned to ObliqueAngle as stored, without the
                            // degree-to-radian conversion used for the rotation.
                            Index = pFeature.Fields.FindField("Italic");
                            if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                            {
                                pAcadText.ObliqueAngle = Convert.ToDouble(pFeature.get_Value(Index));
                            }
                            Index = pFeature.Fields.FindField("FONTNAME");
                            if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                            {
                                pStrName = pFeature.get_Value(Index).ToString();
                            }
                            // Same style choice as the multiline text: try FONTNAME, fall back to
                            // HT if that fails, and use Standard when the name is empty or "HT".
                            if (pStrName != "" && pStrName != "HT")
                            {
                                try
                                {
                                    pAcadText.StyleName = pStrName;
                                }
                                catch
                                {
                                    pAcadText.StyleName = "HT";
                                }
                            }
                            else
                            {
                                pAcadText.StyleName = "Standard";
                            }
                        }
                        else
                        {
                            // Point elements become texts and polyline elements become lightweight
                            // polylines in the block. Elements of any other geometry type are
                            // skipped.
                            for (int m = 0; m < pGroupEle.ElementCount; m++)
                            {
                                if (pGroupEle.get_Element(m).Geometry.GeometryType == esriGeometryType.esriGeometryPoint)
                                {
                                    pTextEle = pGroupEle.get_Element(m) as ITextElement;
                                    Index = pFeature.Fields.FindField("angle");
                                    if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                                    {
                                        anRot = Convert.ToDouble(pFeature.get_Value(Index)) * PAI / 180;
                                    }
                                    else
                                    {
                                        anRot = pTextEle.Symbol.Angle * PAI / 180;
                                    }
                                    // Group texts keep the symbol's own text, not ShortName plus
                                    // the item number.
                                    pStrExp = pTextEle.Symbol.Text;
                                    Index = pFeature.Fields.FindField("FONTSIZE");
                                    if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                                    {
                                        pdblSize = Convert.ToDouble(pFeature.get_Value(Index));
                                    }
                                    else
                                    {
                                        pdblSize = pTextEle.Symbol.Size / 4;
                                    }
                                    p = pGroupEle.get_Element(m).Geometry as IPoint;
                                    position[0] = p.X; position[1] = p.Y;
                                    pAcadText = ablock.AddText(pStrExp, position, pdblSize);
                                    pAcadText.Rotation = anRot;
                                    Index = pFeature.Fields.FindField("CHARACTERWIDTH");
                                    if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                                    {
                                        pAcadText.ScaleFactor = Convert.ToDouble(pFeature.get_Value(Index)) / 100;
                                    }
                                    Index = pFeature.Fields.FindField("Italic");
                                    if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                                    {
                                        pAcadText.ObliqueAngle = Convert.ToDouble(pFeature.get_Value(Index));
                                    }
                                    Index = pFeature.Fields.FindField("FONTNAME");
                                    if ((Index >= 0) && (pFeature.get_Value(Index).ToString() != ""))
                                    {
                                        pStrName = pFeature.get_Value(Index).ToString();
                                    }
                                    if (pStrName != "" && pStrName != "HT")
                                    {
                                        try
                                        {
                                            pAcadText.StyleName = pStrName;
                                        }
                                        catch
                                        {
                                            pAcadText.StyleName = "HT";
                                        }
                                    }
                                    else
                                    {
                                        pAcadText.StyleName = "Standard";
                                    }
                                }
                                else if (pGroupEle.get_Element(m).Geometry.GeometryType == esriGeometryType.esriGeometryPolyline)
                                {

                                    pline = pGroupEle.get_Element(m).Geometry as IPolyline;
                                    pSegCol = new ESRI.ArcGIS.Geometry.PolylineClass();
                                    pSegCol = pline as ISegmentCollection;
                                    // The array holds x,y pairs for every segment's start point
                                    // plus the last segment's end point. For example, 3 segments
                                    // give 8 values: starts at 0–5 and the final end point at 6–7.
                                    linePoints = new double[pSegCol.SegmentCount * 2 + 2];
                                    for (int i = 0; i < pSegCol.SegmentCount; i++)
                                    {
                                        linePoints[i * 2] = pSegCol.get_Segment(i).FromPoint.X;
                                        linePoints[i * 2 + 1] = pSegCol.get_Segment(i).FromPoint.Y;
                                    }
                                    // The last vertex comes from the final segment's ToPoint,
                                    // which the start-point loop does not cover.
                                    linePoints[pSegCol.SegmentCount * 2] = pSegCol.get_Segment(pSegCol.SegmentCount - 1).ToPoint.X;
                                    linePoints[pSegCol.SegmentCount * 2 + 1] = pSegCol.get_Segment(pSegCol.SegmentCount - 1).ToPoint.Y;
                                    pAcadGeo = ablock.AddLightWeightPolyline(linePoints);
                                }
                            }
                        }
                        // The block is inserted at (0,0,0) with unit scale and no rotation. Its
                        // content keeps its own coordinates, so it appears where the features
                        // are.
                        ppp[0] = 0;
                        ppp[1] = 0;
                        ppp[2] = 0;
                        acadblock = m_tAcadDoc.ModelSpace.InsertBlock(ppp, pFeature.OID.ToString(), 1, 1, 1, 0, null);
                        #region 添加Xdata
                        // Xdata is attached to the inserted block reference, not to the block
                        // definition.
                        if (NeedExpXdata)
                        {
                            GetXdata(pFeature, fields, ref pShort, ref pObject);

                            int len = 0;
                            for (int xx = 0; xx < pShort.GetLength(0); xx++)
                            {
                                if (pShort[xx] != 0 && pObject[xx] != null)
                                {
                                    len++;
                                }
                            }

                            pNewShort = new short[len];
                            pNewObject = new object[len];

                            len = 0;
                            for (int jj = 0; jj < pShort.GetLength(0); jj++)
                            {
                                if (pShort[jj] != 0 && pObject[jj] != null)
                                {
                                    pNewShort[len] = pShort[jj];
                                    pNewObject[len] = pObject[jj];
                                    len++;
                                }
                            }

                            // Here the continue skips only SetXData, because the block reference
                            // has already been inserted.
                            if (pNewShort.GetLength(0) == 0)
                            {
                                continue;
                            }

                            acadblock.SetXData(pNewShort, pNewObject);
                        }
                        #endregion
                        break;
                }
            }
        }
        #endregion
    }
}
