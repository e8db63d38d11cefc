/*
 * Map tool for rectangle queries. OnClick logs a hint, marks the tool checked through
 * Global.CheckButtonName and records whether to search all layers or only the current one. Each
 * mouse press tracks a rectangle, or buffers the clicked point when nothing was dragged. The shape
 * is clipped to the map's clip polygon if one exists and stored in the shared
 * Global.QueryGeometry. It is then flashed, drawn and handed to SQLStatics.SearchRecords.
 * Deactivate refreshes the selection phase, and Checked compares the shared button name.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using System.Reflection;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.FrameWork;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// Summary description for PipeLineRect2.
    /// </summary>
    [Guid("BFE6220E-2736-43d0-B516-3636A9B09ACA")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("AlveZa.IdentifyTool")]
    public class PipeLineRect2 : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        private IFeatureLayer pLayer;
        public override void OnCreate(object hook)
        {
            // The tool needs an IMapControlDefault hook; with any other hook m_pMapControl stays
            // null and the mouse handler cannot run.
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        /// <summary>
        /// Set in OnClick from Global.g_SelectOption; true until then.
        /// </summary>
        private bool isAllLayers; //窗体中矩形查询单选按钮的值
        private SQLStatics pSQLStatic; //属性查询方法类
        /// <summary>
        /// Initialised against Global.MapControl on every mouse press, before the rectangle is
        /// tracked.
        /// </summary>
        private ICommand pCommand;

        #region 资源文件中的文件流数据
        private Cursor m_SelectCur;
        #endregion

        #region 构造函数
        public PipeLineRect2()
        {
            m_pMapControl = null;

            isAllLayers = true;
            pLayer = null;
            pSQLStatic = null;
            pCommand = new DefultTool();
            m_SelectCur = null;

            base.m_name = "应用矩形缓冲查询"; //localizable text
          
          
            //读取工具栏图标
            string[] str = this.GetType().Assembly.GetManifestResourceNames();//输出资源文件名
            // The cursor comes from a resource embedded in this assembly; the Cursor property
            // hands its handle to the map.
            m_SelectCur = new Cursor(this.GetType().Assembly.GetManifestResourceStream("ZenroZo.AlveZa.Identify.cur"));
        }
        #endregion

        #region Overridden Class Methods
        /// <summary>
        /// Reports 0 when no cursor was loaded, otherwise the loaded cursor's handle.
        /// </summary>
        public override int Cursor
        {
            get
            {
                if (m_SelectCur != null)
                    return m_SelectCur.Handle.ToInt32();
                else
                    return 0;
            }
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "矩形选择查询 ：  在需要查询的地图范围画矩形查询");
            // Checked compares against this same literal, so both must stay identical.
            Global.CheckButtonName = "PipeLineRect2";
            // Any other option value leaves isAllLayers and pLayer as the previous click set them.
            if (Global.g_SelectOption == dciSelectOption.AllLayers)
            {
                isAllLayers = true;
            }
            else if (Global.g_SelectOption == dciSelectOption.CurrentLayerOnly)
            {
                isAllLayers = false;
                // The current layer is captured now; changing it later has no effect until the
                // tool is clicked again.
                pLayer = Global.CurrentFeatureLayer;
            }


        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            try
            {
                Global.MapControl.MousePointer = esriControlsMousePointer.esriPointerCrosshair;

                pCommand.OnCreate(Global.MapControl.Object);
                // The helper command is only clicked when it implements ICommandSubType.
                if (pCommand is ICommandSubType)
                {
                    pCommand.OnClick();
                }
                //新画的矩形查询
                Global.QueryGeometry = (ESRI.ArcGIS.Geometry.IGeometry)m_pMapControl.TrackRectangle();

                //如果画了一个空菲体 则画一个圆查询
                if (Global.QueryGeometry.IsEmpty)
                {
                    ESRI.ArcGIS.Geometry.IPoint p = m_pMapControl.ToMapPoint(X, Y);

                    ESRI.ArcGIS.Geometry.ITopologicalOperator twoOperator = p as ESRI.ArcGIS.Geometry.ITopologicalOperator;

                    Global.QueryGeometry = twoOperator.Buffer(20 / m_pMapControl.MapScale);                  
                }
                
                ESRI.ArcGIS.Geometry.IPoint pPoint1 = new ESRI.ArcGIS.Geometry.PointClass();
                ESRI.ArcGIS.Geometry.IPoint pPoint2 = new ESRI.ArcGIS.Geometry.PointClass();
                ESRI.ArcGIS.Geometry.IPoint pPoint3 = new ESRI.ArcGIS.Geometry.PointClass();
                ESRI.ArcGIS.Geometry.IPoint pPoint4 = new ESRI.ArcGIS.Geometry.PointClass();
                object Missing = System.Reflection.Missing.Value;

                // The four corners of the query shape's envelope, added in the order lower-left,
                // lower-right, upper-right, upper-left.
                pPoint1.X = Global.QueryGeometry.Envelope.XMin;
                pPoint1.Y = Global.QueryGeometry.Envelope.YMin;

                pPoint2.X = Global.QueryGeometry.Envelope.XMax;
                pPoint2.Y = Global.QueryGeometry.Envelope.YMin;

                pPoint3.X = Global.QueryGeometry.Envelope.XMax;
                pPoint3.Y = Global.QueryGeometry.Envelope.YMax;

                pPoint4.X = Global.QueryGeometry.Envelope.XMin;
                pPoint4.Y = Global.QueryGeometry.Envelope.YMax;

                ESRI.ArcGIS.Geometry.IPointCollection pPolygonPoints = new ESRI.ArcGIS.Geometry.PolygonClass();
                pPolygonPoints.AddPoint(pPoint1, ref Missing, ref Missing);
                pPolygonPoints.AddPoint(pPoint2, ref Missing, ref Missing);
                pPolygonPoints.AddPoint(pPoint3, ref Missing, ref Missing);
                pPolygonPoints.AddPoint(pPoint4, ref Missing, ref Missing);

                ESRI.ArcGIS.Geometry.ITopologicalOperator2 pTopoOpe = (ESRI.ArcGIS.Geometry.ITopologicalOperator2)(pPolygonPoints as ESRI.ArcGIS.Geometry.IPolygon);

                //用简单拓扑规则修复自相交问题
                pTopoOpe.IsKnownSimple = false;//属性设置为 非简单拓扑
                pTopoOpe.Simplify();
                ESRI.ArcGIS.Geometry.IGeometry pGeometry = m_pMapControl.Map.ClipGeometry as ESRI.ArcGIS.Geometry.IPolygon;
                // Only a polygon clip shape changes the query: it becomes the rebuilt rectangle
                // intersected with the clip area. Without one, Global.QueryGeometry keeps the
                // tracked rectangle or the click circle unchanged.
                if (pGeometry != null)
                {
                    Global.QueryGeometry = (ESRI.ArcGIS.Geometry.IGeometry)pTopoOpe.Intersect(pGeometry, esriGeometryDimension.esriGeometry2Dimension);
                }

                // Flashes the shape 3 times at 300 ms intervals with the default symbol.
                m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, null);
                pSQLStatic = new SQLStatics();

                Global.DrawSymbol(Global.QueryGeometry);//驱动绘制矩形框

                // Searches with the final, possibly clipped shape, using the layer scope chosen in
                // OnClick.
                pSQLStatic.SearchRecords(Global.QueryGeometry, isAllLayers, pLayer, m_pMapControl, "矩形选择查询");
                // Redraws only the selection phase over the visible extent, so the new selection
                // appears without a full map redraw.
                m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pMapControl.ActiveView.Extent);
            }
            catch (Exception)
            {
                throw;
            }


        }
        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            if (phase == esriViewDrawPhase.esriViewGeoSelection && Global.QueryGeometry != null)
            {
                Global.DrawSymbol(Global.QueryGeometry);//驱动绘制矩形框
            }

        }
        /// <summary>
        /// Refreshes the selection phase when the user switches away, and returns true so the
        /// framework may deactivate the tool.
        /// </summary>
        public override bool Deactivate()
        {
            //刷新地图
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pMapControl.ActiveView.Extent);
            return true;
        }


        #endregion

        #region 属性
        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == "PipeLineRect2")
                {
                    return true;
                }
                else
                    return false;
            }
        }
        #endregion
    }
}
