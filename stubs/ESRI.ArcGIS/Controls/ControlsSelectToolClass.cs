// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ControlsSelectToolClass): the select-elements tool: a click
// selects the graphic under the mouse (Shift adds to the selection), a drag on empty map selects the graphics
// inside the dragged box, a drag from a selected graphic moves the selection, Delete removes it.
using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Controls
{
    public class ControlsSelectToolClass : BaseTool
    {
        private IMapControlDefault m_map;
        private IPoint m_down;
        private bool m_moving;

        public ControlsSelectToolClass()
        {
            m_name = "ControlToolsGraphicElement_SelectTool";
            m_caption = "Select Elements";
        }

        public override void OnCreate(object hook)
        {
            m_map = hook as IMapControlDefault;
        }

        public override bool Enabled
        {
            get { return m_map != null; }
        }

        private IGraphicsContainer Graphics
        {
            get { return m_map.ActiveView.GraphicsContainer; }
        }

        private IGraphicsContainerSelect Selection
        {
            get { return m_map.ActiveView.GraphicsContainer as IGraphicsContainerSelect; }
        }

        /// <summary>The topmost element within a few pixels of the map point (the last drawn).</summary>
        private IElement Hit(IPoint p)
        {
            IEnumElement found = Graphics.LocateElements(p, m_map.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4));
            IElement top = null;
            if (found != null)
                for (IElement e = found.Next(); e != null; e = found.Next())
                    top = e;
            return top;
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (Button != 1 || m_map == null)
                return;
            m_down = m_map.ToMapPoint(X, Y);
            IElement hit = Hit(m_down);
            m_moving = hit != null;
            if (hit == null)
            {
                if ((Shift & 1) == 0)
                    Selection.UnselectAllElements();
            }
            else if (!Selection.IsElementSelected(hit))
            {
                if ((Shift & 1) == 0)
                    Selection.UnselectAllElements();
                Selection.SelectElement(hit);
            }
        }

        public override void OnMouseUp(int Button, int Shift, int X, int Y)
        {
            if (Button != 1 || m_map == null || m_down == null)
                return;
            IPoint up = m_map.ToMapPoint(X, Y);
            double dx = up.X - m_down.X, dy = up.Y - m_down.Y;
            if (m_moving)
            {
                if (dx != 0 || dy != 0)
                {
                    IEnumElement selected = Selection.SelectedElements;
                    selected.Reset();
                    for (IElement e = selected.Next(); e != null; e = selected.Next())
                    {
                        IGeometry g = ((IClone)e.Geometry).Clone() as IGeometry;
                        ((ITransform2D)g).Move(dx, dy);
                        e.Geometry = g;
                        Graphics.UpdateElement(e);
                    }
                }
            }
            else if (dx != 0 && dy != 0)
            {
                IEnvelope box = new EnvelopeClass();
                box.PutCoords(Math.Min(up.X, m_down.X), Math.Min(up.Y, m_down.Y), Math.Max(up.X, m_down.X), Math.Max(up.Y, m_down.Y));
                IEnumElement inside = Graphics.LocateElementsByEnvelope(box);
                if (inside != null)
                    Selection.SelectElements(inside);
            }
            m_down = null;
            m_moving = false;
            m_map.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }

        public override void OnKeyDown(int keyCode, int Shift)
        {
            if (keyCode != 46 || m_map == null)
                return;
            IEnumElement selected = Selection.SelectedElements;
            selected.Reset();
            System.Collections.Generic.List<IElement> gone = new System.Collections.Generic.List<IElement>();
            for (IElement e = selected.Next(); e != null; e = selected.Next())
                gone.Add(e);
            foreach (IElement e in gone)
                Graphics.DeleteElement(e);
            m_map.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }
    }
}
