/*
 * Places a point graphic on the map at each mouse press. OnClick posts a hint and sets
 * Global.CheckButtonName to the literal "PointElementTool", which Checked compares against.
 * OnMouseDown builds the element through Global.AddPointElement, adds it to the active view's
 * graphics container and refreshes the view.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;

namespace ZenroZo.ElementTools
{
    public class PointElementTool : BaseTool
    {
        private IMapControlDefault m_pMapControl = null;

        public PointElementTool()
        {
        }

        public override void OnCreate(object hook)
        {
            if (hook is IMapControlDefault)
            {
                // Any other kind of hook leaves m_pMapControl null.
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "点标注： 在绘制的区域，绘制点进行标注");
            Global.CheckButtonName = "PointElementTool";
        }

        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == "PointElementTool")
                    return true;
                else
                    return false;
            }

        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // Button is not checked, so a press with any mouse button places a point.
            ESRI.ArcGIS.Geometry.IPoint pPt = m_pMapControl.ToMapPoint(X,Y);
            if (pPt != null)
            {
                ESRI.ArcGIS.Carto.IElement pElement= ZenroZo.FrameWork.Global.AddPointElement(pPt, "GeoElement", 4, null );
                ESRI.ArcGIS.Carto.IGraphicsContainer pgraphicsContainer = m_pMapControl.ActiveView as ESRI.ArcGIS.Carto.IGraphicsContainer;
                // Adds the new element at index 0 of the active view's graphics container.
                pgraphicsContainer.AddElement(pElement, 0);
                // Refreshes the geography phase over the current extent so the new element
                // appears.
                m_pMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGeography, null, m_pMapControl.Extent);
            }
        }
    }
}
