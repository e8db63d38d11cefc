/*
 * Lets the user pick a map sheet in a modeless query form, then asks which layers to export and
 * writes them through the DGN exporter built by ExpFactory. OnClick opens the form and hooks its
 * SelectMessage event to frmTF_SelectMessage. That method reads the sheet geometry back from the
 * form held in frm_Tf and narrows it to the map's clip geometry when one is set. It then passes
 * the checked layers, that region and the dialog options to ExportData.
 */
using System.Collections;
using System.Windows.Forms;
using DCIWindows;

using ZenroZo.FrameWork;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using DevExpress.XtraEditors;

using ESRI.ArcGIS.ADF.CATIDs;
using System.Runtime.CompilerServices;

using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Output;
namespace ZenroZo.DataExp
{
    /// <summary>
    /// 图幅导出DGN格式
    /// </summary>
    public partial class ExpCurEnv2DgnTF : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_MapControl;
        /// <summary>
        /// Holds the newest sheet query form, replaced on every click and set again by each form's
        /// event handler before it exports.
        /// </summary>
        DCIWindows.Form_TFQuery frm_Tf;
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "将当前所选图幅范围内数据输出标注点线表格式：输出所选更新范围内的所有数据（DGN）");
            frm_Tf = new Form_TFQuery(m_MapControl);
            frm_Tf.Owner = Global.SysMainFrm;
            frm_Tf.OkButtonName = "输出(&T)";
            Form_TFQuery frmThis = frm_Tf;
            // The captured frmThis puts back the form that raised the event, because a later click
            // may have replaced frm_Tf with a newer form while this one is still open.
            frm_Tf.SelectMessage += delegate { frm_Tf = frmThis; frmTF_SelectMessage(); };
            frm_Tf.Show();
            
        }

        private void frmTF_SelectMessage()
        {
            FrmLayerConfig2 formLayerCheck = new FrmLayerConfig2(true);
            formLayerCheck.Owner = Global.SysMainFrm;
            formLayerCheck.isUpdate = true;
            formLayerCheck.m_pMap = m_MapControl.Map;
            System.Collections.ArrayList altArray = null;
            if (DialogResult.OK == formLayerCheck.ShowDialog())
            {
                altArray = formLayerCheck.m_arrCheckFtrLyr;
            }
            else
            {
                // Cancelling the layer dialog ends the export before any geometry is read.
                return;
            }
            IGeometry pGeo = null;
 
            IGeometry clipGeo = m_MapControl.Map.ClipGeometry;
            if (clipGeo != null)
            {
                ITopologicalOperator pClipG = clipGeo as ITopologicalOperator;
                // With a clip geometry set, only the overlap of the chosen sheet and the clip area
                // is exported, and the 2D dimension yields an area result.
                pGeo = pClipG.Intersect(frm_Tf.ResultGeometry, esriGeometryDimension.esriGeometry2Dimension);
            }
            else
            {
                pGeo = frm_Tf.ResultGeometry;
            }

            // The area of the export region is stored on ComExpClass before the exporter is
            // created and run.
            ComExpClass.m_Area = ((IArea)pGeo).Area;
            ExpFactory eClass = new ExpFactory();
            ExpFather exfather = eClass.CreateExp("DGN");
            exfather.m_DwgType = DwgType.FirstDwg;
            exfather.NeedExpXdata = true;
            exfather.IsCutMap = formLayerCheck.IsCutFeature;
            exfather.IsTS = false;
            exfather.ExpChiField = formLayerCheck.ExpChiField;
            exfather.ExpLaber = formLayerCheck.ExpLaber;
            exfather.ExportData(altArray, pGeo, "", "");
        }
    }
}
