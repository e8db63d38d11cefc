/*
 * Defines a single-line arrow symbol that takes from 2 to 1000 control points. Calculate hands the
 * points, the mouse position and the inherited Smooth flag to DrawPolyLineClass. GetGraphParts
 * draws the result as one line part.
 */
using System;
using MarkerLib.Classes;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using System.Drawing.Imaging;
using MarkerLib.SymbolProperties;

/**===================================
 * PolyLine基本属性以及相关方法
 * *************************************/
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class DrawPolyLinePropety : BaseProperty
    {
        public DrawPolyLinePropety()
        {
        }
        public override string ToString()
        {
            // Display name shown for this symbol.
            return "单线实箭头";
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
                return 1000;
            }
        }
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // With no control points there is no preview geometry, so null is returned.
            if (this.ControlPoints.PointCount > 0)
            {
                DrawPolyLineClass dp = new DrawPolyLineClass();
                return dp.DrawPolyLine(pActiveView,ControlPoints, mouseMovePoint, Smooth);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 根据screenTrans画外形,绘制符号的标签上的图形
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="trans"></param>
        /// <param name="ratio"></param>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            // The width passed to the inherited GetLinePart is ratio itself, so a ratio of 2 gives
            // a width of 2.
            GraphPartCollections gParts = new GraphPartCollections();
            gParts.Add(GetLinePart(geometry, trans as IDisplayTransformation, 1 * ratio));
            return gParts;
        }
    }
}
