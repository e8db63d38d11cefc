/*
 * A command that exports project areas. OnClick opens a non-modal Form_XMQuery. It points the form
 * at the index layer and key field looked up for the current pipe database. When that form raises
 * SelectMessage, frm_SelectMessage shows a modal layer dialog. It then asks the factory for a
 * "DGN" exporter and passes it the chosen layers and the query form's ResultGeometry. The frm
 * field is the state shared between the click and the event handler.
 */
using ESRI.ArcGIS.ADF.CATIDs;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using DCIWindows;
using ESRI.ArcGIS.Geometry;
using System.Collections;
using ZenroZo.Utility;
using AlsaRel;
using ZenroZo.FrameWork;

namespace ZenroZo.DataExp
{
    public class Exp2XMDgnCommand : BaseCommand
    {
        private IMapControlDefault m_MapControl;
        private Form_XMQuery frm;
        public override void OnCreate(object hook)
        {
            // A non-null hook that is not a map control still leaves m_MapControl null, because
            // the cast uses "as".
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
        }
        public override void OnClick()
        {
            Global.OutputMessage(this, "按工程范围输出：输出所选工程范围内的所有数据（DGN）");
            frm = new Form_XMQuery(this.m_MapControl);
            frm.FeatureClassName = Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", Global.PipeDataBaseId);
            frm.Owner = Global.SysMainFrm;
            frm.FormName = "工程输出DWG";
            frm.Show();
            // The handler is attached after Show and a new form is made per click, so each form
            // triggers its own export, pointing frm back at that form.
            Form_XMQuery form = frm;
            frm.SelectMessage += new Form_XMQuery.OKEventHandler(delegate { frm = form; frm_SelectMessage(); });

        }

        /// <summary>
        /// This reads frm.ResultGeometry, so it relies on the delegate having first pointed frm
        /// back at the form that raised the event.
        /// </summary>
        void frm_SelectMessage()
        {
            FrmLayerConfig2 frmLayerNetExp = new FrmLayerConfig2(true);
            frmLayerNetExp.Owner = Global.SysMainFrm;
            // The visibility and export-field options are hidden here, so only the layer choice,
            // labels and Chinese-field setting come from this dialog.
            frmLayerNetExp.CheckVisible = false;
            frmLayerNetExp.CheckExpFieldVisible = false;

            ArrayList arrLayer = null;
            


            frmLayerNetExp.m_pMap = this.m_MapControl.Map;
            // If the user cancels, nothing is exported and the query form stays open.
            if (DialogResult.OK == frmLayerNetExp.ShowDialog())
            {
                arrLayer = frmLayerNetExp.m_arrCheckFtrLyr;


                ExpFactory ef = new ExpFactory();
                ExpFather e = ef.CreateExp("DGN");
                e.m_DwgType = DwgType.FirstDwg;

                e.NeedExpXdata = true;

                // Cutting is fixed off here instead of being read from the dialog, and the whole
                // result geometry is used as the export area.
                e.IsCutMap = false;
                e.IsTS = false;
                e.ExpChiField = frmLayerNetExp.ExpChiField;
                e.ExpLaber = frmLayerNetExp.ExpLaber;

                // ExpUpdateGX is switched on in this command and in no other export command shown.
                e.ExpUpdateGX = true;

                e.ExportData(arrLayer,frm.ResultGeometry, "", "");
            }
        }
    }
}
