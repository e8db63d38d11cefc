/*
 * Exports the layers checked in FrmLayerConfig2 over the map control's full extent through
 * ExpPLClass.ExpDXData, without any clip geometry or sheet selection.
 */
using System.Collections;
using System.Windows.Forms;
using DCIWindows;

using ZenroZo.FrameWork;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
namespace ZenroZo.DataExp
{
    /// <summary>
    /// 图幅导出线元件格式(Access格式)
    /// </summary>
    public partial class FullExtentExpPLComand : BaseCommand
    {
        private IMapControlDefault m_MapControl;
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "将全库数据输出标注点线表格式：输出所选更新范围内的所有数据（Access）");
            FrmLayerConfig2 formLayerCheck = new FrmLayerConfig2(true);
            formLayerCheck.Owner = Global.SysMainFrm;
            // The visibility, export-field and label options are hidden, since this command reads
            // only the checked layer list from the dialog.
            formLayerCheck.CheckVisible = false;
            formLayerCheck.CheckExpFieldVisible = false;
            formLayerCheck.CheckExpLaber = false;
            formLayerCheck.m_pMap = m_MapControl.Map;
            System.Collections.ArrayList altArray = null;
            if (DialogResult.OK == formLayerCheck.ShowDialog())
            {
                altArray = formLayerCheck.m_arrCheckFtrLyr;
            }
            else
            {
                // Cancelling the dialog ends the command with nothing exported.
                return;
            }
            ExpPLClass pExpFunc = new ExpPLClass();
            // The region handed to ExpDXData is the map control's full extent rather than a clip
            // or sheet geometry.
            pExpFunc.ExpDXData(altArray, m_MapControl.FullExtent);
        }
    }
}
