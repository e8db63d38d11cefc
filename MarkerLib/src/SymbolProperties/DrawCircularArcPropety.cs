/*
 * Defines an arc symbol placed with one to three control points, whose ToString returns a fixed
 * display label. While the mouse moves, Calculate hands the placed points and the mouse point to
 * DrawCircularArcClass and asks for a polyline.
 */
using System;
using MarkerLib;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using MarkerLib.Classes;
using ESRI.ArcGIS.Geodatabase;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class DrawCircularArcPropety : BaseProperty
    {
        public DrawCircularArcPropety()
        {
        }
        #region 初始属性
        public override string ToString()
        {
            return "弧线";
        }

        public override int MinPointCount
        {
            get { return 1; }
        }

        public override int MaxPointCount
        {
            get { return 3; }
        }


        #endregion

        #region 绘制弧线
        /// <summary>
        /// 鼠标移动时重新绘制的图形
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="mouseMovePoint"></param>
        /// <returns></returns>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // Without a placed point there is nothing to anchor the arc, so null is returned
            // instead of a geometry.
            if (ControlPoints.PointCount > 0)
            {
                DrawCircularArcClass circular = new DrawCircularArcClass();
                return circular.DrawCircularArc(pActiveView, this.ControlPoints, mouseMovePoint, esriGeometryType.esriGeometryPolyline);
            }
            else
                return null;
        }

        #endregion
    }
}
