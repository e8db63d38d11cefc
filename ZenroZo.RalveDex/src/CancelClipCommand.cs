/*
 * Replaces the map's clip: OnClick sets Map.ClipGeometry from the control's Extent taken as an
 * IPolygon, redraws the view and restores the default mouse pointer. The command is enabled only
 * while the map has a clip geometry.
 */
using ZenroZo.FrameWork;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace ZenroZo.RalveDex
{
	/// <summary>
	/// Summary description for CancelClipCommand.
	/// </summary>
	public partial class CancelClipCommand : BaseCommand 
	{
		#region Overridden Class Methods
		public CancelClipCommand()
		{
			m_pMapControl = null;
            m_caption = "取消局部调图";
            m_category = "ZenroZo RalveDexer";
			m_message = "取消局部调图";
			m_name = "取消局部调图";
            m_toolTip = "取消局部调图";
		}
		public override void OnCreate(object hook)
		{
			if( hook is IMapControlDefault ) 
			{
				m_pMapControl = hook as IMapControlDefault;
			}			
		}
		public override void OnClick()
		{
            Global.OutputMessage(this, "取消局部调图: 点击取消调图范围");
            IPolygon pPolygon = new PolygonClass();
            pPolygon = m_pMapControl.Extent as IPolygon;
            m_pMapControl.Map.ClipGeometry = pPolygon as IGeometry;
            // Refresh redraws the view so the new clip geometry shows at once; the pointer reset
            // returns the control to the default arrow.
            m_pMapControl.ActiveView.Refresh();
            m_pMapControl.MousePointer = esriControlsMousePointer.esriPointerDefault;
        }

        /// <summary>
        /// Any non-null clip geometry enables the command, whatever its shape; with none there is
        /// nothing to replace.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                IGeometry pGeometry = m_pMapControl.Map.ClipGeometry;
                if (pGeometry != null)
                {
                    return true;
                }
                else

                    return false;

            }
        }
		#endregion
	}
}
