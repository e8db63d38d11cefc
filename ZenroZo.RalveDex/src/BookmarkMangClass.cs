/*
 * Command that, when clicked, logs a message and opens the bookmark management form as a modal
 * dialog over the map control captured in OnCreate.
 */
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Controls;


namespace ZenroZo.RalveDex
{
    /// <summary>
    /// 保存地图书签
    /// </summary>
    public partial class BookmarkMangClass : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        public BookmarkMangClass()
        {
            this.m_pMapcontrol = null;
        }

        /// <summary>
        /// 重载窗体
        /// </summary>
        public override void OnCreate(object hook)
        {
            if (hook == null) return;

            // The field is set only when the hook is an IMapControlDefault; any other hook leaves
            // it null, and OnClick then passes null to the form.
            if (hook is IMapControlDefault)
                this.m_pMapcontrol = hook as IMapControlDefault;
        }

        /// <summary>
        /// 重载窗体中点击事件
        /// </summary>
        public override void OnClick()
        {

            //输出运行日志信息
            Global.OutputMessage(this, "打开地图书签： 打开已存在的地图书签");

            //打开地图书签
            //调用窗体来查看
            FormBookMarkMang frmBookMarkMang = new FormBookMarkMang(this.m_pMapcontrol);

            // Blocks until the user closes the bookmark form.
            frmBookMarkMang.ShowDialog();

          

        }

    }
}
