/*
 * Builds a double-headed arrow as an ArcGIS polyline or polygon from up to four placed map points
 * plus the current mouse point. The arrow has two curved shafts, each ending in a hollow head, and
 * a curve joining the two heads. DrawDoubleArrow converts the map points to screen pixels and
 * computes every construction point in pixel space, keeping the results in instance fields. It
 * then converts those points back to map coordinates to build Bezier segments and head outlines.
 * DrawGraphics redraws the same fields with GDI+, so it shows whatever the last DrawDoubleArrow
 * call computed.
 */
using System;
using System.Drawing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Point = System.Drawing.Point;
namespace MarkerLib.Classes
{
  public class DoubleArrowClass
  {

    //参数声明
    Point[] m_CtrlPts;//控制结点的屏幕坐标数组

    /// <summary>
    /// Set by CommonFunction.OptionWay from the first three screen points. True takes the branches
    /// marked as right-facing. It flips which perpendicular side each shaft uses and which head end
    /// each curve starts from.
    /// </summary>
    bool m_pWay;
    Pen m_pen;//画笔
    /// <summary>
    /// Only the two-argument constructor sets this, and DrawGraphics draws on it.
    /// </summary>
    Graphics m_Graphics = null;
    #region Change variables
    /// <summary>
    /// Receives the output of CalLinePerpenPoints calls whose result is not kept.
    /// </summary>
    Point onPoint;
    Point[] ctrlpts;
    Point[] cpts;
    /// <summary>
    /// pv is the five-point hollow head at the end of the shaft from point 1 to point 2, and pv2 is
    /// the head for the shaft from point 0 to point 3. Indices 0 and 4 are where the curves attach,
    /// and index 2 anchors the curve that joins the heads.
    /// </summary>
    Point[] pv;
    Point[] pv2;
    /// <summary>
    /// Inner control points of the cubic Bezier that joins the two heads.
    /// </summary>
    Point control1;
    Point control2;
    /// <summary>
    /// Four-point cubic Bezier control arrays for the outline: two outer curves and the curve
    /// between the heads, in cpnt. Which shaft each outer array traces depends on m_pWay.
    /// </summary>
    Point[] lpnt;
    Point[] cpnt;
    Point[] rpnt;
    /// <summary>
    /// Construction points for the shaft from point 1 to point 2. The right* points below serve the
    /// shaft from point 0 to point 3.
    /// </summary>
    Point leftpt0;
    Point leftpt1;
    Point leftpt2;
    Point rightpt0;
    Point rightpt1;
    Point rightpt2;
    /// <summary>
    /// Interpolated samples along a shaft, filled by CalInterPoints and reused for both shafts.
    /// </summary>
    Point[] pts = null;

    #endregion


