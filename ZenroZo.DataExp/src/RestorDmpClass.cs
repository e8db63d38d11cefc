/*
 * An ArcGIS command whose click logs a message through the framework's global output and then
 * opens the restore form modally; the constructor and OnCreate do nothing, so the hook is not
 * kept.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesFile;
using Microsoft.VisualBasic;
using ESRI;
using ESRI.ArcGIS;
using ESRI.ArcGIS.Controls;
namespace ZenroZo.DataExp
{
    public class RestorDmpClass : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        public RestorDmpClass()
        { }

        public override void OnCreate(object hook)
        { }

        public override void OnClick()
        {
               FrameWork.Global.OutputMessage(this, "业务数据还原： 进行业务数据还原");
               FormRestorDmp frowRestorDmp = new FormRestorDmp();
               // ShowDialog blocks OnClick until the user closes the form.
               frowRestorDmp.ShowDialog();
        }

    }
}
