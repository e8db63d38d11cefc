/*
 * A symbol property for a multi-arrow line that accepts two to nine control points. Calculate
 * delegates to MultiArrowClass.DrawMultiArrow with the view, the control points, the mouse point
 * and the geometry type.
 */
using System;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 多箭头线属性类实现
    /// </summary>
    [Serializable]
    public class Arrow3LinePropety : BaseProperty
    {
        public override string ToString()
        {
            return "多箭头线";
        }
        public override int MinPointCount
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
                return 9;
            }
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // Unlike the single-arrow check, there is no upper bound here: any non-empty
            // collection is passed on, and only an empty one yields null.
            if (this.ControlPoints.PointCount > 0)
            {
                MarkerLib.Classes.MultiArrowClass pMultiArrowClass = new MarkerLib.Classes.MultiArrowClass();
                return pMultiArrowClass.DrawMultiArrow(pActiveView, this.ControlPoints, mouseMovePoint, this.GeoType);
            }
            else
            {
                return null;
            }

        }
    }
}
