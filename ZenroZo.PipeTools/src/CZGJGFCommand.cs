/*
 * Command that, on each click, logs a message through Global.OutputMessage and opens a new
 * non-modal frmCJGJGF window. OnCreate only stores the hook's map control, which OnClick does not
 * use.
 */
#region 命名空间引用
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;
using DevExpress.XtraEditors;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.ADF.BaseClasses;
#endregion

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// Command: 显示《给排水管道工程施工及验收规范GB50268》中管道垂直净距规范。
    /// </summary>
    public partial class CZGJGFCommand : BaseCommand
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_MapControl;
        public CZGJGFCommand() {
            m_MapControl = null;
        }
        public override void OnCreate(object hook)
        {
            this.m_name = "CZGJGFCommand";
            // 通过“钩子”参数得到主程序所在地图控件
            this.m_MapControl = hook as IMapControlDefault;
        }
        
        //单击该命令作出的响应
        public override void OnClick()
        {
            Global.OutputMessage(this, "显示垂直净距国家规范");
            // A new form is built on every click, so repeated clicks open several windows side by
            // side.
            frmCJGJGF frm = new frmCJGJGF();
            frm.Show();
        }
    }
}
