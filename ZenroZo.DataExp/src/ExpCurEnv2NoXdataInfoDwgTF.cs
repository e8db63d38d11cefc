/*
 * Exports map sheets chosen in frmSelectTF to CAD, one export call per sheet geometry. OnClick
 * opens a non-modal selection form. Its SelectMessage event runs frmTF_SelectMessage, which reads
 * the sheet geometries and their output paths and shows a modal layer dialog. It then loops one
 * CAD exporter over the sheets, marking each call as first, middle or last and adding up their
 * area in ComExpClass.m_Area. The handler has three permission branches that each run the same
 * dialog and export loop.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.ADF.CATIDs;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using System.Collections;
using FrameWork;
using AlsaRel;
using ZenroZo.FrameWork;

namespace ZenroZo.DataExp
{
    public class ExpCurEnv2NoXdataInfoDwgTF : BaseCommand

    {
        private IMapControlDefault m_pMapControl;
        private IHookHelper m_hookHelper;

        /// <summary>
        /// Each click replaces this field, and the event delegate resets it to the form that raised
        /// the event before the handler reads it.
        /// </summary>
        private frmSelectTF frmTF;

        public override void OnCreate(object hook)
        {
            if (m_hookHelper == null)
                m_hookHelper = new HookHelperClass();
            m_hookHelper.Hook = hook;
            // When the hook is not a map control this stays null, and OnClick then does nothing.
            m_pMapControl = hook as IMapControlDefault;

        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "图幅输出：输出选中图幅内的所有数据");
            if (m_pMapControl != null)
            {
                // The local copy is captured by the delegate, so an older form's event still reads
                // its own sheets even after a later click has replaced frmTF.
                frmSelectTF form = frmTF = new frmSelectTF(this.m_pMapControl);
                frmTF.Show();
                frmTF.Owner = Global.SysMainFrm;
                frmTF.SelectMessage += delegate { frmTF = form; frmTF_SelectMessage(); };
            }
        }
        void frmTF_SelectMessage()
        {
            // The two lists are read by the same index, so dwgPath[i] is the output path for
            // pGeos[i], and dwgPath needs at least as many entries as pGeos.
            List<IGeometry> pGeos = frmTF.UnionGeo;
            List<string> dwgPath = frmTF.DwgPath;

            ArrayList arrLayer;
            FrmLayerConfig2 frmLayerNetExp;
            int i;

            // The first branch runs for a user with the highest rights or when the
            // export-authorised layer count equals the map's layer count.
            if (ManageModul.IsHaveMaxRight(Global.CurUser.UserID) || AuthorityManager.GetInstance.layerAuthorityExport.Count == ComExpClass.GetMapLayerCount(m_pMapControl.Map))
            {///有用户管理员权限或者图层权限为全部图层时
                arrLayer = null;

                frmLayerNetExp = new FrmLayerConfig2(true);
                frmLayerNetExp.Owner = Global.SysMainFrm;
                frmLayerNetExp.isUpdate = true;
                frmLayerNetExp.m_pMap = this.m_pMapControl.Map;
                // Cancelling the layer dialog exports nothing and leaves ComExpClass.m_Area
                // unchanged.
                if (DialogResult.OK == frmLayerNetExp.ShowDialog())
                {
                    arrLayer = frmLayerNetExp.m_arrCheckFtrLyr;
                    //输出数据
                    ComExpClass.m_Area = 0;
                    ExpFactory ef = new ExpFactory();
                    ExpFather e = ef.CreateExp("CAD");
                    // The exporter is told the total sheet count before the loop, so it knows how
                    // many calls make up the batch.
                    e.m_TFDwgCount = pGeos.Count;
                    for (i = 0; i < pGeos.Count; i++)
                    {
                        // Absolute values are summed, so areas of 300 and -200 give a total of
                        // 500.
                        ComExpClass.m_Area = ComExpClass.m_Area + Math.Abs(((IArea)pGeos[i]).Area);
                        // With 3 sheets the types are First, Mid, Last. With 2 sheets they are
                        // First, Last. With 1 sheet the single call is First, because the i == 0
                        // test comes before the last-index test.
                        if (i == 0)
                            e.m_DwgType = DwgType.FirstDwg;
                        else
                        {
                            if (i == pGeos.Count - 1)
                                e.m_DwgType = DwgType.LastDwg;
                            else
                                e.m_DwgType = DwgType.MidDwg;
                        }

                        // Extended data is switched off here, whereas the other CAD commands shown
                        // set NeedExpXdata to true.
                        e.NeedExpXdata = false;
                        e.IsCutMap = frmLayerNetExp.IsCutFeature;
                        e.IsTS = frmTF.IsTS;
                        e.ExpChiField = frmLayerNetExp.ExpChiField;
                        e.ExpLaber = frmLayerNetExp.ExpLaber;
                        // The same exporter instance is reused for every sheet, and its settings
                        // are reassigned on each pass.
                        e.ExportData(arrLayer,pGeos[i], dwgPath[i], "");
                    }
                }
            }
            else
            {
                // Both sub-branches below repeat the first branch's dialog and export loop line
                // for line.
                if (ManageModul.IsHaveMaxRight(Global.CurUser.UserID))
                {
                    //输出图层选择
                    arrLayer = null;

                    frmLayerNetExp = new FrmLayerConfig2(true);
                    frmLayerNetExp.Owner = Global.SysMainFrm;
                    frmLayerNetExp.isUpdate = true;
                    frmLayerNetExp.m_pMap = this.m_pMapControl.Map;
                    if (DialogResult.OK == frmLayerNetExp.ShowDialog())
                    {
                        arrLayer = frmLayerNetExp.m_arrCheckFtrLyr;

                        //输出数据
                        ComExpClass.m_Area = 0;
                        ExpFactory ef = new ExpFactory();
                        ExpFather e = ef.CreateExp("CAD");
                        e.m_TFDwgCount = pGeos.Count;
                        for (i = 0; i < pGeos.Count; i++)
                        {
                            ComExpClass.m_Area = ComExpClass.m_Area + Math.Abs(((IArea)pGeos[i]).Area);
                            if (i == 0)
                                e.m_DwgType = DwgType.FirstDwg;
                            else
                            {
                                if (i == pGeos.Count - 1)
                                    e.m_DwgType = DwgType.LastDwg;
                                else
                                    e.m_DwgType = DwgType.MidDwg;
                            }

                            e.NeedExpXdata = false;
                            e.IsCutMap = frmLayerNetExp.IsCutFeature;
                            e.IsTS = frmTF.IsTS;
                            e.ExpChiField = frmLayerNetExp.ExpChiField;
                            e.ExpLaber = frmLayerNetExp.ExpLaber;

                            e.ExportData(arrLayer,pGeos[i], dwgPath[i], "");
                        }
                    }
                }
                else
                {
                    //输出图层选择
                    arrLayer = null;

                    frmLayerNetExp = new FrmLayerConfig2(true);
                    frmLayerNetExp.Owner = Global.SysMainFrm;
                    frmLayerNetExp.isUpdate = true;
                    frmLayerNetExp.m_pMap = this.m_pMapControl.Map;
                    if (DialogResult.OK == frmLayerNetExp.ShowDialog())
                    {
                        arrLayer = frmLayerNetExp.m_arrCheckFtrLyr;

                        //输出数据
                        ComExpClass.m_Area = 0;
                        ExpFactory ef = new ExpFactory();
                        ExpFather e = ef.CreateExp("CAD");
                        e.m_TFDwgCount = pGeos.Count;
                        for (i = 0; i < pGeos.Count; i++)
                        {
                            ComExpClass.m_Area = ComExpClass.m_Area + Math.Abs(((IArea)pGeos[i]).Area);
                            if (i == 0)
                                e.m_DwgType = DwgType.FirstDwg;
                            else
                            {
                                if (i == pGeos.Count - 1)
                                    e.m_DwgType = DwgType.LastDwg;
                                else
                                    e.m_DwgType = DwgType.MidDwg;
                            }

                            e.NeedExpXdata = false;
                            e.IsCutMap = frmLayerNetExp.IsCutFeature;
                            e.IsTS = frmTF.IsTS;
                            e.ExpChiField = frmLayerNetExp.ExpChiField;
                            e.ExpLaber = frmLayerNetExp.ExpLaber;
                            e.ExportData(arrLayer,pGeos[i], dwgPath[i], "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The map control stays null until OnCreate receives a hook.
        /// </summary>
        public ExpCurEnv2NoXdataInfoDwgTF()
        {
            m_pMapControl = null;
        }
        
    }
}
