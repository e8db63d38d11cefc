/*
 * Double-arrow line symbol whose geometry comes entirely from DoubleArrowClass.DrawDoubleArrow,
 * fed with the stored control points, the mouse position and GeoType. With no control points
 * Calculate returns null. It accepts three or four control points, and ToString returns a fixed
 * display name.
 */
namespace MarkerLib.SymbolProperties
{
    using MarkerLib;
    using MarkerLib.Classes;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Drawing.Drawing2D;

    [Serializable]
    public class Arrow2LinePropety : BaseProperty
    {
        public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
        {
            if (this.ControlPoints.PointCount == 0)
            {
                return null;
            }
            DoubleArrowClass doubleArrow = new DoubleArrowClass();
            return doubleArrow.DrawDoubleArrow(pActiveView, this.ControlPoints, mouseMovePoint, this.GeoType);
        }

        public override string ToString()
        {
            return "双箭头线";
        }

        public override int MaxPointCount
        {
            get
            {
                return 4;
            }
        }

        public override int MinPointCount
        {
            get
            {
                return 3;
            }
        }
    }
}
