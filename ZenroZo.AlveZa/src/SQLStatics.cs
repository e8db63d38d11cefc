/*
 * Map tools and commands that gather a query region (the current selection, a drawn polygon, a
 * buffered drawn line, the full map extent or a located unit's geometry) and pass it to SQLStatics
 * or a unit query form for statistics. Each class gets its IMapControlDefault from the hook in
 * OnCreate, so every OnClick or OnMouseDown relies on that hook having been a map control. The
 * tools share state through Global: Global.QueryGeometry holds the last query shape, which
 * AfterDraw handlers redraw, and Global.CheckButtonName decides which tool reports itself as
 * checked.
 */
using System;
using System.Windows.Forms;
using System.Data.OracleClient;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using Elredex.Pipe.PipeCheck.BusinessModules;
using ComStructEnumLib;
using ZenroZo.Utility;
using ZenroZo.FrameWork;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 统计选择集内对象个数
    /// </summary>
    public class SelectionQueryCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        /// <summary>
        /// Set only in OnCreate and only when the hook is an IMapControlDefault, otherwise it stays
        /// null.
        /// </summary>
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;

        private SQLStatics pSQLStatic;

        //构造函数
        public SelectionQueryCommand()
        {
            m_pMapControl = null;
            pSQLStatic = null;
        }


        public override void OnCreate(object hook)
        {
            m_name = "SelectionQueryCommand";
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }
        /// 单击工具，执行选择集查询
        public override void OnClick()
        {
            Global.OutputMessage(this, "选择集查询： 对当前地图的选择集进行查询");
            // An empty selection stops here with a prompt, so SearchRecords2 only ever runs with
            // at least one selected feature.
            if (m_pMapControl.Map.SelectionCount == 0)
            {
                XtraMessageBox.Show("选择集为空,请选择需要统计的要素!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                // A fresh SQLStatics is built on each click, so no results carry over from an
                // earlier query.
                pSQLStatic = new SQLStatics();
                pSQLStatic.SearchRecords2(m_pMapControl, "选择集查询");
            }
        }

    }
    #region 管线附属设施查询
    /// <summary>
    /// 管线附属设施多边查询
    /// </summary>
    public class PipeLinePolygon : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        /// <summary>
        /// Filled only in current-layer mode; in all-layers mode it keeps whatever value it had
        /// before, null at first.
        /// </summary>
        private IFeatureLayer pLayer;
        public override void OnCreate(object hook)
        {
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }


        /// <summary>
        /// Set from Global.g_SelectOption on each click; if the option is neither of the two
        /// checked values, the previous value stays.
        /// </summary>
        private bool isAllLayers;

        private SQLStatics pSQLStatic;
        private ESRI.ArcGIS.SystemUI.ICommand pCommand;
        private System.Windows.Forms.Cursor m_SelectCur;

        //构造函数
        public PipeLinePolygon()
        {
            m_pMapControl = null;
            isAllLayers = true;
            pLayer = null;
            pSQLStatic = null;
            pCommand = new DefultTool();
            m_SelectCur = null;
            m_name = "应用多边形缓冲查询";

            //获取导入资源
            string[] res = this.GetType().Assembly.GetManifestResourceNames();

            // The cursor comes from a resource embedded in this assembly, so that resource must
            // ship with it.
            m_SelectCur = new System.Windows.Forms.Cursor(this.GetType().Assembly.GetManifestResourceStream("ZenroZo.AlveZa.Identify.cur"));


        }



        /// <summary>
        /// 单击工具，执行多边形交互统计
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "多边形查询 ： 在需要查询的区域画线查询");
            // Writing this name makes Checked return true for this tool and false for any tool
            // that compares against another name.
            Global.CheckButtonName = "PipeLinePolygon";
            if (Global.g_SelectOption == dciSelectOption.AllLayers)   //对所有图层有效
            {
                isAllLayers = true;
            }
            else if (Global.g_SelectOption == dciSelectOption.CurrentLayerOnly)   //对当前图层进行操作
            {
                isAllLayers = false;
                pLayer = Global.CurrentFeatureLayer;
            }
        }
        public override int Cursor
        {
            get
            {
                // The ArcGIS tool contract takes a cursor as an integer handle, so the Windows
                // handle is narrowed to int.
                if (m_SelectCur != null) return m_SelectCur.Handle.ToInt32(); else return 0;
            }
        }
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // TrackPolygon returns once the user finishes drawing, and the shape is kept in Global
            // so the redraw handlers can find it.
            Global.QueryGeometry = m_pMapControl.TrackPolygon();

            ITopologicalOperator pTopo = Global.QueryGeometry as ITopologicalOperator;
            // Simplify fixes the ring orientation and self-intersections of the hand-drawn shape
            // before it is used in Intersect.
            pTopo.Simplify();
            IGeometry pGeo = m_pMapControl.Map.ClipGeometry;
            // When the map has a clip geometry, the query area is cut down to it, so features
            // outside the clip are not counted.
            if (pGeo != null)
                Global.QueryGeometry = pTopo.Intersect(pGeo, esriGeometryDimension.esriGeometry2Dimension);
            // Flashes the shape 3 times at 300 ms intervals to show the user the area that will be
            // queried.
            m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, null);

            pSQLStatic = new SQLStatics();
            Global.DrawSymbol(Global.QueryGeometry);
            pSQLStatic.SearchRecords(Global.QueryGeometry, isAllLayers, pLayer, m_pMapControl, "多边形查询");
            // Redraws only the selection phase over the visible extent so the new selection shows
            // without a full redraw.
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, (m_pMapControl.ActiveView.Extent));
        }

        /// <summary>
        /// Redraws the stored query shape after the selection phase so the drawn area stays visible
        /// on top of the selection.
        /// </summary>
        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            if ((phase == esriViewDrawPhase.esriViewGeoSelection) & Global.QueryGeometry != null)
            {
                Global.DrawSymbol(Global.QueryGeometry);
            }
        }
        #region "属性"
        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == "PipeLinePolygon")
                    return true;
                else
                    return false;
            }
        }
        public override bool Deactivate()
        {
            // Refreshes the selection phase as the tool is released; returning true lets the map
            // control switch to another tool.
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, (m_pMapControl.ActiveView.Extent));

            return true;
        }
        #endregion

    }
    /// <summary>
    /// 管线附属设施缓冲区查询
    /// </summary>
    public class PipeLineBufferSearch : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        private IFeatureLayer pLayer;
        public override void OnCreate(object hook)
        {
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        private bool isAllLayers;

        private SQLStatics pSQLStatic;

        private ESRI.ArcGIS.SystemUI.ICommand pCommand;
        private System.Windows.Forms.Cursor m_SelectCur;

        //构造函数
        public PipeLineBufferSearch()
        {
            m_pMapControl = null;
            isAllLayers = true;
            pLayer = null;
            // Unlike the polygon tool, a single SQLStatics is made here and reused for every query
            // this tool runs.
            pSQLStatic = new SQLStatics();
            pCommand = new DefultTool();
            m_SelectCur = null;
            m_name = "应用线缓冲查询";

            //获取导入资源
            string[] res = this.GetType().Assembly.GetManifestResourceNames();

            m_SelectCur = new System.Windows.Forms.Cursor(this.GetType().Assembly.GetManifestResourceStream("ZenroZo.AlveZa.Identify.cur"));
        }



        /// <summary>
        /// 单击工具，执行查询
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "线缓冲查询 ： 在需要查询的区域画线查询");

            if (Global.g_SelectOption == dciSelectOption.AllLayers)   //对所有图层有效
            {
                isAllLayers = true;
            }
            else if (Global.g_SelectOption == dciSelectOption.CurrentLayerOnly)   //对当前图层进行操作
            {
                isAllLayers = false;
                pLayer = Global.CurrentFeatureLayer;
            }

            Global.CheckButtonName = "PipeLineBufferSearch";
        }
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            ITopologicalOperator pTopoBuff = null;
            // The tracked line is stored first; if the radius dialog is cancelled,
            // Global.QueryGeometry stays as this line and no search runs.
            Global.QueryGeometry = m_pMapControl.TrackLine();

            IPolyline pPolyline = Global.QueryGeometry as IPolyline;

            FormBufferSize frmBufferSize = new FormBufferSize();
            if (frmBufferSize.ShowDialog() == DialogResult.OK)
            {
                double pBufferRadius = frmBufferSize.BufferSize;
                pTopoBuff = pPolyline as ITopologicalOperator;
                // The radius is in the line's map units; for example, a radius of 10 gives a
                // polygon covering every point within 10 units of the drawn line.
                Global.QueryGeometry = pTopoBuff.Buffer(pBufferRadius);
                pTopoBuff = Global.QueryGeometry as ITopologicalOperator;
                IGeometry pGeo = m_pMapControl.Map.ClipGeometry;

                if (pGeo != null)
                    Global.QueryGeometry = pTopoBuff.Intersect(pGeo, esriGeometryDimension.esriGeometry2Dimension);
                m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, null);
                pSQLStatic.SearchRecords(Global.QueryGeometry, isAllLayers, pLayer, m_pMapControl, "线缓冲查询");

                // A null envelope refreshes the selection phase across the whole view.
                m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            }
        }

        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            if ((phase == esriViewDrawPhase.esriViewGeoSelection) & Global.QueryGeometry != null)
            {
                Global.DrawSymbol(Global.QueryGeometry);
            }
        }
        #region "属性"
        public override bool Deactivate()
        {
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, (m_pMapControl.ActiveView.Extent));

            return true;
        }
        #endregion

        public override int Cursor
        {
            get
            {
                if (m_SelectCur != null) return m_SelectCur.Handle.ToInt32(); else return 0;
            }
        }
        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == "PipeLineBufferSearch")
                    return true;
                else
                    return false;
            }
        }
    }

    /// <summary>
    /// 范围统计
    /// </summary>
    public class FullExtentStaticNew : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand, ESRI.ArcGIS.SystemUI.ICommandSubType
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;

        /// <summary>
        /// Holds the subtype's label and chooses the branch in OnClick; it stays null until
        /// SetSubType is called.
        /// </summary>
        private string m_Name;
        public FullExtentStaticNew()
        {
            m_pMapControl = null;
            m_caption = "范围统计";
            m_category = "ZenroZo.AlveZa";
            m_message = "范围统计";
            m_toolTip = "范围统计";
        }

        public override void OnCreate(object hook)
        {
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "全库范围统计: 统计全库管线的数据");
            SQLStatics FullExtentSQL = new SQLStatics();
            //优先使用地图的裁剪范围，没有时使用全图范围
            IGeometry pEnvelope = m_pMapControl.Map.ClipGeometry;
            // With neither a clip geometry nor anything else, the map's full extent is the area
            // passed to the element-code statistics.
            if (pEnvelope == null)
                pEnvelope = m_pMapControl.FullExtent;
            // Subtype 1 runs the full-extent statistics from the map control alone; subtype 2
            // counts element codes inside the chosen area.
            if (m_Name == "全范围统计")
            {
                FullExtentSQL.FullExtentSQLStatistics1(m_pMapControl, m_Name);
            }
            else if (m_Name == "全范围要素编码统计")
            {
                FullExtentSQL.YSStatic(pEnvelope, m_pMapControl.Map);
            }
        }
        /// <summary>
        /// Tells the framework to create two instances of this command, calling SetSubType with 1
        /// and then 2.
        /// </summary>
        public int GetCount()
        {
            //返回子命令数目
            return 2;
        }

        /// <summary>
        /// Sets both m_Name, which OnClick checks, and the base class m_name; any subtype other
        /// than 1 or 2 leaves both unset, so OnClick only prints its message.
        /// </summary>
        public void SetSubType(int SubType)
        {
            // Set the subtype
            switch (SubType)
            {
                case 1:
                    {
                        m_Name = "全范围统计";
                        m_name = "全范围统计";
                        break;

                    }
                case 2:
                    {
                        m_Name = "全范围要素编码统计";
                        m_name = "全范围要素编码统计";
                        break;
                    }
            }
        }
    }

    public class UnitYSStaticCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public override void OnCreate(object hook)
        {
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        private Form_UnitQuery frm;

        //构造函数
        public UnitYSStaticCommand()
        {
            m_name = "UnitYSStaticCommand";
        }



        /// <summary>
        ///单位统计
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "单位统计： 统计单位附近一定半径内的管线附属设施（支持拼音首字母查询，回车确定）");
            frm = new Form_UnitQuery(m_pMapControl);
            // The key field and the layer the unit index searches are both looked up under the
            // same index name for the current pipe database.
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("单位索引定位", Global.PipeDataBaseId);
            frm.LayerName = Chi2EngConversion.GetInstance.GetIndexManageLayer("单位索引定位", Global.PipeDataBaseId);
            frm.CaptionLabel = "单位统计";
            // Statistics run only when the form raises its select event, not when it closes; the
            // handler points frm back at this form.
            Form_UnitQuery dlg = frm;
            frm.SelectMessage += new Form_UnitQuery.OKEventHandler(delegate { frm = dlg; frmTF_SelectMessage(); });
            IActiveViewEvents_Event pAVEvent = (IActiveViewEvents_Event)m_pMapControl.ActiveView;
            // Removing before adding keeps the handler attached once, however many times the
            // command is clicked.
            pAVEvent.AfterDraw -= new IActiveViewEvents_AfterDrawEventHandler(pAVEvent_AfterDraw);
            pAVEvent.AfterDraw += new IActiveViewEvents_AfterDrawEventHandler(pAVEvent_AfterDraw);
            frm.Owner = Global.SysMainFrm;
            // Shown modeless and owned by the main form, so the map stays usable while the unit
            // query is open.
            frm.Show();

        }
        private void frmTF_SelectMessage()
        {
            // The form's result geometry becomes the shared query shape, so the AfterDraw handler
            // redraws it on later refreshes.
            Global.QueryGeometry = (IGeometry)frm.ResultGeometry;
            m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, null);
            Global.DrawSymbol(Global.QueryGeometry);
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pMapControl.ActiveView.Extent);
            SQLStatics objStatic = new SQLStatics();

            // The element-code statistics use the form's geometry directly, the same shape that
            // was just flashed and drawn.
            objStatic.YSStatic(frm.ResultGeometry, m_pMapControl.Map);

        }
        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            if ((phase == esriViewDrawPhase.esriViewGeoSelection) & Global.QueryGeometry != null)
            {
                Global.DrawSymbol(Global.QueryGeometry);
            }
        }
    }

    #endregion
}
