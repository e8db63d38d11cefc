/*
 * Describes an area symbol whose geometry comes from RendezvousAreaClass and is drawn as two
 * screen-space parts. Calculate passes the control points, view, mouse point and GeoType to
 * DrawRendezvousArea once a control point exists. GetGraphParts samples that geometry as a curve
 * in screen pixels and returns a dashed outline followed by four notch marks at fixed fractions
 * along it.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using MarkerLib.Classes;
using ESRI.ArcGIS.Display;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class RendezvousArea3Propety:BaseProperty
    {
        public RendezvousArea3Propety()
        {
        }
        public override int MinPointCount
        {
            get { return 2; }
        }
        public override int MaxPointCount
        {
            get { return 3; }
        }

        public override string ToString()
        {
            return "歼击地区";
        }
        /// <summary>
        /// 该类的具体计算方法
        /// </summary>
        /// <param name="pActiveView">激活的ActiveView</param>
        /// <param name="mouseMovePoint">鼠标位置点</param>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // With no control points there is nothing to build, so null is returned without
            // calling the area builder.
            if (this.ControlPoints.PointCount > 0)
            {
                RendezvousAreaClass ra = new RendezvousAreaClass();
                return ra.DrawRendezvousArea(this.ControlPoints, pActiveView, mouseMovePoint, this.GeoType);
            }
            else
                return null;
        }
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections gpc = new GraphPartCollections();
            GraphicsPath knife = new GraphicsPath();
            GraphicsPath split = new GraphicsPath();
            IDisplayTransformation dis = trans as IDisplayTransformation;
            ICurve curve = geometry as ICurve;
            IPoint fpoint = curve.FromPoint;
            IPoint tpoint = curve.ToPoint;
            int ox, oy;
            dis.FromMapPoint(fpoint, out ox, out oy);
            int nx, ny;
            dis.FromMapPoint(tpoint, out nx, out ny);
            int x, y;
            // Working length: the curve length converted with ToPoints and scaled by 4/3. It sets
            // both the dash count here and the notch spacing below; 900 gives 450 pieces at ratio
            // 1.
            double length11 = dis.ToPoints(curve.Length) * 4 / 3;
            int count11 = (int)(length11 / (2 * ratio));
            double ddx, ddy, ddi;
            PointF bbpp1, cc1, knifePoint;
            ddx = ox; ddy = oy;
            IPoint pf;
            // Each pass adds a separate figure from the previous sample to the next, so the
            // outline is made of short disjoint lines. At i = 0 the sample is the start point
            // itself, so the first figure has zero length.
            for (int i = 0; i < count11; i++)
            {
                ddi = (double)i / (double)count11;
                pf = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, ddi, true, pf);
                dis.FromMapPoint(pf, out x, out y);
                bbpp1 = new PointF((float)ddx, (float)ddy);
                cc1 = new PointF((float)x, (float)y);
                split.StartFigure();
                split.AddLine(bbpp1, cc1);
                split.CloseFigure();
                ddx = x;
                ddy = y;
            }

            // The loop stops short of fraction 1, so this figure joins the last sample to the
            // curve's end point.
            bbpp1 = new PointF((float)ddx, (float)ddy);
            cc1 = new PointF((float)nx, (float)ny);
            split.StartFigure();
            split.AddLine(bbpp1, cc1);
            split.CloseFigure();

            GraphPart gp1 = new GraphPart();
            gp1.GPath = split;
            gp1.GType = enumGraphType.Line;
            gpc.Add(gp1);

            double radius = length11;
            double split_length = 25;

            // Notch size is 25 at or above 1200 and shrinks proportionally below it. For example,
            // 900 gives 20, and then count11 = 900 / 12 = 75.
            if (radius < 1200)
                split_length = radius / 45;

            count11 = (int)(length11 / (split_length*0.6));

            System.Collections.ArrayList knifePoints = new System.Collections.ArrayList();
            // Steps that get a notch, truncated from fixed fractions: with 75 steps these are 15,
            // 33, 53 and 72. Very short curves can truncate several fractions to the same index.
            knifePoints.Add((int)(count11 * 0.21));
            knifePoints.Add((int)(count11 * 0.44));
            knifePoints.Add((int)(count11 * 0.71));
            knifePoints.Add((int)(count11 * 0.96));
            ddx = ox; ddy = oy;
            double[] xy1;
            for (int i = 0; i < count11; i++)
            {
                ddi = (double)i / (double)count11;
                pf = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, ddi, true, pf);
                dis.FromMapPoint(pf, out x, out y);

                bbpp1 = new PointF((float)ddx, (float)ddy);
                cc1 = new PointF((float)x, (float)y);

                // Only listed steps add a figure. GetVertex gets the previous and current samples
                // and the ratio-scaled notch size, and its result is the middle corner of a
                // three-point figure between them.
                if(knifePoints.Contains(i))
                {
                    xy1 = ScreenCalculate.GetVertex(ddx, ddy, x, y, split_length*ratio, true);

                    knifePoint = new PointF((float)xy1[0], (float)xy1[1]);

                    knife.StartFigure();
                    knife.AddLines(new PointF[] { bbpp1, knifePoint, cc1 });
                    knife.CloseFigure();
                }
                ddx = x;
                ddy = y;

            }

            // The notches come after the outline, so the outline is the first part and the notches
            // are the second.
            GraphPart gp2 = new GraphPart();
            gp2.GPath = knife;
            gp2.GType = enumGraphType.Line;
            gpc.Add(gp2);

            return gpc;
        }
    }
}
