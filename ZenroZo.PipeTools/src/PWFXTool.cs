/*
 * Provides a map tool that outlines an area and lists drainage features inside it. Picking the
 * tool resolves the drainage layer into pLayer from a system setting. Each mouse press tracks a
 * polygon and stores it in Global.QueryGeometry, then flashes and draws it. It then collects every
 * row of pLayer intersecting the polygon under the current version clause, shows them in a
 * JSFXResult form and runs a flow calculation over the same polygon. OnClick must run before the
 * first mouse press, because recordsHashtable reads pLayer.
 */
using System;
using ZenroZo.Utility;
using ZenroZo.FrameWork;


namespace ZenroZo.PipeTools
{
    public class PWFXTool : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;

        public PWFXTool()
        {
            m_pMapControl = null;
            pLayer = null;
        }
        /// <summary>
        /// Set only in OnClick. Until then it is null.
        /// </summary>
        ESRI.ArcGIS.Carto.IFeatureLayer pLayer;
        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "排积水分析 ： 画出积水的大致区域范围");
            // The drainage layer is resolved when the tool is picked, from the "PWFXLayer" system
            // setting (upper-cased), among the layers of the map then open (the tool is created
            // with the ribbon, before any map is opened).
            string strFeaturClassname = OperateSysValueSetClass.get_SysValueSet("PWFXLayer").ToUpper();
            pLayer = ZenroZo.FrameWork.Global.GetSDELayer(strFeaturClassname);
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            //绘制追踪多边形
            ESRI.ArcGIS.Geometry.IGeometry geom = m_pMapControl.TrackPolygon();
            // An empty track ends the press here, so nothing is drawn, queried or shown.
            if (geom == null) return;
            Global.QueryGeometry = geom;
            // Flashes the shape three times at 300 ms intervals; the null symbol leaves the choice
            // of symbol to the control.
            m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, null);
            Global.DrawSymbol(Global.QueryGeometry);
            System.Collections.Hashtable dList = recordsHashtable(geom);

            JSFXResult ColResultForm = new JSFXResult(dList, m_pMapControl);
            ColResultForm.Show();
            DoFlowOld foflow = new DoFlowOld();
            foflow.GetFlowData(m_pMapControl, geom);

            // Redraws only the foreground phase over the current extent, enough to show the drawn
            // symbol without a full map redraw.
            m_pMapControl.ActiveView.PartialRefresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground, null, m_pMapControl.ActiveView.Extent);
        }

        /// <summary>
        /// Returns a table with one entry: pLayer as the key and an ArrayList of the matching IRow
        /// objects as the value. With no matches the list is empty but still added.
        /// </summary>
        private System.Collections.Hashtable recordsHashtable(ESRI.ArcGIS.Geometry.IGeometry pGeo)
        {
            System.Collections.ArrayList ColResultList = new System.Collections.ArrayList();
            System.Collections.Hashtable ColResultHashtable = new System.Collections.Hashtable();
            ESRI.ArcGIS.Geodatabase.ISpatialFilter pFilter = new ESRI.ArcGIS.Geodatabase.SpatialFilterClass();
            pFilter.SpatialRel = ESRI.ArcGIS.Geodatabase.esriSpatialRelEnum.esriSpatialRelIntersects;
            pFilter.Geometry = pGeo;
            pFilter.WhereClause = Global.CurVersionWhereClause;

            ESRI.ArcGIS.Geodatabase.ITable pTable = (ESRI.ArcGIS.Geodatabase.ITable)pLayer.FeatureClass;
            // The false argument requests a non-recycling cursor, so each row added to the list is
            // its own object and is not overwritten by the next NextRow call.
            ESRI.ArcGIS.Geodatabase.ICursor pCursor = pTable.Search(pFilter, false);
            ESRI.ArcGIS.Geodatabase.IRow pRow = pCursor.NextRow();
            while (pRow != null)
            {
                ColResultList.Add(pRow);
                pRow = pCursor.NextRow();
            }
            // The cursor is released once the loop has collected every row. The rows stay
            // referenced by the list handed back to the result form.
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
            ColResultHashtable.Add(pLayer, ColResultList);
            return ColResultHashtable;

        }
    }
}
