using System.IO;
using System.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.CATIDs;
using System.Data;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using AlsaRel;
using ZenroZo.Security;
using ComStructEnumLib;
using ESRI.ArcGIS.ADF;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using FrameWork;
namespace ZenroZo.DataExp
{
    partial class Exp2DwgClass1 : ExpFather
    {
        /// <summary>
        /// Exports every feature of LayerList that intersects OutputRegion into the drawing opened
        /// by OpenCAD. Nothing happens when LayerList is empty, when LoadConfigInfo fails or when
        /// OpenCAD fails. An empty expfilePath leaves AutoCAD open and visible instead of saving
        /// and closing the drawing.
        /// </summary>
        public override void ExportData1(System.Collections.ArrayList LayerList, IGeometry OutputRegion, string expfilePath, string curProjName, ESRI.ArcGIS.Controls.IMapControlDefault pMapControlDefault)
        {
            if (LayerList.Count > 0)
            {
                if (LoadConfigInfo())
                {
                    if (OpenCAD(expfilePath))
                    {
                        List<IFeature> featureStation = new List<IFeature>();
                        List<IFeature> featureRegin = new List<IFeature>();
                        List<IFeature> featurePolygon = new List<IFeature>();
                        List<IFeature> featureRegin1 = new List<IFeature>();
                        List<IFeature> featureRegin2 = new List<IFeature>();
                        List<IFeature> featureRegin3 = new List<IFeature>();
                        IFeatureLayer tFeatureLayer;
                        ISpatialFilter tSpatialFilter = new SpatialFilterClass();
                        ISelectionSet tSelectionSet;
                        System.Data.DataRow[] dataRowArray = null;
                        string str1 = "";
                        string str2 = "", str3, str8, str4, str5, str6;
                        string[] strr = null;
                        AcadLayer tAcadLayer;
                        AcadAcCmColor tAcadAcCmColor;
                        string[] RGB = new string[3];
                        string strGraphic;
                        int R, G, B;
                        string strSign;
                        object oBlockRGB;
                        double[] TRGB = new double[2];
                        string prjdatabaseid = ZenroZo.FrameWork.Global.PipeDataBaseId;
                        Global.leng = 0;
                        m_frmProgress = new frmProgress();
                        m_frmProgress.Text = "数据导出";
                        m_frmProgress.Owner = Global.SysMainFrm;
                        m_frmProgress.Show();
                        m_frmProgress.SetProg1MaxValue(4);
                        m_frmProgress.SetStatus1("正在导出数据");
                        Application.DoEvents();
                        string strCssName = "USERR1";
                        // USERR1 is read from the open drawing and doubled to give the base symbol
                        // scale. For example, a USERR1 of 1.0 gives m_DwgScale 2.0, which the
                        // database scale then adjusts.
                        oBlockRGB = m_tAcadDoc.GetVariable(strCssName);
                        m_DwgScale = Convert.ToDouble(oBlockRGB) * 2;
                        string todwgblkpath = Application.StartupPath + "\\todwg\\BLOCKS\\";
                        m_BugList = new List<string>(10);
                        // The database id is taken from the first layer only, so every layer in
                        // the list is assumed to share that layer's scale setting.
                        IDataset tIDataset1 = LayerList[0] as IFeatureLayer as IDataset;
                        ArrayList arrayList1 = DbUtil.GetInstance.GetFieldValue("mValue", "select mValue from check_valueset where keyname='UpdateAreaName'");
                        // This indexes the first returned value directly, so a missing
                        // UpdateAreaName row in check_valueset throws here.
                        m_UpdateAreaName = arrayList1[0].ToString().ToUpper();
                        databaseid = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(tIDataset1.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                        if (databaseid != "")
                        {
                            // m_DwgScale is halved for 1:500 and doubled for 1:2000, and any other
                            // scale keeps it unchanged. With USERR1 = 1.0, this gives 1.0 at 500,
                            // 2.0 by default and 4.0 at 2000.
                            m_scale = double.Parse(ZenroZo.Utility.Chi2EngConversion.GetInstance.GetSubBaseCustomInfo(databaseid, "DATABASESCALE"));
                            if (m_scale.ToString() == "500")
                            {
                                m_DwgScale = m_DwgScale / 2;
                            }
                            else if (m_scale.ToString() == "2000")
                            {
                                m_DwgScale = m_DwgScale * 2;
                            }
                        }
                        if (ExpLaber)
                        {
                            getLaberInfo();
                        }
                        #region 遍历所有图层，得到管点、管线、面以及道路中心线、兴趣点、消防站的集合。
                        // A feature can land in more than one collection, because the checks are
                        // independent ifs. A polygon class whose name contains LRCL goes into both
                        // featurePolygon and featureRegin2 and is exported twice.
                        for (int i = 0; i < LayerList.Count; i++)
                        {
                            // A new filter is built per layer, and each layer is limited to the
                            // export region and to the current version's where clause.
                            tSpatialFilter = new SpatialFilterClass();
                            tSpatialFilter.Geometry = OutputRegion;
                            tSpatialFilter.SpatialRel = ESRI.ArcGIS.Geodatabase.esriSpatialRelEnum.esriSpatialRelIntersects;
                            tSpatialFilter.WhereClause = ZenroZo.FrameWork.Global.CurVersionWhereClause;
                            IFeatureCursor muFeatureCursor = (LayerList[i] as IFeatureLayer).FeatureClass.Search(tSpatialFilter, false);
                            IFeature tFeature = muFeatureCursor.NextFeature();
                            while (tFeature != null)
                            {
                                // Only polylines from classes whose name contains LINE count as
                                // pipelines. Their lengths are added to Global.leng, which was
                                // reset to zero above.
                                if (tFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolyline && (tFeature.Class as IDataset).Name.ToUpper().Contains("LINE"))
                                {
                                    Global.RecordPipLEN(tFeature);//记录管线长
                                    featureRegin3.Add(tFeature);
                                }
                                if (tFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPoint && (tFeature.Class as IDataset).Name.ToUpper().Contains("POINT"))
                                {
                                    featureStation.Add(tFeature);
                                }
                                if (tFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolygon)
                                {
                                    featurePolygon.Add(tFeature);
                                }
                                if ((tFeature.Class as IDataset).Name.ToUpper().Contains("LRCL") || (tFeature.Class as IDataset).Name.ToUpper().Contains("RANP")
                                    || (tFeature.Class as IDataset).Name.ToUpper().Contains("XFZ"))
                                {
                                    featureRegin2.Add(tFeature);
                                }

                                tFeature = muFeatureCursor.NextFeature();
                            }
                            if (muFeatureCursor != null)
                            {
                                // The cursor is released after each layer, so a COM cursor is
                                // never kept open across layers.
                                ComReleaser.ReleaseCOMObject(muFeatureCursor);
                            }
                        }
                        #endregion
                        List<TextStruct> allTextInfo = new List<TextStruct>();
                        #region 输出管点数据
                        m_frmProgress.SetStatus2("正在导出图层:正在导出管点");
                        // The bar maximum is the point count before missing end points are added,
                        // while the loop below runs over the pipelines, so the bar can overrun or
                        // stop short.
                        m_frmProgress.SetProg2MaxValue(featureStation.Count);
                        Application.DoEvents();
                        // Pipe ends whose point feature lies outside the region would otherwise be
                        // missing from the export. For each pipeline, any end point number not
                        // present in featureStation for the line's point class is looked up through
                        // GetPointFeature and appended. Matching compares a point's 管点编号 with the
                        // line's 起点点号 and 终点点号, as GetPointFeature queries it.
                        foreach (var item in featureRegin3)
                        {
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            featureRegin = new List<IFeature>();
                            featureRegin1 = new List<IFeature>();
                            // Points are matched on the start point number only within the point
                            // class of the line's class (LINE read as POINT, as GetPointFeature
                            // finds it). The same point number in another pipe class does not
                            // count.
                            featureRegin1 = featureStation.Where(a => a.get_Value(a.Fields.FindField("管点编号")).ToString() == item.get_Value(item.Fields.FindField("起点点号")).ToString() && (a.Class as IDataset).Name == (item.Class as IDataset).Name.Replace("LINE", "POINT")).ToList();
                            if (featureRegin1.Count <= 0)
                            {
                                featureRegin = GetPointFeature(item, pMapControlDefault, "起点点号");
                                foreach (var item1 in featureRegin)
                                {
                                    featureStation.Add(item1); //如果点符号没有跟着线，那么把再管线中到找到的点符号一起输出，否则会输出 管线符号的报错信息。
                                }
                            }
                            featureRegin1 = featureStation.Where(a => a.get_Value(a.Fields.FindField("管点编号")).ToString() == item.get_Value(item.Fields.FindField("终点点号")).ToString() && (a.Class as IDataset).Name == (item.Class as IDataset).Name.Replace("LINE", "POINT")).ToList();
                            if (featureRegin1.Count <= 0)
                            {
                                featureRegin = GetPointFeature(item, pMapControlDefault, "终点点号");
                                foreach (var item1 in featureRegin)
                                {
                                    featureStation.Add(item1);
                                }
                            }
                        }
                        // From here on, m_DataBaseID, m_MainFieldName, m_CodeValue and
                        // dataRowArray act as caches carried from one feature to the next. A
                        // lookup is repeated only when the database id, the layer or the code value changes,
                        // so the order of the features affects how many table selects are run.
                        string lastLookupLayer = "";
                        foreach (var item in featureStation)
                        {
                            LayerFullName = ((item.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "")).Trim();
                            str1 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                            str3 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                            str2 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");
                            str4 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");
                            m_LayerChiName = str1;
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            str5 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");
                            strr = str5.Split(";".ToCharArray());
                            str8 = "";
                            // For the project database, the code field name depends on the layer
                            // type: POINTCODE for P and LINECODE for L. If the type is neither,
                            // str8 stays empty and the lookup runs with an empty keyname. Other
                            // databases use CODE, and it is looked up again only when the database
                            // id changes.
                            if (str3 == prjdatabaseid)
                            {
                                m_DataBaseID = str3;
                                if (str4 == "P")
                                {
                                    str8 = "POINTCODE";
                                }
                                else if (str4 == "L")
                                {
                                    str8 = "LINECODE";
                                }
                                m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + str8 + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();

                            }
                            else
                            {
                                if (str3 != m_DataBaseID)
                                {
                                    m_DataBaseID = str3;
                                    str8 = "CODE";
                                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + str8 + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                                }
                            }
                            // A feature with no code field is matched under the code 0000. If the
                            // layer has no 0000 row, the row for the 背景 layer of the same geometry
                            // type is used, or the A row for annotation classes.
                            if (item.Fields.FindField(m_MainFieldName) == -1)
                            {
                                str6 = "0000";
                                m_CodeValue = str6;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + str1 + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                if (dataRowArray.Length == 0)
                                {
                                    if (((item.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation))
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='P' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                    else
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                }
                            }
                            else
                            {
                                str6 = item.get_Value(item.Fields.FindField(m_MainFieldName)).ToString();
                            }
                            // When 0000 was just set above, str6 equals m_CodeValue and the layer
                            // is the looked-up one, so the fallback rows chosen above are kept and
                            // not overwritten here.
                            if (str6 != m_CodeValue || LayerFullName != lastLookupLayer)
                            {
                                m_CodeValue = str6;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + str1 + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                            }
                            // When dataRowArray is still null, because the first feature had its
                            // code equal to the initial m_CodeValue, Length throws here.
                            if (dataRowArray.Length > 0)
                            {
                                // Layers.Add returns the layer that already exists when the name
                                // is taken, so configured layer names may repeat between rows.
                                // Each exported entity is drawn on the active layer set here.
                                tAcadLayer = m_tAcadDoc.Layers.Add((dataRowArray[0]["dwglayername"]).ToString());
                                m_tAcadDoc.ActiveLayer = tAcadLayer;
                                tAcadAcCmColor = tAcadLayer.TrueColor;
                                strGraphic = (dataRowArray[0]["entityname"]).ToString();
                                if ((dataRowArray[0]["BLOCKCOLOR"]).ToString() == "")
                                {
                                    tAcadLayer.color = AcColor.acWhite;
                                }
                                else
                                {
                                    // A single number is an AutoCAD colour index; "R,G,B" is a
                                    // true colour.
                                    RGB = (dataRowArray[0]["BLOCKCOLOR"]).ToString().Split(",".ToCharArray());
                                    if (RGB.Length == 1)
                                    {
                                        tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["BLOCKCOLOR"]);
                                    }
                                    else if (RGB.Length == 3)
                                    {
                                        // The colour column is expected to hold "R,G,B". For
                                        // example, "255,0,0" sets the layer's true colour to red.
                                        R = Convert.ToInt32(RGB[0]);
                                        G = Convert.ToInt32(RGB[1]);
                                        B = Convert.ToInt32(RGB[2]);
                                        tAcadAcCmColor.SetRGB(R, G, B);
                                        tAcadLayer.TrueColor = tAcadAcCmColor;
                                    }
                                    else
                                    {
                                        tAcadLayer.color = AcColor.acWhite;
                                    }
                                }
                                Do_P(item as IFeature, strGraphic, strr, this.NeedExpXdata);
                                if (ExpLaber)
                                {
                                    Do_Laber(item as IFeature, this.m_PointFields, tAcadLayer.color, str4);
                                }

                            }
                            else
                            {
                                // Features with no configured row are only logged, and the export
                                // carries on.
                                this.m_BugList.Add("图层为" + this.m_LayerChiName + ",OBJECTID为：" + item.OID + "的实体（配置标中，未找到相应编码）！");
                            }

                        }
                        #endregion

                        #region 输出管线数据
                        m_frmProgress.SetStatus2("正在导出图层:正在导出管线");
                        m_frmProgress.SetProg2MaxValue(featureRegin3.Count);
                        Application.DoEvents();

                        // This is the mirror of the pass above. For each point, if no pipeline of
                        // its kind starts or ends at its 管点编号, lines are fetched through
                        // GetLineFeature and appended to featureRegin3.
                        foreach (var item in featureStation)
                        {
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            featureRegin = new List<IFeature>();
                            featureRegin1 = new List<IFeature>();
                            featureRegin1 = featureRegin3.Where(a => (a.get_Value(a.Fields.FindField("起点点号")).ToString() == item.get_Value(item.Fields.FindField("管点编号")).ToString() || a.get_Value(a.Fields.FindField("终点点号")).ToString() == item.get_Value(item.Fields.FindField("管点编号")).ToString()) && (a.Class as IDataset).Name.Replace("LINE", "POINT") == (item.Class as IDataset).Name).ToList();
                            if (featureRegin1.Count <= 0)
                            {
                                featureRegin = GetLineFeature(item, pMapControlDefault);
                                foreach (var item1 in featureRegin)
                                {
                                    featureRegin3.Add(item1);
                                }
                            }
                        }
                        foreach (var item in featureRegin3)
                        {
                            LayerFullName = ((item.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "")).Trim();
                            str1 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                            str3 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                            str2 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");
                            str4 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");
                            m_LayerChiName = str1;
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            str5 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");
                            strr = str5.Split(";".ToCharArray());
                            str8 = "";
                            if (str3 == prjdatabaseid)
                            {
                                m_DataBaseID = str3;
                                if (str4 == "P")
                                {
                                    str8 = "POINTCODE";
                                }
                                else if (str4 == "L")
                                {
                                    str8 = "LINECODE";
                                }
                                m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + str8 + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                            }
                            else
                            {
                                if (str3 != m_DataBaseID)
                                {
                                    m_DataBaseID = str3;
                                    str8 = "CODE";
                                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + str8 + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                                }
                            }
                            if (item.Fields.FindField(m_MainFieldName) == -1)
                            {
                                str6 = "0000";
                                m_CodeValue = str6;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + str1 + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                if (dataRowArray.Length == 0)
                                {
                                    if ((item.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation)
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='L' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                    else
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                }
                            }
                            else
                            {
                                str6 = item.get_Value(item.Fields.FindField(m_MainFieldName)).ToString();
                            }
                            if (str6 != m_CodeValue || LayerFullName != lastLookupLayer)
                            {
                                m_CodeValue = str6;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + str1 + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                            }
                            if (dataRowArray.Length > 0)
                            {
                                tAcadLayer = m_tAcadDoc.Layers.Add((dataRowArray[0]["dwglayername"]).ToString());
                                m_tAcadDoc.ActiveLayer = tAcadLayer;
                                tAcadAcCmColor = tAcadLayer.TrueColor;
                                strGraphic = (dataRowArray[0]["entityname"]).ToString();
                                // A missing or non-numeric lwidth gives a line width of 0 rather
                                // than stopping the export.
                                try
                                {
                                    m_Lwidth = Convert.ToDouble(dataRowArray[0]["lwidth"]);
                                }
                                catch
                                {
                                    m_Lwidth = 0;
                                }
                                if ((dataRowArray[0]["LINECOLOR"]).ToString() == "")
                                {
                                    tAcadLayer.color = AcColor.acWhite;
                                }
                                else
                                {
                                    RGB = (dataRowArray[0]["LINECOLOR"]).ToString().Split(",".ToCharArray());
                                    if (RGB.Length == 1)
                                    {
                                        tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["LINECOLOR"]);
                                    }
                                    else if (RGB.Length == 3)
                                    {
                                        R = Convert.ToInt32(RGB[0]);
                                        G = Convert.ToInt32(RGB[1]);
                                        B = Convert.ToInt32(RGB[2]);
                                        tAcadAcCmColor.SetRGB(R, G, B);
                                        tAcadLayer.TrueColor = tAcadAcCmColor;
                                    }
                                    else
                                    {
                                        tAcadLayer.color = AcColor.acWhite;
                                    }
                                }
                                Do_L(item as IFeature, strGraphic, strr, this.NeedExpXdata);
                                if (ExpLaber)
                                {
                                    Do_Laber(item as IFeature, this.m_LineFields, tAcadLayer.color, str4);
                                }

                            }
                            else
                            {
                                this.m_BugList.Add("图层为" + this.m_LayerChiName + ",OBJECTID为：" + item.OID + "的实体（配置标中，未找到相应编码）！");
                            }
                        }
                        #endregion

                        #region 输出道路中心线、兴趣点、消防站
                        m_frmProgress.SetStatus2("正在导出图层:正在导出道路中心线、兴趣点和消防站");
                        m_frmProgress.SetProg2MaxValue(featureRegin2.Count);
                        Application.DoEvents();
                        // Road centre lines, points of interest and fire stations take the point
                        // or line path based on the layer Type. Types other than P and L match the
                        // switch with no case, so nothing is drawn and nothing is logged.
                        foreach (var item in featureRegin2)
                        {
                            // The bar is advanced twice for each feature in this loop and in the
                            // two loops after it, so it reaches its maximum at half the items.
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            LayerFullName = ((item.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "")).Trim();
                            str1 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                            str3 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                            str2 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");
                            str4 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");
                            m_LayerChiName = str1;
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            str5 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");
                            strr = str5.Split(";".ToCharArray());
                            str8 = "";
                            if (str3 == prjdatabaseid)
                            {
                                m_DataBaseID = str3;
                                if (str4 == "P")
                                {
                                    str8 = "POINTCODE";
                                }
                                else if (str4 == "L")
                                {
                                    str8 = "LINECODE";
                                }
                                m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + str8 + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();

                            }
                            else
                            {
                                if (str3 != m_DataBaseID)
                                {
                                    m_DataBaseID = str3;
                                    str8 = "CODE";
                                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + str8 + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                                }
                            }
                            if (item.Fields.FindField(m_MainFieldName) == -1)
                            {
                                str6 = "0000";
                                m_CodeValue = str6;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + str1 + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                if (dataRowArray.Length == 0)
                                {
                                    if ((item.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation)
                                    {
                                        // The fallback row for a feature without a code field
                                        // follows the feature's geometry. Geometry that is neither
                                        // a point nor a line leaves dataRowArray holding the empty
                                        // result.
                                        if (item.Shape.GeometryType == esriGeometryType.esriGeometryPoint)
                                        {
                                            dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='P' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                        }
                                        else if ((item.Shape.GeometryType == esriGeometryType.esriGeometryPolyline || item.Shape.GeometryType == esriGeometryType.esriGeometryLine))
                                        {

                                            dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='L' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                        }
                                    }
                                    else
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                }
                            }
                            else
                            {
                                str6 = item.get_Value(item.Fields.FindField(m_MainFieldName)).ToString();
                            }
                            if (str6 != m_CodeValue || LayerFullName != lastLookupLayer)
                            {
                                m_CodeValue = str6;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + str1 + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                            }
                            if (dataRowArray.Length > 0)
                            {
                                tAcadLayer = m_tAcadDoc.Layers.Add((dataRowArray[0]["dwglayername"]).ToString());
                                m_tAcadDoc.ActiveLayer = tAcadLayer;
                                tAcadAcCmColor = tAcadLayer.TrueColor;
                                strGraphic = (dataRowArray[0]["entityname"]).ToString();
                                switch (str4)
                                {
                                    case "P":
                                        if ((dataRowArray[0]["BLOCKCOLOR"]).ToString() == "")
                                        {
                                            tAcadLayer.color = AcColor.acWhite;
                                        }
                                        else
                                        {
                                            RGB = (dataRowArray[0]["BLOCKCOLOR"]).ToString().Split(",".ToCharArray());
                                            if (RGB.Length == 1)
                                            {
                                                tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["BLOCKCOLOR"]);
                                            }
                                            else if (RGB.Length == 3)
                                            {
                                                R = Convert.ToInt32(RGB[0]);
                                                G = Convert.ToInt32(RGB[1]);
                                                B = Convert.ToInt32(RGB[2]);
                                                tAcadAcCmColor.SetRGB(R, G, B);
                                                tAcadLayer.TrueColor = tAcadAcCmColor;
                                            }
                                            else
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                        }
                                        Do_P(item as IFeature, strGraphic, strr, this.NeedExpXdata);
                                        if (ExpLaber)
                                        {
                                            Do_Laber(item as IFeature, this.m_PointFields, tAcadLayer.color, str4);
                                        }
                                        break;
                                    case "L":
                                        try
                                        {
                                            m_Lwidth = Convert.ToDouble(dataRowArray[0]["lwidth"]);
                                        }
                                        catch
                                        {
                                            m_Lwidth = 0;
                                        }
                                        if ((dataRowArray[0]["LINECOLOR"]).ToString() == "")
                                        {
                                            tAcadLayer.color = AcColor.acWhite;
                                        }
                                        else
                                        {
                                            RGB = (dataRowArray[0]["LINECOLOR"]).ToString().Split(",".ToCharArray());
                                            if (RGB.Length == 1)
                                            {
                                                tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["LINECOLOR"]);
                                            }
                                            else if (RGB.Length == 3)
                                            {
                                                R = Convert.ToInt32(RGB[0]);
                                                G = Convert.ToInt32(RGB[1]);
                                                B = Convert.ToInt32(RGB[2]);
                                                tAcadAcCmColor.SetRGB(R, G, B);
                                                tAcadLayer.TrueColor = tAcadAcCmColor;
                                            }
                                            else
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                        }
                                        Do_L(item as IFeature, strGraphic, strr, this.NeedExpXdata);
                                        if (ExpLaber)
                                        {
                                            Do_Laber(item as IFeature, this.m_LineFields, tAcadLayer.color, str4);
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                this.m_BugList.Add("图层为" + this.m_LayerChiName + ",OBJECTID为：" + item.OID + "的实体（配置标中，未找到相应编码）！");
                            }
                        }
                        #endregion

                        #region 输出面数据
                        m_frmProgress.SetStatus2("正在导出图层:正在导出面");
                        // The bar maximum uses the point count while the loop runs over polygons,
                        // so the bar does not track this stage.
                        m_frmProgress.SetProg2MaxValue(featureStation.Count);
                        Application.DoEvents();
                        foreach (var item in featurePolygon)
                        {
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            LayerFullName = ((item.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "")).Trim();
                            str1 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                            str3 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                            str2 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");
                            str4 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");
                            m_LayerChiName = str1;
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            str5 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");
                            strr = str5.Split(";".ToCharArray());
                            str8 = "";
                            if (str3 == prjdatabaseid)
                            {
                                m_DataBaseID = str3;
                                if (str4 == "P")
                                {
                                    str8 = "POINTCODE";
                                }
                                else if (str4 == "L")
                                {
                                    str8 = "LINECODE";
                                }
                                m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + str8 + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();

                            }
                            else
                            {
                                if (str3 != m_DataBaseID)
                                {
                                    m_DataBaseID = str3;
                                    str8 = "CODE";
                                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + str8 + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                                }
                            }
                            if (item.Fields.FindField(m_MainFieldName) == -1)
                            {
                                str6 = "0000";
                                m_CodeValue = str6;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + str1 + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                if (dataRowArray.Length == 0)
                                {
                                    if ((item.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation)
                                    {
                                        if (item.Shape.GeometryType == esriGeometryType.esriGeometryPolygon)
                                        {
                                            dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='R' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                        }
                                    }
                                    else
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                }
                            }
                            else
                            {
                                str6 = item.get_Value(item.Fields.FindField(m_MainFieldName)).ToString();
                            }
                            if (str6 != m_CodeValue || LayerFullName != lastLookupLayer)
                            {
                                m_CodeValue = str6;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + str1 + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                            }
                            if (dataRowArray.Length > 0)
                            {
                                tAcadLayer = m_tAcadDoc.Layers.Add((dataRowArray[0]["dwglayername"]).ToString());
                                m_tAcadDoc.ActiveLayer = tAcadLayer;
                                tAcadAcCmColor = tAcadLayer.TrueColor;
                                strGraphic = (dataRowArray[0]["entityname"]).ToString();
                                // Only layers of Type R are drawn. Polygons from layers of any
                                // other type are skipped silently.
                                switch (str4)
                                {
                                    case "R":
                                        // When the layer's ISHATCH is TRUE, the layer takes
                                        // HATCHCOLOR. Otherwise it takes LINECOLOR for the polygon
                                        // outline, and the flag is passed on to Do_R.
                                        strSign = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "ISHATCH");
                                        if (strSign.ToUpper() == "TRUE")
                                        {
                                            if ((dataRowArray[0]["HATCHCOLOR"]).ToString() == "")
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                            else
                                            {
                                                RGB = (dataRowArray[0]["HATCHCOLOR"]).ToString().Split(",".ToCharArray());
                                                if (RGB.Length == 1)
                                                {
                                                    tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["HATCHCOLOR"]);
                                                }
                                                else if (RGB.Length == 3)
                                                {
                                                    R = Convert.ToInt32(RGB[0]);
                                                    G = Convert.ToInt32(RGB[1]);
                                                    B = Convert.ToInt32(RGB[2]);
                                                    tAcadAcCmColor.SetRGB(R, G, B);
                                                    tAcadLayer.TrueColor = tAcadAcCmColor;
                                                }
                                                else
                                                {
                                                    tAcadLayer.color = AcColor.acWhite;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if ((dataRowArray[0]["LINECOLOR"]).ToString() == "")
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                            else
                                            {
                                                RGB = (dataRowArray[0]["LINECOLOR"]).ToString().Split(",".ToCharArray());
                                                if (RGB.Length == 1)
                                                {
                                                    tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["LINECOLOR"]);
                                                }
                                                else if (RGB.Length == 3)
                                                {
                                                    R = Convert.ToInt32(RGB[0]);
                                                    G = Convert.ToInt32(RGB[1]);
                                                    B = Convert.ToInt32(RGB[2]);
                                                    tAcadAcCmColor.SetRGB(R, G, B);
                                                    tAcadLayer.TrueColor = tAcadAcCmColor;
                                                }
                                                else
                                                {
                                                    tAcadLayer.color = AcColor.acWhite;
                                                }
                                            }
                                        }
                                        Do_R(item as IFeature, strGraphic, strr, this.NeedExpXdata, strSign);
                                        break;
                                }
                            }
                            else
                            {
                                this.m_BugList.Add("图层为" + this.m_LayerChiName + ",OBJECTID为：" + item.OID + "的实体（配置标中，未找到相应编码）！");
                            }
                        }
                        #endregion

                        // allTextInfo is never filled in this method, so the re-arrangement only
                        // runs if its Count is above zero. LayerFullName holds the last feature
                        // processed, so the annotation check depends on which layer came last.
                        try
                        {
                            strSign = ZenroZo.Utility.OperateSysValueSetClass.get_SysValueSet("AnnoSign").ToUpper();
                            if ((FrmLayerConfig2.IsReRang) && (LayerFullName.Contains(strSign)))
                            {

                                if ((allTextInfo.Count) > 0)
                                {
                                    allTextInfo.Sort(new TextStructComparerLeftToRight());
                                    Do_A_ReRang(allTextInfo, str2, strr, this.NeedExpXdata);
                                }
                            }
                        }
                        catch
                        {
                            throw;
                        }
                        m_frmProgress.Hide();
                        m_frmProgress.Close();
                        AlsaRel.Manger.AddLogInfo("进行DWG格式输出");
                        Application.DoEvents();
                        // The log is written when any entry exists.
                        if (m_BugList.Count > 0)
                        {
                            string[] bugarray = new string[m_BugList.Count];
                            m_BugList.CopyTo(bugarray);
                            string newexpPath = "";
                            if (expfilePath == "")
                            {
                                newexpPath = Application.StartupPath + "\\todwg\\错误记录.txt";
                            }
                            else
                            {
                                // TrimEnd removes any trailing d, w or g characters rather than
                                // the extension text. For example, "a.dwg" becomes "a." and then
                                // "a.txt", but "log.dwg" becomes "lo." and then "lo.txt".
                                newexpPath = expfilePath.TrimEnd("dwg".ToCharArray()) + "txt";

                            }
                            // An empty template log under todwg is created if it is missing, then
                            // copied to the target path when that file does not exist. The file is
                            // then overwritten in GB2312 so the Chinese messages survive.
                            if (!File.Exists(Application.StartupPath + "\\todwg\\错误记录.txt"))
                            {
                                File.CreateText(Application.StartupPath + "\\todwg\\错误记录.txt").Close();
                            }
                            bool retn = false;
                            if (!File.Exists(newexpPath))
                            {
                                retn = true;
                                File.Copy(Application.StartupPath + "\\todwg\\错误记录.txt", newexpPath, true);
                            }
                            File.WriteAllLines(newexpPath, bugarray, Encoding.GetEncoding("gb2312"));
                        }
                        // Each command is ended with a carriage return, just as pressing Enter at
                        // the AutoCAD command line would.
                        char c = (char)13;
                        char d = (char)10;
                        string s = c.ToString() + d.ToString();

                        m_tAcadDoc.SendCommand("re" + c);
                        m_tAcadDoc.SendCommand(s);
                        // The view is zoomed to the drawing extents and regenerated, so the
                        // exported entities are in view when the drawing opens.
                        m_tAcadDoc.SendCommand("zoom" + c + "e" + c);
                        m_tAcadDoc.Regen(AcRegenType.acAllViewports);
                        if (expfilePath == "")
                        {
                            m_clAcadApp.Visible = true; ;
                        }
                        else
                        {
                            m_tAcadDoc.Save();
                            m_tAcadDoc.Close(false, m_tAcadDoc.Path); ;
                            // AutoCAD is quit only after the last drawing of a batch, or after a
                            // pipe drawing when only one is being exported. Otherwise it is kept
                            // hidden for reuse by the next export.
                            if ((m_DwgType == DwgType.LastDwg) || (m_DwgType == DwgType.PipeDwg && m_TFDwgCount == 1))
                            {
                                m_clAcadApp.Quit();
                            }
                            else
                            {
                                m_clAcadApp.Visible = false;
                            }
                            // A garbage collection is forced on the generation that holds the
                            // AutoCAD wrapper, so the COM references can be released.
                            int i = GC.GetGeneration(m_clAcadApp);
                            GC.Collect(i);
                        }


                    }
                }
            }
        }       
    }






}
