/*
 * Opens the flag label settings dialog for the hooked map control, with the main window as its
 * owner.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
namespace ZenroZo.ElementTools
{
    /// <summary>
    /// 扯旗标注显示属性设置
    /// </summary>
    public class FlagAttributeSetCommand : BaseCommand
    {
         public override void OnCreate(object hook)
        {
            if (hook != null)
                m_MapControl = hook as IMapControlDefault;
        }

         private IMapControlDefault m_MapControl = null;
         
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "扯旗标注设置： 设置扯旗标注时，显示的属性信息");
            FlagAttributeSet pFlagAttributeSet = new FlagAttributeSet(m_MapControl);  //属性设置控件
            pFlagAttributeSet.Owner = Global.SysMainFrm; //父窗体设置
            // ShowDialog is modal, so OnClick returns only after the dialog closes.
            // FlagAttributeTool reloads its field rows each time it draws a label.
            pFlagAttributeSet.ShowDialog();
        }
    
    }
}
