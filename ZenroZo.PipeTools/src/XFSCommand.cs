/*
 * Registers the hydrant-analysis command by caption and name. Each click writes a status message
 * and shows a new modeless frmXFS owned by the main frame.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 消防栓分析：打开消防栓分析窗口（着火点附近的消防栓、最近的消防站及其道路路径）
    /// </summary>
    public class XFSCommand : BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public XFSCommand()
        {
            base.m_caption = "消防栓分析";
            base.m_name = "XFSCommand";
        }

        public override void OnCreate(object hook)
        {
            // The as cast gives null when the hook is not a map control.
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "消防栓分析:着火点附近的消防栓和消防站");
            frmXFS frm = new frmXFS();
            // Setting Owner keeps the form above the main frame. Every click creates another
            // instance.
            frm.Owner = Global.SysMainFrm;
            frm.Show();
        }
    }
}
