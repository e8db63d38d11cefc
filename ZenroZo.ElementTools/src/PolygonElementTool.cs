/*
 * Lets the user sketch a polygon on the map control and keeps it as a graphic element. Whether the
 * tool shows as pressed is tracked through the shared Global.CheckButtonName.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ZenroZo.FrameWork;

namespace ZenroZo.ElementTools
{
    /// <summary>
    /// 绘制多边形标注
    /// </summary>
   public class PolygonElementTool:BaseTool
    {
        public override void OnCreate(object hook)
        {
            //此处输入地图控件
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }
 
        /// <summary>
        /// 触发此函数
        /// </summary>
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "面标注： 在绘制的区域，绘制面进行标注");
            Global.CheckButtonName = "PolygonElementTool";
        }

        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == "PolygonElementTool")
                    return true;
                else
                    return false;
            }
        }
     

        IMapControlDefault m_pMapControl = null;

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // TrackPolygon lets the user sketch the polygon starting from this press and returns
            // it when the sketch ends. Any mouse button starts it, and a null result adds nothing.
            IGeometry pGeo = m_pMapControl.TrackPolygon();
            if (pGeo != null)
            {
                // The element is created under the name "GeoElement", so every polygon drawn with
                // this tool carries that same name.
                IElement pElement = ZenroZo.FrameWork.Global.AddPolygonElement(pGeo as IPolygon, "GeoElement", 255, null, 1, null);
                IGraphicsContainer pGC = m_pMapControl.ActiveView as IGraphicsContainer;
                pGC.AddElement(pElement, 0);
                // Refreshes the geography phase over the visible extent, so the new element is
                // drawn at once.
                m_pMapControl.Refresh(esriViewDrawPhase.esriViewGeography, null, m_pMapControl.Extent);
            }
        }

    }
}
