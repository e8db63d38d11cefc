/*
 * Serves as the serializable base for symbol property types: it holds a symbol's control points
 * and settings, and turns ArcObjects geometries into GDI+ paths in screen pixels. Control points
 * are kept twice, as a COM point collection that is not serialized and as an ArrayList of {X, Y}
 * double pairs that is. The ControlPoints setter refills the list, and the ControlPoints2 setter
 * rebuilds the collection only when none exists. Derived types supply the point-count bounds and
 * Calculate, and can override GetGraphParts. The curve helpers convert a curve's length with
 * ToPoints, scale it by 4/3, divide by a step to get a sample count, and query points at equal
 * fractions of the curve.
 */
using System;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using System.Reflection;
using System.Collections;

using System.Drawing;
using System.Drawing.Drawing2D;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public abstract class BaseProperty
    {
        /// <summary>
        /// Passed by reference as the before and after arguments of AddPoint, so each point is
        /// appended at the end of the collection.
        /// </summary>
        protected object C_Nothing = Type.Missing;

        private string m_Category;
        [NonSerialized]
        private IPoint m_CenterPoint;
        [NonSerialized]
        private IPointCollection m_ControlPoints;
        /// <summary>
        /// Starts as esriGeometryNull; the rendezvous-area types pass it on to DrawRendezvousArea.
        /// </summary>
        private ESRI.ArcGIS.Geometry.esriGeometryType m_GeoType = esriGeometryType.esriGeometryNull;
        private ArrayList m_List;
        private string m_Name;
        private bool m_Smooth = false;
        private string m_SymbolID;
        [NonSerialized]
        private IPointCollection m_NodePoints;
        [NonSerialized]
        private IPoint m_RotetePoint;
        /// <summary>
        /// Serializable copy of the control points, one double[2] of {X, Y} per point, in
        /// collection order.
        /// </summary>
        private ArrayList m_ControlPoints2;

        protected BaseProperty()
        {
            m_List = new ArrayList();
        }

        /// <summary>
        /// Setting a collection also rebuilds ControlPoints2 from it; the value must not be null,
        /// because PointCount is read at once.
        /// </summary>
        public IPointCollection ControlPoints
        {
            get { return m_ControlPoints; }
            set
            {
                m_ControlPoints = value;
                m_ControlPoints2 = new ArrayList(); //图标缩放后，ESRI储存在MultiPoint中的节点坐标未同步移动。
                IPoint p = new PointClass();        //故创建以double[],的节点坐标列表来保存节点坐标
                // One scratch point receives each QueryPoint result, and a fresh double[2] per
                // entry keeps the list independent of it.
                for (int i = 0; i < m_ControlPoints.PointCount; i++)
                {
                    double[] temppoint = new double[2];
                    m_ControlPoints.QueryPoint(i, p);
                    temppoint[0] = p.X;
                    temppoint[1] = p.Y;
                    m_ControlPoints2.Add(temppoint);
                }
            }
        }

        #region 根据属性ControlPoints2设置属性ControlPoints,此属性使用List<array>类型而非原先的IPointCollection类型，以方便序列化
        /// <summary>
        /// Replacing the list rebuilds ControlPoints only when no collection exists yet; an
        /// existing collection is left as it is and can then differ from the new list.
        /// </summary>
        public ArrayList ControlPoints2
        {
            get { return m_ControlPoints2; }
            set
            {
                m_ControlPoints2 = value;
                if (m_ControlPoints == null)
                {
                    m_ControlPoints = new MultipointClass();
                    for (int i = 0; i < m_ControlPoints2.Count; i++)
                    {
                        IPoint p = new PointClass();
                        // Each entry must be a double[] with X at index 0 and Y at index 1; any
                        // other element type throws InvalidCastException.
                        p.X = ((double[])m_ControlPoints2[i])[0];
                        p.Y = ((double[])m_ControlPoints2[i])[1];
                        m_ControlPoints.AddPoint(p, ref C_Nothing, ref C_Nothing);
                    }
                }
            }
        }
        #endregion

        public IPointCollection NodePoints
        {
            get { return m_NodePoints; }
            set { m_NodePoints = value; }
        }

        public ArrayList list
        {
            get { return m_List; }
            set { m_List = value; }
        }

        public IPoint RotetePoint
        {
            get { return m_RotetePoint; }
            set { m_RotetePoint = value; }
        }

        public IPoint CenterPoint
        {
            get { return m_CenterPoint; }
            set { m_CenterPoint = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string SymbolID
        {
            get { return m_SymbolID; }
            set { m_SymbolID = value; }
        }

        public esriGeometryType GeoType
        {
            get { return m_GeoType; }
            set { m_GeoType = value; }
        }

        public bool Smooth
        {
            get { return m_Smooth; }
            set { m_Smooth = value; }
        }

        public string Category
        {
            get { return m_Category; }
            set { m_Category = value; }
        }

        #region  抽象方法
        /// <summary>
        /// Derived types give their accepted number of control points, e.g. 2 to 10 for the
        /// pipe-laying line and 2 to 3 for the rendezvous areas.
        /// </summary>
        public abstract int MinPointCount
        {
            get;
        }
        public abstract int MaxPointCount
        {
            get;
        }

        public abstract IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint);
        #endregion


        /// <summary>
        /// This and the virtual methods below return null unless a derived type overrides them, so
        /// callers must handle null.
        /// </summary>
        public virtual IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        { return null; }

        #region  基类多态方法
        public virtual GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans)
        { return null; }

        public virtual GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        { return null; }

        public virtual IPointCollection GetControlPoint(IGeometry geometry)
        { return null; }
        #endregion
        /// <summary>
        /// 克隆方法
        /// </summary>
        /// <returns></returns>
        public BaseProperty Clone()
        {
            // Creates an object of the same runtime type by reflection, which needs a public
            // parameterless constructor and the type in this assembly; if CreateInstance finds no
            // type it returns null, the next line throws, and the catch returns null.
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string typeName = this.GetType().FullName;
                BaseProperty pBP = assembly.CreateInstance(typeName) as BaseProperty;
                // Only GeoType, Smooth, Name, SymbolID and the control points are carried over;
                // Category, list, NodePoints, CenterPoint and RotetePoint keep a fresh instance's
                // values.
                pBP.GeoType = m_GeoType;
                pBP.Smooth = m_Smooth;
                pBP.Name = m_Name;
                pBP.SymbolID = m_SymbolID;
                if (m_ControlPoints != null)
                {
                    // The clone receives the same point collection object, so edits made through
                    // either are seen by both; the setter still gives the clone its own
                    // ControlPoints2 list.
                    pBP.ControlPoints = m_ControlPoints;
                }
                return pBP;
            }
            catch (Exception e)
            {
                // Exceptions are only written to the console, so callers must test the result for
                // null.
                System.Console.WriteLine(e.Message + "\r\n" + e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 获取多段线绘制Path,用于绘制循线的几类符号的绘制，之所以将循线绘制函数多拆分出个函数，
        /// 是因为目前sy文件中存储的数据除了部队机动可以记录小数点后的十几位数据外，其他小数据数据
        /// 数据都是小数点后4位，这样导致缩放因子参数传入到ISegment.QueryPoint函数中后，返回的节点坐标
        /// 值相同，所以改用此方法。如果有一天存储到sy文件中的数据都是高精度的了，则这样拆分就没必要了
        /// </summary>
        /// <param name="segcoll"></param>
        /// <param name="screenTrans"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public GraphicsPath GetPolylinePath(ISegmentCollection segcoll, IDisplayTransformation screenTrans, float length)
        {
            // Converts a chain of segments into one open figure of straight lines; segment 0 must
            // be an ILine, which GetLinePath checks before calling.
            int ftX, ftY;
            GraphicsPath path = new GraphicsPath();

            ILine tmpLine = segcoll.get_Segment(0) as ILine;
            // One slot for the first start plus one per segment end: for 3 segments the array
            // holds from0, to0, to1, to2, so the chain is taken as contiguous and any later curved
            // segment becomes a straight chord.
            PointF[] graphicPoints = new PointF[segcoll.SegmentCount + 1];
            screenTrans.FromMapPoint(tmpLine.FromPoint, out ftX, out ftY);
            graphicPoints[0] = new PointF((float)ftX, (float)ftY);
            screenTrans.FromMapPoint(tmpLine.ToPoint, out ftX, out ftY);
            graphicPoints[1] = new PointF((float)ftX, (float)ftY);
            //如果是两个以上的节点
            for (int i = 1; i < segcoll.SegmentCount; i++)
            {
                ISegment tmpSeg = segcoll.get_Segment(i);
                screenTrans.FromMapPoint(tmpSeg.ToPoint, out ftX, out ftY);
                graphicPoints[i + 1] = new PointF((float)ftX, (float)ftY);
            }
            path.StartFigure();
            path.AddLines(graphicPoints);
            return path;
        }

        public GraphicsPath GetCurvePath(ICurve curve, IDisplayTransformation screenTrans, float length)
        {
            // Any step below 1 other than 0 becomes 1, e.g. 0.5 or -3 turn into 1.
            if (length != 0 && length < 1)
                length = 1;
            GraphicsPath path = new GraphicsPath();
            IPoint pStartPoint = curve.FromPoint;
            IPoint pEndPoint = curve.ToPoint;

            int sX, sY;
            screenTrans.FromMapPoint(pStartPoint, out sX, out sY);

            int eX, eY;
            screenTrans.FromMapPoint(pEndPoint, out eX, out eY);

            int pointX, pointY;
            // For example, a scaled length of 30 with step 10 gives count 3 and samples at
            // fractions 0, 1/3 and 2/3.
            double segLength = screenTrans.ToPoints(curve.Length) * 4.0 / 3.0;
            double radians;
            int count = (int)(segLength / length);

            double sppX = sX, sppY = sY;

            // Each sample becomes its own two-point figure from the previous one; the first, at
            // fraction 0, is a zero-length line at the start. With count 0 the loop is skipped and
            // only the chord from start to end remains.
            for (int i = 0; i < count; i++)
            {
                radians = (double)i / (double)count;
                IPoint pt = new PointClass();
                // The argument true makes the distance a fraction of the curve length rather than
                // a map distance.
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, radians, true, pt);
                screenTrans.FromMapPoint(pt, out pointX, out pointY);

                PointF p1 = new PointF((float)sppX, (float)sppY);
                PointF p2 = new PointF((float)pointX, (float)pointY);
                path.StartFigure();
                path.AddLine(p1, p2);
                path.CloseFigure();

                sppX = pointX;
                sppY = pointY;
            }

            // The last figure joins the final sample to the true end point, which the loop never
            // reaches because fractions stay below 1.
            PointF p3 = new PointF((float)sppX, (float)sppY);
            PointF p4 = new PointF((float)eX, (float)eY);
            path.StartFigure();
            path.AddLine(p3, p4);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// 获取线Path
        /// </summary>
        /// <param name="geometry">几何图形</param>
        /// <param name="screenTrans">屏幕显示变换接口</param>
        /// <param name="length">长度系数</param>
        /// <returns></returns>
        public GraphicsPath GetLinePath(IGeometry geometry, IDisplayTransformation screenTrans, float length)
        {
            // Same clamp as GetCurvePath; a length of exactly 0 is kept because it selects
            // straight segments below.
            if (length != 0 && length < 1)
                length = 1;
            GraphicsPath path = null;
            IGeometryCollection geoCollCur = geometry as IGeometryCollection;
            ISegmentCollection seg = geometry as ISegmentCollection;
            // The first segment picks the method: if it is straight, the whole geometry goes
            // through GetPolylinePath, so later curves there are drawn as chords.
            ILine ll = seg.get_Segment(0) as ILine;
            if (ll != null)
            {
                path = GetPolylinePath(seg, screenTrans, length);
            }
            else
            {
                // A single part whose first segment is curved is sampled as one curve; if that
                // part is not an ICurve, path stays null and null is returned.
                if (geoCollCur.GeometryCount == 1)
                {
                    ICurve tmpCurve = geoCollCur.get_Geometry(0) as ICurve;
                    if (tmpCurve != null)
                        path = GetCurvePath(tmpCurve, screenTrans, length);
                }
                else
                {
                    path = new GraphicsPath();
                    IPoint first = (geometry as IPointCollection).get_Point(0);
                    int beginx, beginy;
                    screenTrans.FromMapPoint(first, out beginx, out beginy);
                    path.StartFigure();

                    int endx, endy;
                    ISegmentCollection geoSegCur = geometry as ISegmentCollection;
                    for (int j = 0; j < geoSegCur.SegmentCount; j++)
                    {
                        ISegment tmpSegment = geoSegCur.get_Segment(j);
                        if (length == 0)
                        {
                            int fromx, fromy;
                            screenTrans.FromMapPoint(tmpSegment.FromPoint, out fromx, out fromy);
                            // With length 0, a segment whose start lands on another pixel than the
                            // previous end begins a new figure, so separate parts are not joined;
                            // junctions that round to the same pixel stay connected.
                            if (fromx != beginx || fromy != beginy)
                            {
                                path.StartFigure();
                                beginx = fromx;
                                beginy = fromy;
                            }
                            IPoint point = tmpSegment.ToPoint;
                            screenTrans.FromMapPoint(point, out endx, out endy);
                            path.AddLine(beginx, beginy, endx, endy);

                            beginx = endx;
                            beginy = endy;
                        }
                        else
                        {
                            // With a step, each segment is sampled on its own and its figures are
                            // appended without being connected to the previous figure.
                            path.AddPath(GetCurvePath(tmpSegment, screenTrans, length), false);
                        }
                    }
                    if (length != 0)
                        path.CloseFigure();
                }
            }
            return path;
        }

        /// <summary>
        /// 获取面Path
        /// </summary>
        /// <param name="geometry">几何图形</param>
        /// <param name="screenTrans">屏幕显示变换接口</param>
        /// <param name="length">长度系数</param>
        /// <returns></returns>
        public GraphicsPath GetFillPath(IGeometry geometry, IDisplayTransformation screenTrans, float length)
        {
            // Builds one closed outline for filling, starting at point 0 and adding each segment
            // either as a straight line to its end or, with a step, as its sampled points.
            if (length != 0 && length < 1)
                length = 1;
            ISegmentCollection seg = geometry as ISegmentCollection;

            GraphicsPath path = new GraphicsPath();
            IPoint first = (geometry as IPointCollection).get_Point(0);
            int beginx, beginy;
            screenTrans.FromMapPoint(first, out beginx, out beginy);
            path.StartFigure();

            int endx, endy;
            for (int i = 0; i < seg.SegmentCount; i++)
            {
                ISegment tmpSegment = seg.get_Segment(i);
                if (length == 0)
                {
                    IPoint point = tmpSegment.ToPoint;
                    screenTrans.FromMapPoint(point, out endx, out endy);
                    path.AddLine(beginx, beginy, endx, endy);

                    beginx = endx;
                    beginy = endy;
                }
                else
                {
                    // PathPoints lists the sampled figures' points in order (start, start, start,
                    // s1, s1, s2, ...), so AddLines joins them into one continuous run in the
                    // current figure.
                    path.AddLines(GetCurvePath(tmpSegment, screenTrans, length).PathPoints);
                }
            }
            // Closing joins the last point back to point 0 so the outline can be filled.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// GetCurveLinePart and GetLinePart wrap their path in a GraphPart tagged Line, GetFillPart
        /// in one tagged Fill.
        /// </summary>
        public GraphPart GetCurveLinePart(ICurve curve, IDisplayTransformation screenTrans, float length)
        {
            GraphicsPath path = GetCurvePath(curve, screenTrans, length);
            GraphPart currPart = new GraphPart();
            currPart.GPath = path;
            currPart.GType = enumGraphType.Line;
            return currPart;
        }

        public GraphPart GetLinePart(IGeometry geometry, IDisplayTransformation screenTrans, float length)
        {
            GraphicsPath path = GetLinePath(geometry, screenTrans, length);
            GraphPart currPart = new GraphPart();
            currPart.GPath = path;
            currPart.GType = enumGraphType.Line;
            return currPart;
        }

        public GraphPart GetFillPart(IGeometry geometry, IDisplayTransformation screenTrans, float length)
        {
            GraphicsPath path = GetFillPath(geometry, screenTrans, length);
            GraphPart currPart = new GraphPart();
            currPart.GPath = path;
            currPart.GType = enumGraphType.Fill;
            return currPart;
        }

        /// <summary>
        /// Flattens the segments into screen points in order: straight segments add both ends, so
        /// shared vertices appear twice, and curves add GetCurvePt samples without their end point.
        /// </summary>
        public System.Drawing.Point[] GetGeometryPt(IGeometry geometry, IDisplayTransformation screenTrans)
        {
            ISegmentCollection SegmentCol = geometry as ISegmentCollection;
            ArrayList ptList = new ArrayList();
            System.Drawing.Point[] pArr;
            for (int i = 0; i < SegmentCol.SegmentCount; i++)
            {
                ISegment segmentCol = SegmentCol.get_Segment(i);
                if (segmentCol is ILine)
                {
                    pArr = GetLinePt(segmentCol as ILine, screenTrans);
                    for (int j = 0; j < pArr.Length; j++)
                    {
                        ptList.Add(pArr[j]);
                    }

                }
                else if (segmentCol != null)
                {
                    pArr = GetCurvePt(segmentCol, screenTrans);
                    for (int j = 0; j < pArr.Length; j++)
                    {
                        ptList.Add(pArr[j]);
                    }
                }
            }
            pArr = new System.Drawing.Point[ptList.Count];
            for (int i = 0; i < ptList.Count; i++)
            {
                pArr[i].X = ((System.Drawing.Point)ptList[i]).X;
                pArr[i].Y = ((System.Drawing.Point)ptList[i]).Y;
            }
            return pArr;
        }
        /// <summary>
        /// 获取地图直线上的点在屏幕上的点
        /// </summary>
        /// <param name="line"></param>
        /// <param name="displayTrans"></param>
        /// <returns></returns>
        public System.Drawing.Point[] GetLinePt(ILine line, IDisplayTransformation displayTrans)
        {
            System.Drawing.Point[] pArr = new System.Drawing.Point[2];
            IPoint fromPoint = line.FromPoint;
            IPoint toPoint = line.ToPoint;

            int sX, sY;
            displayTrans.FromMapPoint(fromPoint, out sX, out sY);

            int eX, eY;
            displayTrans.FromMapPoint(toPoint, out eX, out eY);

            pArr[0].X = sX;
            pArr[0].Y = sY;

            pArr[1].X = eX;
            pArr[1].Y = eY;
            return pArr;
        }
        /// <summary>
        /// 获取地图曲线上的点在屏幕上的点
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="displaytrans"></param>
        /// <returns></returns>
        public System.Drawing.Point[] GetCurvePt(ICurve curve, IDisplayTransformation displaytrans)
        {
            IPoint pStartPoint = curve.FromPoint;
            IPoint pEndPoint = curve.ToPoint;

            int sX, sY;
            displaytrans.FromMapPoint(pStartPoint, out sX, out sY);

            int eX, eY;
            displaytrans.FromMapPoint(pEndPoint, out eX, out eY);

            int pointX, pointY;
            // Unlike GetCurvePath the step is fixed at 3 and the end point is left out; a scaled
            // length of 10 gives 3 points at fractions 0, 1/3 and 2/3, and one under 3 gives an
            // empty array.
            double segLength = displaytrans.ToPoints(curve.Length) * 4.0 / 3.0;
            double radians;
            int count = (int)(segLength / 3);
            System.Drawing.Point[] pArr = new System.Drawing.Point[count];
            for (int i = 0; i < count; i++)
            {
                radians = (double)i / (double)count;
                IPoint pt = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, radians, true, pt);
                displaytrans.FromMapPoint(pt, out pointX, out pointY);
                pArr[i].X = pointX;
                pArr[i].Y = pointY;
            }
            return pArr;
        }

        /// <summary>
        /// The rectangle is anchored at the screen position of the envelope's UpperLeft; Abs keeps
        /// width and height positive whichever way the screen axes run.
        /// </summary>
        public Rectangle GetLineRectangle(IGeometry geometry, IDisplayTransformation screenTrans)
        {
            IEnvelope envelope = geometry.Envelope;
            int xLeft, yleft;
            screenTrans.FromMapPoint(envelope.UpperLeft, out xLeft, out yleft);

            int xRight, yrigth;
            screenTrans.FromMapPoint(envelope.LowerRight, out xRight, out yrigth);
            return new Rectangle(xLeft, yleft, Math.Abs(xRight - xLeft), Math.Abs(yrigth - yleft));
        }
    }
}
