/*
 * Lets the user pick a road in a query form and then counts feature codes within the geometry the
 * form returns. When the form raises SelectMessage, the handler stores that geometry in
 * Global.QueryGeometry, flashes and draws it, refreshes the view and runs SQLStatics over it,
 * while pAVEvent_AfterDraw repaints it after each geography phase.
 */
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using DCIWindows;

namespace ZenroZo.AlveZa
{
    public class RoadYSStatic : BaseCommand
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public override void OnCreate(object hook)
        {
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        private Form_RoadQuery frm = null;
     
        public RoadYSStatic()
        {
            m_name = "RoadYSStatic";           
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "道路统计： 统计道路附近一定半径内的数据（支持拼音首字母查询，回车确定）");
            // A new query form is built on every click, and its handler points frm back at that
            // form, so results always come from the form the user confirmed.
            frm = new Form_RoadQuery(m_pMapControl);
            // Both names are looked up under the same index key for the current pipe database.
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("路名索引定位", Global.PipeDataBaseId);
            frm.RoadLayerName = Chi2EngConversion.GetInstance.GetIndexManageLayer("路名索引定位", Global.PipeDataBaseId);
            frm.CaptionLabel = "道路统计";
            Form_RoadQuery form = frm;
            // The handler captures the local form rather than the field, so a later click that
            // replaces frm cannot redirect it.
            frm.SelectMessage += new Form_RoadQuery.OKEventHandler(delegate { frm = form; frmTF_SelectMessage(); });
            // Owning the form keeps it above the main window; Show returns at once, so OnClick
            // ends before any road is selected.
            frm.Owner = Global.SysMainFrm;
            frm.Show();
        }

        void frmTF_SelectMessage()
        {
            // The as cast yields null if the result is not a geometry.
            Global.QueryGeometry = frm.ResultGeometry as IGeometry;
            m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, null);
            Global.DrawSymbol(Global.QueryGeometry);
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pMapControl.ActiveView.Extent);
            SQLStatics SqlStatic = new SQLStatics();
            SqlStatic.YSStatic(frm.ResultGeometry, m_pMapControl.Map);
        }

        private void pAVEvent_AfterDraw(ESRI.ArcGIS.Display.IDisplay Display, esriViewDrawPhase phase)
        {
            if (phase == esriViewDrawPhase.esriViewGeography && Global.QueryGeometry != null)
            {
                //绘制符号
                Global.DrawSymbol(Global.QueryGeometry);
            }
        }
    }
}
