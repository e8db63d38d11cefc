/*
 * On click, asks for layers in a modal dialog with the visibility, export-field and label options
 * hidden. It then passes the chosen layers and the map control's current visible extent to
 * ExpPLClass.ExpDXData.
 */
using ESRI.ArcGIS.ADF.CATIDs;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using System.Collections;
using ZenroZo.FrameWork;

namespace ZenroZo.DataExp
{
    public class ExtentExpPLCommand : BaseCommand
    {
        private IMapControlDefault m_MapControl;
        public override void OnCreate(object hook)
        {
            // A non-map hook still sets m_MapControl to null through the "as" cast.
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
        }
        public override void OnClick()
        {
            Global.OutputMessage(this, "将当前数据视图范围内数据输出标注点线表格式：输出所选更新范围内的所有数据（Access）");

            ///输出图层选择
            FrmLayerConfig2 frmLayerNetExp = new FrmLayerConfig2(true);
            frmLayerNetExp.Owner = Global.SysMainFrm;
            frmLayerNetExp.CheckVisible = false;
            frmLayerNetExp.CheckExpFieldVisible = false;
            frmLayerNetExp.CheckExpLaber = false;
            frmLayerNetExp.m_pMap = this.m_MapControl.Map;

            ArrayList arrLayer = null;
            // If the user cancels, the method returns without exporting.
            if (DialogResult.OK == frmLayerNetExp.ShowDialog())
            {
                arrLayer = frmLayerNetExp.m_arrCheckFtrLyr;
            }
            else
                return;

            ExpPLClass eDx = new ExpPLClass();
            // The extent is read at click time, so whatever area is on screen becomes the export
            // area.
            eDx.ExpDXData(arrLayer, this.m_MapControl.Extent);

        }

    }
}
