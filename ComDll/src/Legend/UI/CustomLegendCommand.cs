/*
 * Opens the legend dialog on the print layout. The command is enabled only while
 * Global.PageLayoutControl holds an AxPageLayoutControl, and a click passes that control to a
 * modal CustomLegendFrm.
 */
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace ComDll.Legend.UI
{
    /// <summary>
    /// 图例设置: the legend wizard (CustomLegendFrm: LegendSelectUI, then LegendStyleUI) on the main window's
    /// print-layout page (Global.PageLayoutControl).
    /// </summary>
    public class CustomLegendCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        public CustomLegendCommand()
        {
            m_caption = "图例设置";
            m_category = "ComDll";
            m_message = "在打印页面上添加图例";
            m_name = "图例设置";
            m_toolTip = "图例设置";
        }

        /// <summary>
        /// Nothing is kept from the hook; the layout control is read from Global at each check and
        /// at each click.
        /// </summary>
        public override void OnCreate(object hook)
        {
        }

        public override bool Enabled
        {
            get { return Global.PageLayoutControl is AxPageLayoutControl; }
        }

        public override void OnClick()
        {
            CustomLegendFrm frm = new CustomLegendFrm((AxPageLayoutControl)Global.PageLayoutControl);
            frm.ShowDialog();
        }
    }
}
