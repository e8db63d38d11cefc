/*
 * OnCreate stores the hook as m_pMapControl when it is an IMapControlDefault, and null for any
 * other hook.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.SystemUI;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// Summary description for ExportPictureClass.
    /// </summary>
	public partial class ExportPictureClass : BaseCommand 
	{
        public ExportPictureClass()
        {
            m_pMapControl = null;
        }
        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;         
        }        
	}
}