    #region Constructors
    /// <summary>
    /// Draws in solid red, 3 pixels wide, on the given Graphics. ctrlpts is not allocated here, but
    /// DrawDoubleArrow creates its own.
    /// </summary>
    public DoubleArrowClass(Point[] CtrlPts, Graphics Graphics)
    {

      m_CtrlPts = CtrlPts;
      m_Graphics = Graphics;

      m_pen = new Pen(Color.Red, 3);

      onPoint = new Point();
      cpts = new Point[3];
      pv = new Point[5];
      pv2 = new Point[5];

      control1 = new Point();
      control2 = new Point();
      lpnt = new Point[4];
      cpnt = new Point[4];
      rpnt = new Point[4];
    }
    /// <summary>
    /// Draws in dashed black, 1 pixel wide, and leaves m_Graphics null, so DrawGraphics needs the
    /// other constructor.
    /// </summary>
    public DoubleArrowClass()
    {
      m_pen = new Pen(Color.Black, 1);
      m_pen.DashStyle = DashStyle.Dash;
      m_CtrlPts = new Point[5];
      onPoint = new Point();
      cpts = new Point[3];
      pv = new Point[5];
      pv2 = new Point[5];

      control1 = new Point();
      control2 = new Point();
      ctrlpts = new Point[3];
      lpnt = new Point[4];
      cpnt = new Point[4];
      rpnt = new Point[4];

      leftpt0 = new Point();
      leftpt1 = new Point();
      leftpt2 = new Point();
    }
    #endregion
    /// <summary>
    /// Cached by DrawDoubleArrow. The private converters below read it, so they only work after
    /// that call.
    /// </summary>
    IDisplayTransformation pDisplayTransformation = null;
    /// <summary>
    /// 绘制指针
    /// </summary>
    public IGeometry DrawDoubleArrow(IActiveView pActiveView, IPointCollection pPointCollection, IPoint mousePoint, esriGeometryType pGeoType)
    {
      // pGeo is set only on the one-point path or as the last step. A degenerate layout returns
      // null, and so does a caught exception.
      IGeometry pGeo = null;
      IPolyline pLine = null;
      IPolygon pPolygon = null;
      try
      {
        pDisplayTransformation = pActiveView.ScreenDisplay.DisplayTransformation;
        // Reset to four slots on every call. Slot 3 is the second shaft's tip, which is given,
        // taken from the mouse, or derived.
        m_CtrlPts = new Point[4];
        int x = 0;
        int y = 0;
        double k;  //中线斜率
        // With one point placed, returns a plain rubber-band line from it to the mouse in map
        // units.
        if (pPointCollection.PointCount == 1)
        {
          pLine = new PolylineClass();
          pLine.FromPoint = pPointCollection.get_Point(0);
          pLine.ToPoint = mousePoint;
          pGeo = pLine;
          return pGeo;
        }
        // Two points form the base, and the mouse gives the first tip (slot 2). The second tip
        // (slot 3) is then derived.
        if (pPointCollection.PointCount == 2)
        {

          IPoint pFirstMapPnt = pPointCollection.get_Point(0);
          ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref pFirstMapPnt, ref x, ref y);
          m_CtrlPts[0] = new Point(x, y);//获取第一个点的屏幕坐标
          pFirstMapPnt = pPointCollection.get_Point(1);
          ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref pFirstMapPnt, ref x, ref y);
          m_CtrlPts[1] = new Point(x, y);//获取第二个点的屏幕坐标
          ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref mousePoint, ref x, ref y);
          m_CtrlPts[2] = new Point(x, y);//获取顶点的屏幕坐标

