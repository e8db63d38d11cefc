/*
 * A project query command. Each click opens a project query form whose key field and layer are
 * looked up by the same index name for the current pipe database. When the user confirms, the
 * form's result geometry becomes the shared Global.QueryGeometry. It is then flashed, drawn on the
 * map, and passed to SQLStatics to search the records inside it.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using DCIWindows;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
namespace ZenroZo.AlveZa
{
	public partial class XMQueryCommand : BaseCommand
	{
		private ESRI.ArcGIS.Controls.IMapControlDefault m_MapControl;
		public override void OnCreate(object hook)
		{
			if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
				m_MapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
		}

        private Form_XMQuery frm = null;

		public XMQueryCommand()
		{
			
			base.m_name = "XMQueryCommand";
			

		}
		
		public override void OnClick()
		{
            Global.OutputMessage(this, "项目查询：查询所选工程内的所有数据"); 
            // A new form is built on every click, and its handler points frm back at that form, so
            // the result is read from the form the user confirmed.
            frm = new Form_XMQuery((IMapControlDefault)m_MapControl);
            // The key field and the layer name are resolved from the same index entry, so they
            // belong to one layer.
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", Global.PipeDataBaseId);
            frm.FeatureClassName = Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);
 			frm.FormName = "项目查询";
            frm.Owner = Global.SysMainFrm; 
            Form_XMQuery dlg = frm;
            // The anonymous delegate ignores the event arguments and restores frm to the captured
            // form before reading its result.
            frm.SelectMessage += new DCIWindows.Form_XMQuery.OKEventHandler(delegate { frm = dlg; frmTF_SelectMessage(); });
            frm.Show();
        }
        private void frmTF_SelectMessage()
        {
            // ResultGeometry is read from the confirmed form and shared through Global for later
            // drawing and clearing.
            Global.QueryGeometry = frm.ResultGeometry;
            m_MapControl.FlashShape(Global.QueryGeometry, 3, 300, null);
            Global.DrawSymbol(Global.QueryGeometry);          
            m_MapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground,null, m_MapControl.ActiveView.Extent);
            SQLStatics module2 = new SQLStatics();
            module2.SearchRecords(frm.ResultGeometry, true, null, m_MapControl, "项目选择查询");
        }
        private void pAVEvent_AfterDraw(ESRI.ArcGIS.Display.IDisplay Display, esriViewDrawPhase phase)
        {
            // Redraws the shared query polygon in the foreground phase whenever one exists,
            // whichever tool is current.
            if ((phase == esriViewDrawPhase.esriViewForeground) & Global.QueryGeometry != null)
            {
                Global.DrawSymbol(Global.QueryGeometry);

            }
        }
	}
}
