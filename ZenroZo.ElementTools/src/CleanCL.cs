/*
 * A command that posts a prompt when clicked and asks Global.CleanElement to remove the graphics
 * kept under the key CELIANG. OnCreate only stores the hook as the map control.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace ZenroZo.ElementTools
{ [Guid("b6b9b555-bd7d-49df-a290-17722ef781da")]
    [ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class CleanCL :BaseCommand 
{   /// <summary>
    /// 属性：图层类型的名字。
    /// </summary>
    private string m_ElementName;
    private IMapControlDefault m_MapControl = null;
    public CleanCL()
    {
    }

    public override void OnCreate(object hook)
    {
        m_MapControl = hook as IMapControlDefault;
    }



    public override void OnClick()
    {
        Global.OutputMessage(this, "清除测量：清除测量痕迹");
        Global.CleanElement("CELIANG");   
    } 
}
}
