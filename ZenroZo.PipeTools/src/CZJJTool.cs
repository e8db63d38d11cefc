/*
 * Map tool that checks vertical clearance where pipes cross. After OnClick makes it the active
 * tool, each click picks the nearest visible pipe line, gathers every visible pipe line
 * intersecting it, and lists one result row per crossing in a frmCZJJ window. OnMouseDown runs
 * selectPipe (which calls selectPipe2) and then CZJJ_Analyse, with the picked feature, its layer
 * name and the crossing list held in fields between those calls. CZJJ_Analyse takes attributes,
 * crossing elevations and the required distance from getPipeJJInfo and compares the measured clear
 * distance against it.
 */
#region 命名空间引用
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using DevExpress.XtraEditors;
using ComStructEnumLib;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Display;
using System.Data.OleDb;

#endregion

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 该命令分析管线、电力电信之间的垂直距离(净距)是否满足国标GB50268-97《给排水管道工程施工及验收规范》中纵向间距的规定
    /// </summary>
    public partial class CZJJTool : BaseTool
    {
        // The map control that OnCreate takes from the hook, the first picked pipe and the pipes that cross it.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        private ESRI.ArcGIS.Geodatabase.IFeature m_FirstFeature;
        private System.Collections.Generic.List<ESRI.ArcGIS.Geodatabase.IFeature> m_ListFeature;
        // 定义保存首个管线对象name的全局变量
        private string m_FirstLayerName;

        public CZJJTool()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            this.m_name = "分析垂直净距分析";
            // 通过“钩子”参数得到主程序所在地图控件
            this.m_pMapControl = hook as IMapControlDefault;
        }
        //点击命令时响应
        public override void OnClick()
        {
            Global.OutputMessage(this, "垂直净距分析： 鼠标左键点击选择管线，进行分析");
            // Checked reads this shared name, so the tool stays shown as checked until other code
            // assigns a different name to Global.CheckButtonName.
            Global.CheckButtonName = "CZJJTool";
        }

        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == "CZJJTool") return true;
                return false;
            }
        }
        // 鼠标按下事件
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // Each click starts with a fresh crossing list; if selectPipe finds no pipe it stays
            // empty and CZJJ_Analyse returns without opening a window.
            IPoint pPoint = m_pMapControl.ToMapPoint(X, Y);
            m_ListFeature = new List<IFeature>();
            selectPipe(pPoint); //选第一根管线
            CZJJ_Analyse(); //管线分析        
            m_pMapControl.Refresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pMapControl.ActiveView.FullExtent);
        }

        /// <summary>
        /// 选择点击处的管线
        /// </summary>
        /// <param name="pPoint"></param>
        private void selectPipe(IPoint pPoint)
        {
            IDataset pDataset;
            IFeatureLayer pFeatureLayer;
            IFeatureClass pFeatureClass;
            IFeature pFeature;
            string _strLayerName = "";

            // Converts a 4-point screen tolerance into map units, so the pick radius keeps the
            // same on-screen size at any scale.
            double SearchRadius = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);
            IGeometry pGeometry = ((pPoint as ITopologicalOperator).Buffer(SearchRadius));
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = pGeometry;
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            UID pUID = new UIDClass();
            pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pGroupEnumLayer = m_pMapControl.Map.get_Layers(pUID, true);
            IMapLayers pMapLayer = m_pMapControl.Map as IMapLayers;

            pGroupEnumLayer.Reset();
            pFeatureLayer = (IFeatureLayer)pGroupEnumLayer.Next();
            while (pFeatureLayer != null)
            {
                pFeatureClass = pFeatureLayer.FeatureClass;
                pDataset = pFeatureLayer as IDataset;
                //去掉后缀，保留图块简称，不识别空间参考
                _strLayerName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                // Only visible polyline layers whose upper-cased name, with ComClass.SdeSeverPre
                // removed, is accepted by isPipeLine take part; selectPipe2 compares this same
                // normalised name.
                if (pFeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline && pMapLayer.IsLayerVisible(pFeatureLayer)&&Chi2EngConversion.GetInstance.isPipeLine(_strLayerName)) //如果当前图层为可视图层
                {
                    IFeatureCursor pFeatureCursor = pFeatureLayer.Search(pSpatialFilter, false);
                    pFeature = pFeatureCursor.NextFeature();
                    // Only the first hit in the first qualifying layer is used; its layer name and
                    // feature go into the fields that selectPipe2 and CZJJ_Analyse read, and the
                    // search stops there.
                    if (pFeature != null)
                    {
                        m_FirstLayerName = _strLayerName;
                        m_FirstFeature = pFeature;
                        (pFeatureLayer as IFeatureSelection).Add(pFeature);
                        selectPipe2(); //选
                        return;
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                }
                pFeatureLayer = (IFeatureLayer)pGroupEnumLayer.Next();
            }
        }

        private void selectPipe2()
        {
            IFeatureLayer pFeatureLayer;
            IFeatureClass pFeatureClass;
            string _strLayerName = "";
            IDataset pDataset;

            bool boo = false;
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            // The picked pipe's whole geometry is the filter, so every pipe line touching or
            // crossing it anywhere along its length is found, not only those near the click.
            pSpatialFilter.Geometry = m_FirstFeature.ShapeCopy;
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            UID pUID = new UIDClass();
            pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pGroupEnumLayer = m_pMapControl.Map.get_Layers(pUID, true);
            IMapLayers pMapLayer = m_pMapControl.Map as IMapLayers;

            pGroupEnumLayer.Reset();
            pFeatureLayer = (IFeatureLayer)pGroupEnumLayer.Next();
            while (pFeatureLayer != null)
            {
                pFeatureClass = pFeatureLayer.FeatureClass;
                pDataset = pFeatureLayer as IDataset;
                //去掉后缀，保留图块简称，不识别空间参考
                _strLayerName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                if (pFeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline && pMapLayer.IsLayerVisible(pFeatureLayer) && Chi2EngConversion.GetInstance.isPipeLine(_strLayerName))
                {
                    IFeatureCursor pFeatureCursor = pFeatureLayer.Search(pSpatialFilter, false);
                    IFeature pFeature = pFeatureCursor.NextFeature();
                    while (pFeature != null)
                    {
                        //如果是相同的图层，进行连接性判断			
                        if (m_FirstLayerName == _strLayerName)
                        {
                            boo = AnalyseComClass.IsConnect(m_FirstFeature, pFeature, _strLayerName);
                        }
                        // A feature is kept unless it lies in the picked pipe's own layer and
                        // IsConnect reports it connected; features from other pipe layers are
                        // never tested and are always kept.
                        if (!boo)
                        {
                            m_ListFeature.Add(pFeature);
                        }
                        pFeature = pFeatureCursor.NextFeature();
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                }
                // Resetting per layer stops a connection result left by the last feature of one
                // layer from excluding features of the next layer.
                boo = false;
                pFeatureLayer = (IFeatureLayer)pGroupEnumLayer.Next();
            }
        }

        /// <summary>
        /// 垂直距离分析DataDis1、DataDis2
        /// </summary>
        private void CZJJ_Analyse()
        {
            try
            {
                if (m_ListFeature.Count == 0)
                {
                    return;
                }
                frmCZJJ pFrmCZJJ = new frmCZJJ(m_pMapControl);
                // One 15-slot buffer is refilled per crossing: 0-2 index and coordinates, 3-10
                // upper and lower pipe attributes, 11 elevation difference, 12 clear distance, 13
                // required distance, 14 verdict.
                string[] AnalyeValue = new string[15];
                getPipeJJInfo pJJGetData = new getPipeJJInfo();
                PipeJJInfo DataDis1 = pJJGetData.DataDis(m_FirstFeature);
                double GC, TGC;
                IPoint pPoint;
                double ElevDis;
                for (int i = 0; i < m_ListFeature.Count; i++)
                {
                    PipeJJInfo DataDis2 = pJJGetData.DataDis(m_ListFeature[i]);
                    // Pipes found by the spatial filter but given no point by Global.getPointInter
                    // are skipped while i still advances, so row numbers can have gaps.
                    pPoint = Global.getPointInter(m_FirstFeature.Shape as IPolyline, m_ListFeature[i].Shape as IPolyline);
                    if (pPoint == null)
                        continue;
                    // ElevDis is GC minus TGC, the two pipes' interpolated elevations at the
                    // crossing; positive means the picked pipe is higher, zero or negative takes
                    // the else branch.
                    ElevDis = pJJGetData.IntersetPointElevDis(m_FirstFeature, m_ListFeature[i], DataDis1, DataDis2, pPoint, out GC, out TGC);
                    AnalyeValue[0] = i.ToString();
                    AnalyeValue[1] = pPoint.X.ToString("0.000");
                    AnalyeValue[2] = pPoint.Y.ToString("0.000");
                    AnalyeValue[11] = Math.Abs(ElevDis).ToString("0.000");
                    double ardisH = 0;
                    // Picked pipe is upper. ardisH subtracts the upper pipe's height when it is
                    // not a drain and the lower pipe's height when it is a drain; the shown
                    // elevations shift by the same heights.
                    if (ElevDis > 0)
                    {
                        if (!Chi2EngConversion.GetInstance.isdrain(DataDis1.LayerNameChin))
                        {
                            ardisH = -DataDis1.PipeHight;
                            GC -= DataDis1.PipeHight;
                        }
                        if (Chi2EngConversion.GetInstance.isdrain(DataDis2.LayerNameChin))
                        {
                            ardisH -= DataDis2.PipeHight;
                            TGC += DataDis2.PipeHight;
                        }
                        // Columns 3, 5, 7 and 9 always describe the upper pipe and 4, 6, 8 and 10
                        // the lower one, which is why the else branch swaps the sources.
                        AnalyeValue[3] = DataDis1.PipeKind;
                        AnalyeValue[4] = DataDis2.PipeKind;
                        AnalyeValue[5] = GC.ToString("0.000");
                        AnalyeValue[6] = TGC.ToString("0.000");
                        AnalyeValue[7] = DataDis1.D_S;
                        AnalyeValue[8] = DataDis2.D_S;
                        AnalyeValue[9] = DataDis1.D_TypeKind;

                        AnalyeValue[10] = DataDis2.D_TypeKind;
                        AnalyeValue[13] = pJJGetData.GetCZGJGF(DataDis1.ParentKind, DataDis1.D_Type, DataDis2.ParentKind, DataDis2.D_Type);
                    }
                    else//反向1
                    {
                        // Mirror of the branch above with the crossing pipe as the upper one, so
                        // DataDis1 and DataDis2, and GC and TGC, exchange roles.
                        if (!Chi2EngConversion.GetInstance.isdrain(DataDis2.LayerNameChin))
                        {
                            ardisH = -DataDis2.PipeHight;
                            TGC -= DataDis2.PipeHight;
                        }
                        if (Chi2EngConversion.GetInstance.isdrain(DataDis1.LayerNameChin))
                        {
                            ardisH -= DataDis1.PipeHight;
                            GC += DataDis1.PipeHight;
                        }
                        AnalyeValue[3] = DataDis2.PipeKind;
                        AnalyeValue[4] = DataDis1.PipeKind;
                        AnalyeValue[5] = TGC.ToString("0.000");
                        AnalyeValue[6] = GC.ToString("0.000");
                        AnalyeValue[7] = DataDis2.D_S;
                        AnalyeValue[8] = DataDis1.D_S;
                        AnalyeValue[9] = DataDis2.D_TypeKind;
                        AnalyeValue[10] = DataDis1.D_TypeKind;
                        AnalyeValue[13] = pJJGetData.GetCZGJGF(DataDis2.ParentKind, DataDis2.D_Type, DataDis1.ParentKind, DataDis1.D_Type);
                    }
                    // Worked example: GC 10.0, TGC 8.5, picked pipe not a drain with height 0.3,
                    // crossing pipe a drain with height 0.4 gives ElevDis 1.5, ardisH -0.7, clear
                    // distance 0.800, shown elevations 9.700 and 8.900.
                    AnalyeValue[12] = Convert.ToDouble(Math.Abs(ElevDis) + ardisH).ToString("0.000");
                    // Order matters: a rule of 可以为任意 passes before any parsing, a negative clear
                    // distance is reported as a data error, and only then is the rule parsed as a
                    // number and compared.
                    if (AnalyeValue[13] == "可以为任意")
                    {
                        AnalyeValue[14] = "符合规范";
                    }
                    else if (double.Parse(AnalyeValue[12]) < 0)
                    {
                        AnalyeValue[14] = "数据错误";
                    }
                    else if (double.Parse(AnalyeValue[12]) < double.Parse(AnalyeValue[13]))
                    {
                        AnalyeValue[14] = "冲突";
                    }
                    else
                    {
                        AnalyeValue[14] = "符合规范";
                    }
                    pFrmCZJJ.AddRow(AnalyeValue, pPoint); //增加结果
                }

                pFrmCZJJ.Owner = Global.SysMainFrm;
                pFrmCZJJ.Show();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
