/*
 * Exports the map data inside one chosen project's range to an update-ready CAD drawing. OnCreate
 * keeps the hook as the map control. OnClick logs the action and opens a non-modal project query
 * form bound to the update-range index layer and key field of the current pipe database. When that
 * form signals a selection, frm_SelectMessage asks for layers in a modal dialog and hands them to
 * a CAD exporter, together with the form's result geometry and selected project.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Geometry;
using ZenroZo.DataExp;
using DCIWindows;
using System.Windows.Forms;
using System.Collections;

namespace ZenroZo.DataExp
{
    public class Exp2XMDwgCommand : BaseCommand
    {
        private IMapControlDefault m_MapControl;
        /// <summary>
        /// This field is reassigned on every click. frm_SelectMessage reads the result geometry and
        /// selected project from it, so it must point at the form that raised the event.
        /// </summary>
        private Form_XMQuery frm;
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
            
        }

        public override void OnClick()
        {
            #region 功能应用操作日志 （项目，功能名称，日期）
            Global.OutputMessage(this, "输出可更新CAD文件：输出所选工程范围内的所有数据（CAD）");
            #endregion
            frm = new Form_XMQuery((IMapControlDefault)m_MapControl);
            frm.FeatureClassName = Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位",FrameWork.Global.PipeDataBaseId);
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", FrameWork.Global.PipeDataBaseId);
            frm.Owner = Global.SysMainFrm;
            frm.FormName = "工程输出DWG";
            frm.Show();
            // The handler is attached after Show; the export runs only when the query form raises
            // SelectMessage, and the handler points frm back at that form.
            Form_XMQuery form = frm;
            frm.SelectMessage += new Form_XMQuery.OKEventHandler(delegate { frm = form; frm_SelectMessage(); });
        }

        /// <summary>
        /// Cancelling the layer dialog ends the run without exporting. Otherwise the exporter
        /// writes a first-type drawing with extended data and update separators, and keeps features
        /// whole instead of clipping them to the range.
        /// </summary>
        void frm_SelectMessage()
        {
            FrmLayerConfig2 frmLayerConfig = new FrmLayerConfig2(true);
            frmLayerConfig.Owner = Global.SysMainFrm;
            frmLayerConfig.CheckVisible = false;
            frmLayerConfig.CheckExpFieldVisible = false;
            ArrayList arrLyr = null;
            frmLayerConfig.m_pMap = this.m_MapControl.Map;
            if (frmLayerConfig.ShowDialog() == DialogResult.OK)
                arrLyr = frmLayerConfig.m_arrCheckFtrLyr;
            else
                return;

            #region 图层配置和导出
            ZenroZo.DataExp.ExpFactory fac = new ExpFactory();
            ExpFather curExp = fac.CreateExp("CAD");
            curExp.m_DwgType = DwgType.FirstDwg;
            curExp.NeedExpXdata = true;
            curExp.IsCutMap = false;
            curExp.IsTS = false;
            curExp.ExpChiField = frmLayerConfig.ExpChiField;
            curExp.ExpLaber = frmLayerConfig.ExpLaber;
            curExp.ExpUpdateGX = true;  //输出带更新间隔符的DWG成果数据
            curExp.ExportData(arrLyr, frm.ResultGeometry, "",frm.m_selCurProj);

            #endregion
        }

    }
}
