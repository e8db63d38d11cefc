/*
 * Text annotation symbol. When at least one control point exists, Calculate passes the control
 * points, false and the mouse position to DrawTextElementClass.DrawTextElement and returns the
 * geometry it builds; with none it returns null. It accepts one or two control points, and
 * ToString returns a fixed display name.
 */
namespace MarkerLib.SymbolProperties
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using MarkerLib;
    using MarkerLib.Classes;
    using System;
    using System.Drawing.Drawing2D;

    [Serializable]
    public class FormatTextElementPropety : BaseProperty
    {
        public FormatTextElementPropety()
        {
            new PolylineClass();
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IGeometry geometry = null;
            if (this.ControlPoints.PointCount > 0)
            {
                DrawTextElementClass drawer = new DrawTextElementClass();
                geometry = drawer.DrawTextElement(pActiveView, this.ControlPoints, false, mouseMovePoint);
            }
            return geometry;
        }

        public override string ToString()
        {
            return "注记符号";
        }

        public override int MaxPointCount
        {
            get
            {
                return 2;
            }
        }

        public override int MinPointCount
        {
            get
            {
                return 1;
            }
        }
    }
}
