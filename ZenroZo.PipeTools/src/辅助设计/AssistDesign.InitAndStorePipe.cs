// The half of AssistDesign that holds Init (the program's map control and its events, the planned line
// and point classes named by sysvalueset GHLineName, the panel's lists), the pipes a clearance check collects, and the end
// of a drawing (Enter stores the planned pipe in ZenroZo.CydeTix's edit session, Esc drops it).
using System;
using System.Collections.Generic;
using ComStructEnumLib;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools.辅助设计
{
    public partial class AssistDesign
    {
        /// <summary>
        /// Drives the drawing of a planned pipe on the shared map and its storage. Init must run
        /// first: it subscribes mouse-down, mouse-move, key-down and after-draw handlers, opens the
        /// planned line class named by GHLineName and its point class, and fills the panel's
        /// combos. While a polyline is drawn, Enter with at least two points stores it through
        /// StoreGHPipe, and Esc drops it. Both keys then reset the drawing state. OnHandleDestroyed
        /// removes all four handlers, but only after Init has subscribed them.
        /// </summary>
        private AxMapControl m_AxMapControl;
        private List<IFeature> m_ListFeature;

        public void Init()
        {
            m_AxMapControl = Global.axMapControl;
            m_MapEvents = m_AxMapControl.Object as IMapControlEvents2_Event;
            m_MapEvents.OnMouseDown += new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);
            m_MapEvents.OnMouseMove += new IMapControlEvents2_OnMouseMoveEventHandler(m_MapEvents_OnMouseMove);
            m_MapEvents.OnKeyDown += new IMapControlEvents2_OnKeyDownEventHandler(m_MapEvents_OnKeyDown);
            m_AVEvent = m_AxMapControl.ActiveView as IActiveViewEvents_Event;
            m_AVEvent.AfterDraw += new IActiveViewEvents_AfterDrawEventHandler(pAVEvent_AfterDraw);
            // 规划管线图层（及其点图层，LINE 换成 POINT）
            string GHLineName = OperateSysValueSetClass.get_SysValueSet("GHLineName").ToUpper();
            // Both classes are opened with the server prefix prepended to the upper-cased setting.
            // The point class name swaps LineLayerLag for PointLayerLag.
            m_GHLineClass = Global.SdeFeatureWorkspace.OpenFeatureClass(ComClass.SdeSeverPre + GHLineName);
            m_GHPointClass = Global.SdeFeatureWorkspace.OpenFeatureClass(ComClass.SdeSeverPre + GHLineName.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag));
            initComBoBox();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // m_MapEvents guards all four removals, including m_AVEvent, because Init sets both
            // together.
            if (m_MapEvents != null)
            {
                m_MapEvents.OnMouseDown -= new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);
                m_MapEvents.OnMouseMove -= new IMapControlEvents2_OnMouseMoveEventHandler(m_MapEvents_OnMouseMove);
                m_MapEvents.OnKeyDown -= new IMapControlEvents2_OnKeyDownEventHandler(m_MapEvents_OnKeyDown);
                m_AVEvent.AfterDraw -= new IActiveViewEvents_AfterDrawEventHandler(pAVEvent_AfterDraw);
                m_MapEvents = null;
            }
            base.OnHandleDestroyed(e);
        }

        private void m_MapEvents_OnKeyDown(int keyCode, int shift)
        {
            // Keys count only while a polyline is being drawn and a point list exists.
            if (m_ShapeType != ShapeType.Polyline || m_Point == null)
                return;
            if (keyCode == (int)System.Windows.Forms.Keys.Enter)
            {
                // Enter with fewer than two points stores nothing but still reaches the reset. For
                // example, Enter after a single click discards that point just as Esc does.
                if (m_Point.Count >= 2)
                    StoreGHPipe();
            }
            else if (keyCode != (int)System.Windows.Forms.Keys.Escape)
            {
                // Any key other than Enter or Esc returns here, leaving the drawing untouched.
                return;
            }
            // The reset runs after both Enter and Esc. The next drawing starts with empty point
            // and number lists and no feedback. ShapeType Null makes this handler ignore keys
            // until a new polyline starts.
            m_Point = new List<IPoint>();
            m_ExpNo = new List<string>();
            m_pNewLineFeedBack = null;
            m_ShapeType = ShapeType.Null;
            m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);
        }

        /// <summary>
        /// 保存画好的规划管线：新的管点（物探点号为画点时取的号，管线类型同管段）和相邻两点间的管段（起点/终点点号、管线类型、
        /// 埋设类型、压力、管径取面板上的值），作为编辑中的一次操作（撤消编辑一并撤消）。
        /// </summary>
        private void StoreGHPipe()
        {
            // Upper-case table names without the server prefix. GetS2UserDataFieldName uses them
            // to find each captioned field in that layer.
            string LineName = (m_GHLineClass as IDataset).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
            string PointName = (m_GHPointClass as IDataset).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
            comboItem pPipeType = this.comboBoxEdit_PipeType.SelectedItem as comboItem;
            comboItem pDType = this.comboBoxEdit_DType.SelectedItem as comboItem;
            // first is true only for the very first AddFeature call of the batch, whether point or
            // line. If every point already exists, the first segment gets it.
            bool first = true;
            // A point is created only where PointExist returns null; an existing point is reused.
            // m_ExpNo must hold one number per point at the same index. For example, with three
            // clicks where the middle one hits an existing point, two points are created.
            for (int i = 0; i < m_Point.Count; i++)
            {
                if (PointExist(m_Point[i]) != null)
                    continue;
                IFeature pPoint = m_GHPointClass.CreateFeature();
                pPoint.Shape = m_Point[i];
                SetValue(pPoint, Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", PointName), m_ExpNo[i]);
                // Pipe type writes the selected item's memoStr. An unselected combo writes an
                // empty string.
                SetValue(pPoint, Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管线类型", PointName), pPipeType == null ? "" : pPipeType.memoStr);
                ZenroZo.CydeTix.Common.AddFeature(pPoint, first);
                first = false;
            }
            // n points give n-1 segments, each from point i-1 to point i; for example, 4 clicks
            // give 3 segments. Segment ends take the numbers at those indexes, including numbers
            // for reused existing points.
            for (int i = 1; i < m_Point.Count; i++)
            {
                IPolyline pLine = new PolylineClass();
                pLine.FromPoint = m_Point[i - 1];
                pLine.ToPoint = m_Point[i];
                IFeature pFeature = m_GHLineClass.CreateFeature();
                pFeature.Shape = pLine;
                SetValue(pFeature, Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", LineName), m_ExpNo[i - 1]);
                SetValue(pFeature, Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", LineName), m_ExpNo[i]);
                SetValue(pFeature, Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管线类型", LineName), pPipeType == null ? "" : pPipeType.memoStr);
                // Burial type writes the item's tagStr, while pipe type above writes memoStr.
                SetValue(pFeature, Chi2EngConversion.GetInstance.GetS2UserDataFieldName("埋设方式", LineName), pDType == null ? "" : pDType.tagStr);
                // Pressure and diameter are written as the trimmed text typed in the panel,
                // without parsing.
                SetValue(pFeature, Chi2EngConversion.GetInstance.GetS2UserDataFieldName("压力值", LineName), this.textEdit_Press.Text.Trim());
                SetValue(pFeature, Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管径", LineName), this.textEdit_DS.Text.Trim());
                ZenroZo.CydeTix.Common.AddFeature(pFeature, first);
                first = false;
            }
            m_AxMapControl.ActiveView.Refresh();
            // The count is points minus one, for example 3 segments for 4 points. The message
            // notes they take effect once the edits are saved.
            Global.OutputMessage(this, "规划管线已保存到编辑中：" + (m_Point.Count - 1) + "段，保存编辑后生效");
        }

        private static void SetValue(IFeature pFeature, string FieldName, object Value)
        {
            // A caption that maps to no field gives index -1, and the value is skipped without
            // error, leaving that attribute unset.
            int index = pFeature.Fields.FindField(FieldName);
            if (index != -1)
                pFeature.set_Value(index, Value);
        }
    }
}
