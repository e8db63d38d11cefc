/*
 * Opens a LayersForm over the map of the hooked map control so the user can reorder its layers.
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
	/// Summary description for LayerOrderClass.
	/// </summary>
    
    public partial class LayerOrderClass : BaseCommand 
	{
        public LayerOrderClass()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
            
        }
		public override void OnClick()
		{
            LayersForm lyrForm = new LayersForm();
            // Map has to be set before Show, because the form fills its tree from it in its Load
            // handler; Show leaves the form modeless.
            lyrForm.Map = m_pMapControl.Map;           
            lyrForm.Show();
		}
	}
}
