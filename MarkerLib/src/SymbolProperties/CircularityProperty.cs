/*
 * Defines a circle symbol that needs one or two control points. Calculate hands the control points
 * and the mouse position to DrawCircularityClass. GetGraphParts turns the envelope of the
 * resulting geometry into one filled circle in screen pixels.
 */
using System;
using MarkerLib.Classes;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using MarkerLib.SymbolProperties;

/*==================================
 * 画圆基本属性以及相关方法
 * *************************************/
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class CircularityProperty : BaseProperty
    {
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
        /// <summary>
        /// 根据鼠标点计算圆
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="mouseMovePoint"></param>
        /// <returns></returns>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // Returns null until at least one control point exists.
            if (this.ControlPoints.PointCount > 0 )
            {
                DrawCircularityClass dc = new DrawCircularityClass();
                return dc.DrawCircularity(pActiveView,ControlPoints, mouseMovePoint);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 呈现GraphicPart
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="trans"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation pTransformation = trans as IDisplayTransformation;
            GraphPartCollections graphPartCollections = new GraphPartCollections();

            // Only the envelope's left edge is used: its lower-left and upper-left corners are
            // converted to screen pixels.
            IEnvelope pEnvelope = geometry.Envelope;
            //画圆

            int heihtUpper, heightDown;
            GraphicsPath gGraphyPath = new GraphicsPath();
            IPoint pPoint = pEnvelope.LowerLeft;
            pTransformation.FromMapPoint(pPoint, out heihtUpper, out heightDown);
            Point ptButtom = new Point(heihtUpper, heightDown);

            pPoint = pEnvelope.UpperLeft;
            pTransformation.FromMapPoint(pPoint, out heihtUpper, out heightDown);
            Point ptTop = new Point(heihtUpper, heightDown);


            // Width and height are both the envelope's screen height, so the ellipse is a circle
            // whose diameter is that height, and the envelope's width is ignored. Example: top at
            // y=100 and bottom at y=180 give an 80 by 80 square at the left edge. Screen y grows
            // downward, so ptButtom.Y is the larger value.
            Rectangle rect = new Rectangle(ptTop.X, ptTop.Y, ptButtom.Y - ptTop.Y, ptButtom.Y - ptTop.Y);

            gGraphyPath.StartFigure();
            gGraphyPath.AddEllipse(rect);
            gGraphyPath.CloseFigure();
            
            // The circle is returned as the single filled part.
            GraphPart gpSymbol = new GraphPart();
            gpSymbol.GPath = gGraphyPath;
            gpSymbol.GType = enumGraphType.Fill;
            graphPartCollections.Add(gpSymbol);

            return graphPartCollections;
        }
    }
}
