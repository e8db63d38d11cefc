/*
 * A map tool that lets the user drag out a circle on a map control and hands the resulting polygon
 * to a new RalveDex instance as its clip geometry. The constructor loads a custom cursor from an
 * embedded resource, OnCreate keeps the hook only when it is a map control, and each mouse press
 * starts a fresh circle track.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Geometry;
using System.Windows.Forms;


namespace ZenroZo.RalveDex
{
    public partial class CircleTool : BaseTool
    {
        private  Cursor m_SelectCur;
        public CircleTool()
        {
            m_pMapControl = null;
  
            //import cur file to instantiate cursor object
            m_SelectCur = null;
            // If the resource is missing or is not a valid cursor, the field stays null and the
            // Cursor property reports 0.
            try
            {
                m_SelectCur = new Cursor(this.GetType().Assembly.GetManifestResourceStream(
                       "ZenroZo.RalveDex.SelectTool.cur"));
            }
            catch
            {
                m_SelectCur = null;
            }
 
            base.m_caption = "圆形调图";
            base.m_category = "ZenroZo RalveDex";
            base.m_message = "圆形调图";
            base.m_name = "圆形调图";
            base.m_toolTip = "圆形调图";
        }

        public override void OnCreate(object hook)
        {
            // Any other hook type leaves m_pMapControl unset, so OnMouseDown and OnMouseMove then
            // do nothing.
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (m_pMapControl != null)
            {
                IPolygon pPolygon = m_pMapControl.TrackCircle() as IPolygon;
                if (pPolygon != null && !pPolygon.IsEmpty)
                {
                    RalveDex melvatiaLoad = new RalveDex();
                    melvatiaLoad.MapControlObj = m_pMapControl; //把mapcontrol的对象传给dciLoad，便于进行地图类的操作           
                    // Shift carries the modifier-key state of the press and is passed on unchanged
                    // for SetClipGeometry to interpret.
                    melvatiaLoad.SetClipGeometry(pPolygon,Shift);
                }
            }
        }

        public override void OnClick()
        {
        }
        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {
            //Set cursor
            if (m_pMapControl != null)
              m_pMapControl.MousePointer = esriControlsMousePointer.esriPointerArrow;
        }
        /// <summary>
        /// Returns the native cursor handle as an int, or 0 when the embedded cursor could not be
        /// loaded.
        /// </summary>
        public override int Cursor
        {
            get
            {
                //设置鼠标形状
                //对应.cur文件
                if (m_SelectCur != null)
                    return m_SelectCur.Handle.ToInt32();
                else
                    return 0;
            }
        }
    }
}
