/*
 * A toolbar command that, when clicked, logs a message and opens a modeless field dialog, handing
 * it the map control that was captured when the command was created.
 */
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 该模块用于数据查询(综合查询对话框的调用)
    /// </summary>
    public class FieldInqueryCommand : BaseCommand
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;

        private FormInportField frm;

        public override void OnCreate(object hook)
        {
            //初始化
            this.m_name = "FieldInqueryCommand";
            if (hook != null)
            {
                // The as cast leaves the field null when the hook is not a map control, and
                // OnClick passes that value to the dialog as it is.
                this.m_pMapControl = hook as IMapControlDefault;
            }
        }

        /// <summary>
        /// 【说明】组合信息统计
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "组合信息统计：");
            frm = new FormInportField(this.m_pMapControl as object);
            frm.Owner = Global.SysMainFrm;    //解决clickOnce方式运行的窗体层级关系
            // Show is modeless, so each click builds and opens another dialog while the field
            // keeps only the newest one.
            frm.Show();
        }

        private void SelectMessage()
        {
        }

    }
}
