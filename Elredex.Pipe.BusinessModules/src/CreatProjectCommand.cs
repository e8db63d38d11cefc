using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace Elredex.Pipe.BusinessModules
{
    /// <summary>
    /// 新建工程范围: opens frmCreatProject on the project-area layer (the layer of the index 更新范围索引定位), where the
    /// area is drawn on the map, typed as corner points or read from a CAD outline, then stored as a new feature.
    /// </summary>
    public class CreatProjectCommand : BaseCommand
    {
        public CreatProjectCommand()
        {
            m_caption = "新建工程范围";
            m_toolTip = "新建工程范围";
            m_name = "CreatProjectCommand";
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "新建工程范围：在地图上绘制、输入坐标或读取CAD文件得到工程范围");
            frmCreatProject frm = new frmCreatProject();
            // The SDE class by its owner-qualified name, as the workspace lists it.
            frm.FeatureClassName = ComStructEnumLib.ComClass.SdeSeverPre + Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);
            frm.Owner = Global.SysMainFrm;
            frm.Show();
        }
    }
}
