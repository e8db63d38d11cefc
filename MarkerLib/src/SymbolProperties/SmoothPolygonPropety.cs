/*
 * Supplies a polygon symbol that takes 2 to 10 control points and builds its geometry with
 * SmoothPolygonClass.DrawSmoothPng.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using MarkerLib.Classes;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class SmoothPolygonPropety : BaseProperty
    {
        public SmoothPolygonPropety()
        {
            IPolyline p = new PolylineClass();

        }
        public override string ToString()
        {
            return "多边形区域";
        }

        public override int MinPointCount       //多边形最少2个点
        {
            get
            {
                return 2;
            }
        }
        public override int MaxPointCount
        {
            get
            {
                return 10;
            }
        }




        /// <summary>
        /// Passes the control points, the cursor point and the inherited GeoType and Smooth
        /// settings to DrawSmoothPng. With no control points placed there is no preview, and the
        /// method returns null.
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            if (ControlPoints.PointCount > 0)
            {
                SmoothPolygonClass smoothPolygon = new SmoothPolygonClass();
                return smoothPolygon.DrawSmoothPng(pActiveView, this.ControlPoints, mouseMovePoint, GeoType, Smooth);
            }
            else
                return null;
        }




    }
}
