/*
 * A command that opens the shapefile export form for the hooked map control. OnCreate stores the
 * hook only when it is an IMapControlDefault. Otherwise MapControl stays null and that null is
 * passed to FormExportShp.
 */
using System;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using FrameWork;
using ZenroZo.FrameWork;
namespace ZenroZo.DataExp
{
    public class ExportPolygonShpToolClass : BaseCommand
    {
        private IMapControlDefault MapControl;
        public ExportPolygonShpToolClass()
            : base()
        {
            this.MapControl = null;
        }

        /// <summary>
        /// 菜单被创建时
        /// </summary>
        /// <param name="hook"></param>
        public override void OnCreate(object hook)
        {
            try
            {
                // The type test comes before the cast, so a non-map hook leaves the field
                // untouched rather than setting it to null.
                if (hook is IMapControlDefault)
                {
                    this.MapControl = hook as IMapControlDefault;
                }
            }
            catch
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// 菜单被单击时
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "SHAPE格式输出： 选择图层数据，输出成SHAPE格式");
            FormExportShp frm = new FormExportShp(this.MapControl);
            frm.Owner = Global.SysMainFrm;
            // Show is non-modal, so OnClick returns at once and each click opens another export
            // form.
            frm.Show();
        }
    }
}
