/*
 * A symbol property for a single-arrow line that takes two or three control points. Calculate
 * builds no geometry itself; it passes the control points, the view, the live mouse point and the
 * target geometry type to SingleArrowClass.DrawSingleArrow and returns whatever that produces.
 */
using System;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 单箭头线符号
    /// </summary>
    [Serializable]
    public class Arrow1LinePropety : BaseProperty
    {
        #region IMilitarySymbol 成员
        public override string ToString()
        {
            return "单箭头线";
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
                return 3;
            }
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // Geometry is built only while the collection holds one to MaxPointCount (3) points;
            // an empty collection or a fourth point yields null.
            if (this.ControlPoints.PointCount > 0 && this.ControlPoints.PointCount <= this.MaxPointCount)
            {
                MarkerLib.Classes.SingleArrowClass pSingleArrowClass = new MarkerLib.Classes.SingleArrowClass();
                return pSingleArrowClass.DrawSingleArrow(this.ControlPoints, pActiveView, mouseMovePoint, this.GeoType);

            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
