/*
 * Registers a command whose click writes a description to the framework's output and opens the
 * CadLaberSet dialog modally. The hook passed at creation is not kept.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF; 
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Output;
using DevExpress.XtraEditors;
using System.Windows.Forms;

using ZenroZo.DataExp;

namespace ZenroZo.DataExp
{
    public class CadLaberSetCommand : BaseCommand
    {
        public CadLaberSetCommand()
        {
        }
        public override void OnCreate(object hook)
        {
        }
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "管线标注设置： 设置管线标注显示的属性信息");
            CadLaberSet pfrm = new CadLaberSet();
            // Setting Owner before ShowDialog keeps the modal dialog tied to the main window.
            pfrm.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            pfrm.ShowDialog();
        }
    }


}
