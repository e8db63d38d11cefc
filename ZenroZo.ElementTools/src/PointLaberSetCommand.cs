/*
 * A command whose click posts a prompt and then shows a PLAttributeSet dialog modally, with IsLine
 * set to false and the main frame as owner. OnCreate ignores the hook.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;

namespace ZenroZo.ElementTools
{ [Guid("d6066ef6-f7d9-4d7d-81ea-8207837a0bf6")]
    [ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class PointLaberSetCommand : BaseCommand
{
    public PointLaberSetCommand()
    {
    }

    public override void OnCreate(object hook)
    {
    }

    public override void OnClick()
    {
        Global.OutputMessage(this, "管点标注设置： 设置管点标注显示的属性信息");
        PLAttributeSet PLAttributeSet = new PLAttributeSet();
        PLAttributeSet.IsLine = false;
        PLAttributeSet.Owner =Global.SysMainFrm;
        PLAttributeSet.ShowDialog();
    }
}
}
