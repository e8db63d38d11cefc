/*
 * Map command that opens a unit query form and waits for it to report a chosen geometry. That
 * geometry is then stored in the shared global query geometry, flashed, drawn, and passed to a
 * record-statistics routine labelled with the command's caption. OnCreate must supply the map
 * control first, because every later step reads it. A view AfterDraw handler redraws the stored
 * geometry so the marker survives map refreshes.
 */
using DCIWindows;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;

namespace ZenroZo.AlveZa
{
    public class UnitStaticCommand : BaseCommand
    {
        /// <summary>
        /// Set only when the hook is a map control.
        /// </summary>
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public override void OnCreate(object hook)
        {
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        private Form_UnitQuery frm;

        public UnitStaticCommand()
        {
            base.m_name = "UnitStaticCommand";
        }

        public override void OnClick()
        {
            FrameWork.Global.OutputMessage(this, "单位统计： 统计单位附近一定半径内的数据数量（支持拼音首字母查询，回车确定）");
            this.frm = new Form_UnitQuery((IMapControlDefault)this.m_pMapControl);
            frm.KeyFieldName = Utility.Chi2EngConversion.GetInstance.GetIndexManageField("单位索引定位", ZenroZo.FrameWork.Global.PipeDataBaseId);
            frm.LayerName = Utility.Chi2EngConversion.GetInstance.GetIndexManageLayer("单位索引定位", ZenroZo.FrameWork.Global.PipeDataBaseId);
            frm.CaptionLabel = "单位统计";
            Form_UnitQuery form = this.frm;
            // The captured form is written back into the field before handling, so a form opened
            // by an earlier click still reports its own ResultGeometry after a later click has
            // replaced the field.
            this.frm.SelectMessage += new Form_UnitQuery.OKEventHandler(() => { this.frm = form; this.frmTF_SelectMessage(); });
            IActiveViewEvents_Event pAVEvent = (IActiveViewEvents_Event)this.m_pMapControl.ActiveView;
            // Removing before adding keeps exactly one subscription however many times the command
            // is clicked, so the geometry is not drawn repeatedly per refresh.
            pAVEvent.AfterDraw -= new IActiveViewEvents_AfterDrawEventHandler(this.pAVEvent_AfterDraw);
            pAVEvent.AfterDraw += new IActiveViewEvents_AfterDrawEventHandler(this.pAVEvent_AfterDraw);
            this.frm.Owner = FrameWork.Global.SysMainFrm;
            this.frm.Show();
        }

        private void frmTF_SelectMessage()
        {
            ZenroZo.FrameWork.Global.QueryGeometry = (IGeometry)this.frm.ResultGeometry;
            this.m_pMapControl.FlashShape(ZenroZo.FrameWork.Global.QueryGeometry, 3, 300, null);
            ZenroZo.FrameWork.Global.DrawSymbol(ZenroZo.FrameWork.Global.QueryGeometry);

            // Refreshing only the selection phase makes pAVEvent_AfterDraw redraw the stored
            // geometry.
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, m_pMapControl.ActiveView.Extent);

            SQLStatics sql = new SQLStatics();
            sql.StatisticRecords((IGeometry)this.frm.ResultGeometry, m_pMapControl, "单位统计");

        }

        #region 刷新时重绘查找区域
        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            // The geometry is drawn only in the selection phase, and only once one has been
            // chosen.
            if (phase == esriViewDrawPhase.esriViewGeoSelection & ZenroZo.FrameWork.Global.QueryGeometry != null)
            {
                ZenroZo.FrameWork.Global.DrawSymbol(ZenroZo.FrameWork.Global.QueryGeometry);
            }
        }
        #endregion
    }
}
