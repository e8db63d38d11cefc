/*
 * Clears every graphic element from the map in one command, resets Global.ScaleElementCount to 0,
 * then redraws the whole view.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ZenroZo.FrameWork;
namespace ZenroZo.ElementTools
{
    /// <summary>
    /// 清除所有标注
    /// </summary>
   public class DeleteAllElementsClass:BaseCommand
    {
        private IMapControlDefault m_pMapControl = null;

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "清除所有标注： 清除数据视图上的所有标注信息");

            IGraphicsContainer pGC = m_pMapControl.Map as IGraphicsContainer;
            pGC.DeleteAllElements();
            // Kept in step with the emptied container; FlagAttributeTool increments this count for
            // each label group it adds.
            ZenroZo.FrameWork.Global.ScaleElementCount = 0;
            m_pMapControl.ActiveView.Refresh();
        }
    }
}
