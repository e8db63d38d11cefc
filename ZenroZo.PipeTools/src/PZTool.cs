/*
 * Checks a picked pipe for clearance conflicts with the pipes near it. OnClick asks for a buffer
 * distance in a modal dialog and marks the tool as checked. Each later mouse-down picks the first
 * pipe under the cursor and collects the pipes within that buffer into m_ListFeature. PZ_Analyse
 * then measures a vertical clearance where two pipes cross and a horizontal clearance otherwise,
 * compares each with a required value from getPipeJJInfo, and lists the rows in an frmPZ window
 * with an overall verdict. m_FirstFeature, m_FirstLayerName, m_Buffer and m_ListFeature carry
 * state from step to step, so the call order in OnMouseDown matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ComStructEnumLib;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 检查碰撞的工具类
    /// </summary>
    public partial class PZTool : BaseTool
    {
        // The map control that OnCreate takes from the hook, the picked pipe and the pipes near it that it may collide with.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        private ESRI.ArcGIS.Geodatabase.IFeature m_FirstFeature;
        private System.Collections.Generic.List<ESRI.ArcGIS.Geodatabase.IFeature> m_ListFeature;
        public PZTool()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            this.m_name = "分析碰撞分析";
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "碰撞分析： 鼠标左键点击选择管线，进行分析");
            frmPZBuffer frm = new frmPZBuffer();
            frm.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            frm.ShowDialog();
            m_Buffer = frm.Buffer;
            // Setting this name makes Checked report true, so the tool shows as active.
            Global.CheckButtonName = "PZTool";
        }
        /// <summary>
        /// Cleaned layer name of the picked pipe, set by selectPipe and compared in selectPipe2 to
        /// treat same-layer neighbours differently.
        /// </summary>
        private string m_FirstLayerName;
        /// <summary>
        /// Buffer distance taken from the dialog in OnClick; it stays 0 until OnClick has run.
        /// </summary>
        private double m_Buffer;
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {  
            // The list is recreated before selectPipe because selectPipe2 appends to it; if no
            // pipe is hit it stays empty and PZ_Analyse returns without showing anything.
            IPoint pFromPoint = m_pMapControl.ToMapPoint(X, Y);

            //清空集合中feature
            m_ListFeature = new List<IFeature>();

            //查询选择管线
            selectPipe(pFromPoint);

            //进行碰撞分析
            PZ_Analyse();
            // Redraws the selection phase so the newly selected pipe appears.
            m_pMapControl.Refresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pMapControl.ActiveView.FullExtent);
        }
        public override bool Checked
        {
            get
            {
                // Stays true for as long as Global.CheckButtonName holds the value set in OnClick.
                if (Global.CheckButtonName == "PZTool")
                    return true;
                else
                    return false;
            }
        }
        #region 自定义函数
        /// <summary>
        /// 查询选择管线
        /// </summary>
        /// <param name="pPoint"></param>
        private void selectPipe(IPoint pPoint)
        {
            IDataset pDataset= null;
            IFeatureLayer pFeatureLayer= null;
            IFeatureClass pFeatureClass;
            string sLayername = "";
            // Converts a 4-point tolerance into map units, so the pick radius is the same on
            // screen at any map scale.
            double pix = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);
            IGeometry pBuffer = ((ITopologicalOperator)pPoint).Buffer(pix);
            //查询
            ISpatialFilter pClipFilter = new SpatialFilterClass();
            pClipFilter.Geometry = pBuffer;
            pClipFilter.GeometryField = "shape";
            pClipFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            UID pUID = new UIDClass();
            pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            // The true argument makes the enumeration include layers nested in group layers.
            IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(pUID, true);
            IMapLayers pMapLayers = m_pMapControl.Map as IMapLayers;
            pEnumLayer.Reset();
            pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
            while (pFeatureLayer != null)
            {
                //获取查询图层的名称
                pFeatureClass = pFeatureLayer.FeatureClass;
                pDataset = pFeatureLayer as IDataset;
                // Upper-cases the browse name and strips ComClass.SdeSeverPre; selectPipe2 cleans
                // names the same way, so the two can be compared.
                sLayername = pDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");

                // Only visible polyline layers that isPipeLine accepts are searched.
                if (pFeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline && pMapLayers.IsLayerVisible(pFeatureLayer) && Chi2EngConversion.GetInstance.isPipeLine(sLayername))
                {
                    IFeatureCursor pFeatureCursor = pFeatureLayer.Search(pClipFilter, false);
                    IFeature pFeature = pFeatureCursor.NextFeature();
                    // The first hit in layer enumeration order wins, and only the cursor's first
                    // feature is taken; the search ends after selectPipe2 runs.
                    if (pFeature != null)
                    {
                        m_FirstLayerName = sLayername;
                        m_FirstFeature = pFeature;
                        (pFeatureLayer as IFeatureSelection).Add(pFeature);
                        selectPipe2();
                        return;
                    }
                    else
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                }
                pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
            }
        }
        /// <summary>
        /// 分析
        /// </summary>
        private void selectPipe2()
        {
            IFeatureLayer pFeatureLayer;
            IFeatureClass pFeatureClass;
            string sLayername = "";
            IDataset pDataset;
            bool IsConnectFeature = false;
            IGeometry pBuffer;
            // Simplify runs before Buffer so the topological operator works on simple geometry;
            // the buffer width is m_Buffer from the dialog.
            ITopologicalOperator pTop = (ITopologicalOperator)m_FirstFeature.Shape;
            pTop.Simplify();
            pBuffer = pTop.Buffer(m_Buffer);
            //查询
            ISpatialFilter pClipFilter = new SpatialFilterClass();
            pClipFilter.Geometry = pBuffer;
            pClipFilter.GeometryField = "shape";
            pClipFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pClipFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
            UID pUID = new UIDClass();
            pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(pUID, true);
            IMapLayers pMapLayers = m_pMapControl.Map as IMapLayers;
            pEnumLayer.Reset();
            pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
            while (pFeatureLayer != null)
            {
                //获取查询图层的名称
                pFeatureClass = pFeatureLayer.FeatureClass;
                pDataset = pFeatureLayer as IDataset;
                sLayername = pDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");

                if (pFeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline && pMapLayers.IsLayerVisible(pFeatureLayer) && Chi2EngConversion.GetInstance.isPipeLine(sLayername))
                {
                    IFeatureCursor pFeatureCursor = pFeatureLayer.Search(pClipFilter, false);
                    IFeature pFeature = pFeatureCursor.NextFeature();
                    while (pFeature != null)
                    {
                        // Neighbours in the picked pipe's own layer that IsConnect reports as
                        // connected are left out. Features in other layers are always added,
                        // because IsConnectFeature is reset to false for each layer.
                        if (m_FirstLayerName == sLayername)
                        {
                            IsConnectFeature =  AnalyseComClass.IsConnect(m_FirstFeature, pFeature, sLayername);
                        }
                        if (!IsConnectFeature)
                            m_ListFeature.Add(pFeature);
                        pFeature = pFeatureCursor.NextFeature();
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                }
                IsConnectFeature = false;
                pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
            }
        }
        //分析方法
        /// <summary>
        /// 碰撞分析
        /// </summary>
        private void PZ_Analyse()
        {
            // With no neighbours found there is nothing to report, so no window opens.
            if (m_ListFeature.Count == 0)
                return;
            try
            {
                //分析结果对象初始化
                frmPZ pfrmPZ = new frmPZ(m_pMapControl);
                getPipeJJInfo pPipeJJ_Analy = new getPipeJJInfo();
                // Columns: 0 row number, 1 pipe kind, 2 and 3 start and end point, 4 measure type,
                // 5 measured clearance, 6 required value, 7 verdict.
                string[] sValue = new string[8];
                //第一个对象
                PipeJJInfo pFirstPipe = pPipeJJ_Analy.DataDis(m_FirstFeature);								// 根据第一个对象获取结构
                double leftoffset, rightoffset;
                IPoint FromPoint;
                double min = 0;							//垂直净距
                string result = "";
                double miniDis = 9999999;
                IPoint pFromPoint = new PointClass();
                IPoint pToPoint = new PointClass();
                int number = 0;
                bool allRight = true;
                IGeometry pLastGeometry = null;
                // Holds the closest-points segment for horizontal rows and is replaced after every
                // row; rows for crossing pipes pass it empty.
                IPolyline PolyLine = new PolylineClass();
                for (int i = 0; i < m_ListFeature.Count; i++)
                {
                    PipeJJInfo pNextPipe = pPipeJJ_Analy.DataDis(m_ListFeature[i]);
                    //如果2条管线相交
                    FromPoint = Global.getPointInter(m_FirstFeature.Shape as IPolyline, m_ListFeature[i].Shape as IPolyline);
                    if (FromPoint != null)
                    {
                        min = pPipeJJ_Analy.IntersetPointElevDis(m_FirstFeature, m_ListFeature[i], pFirstPipe, pNextPipe, FromPoint, out leftoffset, out rightoffset);
                        pLastGeometry = FromPoint;
                        double num = 0;
                        // The sign of min decides which pipe goes first into GetCZGJGF and which
                        // pipe's height starts the correction num. A non-drain pipe in that first
                        // role contributes minus its height, and the other pipe contributes minus
                        // its height only if it is a drain.
                        if (min > 0)
                        {
                            if (Chi2EngConversion.GetInstance.isdrain(pFirstPipe.LayerNameChin))
                                num = 0;
                            else
                                num = -pFirstPipe.PipeHight;
                            if (Chi2EngConversion.GetInstance.isdrain(pNextPipe.LayerNameChin))
                                num -= pNextPipe.PipeHight;
                            result = pPipeJJ_Analy.GetCZGJGF(pFirstPipe.ParentKind, pFirstPipe.D_Type, pNextPipe.ParentKind, pNextPipe.D_Type);
                        }
                        else
                        {
                            if (Chi2EngConversion.GetInstance.isdrain(pNextPipe.LayerNameChin))
                                num = 0;
                            else
                                num = -pNextPipe.PipeHight;
                            if (Chi2EngConversion.GetInstance.isdrain(pFirstPipe.LayerNameChin))
                                num -= pFirstPipe.PipeHight;
                            result = pPipeJJ_Analy.GetCZGJGF(pNextPipe.ParentKind, pNextPipe.D_Type, pFirstPipe.ParentKind, pFirstPipe.D_Type);
                        }
                        number++;
                        sValue[4] = "垂直净距";
                        // Example: min 1.2, a first pipe that is not a drain with height 0.3 and a
                        // next pipe that is a drain with height 0.5 give num -0.8 and a clearance
                        // of "0.400".
                        sValue[5] = Convert.ToDouble(Math.Abs(min) + num).ToString("0.000");
                        // "可以为任意" accepts any clearance. Otherwise result must parse as a number;
                        // a negative clearance is flagged as a data error and one below result as
                        // a conflict.
                        if (result == "可以为任意")
                        {
                            sValue[7] = "符合规范";
                        }
                        else
                        {
                            if (double.Parse(sValue[5]) < 0)
                            {
                                sValue[7] = "数据错误";
                                allRight = false;
                            }
                            else if (double.Parse(sValue[5]) < double.Parse(result))
                            {
                                sValue[7] = "冲突";
                                allRight = false;
                            }
                            else
                                sValue[7] = "符合规范";
                        }

                    }
                    else
                    {
                        pPipeJJ_Analy.AnalysePointWithPolyLine(m_FirstFeature.Shape as IPolyline, m_ListFeature[i].Shape as IPolyline,out pFromPoint,out  pToPoint,out miniDis);
                        // This value from AnalysePointWithPolyLine makes the neighbour be skipped
                        // before number is incremented, so row numbers stay consecutive.
                        if (miniDis == 9999999)
                        {
                            continue;
                        }
                        PolyLine.FromPoint = pFromPoint;
                        PolyLine.ToPoint = pToPoint;

                        pLastGeometry = m_ListFeature[i].Shape;
                        // Centre-line distance minus half of each pipe's width gives the
                        // edge-to-edge clearance. For example, 2.0 with widths 0.4 and 0.6 gives
                        // 1.50.
                        miniDis = miniDis - pFirstPipe.PipeWight / 2 - pNextPipe.PipeWight / 2;
                        result = pPipeJJ_Analy.GetSPGJGF(pFirstPipe, pNextPipe);
                        number++;
                        sValue[4] = "水平净距";
                        sValue[5] = miniDis.ToString("0.00");
                        if (result == "可以为任意")
                        {
                            sValue[7] = "符合规范";
                        }
                        else
                        {
                            if (miniDis < 0)
                            {
                                sValue[7] = "数据错误";
                                allRight = false;
                            }
                            else if (miniDis < double.Parse(result))
                            {
                                sValue[7] = "冲突";
                                allRight = false;
                            }
                            else
                                sValue[7] = "符合规范";
                        }
                    }

                    // Columns 0–3 and 6 are filled the same way for both measure types.
                    sValue[0] = number.ToString();
                    sValue[1] = pNextPipe.PipeKind;
                    sValue[2] = pNextPipe.S_Point;
                    sValue[3] = pNextPipe.E_Point;
                    sValue[6] = result;
                    // pLastGeometry is the crossing point for vertical rows and the neighbour's
                    // shape for horizontal rows.
                    pfrmPZ.AddRow(sValue, pLastGeometry, PolyLine);
                    PolyLine = new PolylineClass();
                }
                pfrmPZ.PipeKind = pFirstPipe.PipeKind;
                pfrmPZ.SPoint = pFirstPipe.S_Point;
                pfrmPZ.EPoint = pFirstPipe.E_Point;
                // allRight is false if any row was marked as a conflict or a data error.
                if (allRight)
                {
                    pfrmPZ.Result = "该条管线符合国家规范！";
                }
                else
                {
                    pfrmPZ.Result = "该条管线不符合国家规范，可能数据有问题！";
                }
                pfrmPZ.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
                pfrmPZ.Show();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
