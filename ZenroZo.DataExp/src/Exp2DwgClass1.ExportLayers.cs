/*
 * Exports the features of a list of GIS layers into an AutoCAD drawing. Each feature's code is
 * looked up in a comparison table, which picks the drawing layer, the entity name and the colour;
 * the feature then goes to the drawing routine for its layer type. ExportData loads configuration,
 * opens the drawing, derives the drawing scale and builds one spatial filter from the output
 * region. It then reads each layer's features through a cursor taken from a region query or from
 * the layer's current selection. Instance fields such as m_CodeValue, m_DataBaseID,
 * m_MainFieldName, m_DwgScale and m_BugList carry state between layers and into the drawing
 * routines. At the end it can run extra passes, writes collected messages to a text file,
 * regenerates the drawing, and saves and closes it or leaves AutoCAD visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ZenroZo.Utility;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.SystemUI;


using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using ZenroZo.FrameWork;
using ComStructEnumLib;


namespace ZenroZo.DataExp
{
    partial class Exp2DwgClass1 : ExpFather
    {
        #region 导出数据
        /// <summary>
        /// An empty LayerList does nothing at all. Each entry is cast to IFeatureLayer. curProjName
        /// is used only to filter the UPDATEAREA layer. An empty expfilePath leaves the drawing
        /// open and sends messages to the default error file.
        /// </summary>
        public   override void ExportData(ArrayList LayerList, IGeometry OutputRegion, string expfilePath,string curProjName)//导出数据开始
        {
            if(LayerList.Count>0)
            {

            // Both checks return before the progress window or any lookup is created, so a failed
            // configuration load or drawing open leaves no window behind.
            if (LoadConfigInfo() == false) { return; }
            //load 对应表的 table                    
            if (OpenCAD(expfilePath) == false) { return; }
            IFeatureLayer templayer;
            // One filter serves every layer. Its geometry, field, search order and where clause
            // are set once below when a region is given; only SpatialRel changes per layer.
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            DataRow[] DataRows = null;
            string LayerSubName = null;
            string[] m_Temps = null;
            string shpcode;
            string shplayertype;
            string dwglayername;
            string dcilayertype;
            AcadLayer tAcadLayer;
            AcadAcCmColor tcr = null;

            string entityname;
            // Reused by every colour split below; each split replaces the array, so its first
            // three slots are never read.
            string[] m_Cors = new string[3];//dwg的背景颜色
            int r, g, b;

             string dgwViewVarNames = "USERR1";    //储存比例尺
             object scaleOjb = null;
            double[] m_TextXY = new double[2];

            // The main pipe database id decides which key names give a layer's code field,
            // supplies the index field for the UPDATEAREA filter, and is forced again for the
            // second pass.
            string databaseOID = Global.PipeDataBaseId;

            // A new progress window is made per call and owned by the main form, so it stays above
            // it while DoEvents keeps the UI responsive during the export.
            m_frmProgress = new frmProgress();
            
            m_frmProgress.Text = "数据导出";
            m_frmProgress.Owner = Global.SysMainFrm;
            m_frmProgress.Show();
            // The first bar counts layers; the second bar's maximum is reset for each layer to the
            // number of features that layer will read.
            this.m_frmProgress.SetProg1MaxValue(LayerList.Count);
            this.m_frmProgress.SetStatus1("正在导出数据");
            System.Windows.Forms.Application.DoEvents();
          
            // m_DwgScale starts from the drawing's USERR1 value doubled. Example: USERR1 = 1.0
            // gives 2.0; a database scale of 500 halves it back to 1.0, 2000 doubles it to 4.0,
            // and any other scale or an empty database id leaves 2.0.
            scaleOjb = m_tAcadDoc.GetVariable(dgwViewVarNames);
            m_DwgScale = Convert.ToDouble(scaleOjb) * 2;
            string m_BlockPath = System.Windows.Forms.Application.StartupPath +"\\todwg\\BLOCKS\\";
            // Fresh for each call with room for ten messages. Each unmatched or failed feature
            // adds one line, and a non-empty list is written to a text file near the end.
            m_BugList = new List<string>(10);

            // Only the first layer decides databaseid, and so the scale adjustment, even when
            // later layers come from other databases.
            IDataset pDataSet1 = LayerList[0] as IFeatureLayer as IDataset;
           // Only the first returned value of the UpdateAreaName setting is kept, upper-cased.
           // This lookup runs outside the main try block, so an empty result throws out of the
           // method.
           ArrayList Tempalalt = DbUtil.GetInstance.GetFieldValue("mValue", "select mValue from check_valueset where keyname='UpdateAreaName'");
           m_UpdateAreaName = Tempalalt[0].ToString().ToUpper();
          databaseid = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(
                    pDataSet1.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
            if (databaseid != "")
            {
                m_scale = double.Parse(Chi2EngConversion.GetInstance.GetSubBaseCustomInfo(databaseid, "DATABASESCALE"));
                // The parsed scale is compared as text, so only values printing exactly as 500 or
                // 2000 change the factor.
                if (m_scale.ToString() == "500")
                {
                    m_DwgScale = m_DwgScale/2;
                }
                else if (m_scale.ToString() == "2000")
                {
                    m_DwgScale = m_DwgScale * 2;
                }
            }
            // The region is made simple before it becomes the filter geometry. Without a region no
            // filter is applied, and each layer exports only its current selection.
            if (OutputRegion != null)
            {
                ((ITopologicalOperator2)OutputRegion).IsKnownSimple = false;
                ((ITopologicalOperator2)OutputRegion).Simplify();
                pSpatialFilter.Geometry = OutputRegion;
                pSpatialFilter.GeometryField = "SHAPE";
                pSpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
                pSpatialFilter.WhereClause = Global.CurVersionWhereClause;
            }
            //主要用来找到所对应的 ShpLayerTable 的数据和代码值
            if (ExpLaber)
            {
                // Runs once per call, before any layer is read, and only when labels are to be
                // exported.
                getLaberInfo();
            }
            #region 导出 数据

            // An exception outside the per-feature try ends the layer loop and the second pass and
            // shows its message. Control then falls through to the finishing steps, so the drawing
            // is still saved or shown.
            try
            {
                for (int m = 0; m < LayerList.Count; m++)
                {
                    #region
                    IFeatureCursor tFeatureCursor = null ;
                    ICursor tCursor = null;
                    templayer = LayerList[m] as IFeatureLayer;
                    IDataset pDataSet = (IDataset)templayer;
                    // The server prefix is removed and the name upper-cased. The same form of name
                    // is used for every per-layer lookup below and for the target list in the
                    // second pass.
                    LayerFullName = pDataSet.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "").Trim();
                    // The comparison rows (DataRows) are looked up afresh for each layer and each call:
                    // a code left from the previous layer or drawing would skip the lookup.
                    m_CodeValue = null;


                    // dwglayername serves two roles: it is the shplayername key into the
                    // comparison table and the layer name in messages. dcilayertype (P, L, A or R)
                    // picks the drawing branch. FIELDINFO split on ';' becomes m_Temps, passed to
                    // every drawing routine; for example "A;B" gives ["A","B"].
                    dwglayername =  Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                   string tdatabaseId  =Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                   shplayertype = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");
                    dcilayertype =Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName,"Type");
                    m_LayerChiName = dwglayername;
                    LayerSubName  = Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");
                    m_Temps = LayerSubName.Split(";".ToCharArray());
                  string DCIfieldname="";
                  // Main-database layers read the key POINTCODE for type P or LINECODE for L;
                  // other types look up an empty key name. A layer from another database reads
                  // CODE, but only when its database differs from the one set last; otherwise the
                  // previous m_MainFieldName stays. m_DataBaseID keeps its value across calls.
                  if (tdatabaseId == databaseOID)
                  {
                      m_DataBaseID = tdatabaseId;
                      if (dcilayertype == "P")
                      {
                          DCIfieldname = "POINTCODE";
                      }
                      else if (dcilayertype == "L")
                      {
                          DCIfieldname = "LINECODE";
                      }
                    m_MainFieldName= Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + DCIfieldname + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                  }
                  else if (tdatabaseId != m_DataBaseID)
                  {
                      m_DataBaseID = tdatabaseId;
                      DCIfieldname = "CODE";
                    m_MainFieldName = Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + DCIfieldname + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                  }
                  if (OutputRegion != null)
                  {
                      // Points must lie inside the region. Lines, polygons and annotation only
                      // need to touch it and may be clipped further down.
                      if (templayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                      {
                          pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;
                      }
                      else
                      {
                           pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                      }
                      // A snapshot selection fixes the rows before reading; its Count sizes the
                      // second progress bar.
                      ISelectionSet tSelect = templayer.FeatureClass.Select(pSpatialFilter, 
                          esriSelectionType.esriSelectionTypeSnapshot,
                        esriSelectionOption.esriSelectionOptionNormal, null);
                 
                   
                      // Non-recycling cursors are used here, so that the annotation features
                      // stored in tTextList stay distinct objects across NextFeature calls.
                      tSelect.Search(null, false, out tCursor);
                      tFeatureCursor = tCursor as IFeatureCursor;
                      m_frmProgress.SetStatus2( "正在导出图层:" + templayer.Name) ;
                      m_frmProgress.SetProg2MaxValue(tSelect.Count);
                      System.Windows.Forms.Application.DoEvents();
                  }
                  else
                  {
                      IFeatureSelection tF = (IFeatureSelection)templayer;
                      // With no region, a layer without selected features is skipped entirely,
                      // before any cursor or text list exists for it.
                      if (tF.SelectionSet.Count > 0)
                      {
                          tF.SelectionSet.Search(null, false, out tCursor);
                          tFeatureCursor = (IFeatureCursor)tCursor;
                      }
                      else
                      {
                          continue;
                      }
                      m_frmProgress.SetStatus2( "正在导出图层:" + templayer.Name) ;
                      m_frmProgress.SetProg2MaxValue(tF.SelectionSet.Count);
                      System.Windows.Forms.Application.DoEvents();
                      
                  }
                    // Made fresh for each layer. It gathers every annotation feature of this
                    // layer, for the rearranged text output after the feature loop.
                    List<TextStruct> tTextList = new List<TextStruct>();
                    if (tFeatureCursor != null)
                    {
                        IFeature pFeature = tFeatureCursor.NextFeature();
                        for (; pFeature != null; pFeature = tFeatureCursor.NextFeature())
                        {
                            #region 更新区外的弧段过滤
                            // For the update area layer, only features whose key field (that of the
                            // index 更新范围索引定位, whose value the project picker passes as
                            // curProjName) matches the current project are exported. Layers without
                            // that field export everything.
                            if (dwglayername.Trim().ToUpper() == "UPDATEAREA")//更新区外的弧段不导出
                            {
                                // Both values are trimmed before comparing. A null field value
                                // becomes an empty string, so such features are skipped unless
                                // curProjName is blank. If the index field is missing from the
                                // layer, every feature passes.
                                int tempaltcindex=pFeature.Fields.FindField(Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", databaseOID));
                                if (tempaltcindex!=-1)
                                {
                                    string tempaltstr = pFeature.get_Value(tempaltcindex).ToString().Trim();
                                    if (tempaltstr != curProjName.Trim())
                                    {
                                        continue;
                                    }
                                }
                            }
                            #endregion
                            #region
                            try
                            {
                                // The bar advances before the feature is handled, so failed
                                // features still count. Features skipped by the update-area test
                                // do not advance it.
                                this.m_frmProgress.UpdateBarValue(true);
                                System.Windows.Forms.Application.DoEvents();

                                // Without the code field, the code "0000" is used. Rows are first
                                // sought for this layer; if none exist, the '背景' rows of the same
                                // database are used. Their SHPLAYERTYPE comes from the geometry (P
                                // point, L polyline or line, R polygon), or is A for annotation
                                // layers. Other geometry types keep the empty result, and the
                                // feature is reported as unmatched.
                                if (pFeature.Fields.FindField(m_MainFieldName) == -1)
                                {
                                    shpcode = "0000";
                                    // Setting m_CodeValue here makes the change test below see no
                                    // change, so the fallback rows found in this branch are not
                                    // overwritten by the plain lookup.
                                    m_CodeValue = shpcode;
                                    DataRows = m_ComparisonDT.Select("shplayername='" +
                                         dwglayername + "' and shpcode='" + m_CodeValue + "'" +" and databaseid='"+m_DataBaseID+"'");
                                    if (DataRows.Length == 0)
                                    {
                                        if (templayer.FeatureClass.FeatureType != esriFeatureType.esriFTAnnotation)
                                        {
                                            if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPoint)
                                            {
                                                DataRows = m_ComparisonDT.Select("shplayername='背景' and  "+
                                                    " SHPLAYERTYPE='P' and shpcode='" + m_CodeValue + "'" + " and databaseid='" + m_DataBaseID + "'");
                                            }
                                            else if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPolyline ||
                                                pFeature.Shape.GeometryType == esriGeometryType.esriGeometryLine)
                                            {
                                                DataRows = m_ComparisonDT.Select("shplayername='背景' and  "+
                                                    " SHPLAYERTYPE='L' and shpcode='" + m_CodeValue + "'" + " and databaseid='" + m_DataBaseID + "'");
                                            }
                                            else if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPolygon)
                                            {
                                                DataRows = m_ComparisonDT.Select("shplayername='背景' and  " +
                                                    " SHPLAYERTYPE='R' and shpcode='" + m_CodeValue + "'" + " and databaseid='" + m_DataBaseID + "'");
                                            }
                                        }
                                        else
                                        {
                                            DataRows = m_ComparisonDT.Select("shplayername='背景' and  " +
                                                " SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "'" + " and databaseid='" + m_DataBaseID + "'");
                                        }
                                    }
                                }
                                else
                                {
                                    // A null value gives an empty code, which is looked up like
                                    // any other code. This path never falls back to the '背景' rows.
                                    shpcode = pFeature.get_Value(pFeature.Fields.FindField(m_MainFieldName)).ToString();
                                }
                                
                                // DataRows is looked up again only when the code differs from the
                                // previous feature's. m_CodeValue is reset to null for each layer,
                                // so the first feature of a layer always looks its rows up.
                                if (shpcode != m_CodeValue)
                                {
                                    // Example: codes 1001, 1001, 2002 in one layer trigger lookups
                                    // for the first and third features only; the second reuses the
                                    // rows already found.
                                    m_CodeValue = shpcode;

                                    DataRows = m_ComparisonDT.Select("shplayername='" + dwglayername + "' and "
                                        + "shpcode='" + m_CodeValue + "'" + " and databaseid='" + m_DataBaseID + "'");
                                }
                               
                                // Only the first matching row is used. Further rows with the same
                                // layer, code and database are ignored.
                                if (DataRows.Length > 0)
                                {
                                    // The drawing layer named by the row becomes the active layer,
                                    // so entities drawn by the calls that follow land on it. tcr
                                    // starts from that layer's current true colour and is changed
                                    // only when an r,g,b triple is given.
                                    tAcadLayer = m_tAcadDoc.Layers.Add(DataRows[0]["dwglayername"].ToString());
                                    m_tAcadDoc.ActiveLayer = tAcadLayer;
                                    tcr = tAcadLayer.TrueColor;
                                     entityname = DataRows[0]["entityname"].ToString();
                                   
                                   if (OutputRegion!=null)
                                   {
                                        // Clipping needs both a region and IsCutMap. The region
                                        // first takes the feature's spatial reference, so the
                                        // containment test and the intersection work in one
                                        // system. A shape that lies wholly inside is left
                                        // unchanged.
                                        if (IsCutMap)
                                        {
                                           OutputRegion.SpatialReference = pFeature.Shape.SpatialReference;
                                          if(((IRelationalOperator)OutputRegion).Contains(pFeature.Shape)==false)
                                          {
                                              OutputRegion.SpatialReference = pFeature.Shape.SpatialReference;
                                              ((ITopologicalOperator2)pFeature.Shape).IsKnownSimple = false;
                                              ((ITopologicalOperator2)pFeature.Shape).Simplify();
                                              ((ITopologicalOperator2)OutputRegion).IsKnownSimple = false;
                                              ((ITopologicalOperator2)OutputRegion).Simplify();
                                              IGeometry pgeo = null;
                                              // Polygons are intersected keeping area (2D); every
                                              // other shape keeps its linear part (1D).
                                              if (pFeature.Shape is IPolygon4)
                                              {
                                                  pgeo=((ITopologicalOperator2)pFeature.Shape).Intersect(OutputRegion, esriGeometryDimension.esriGeometry2Dimension);
                                              }
                                              else
                                              {
                                                  pgeo = ((ITopologicalOperator2)pFeature.Shape).Intersect(OutputRegion, esriGeometryDimension.esriGeometry1Dimension);
                                              }
                                                // The clipped shape replaces the feature's shape in
                                                // memory, for the drawing calls that follow. This
                                                // method does not store the feature.
                                                pFeature.Shape = pgeo;

                                          }
                                       }
                                        }
                                    // Each branch sets the layer colour from the row, then passes
                                    // the feature, entity name, m_Temps and NeedExpXdata to its
                                    // type's routine. A dcilayertype other than P, A, L or R
                                    // matches no case; the feature is then neither drawn nor
                                    // reported.
                                    switch (dcilayertype)
                                    {
                                        case "P":                                            
                                            #region
                                            // An empty colour gives white. A value that splits
                                            // into two, or into four or more, parts also gives
                                            // white. A non-numeric part throws, and the feature is
                                            // reported as failed.
                                            if (DataRows[0]["BLOCKCOLOR"].ToString() == "")
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                            else
                                            {
                                                // A single number is an AutoCAD colour index; a
                                                // value such as "255,0,0" gives r=255, g=0, b=0.
                                                m_Cors = DataRows[0]["BLOCKCOLOR"].ToString().Split(",".ToCharArray());
                                                if (m_Cors.Length == 1)
                                                {
                                                    // A single value is cast straight to the index
                                                    // colour; for example, "1" sets index 1.
                                                    tAcadLayer.color = (AcColor)Convert.ToInt32(DataRows[0]["BLOCKCOLOR"]);
                                                }
                                                else if (m_Cors.Length == 3)
                                                {
                                                    r = Convert.ToInt32(m_Cors[0]);
                                                    g = Convert.ToInt32(m_Cors[1]);
                                                    b = Convert.ToInt32(m_Cors[2]);
                                                    // The modified colour object must be assigned back
                                                    // to TrueColor for the layer to take it.
                                                    tcr.SetRGB(r, g, b);
                                                    tAcadLayer.TrueColor = tcr;
                                                }
                                                else
                                                {
                                                    tAcadLayer.color = AcColor.acWhite;//最后的颜色不采用这里的颜色				
                                                }
                                            }

                                            Do_P(pFeature, entityname, m_Temps,NeedExpXdata);
                                            if (ExpLaber)
                                            {
                                                // Labels get the layer's index colour, read after
                                                // the colour was set above. Only point and line
                                                // layers are labelled.
                                                Do_Laber(pFeature, m_PointFields, tAcadLayer.color,dcilayertype);
                                            }
                                            #endregion
                                            break;
                                        case "A":
                                            #region
                                            // Annotation layers take their colour from BLOCKCOLOR,
                                            // with the same rules as points.
                                            if (DataRows[0]["BLOCKCOLOR"].ToString() == "")
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                            else
                                            {
                                                m_Cors = DataRows[0]["BLOCKCOLOR"].ToString().Split(",".ToCharArray());
                                                if (m_Cors.Length == 1)
                                                {
                                                    tAcadLayer.color = (AcColor)Convert.ToInt32(DataRows[0]["BLOCKCOLOR"]);
                                                }
                                                else if (m_Cors.Length == 3)
                                                {
                                                    r = Convert.ToInt32(m_Cors[0]);
                                                    g = Convert.ToInt32(m_Cors[1]);
                                                    b = Convert.ToInt32(m_Cors[2]);
                                                    tcr.SetRGB(r, g, b);
                                                    tAcadLayer.TrueColor = tcr;
                                                }
                                                else
                                                {
                                                    tAcadLayer.color = AcColor.acWhite;//最后的颜色不采用这里的颜色				
                                                }
                                            }
                                            // Annotation text is only collected for layer-wide
                                            // rearranging. It is drawn immediately when
                                            // rearranging is off, or when the layer name lacks
                                            // the AnnoSign value.
                                            IAnnotationFeature tAnnoFeature1 = pFeature as IAnnotationFeature;
                                            // If the annotation element's geometry is not a point,
                                            // annoPoint is null; reading X then throws, and the
                                            // feature is reported as failed instead of drawn.
                                            IElement tAnno = tAnnoFeature1.Annotation;
                                            IPoint annoPoint = tAnno.Geometry as IPoint;
                                            TextStruct tTextStrut = new TextStruct();
                                            tTextStrut.AnnoFeature = pFeature;
                                            tTextStrut.TheX = annoPoint.X;
                                            tTextStrut.TheY = annoPoint.Y;
                                            tTextStrut.entityname = entityname;
                                            tTextList.Add(tTextStrut);

                                            string tSvalue = OperateSysValueSetClass.get_SysValueSet("AnnoSign").ToUpper();

                                            if (!FrmLayerConfig2.IsReRang || !LayerFullName.Contains(tSvalue))
                                            {
                                                // When this runs, the feature is drawn at once; its
                                                // entry in tTextList is then simply not used after
                                                // the loop.
                                                Do_A(pFeature, entityname, m_Temps,NeedExpXdata);
                                            }
                                            
                                            #endregion
                                            break;
                                        case "L":
                                            #region
                                            try
                                            {
                                                // A missing, empty or non-numeric lwidth gives width
                                                // 0 instead of failing the feature.
                                                m_Lwidth = System.Convert.ToDouble(DataRows[0]["lwidth"]);
                                            }
                                            catch
                                            {
                                                m_Lwidth = 0;
                                            }
                                            // Line layers take their colour from LINECOLOR.
                                            if (DataRows[0]["LINECOLOR"].ToString() == "")
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                            else
                                            {
                                                m_Cors = DataRows[0]["LINECOLOR"].ToString().Split(",".ToCharArray());
                                                if (m_Cors.Length == 1)
                                                {
                                                    tAcadLayer.color = (AcColor)Convert.ToInt32(DataRows[0]["LINECOLOR"]);
                                                }
                                                else if (m_Cors.Length == 3)
                                                {
                                                    r = Convert.ToInt32(m_Cors[0]);
                                                    g = Convert.ToInt32(m_Cors[1]);
                                                    b = Convert.ToInt32(m_Cors[2]);                                                    
                                                    tcr.SetRGB(r, g, b);
                                                    tAcadLayer.TrueColor = tcr;
                                                }
                                                else
                                                {
                                                    tAcadLayer.color = AcColor.acWhite;//最后的颜色不采用这里的颜色				
                                                }
                                            }
                                            Do_L(pFeature, entityname, m_Temps,NeedExpXdata);
                                            if (ExpLaber)
                                            {
                                                Do_Laber(pFeature, m_LineFields, tAcadLayer.color,dcilayertype);
                                            }
                                            #endregion
                                            break;
                                        case "R":
                                            #region
                                          // ISHATCH is compared case-insensitively with TRUE. It
                                          // picks HATCHCOLOR over LINECOLOR and is passed
                                          // unchanged to Do_R.
                                          string tempalt= Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "ISHATCH");//是否是填充
                                           if (tempalt.ToUpper() == "TRUE")
                                           {
                                               //真颜色
                                               if (DataRows[0]["HATCHCOLOR"].ToString() == "")
                                               {
                                                   tAcadLayer.color = AcColor.acWhite;
                                               }
                                               else
                                               {
                                                   m_Cors = DataRows[0]["HATCHCOLOR"].ToString().Split(",".ToCharArray());
                                                   if (m_Cors.Length == 1)
                                                   {
                                                       tAcadLayer.color = (AcColor)Convert.ToInt32(DataRows[0]["HATCHCOLOR"]);
                                                   }
                                                   else if (m_Cors.Length == 3)
                                                   {
                                                       r = Convert.ToInt32(m_Cors[0]);
                                                       g = Convert.ToInt32(m_Cors[1]);
                                                       b = Convert.ToInt32(m_Cors[2]);
                                                       tcr.SetRGB(r, g, b);
                                                       tAcadLayer.TrueColor = tcr;
                                                   }
                                                   else
                                                   {
                                                       tAcadLayer.color = AcColor.acWhite;//最后的颜色不采用这里的颜色				
                                                   }
                                               }
                                           }
                                           else
                                           {
                                                if (DataRows[0]["LINECOLOR"].ToString() == "")
                                                {
                                                    tAcadLayer.color = AcColor.acWhite;
                                                }
                                                else
                                                {
                                                    m_Cors = DataRows[0]["LINECOLOR"].ToString().Split(",".ToCharArray());
                                                    if (m_Cors.Length == 1)
                                                    {
                                                        tAcadLayer.color = (AcColor)Convert.ToInt32(DataRows[0]["LINECOLOR"]);
                                                    }
                                                    else if (m_Cors.Length == 3)
                                                    {
                                                        r = Convert.ToInt32(m_Cors[0]);
                                                        g = Convert.ToInt32(m_Cors[1]);
                                                        b = Convert.ToInt32(m_Cors[2]);
                                                        tcr.SetRGB(r, g, b);
                                                        tAcadLayer.TrueColor = tcr;
                                                    }
                                                    else
                                                    {
                                                        tAcadLayer.color = AcColor.acWhite;//最后的颜色不采用这里的颜色				
                                                    }
                                                }
                                           }
                                            Do_R(pFeature, entityname, m_Temps, NeedExpXdata,tempalt);
                                            #endregion
                                            break;
                                    }
                                }
                                else
                                {
                                    // A feature whose code has no matching rows is not drawn. It
                                    // is reported by layer name and OID.
                                    m_BugList.Add("图层为" + m_LayerChiName + ",OBJECTID为：" + pFeature.OID + "的实体（配置标中，未找到相应编码）！");
                                }
                            }
                            catch
                            {
                                // Any exception in the lookup, clipping, colour or drawing steps
                                // is caught per feature, so one bad feature does not stop the rest
                                // of the layer.
                                m_BugList.Add("图层为" + m_LayerChiName + ",OBJECTID为：" + pFeature.OID + "的实体转化失败！");
                                continue;
                            }
                            #endregion
                        }
                        #region 输出文字                  
                        try {
                            string svalue = OperateSysValueSetClass.get_SysValueSet("AnnoSign").ToUpper();
                        // Rearranged text runs only when rearranging is on and the full layer name
                        // contains the AnnoSign value, which are exactly the layers whose
                        // annotation was held back in the loop. Any exception here is swallowed
                        // with no message, so the layer's text is then silently missing.
                        if (FrmLayerConfig2.IsReRang && LayerFullName.Contains(svalue))
                        {
                            if (tTextList.Count > 0)
                            {
                                tTextList.Sort(new TextStructComparerLeftToRight());
                                // shplayertype is the pipe kind code read for this layer.
                                Do_A_ReRang(tTextList, shplayertype, m_Temps, NeedExpXdata);
                            }
                        }
                        }
                            catch { }
                        #endregion
                    }
                 if (tFeatureCursor != null)
                        {
                            // Cursors are released for each layer so COM cursors do not pile up
                            // over a long list. Layers skipped earlier never opened one.
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(tFeatureCursor);
                            if (tCursor != null)
                            {
                                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(tCursor);
                            }
                        }
                    #endregion
                }
                #region 输出过渡绿化

                // A second pass exports points for the pipe line layers listed as targets in
                // check_pipelayerconver, always against the main pipe database.
                if (ExpUpdateGX)
                {
                    // TAGETLAYER values are matched exactly, case-sensitively, against the
                    // upper-cased full names built below.
                    DataTable dt = (DataTable)DbUtil.GetInstance.GetDBTable("select TAGETLAYER from check_pipelayerconver");
                    List<string> targetayerList = new List<string>(dt.Rows.Count);
                    foreach (DataRow dr in dt.Rows)
                    {
                        targetayerList.Add(dr["TAGETLAYER"].ToString());

                    }
                    // Leaves m_DataBaseID at the main id, which the next call's database
                    // comparison then starts from.
                    m_DataBaseID = databaseOID;
                    for (int m = 0; m < LayerList.Count; m++)
                    {
                         templayer = LayerList[m] as IFeatureLayer;                        
                         IDataset pDataSet = (IDataset)templayer;
                        LayerFullName = pDataSet.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "").Trim();
                        if ((targetayerList.Contains(LayerFullName)) && Chi2EngConversion.GetInstance.isPipeLine(LayerFullName))
                        {
                            // ExpOutPoint gets the same region, which may be null.
                            ExpOutPoint(templayer.FeatureClass, OutputRegion, LayerFullName);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
            #endregion
            if (OutputRegion != null&&ExpElementLaber)
            {
                // Map elements are exported only when a region was given and ExpElementLaber is
                // set.
                ExpElement(OutputRegion);
            }

            if (IsTS == true)//远程出图后 则加上出图的里面信息
            {
                // Example: "D:\out\map1.dwg" becomes "map1.dwg", then "map1". That name goes with
                // the region to AddDecorative.
                string m_FielName = expfilePath.Remove(0, expfilePath.LastIndexOf("\\") + 1);
                m_FielName = m_FielName.Remove(m_FielName.LastIndexOf("."));
                AddDecorative(OutputRegion, m_FielName);
            }

            m_frmProgress.Hide();
            m_frmProgress.Close();
            AlsaRel.Manger.AddLogInfo("进行DWG格式输出");
            System.Windows.Forms.Application.DoEvents();
            #region 过滤 错误信息
            System.Windows.Forms.Application.DoEvents();
            // The error file is written when any message was collected.
            if (m_BugList.Count > 0)
            {
                string[] strarray = new string[m_BugList.Count];
                m_BugList.CopyTo(strarray);
                string expBugFilePath = "";
                if (expfilePath == "")
                {
                    // With no output path, the messages go to the fixed file under the todwg
                    // folder of the startup path.
                    expBugFilePath = System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt";
                }
                else
                {
                    // TrimEnd strips any trailing 'd', 'w' and 'g' characters, not the word. For
                    // example, "D:\out\map1.dwg" becomes "D:\out\map1." and then
                    // "D:\out\map1.txt".
                    expBugFilePath = expfilePath.TrimEnd("dwg".ToCharArray()) + "txt";
                }
                // The fixed file is created empty if absent, and copied to the target only when
                // the target does not yet exist. WriteAllLines then replaces the target's content
                // in either case, in the gb2312 encoding.
                if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt") == false)
                {
                    System.IO.File.CreateText(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt").Close();
                }
                bool IsDone = false;
                if (System.IO.File.Exists(expBugFilePath) == false)
                {
                    IsDone = true;
                    System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt", expBugFilePath, true);
                }
                System.IO.File.WriteAllLines(expBugFilePath, strarray, Encoding.GetEncoding("gb2312"));
            }
            #endregion
            System.Windows.Forms.Application.DoEvents();
            // Characters 13 and 10 are carriage return and line feed. They end each command sent
            // as text: "re" then an extra Enter, then "zoom" with option "e" to show the drawing's
            // extents.
            char braetchar = Convert.ToChar(13);//以下的这段代码是 添加回车符的
            char thechar = Convert.ToChar(10);
            string enterstr = braetchar.ToString() + thechar.ToString();
            m_tAcadDoc.SendCommand("re" + braetchar);//经过上面
            m_tAcadDoc.SendCommand(enterstr);
            m_tAcadDoc.SendCommand("zoom" + braetchar + "e" + braetchar);//缩放到图
            // All viewports are regenerated after the zoom, so the entities added above are
            // displayed.
            m_tAcadDoc.Regen(AcRegenType.acAllViewports);
            // With no output path, the drawing stays open and AutoCAD is shown. Otherwise the
            // drawing is saved and closed without a second save. AutoCAD quits only for the last
            // drawing of a batch, or when an all-drawings run has one drawing; in other cases it
            // is hidden for the next export.
            if (expfilePath == "")
            {
                m_clAcadApp.Visible = true;
            }
            else
            {
                m_tAcadDoc.Save();
                m_tAcadDoc.Close(false, m_tAcadDoc.Path);
                if (m_DwgType == DwgType.LastDwg || (m_DwgType == DwgType.AllDwg && m_TFDwgCount == 1))
                {
                    m_clAcadApp.Quit();
                }
                else
                {
                    m_clAcadApp.Visible = false;
                }
            }
            }
        }//导出数据结束

        #endregion
    }
}
