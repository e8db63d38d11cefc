/*
 * Exports the features of a list of feature layers that match one where clause into an AutoCAD
 * drawing, driving AutoCAD through COM. ExportGH2CADData loads the configuration, opens the
 * drawing, works out a drawing scale factor, and then walks each layer's features. For each
 * feature it reads a code value, looks up a mapping row in m_ComparisonDT, and sets the target CAD
 * layer and colour from that row. It then hands the feature to Do_P, Do_A, Do_L or Do_R by the
 * layer's type, and features that cannot be mapped or converted are collected in m_BugList and
 * written to a text file. The remaining helpers look up a linked feature set: either the point
 * features a pipe line refers to, or the line features that start or end at a point.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ESRI.ArcGIS.Geodatabase;
using Autodesk.AutoCAD.Interop;
using System.Data;
using System.Runtime.InteropServices;
using System.IO;
using Autodesk.AutoCAD.Interop.Common;
using System.Windows.Forms;
using System.Collections;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using DevExpress.XtraEditors;
using ZenroZo.Utility;
using ComStructEnumLib;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using AlsaRel;
using System.Data.OleDb;

namespace ZenroZo.DataExp
{
    partial class Exp2DwgClass1 : ExpFather
    {
        /// <summary>
        /// Keeps per-layer state in fields (m_DataBaseID, m_MainFieldName, m_CodeValue,
        /// LayerFullName) and reuses it from one feature or layer to the next, so the order of
        /// LayerList affects which lookups are run again. After the loop it always hides the
        /// progress form, writes the error file if any messages exist and finishes the drawing,
        /// even if the loop was cut short by an exception.
        /// </summary>
        public override void ExportGH2CADData(List<IFeatureLayer> LayerList, string expfilePath, string expression)
        {

            // Each of these three guards returns before any progress form is shown or any AutoCAD
            // output is produced.
            if (LayerList.Count <= 0)
            {
                return;
            }


            if (!this.LoadConfigInfo())
            {
                return;
            }

            if (!this.OpenCAD(expfilePath))
            {
                return;
            }

            // One filter is shared by every layer, so the same where clause is applied to each
            // feature class; an empty expression selects every feature.
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = expression;

            DataRow[] drs = null;
            string fieldValue = null;
            string[] fieldinfo = null;
            // strRgb is reused by every colour branch below; it holds the comma-split pieces of
            // whichever colour column is being parsed.
            string[] strRgb = { "", "", "" };
            double[] fpm = { 0, 0 };
            string BASE_CAD_ID = ZenroZo.FrameWork.Global.PipeDataBaseId;
            // The progress maximum is the layer count, but the bar is advanced once for each
            // feature read.
            m_frmProgress = new frmProgress();
            m_frmProgress.Text = "数据导出";
            m_frmProgress.Owner = FrameWork.Global.SysMainFrm;
            m_frmProgress.Show();
            m_frmProgress.SetProg1MaxValue(LayerList.Count);
            m_frmProgress.SetStatus1("正在导出数据");
            Application.DoEvents();
            #region 获取图形比例系数
            // The scale factor starts as twice the drawing's USERR1 value and is then adjusted by
            // database scale. Example: USERR1 = 0.5 gives 1.0; a 1:500 database halves that back
            // to 0.5, a 1:2000 database doubles it to 2.0, and any other scale leaves 1.0.
            string setname = "USERR1";
            object value = m_tAcadDoc.GetVariable(setname);
            m_DwgScale = Convert.ToDouble(value) * 2;
            string block_path = Application.StartupPath + "\\todwg\\BLOCKS\\";
            m_BugList = new List<string>(10);
            IDataset pDataset = LayerList[0] as IDataset;
            // Only the first returned row is used, upper-cased, as the update area name.
            ArrayList pArrList = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("mValue", "select mValue from check_valueset where keyname='UpdateAreaName'");
            m_UpdateAreaName = pArrList[0].ToString().ToUpper();
            // The database id and its DATABASESCALE come from the first layer only, so every layer
            // in this call is scaled as if it belonged to that layer's database.
            databaseid = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(pDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, ""));
            if (databaseid != "")
            {
                m_scale = double.Parse(ZenroZo.Utility.Chi2EngConversion.GetInstance.GetSubBaseCustomInfo(databaseid, "DATABASESCALE"));
                // The comparison is made on the text form of the parsed double, so "500" and
                // "2000" match exactly and values such as "500.5" fall through unchanged.
                if (m_scale.ToString() == "500")
                {
                    m_DwgScale = m_DwgScale / 2;
                }
                else if (m_scale.ToString() == "2000")
                {
                    m_DwgScale = m_DwgScale * 2;
                }
            }
            // Label settings are loaded once, before the loop, because Do_Laber is called per
            // point or line feature later.
            if (ExpLaber)
            {
                getLaberInfo();
            }
            #endregion

            #region 遍历图层
            // An exception that escapes the per-feature handler ends the whole layer loop here;
            // the export still goes on to the log, error file and drawing save below.
            try
            {
                for (int k = 0; k < LayerList.Count; k++)
                {
                    IFeatureCursor pFeatureCursor = null;
                    ICursor pCursor = null;
                    IFeatureLayer pFeatureLayer = LayerList[k];
                    pDataset = pFeatureLayer as IDataset;

                    // The server prefix is stripped and the name upper-cased and trimmed so that
                    // it matches the keys used by the Chi2EngConversion lookups.
                    LayerFullName = pDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "").Trim();

                    string mappinginfo = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                    string m_LayerDatabaseID = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                    string m_LayerPipeKindCode = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");
                    string m_layerType = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");
                    m_LayerChiName = mappinginfo;
                    fieldValue = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");

                    // FIELDINFO is a semicolon-separated list; the resulting array is passed
                    // unchanged to each Do_* call for this layer.
                    fieldinfo = fieldValue.Split(';');

                    string CheckValueSetKeyName = "";
                    // Layers in the base CAD database choose their code field by geometry type:
                    // POINTCODE for type P, LINECODE for type L, and an empty key for any other
                    // type. This lookup runs again for every such layer.
                    if (m_LayerDatabaseID == BASE_CAD_ID)
                    {
                        m_DataBaseID = m_LayerDatabaseID;
                        if (m_layerType == "P")
                        {
                            CheckValueSetKeyName = "POINTCODE";
                        }
                        else if (m_layerType == "L")
                        {
                            CheckValueSetKeyName = "LINECODE";
                        }

                        m_MainFieldName = FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + CheckValueSetKeyName + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();

                    }
                    else
                    {
                        // For other databases the CODE field name is looked up only when the
                        // database id differs from the previous layer's. Consecutive layers from
                        // the same database therefore reuse the field name already held in
                        // m_MainFieldName.
                        if (m_LayerDatabaseID != m_DataBaseID)
                        {
                            m_DataBaseID = m_LayerDatabaseID;
                            CheckValueSetKeyName = "CODE";
                            m_MainFieldName = FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + CheckValueSetKeyName + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                        }
                    }

                    // The cursor is non-recycling, so each NextFeature returns its own feature
                    // object; pAnnoTextArr relies on this when it keeps annotation features until
                    // after the loop.
                    pFeatureCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);
                    // Collects the annotation features of this layer so they can be laid out
                    // together once the cursor is exhausted.
                    List<TextStruct> pAnnoTextArr = new List<TextStruct>();
                    // Resetting the cached code forces the first feature of every layer to run a
                    // fresh mapping lookup instead of reusing drs from the previous layer.
                    m_CodeValue = null;

                    if (pFeatureCursor != null)
                    {
                        IFeature pFeature = pFeatureCursor.NextFeature();
                        while (pFeature != null)
                        {
                            try
                            {
                                // DoEvents keeps the progress form repainting during the long,
                                // single-threaded COM loop.
                                m_frmProgress.UpdateBarValue(true);
                                Application.DoEvents();

                                #region 编码提取
                                // When the layer has no code field, every feature gets the code
                                // "0000". The lookup first tries this layer's mapping, then a 背景
                                // mapping of the matching geometry kind: P for points, L for
                                // lines, R for polygons, or A for annotation layers.
                                if (pFeature.Fields.FindField(m_MainFieldName) == -1)
                                {
                                    fieldValue = "0000";
                                    m_CodeValue = fieldValue;
                                    drs = m_ComparisonDT.Select("shplayername='" + mappinginfo + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    // Geometry types other than point, polyline, line or polygon
                                    // take no fallback lookup here, so drs stays empty and the
                                    // feature is reported as having no code.
                                    if (drs.Length == 0)
                                    {
                                        if (pFeatureLayer.FeatureClass.FeatureType != esriFeatureType.esriFTAnnotation)
                                        {
                                            if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPoint)
                                            {
                                                drs = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='P' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                            }
                                            else if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPolyline || pFeature.Shape.GeometryType == esriGeometryType.esriGeometryLine)
                                            {
                                                drs = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='L' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                            }
                                            else if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPolygon)
                                            {
                                                drs = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='R' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                            }
                                        }
                                        else
                                        {
                                            drs = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                        }
                                    }
                                }
                                else
                                {
                                    fieldValue = pFeature.get_Value(pFeature.Fields.FindField(m_MainFieldName)).ToString();
                                }

                                // Lookups are cached by code value. Example: codes "3101", "3101",
                                // "3102" run Select on the first and third features only. In the
                                // no-field branch m_CodeValue already equals "0000", so this test
                                // fails and the fallback result from above is kept.
                                if (fieldValue != m_CodeValue)
                                {
                                    m_CodeValue = fieldValue;
                                    drs = m_ComparisonDT.Select("shplayername='" + mappinginfo + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                }

                                // Only the first matching row is used, even when several mapping
                                // rows match.
                                if (drs.Length > 0)
                                {
                                    // Layers.Add is called for every feature; the named layer is
                                    // made active so the entities created by the Do_* calls land
                                    // on it.
                                    AcadLayer pAcadLayer = m_tAcadDoc.Layers.Add(drs[0]["dwglayername"].ToString());
                                    m_tAcadDoc.ActiveLayer = pAcadLayer;
                                    AcadAcCmColor color = pAcadLayer.TrueColor;
                                    string entityName = drs[0]["entityname"].ToString();
                                    // The branch is picked by the configured layer type, not by
                                    // the feature's own geometry. A type with no case here is
                                    // skipped without any message.
                                    switch (m_layerType)
                                    {
                                        case "P":
                                            #region 块处理
                                            // The colour column is parsed the same way in every
                                            // branch. Empty gives white; one value is cast as an
                                            // AutoCAD colour index; three comma-separated values
                                            // such as "255,128,0" become an RGB true colour; any
                                            // other count, for example "1,2", gives white.
                                            // Non-numeric parts throw and are reported as a failed
                                            // conversion.
                                            if (drs[0]["BLOCKCOLOR"].ToString() == "")
                                            {
                                                pAcadLayer.color = AcColor.acWhite;
                                            }
                                            else if ((strRgb = drs[0]["BLOCKCOLOR"].ToString().Split(',')).Length == 1)
                                            {
                                                pAcadLayer.color = (AcColor)(Convert.ToInt32(drs[0]["BLOCKCOLOR"]));
                                            }
                                            else if (strRgb.Length == 3)
                                            {
                                                strRgb = drs[0]["BLOCKCOLOR"].ToString().Split(',');
                                                int acadRed = Convert.ToInt32(strRgb[0]);
                                                int acadGreen = Convert.ToInt32(strRgb[1]);
                                                int acadBlue = Convert.ToInt32(strRgb[2]);
                                                color.SetRGB(acadRed, acadGreen, acadBlue);
                                                pAcadLayer.TrueColor = color;
                                            }
                                            else
                                            {
                                                pAcadLayer.color = AcColor.acWhite;
                                            }

                                            // The layer colour is set before the entity is drawn,
                                            // and the label call reads the layer colour value back
                                            // from pAcadLayer.color.
                                            Do_P(pFeature, entityName, fieldinfo, NeedExpXdata);
                                            if (ExpLaber)
                                            {
                                                Do_Laber(pFeature, m_PointFields, pAcadLayer.color, m_layerType);
                                            }
                                            #endregion
                                            break;
                                        case "A":
                                            #region 文本处理
                                            if (drs[0]["BLOCKCOLOR"].ToString() == "")
                                            {
                                                pAcadLayer.color = AcColor.acWhite;
                                            }
                                            else if ((strRgb = drs[0]["BLOCKCOLOR"].ToString().Split(',')).Length == 1)
                                            {
                                                pAcadLayer.color = (AcColor)(Convert.ToInt32(drs[0]["BLOCKCOLOR"]));
                                            }
                                            else if (strRgb.Length == 3)
                                            {
                                                strRgb = drs[0]["BLOCKCOLOR"].ToString().Split(',');
                                                int acadRed = Convert.ToInt32(strRgb[0]);
                                                int acadGreen = Convert.ToInt32(strRgb[1]);
                                                int acadBlue = Convert.ToInt32(strRgb[2]);
                                                color.SetRGB(acadRed, acadGreen, acadBlue);
                                                pAcadLayer.TrueColor = color;
                                            }
                                            else
                                            {
                                                pAcadLayer.color = AcColor.acWhite;
                                            }

                                            // This cast assumes the feature is an annotation
                                            // feature whose element geometry is a point; otherwise
                                            // a null is dereferenced and the feature is logged as
                                            // failed.
                                            IAnnotationFeature pAnnoFeat = pFeature as IAnnotationFeature;
                                            IElement pElement = pAnnoFeat.Annotation;
                                            IPoint pPoint = pElement.Geometry as IPoint;

                                            // Every annotation feature is recorded with its anchor
                                            // coordinates, whether or not it is later drawn
                                            // through the rearrangement path.
                                            TextStruct pText = new TextStruct();
                                            pText.AnnoFeature = pFeature;
                                            pText.TheX = pPoint.X;
                                            pText.TheY = pPoint.Y;

                                            pText.entityname = entityName;
                                            pAnnoTextArr.Add(pText);

                                            // When rearrangement is on and the layer name contains
                                            // the AnnoSign value, drawing is deferred to
                                            // Do_A_ReRang after the loop; otherwise the text is
                                            // drawn now. The two conditions are the exact inverse
                                            // of the test at the end of the layer.
                                            string AnnoSign = OperateSysValueSetClass.get_SysValueSet("AnnoSign").ToUpper();
                                            //触发重排的标注
                                            if (!FrmLayerConfig2.IsReRang || !LayerFullName.Contains(AnnoSign))
                                            {
                                                Do_A(pFeature, entityName, fieldinfo, NeedExpXdata);
                                            }
                                            #endregion
                                            break;
                                        case "L":
                                            #region 线处理
                                            // A missing or non-numeric lwidth is not an error; the
                                            // line width just falls back to 0.
                                            try
                                            {
                                                m_Lwidth = Convert.ToDouble(drs[0]["lwidth"]);
                                            }
                                            catch
                                            {
                                                m_Lwidth = 0;
                                            }
                                            // Line layers take their colour from LINECOLOR instead
                                            // of BLOCKCOLOR.
                                            if (drs[0]["LINECOLOR"].ToString() == "")
                                            {
                                                pAcadLayer.color = AcColor.acWhite;
                                            }
                                            else if ((strRgb = drs[0]["LINECOLOR"].ToString().Split(',')).Length == 1)
                                            {
                                                pAcadLayer.color = (AcColor)(Convert.ToInt32(drs[0]["LINECOLOR"]));
                                            }
                                            else if (strRgb.Length == 3)
                                            {
                                                strRgb = drs[0]["LINECOLOR"].ToString().Split(',');
                                                int acadRed = Convert.ToInt32(strRgb[0]);
                                                int acadGreen = Convert.ToInt32(strRgb[1]);
                                                int acadBlue = Convert.ToInt32(strRgb[2]);
                                                color.SetRGB(acadRed, acadGreen, acadBlue);
                                                pAcadLayer.TrueColor = color;
                                            }
                                            else
                                            {
                                                pAcadLayer.color = AcColor.acWhite;
                                            }
                                            Do_L(pFeature, entityName, fieldinfo, NeedExpXdata);
                                            if (ExpLaber)
                                            {
                                                Do_Laber(pFeature, m_LineFields, pAcadLayer.color, m_layerType);
                                            }
                                            #endregion
                                            break;
                                        case "R":
                                            #region 填充处理
                                            // ISHATCH is a per-layer setting: "TRUE" in any case
                                            // takes the colour from HATCHCOLOR, and any other
                                            // value takes it from LINECOLOR. The same string is
                                            // passed to Do_R.
                                            string ishatch = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "ISHATCH");
                                            if (ishatch.ToUpper() == "TRUE")
                                            {
                                                if (drs[0]["HATCHCOLOR"].ToString() == "")
                                                {
                                                    pAcadLayer.color = AcColor.acWhite;
                                                }
                                                else if ((strRgb = drs[0]["HATCHCOLOR"].ToString().Split(',')).Length == 1)
                                                {
                                                    pAcadLayer.color = (AcColor)(Convert.ToInt32(drs[0]["HATCHCOLOR"]));
                                                }
                                                else if (strRgb.Length == 3)
                                                {
                                                    strRgb = drs[0]["HATCHCOLOR"].ToString().Split(',');
                                                    int acadRed = Convert.ToInt32(strRgb[0]);
                                                    int acadGreen = Convert.ToInt32(strRgb[1]);
                                                    int acadBlue = Convert.ToInt32(strRgb[2]);
                                                    color.SetRGB(acadRed, acadGreen, acadBlue);
                                                    pAcadLayer.TrueColor = color;
                                                }
                                                else
                                                {
                                                    pAcadLayer.color = AcColor.acWhite;
                                                }
                                            }
                                            else
                                            {
                                                if (drs[0]["LINECOLOR"].ToString() == "")
                                                {
                                                    pAcadLayer.color = AcColor.acWhite;
                                                }
                                                else if ((strRgb = drs[0]["LINECOLOR"].ToString().Split(',')).Length == 1)
                                                {
                                                    pAcadLayer.color = (AcColor)(Convert.ToInt32(drs[0]["LINECOLOR"]));
                                                }
                                                else if (strRgb.Length == 3)
                                                {
                                                    strRgb = drs[0]["LINECOLOR"].ToString().Split(',');
                                                    int acadRed = Convert.ToInt32(strRgb[0]);
                                                    int acadGreen = Convert.ToInt32(strRgb[1]);
                                                    int acadBlue = Convert.ToInt32(strRgb[2]);
                                                    color.SetRGB(acadRed, acadGreen, acadBlue);
                                                    pAcadLayer.TrueColor = color;
                                                }
                                                else
                                                {
                                                    pAcadLayer.color = AcColor.acWhite;
                                                }
                                            }
                                            // Do_R receives the raw ISHATCH text, not the
                                            // upper-cased form used in the test above.
                                            Do_R(pFeature, entityName, fieldinfo, NeedExpXdata, ishatch);
                                            #endregion
                                            break;

                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // A feature with no mapping row is reported with its layer
                                    // name and OBJECTID and is not drawn.
                                    m_BugList.Add("图层为" + m_LayerChiName + ",OBJECTID为：" + pFeature.OID + "的实体（配置标中，未找到相应编码）！");
                                }
                                #endregion
                            }
                            catch
                            {
                                // Any exception while handling one feature is logged by OBJECTID,
                                // and the loop moves on to the next feature.
                                m_BugList.Add("图层为" + m_LayerChiName + ",OBJECTID为：" + pFeature.OID + "的实体转化失败！");
                            }

                            pFeature = pFeatureCursor.NextFeature();
                        }
                        //标注重排处理
                        try
                        {
                            // Rearranged annotation is drawn only after all features of the layer
                            // have been read, because the full set is sorted before it is laid
                            // out. Failures here are swallowed and add nothing to m_BugList.
                            string AnnoSign = OperateSysValueSetClass.get_SysValueSet("AnnoSign").ToUpper();
                            if (FrmLayerConfig2.IsReRang && LayerFullName.Contains(AnnoSign))
                            {
                                if (pAnnoTextArr.Count > 0)
                                {
                                    // The list is ordered with TextStructComparerLeftToRight
                                    // before Do_A_ReRang receives it, so the output depends on
                                    // that comparer's order.
                                    pAnnoTextArr.Sort(new TextStructComparerLeftToRight());
                                    Do_A_ReRang(pAnnoTextArr, m_LayerPipeKindCode, fieldinfo, NeedExpXdata);
                                }
                            }
                        }
                        catch
                        { }
                    }

                    //释放空间
                    if (pFeatureCursor != null)
                    {
                        // The cursor is released at the end of each layer so it does not stay open
                        // across the remaining layers.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                        if (pCursor != null)
                        {
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only the message is shown; layers after the failing one are not exported.
                XtraMessageBox.Show(ex.Message);
            }
            #endregion
            //写入错误日志
            m_frmProgress.Hide();
            // The progress form is closed before the error file and drawing are finished, so no
            // progress is shown for those steps.
            m_frmProgress.Close();
            AlsaRel.Manger.AddLogInfo("进行DWG格式输出");
            Application.DoEvents();
            Application.DoEvents();
            // The error file is written when any message was collected.
            if (m_BugList.Count > 0)
            {
                // The collected messages are copied into an array for File.WriteAllLines.
                string[] pArr = new string[m_BugList.Count];
                m_BugList.CopyTo(pArr);
                string filename = "";
                // With no export path, errors go to the fixed file under the startup folder's
                // todwg directory. Otherwise the file sits beside the drawing with a txt
                // extension.
                if (expfilePath == "")
                {
                    filename = Application.StartupPath + "\\todwg\\错误记录.txt";
                }
                else
                {
                    // TrimEnd removes any trailing run of the characters d, w and g, not the
                    // literal suffix. Example: "C:\\out\\a.dwg" becomes "C:\\out\\a." and then
                    // "C:\\out\\a.txt".
                    filename = expfilePath.TrimEnd("dwg".ToCharArray()) + "txt";
                }
                // A template error file is created in the todwg folder if it is missing, so that
                // the copy below has a source.
                if (!File.Exists(Application.StartupPath + "\\todwg\\错误记录.txt"))
                {
                    File.CreateText(Application.StartupPath + "\\todwg\\错误记录.txt").Close();
                }
                bool isfirst = false;
                // The template is copied only when the target file does not exist yet;
                // WriteAllLines then replaces the whole content of the target.
                if (!File.Exists(filename))
                {
                    isfirst = true;
                    File.Copy(Application.StartupPath + "\\todwg\\错误记录.txt", filename, true);
                }
                // Messages are written in the gb2312 encoding, one per line.
                File.WriteAllLines(filename, pArr, Encoding.GetEncoding("gb2312"));
            }


            // AutoCAD commands sent as strings need a carriage return to be run; sReturn is
            // carriage return plus line feed.
            Char charReturn = (char)13;
            Char charNewLine = (char)10;
            String sReturn = charReturn.ToString() + charNewLine.ToString();

            // A regen is followed by a bare return before zoom extents, so that the sent commands
            // run in turn.
            m_tAcadDoc.SendCommand("re" + charReturn);
            m_tAcadDoc.SendCommand(sReturn);
            // Zoom extents fits the whole exported content in view before the drawing is saved or
            // shown.
            m_tAcadDoc.SendCommand("zoom" + charReturn + "e" + charReturn);
            m_tAcadDoc.Regen(AcRegenType.acAllViewports);
            // With no path the drawing is left open in a visible AutoCAD window for the user;
            // otherwise it is saved and closed.
            if (expfilePath == "")
            {
                m_clAcadApp.Visible = true;
            }
            else
            {
                // The drawing is saved to the path it already has, because Close is given
                // m_tAcadDoc.Path.
                m_tAcadDoc.Save();
                m_tAcadDoc.Close(false, m_tAcadDoc.Path);
                // AutoCAD quits after the last drawing of a run, or in one-drawing mode when
                // m_TFDwgCount is not 1; in other cases the application is only hidden so that it
                // can be reused.
                if (m_DwgType == DwgType.LastDwg || (m_DwgType == DwgType.OneDwg && m_TFDwgCount != 1))
                {
                    m_clAcadApp.Quit();
                }
                else
                {
                    m_clAcadApp.Visible = false;
                }
                // Collects the GC generation that holds the AutoCAD application wrapper.
                GC.Collect(System.GC.GetGeneration(m_clAcadApp));
            }
        }

        /// <summary>
        /// Returns true as soon as any layer in arrList has a feature class whose dataset name
        /// equals the dataset name of the feature's class, and false when there is no match or the
        /// list is empty. Every element must be an IFeatureLayer, because a failed cast yields null
        /// and the property access then throws.
        /// </summary>
        bool IsExsit(ArrayList arrList, IFeature pFeature)
        {
            IFeatureLayer pLayer = null;
            for (int i = 0; i < arrList.Count; i++)
            {
                pLayer = arrList[i] as IFeatureLayer;
                if ((pLayer.FeatureClass as IDataset).Name.ToString() == (pFeature.Class as IDataset).Name.ToString())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取管线上面的管点要素
        /// </summary>
        /// <param name="pLineFeature"></param>
        /// <param name="pMapControlDefault"></param>
        List<IFeature> GetPointFeature(IFeature pLineFeature, IMapControlDefault pMapControlDefault, string dianhao)
        {
            // Returns every matching point feature, or an empty list if none match.
            List<IFeature> list = new List<IFeature>();


            // The line's dataset name, upper-cased and stripped of the server prefix, is the key
            // used to find its point layer.
            string layername = (pLineFeature.Class as IDataset).Name.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
            // Every "LINE" in the name becomes "POINT" (for example "WS_LINE" becomes "WS_POINT"),
            // and the result is mapped back to the layer name used in the map.
            string pointlayername = Chi2EngConversion.GetInstance.GetLayerNameFromEngName(layername.ToUpper().Replace("LINE", "POINT"));
            IFeatureLayer pPointLayer = LayerHelper.GetFeatureLayerFromMap(pointlayername, pMapControlDefault.Map);

            IQueryFilter pQueryFilter = new QueryFilterClass();
            // The line's value in the field named by dianhao is matched against 管点编号, with single
            // quotes doubled so that the value stays a valid SQL string literal.
            pQueryFilter.WhereClause = "管点编号='" + Convert.ToString(pLineFeature.get_Value(pLineFeature.Fields.FindField(dianhao))).Replace("'", "''") + "'";
            // The non-recycling cursor gives each returned feature its own object, so the list
            // entries stay valid after the cursor moves on and is released.
            IFeatureCursor pFeatureCursor = pPointLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pPointFeature = pFeatureCursor.NextFeature();

            while (pPointFeature != null)
            {
                list.Add(pPointFeature);
                pPointFeature = pFeatureCursor.NextFeature();
            }
            // Only the cursor is released; the features in the list stay referenced for the
            // caller.
            ComReleaser.ReleaseCOMObject(pFeatureCursor);

            return list;
        }
        /// <summary>
        /// 获取管点上面的管线要素
        /// </summary>
        /// <param name="pPointFeature"></param>
        /// <param name="pMapControlDefault"></param>
        List<IFeature> GetLineFeature(IFeature pPointFeature, IMapControlDefault pMapControlDefault)
        {
            // Returns the line features whose start or end point id equals this point's 管点编号, or
            // an empty list when none do.
            List<IFeature> list = new List<IFeature>();

            string layername = (pPointFeature.Class as IDataset).Name.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
            // This mirrors GetPointFeature: every "POINT" in the dataset name becomes "LINE" to
            // locate the matching line layer in the map.
            string linelayername = Chi2EngConversion.GetInstance.GetLayerNameFromEngName(layername.ToUpper().Replace("POINT", "LINE"));
            IFeatureLayer pLineLayer = LayerHelper.GetFeatureLayerFromMap(linelayername, pMapControlDefault.Map);

            IQueryFilter pQueryFilter = new QueryFilterClass();
            // The point's 管点编号 value is quoted with single quotes doubled and matched against both
            // 起点点号 and 终点点号, so a line is returned whichever end touches this point.
            pQueryFilter.WhereClause = "起点点号='" + Convert.ToString(pPointFeature.get_Value(pPointFeature.Fields.FindField("管点编号"))).Replace("'", "''") + "' or 终点点号='" + Convert.ToString(pPointFeature.get_Value(pPointFeature.Fields.FindField("管点编号"))).Replace("'", "''") + "'";
            IFeatureCursor pFeatureCursor = pLineLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pLineFeature = pFeatureCursor.NextFeature();

            while (pLineFeature != null)
            {
                list.Add(pLineFeature);
                pLineFeature = pFeatureCursor.NextFeature();
            }

            // The cursor is released after the loop; the collected line features are returned to
            // the caller.
            ComReleaser.ReleaseCOMObject(pFeatureCursor);
            return list;
        }

    }
}
