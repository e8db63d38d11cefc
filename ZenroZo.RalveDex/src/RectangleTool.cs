/*
 * A map tool lets the user drag a rectangle on a map control and hands it, as a polygon, to a new
 * RalveDex object as its clip geometry, together with the Shift key state. OnCreate keeps the hook
 * only when it is a map control; without one, mouse presses do nothing. Whether the tool shows as
 * checked is shared through FrameWork.Global.CheckButtonName, which OnClick sets to this tool's
 * name. The cursor comes from an embedded resource, and the tool reports 0 when that resource
 * could not be loaded.
 */
using System.Reflection;

using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;

namespace ZenroZo.RalveDex
{
    public partial class RectangleTool : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
	{
        private System.Windows.Forms.Cursor m_SelectCur;
		
		public RectangleTool()
		{
			m_pMapControl = null;

            m_SelectCur = null;
            try
            {
                // Any failure while reading the embedded cursor is caught and leaves the field
                // null.
                m_SelectCur = new System.Windows.Forms.Cursor(this.GetType().Assembly.GetManifestResourceStream("ZenroZo.RalveDex.SelectTool.cur"));
            }
            catch
            {
                m_SelectCur = null;
            }

            base.m_caption = "矩形调图";
            base.m_category = "ZenroZo RalveDex";  //localizable text 
            base.m_message = "矩形调图";  //localizable text
            base.m_name = "矩形调图";   //unique id, non-localizable (e.g. "MyCategory_MyCommand")
            base.m_toolTip = "矩形调图";
		}

		public override void OnCreate(object hook)
		{
			if (hook is IMapControlDefault)
			{
				m_pMapControl = (IMapControlDefault)hook;
			}
		}

		public override void OnMouseDown(int Button, int Shift, int X, int Y)
		{
			if (m_pMapControl == null)
				return;

			// track an envelope geometry
			IEnvelope pEnvelope = m_pMapControl.TrackRectangle();
			// A click without a drag gives an empty envelope, and the tool then does nothing.
			if (pEnvelope.IsEmpty)
				return;

			// construct a polygon
			IPolygon pPolygon = new PolygonClass();
			ISegmentCollection pRing;

			// Setting the rectangle through the polygon's segment collection makes the polygon one
			// closed ring that matches the envelope.
			pRing = (ISegmentCollection)pPolygon;

			// configure the rectangle to the results of the tracking operation
			pRing.SetRectangle(pEnvelope);

            RalveDex ralvedex = new RalveDex();
            ralvedex.MapControlObj = m_pMapControl;
            // The Shift mask is passed on unchanged; the OnClick hint ties holding Ctrl to
            // continuous selection.
            ralvedex.SetClipGeometry(pPolygon, Shift);

            FrameWork.Global.OutputMessage(this, "矩形调图完成");
		}

		public override void OnClick() 
		{
            FrameWork.Global.OutputMessage(this, "矩形调图: 按下鼠标左键,拖动绘制矩形进行调图（按住Ctrl键，可进行连续选择）");
            FrameWork.Global.CheckButtonName = "RectangleTool";
		}

        public override int Cursor
        {
            get 
            {
                if (m_SelectCur != null)
                    return m_SelectCur.Handle.ToInt32();
                else
                    return 0;
            }
        }

        public override bool Checked
        {
            get
            {
                // The tool stays checked until another tool writes a different name to this shared
                // value.
                if (FrameWork.Global.CheckButtonName == "RectangleTool")
                    return true;
                else
                    return false;
            }
        }

	}
}
