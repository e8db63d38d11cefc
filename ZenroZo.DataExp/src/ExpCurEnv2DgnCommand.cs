/*
 * Exports everything inside the map's clip geometry to a DGN file. OnCreate keeps the hooked map
 * control. OnClick checks that a polygon clip area exists and asks for confirmation when it is
 * larger than 100,000,000 square units. It then simplifies the area and drives a layer
 * configuration form, without showing it, to gather the checked layers and options. Those settings
 * go to an exporter built by ExpFactory for "DGN", and any exception is shown in a message box.
 */
using System;
using System.Collections;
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
    public partial class ExpCurEnv2DgnCommand:BaseCommand
    {
        private IMapControlDefault m_pMapControl;
        public ExpCurEnv2DgnCommand()
        {
           m_pMapControl = null;
        }
        public override void OnCreate(object hook)
        {
           m_pMapControl = hook as IMapControlDefault;//获取MapControl控件
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "调图范围输出DGN：输出当前调图范围内的所有数据");
            if (m_pMapControl != null)
            {
                // ClipGeometry is the map's clip area; when it is null or not a polygon, the else
                // branch tells the user there is nothing to export.
                IGeometry pGeo = m_pMapControl.Map.ClipGeometry;
                if (pGeo != null && pGeo is IPolygon)
                {
                    // Gives the clip shape the map's spatial reference before it is measured and
                    // exported.
                    pGeo.SpatialReference = m_pMapControl.Map.SpatialReference;
                    if ((pGeo as IArea).Area > 100000000)
                    {
                       var result= XtraMessageBox.Show("当前调图范围面积超过100,000,000平方米，是否仍继续导出？这将需要较长时间！",
                            "注意", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                       if (result == DialogResult.No)
                       {
                           return;
                       }
                    }
                    try
                    {
                        (pGeo as ITopologicalOperator2).IsKnownSimple = false;
                        (pGeo as ITopologicalOperator2).Simplify();

                        FrmLayerConfig2 frm = new FrmLayerConfig2(true);
                        frm.Owner = FrameWork.Global.SysMainFrm;
                        frm.isUpdate = true;
                        ArrayList arrList = null;
                        frm.m_pMap = m_pMapControl.Map;
                        // The form's load and button handlers are called directly with null
                        // arguments, so m_arrCheckFtrLyr and the options are filled without the
                        // form being shown.
                        frm.FrmLayerConfig_Load(null, null);
                        frm.simpleButton1_Click(null, null);
                        ComExpClass.m_Area = (pGeo as IArea).Area;
                        arrList = frm.m_arrCheckFtrLyr;
                        ExpFactory pExpFacrory = new ExpFactory();
                        ExpFather pExp = pExpFacrory.CreateExp("DGN");
                        // Only one drawing is written, so it is marked as the first drawing.
                        pExp.m_DwgType = DwgType.FirstDwg;

                        pExp.NeedExpXdata = true;
                        pExp.IsCutMap = false;
                        pExp.IsTS = false;//是否输出图形拓扑关系
                        pExp.ExpChiField = frm.ExpChiField;
                        pExp.ExpLaber = frm.ExpLaber;
                        pExp.ExportData(arrList,pGeo, "", "");
                    }
                    catch (Exception e)
                    {
                        XtraMessageBox.Show(e.Message);
                    }
                }
                else
                {
                    XtraMessageBox.Show("未设置调图范围，操作无意义，不能开始导出!", "注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

    }
}
