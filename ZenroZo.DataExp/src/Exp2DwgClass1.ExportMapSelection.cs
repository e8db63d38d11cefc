/*
 * Exports the features selected on the map into an AutoCAD drawing, keeping only those whose
 * layers are in LayerList. After loading configuration and opening the drawing, it sorts the
 * selection into point, line and special-layer lists. It adds nodes found through GetPointFeature
 * for the selected lines, and lines found through GetLineFeature for the points, then writes each
 * list in turn. For each feature a code value is matched against m_ComparisonDT to pick the DWG
 * layer, entity name and colour before Do_P or Do_L draws it, and unmatched features are collected
 * in m_BugList. The fields m_DataBaseID, m_MainFieldName and m_CodeValue carry over from one
 * feature to the next, so the loops rely on running in this order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;


using System.IO;
using System.Data;
using ComStructEnumLib;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Controls;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using ZenroZo.FrameWork;
using ZenroZo.Utility;


namespace ZenroZo.DataExp
{
    partial class Exp2DwgClass1:ExpFather
    {
        #region 数据导出到Dwg格式

        /// <summary>
        /// 数据导出到Dwg格式
        /// </summary>
        /// <param name="pMapControlDefault">当前地图</param>
 
        public override void ExportData2(ArrayList LayerList, string expfilePath, string curProjName, IMapControlDefault pMapControlDefault)
        {
            // The three early exits run before the progress form is created, so returning here
            // leaves nothing open; OpenCAD must succeed before m_tAcadDoc is touched further down.
            if (LayerList.Count <= 0)//若无要导出数据,直接退出
            {
                return;
            }
            if (!LoadConfigInfo())//加载编码辅助表信息，生成DataSet
            {
                return;
            }
            if (!OpenCAD(expfilePath))
            {
                return;
            }

            // A selected feature can land in more than one of these lists, since each test below
            // is independent. For example, a point feature whose class name contains both POINT
            // and XFZ goes into SelectFeatures and also into SelectText1Features.
            List<IFeature> SelectFeatures = new List<IFeature>();//点图层集合
            List<IFeature> SelectLineFeatures = new List<IFeature>();//线图层集合
            List<IFeature> SelectTextFeatures = new List<IFeature>();
            List<IFeature> SelectText1Features = new List<IFeature>();
            List<IFeature> pQueryFeatures = new List<IFeature>();//重载要素集合
            List<IFeature> pQueryExtFeatures = new List<IFeature>();

            // These lookup variables live outside all three export loops, so a row found for one
            // feature stays available to the next one until the code or layer changes.
            DataRow[] myFindRow = null;
            string layerKindCode = "";
            string entityname;  //图元名称:变量
            string myCoding;
            string lastLookupLayer = "";
            string[] LabelFields = null;
            // Reused for every colour split below, not only for block colours: it holds the
            // comma-separated parts of BLOCKCOLOR or LINECOLOR.
            string[] editBlockRotationDelta = new string[3];
            string PipeDataBaseId = ZenroZo.FrameWork.Global.PipeDataBaseId;
            m_frmProgress = new ZenroZo.Utility.frmProgress();
            m_frmProgress.Text= "数据导出";
            m_frmProgress.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            m_frmProgress.Show();
            m_frmProgress.SetProg1MaxValue(3);
            m_frmProgress.SetStatus1("正在导出数据");
            Application.DoEvents();

            //根据图面标准，图例尺寸为5mmx5mm；图面字串高度为4.4mm，图面字高2.5mm；设置图例和字高调整系数
            string S = "USERR1";

            // USERR1 is read from the drawing that OpenCAD opened, so this line depends on OpenCAD
            // having succeeded.
            object dwgscale = m_tAcadDoc.GetVariable(S);
            //背景图数据重置比例尺
            //第一版按表示层比例尺加密：加密两倍
            m_DwgScale = Convert.ToDouble(dwgscale) * 2;

            m_BugList = new List<string>(10);

            // Only the first layer in LayerList is used to derive the database id and scale, so
            // all listed layers are treated as sharing that first layer's scale.
            IDataset pEnumDataset = (LayerList[0] as IFeatureLayer) as IDataset;
            // Expects check_valueset to return at least one UpdateAreaName row; an empty result
            // makes resultSet[0] throw before any feature is read.
            ArrayList resultSet = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("mValue", "select mValue from check_valueset where keyname='UpdateAreaName'");
            m_UpdateAreaName = resultSet[0].ToString().ToUpper();
            databaseid = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(pEnumDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
            // When the first layer's name maps to no database id, the scale read and the 500/2000
            // adjustments are skipped and m_DwgScale stays at twice USERR1.
            if (databaseid != "")
            {
                // m_scale is parsed from the DATABASESCALE text and then compared as a string, so
                // a stored value of 500 prints as "500" and matches.
                m_scale = double.Parse(ZenroZo.Utility.Chi2EngConversion.GetInstance.GetSubBaseCustomInfo(databaseid, "DATABASESCALE"));
                //当图为500和2000，调整比例尺
                if (m_scale.ToString() == "500")
                {
                    m_DwgScale = m_DwgScale / 2;
                }
                else if (m_scale.ToString() == "2000")
                {
                    m_DwgScale = m_DwgScale * 2;
                }
            }
            // Runs once, before any Do_Laber call in the loops below, and only when label export
            // is switched on.
            if (ExpLaber) getLaberInfo();
            pFeatureSelection = pMapControlDefault.Map.FeatureSelection;
            // Walks the map's whole feature selection, not only the layers in LayerList; IsExsit
            // filters it. AllFields is set so each returned feature carries its attribute fields,
            // which the code-field reads below need.
            IEnumFeature pEu_Feature = (IEnumFeature)pFeatureSelection;
            ((IEnumFeatureSetup)pEu_Feature).AllFields = true;

            pEu_Feature.Reset();
            IFeature pFeature = pEu_Feature.Next();
            while (pFeature != null)
            {
                if (IsExsit(LayerList, pFeature))//数据是否在参数输入层集中
                {
                    // A polyline is treated as a pipe line only when its class name also contains
                    // LINE, and a point only when its class name contains POINT. Features of other
                    // geometry or naming are exported only through SelectText1Features, if at all.
                    if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolyline && ((pFeature.Class as IDataset).Name).ToUpper().Contains("LINE"))
                        SelectLineFeatures.Add(pFeature);
                    if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPoint && ((pFeature.Class as IDataset).Name).ToUpper().Contains("POINT"))
                        SelectFeatures.Add(pFeature);
                    if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolygon)
                        SelectTextFeatures.Add(pFeature);
                    // Class names containing LRCL, RANP or XFZ are gathered here whatever their
                    // geometry. The third export loop later chooses point or line handling by the
                    // layer's configured Type.
                    if ((pFeature.Class as IDataset).Name.ToUpper().Contains("LRCL")||(pFeature.Class as IDataset).Name.ToUpper().Contains("RANP")||(pFeature.Class as IDataset).Name.ToUpper().Contains("XFZ"))
                        SelectText1Features.Add(pFeature);
                }

                pFeature = pEu_Feature.Next();
            }

            List<TextStruct> textStructs = new List<TextStruct>();
            m_frmProgress.SetStatus2("正在导出图层:正在导出管点" );
            m_frmProgress.SetProg2MaxValue(SelectFeatures.Count);
            Application.DoEvents();
            // For each selected line, connected nodes are added to SelectFeatures so that the
            // point export draws the line's end nodes even when only the line was selected. Start
            // nodes are looked up first, then end nodes.
            foreach (IFeature pfea in SelectLineFeatures)
            {
                m_frmProgress.UpdateBarValue(true);
                Application.DoEvents();
                pQueryExtFeatures = new List<IFeature>();

                pQueryFeatures = new List<IFeature>();
                //查找是否压盖其他结点集符号
                pQueryFeatures = (from feature in SelectFeatures
                                  where (((IRelationalOperator)feature.ShapeCopy.Envelope).Contains(pfea.Extent) &&
                                         ((IArea)feature.ShapeCopy.Envelope).Area > ((IArea)pfea.Extent).Area)
                                  select feature).ToList();

                if (pQueryFeatures.Count <= 0)//未与其他点重载,添加备选组点参数
                {
                    
                    // GetPointFeature is given the start-node field name here and the end-node
                    // field name further down. The same call is used for both ends, with only this
                    // argument changing.
                    pQueryExtFeatures = GetPointFeature(pfea, pMapControlDefault, "起点点号");
                    foreach (IFeature YwPtFea in pQueryExtFeatures)
                    {
                        // A node already in the list, such as one shared by two selected lines,
                        // is not added again.
                        if (!SelectFeatures.Any(f => f.OID == YwPtFea.OID && (f.Class as IDataset).Name == (YwPtFea.Class as IDataset).Name))
                            SelectFeatures.Add(YwPtFea);
                    }
                    
                }

                // The query is repeated after the start nodes have been added, so a start node
                // just appended can itself satisfy the test and stop the end-node lookup for this
                // line.
                pQueryFeatures = (from feature in SelectFeatures
                                  where (((IRelationalOperator)feature.ShapeCopy.Envelope).Contains(pfea.Extent) &&
                                         ((IArea)feature.ShapeCopy.Envelope).Area > ((IArea)pfea.Extent).Area)
                                  select feature).ToList();

                if (pQueryFeatures.Count <= 0)//未与其他点重载,添加备选组点参数
                {
                    pQueryExtFeatures = GetPointFeature(pfea, pMapControlDefault, "终点点号");

                    foreach (IFeature YwPtFea in pQueryExtFeatures)
                    {
                        if (!SelectFeatures.Any(f => f.OID == YwPtFea.OID && (f.Class as IDataset).Name == (YwPtFea.Class as IDataset).Name))
                            SelectFeatures.Add(YwPtFea);
                    }
                }
            }

            // Point export. For each node, the code field name is resolved, its code value is
            // matched against m_ComparisonDT, and then the configured block is drawn with its
            // layer and colour.
            foreach (IFeature pfea in SelectFeatures)//点符号
            {
                // LayerFullName is a field, so after the loops it holds the name of the last
                // feature processed; the annotation step at the end reads it.
                LayerFullName = (pfea.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "").Trim();
                string layerEngName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                string FeatureDatabaseID = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                layerKindCode = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");

                #region 标识其是点还是线

                string LayerTypePnt = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");

                #endregion

                #region 判断属性表字段值

                m_LayerChiName = layerEngName;
                m_frmProgress.UpdateBarValue(true);
                Application.DoEvents();
                // FIELDINFO is split on ';' into the field list handed to Do_P for this feature.
                LabelFields = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO").Split(";".ToCharArray());
                //判断表中是否有成果代码字段，并判断简称
                string FeatureFieldName = "";
                


                // For the pipe database, the code field is chosen by layer type (POINTCODE for P,
                // LINECODE for L) and fetched again for every feature. Other databases use the
                // CODE key and refresh m_MainFieldName only when the database id changes from the
                // previous feature's.
                if (FeatureDatabaseID ==PipeDataBaseId )
                {
                    m_DataBaseID = FeatureDatabaseID;

                    if(LayerTypePnt=="P")//点
                    {
                        FeatureFieldName = "POINTCODE";                            
                    }
                    else if (LayerTypePnt == "L")//线
                    {
                        FeatureFieldName = "LINECODE";                            
                    }
                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + FeatureFieldName + "' and databaseid='" + m_DataBaseID + "'",
                        "MVALUE").ToLower();
                }
                else
                {
                    // When consecutive features share a non-pipe database id, m_MainFieldName
                    // keeps the value set by whichever earlier feature last refreshed it. That
                    // value can come from the pipe branch, from this branch, or from an earlier
                    // loop.
                    if (FeatureDatabaseID != m_DataBaseID)
                    {
                        m_DataBaseID = FeatureDatabaseID;
                        FeatureFieldName = "CODE";
                        m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + FeatureFieldName + "' and databaseid='" + m_DataBaseID + "'",
                            "MVALUE").ToLower();
                    }
                }

                // FindField returns -1 when the feature has no such field. The feature is then
                // looked up with the fixed code "0000" instead of its own value.
                if (pfea.Fields.FindField(m_MainFieldName) == -1)
                {
                    myCoding = "0000";
                    m_CodeValue = myCoding;
                    lastLookupLayer = LayerFullName;
                    myFindRow = this.m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                    // Fallback when the layer has no "0000" row: rows of the background layer are
                    // searched with type P for ordinary features or A for annotation classes. The
                    // point loop never uses type L.
                    if (myFindRow.Length == 0)
                    {
                        if ((pfea.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation)
                        {
                            myFindRow = this.m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='P' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                        }
                        else
                        {
                            myFindRow = this.m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                        }
                    }
                }
                else
                {
                    // The raw field value is converted with ToString, so a code stored as a number
                    // is matched by its printed text.
                    myCoding = pfea.get_Value(pfea.Fields.FindField(m_MainFieldName)).ToString();
                }

                // The table lookup is redone only when the code or layer differs from the previous
                // feature's. Consecutive features of one layer with the same code reuse myFindRow, and in
                // the "0000" path m_CodeValue and the layer have already been set, so the background rows found
                // above are kept.
                if (myCoding != m_CodeValue || LayerFullName != lastLookupLayer)
                {
                    m_CodeValue = myCoding;
                    lastLookupLayer = LayerFullName;
                    myFindRow = this.m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                }

                #endregion

                // With no matching row, nothing is drawn for the feature and an entry naming the
                // layer and OBJECTID is added to m_BugList instead.
                if (myFindRow.Length > 0)
                {
                    //设置实体图层状态、名称、颜色、线宽

                    AcadLayer pLayer = (AcadLayer)m_tAcadDoc.Layers.Add(myFindRow[0]["dwglayername"].ToString());
                    // Layers.Add is called for every feature with the configured DWG layer name,
                    // and the result is made active, so Do_P draws onto that layer.
                    m_tAcadDoc.ActiveLayer = pLayer;
                    AcadAcCmColor layerTrueColor = pLayer.TrueColor;
                    entityname = myFindRow[0]["entityname"].ToString();
                    // The colour text decides the colour kind. An empty value gives white; one
                    // value such as "3" is cast to an AutoCAD colour index; three values such as
                    // "255,0,0" set an RGB true colour; any other count, such as two parts, also
                    // gives white.
                    if (myFindRow[0]["BLOCKCOLOR"].ToString() == "")
                    {
                        pLayer.color = AcColor.acWhite;
                    }
                    else
                    {
                        editBlockRotationDelta = myFindRow[0]["BLOCKCOLOR"].ToString().Split(",".ToCharArray());
                        if (editBlockRotationDelta.Length == 1)
                        {
                            // Convert.ToInt32 on the whole cell throws for text that is not a
                            // plain integer, and that exception leaves the export method.
                            pLayer.color = (AcColor)Convert.ToInt32(myFindRow[0]["BLOCKCOLOR"]);
                        }
                        else if (editBlockRotationDelta.Length == 3)
                        {
                            int a = Convert.ToInt32(editBlockRotationDelta[0]);
                            int b = Convert.ToInt32(editBlockRotationDelta[1]);
                            int c = Convert.ToInt32(editBlockRotationDelta[2]);
                            // The true-colour object is read from the layer, changed and then
                            // assigned back. Setting RGB alone does not change the layer until
                            // this assignment.
                            layerTrueColor.SetRGB(a, b, c);
                            pLayer.TrueColor = layerTrueColor;
                        }
                        else
                        {
                            pLayer.color = AcColor.acWhite;
                        }
                    }

                    // Labels are drawn after the symbol and receive the layer's colour index just
                    // set; for an RGB-coloured layer that is the index the layer reports after the
                    // true-colour assignment.
                    Do_P(pfea, entityname, LabelFields, NeedExpXdata);
                    if (ExpLaber) Do_Laber(pfea, m_PointFields, pLayer.color, LayerTypePnt);
                }
                else
                {
                    m_BugList.Add("图层为" + m_LayerChiName+",OBJECTID为：" + pfea.OID + "的实体（配置标中，未找到相应编码）！");
                }
            }


            m_frmProgress.SetStatus2("正在导出图层:正在导出管线");
            m_frmProgress.SetProg2MaxValue(SelectLineFeatures.Count);
            Application.DoEvents();
            // For each point, lines whose envelope strictly contains the point's extent are sought
            // among the selected lines. When none qualify, GetLineFeature supplies lines to
            // append.
            foreach (IFeature Lfea in SelectFeatures)
            {
                m_frmProgress.UpdateBarValue(true);
                Application.DoEvents();
                pQueryExtFeatures = new List<IFeature>();

                pQueryFeatures = new List<IFeature>();
                //查找是否压盖其他结点集符号
                pQueryFeatures = (from feature in SelectLineFeatures
                                  where (((IRelationalOperator)feature.ShapeCopy.Envelope).Contains(Lfea.Extent) &&
                                         ((IArea)feature.ShapeCopy.Envelope).Area > ((IArea)Lfea.Extent).Area)
                                  select feature).ToList();

                if (pQueryFeatures.Count <= 0)//未与其他点重载,添加备选组点参数
                {
                    // Returned lines are appended as they come, with no OID check, and each
                    // appended line is exported in the loop that follows.
                    pQueryExtFeatures = GetLineFeature(Lfea, pMapControlDefault);
                    foreach (IFeature YwPtFea in pQueryExtFeatures)
                    {
                        SelectLineFeatures.Add(YwPtFea);
                    }
                }

                
            }

            // Line export works like the point loop, but the fallback uses background rows of type
            // L, the width comes from lwidth, the colour comes from LINECOLOR, and drawing is done
            // by Do_L.
            foreach (IFeature Lfea in SelectLineFeatures)
            {
                LayerFullName = (Lfea.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "").Trim();
                string layerEngName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                string FeatureDatabaseID = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                layerKindCode = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");

                #region 标识其是点还是线

                string LayerTypePnt = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");

                #endregion

                #region 判断属性表字段值

                m_LayerChiName = layerEngName;
                m_frmProgress.UpdateBarValue(true);
                Application.DoEvents();
                LabelFields = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO").Split(";".ToCharArray());
                //判断表中是否有成果代码字段，并判断简称
                string FeatureFieldName = "";
                
                if(FeatureDatabaseID == PipeDataBaseId)
                {
                    m_DataBaseID = FeatureDatabaseID;

                    if (LayerTypePnt == "P")//点
                    {
                        FeatureFieldName = "POINTCODE";
                    }
                    else if (LayerTypePnt == "L")//线
                    {
                        FeatureFieldName = "LINECODE";
                    }
                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + FeatureFieldName + "' and databaseid='" + m_DataBaseID + "'",
                        "MVALUE").ToLower();
                }
                else
                {
                    if (FeatureDatabaseID != m_DataBaseID)
                    {
                        m_DataBaseID = FeatureDatabaseID;
                        FeatureFieldName = "CODE";
                        m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + FeatureFieldName + "' and databaseid='" + m_DataBaseID + "'",
                            "MVALUE").ToLower();
                    }
                }
                // Without the code field, "0000" is tried on the layer first, then on background
                // rows of type L or A. Because m_CodeValue and lastLookupLayer are set here, the
                // check below keeps these rows.
                if (Lfea.Fields.FindField(m_MainFieldName) == -1)
                {
                    myCoding = "0000";
                    m_CodeValue = myCoding;
                    lastLookupLayer = LayerFullName;
                    myFindRow = this.m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                    if (myFindRow.Length == 0)
                    {
                        if ((Lfea.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation)
                        {
                            myFindRow = this.m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='L' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                        }
                        else
                        {
                            myFindRow = this.m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                        }
                    }
                }
                else
                {
                    myCoding = Lfea.get_Value(Lfea.Fields.FindField(m_MainFieldName)).ToString();
                }

                // The lookup uses m_DataBaseID as it stands after the database step above, so a
                // pipe line and a non-pipe line with the same code and layer name query different
                // rows.
                if (myCoding != m_CodeValue || LayerFullName != lastLookupLayer)
                {
                    m_CodeValue = myCoding;
                    lastLookupLayer = LayerFullName;
                    myFindRow = this.m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                }

                #endregion

                if (myFindRow.Length > 0)
                {
                    //设置实体图层状态、名称、颜色、线宽

                    AcadLayer pLayer = (AcadLayer)m_tAcadDoc.Layers.Add(myFindRow[0]["dwglayername"].ToString());
                    m_tAcadDoc.ActiveLayer = pLayer;
                    AcadAcCmColor layerTrueColor = pLayer.TrueColor;
                    entityname = myFindRow[0]["entityname"].ToString();
                    // lwidth may be empty or non-numeric; any conversion failure gives a width of
                    // 0 instead of stopping the export.
                    try
                    {
                        m_Lwidth = Convert.ToDouble(myFindRow[0]["lwidth"]);
                    }
                    catch
                    {
                        m_Lwidth = 0;
                    }
                    // The LINECOLOR rule matches the block colour rule: empty gives white, a
                    // single value is a colour index, three comma-separated values are RGB, and
                    // any other count gives white.
                    if (myFindRow[0]["LINECOLOR"].ToString() == "")
                    {
                        pLayer.color = AcColor.acWhite;
                    }
                    else
                    {
                        editBlockRotationDelta = myFindRow[0]["LINECOLOR"].ToString().Split(",".ToCharArray());
                        if (editBlockRotationDelta.Length == 1)
                        {
                            pLayer.color = (AcColor)Convert.ToInt32(myFindRow[0]["LINECOLOR"]);
                        }
                        else if (editBlockRotationDelta.Length == 3)
                        {
                            int a = Convert.ToInt32(editBlockRotationDelta[0]);
                            int b = Convert.ToInt32(editBlockRotationDelta[1]);
                            int c = Convert.ToInt32(editBlockRotationDelta[2]);
                            layerTrueColor.SetRGB(a, b, c);
                            pLayer.TrueColor = layerTrueColor;
                        }
                        else
                        {
                            pLayer.color = AcColor.acWhite;
                        }
                    }
                    // m_Lwidth is a field, not a parameter, so it must be set above before Do_L
                    // draws the line.
                    Do_L(Lfea, entityname, LabelFields, NeedExpXdata);
                    if (ExpLaber) Do_Laber(Lfea, m_LineFields, pLayer.color, LayerTypePnt);
                }
                else
                {
                    m_BugList.Add("图层为" + m_LayerChiName + ",OBJECTID为：" + Lfea.OID + "的实体（配置标中，未找到相应编码）！");
                }
            }


            m_frmProgress.SetStatus2("正在导出图层:正在导出道路中心线、兴趣点和消防站");
            m_frmProgress.SetProg2MaxValue(SelectText1Features.Count);
            Application.DoEvents();
            // Road centre lines, points of interest and fire stations are exported last. Each
            // feature is handled as point or line according to its layer's configured Type, not
            // its geometry.
            foreach (IFeature pfea in SelectText1Features)
            {
                m_frmProgress.UpdateBarValue(true);
                Application.DoEvents();
                #region 初始化

                LayerFullName = (pfea.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "").Trim();
                string layerEngName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                string FeatureDatabaseID = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                layerKindCode = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");

                #region 标识其是点还是线

                string LayerTypePnt = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");

                #endregion

                #endregion

                #region 属性字段管理
                m_LayerChiName = layerEngName;
                m_frmProgress.UpdateBarValue(true);
                Application.DoEvents();
                LabelFields = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO").Split(";".ToCharArray());

                string FeatureFieldName = "";
                if (FeatureDatabaseID ==PipeDataBaseId)
                {
                    m_DataBaseID = FeatureDatabaseID;

                    if (LayerTypePnt == "P")//点
                    {
                        FeatureFieldName = "POINTCODE";
                    }
                    else if (LayerTypePnt == "L")//线
                    {
                        FeatureFieldName = "LINECODE";
                    }
                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + FeatureFieldName + "' and databaseid='" + m_DataBaseID + "'",
                        "MVALUE").ToLower();
                }
                else
                {
                    if (FeatureDatabaseID != m_DataBaseID)
                    {
                        m_DataBaseID = FeatureDatabaseID;
                        FeatureFieldName = "CODE";
                        m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + FeatureFieldName + "' and databaseid='" + m_DataBaseID + "'",
                            "MVALUE").ToLower();
                    }
                }

                if (pfea.Fields.FindField(m_MainFieldName) == -1)
                {
                    myCoding = "0000";
                    m_CodeValue = myCoding;
                    lastLookupLayer = LayerFullName;
                    myFindRow = this.m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                    // In this loop the background fallback is chosen by geometry: points use type
                    // P, and polylines or lines use type L. For other geometry myFindRow keeps the
                    // empty result from the layer lookup, so the feature is logged as unmatched.
                    if (myFindRow.Length == 0)
                    {
                        if ((pfea.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation)
                        {
                            if (pfea.Shape.GeometryType == esriGeometryType.esriGeometryPoint)
                                myFindRow = this.m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='P' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                            else if (pfea.Shape.GeometryType == esriGeometryType.esriGeometryPolyline ||
                                     pfea.Shape.GeometryType == esriGeometryType.esriGeometryLine)
                                myFindRow = this.m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='L' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                        }
                        else
                        {
                            myFindRow = this.m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                        }
                    }
                }
                else
                {
                    myCoding = pfea.get_Value(pfea.Fields.FindField(m_MainFieldName)).ToString();
                }

                if (myCoding != m_CodeValue || LayerFullName != lastLookupLayer)
                {
                    m_CodeValue = myCoding;
                    lastLookupLayer = LayerFullName;
                    myFindRow = this.m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                }

                #endregion
                if (myFindRow.Length > 0)
                {
                    AcadLayer pLayer = (AcadLayer)m_tAcadDoc.Layers.Add(myFindRow[0]["dwglayername"].ToString());
                    m_tAcadDoc.ActiveLayer = pLayer;
                    AcadAcCmColor layerTrueColor = pLayer.TrueColor;
                    entityname = myFindRow[0]["entityname"].ToString();
                    // Only Type values P and L lead to drawing. A matched feature with any other
                    // Type is neither drawn nor added to m_BugList, though its DWG layer has
                    // already been created and activated.
                    switch (LayerTypePnt)
                    {
                        case ("P"):
                            if (myFindRow[0]["BLOCKCOLOR"].ToString() == "")
                            {
                                pLayer.color = AcColor.acWhite;
                            }
                            else
                            {
                                editBlockRotationDelta = myFindRow[0]["BLOCKCOLOR"].ToString().Split(",".ToCharArray());
                                if (editBlockRotationDelta.Length == 1)
                                {
                                    pLayer.color = (AcColor)Convert.ToInt32(myFindRow[0]["BLOCKCOLOR"]);
                                }
                                else if (editBlockRotationDelta.Length == 3)
                                {
                                    int a = Convert.ToInt32(editBlockRotationDelta[0]);
                                    int b = Convert.ToInt32(editBlockRotationDelta[1]);
                                    int c = Convert.ToInt32(editBlockRotationDelta[2]);
                                    layerTrueColor.SetRGB(a, b, c);
                                    pLayer.TrueColor = layerTrueColor;
                                }
                                else
                                {
                                    pLayer.color = AcColor.acWhite;
                                }
                            }
                            Do_P(pfea, entityname, LabelFields, NeedExpXdata);
                            if (ExpLaber) Do_Laber(pfea, m_PointFields, pLayer.color, LayerTypePnt);
                            break;
                        case ("L"):
                            // Same width rule as the line loop: a missing or non-numeric lwidth
                            // becomes 0.
                            try
                            {
                                m_Lwidth = Convert.ToDouble(myFindRow[0]["lwidth"]);
                            }
                            catch
                            {
                                m_Lwidth = 0;
                            }

                            if (myFindRow[0]["LINECOLOR"].ToString() == "")
                            {
                                pLayer.color = AcColor.acWhite;
                            }
                            else
                            {
                                editBlockRotationDelta = myFindRow[0]["LINECOLOR"].ToString().Split(",".ToCharArray());
                                if (editBlockRotationDelta.Length == 1)
                                {
                                    pLayer.color = (AcColor)Convert.ToInt32(myFindRow[0]["LINECOLOR"]);
                                }
                                else if (editBlockRotationDelta.Length == 3)
                                {
                                    int a = Convert.ToInt32(editBlockRotationDelta[0]);
                                    int b = Convert.ToInt32(editBlockRotationDelta[1]);
                                    int c = Convert.ToInt32(editBlockRotationDelta[2]);
                                    layerTrueColor.SetRGB(a, b, c);
                                    pLayer.TrueColor = layerTrueColor;
                                }
                                else
                                {
                                    pLayer.color = AcColor.acWhite;
                                }
                            }
                            Do_L(pfea, entityname, LabelFields, NeedExpXdata);
                            if (ExpLaber) Do_Laber(pfea, m_LineFields, pLayer.color, LayerTypePnt);
                            break;
                    }
                }
                else
                {
                    m_BugList.Add("图层为" + m_LayerChiName +",OBJECTID为：" + pfea.OID + "的实体（配置标中，未找到相应编码）！");
                }
            }

            #region annotation

            try
            {
                // Rearrangement runs only when the configuration form's flag is on and
                // LayerFullName, which is left from the last exported feature, contains the
                // AnnoSign value. It also requires textStructs to hold entries, which are sorted
                // left to right before Do_A_ReRang.
                string WBLayerNames = ZenroZo.Utility.OperateSysValueSetClass.get_SysValueSet("AnnoSign").ToUpper();
                if (FrmLayerConfig2.IsReRang)
                {
                    if (LayerFullName.Contains(WBLayerNames))
                    {
                        if (textStructs.Count > 0)
                        {
                            textStructs.Sort(new TextStructComparerLeftToRight());
                            Do_A_ReRang(textStructs, layerKindCode, LabelFields, NeedExpXdata);
                        }
                    }

                }
            }
            catch { throw; }
            #endregion

            // The progress form is closed before the error file is written and the drawing is
            // finished, so the remaining steps run without progress feedback.
            m_frmProgress.Hide();
            m_frmProgress.Close();

            AlsaRel.Manger.AddLogInfo("进行DWG格式输出");
            System.Windows.Forms.Application.DoEvents();
            // Any unmatched feature writes the error file.
            if ( m_BugList.Count > 0)
            {
                //将日志记录
                String[] stringExportList = new string[m_BugList.Count];
                m_BugList.CopyTo(stringExportList);
                string outFileName = "";
                // With no export path, the log goes to the program's todwg folder. Otherwise it
                // sits beside the drawing: TrimEnd strips trailing d, w and g characters, so
                // "C:\out\map.dwg" becomes "C:\out\map." and then "C:\out\map.txt".
                if (expfilePath == "")
                {
                    outFileName = Application.StartupPath + "\\todwg\\错误记录.txt";
                }
                else
                {
                    outFileName = expfilePath.TrimEnd("dwg".ToCharArray()) + "txt";
                }
                // An empty template log is created when missing and copied to the output name only
                // when that file does not yet exist. WriteAllLines then overwrites the content
                // either way.
                if (System.IO.File.Exists(Application.StartupPath + "\\todwg\\错误记录.txt") == false)
                {
                    System.IO.File.CreateText(Application.StartupPath + "\\todwg\\错误记录.txt").Close();
                }
                if (System.IO.File.Exists(outFileName) == false)
                {
                    System.IO.File.Copy(Application.StartupPath + "\\todwg\\错误记录.txt", outFileName, true);
                }
                System.IO.File.WriteAllLines(outFileName, stringExportList, System.Text.Encoding.GetEncoding("gb2312"));
            }


            // AutoCAD commands sent through SendCommand are finished by a carriage return, the
            // same as pressing Enter on the command line.
            char C1 = Convert.ToChar(13);    //回车字符 
            char C2 = Convert.ToChar(10);    //换行字符 
            string C12 = C1.ToString() + C2.ToString();   // 两个字符串合成为一个

            // Regenerates the drawing and then zooms to extents with "zoom" followed by "e", so
            // the saved or displayed view covers everything drawn.
            m_tAcadDoc.SendCommand("re" + C1);
            m_tAcadDoc.SendCommand(C12);//回车的另一个字符
            m_tAcadDoc.SendCommand("zoom" + C1 + "e" + C1);
            m_tAcadDoc.Regen(AcRegenType.acAllViewports);
            // An empty export path means the drawing is left open and AutoCAD is shown to the
            // user. Otherwise the drawing is saved to its path and closed without a further save.
            if (expfilePath == "")
            {
                m_clAcadApp.Visible = true;
            }
            else
            {
                m_tAcadDoc.Save();
                m_tAcadDoc.Close(false, m_tAcadDoc.Path);
                // AutoCAD is quit only after the last drawing of a batch, or when a sheet-based
                // export produces just one drawing. In all other cases it is hidden so the next
                // export can reuse the running instance.
                if (m_DwgType == DwgType.LastDwg || (m_DwgType == DwgType.TF && m_TFDwgCount == 1))
                {
                    m_clAcadApp.Quit();
                }
                else
                {
                    m_clAcadApp.Visible = false;
                }
                // Forces a garbage collection of the generation holding the AutoCAD COM wrapper
                // after closing, so the wrapper can be released before the next export.
                int generation = System.GC.GetGeneration(m_clAcadApp);
                GC.Collect(generation);
            }
        }
        #endregion

    }
}
