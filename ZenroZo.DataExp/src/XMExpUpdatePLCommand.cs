/*
 * Exports data inside a chosen project range. A click opens a modeless query form set to the
 * update-range index layer and its key field. When that form raises SelectMessage, a modal layer
 * dialog asks which feature layers to export. ExpPLClass.ExpDXData then receives those layers with
 * the form's ResultGeometry, and the field frm carries the form between the two steps.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using DCIWindows;

namespace ZenroZo.DataExp
{
    /// <summary>
    /// 输出工程范围内的管线数据（Access）
    /// 输出可更新点线表文件
    /// </summary>
    public partial class XMExpUpdatePLCommand : BaseCommand
    {
        /// <summary>
        /// Stays null until OnCreate gets a hook that is an IMapControlDefault; both OnClick and
        /// frm_SelectMessage read the map through it.
        /// </summary>
        private IMapControlDefault m_MapControl;
        private Form_XMQuery frm;
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                this.m_MapControl = hook as IMapControlDefault;
            } 
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "输出可更新点线表文件：输出所选工程范围内的所有数据（Access）");

            //得到“规划管理”中“更新范围索引定位”图层的名称及地物关键字段属性
            frm = new Form_XMQuery(this.m_MapControl);
            // Both lookups use the same Chinese layer name and the current pipe database id.
            frm.FeatureClassName = Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", Global.PipeDataBaseId);

            frm.Owner = Global.SysMainFrm;
            frm.FormName = "工程输出点线表";
            frm.Show();
            // The handler is attached after Show, so the form must not raise SelectMessage during
            // Show itself; each click creates a new form, and its handler points frm back at that form.
            Form_XMQuery form = frm;
            frm.SelectMessage += new Form_XMQuery.OKEventHandler(delegate { frm = form; frm_SelectMessage(); });
        }

        private void frm_SelectMessage()
        {
            FrmLayerConfig2 fm = new FrmLayerConfig2(true);
            fm.Owner = Global.SysMainFrm;
            fm.CheckVisible = false;
            fm.CheckExpFieldVisible = false;
            fm.CheckExpLaber = false;
            System.Collections.ArrayList arrCheckFtrLyr = null;
            fm.m_pMap = this.m_MapControl.Map;
            fm.m_pMap = this.m_MapControl.Map;
            // Any dialog result other than OK ends the command without exporting anything.
            if (System.Windows.Forms.DialogResult.OK == fm.ShowDialog())
            {
                arrCheckFtrLyr = fm.m_arrCheckFtrLyr;
            }
            else
            {
                return;
            }

            ExpPLClass m_Fun = new ExpPLClass();
            // frm was just reset to the form that raised SelectMessage, so the geometry comes from
            // that form.
            m_Fun.ExpDXData(arrCheckFtrLyr, frm.ResultGeometry);
        }
    }
}
