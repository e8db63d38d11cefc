/*
 * Implements a map tool for checking the horizontal clearance between two pipes the user clicks on
 * the map. Each left click runs selectPipe, which returns the first pipe-line feature in a visible
 * polyline layer within a small screen tolerance of the click and adds it to that layer's
 * selection. OnMouseDown stores the first pick and then the second, and checks how the two shapes
 * relate. Only when they neither cross, touch nor are equal does it call SPJJ_Analyse and reset
 * both fields for the next pair. SPJJ_Analyse measures the gap, compares it to the required value,
 * shows a dialog and can draw the result on the map.
 */
using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using System.Runtime.InteropServices;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using ComStructEnumLib;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 水平净距分析
    /// </summary>
    public partial class SPJJTool : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
    {
        // The two picked pipes and the map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Geodatabase.IFeature m_FirstFeature;
        private ESRI.ArcGIS.Geodatabase.IFeature m_SecondFeature;
        ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl = null;
        /// <summary>
        /// 创建 SPJJTool实例，并对变量m_pMapControl赋值
        /// </summary>
        public SPJJTool()
        {
            m_pMapControl = null;
        }
        /// <summary>
        /// 创建 实例时候，调用
        /// </summary>
        /// <param name="hook"></param>
        public override void OnCreate(object hook)
        {
            // Set the name
            m_name = "分析水平净距分析";
            m_pMapControl = hook as IMapControlDefault;

        }
        public override void OnClick()
        {
            Global.OutputMessage(this, "水平净距分析： 鼠标左键选择两根管线，进行分析");
            // Checked reads this shared name, so setting it here marks this tool as the active
            // button.
            Global.CheckButtonName = "SPJJTool";
        }     
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // The click arrives in screen pixels and is converted to map coordinates before any
            // pipe lookup.
            ESRI.ArcGIS.Geometry.IPoint pPoint = m_pMapControl.ToMapPoint(X, Y);

            Global.OutputCoordinate(this, pPoint);
            IFeature pPipeFeature = selectPipe(pPoint);
            if (pPipeFeature == null) return;
            // The first successful pick fills m_FirstFeature, and any later pick overwrites
            // m_SecondFeature while the first one is kept.
            if (m_FirstFeature == null)
            {
                m_FirstFeature = pPipeFeature;
                
            }
            else
            {
                m_SecondFeature = pPipeFeature;
            }
            if (m_FirstFeature != null && m_SecondFeature != null)
            {
                IRelationalOperator pRelationalOpetaor = m_FirstFeature.Shape as IRelationalOperator;
                // Pipes that cross or touch have no horizontal gap to measure, so the second pick
                // is rejected.
                if (pRelationalOpetaor.Crosses(m_SecondFeature.Shape) || pRelationalOpetaor.Touches(m_SecondFeature.Shape))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("选择的管线相交,请重新选择第二根管线！", "消息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    // Clearing the selection also removes the second pipe's highlight, and the
                    // first pipe is then re-added to its layer so it stays marked. m_SecondFeature
                    // is not cleared, so the next pick replaces it.
                    m_pMapControl.Map.ClearSelection();
                    IDataset pdataset = m_FirstFeature.Class as IDataset;
                    IFeatureLayer player = FrameWork.Global.GetSDELayer(pdataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                    (player as ESRI.ArcGIS.Carto.IFeatureSelection).Add(m_FirstFeature);
                    m_pMapControl.Refresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pMapControl.ActiveView.FullExtent);
                    return;
                }
                else if (pRelationalOpetaor.Equals(m_SecondFeature.Shape))
                {
                    // A shape spatially equal to the first one means the same pipe was clicked
                    // twice. The user is asked to pick the second pipe again.
                    DevExpress.XtraEditors.XtraMessageBox.Show("选择了同一根管线,请重新选择第二根管线！", "消息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    SPJJ_Analyse();
                    // Both picks are cleared only after an analysis has run, so the next click
                    // starts a new pair.
                    m_FirstFeature = null;
                    m_SecondFeature = null;
                }  
            }
        }
        
        /// <summary>
        /// 设置按钮工具是否选中
        /// </summary>
        public override bool Checked
        {
            get
            {
                // The tool shows as checked only while the shared button name is the one OnClick
                // set.
                if (Global.CheckButtonName == "SPJJTool")
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 用户单击鼠标左键，选择管线图层管线
        /// </summary>
        /// <param name="pPoint">鼠标点击点</param>
        /// <returns></returns>
        private IFeature selectPipe(ESRI.ArcGIS.Geometry.IPoint pPoint)
        {
            IDataset m_dataset;
            IFeatureLayer m_FeatureLayer;
            IFeatureClass m_FeaturClass;
            string strPipeName = "";
          
            //获取容差缓冲区
            double dis = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);
            // The tolerance is 4 display points converted to map units. A click near a line can
            // then hit it without landing exactly on it.
            IGeometry pGeometry = (pPoint as ITopologicalOperator).Buffer(dis);

            ISpatialFilter pFilter = new SpatialFilterClass();
            pFilter.Geometry = pGeometry;
            pFilter.GeometryField = "shape";
            pFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

            UID v = new UIDClass();
            v.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";

            // Only layers matching this interface id are enumerated. The true argument makes the
            // enumeration include layers nested in group layers.
            IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(v, true);
            IMapLayers pMapLayers = m_pMapControl.Map as IMapLayers;

            pEnumLayer.Reset();
            m_FeatureLayer = pEnumLayer.Next() as IFeatureLayer;
            while (m_FeatureLayer != null)//判断当前图层是否为空
            {
                m_FeaturClass = m_FeatureLayer.FeatureClass;

                m_dataset = m_FeatureLayer as IDataset;

                // The server prefix is removed from the upper-cased name so it can be checked as a
                // plain pipe layer name.
                strPipeName = m_dataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                //先进行范围查询，如果有的话
                if (m_FeaturClass.ShapeType == esriGeometryType.esriGeometryPolyline
                    && pMapLayers.IsLayerVisible(m_FeatureLayer)
                    && (Chi2EngConversion.GetInstance.isPipeLine(strPipeName)))
                {
                    // Layers are tried in enumeration order, and the first feature found in the
                    // first matching layer wins. Later layers are never searched once a hit is
                    // found.
                    IFeatureCursor pFeaCur = m_FeatureLayer.Search(pFilter, false);
                    IFeature pFeature = pFeaCur.NextFeature();
                    if (pFeature != null)
                    {
                        //将选中的图层选中
                        (m_FeatureLayer as IFeatureSelection).Add(pFeature);
                        // Only the selection drawing phase is refreshed to show the new highlight.
                        m_pMapControl.Refresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pMapControl.ActiveView.FullExtent);
                        return pFeature;//返回选中的管线要素
                    }
                    // The cursor is released only when that layer had no hit, before moving on to
                    // the next layer.
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeaCur);//释放游标
                }
                m_FeatureLayer = pEnumLayer.Next() as IFeatureLayer;
            }
            return null;
        }
        #region 管线水平净距 分析 并显示
        /// <summary>
        /// 管线pFirstFeature、管线pSecondFeature分析，水平净距小于国家规范，并图面显示
        /// </summary>
        /// <returns>成功返回TRUE,否则返回FALSE</returns>
        private bool SPJJ_Analyse()
        {
            try
            {
                getPipeJJInfo m_getPipeJJInfo = new getPipeJJInfo();
                IPolyline m_FirstPolyline = m_FirstFeature.Shape as IPolyline;
                IPolyline m_SecondPolyline = m_SecondFeature.Shape as IPolyline;
                // 9999999 acts as a marker. If AnalysePointWithPolyLine leaves it unchanged, the
                // measurement is treated as failed.
                double m_spjj = 9999999;
                IPoint pFromPoint = new PointClass();
                IPoint pToPoint = new PointClass();
                m_getPipeJJInfo.AnalysePointWithPolyLine(m_FirstPolyline, m_SecondPolyline, out pFromPoint, out pToPoint, out m_spjj);
                if (m_spjj == 9999999)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("水平净距分析出现异常！", "",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
                PipeJJInfo pFirstInfo = m_getPipeJJInfo.DataDis(m_FirstFeature);
                PipeJJInfo pSecondInfo = m_getPipeJJInfo.DataDis(m_SecondFeature);
                // The measured distance runs between the two lines, so half of each pipe's
                // PipeWight is subtracted to get the edge-to-edge clearance. Example: a distance
                // of 2.0 with widths 0.4 and 0.6 gives 2.0 - 0.2 - 0.3 = 1.5.
                m_spjj = m_spjj - pFirstInfo.PipeWight / 2 - pSecondInfo.PipeWight/2;
                // The required clearance comes back as text. It is either a number or the phrase
                // meaning any distance is allowed.
                string strspjj = m_getPipeJJInfo.GetSPGJGF(pFirstInfo, pSecondInfo);
                m_pMapControl.FlashShape(pFromPoint, 3, 300, null);
                m_pMapControl.FlashShape(pToPoint, 3, 300, null);
                frmSPJJ pfrmSpjj = new frmSPJJ(m_pMapControl);
                pfrmSpjj.Pipe1Name = pFirstInfo.PipeKind;
                pfrmSpjj.Pipe2Name = pSecondInfo.PipeKind;
                pfrmSpjj.SPJJ = m_spjj.ToString("0.00") + " 米";
                pfrmSpjj.SPGJGF = strspjj + " 米";
                // When any clearance is allowed, the pair passes without parsing. Otherwise the
                // text is parsed as a number and the clearance must be at least that value.
                if (strspjj == "可以为任意")
                {
                    pfrmSpjj.Result = "符合规范";
                }
                else
                {
                   if ( m_spjj>=double.Parse(strspjj))
                   {
                       pfrmSpjj.Result = "符合规范";
                   }
                   else
                   {
                       pfrmSpjj.Result = "冲突";
                   }
                }
                pfrmSpjj.Owner = Global.SysMainFrm;
                pfrmSpjj.ShowDialog();
                // ISLaber is read after the modal dialog closes. Only when it is set are the
                // measuring line and callout added to the map.
                if (pfrmSpjj.ISLaber)
                {
                    IPolyline pJZX = new PolylineClass();
                    pJZX.FromPoint = pFromPoint;
                    pJZX.ToPoint = pToPoint;
                    IRgbColor m_color = new RgbColorClass();
                    m_color.Blue = 0;
                    m_color.Green = 0;
                    m_color.Red = 255;
                    IElement pElelment = Global.AddLineElement(pJZX, "FixedSpaceSPJJGroup", esriSimpleLineStyle.esriSLSSolid, 1, m_color);
                    //调用方法，加标注
                    string strLabel = "水平净距：" + m_spjj.ToString("0.00") + " 米\n";
                    strLabel = strLabel + "国家规范：" + strspjj + " 米\n";
                    IPoint pp = new PointClass();
                    // The callout text is placed 10 map units from the start point at 45 degrees,
                    // offset by about 7.07 in both X and Y.
                    pp.X = pFromPoint.X + 10 * (Math.Pow(2, 0.5) / 2);
                    pp.Y = pFromPoint.Y + 10 * (Math.Pow(2, 0.5) / 2);
                    IElement pLableElelment = Global.AddCallOut(strLabel, pFromPoint, pp, "SpaceSPJJGroup", 8, null);
                    // Both elements are inserted at index 0 of the graphics container, then the
                    // whole view is refreshed to draw them.
                    m_pMapControl.ActiveView.GraphicsContainer.AddElement(pLableElelment, 0);
                    m_pMapControl.ActiveView.GraphicsContainer.AddElement(pElelment, 0);
                    m_pMapControl.ActiveView.Refresh();
                }
                return true;
            }
            catch
            {
                // Any exception in the analysis ends it quietly with false, so no dialog or
                // graphics appear.
                return false;
            }
        }
        #endregion
    }
}
