/*
 * Defines a double-arrow symbol drawn from 3 or 4 control points. Calculate hands the points, the
 * mouse point and GeoType to DoubleArrowClass to get the outline in map units. GetGraphParts turns
 * that outline into a single filled screen polygon.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;            
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 双箭头属性
    /// </summary>
    [Serializable]
    public class Arrow2Property : BaseProperty
    {
        /// <summary>
        /// 控制点最小数
        /// </summary>
        public override int MinPointCount
        {
            get 
            {
                return 3; 
            }
        }

        /// <summary>
        /// 控制点最大数
        /// </summary>
        public override int MaxPointCount
        {
            get 
            {
                return 4; 
            }
        }

        /// <summary>
        /// 计算图符，存储为Geometry格式
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            
                // Any count from 1 to MaxPointCount is passed on, including counts below
                // MinPointCount while drawing is still in progress; zero points or more than 4
                // return null without building anything.
                if (ControlPoints.PointCount > 0 && ControlPoints.PointCount <= MaxPointCount)
                {
                    MarkerLib.Classes.DoubleArrowClass pPolyDoubleArrow = new MarkerLib.Classes.DoubleArrowClass();

                    IGeometry ReturnPolygon = pPolyDoubleArrow.DrawDoubleArrow(pActiveView, this.ControlPoints, mouseMovePoint, this.GeoType);

                    return ReturnPolygon;

                }
                else
                    return null;
        }

        /// <summary>
        /// 生成屏幕图形，存储为Path格式
        /// </summary>
        /// <param name="geometry">数据格式为线或面的图符</param>
        /// <param name="trans">坐标转换</param>
        /// <param name="ratio">线性缩放比（实际大小相对于符号库中的建议大小）</param>
        /// <returns>图形信息</returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections gpc = new GraphPartCollections();
            IDisplayTransformation pDT = trans as IDisplayTransformation;

            // GetGeometryPt, given the geometry and the display transformation, supplies the
            // screen vertices; they become one polygon figure tagged Fill.
            System.Drawing.Point[] geoPt = this.GetGeometryPt(geometry, pDT);

            GraphicsPath gp = new GraphicsPath();
            gp.AddPolygon(geoPt);

            GraphPart gpTemp = new GraphPart();
            gpTemp.GPath = gp;
            gpTemp.GType = enumGraphType.Fill;

            gpc.Add(gpTemp);
            return gpc;
        }
    }
}
