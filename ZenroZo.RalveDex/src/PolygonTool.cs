/*
 * A map tool that lets the user sketch a polygon on a map control and hands it to a new RalveDex
 * instance as its clip geometry, then reports completion. The constructor loads a custom cursor
 * from an embedded resource, and OnCreate keeps the hook only when it is a map control. OnClick
 * writes usage instructions and stores "PolygonTool" in FrameWork.Global.CheckButtonName; Checked
 * compares against that shared value, so a tool that stores another name unchecks this one.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Geometry;
using System.Windows.Forms;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Geodatabase;

namespace ZenroZo.RalveDex
{
    public partial class PolygonTool : BaseTool
    {
        private Cursor m_SelectCur;
        public PolygonTool()
        {
            m_pMapControl = null;

            //import cur file to instantiate cursor object
            m_SelectCur = null;
            // On failure the cursor stays null and the Cursor property falls back to 0.
            try
            {
                m_SelectCur = new Cursor(this.GetType().Assembly.GetManifestResourceStream(
                       "ZenroZo.RalveDex.SelectTool.cur"));
            }
            catch
            {
                m_SelectCur = null;
            }

            base.m_caption = "多边形调图";
            base.m_category = "ZenroZo RalveDex";
            base.m_message = "多边形调图";
            base.m_name = "多边形调图";
            base.m_toolTip = "多边形调图";
        }

        public override void OnCreate(object hook)
        {
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (m_pMapControl != null)
            {
                // Blocks until the user finishes the sketch; a null or empty result skips both the
                // clip and the completion message.
                IPolygon pPolygon = m_pMapControl.TrackPolygon() as IPolygon;
                if (pPolygon != null && !pPolygon.IsEmpty)
                {
                    RalveDex melvatiaLoad = new RalveDex();
                    melvatiaLoad.MapControlObj = m_pMapControl; //把mapcontrol的对象传给dciLoad，便于进行地图类的操作           
                    // Shift is forwarded because the OnClick prompt tells users to hold Ctrl for
                    // continuous selection, so the modifier state has to reach SetClipGeometry.
                    melvatiaLoad.SetClipGeometry(pPolygon, Shift);
                    FrameWork.Global.OutputMessage(this, "多边形调图完成");
                }
            }
        }

        public override void OnClick()
        {
            FrameWork.Global.OutputMessage(this,"多边形调图: 点击鼠标左键拖动鼠标进行多边形调图（按住Ctrl键，可进行连续选择）");
            FrameWork.Global.CheckButtonName = "PolygonTool";
        }
        /// <summary>
        /// Resets the map control's pointer to the arrow on every move while a map control is
        /// attached.
        /// </summary>
        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {
            
            //Set cursor
            if (m_pMapControl != null)
              m_pMapControl.MousePointer = esriControlsMousePointer.esriPointerArrow;
        }
        /// <summary>
        /// Returns the native handle of the loaded cursor as an int, or 0 when loading failed.
        /// </summary>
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
                if (FrameWork.Global.CheckButtonName == "PolygonTool")
                    return true;
                else return false;
            }
        }
    }
}
