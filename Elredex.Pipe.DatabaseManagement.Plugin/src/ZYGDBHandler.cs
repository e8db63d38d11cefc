/*
 * Declares an internal class with only an empty parameterless constructor, so an instance holds no
 * state and has no behavior beyond what every object has.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using ESRI.ArcGIS.DataSourcesGDB;
using ComStructEnumLib;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Geometry;
using ZenroZo;


namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    class ZYGDBHandler
    {
        public ZYGDBHandler()
        {
        }
    }
}
