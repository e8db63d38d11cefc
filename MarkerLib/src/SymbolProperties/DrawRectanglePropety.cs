/*
 * Provides a rectangle symbol that takes one or two control points. The symbol hands geometry
 * building to DrawRectangleClass, passing the placed points, the mouse position and the configured
 * GeoType. Rendering is inherited unchanged from BaseProperty.
 */
using System;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 绘制矩形解算属性
    /// </summary>
    [Serializable]
    public class DrawRectanglePropety : BaseProperty
    {
        /// <summary>
        /// 空构造函数
        /// </summary>
        public DrawRectanglePropety()
        {

        }
        /// <summary>
        /// 覆盖ToString函数，返回类型名
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns a fixed display name instead of the type name.
            return "矩形";
        }
      

        /// <summary>
        /// 重载最小点数
        /// </summary>
        public override int MinPointCount
        {
            get
            {
                // Between 1 and 2 control points are accepted.
                return 1;
            }
        }
        /// <summary>
        /// 重载最大点数
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 2;
            }
        }
        /// <summary>
        /// 重载解算函数
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="mouseMovePoint"></param>
        /// <returns></returns>
        public override ESRI.ArcGIS.Geometry.IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, ESRI.ArcGIS.Geometry.IPoint mouseMovePoint)
        {
            // The method returns null until a point is placed. Afterwards GeoType is passed
            // through, so the type of the returned geometry depends on that setting.
            if (this.ControlPoints.PointCount > 0)
            {
                MarkerLib.Classes.DrawRectangleClass dr = new MarkerLib.Classes.DrawRectangleClass();
           return dr.DrawRectangle(pActiveView, this.ControlPoints, mouseMovePoint, this.GeoType);
            }
            return null;
        }

        public override GraphPartCollections GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans, float ratio)
        {
            // This adds nothing to the base rendering.
            return base.GetGraphParts(geometry, trans, ratio);
        }
    }
}