          int nRx = 0;
          int nRy = 0;
          // k is the negative reciprocal of the base slope in pixels. For base points (0,0) and
          // (10,10) the slope is 1, so k = -1. A horizontal base gives -1/0 = -Infinity and
          // identical points give NaN; both return null. A vertical base gives k = -0 and goes on.
          k = -1 / ((double)(m_CtrlPts[1].Y - m_CtrlPts[0].Y) / (double)(m_CtrlPts[1].X - m_CtrlPts[0].X));//中线斜率
          if (double.IsInfinity(k) || double.IsNaN(k))
          {
            return null;
          }
          // The fourth point comes from CommonFunction.LeftPoint, using the base midpoint, point 2
          // and k. The integer midpoint truncates, so (0,0) and (5,3) give (2,1).
          CommonFunction.LeftPoint((m_CtrlPts[0].X + m_CtrlPts[1].X) / 2, (m_CtrlPts[0].Y + m_CtrlPts[1].Y) / 2, m_CtrlPts[2].X, m_CtrlPts[2].Y, k, ref nRx, ref nRy);
          m_pWay = CommonFunction.OptionWay(m_CtrlPts[0].X, m_CtrlPts[0].Y, m_CtrlPts[1].X, m_CtrlPts[1].Y, m_CtrlPts[2].X, m_CtrlPts[2].Y);
          m_CtrlPts[3].X = nRx;
          m_CtrlPts[3].Y = nRy;
        }
        else if (pPointCollection.PointCount == 3)
        {
          // With three points, the mouse is the second tip. A null mouse point derives it exactly
          // as in the two-point case.
          for (int i = 0; i < pPointCollection.PointCount; i++)
          {
            IPoint pFirstMapPnt = pPointCollection.get_Point(i);
            ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref pFirstMapPnt, ref x, ref y);
            m_CtrlPts[i] = new Point(x, y);//获取各点的屏幕坐标
          }
          if (mousePoint == null)
          {
            int nRx = 0;
            int nRy = 0;
            k = -1 / ((double)(m_CtrlPts[1].Y - m_CtrlPts[0].Y) / (double)(m_CtrlPts[1].X - m_CtrlPts[0].X));//中线斜率
            if (double.IsInfinity(k) || double.IsNaN(k))
            {
              return null;
            }
            CommonFunction.LeftPoint((m_CtrlPts[0].X + m_CtrlPts[1].X) / 2, (m_CtrlPts[0].Y + m_CtrlPts[1].Y) / 2, m_CtrlPts[2].X, m_CtrlPts[2].Y, k, ref nRx, ref nRy);
            m_CtrlPts[3].X = nRx;
            m_CtrlPts[3].Y = nRy;
          }
          else
          {
            ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref mousePoint, ref x, ref y);
            m_CtrlPts[3] = new Point(x, y);//获取顶点的屏幕坐标
          }
          m_pWay = CommonFunction.OptionWay(m_CtrlPts[0].X, m_CtrlPts[0].Y, m_CtrlPts[1].X, m_CtrlPts[1].Y, m_CtrlPts[2].X, m_CtrlPts[2].Y);
        }
        else if (pPointCollection.PointCount == 4)
        {
          // With four points, every slot comes straight from the input.
          for (int i = 0; i < pPointCollection.PointCount; i++)
          {
            IPoint pFirstMapPnt = pPointCollection.get_Point(i);
            ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref pFirstMapPnt, ref x, ref y);
            m_CtrlPts[i] = new Point(x, y);//获取各点的屏幕坐标
          }
          m_pWay = CommonFunction.OptionWay(m_CtrlPts[0].X, m_CtrlPts[0].Y, m_CtrlPts[1].X, m_CtrlPts[1].Y, m_CtrlPts[2].X, m_CtrlPts[2].Y);
        }
        // A third point on the second point is rejected before any curve math runs.
        if (m_CtrlPts[2].X == m_CtrlPts[1].X && m_CtrlPts[2].Y == m_CtrlPts[1].Y)
        {
          return null;
        }
        // Pixel length of the first shaft, from point 1 to point 2.
        double len = ArrowCommonClass.Length(m_CtrlPts[1], m_CtrlPts[2]);
        #region Draw
        if (m_pWay) //右向
        {
          // Passes half the shaft length, plus a quarter of it for leftpt0 and a tenth for
          // leftpt1. A 100-pixel shaft gives 50 with 25, and 50 with 10.
          ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[1], m_CtrlPts[2], len / 2, len / 4, ref onPoint, ref leftpt0, true); //计算垂足
          ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[1], m_CtrlPts[2], len / 2, len / 10, ref onPoint, ref leftpt1, true); //计算垂足
        }
        else  //左向
        {
          ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[1], m_CtrlPts[2], len / 2, len / 4, ref onPoint, ref leftpt0, false); //计算垂足
          ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[1], m_CtrlPts[2], len / 2, len / 10, ref onPoint, ref leftpt1, false); //计算垂足
        }
        len = ArrowCommonClass.Length(m_CtrlPts[1], leftpt0);
        // leftpt2 is found on the line from point 1 toward leftpt0 at a third of that distance,
        // with zero offset.
        ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[1], leftpt0, len / 3, 0, ref leftpt2, ref onPoint, true);
        ctrlpts = new Point[3];
        ctrlpts[0] = m_CtrlPts[1];
        ctrlpts[1] = leftpt1;
        ctrlpts[2] = m_CtrlPts[2];
        // If leftpt1 rounds onto point 1, the first leg has no length and null is returned.
        if (ctrlpts[0] == ctrlpts[1])
        {
          return null;
        }
        // The head is anchored at the sample five-sixths along the path, so with 60 samples that
        // is index 50. Its size is the path length / 4.5, so 90 pixels gives 20. The angles are
        // 2π·10/100 (36°), π/2, and half of the first (18°).
        len = ArrowCommonClass.PathLen(ctrlpts);
        ArrowCommonClass.CalInterPoints(ctrlpts, ctrlpts.Length, ref pts);
        ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 5.0 / 6.0)], m_CtrlPts[2], len / 4.5, Math.PI * 2 * 10 / 100, Math.PI / 2, Math.PI * 2 * 10 / 100 / 2, ref pv);
        // If two head vertices coincide, the head is degenerate and null is returned.
        if (pv[2] == pv[4])
        {
          return null;
        }
        // The second shaft, from point 0 to point 3, repeats the first-shaft steps with the side
        // flag inverted.
        len = ArrowCommonClass.Length(m_CtrlPts[0], m_CtrlPts[3]);
        if (m_pWay) //右向
        {
          ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[0], m_CtrlPts[3], len / 2, len / 4, ref onPoint, ref rightpt0, false);
          ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[0], m_CtrlPts[3], len / 2, len / 10, ref onPoint, ref rightpt1, false);
        }
        else  //左向
        {
          ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[0], m_CtrlPts[3], len / 2, len / 4, ref onPoint, ref rightpt0, true);
          ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[0], m_CtrlPts[3], len / 2, len / 10, ref onPoint, ref rightpt1, true);
        }
        len = ArrowCommonClass.Length(m_CtrlPts[0], rightpt0);
        ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[0], rightpt0, len / 3, 0, ref rightpt2, ref onPoint, true);
        // ctrlpts and pts from the first shaft are overwritten here. pv already holds that shaft's
        // result.
        ctrlpts[0] = m_CtrlPts[0];
        ctrlpts[1] = rightpt1;
        ctrlpts[2] = m_CtrlPts[3];
        if (ctrlpts[0] == ctrlpts[1])
        {
          return null;
        }
        len = ArrowCommonClass.PathLen(ctrlpts);
        ArrowCommonClass.CalInterPoints(ctrlpts, ctrlpts.Length, ref pts);
        // Builds the second head into pv2. Unlike pv, it gets no degenerate check.
        ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 5.0 / 6.0)], m_CtrlPts[3], len / 4.5, Math.PI * 2 * 10 / 100, Math.PI / 2, Math.PI * 2 * 10 / 100 / 2, ref pv2);
        // Right-facing extends from each head's index 2 toward an attaching vertex by the first
        // shaft's length. Left-facing uses the other attaching vertex and five times that head
        // edge's length.
        if (m_pWay)
        {
          ArrowCommonClass.CalLinePerpenPoints(pv2[2], pv2[0], ArrowCommonClass.Length(m_CtrlPts[2], m_CtrlPts[1]), 0, ref control1, ref onPoint, false);
          ArrowCommonClass.CalLinePerpenPoints(pv[2], pv[4], ArrowCommonClass.Length(m_CtrlPts[2], m_CtrlPts[1]), 0, ref control2, ref onPoint, false);
        }
        else
        {
          ArrowCommonClass.CalLinePerpenPoints(pv2[2], pv2[4], 5 * ArrowCommonClass.Length(pv2[2], pv2[4]), 0, ref control1, ref onPoint, false);
          ArrowCommonClass.CalLinePerpenPoints(pv[2], pv[0], 5 * ArrowCommonClass.Length(pv[2], pv[0]), 0, ref control2, ref onPoint, false);
        }
        #endregion
        #region new Draw
        // m_CtrlPts always has four slots here, because it is reset to four at the start of the
        // call.
        if (m_CtrlPts.Length == 4)
        {
          // Right-facing traces base point 1, then rpnt to head pv, then cpnt to head pv2, then
          // lpnt back to base point 0. Left-facing mirrors this, starting at base point 0 and
          // ending at base point 1.
          if (m_pWay)//右
          {
            cpnt[0] = pv[4];
            cpnt[1] = control2;
            cpnt[2] = control1;
            cpnt[3] = pv2[0];

            lpnt[0] = pv2[4];//左
            lpnt[1] = rightpt0;
            lpnt[2] = rightpt2;
            lpnt[3] = m_CtrlPts[0];

            rpnt[0] = m_CtrlPts[1];//右
            rpnt[1] = leftpt2;
            rpnt[2] = leftpt0;
            rpnt[3] = pv[0];
          }
          else
          {
            cpnt[0] = pv2[4];
            cpnt[1] = control1;
            cpnt[2] = control2;
            cpnt[3] = pv[0];

            rpnt[0] = m_CtrlPts[0];//左
            rpnt[1] = rightpt2;
            rpnt[2] = rightpt0;
            rpnt[3] = pv2[0];

            lpnt[0] = pv[4];//右
            lpnt[1] = leftpt0;
            lpnt[2] = leftpt2;
            lpnt[3] = m_CtrlPts[1];
          }
          ISegmentCollection pPath = null;
          // Any other pGeoType leaves pPath null.
          if (pGeoType == esriGeometryType.esriGeometryPolygon)
          {
            pPath = (ISegmentCollection)new PolygonClass();
          }
          else if (pGeoType == esriGeometryType.esriGeometryPolyline)
          {
            pPath = (ISegmentCollection)new PolylineClass();
          }

          IPoint[] cPntArr = new IPoint[4];
          IBezierCurveGEN pBezier = new BezierCurveClass();
          // Missing for both the before and after arguments appends each segment at the end.
          object Missing = Type.Missing;
          // Each Bezier's pixel control points go back to map coordinates through pPtToPtArr.
          cPntArr = pPtToPtArr(rpnt);
          pBezier = new BezierCurveClass();
          pBezier.PutCoords(ref cPntArr);
          pPath.AddSegment((ESRI.ArcGIS.Geometry.ISegment)pBezier, ref Missing, ref Missing);
          // The head is appended as a polyline or polygon built from pv, in the same geometry kind
          // as pPath.
          if (m_pWay)
          {
            if (pGeoType == esriGeometryType.esriGeometryPolyline)
            {
              IPolyline pPly = pPtToCol(pv);
              pPath.AddSegmentCollection((ISegmentCollection)pPly);
            }
            else if (pGeoType == esriGeometryType.esriGeometryPolygon)
            {
              IPolygon pGon = pPtToGon(pv);
              pPath.AddSegmentCollection((ISegmentCollection)pGon);
            }
          }
          else
          {
            if (pGeoType == esriGeometryType.esriGeometryPolyline)
            {
              IPolyline pPly = pPtToCol(pv2);
              pPath.AddSegmentCollection((ISegmentCollection)pPly);
            }
            else if (pGeoType == esriGeometryType.esriGeometryPolygon)
            {
              IPolygon pGon = pPtToGon(pv2);
              pPath.AddSegmentCollection((ISegmentCollection)pGon);
            }
          }
          cPntArr = pPtToPtArr(cpnt);
          pBezier = new BezierCurveClass();
          pBezier.PutCoords(ref cPntArr);
          pPath.AddSegment((ESRI.ArcGIS.Geometry.ISegment)pBezier, ref Missing, ref Missing);
          if (m_pWay)
          {
            if (pGeoType == esriGeometryType.esriGeometryPolyline)
            {
              IPolyline pPly = pPtToCol(pv2);
              pPath.AddSegmentCollection((ISegmentCollection)pPly);
            }
            else if (pGeoType == esriGeometryType.esriGeometryPolygon)
            {
              IPolygon pGon = pPtToGon(pv2);
              pPath.AddSegmentCollection((ISegmentCollection)pGon);
            }
          }
          else
          {
            if (pGeoType == esriGeometryType.esriGeometryPolyline)
            {
              IPolyline pPly = pPtToCol(pv);
              pPath.AddSegmentCollection((ISegmentCollection)pPly);
            }
            else if (pGeoType == esriGeometryType.esriGeometryPolygon)
            {
              IPolygon pGon = pPtToGon(pv);
              pPath.AddSegmentCollection((ISegmentCollection)pGon);
            }
          }

          cPntArr = pPtToPtArr(lpnt);
          pBezier = new BezierCurveClass();
          pBezier.PutCoords(ref cPntArr);
          pPath.AddSegment((ESRI.ArcGIS.Geometry.ISegment)pBezier, ref Missing, ref Missing);

          // The polyline result is the open chain, with no segment across the base.
          if (pGeoType == esriGeometryType.esriGeometryPolyline)
          {
            pLine = pPath as IPolyline;
            pGeo = pLine;
          }
          else if (pGeoType == esriGeometryType.esriGeometryPolygon)
          {
            // The polygon is closed with a segment between the base points, running from where the
            // chain ends. Right-facing ends at point 0, so it goes 0→1; left-facing ends at point
            // 1, so it goes 1→0. The new PointClass objects are replaced by the ToMapPoint
            // results.
            IPoint pFrom = new PointClass();
            pFrom = pDisplayTransformation.ToMapPoint(m_CtrlPts[0].X, m_CtrlPts[0].Y);
            IPoint pTo = new PointClass();
            pTo = pDisplayTransformation.ToMapPoint(m_CtrlPts[1].X, m_CtrlPts[1].Y);
            IPolygon pPolygon11 = new PolygonClass();
            if (!m_pWay)
            {
              pPolygon11.FromPoint = pTo;
              pPolygon11.ToPoint = pFrom;
            }
            else
            {
              pPolygon11.FromPoint = pFrom;
              pPolygon11.ToPoint = pTo;
            }
            pPath.AddSegmentCollection((ISegmentCollection)pPolygon11);
            pPolygon = pPath as IPolygon;
            pGeo = pPolygon;
          }
        }
      }
      #endregion
      catch (Exception ex)
      {
        // Any failure shows its stack trace and message in a dialog instead of propagating.
        System.Windows.Forms.MessageBox.Show(ex.StackTrace + ex.Message);
      }

      return pGeo;
    }
    /// <summary>
    /// 绘制图形
    /// </summary>
   
    public void DrawGraphics()
    {
      // Draws in pixels straight from the fields: both heads, then the three curves with the same
      // endpoint pairing as the outline.
      m_Graphics.DrawLines(m_pen, pv);
      m_Graphics.DrawLines(m_pen, pv2);
      if (m_pWay) //右向
      {
        m_Graphics.DrawBezier(m_pen, pv[4], control2, control1, pv2[0]);
        m_Graphics.DrawBezier(m_pen, pv2[4], rightpt0, rightpt2, m_CtrlPts[0]);
        m_Graphics.DrawBezier(m_pen, pv[0], leftpt0, leftpt2, m_CtrlPts[1]);
      }
      else //左向
      {
        m_Graphics.DrawBezier(m_pen, pv[0], control2, control1, pv2[4]);
        m_Graphics.DrawBezier(m_pen, pv2[0], rightpt0, rightpt2, m_CtrlPts[0]);
        m_Graphics.DrawBezier(m_pen, pv[4], leftpt0, leftpt2, m_CtrlPts[1]);
      }
    }


    /// <summary>
    /// Point数组-》IPoint[]
    /// </summary>
    private IPoint[] pPtToPtArr(Point[] pPts)
    {
      // Each point is converted through the cached transformation, and its coordinates are copied
      // into a new PointClass.
      IPoint[] IpPts = new PointClass[pPts.Length];
      object Missing = Type.Missing;
      for (int i = 0; i < pPts.Length; i++)
      {
        IPoint pPt = new PointClass();
        pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
        IpPts[i] = new PointClass();
        IpPts[i].PutCoords(pPt.X, pPt.Y);
      }
      return IpPts;
    }
    /// <summary>
    /// Point数组-》IPolyline
    /// </summary>
    private IPolyline pPtToCol(Point[] pPts)
    {
      // Builds a map-unit polyline through the points in array order.
      IPointCollection pPntCol = new PolylineClass();
      IPolyline pPoly = null;
      object Missing = Type.Missing;
      for (int i = 0; i < pPts.Length; i++)
      {
        IPoint pPt = new PointClass();
        pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
        pPntCol.AddPoint(pPt, ref Missing, ref Missing);
      }
      pPoly = pPntCol as IPolyline;
      return pPoly;
    }
    private IPolygon pPtToGon(Point[] pPts)
    {
      // Same as pPtToCol, but the points go into a polygon.
      IPointCollection pPntCol = new PolygonClass();
      IPolygon pPoly = null;
      object Missing = Type.Missing;
      for (int i = 0; i < pPts.Length; i++)
      {
        IPoint pPt = new PointClass();
        pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
        pPntCol.AddPoint(pPt, ref Missing, ref Missing);
      }
      pPoly = pPntCol as IPolygon;
      return pPoly;
    }
    /// <summary>
    /// Point数组-》IPointCollection
    /// </summary>
    private IPointCollection pPtToCol1(Point[] pPts)
    {
      // Same conversion, collected into a multipoint.
      IPointCollection pPntCol = new MultipointClass();
      object Missing = Type.Missing;
      for (int i = 0; i < pPts.Length; i++)
      {
        IPoint pPt = new PointClass();
        pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
        pPntCol.AddPoint(pPt, ref Missing, ref Missing);
      }
      return pPntCol;
    }

  }
}
