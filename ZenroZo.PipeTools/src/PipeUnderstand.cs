/*
 * Switches the application's current tool to GlobalCommand.pHDMToolCommand, then opens a map
 * screen that uses a custom cursor loaded from embedded resources.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;


using ZenroZo.Utility;
using ZenroZo.FrameWork;
using ZenroZo.Edit;
using ZenroZo.Utility.UI;

using DevExpress.XtraEditors;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 横断面分析工具的入口类
    /// </summary>
    public class PipeUnderstand
    {
        public static void Do()
        {
            //设置鼠标样式为横断面样式
            Global.Application.CurrentTool = ZenroZo.Edit.GlobalCommand.pHDMToolCommand;
            // The resource name is C_ZenroZoRegPath followed by "Cursor.HDM.cur", and the stream
            // comes from Global.hInstance, so the cursor file must be embedded there under exactly
            // that name.
            System.Windows.Forms.Cursor tmpnewcurosr = new System.Windows.Forms.Cursor(Global.hInstance.GetManifestResourceStream(ZenroZo.Plub.Utilities.C_ZenroZoRegPath + "Cursor.HDM.cur"));
            ControlsMapScreen.CreateScreen(tmpnewcurosr);
        }


    }
}
