/*
 * A command that opens a unit lookup dialog set up with a key field and layer from the
 * index-management lookup. When the dialog raises its selection event, the result geometry is
 * stored globally, then flashed, drawn and refreshed on the map, and finally handed to a record
 * search. OnCreate must run before OnClick so the map control is set.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using DCIWindows;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 单位查询方法
    /// </summary>
    public class UnitQueryCommand : BaseCommand
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public override void OnCreate(object hook)
        {
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        private Form_UnitQuery frm = null;

        public UnitQueryCommand()
        {
			m_name = "UnitQueryCommand";			
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "单位查询： 查询单位附近一定半径内的数据（支持拼音首字母查询，回车确定）");
            
            frm = new Form_UnitQuery((IMapControlDefault)this.m_pMapControl);
            // The field and the layer come from the same lookup key and the current pipe database
            // id, so they change together.
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("单位索引定位", Global.PipeDataBaseId);
            frm.LayerName = Chi2EngConversion.GetInstance.GetIndexManageLayer("单位索引定位", Global.PipeDataBaseId);
            frm.CaptionLabel = "单位查询";
            // The handler reads frm, so frm is pointed back at this dialog when the event fires.
            Form_UnitQuery dlg = frm;
            frm.SelectMessage += new Form_UnitQuery.OKEventHandler(delegate { frm = dlg; frmTF_SelectMessage(); });
            frm.Owner = Global.SysMainFrm;    //解决clickOnce方式运行的窗体层级关系
            frm.Show();
        }

        private void frmTF_SelectMessage()
        {
            //将绘制的单位矩形面也保存下来
            Global.QueryGeometry = frm.ResultGeometry as IGeometry;
            // Flashes the shape three times, 300 milliseconds apart, with the default symbol
            // because null is passed.
            this.m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, null);
            Global.DrawSymbol(Global.QueryGeometry);
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, m_pMapControl.ActiveView.Extent);

            SQLStatics searchRecords = new SQLStatics();
            searchRecords.SearchRecords(frm.ResultGeometry as IGeometry, true, null, this.m_pMapControl, "单位查询");
        }           

        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            // Draws the stored query geometry only in the geography phase, and only once a query
            // has set it.
            if (phase == esriViewDrawPhase.esriViewGeography && Global.QueryGeometry != null)
                Global.DrawSymbol(Global.QueryGeometry);
              
        }

    }
}
