/*
 * Line symbol drawn as a smoothed curve through its control points, rendered as a chain of short
 * screen segments plus one tick at the curve's middle. Calculate builds the map curve.
 * GetGraphParts takes that curve back, converts it to screen coordinates and returns two Line
 * parts: the midpoint tick first, then the segmented curve.
 */
using System;
using ESRI.ArcGIS;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using MarkerLib.Classes;

namespace MarkerLib.SymbolProperties
{
	[Serializable]
	public class AttackTurnDefend1Propety : BaseProperty
	{

		#region Properties

		public override int MaxPointCount
		{
			get
			{
				return 3;
			}
		}


		public override int MinPointCount
		{
			get
			{
				return 2;
			}
		}



		#endregion

		#region Methods
		public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
		{
			IPointCollection points = this.ControlPoints;
			IPolyline line = null;
			IGeometry result = null;

			// With a single control point the preview is a straight line to the mouse position.
			// From two points on, the points plus the mouse position go through PCToLine and are
			// smoothed.
			if (points.PointCount == 1)
			{
				IPoint curPoint = new PointClass();
				curPoint = points.get_Point(0);

				line = new PolylineClass();
				line.FromPoint = curPoint;
				line.ToPoint = mouseMovePoint;
				result = line;
			}
			else
			{
				line = MapCalculate.PCToLine(points, mouseMovePoint);
				line.Smooth(0);
				result = line;
			}
			return result;
		}

		public override IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
		{
			// This symbol builds no geometry from screen coordinates and returns null here.
			return null;
		}

		public override GraphPartCollections GetGraphParts(IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans, float ratio)
		{

			IDisplayTransformation displayTransform = (IDisplayTransformation)trans;


			GraphPartCollections collection = new GraphPartCollections();
			// The geometry must be an ICurve, as the polyline from Calculate is.
			ICurve curve = geometry as ICurve;

			System.Drawing.Drawing2D.GraphicsPath gpath1 = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath gpath2 = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath gpath3 = new System.Drawing.Drawing2D.GraphicsPath();

			IPoint fromPoint = curve.FromPoint;
			IPoint toPoint = curve.ToPoint;
			int mFromX, mFromY;

			displayTransform.FromMapPoint(fromPoint, out mFromX, out mFromY);

			int mToX, mToY;

			displayTransform.FromMapPoint(toPoint, out mToX, out mToY);

			/*
			 *计算的为屏幕长度
			 */
			int mX, mY;
			// Distance is the curve's screen length in points scaled by 4/3. size applies the user
			// ratio against a base of 10, and GapCount counts the whole 10-unit pieces that fit.
			double Distance = displayTransform.ToPoints(curve.Length) * 4 / 3D;


			//界面输入的大小度量基准为10*10
			double size = Distance * ratio / 10;
			
			int GapCount=(int)(Distance / 10);

			//画波浪
			double mCurrentX = mFromX;
			double mCurrentY = mFromY;
			IPoint mpt = new PointClass();
			// Samples the curve at fractions i/GapCount and links the samples as separate
			// segments, each its own figure. With Distance 55, GapCount is 5, samples fall at 0.2
			// to 0.8, and the final segment below reaches the end, giving 5 segments. A GapCount
			// of 1 or less skips the loop and leaves one straight segment.
			for (int i = 1; i < GapCount; i++)
			{
				double gap = (double)i / (double)GapCount;
				curve.QueryPoint(esriSegmentExtension.esriNoExtension, gap, true, mpt); //返回地图坐标				

				displayTransform.FromMapPoint(mpt, out mX, out mY);

				System.Drawing.PointF StartPoint = new System.Drawing.PointF((float)mCurrentX, (float)mCurrentY);
				System.Drawing.PointF EndPoint = new System.Drawing.PointF((float)mX, (float)mY);

				gpath2.StartFigure();
				gpath2.AddLine(StartPoint, EndPoint);
				gpath2.CloseFigure();
				mCurrentX = mX;
				mCurrentY = mY;
			}
			System.Drawing.PointF StartPoint2 = new System.Drawing.PointF((float)mCurrentX, (float)mCurrentY);
			System.Drawing.PointF EndPoint2 = new System.Drawing.PointF((float)mToX, (float)mToY);

			gpath2.StartFigure();
			gpath2.AddLine(StartPoint2, EndPoint2);
			gpath2.CloseFigure();
			//获取在线上的一点
			curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true,mpt); //返回地图坐标
			displayTransform.FromMapPoint(mpt,out mX, out mY);

//========开始计算线的斜率 屏幕坐标======
			System.Drawing.PointF firstPt= MapCalculate.QueryPointByGap(curve, 0.49, displayTransform);
			System.Drawing.PointF lastPt = MapCalculate.QueryPointByGap(curve, 0.51, displayTransform);

			// The curve's direction at its middle is taken from the screen points at 0.49 and
			// 0.51, and the tick starts at the midpoint with length size * 2. With ratio 1 and
			// Distance 55, that length is 11.
			double[] tempCoord = ScreenCalculate.GetVertex(firstPt.X, firstPt.Y, lastPt.X, lastPt.Y, mX, mY, size * 2, true);
				
			System.Drawing.PointF sCenterPoint = new System.Drawing.PointF((float)mX, (float)mY);

			System.Drawing.PointF sEndPoint = new System.Drawing.PointF((float)tempCoord[0], (float)tempCoord[1]);

			gpath1.StartFigure();
			gpath1.AddLine(sCenterPoint, sEndPoint);
			gpath1.CloseFigure();


			GraphPart part1 = new GraphPart();
			part1.GPath = gpath1;
			part1.GType = enumGraphType.Line;
			collection.Add(part1);

			GraphPart part2 = new GraphPart();
			part2.GPath = gpath2;
			part2.GType = enumGraphType.Line;
			collection.Add(part2);


			return collection;
		}


		#endregion
	}
}
