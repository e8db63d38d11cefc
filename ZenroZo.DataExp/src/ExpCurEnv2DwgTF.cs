/*
 * Exports the data inside one or more chosen map sheets to CAD drawings, one drawing per sheet.
 * OnCreate stores the hook and the map control. OnClick opens a non-modal sheet selection form and
 * subscribes to its SelectMessage event, and the handler runs when a selection is made. The
 * handler reads the sheet shapes and output paths from that form and asks for layers and options
 * in a modal layer configuration form. It then feeds each sheet in order to one exporter built for
 * "CAD", marking each sheet's position in the run. ComExpClass.m_Area is shared state that is
 * reset and then summed over all sheets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ZenroZo.DataExp;
using System.Windows.Forms;
using AlsaRel;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using DevExpress.XtraEditors;
using ZenroZo.FrameWork;
namespace ZenroZo.DataExp
{
    public partial class ExpCurEnv2DwgTF : BaseCommand
    {
        private IMapControlDefault m_pMapControl;
        private IHookHelper m_hookHelper = null;
        /// <summary>
        /// Holds the sheet selection form of the latest click; the handler reads its sheets, paths
        /// and IsTS flag from here.
        /// </summary>
        frmSelectTF frmTF = null;
        public ExpCurEnv2DwgTF()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            if (m_hookHelper == null)
                m_hookHelper = new HookHelperClass();
            // The hook helper is made once and re-pointed at each new hook.
            m_hookHelper.Hook = hook;
            m_pMapControl = hook as IMapControlDefault;//获取MapControl控件
        }


        public override void OnClick()
        {
            Global.OutputMessage(this, "图幅输出：输出选中图幅内的所有数据");
            if (m_pMapControl != null)
            {
                frmSelectTF form = new frmSelectTF(m_pMapControl);
                frmTF = form;
                frmTF.Show();
                  frmTF.Owner = FrameWork.Global.SysMainFrm;
                // The anonymous handler first resets frmTF to the form that raised the event,
                // because a later click replaces the field with a newer form; without this step
                // the handler would read the wrong form's sheets.
                frmTF.SelectMessage += delegate { frmTF = form; frmTF_SelectMessage(); };

            }
        }
        private void frmTF_SelectMessage()
        {
            List<IGeometry> arrGeo = null;
            List<string> arrStr = null;
            arrGeo = frmTF.UnionGeo;
            arrStr = frmTF.DwgPath;

            // There are three branches: users without the top right whose count of
            // export-authorized layers equals the map's layer count, users with the top right, and
            // everyone else; each branch runs the same layer form and export loop.
            if (!ManageModul.IsHaveMaxRight(FrameWork.Global.CurUser.UserID) && AuthorityManager.GetInstance.layerAuthorityExport.Count == ComExpClass.GetMapLayerCount(m_pMapControl.Map))
            {

                ArrayList arrPopedom = null;
                FrmLayerConfig2 frm = new FrmLayerConfig2(true);
                frm.Owner = FrameWork.Global.SysMainFrm;
                frm.isUpdate = true;
                frm.m_pMap = m_pMapControl.Map;
                // Cancelling the layer form ends the handler before anything is exported or m_Area
                // is reset.
                if (DialogResult.OK == frm.ShowDialog())
                {
                    arrPopedom = frm.m_arrCheckFtrLyr;
                }
                else
                    return;
                ComExpClass.m_Area = 0;
                ExpFactory pExpFacrory = new ExpFactory();
                ExpFather pExp = pExpFacrory.CreateExp("CAD");
                // The exporter is told the sheet count before the loop, and the same exporter
                // instance receives every sheet.
                pExp.m_TFDwgCount = arrGeo.Count;
                for (int i = 0; i < arrGeo.Count; i++)
                {

                    // Absolute values keep a negative area from reducing the total; with sheets of
                    // 250,000 and 400,000 the total is 650,000.
                    ComExpClass.m_Area += Math.Abs((arrGeo[i] as IArea).Area);
                    // With three sheets the types are FirstDwg, MidDwg and LastDwg; with two they
                    // are FirstDwg then LastDwg; with one sheet it is only FirstDwg, because the
                    // first test wins.
                    if (i == 0)
                    {
                        pExp.m_DwgType = DwgType.FirstDwg;
                    }
                    else if (i == arrGeo.Count - 1)
                    {
                        pExp.m_DwgType = DwgType.LastDwg;
                    }
                    else
                    {
                        pExp.m_DwgType = DwgType.MidDwg;
                    }
                    pExp.NeedExpXdata = true;
                    pExp.IsCutMap = frm.IsCutFeature;
                    pExp.IsTS = frmTF.IsTS;//是否输出图形拓扑关系
                    pExp.ExpChiField = frm.ExpChiField;
                    pExp.ExpLaber = frm.ExpLaber;
                    // Sheet i is exported to arrStr[i], so the path list must be at least as long
                    // as the sheet list.
                    pExp.ExportData(arrPopedom, arrGeo[i], arrStr[i], "");

                }


            }
            else if (ManageModul.IsHaveMaxRight(FrameWork.Global.CurUser.UserID))
            {
                ArrayList arrPopedom = null;
                FrmLayerConfig2 frm = new FrmLayerConfig2(true);
                frm.Owner = FrameWork.Global.SysMainFrm;
                frm.isUpdate = true;
                frm.m_pMap = m_pMapControl.Map;
                if (DialogResult.OK == frm.ShowDialog())
                {
                    arrPopedom = frm.m_arrCheckFtrLyr;
                }
                else
                    return;
                ComExpClass.m_Area = 0;
                ExpFactory pExpFacrory = new ExpFactory();
                ExpFather pExp = pExpFacrory.CreateExp("CAD");
                pExp.m_TFDwgCount = arrGeo.Count;

                for (int i = 0; i < arrGeo.Count; i++)
                {

                    ComExpClass.m_Area += Math.Abs((arrGeo[i] as IArea).Area);
                    if (i == 0)
                    {
                        pExp.m_DwgType = DwgType.FirstDwg;
                    }
                    else if (i == arrGeo.Count - 1)
                    {
                        pExp.m_DwgType = DwgType.LastDwg;
                    }
                    else
                    {
                        pExp.m_DwgType = DwgType.MidDwg;
                    }
                    pExp.NeedExpXdata = true;
                    pExp.IsCutMap = frm.IsCutFeature;
                    pExp.IsTS = frmTF.IsTS;//是否输出图形拓扑关系
                    pExp.ExpChiField = frm.ExpChiField;
                    pExp.ExpLaber = frm.ExpLaber;
                    pExp.ExportData(arrPopedom, arrGeo[i], arrStr[i], "");

                }
            }
            else
            {
                ArrayList arrPopedom = null;
                FrmLayerConfig2 frm = new FrmLayerConfig2(true);
                frm.Owner = FrameWork.Global.SysMainFrm;
                frm.isUpdate = true;
                frm.m_pMap = m_pMapControl.Map;
                if (DialogResult.OK == frm.ShowDialog())
                {
                    arrPopedom = frm.m_arrCheckFtrLyr;
                }
                else
                    return;
                ComExpClass.m_Area = 0;
                ExpFactory pExpFacrory = new ExpFactory();
                ExpFather pExp = pExpFacrory.CreateExp("CAD");
                pExp.m_TFDwgCount = arrGeo.Count;

                for (int i = 0; i < arrGeo.Count; i++)
                {

                    ComExpClass.m_Area += Math.Abs((arrGeo[i] as IArea).Area);
                    if (i == 0)
                    {
                        pExp.m_DwgType = DwgType.FirstDwg;
                    }
                    else if (i == arrGeo.Count - 1)
                    {
                        pExp.m_DwgType = DwgType.LastDwg;
                    }
                    else
                    {
                        pExp.m_DwgType = DwgType.MidDwg;
                    }
                    pExp.NeedExpXdata = true;
                    pExp.IsCutMap = frm.IsCutFeature;
                    pExp.IsTS = frmTF.IsTS;//是否输出图形拓扑关系
                    pExp.ExpChiField = frm.ExpChiField;
                    pExp.ExpLaber = frm.ExpLaber;
                    pExp.ExportData(arrPopedom, arrGeo[i], arrStr[i], "");

                }

            }


        }
    }
}
