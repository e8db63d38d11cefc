/*
 * Builds a multi-headed arrow shape for an ArcGIS map from clicked control points. DrawMultiArrow
 * converts the points, and an optional mouse point, to screen pixels and splits them into up to
 * three paths of at most three points. It computes a hollow arrowhead for each path and Bezier
 * edges that join the tails and heads, then converts everything back to map coordinates as one
 * polygon or polyline. The display transformation that DrawMultiArrow stores in a field is what
 * pPtToPtArr, pPtToCol and pPtToGon use, so those helpers only work after that call has set it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using System.Drawing;

namespace MarkerLib.Classes
{
    /// <summary>
    /// Every intermediate point of a drawing call is kept in instance fields rather than locals, so
    /// each DrawMultiArrow call overwrites the results of the previous one.
    /// </summary>
    public class MultiArrowClass
    {
        private Pen m_pen;
        private Point leftPoint;
        private Point rightPoint;
        private Point leftmidPoint;
        private Point rightmidPoint;
        private Point point;
        private Point control1;
        private Point control2;
        private Point control3;
        private Point control4;

        /// <summary>
        /// Pixel copies of the input points, rebuilt on each call. For counts 2, 5 and 8 with no
        /// mouse point, the last entry is replaced by a midpoint.
        /// </summary>
        private Point[] m_CtrlPts = null;
        private Graphics m_Graphics = null;

        private  Point[] ChangeCood = null;
        /// <summary>
        /// Five-point hollow arrowheads for the first, middle and third path. Entries 0 and 4 are
        /// where body curves attach, and the edges from entry 2 to them orient the joining curves.
        /// </summary>
        private Point[] pv = null;
        private Point[] pv1 = null;
        private Point[] pv2= null;

        //原始坐标点
        private Point[] intCood = new Point[3];
        /// <summary>
        /// Second and third paths of two or three pixel points each; null when the input has too
        /// few points for them.
        /// </summary>
        private Point[] intCood1 = null;
        private Point[] intCood2 = null;

        /// <summary>
        /// Per side: head attach point, waist point and tail point, checked for coincident
        /// neighbours. They are allocated only in the constructors, and DrawMultiArrow writes into
        /// them by index.
        /// </summary>
        private Point[] lPts = null;
        private Point[] rPts = null;
        private Point[] pts = null;
        /// <summary>
        /// Four-point Bezier control sets. Slots 0 and 1 are the outer side edges, and slots 2 and
        /// 3 are the curves joining neighbouring arrowheads; slots 2 and 3 stay null unless built.
        /// </summary>
        private Point[][] DouArrP = new Point[4][]; 
        /// <summary>
        /// Set at the start of DrawMultiArrow and reused by the private converters to turn pixels
        /// back into map coordinates.
        /// </summary>
        private IDisplayTransformation pDisplayTransformation = null;

        /// <summary>
        /// Stores the graphics object and a red 3-pixel pen, then allocates the fixed-size arrays
        /// that DrawMultiArrow fills by index.
        /// </summary>
        public MultiArrowClass(Graphics Graphics)
        {
            m_Graphics = Graphics;
            m_pen = new Pen(Color.Red, 3);
            pv = new Point[5];
            pv1 = new Point[5];
            pv2 = new Point[5];
            leftPoint = new Point();
            rightPoint = new Point();
            leftmidPoint = new Point();
            rightmidPoint = new Point();
            point = new Point();
            control1 = new Point();
            control2 = new Point();
            control3 = new Point();
            control4 = new Point();
            lPts = new Point[3];
            rPts = new Point[3];
        }

        /// <summary>
        /// Allocates the same arrays but leaves m_Graphics null and m_pen unset.
        /// </summary>
        public MultiArrowClass()
        {
            pv = new Point[5];
            pv1 = new Point[5];
            pv2 = new Point[5];
            leftPoint = new Point();
            rightPoint = new Point();
            leftmidPoint = new Point();
            rightmidPoint = new Point();
            point = new Point();
            control1 = new Point();
            control2 = new Point();
            control3 = new Point();
            control4 = new Point();
            lPts = new Point[3];
            rPts = new Point[3];
        }

        /// <summary>
        /// Returns the arrow as a polygon or polyline in map coordinates. It returns null when an
        /// arrowhead edge or side point collapses to zero length, and also after any exception,
        /// which is shown in a message box.
        /// </summary>
        public IGeometry DrawMultiArrow(IActiveView pActiveView, IPointCollection pPointCollection, IPoint mousePoint, esriGeometryType pGeoType)
        {
            IGeometry pGeometry = null;

            
            try
            {
                double douLen1 = 0;
                double douLen2 = 0;
                double douLen3 = 0;

                int intQuotient;
                int intRemainder;
                bool bolIsRightSide = true;
                bool bolIsLeftSide = true;
                bool bolIsMidSide = true;

                int intPX = 0;
                int intPY = 0;

                // The helper converters below depend on this field being set before they run.
                pDisplayTransformation = pActiveView.ScreenDisplay.DisplayTransformation;
                m_CtrlPts = new Point[pPointCollection.PointCount];
                for (int i = 0; i < pPointCollection.PointCount; i++)
                {
                    IPoint pPoint = pPointCollection.get_Point(i);

                   
                    // FromMapPoint writes the pixel coordinates back through intPX and intPY.
                    ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref pPoint, ref intPX, ref intPY);
                    m_CtrlPts[i] = new Point(intPX, intPY);
                }
                Point mouseXY = new Point();
                // A given mouse point becomes the provisional end of the last path.
                if (mousePoint != null)
                {
                    ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref mousePoint, ref intPX, ref intPY);
                    mouseXY = new Point(intPX, intPY);
                }
                else
                {
                    // With no mouse point, counts 2, 5 and 8 leave the last path with two points.
                    // The last point becomes the tip and an integer midpoint fills the middle
                    // slot. For (0,0),(10,20): mouseXY = (10,20) and m_CtrlPts[1] = (5,10).
                    // Division truncates, so (0,0),(5,7) gives (2,3).
                    if (m_CtrlPts.Length == 2)
                    {
                        m_CtrlPts[0] = m_CtrlPts[0];
                        mouseXY = m_CtrlPts[1];
                        m_CtrlPts[1].X = (m_CtrlPts[0].X + m_CtrlPts[1].X) / 2;
                        m_CtrlPts[1].Y = (m_CtrlPts[0].Y + m_CtrlPts[1].Y) / 2;
                    }
                    else if (m_CtrlPts.Length == 5)
                    {
                        m_CtrlPts[3] = m_CtrlPts[3];
                        mouseXY = m_CtrlPts[4];
                        m_CtrlPts[4].X = (m_CtrlPts[3].X + m_CtrlPts[4].X) / 2;
                        m_CtrlPts[4].Y = (m_CtrlPts[3].Y + m_CtrlPts[4].Y) / 2;
                    }
                    else if (m_CtrlPts.Length == 8)
                    {
                        m_CtrlPts[6] = m_CtrlPts[6];
                        mouseXY = m_CtrlPts[7];
                        m_CtrlPts[7].X = (m_CtrlPts[6].X + m_CtrlPts[7].X) / 2;
                        m_CtrlPts[7].Y = (m_CtrlPts[6].Y + m_CtrlPts[7].Y) / 2;
                    }
                }
                //循环次数
                Math.DivRem(m_CtrlPts.Length, 3, out intRemainder);
                if (intRemainder != 0)
                {
                    intQuotient = m_CtrlPts.Length / 3 + 1;
                }
                else
                {
                    intQuotient = m_CtrlPts.Length / 3;
                }
                // The reset keeps paths from an earlier call from reaching the null tests below.
                // Counts outside 1 to 9 match no case and leave intCood as three (0,0) points with
                // intCood1 and intCood2 null.
                intCood = new Point[3]; intCood1 = null; intCood2 = null; DouArrP = new Point[4][];
                //根据点的个数初始化intCood
                switch (m_CtrlPts.Length)
                {
                    // A single point gives the path start, the integer midpoint and the mouse
                    // point.
                    case 1: intCood = new Point[3]; intCood[0] = m_CtrlPts[0]; intCood[2] = mouseXY; intCood[1].X = (intCood[0].X + intCood[2].X) / 2; intCood[1].Y = (intCood[0].Y + intCood[2].Y) / 2; break;
                    case 2: intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[1]; intCood[2] = mouseXY; break;
                    case 3: intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[1]; intCood[2] = m_CtrlPts[2];
                        // A duplicated first point shrinks the path to its first and last points,
                        // so it has no zero-length first segment.
                        if (intCood[0] == intCood[1]) { intCood = new Point[2]; intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[2]; }
                        break;
                    // With a mouse point, the fourth point starts a second path that is completed
                    // the same way as case 1. Without one, the fourth point is ignored and only
                    // the first path is built.
                    case 4: if (mousePoint != null)
                        {
                            intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[1]; intCood[2] = m_CtrlPts[2];
                            intCood1 = new Point[3]; intCood1[0] = m_CtrlPts[3]; intCood1[2] = mouseXY; intCood1[1].X = (intCood1[0].X + intCood1[2].X) / 2; intCood1[1].Y = (intCood1[0].Y + intCood1[2].Y) / 2;
                        }
                        else
                        {
                            intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[1]; intCood[2] = m_CtrlPts[2];
                            if (intCood[0] == intCood[1]) { intCood = new Point[2]; intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[2]; }
                        }
                        break;
                    // Each full group of three points fills one path, and the mouse point
                    // completes a path that holds only two.
                    case 5: intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[1]; intCood[2] = m_CtrlPts[2]; intCood1 = new Point[3]; intCood1[0] = m_CtrlPts[3]; intCood1[1] = m_CtrlPts[4]; intCood1[2] = mouseXY; break;
                    case 6: intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[1]; intCood[2] = m_CtrlPts[2]; intCood1 = new Point[3]; intCood1[0] = m_CtrlPts[3]; intCood1[1] = m_CtrlPts[4]; intCood1[2] = m_CtrlPts[5];
                        if (intCood1[0] == intCood1[1]) { intCood1 = new Point[2]; intCood1[0] = m_CtrlPts[3]; intCood1[1] = m_CtrlPts[5]; }
                        break;
                    case 7: if (mousePoint != null)
                        {
                            intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[1]; intCood[2] = m_CtrlPts[2];
                            intCood1 = new Point[3]; intCood1[0] = m_CtrlPts[3]; intCood1[1] = m_CtrlPts[4]; intCood1[2] = m_CtrlPts[5]; intCood2 = new Point[3]; intCood2[0] = m_CtrlPts[6]; intCood2[2] = mouseXY; intCood2[1].X = (intCood2[0].X + intCood2[2].X) / 2; intCood2[1].Y = (intCood2[0].Y + intCood2[2].Y) / 2;
                        }
                        else
                        {
                            intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[1]; intCood[2] = m_CtrlPts[2]; intCood1 = new Point[3]; intCood1[0] = m_CtrlPts[3]; intCood1[1] = m_CtrlPts[4]; intCood1[2] = m_CtrlPts[5];
                            if (intCood1[0] == intCood1[1]) { intCood1 = new Point[2]; intCood1[0] = m_CtrlPts[3]; intCood1[1] = m_CtrlPts[5]; }
                        }
                        break;
                    case 8: intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[1]; intCood[2] = m_CtrlPts[2]; intCood1 = new Point[3]; intCood1[0] = m_CtrlPts[3]; intCood1[1] = m_CtrlPts[4]; intCood1[2] = m_CtrlPts[5]; intCood2 = new Point[3]; intCood2[0] = m_CtrlPts[6]; intCood2[1] = m_CtrlPts[7]; intCood2[2] = mouseXY; break;
                    case 9: intCood[0] = m_CtrlPts[0]; intCood[1] = m_CtrlPts[1]; intCood[2] = m_CtrlPts[2]; intCood1 = new Point[3]; intCood1[0] = m_CtrlPts[3]; intCood1[1] = m_CtrlPts[4]; intCood1[2] = m_CtrlPts[5]; intCood2 = new Point[3]; intCood2[0] = m_CtrlPts[6]; intCood2[1] = m_CtrlPts[7]; intCood2[2] = m_CtrlPts[8];
                        if (intCood2[0] == intCood2[1]) { intCood2 = new Point[2]; intCood2[0] = m_CtrlPts[6]; intCood2[1] = m_CtrlPts[8]; }
                        break;
                }

                //各个向量的方向
                if (intCood2 != null)
                {
                    // Three side tests from CommonFunction.OptionWay. The first two check where
                    // the starts of the second and third paths lie against the line through the
                    // first path's first two points; the third checks the third path's start
                    // against the second path's first segment.
                    bolIsRightSide = CommonFunction.OptionWay(intCood[0].X, intCood[0].Y, intCood[1].X, intCood[1].Y, intCood1[0].X, intCood1[0].Y);
                    bolIsLeftSide = CommonFunction.OptionWay(intCood[0].X, intCood[0].Y, intCood[1].X, intCood[1].Y, intCood2[0].X, intCood2[0].Y);
                    bolIsMidSide = CommonFunction.OptionWay(intCood1[0].X, intCood1[0].Y, intCood1[1].X, intCood1[1].Y, intCood2[0].X, intCood2[0].Y);
                    // The swaps reorder the paths so that intCood and intCood2 act as the two
                    // outer paths, which supply the tail points, and intCood1 as the middle one,
                    // which only gets a head. Combinations not listed keep the input order.
                    if (!bolIsRightSide )
                    {
                        if (bolIsLeftSide  && bolIsMidSide)
                        {
                            // The two swaps chain through ChangeCood, so their order matters. The
                            // net result is (old third, old first, old second).
                            ChangeCood = intCood; intCood = intCood2; intCood2 = ChangeCood;
                            ChangeCood = intCood1; intCood1 = intCood2; intCood2 = ChangeCood;
                        }
                        else if (!bolIsLeftSide  && bolIsMidSide)
                        {
                            ChangeCood = intCood1; intCood1 = intCood2; intCood2 = ChangeCood;
                            
                        }
                        else if (!bolIsLeftSide  && !bolIsMidSide)
                        {
                        }
                    }
                    else
                    {
                        if (bolIsLeftSide && bolIsMidSide)
                        {
                            // Exchanges the first and third paths and leaves the middle in place.
                            ChangeCood = intCood; intCood = intCood2; intCood2 = ChangeCood;
                        }
                        else if (bolIsLeftSide && !bolIsMidSide)
                        {
                            // Chained swaps giving (old second, old third, old first).
                            ChangeCood = intCood; intCood = intCood1; intCood1 = ChangeCood;
                            ChangeCood = intCood1; intCood1 = intCood2; intCood2 = ChangeCood;
                        }
                        else if (!bolIsLeftSide && !bolIsMidSide)
                        {
                            // Exchanges only the first two paths.
                            ChangeCood = intCood; intCood = intCood1; intCood1 = ChangeCood;
                        }
                    }
                    pv2= new Point[5];
                    // CalInterPoints fills pts along the path. The head is aimed from the entry at
                    // index (int)(pts.Length*5/6) to the path's last point (60 points gives index
                    // 50), and the head size is one fifth of the path length.
                    ArrowCommonClass.CalInterPoints(intCood, intCood.Length, ref pts);
                    //第一个箭头的长度
                    douLen1 = ArrowCommonClass.PathLen(intCood);
                    ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 5.0 / 6.0)], intCood[intCood.Length - 1], douLen1 / 5, Math.PI / 5, Math.PI / 2, 1 * Math.PI / 10.0, ref pv);

                    ArrowCommonClass.CalInterPoints(intCood2, intCood2.Length, ref pts);

                    douLen3 = ArrowCommonClass.PathLen(intCood2);
                    ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 5.0 / 6.0)], intCood2[intCood2.Length - 1], douLen3 / 5, Math.PI / 5, Math.PI / 2, 1 * Math.PI / 10.0, ref pv2);

                    ArrowCommonClass.CalInterPoints(intCood1, intCood1.Length, ref pts);
                    douLen2 = ArrowCommonClass.PathLen(intCood1);
                    ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 5.0 / 6.0)], intCood1[intCood1.Length - 1], douLen2 / 5, Math.PI / 5, Math.PI / 2, 1 * Math.PI / 10.0, ref pv1);

                    // These head edges scale the control-point distances below, so any zero-length
                    // edge ends the call with null.
                    if (ArrowCommonClass.Length(pv[2], pv[0]) == 0 || ArrowCommonClass.Length(pv1[2], pv1[4]) == 0 || ArrowCommonClass.Length(pv1[2], pv1[0]) == 0 || ArrowCommonClass.Length(pv2[2], pv2[4]) == 0)
                    {
                        return null;
                    }
                    //求两侧的双曲线的控制点
                    ArrowCommonClass.CalPathPerpenPoints(intCood2, 0, douLen3 / 5, ref point, ref rightPoint, true);
                    // Outer side points come from the two outer paths: the right ones from
                    // intCood2 with flag true, the left ones from intCood with flag false. Each
                    // uses arguments 0 and len/5 for the tail point and len*4/7 and len/20 for the
                    // waist point; a 700-pixel path gives 0/140 and 400/35.
                    ArrowCommonClass.CalPathPerpenPoints(intCood2, douLen3 * 4 / 7, douLen3 / 20, ref point, ref rightmidPoint, true);
                    ArrowCommonClass.CalPathPerpenPoints(intCood, 0, douLen1 / 5, ref point, ref leftPoint, false);
                    ArrowCommonClass.CalPathPerpenPoints(intCood, douLen1 * 4 / 7, douLen1 / 20, ref point, ref leftmidPoint, false);


                    // The body edges end at the first head's pv[4] and the third head's pv2[0].
                    rPts[0] = pv[4]; lPts[0] = pv2[0];
                    // The joining curves are built only when pv2[2] differs from pv2[4]. Otherwise
                    // DouArrP[2] and DouArrP[3] stay null and are skipped during assembly.
                    if (pv2[2] != pv2[4])
                    {
                        // Each control point comes from CalLinePerpenPoints on a head edge at four
                        // times that edge's length; a 12-pixel edge gives 48.
                        ArrowCommonClass.CalLinePerpenPoints(pv[2], pv[0], 4 * ArrowCommonClass.Length(pv[2], pv[0]), 0, ref control1, ref point, false);
                        ArrowCommonClass.CalLinePerpenPoints(pv1[2], pv1[4], 4 * ArrowCommonClass.Length(pv1[2], pv1[4]), 0, ref control2, ref point, false);
                        ArrowCommonClass.CalLinePerpenPoints(pv1[2], pv1[0], 4 * ArrowCommonClass.Length(pv1[2], pv1[0]), 0, ref control3, ref point, false);
                        ArrowCommonClass.CalLinePerpenPoints(pv2[2], pv2[4], 4 * ArrowCommonClass.Length(pv2[2], pv2[4]), 0, ref control4, ref point, false);
                        // DouArrP[2] runs from the middle head's pv1[4] to the first head's pv[0],
                        // and DouArrP[3] runs from the third head's pv2[4] to the middle head's
                        // pv1[0].
                        DouArrP[2] = new Point[4]; DouArrP[2][0] = pv1[4]; DouArrP[2][1] = control2; DouArrP[2][2] = control1; DouArrP[2][3] = pv[0];
                        DouArrP[3] = new Point[4]; DouArrP[3][0] = pv2[4]; DouArrP[3][1] = control4; DouArrP[3][2] = control3; DouArrP[3][3] = pv1[0];
                    }
                }
                else if (intCood1 != null)
                {
                    // With two paths, one side test decides the order. When it is true the paths
                    // are exchanged, and intCood1 then supplies the right tail points.
                    bolIsLeftSide = CommonFunction.OptionWay(intCood[0].X, intCood[0].Y, intCood[1].X, intCood[1].Y, intCood1[0].X, intCood1[0].Y);
                    if (bolIsLeftSide )
                    {
                        ChangeCood = new Point[3];
                        ChangeCood = intCood; intCood = intCood1; intCood1 = ChangeCood;
                    }

                    pv1 = new Point[5];
                    ArrowCommonClass.CalInterPoints(intCood1, intCood1.Length, ref pts);
                    douLen2 = ArrowCommonClass.PathLen(intCood1);
                    ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 5.0 / 6.0)], intCood1[intCood1.Length - 1], douLen2 / 5, Math.PI / 5, Math.PI / 2, 1 * Math.PI / 10.0, ref pv1);
                    ArrowCommonClass.CalPathPerpenPoints(intCood1, 0, douLen2 / 5, ref point, ref rightPoint, true);
                    ArrowCommonClass.CalPathPerpenPoints(intCood1, douLen2 * 4 / 7, douLen2 / 20, ref point, ref rightmidPoint, true);

                    ArrowCommonClass.CalInterPoints(intCood, intCood.Length, ref pts);
                    douLen1 = ArrowCommonClass.PathLen(intCood);
                    ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 5.0 / 6.0)], intCood[intCood.Length - 1], douLen1 / 5, Math.PI / 5, Math.PI / 2, 1 * Math.PI / 10.0, ref pv);
                    ArrowCommonClass.CalPathPerpenPoints(intCood, 0, douLen1 / 5, ref point, ref leftPoint, false);
                    ArrowCommonClass.CalPathPerpenPoints(intCood, douLen1 * 4 / 7, douLen1 / 20, ref point, ref leftmidPoint, false);

                    // A zero-length head edge on either arrow ends the call with null.
                    if (4 * ArrowCommonClass.Length(pv1[2], pv1[4]) == 0 || 4 * ArrowCommonClass.Length(pv[2], pv[0]) == 0)
                    {
                        return null;
                    }
                    rPts[0] = pv[4]; lPts[0] = pv1[0];
                    // The joining curve between the two heads is built only when pv1[2] differs
                    // from pv1[0].
                    if (pv1[2] != pv1[0])
                    {
                        ArrowCommonClass.CalLinePerpenPoints(pv1[2], pv1[4], 4 * ArrowCommonClass.Length(pv1[2], pv1[4]), 0, ref control2, ref point, false);
                        ArrowCommonClass.CalLinePerpenPoints(pv[2], pv[0], 4 * ArrowCommonClass.Length(pv[2], pv[0]), 0, ref control1, ref point, false);
                        DouArrP[2] = new Point[4]; DouArrP[2][0] = pv1[4]; DouArrP[2][1] = control2; DouArrP[2][2] = control1; DouArrP[2][3] = pv[0];
                    }
                }
                else if (intCood != null)
                {
                    // With one path, both sides come from the same path with opposite flags, and
                    // the body attaches at pv[0] and pv[4].
                    pv = new Point[5];
                    ArrowCommonClass.CalInterPoints(intCood, intCood.Length, ref pts);
                    douLen1 = ArrowCommonClass.PathLen(intCood);
                    ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 5.0 / 6.0)], intCood[intCood.Length - 1], douLen1 / 5, Math.PI / 5, Math.PI / 2, 1 * Math.PI / 10.0, ref pv);
                    rPts[0] = pv[0]; lPts[0] = pv[4];
                    ArrowCommonClass.CalPathPerpenPoints(intCood, 0, douLen1 / 5, ref point, ref leftPoint, true);
                    ArrowCommonClass.CalPathPerpenPoints(intCood, 0, douLen1 / 5, ref point, ref rightPoint, false);
                    ArrowCommonClass.CalPathPerpenPoints(intCood, douLen1 * 4 / 7, douLen1 / 20, ref point, ref leftmidPoint, true);
                    ArrowCommonClass.CalPathPerpenPoints(intCood, douLen1 * 4 / 7, douLen1 / 20, ref point, ref rightmidPoint, false);
                }

                // Each side runs head attach point, waist, tail. If any two neighbours coincide
                // the call returns null rather than build a degenerate curve.
                rPts[1] = leftmidPoint; rPts[2] = leftPoint;
                lPts[1] = rightmidPoint; lPts[2] = rightPoint;
                if (lPts[0] == lPts[1] || rPts[0] == rPts[1] || lPts[1] == lPts[2] || rPts[1] == rPts[2])
                {
                    return null;
                }

                // The side curves use the waist point twice as both inner controls. The two- and
                // three-path branches below overwrite these sets with their own endpoints.
                DouArrP[0] = new Point[4]; DouArrP[0][0] = leftPoint; DouArrP[0][1] = leftmidPoint; DouArrP[0][2] = leftmidPoint; DouArrP[0][3] = rPts[0];
                DouArrP[1] = new Point[4]; DouArrP[1][0] = lPts[0]; DouArrP[1][1] = rightmidPoint; DouArrP[1][2] = rightmidPoint; DouArrP[1][3] = rightPoint;
             
                ISegmentCollection pColl = null;
                IPoint[] pPtArr = new IPoint[4];
                // The first Bezier uses this instance; every later curve gets a new
                // BezierCurveClass.
                IBezierCurveGEN pBezierCur = new BezierCurveClass();
                object Missing = Type.Missing;

                // For any other geometry type pColl stays null, so the first AddSegment throws and
                // the catch returns null.
                if (pGeoType == esriGeometryType.esriGeometryPolygon)
                {
                    pColl = new PolygonClass();
                }
                else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                {
                    pColl = new PolylineClass();
                }
                if (intCood2 != null)
                {
                    // Outline order with three paths: right tail to third head, third head,
                    // joining curve, middle head, joining curve, first head, first head to left
                    // tail.
                    DouArrP[0][0] = rightPoint; DouArrP[0][1] = rightmidPoint; DouArrP[0][2] = rightmidPoint; DouArrP[0][3] =  pv2[0];
                    DouArrP[1][0] = pv[4]; DouArrP[1][1] = leftmidPoint; DouArrP[1][2] = leftmidPoint; DouArrP[1][3] = leftPoint;


                    pPtArr = pPtToPtArr(DouArrP[0]);
                    pBezierCur.PutCoords(ref pPtArr);
                    pColl.AddSegment((ISegment)pBezierCur, ref Missing, ref Missing);
                    if (pGeoType == esriGeometryType.esriGeometryPolygon)
                    {
                        // Each head is added as its own polygon or polyline built from its five
                        // pixel points.
                        IPolygon pGon = pPtToGon(pv2);
                        pColl.AddSegmentCollection((ISegmentCollection)pGon);
                    } 
                    else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                    {
                        IPolyline pCol = pPtToCol(pv2);
                        pColl.AddSegmentCollection((ISegmentCollection)pCol);
                    }
                   
                    // Null when pv2[2] equals pv2[4], in which case no joining curve is added.
                    if (DouArrP[3] != null)
                    {
                        pPtArr = pPtToPtArr(DouArrP[3]);
                        pBezierCur = new BezierCurveClass();
                        pBezierCur.PutCoords(ref pPtArr);
                        pColl.AddSegment((ISegment)pBezierCur, ref Missing, ref Missing);
                    }

                    if (pv1 != null)
                    {
                        if (pGeoType == esriGeometryType.esriGeometryPolygon)
                        {
                            IPolygon pGon = pPtToGon(pv1);
                            pColl.AddSegmentCollection((ISegmentCollection)pGon);
                        } 
                        else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                        {
                            IPolyline pCol = pPtToCol(pv1);
                            pColl.AddSegmentCollection((ISegmentCollection)pCol);
                        }
                    }
                   
                    if (DouArrP[2] != null)
                    {
                        pPtArr = pPtToPtArr(DouArrP[2]);
                        pBezierCur = new BezierCurveClass();
                        pBezierCur.PutCoords(ref pPtArr);
                        pColl.AddSegment((ISegment)pBezierCur, ref Missing, ref Missing);
                    }
                    if (pGeoType == esriGeometryType.esriGeometryPolygon)
                    {
                        IPolygon pGon = pPtToGon(pv);
                        pColl.AddSegmentCollection((ISegmentCollection)pGon);
                    } 
                    else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                    {
                        IPolyline pCol = pPtToCol(pv);
                        pColl.AddSegmentCollection((ISegmentCollection)pCol);
                    }

                    pPtArr = pPtToPtArr(DouArrP[1]);
                    pBezierCur = new BezierCurveClass();
                    pBezierCur.PutCoords(ref pPtArr);
                    pColl.AddSegment((ISegment)pBezierCur, ref Missing, ref Missing);

                }
                else if (intCood1 != null)
                {
                    // Outline order with two paths: right tail to second head, second head,
                    // joining curve, first head, first head to left tail.
                    DouArrP[0][0] =  rightPoint; DouArrP[0][1] = rightmidPoint; DouArrP[0][2] = rightmidPoint; DouArrP[0][3] = pv1[0];
                    DouArrP[1][0] = pv[4]; DouArrP[1][1] = leftmidPoint; DouArrP[1][2] = leftmidPoint; DouArrP[1][3] = leftPoint;
                    pPtArr = pPtToPtArr(DouArrP[0]);
                    pBezierCur.PutCoords(ref pPtArr);
                    pColl.AddSegment((ISegment)pBezierCur, ref Missing, ref Missing);

                    if (pGeoType == esriGeometryType.esriGeometryPolygon)
                    {
                        IPolygon pGon = pPtToGon(pv1);
                        pColl.AddSegmentCollection((ISegmentCollection)pGon);
                    } 
                    else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                    {
                        IPolyline pCol = pPtToCol(pv1);
                        pColl.AddSegmentCollection((ISegmentCollection)pCol);
                    }
                   
                    if (DouArrP[2] != null)
                    {
                        pPtArr = pPtToPtArr(DouArrP[2]);
                        pBezierCur = new BezierCurveClass();
                        pBezierCur.PutCoords(ref pPtArr);
                        pColl.AddSegment((ISegment)pBezierCur, ref Missing, ref Missing);
                    }
                    if (pv1 != null)
                    {
                        if (pGeoType == esriGeometryType.esriGeometryPolygon)
                        {
                            IPolygon pGon = pPtToGon(pv);
                            pColl.AddSegmentCollection((ISegmentCollection)pGon);

                        } 
                        else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                        {
                            IPolyline pCol = pPtToCol(pv);
                            pColl.AddSegmentCollection((ISegmentCollection)pCol);
                        }
                    }
                    pPtArr = pPtToPtArr(DouArrP[1]);
                    pBezierCur = new BezierCurveClass();
                    pBezierCur.PutCoords(ref pPtArr);
                    pColl.AddSegment((ISegment)pBezierCur, ref Missing, ref Missing);
                }
                else
                {
                    // One path: leftPoint to pv[0], the head, then pv[4] to rightPoint.
                    pPtArr = pPtToPtArr(DouArrP[0]);
                    pBezierCur.PutCoords(ref pPtArr);
                    pColl.AddSegment((ISegment)pBezierCur, ref Missing, ref Missing);
                    if (pGeoType == esriGeometryType.esriGeometryPolygon)
                    {
                        IPolygon pGon = pPtToGon(pv);
                        pColl.AddSegmentCollection((ISegmentCollection)pGon);
                    }
                    else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                    {
                        IPolyline pCol = pPtToCol(pv);
                        pColl.AddSegmentCollection((ISegmentCollection)pCol);
                    }
                    pPtArr = pPtToPtArr(DouArrP[1]);
                    pBezierCur = new BezierCurveClass();
                    pBezierCur.PutCoords(ref pPtArr);
                    pColl.AddSegment((ISegment)pBezierCur, ref Missing, ref Missing);
                }
                
                // A closing segment between the two tail points is added in map coordinates. Its
                // direction runs from the outline's last point to its first: the multi-path
                // outlines end at leftPoint, and the single-path outline ends at rightPoint.
                if (pGeoType == esriGeometryType.esriGeometryPolygon)
                {
                    IPoint tempFromPoint = new PointClass();
                    tempFromPoint = pDisplayTransformation.ToMapPoint(leftPoint.X, leftPoint.Y);
                    IPoint tempToPoint = new PointClass();
                    tempToPoint = pDisplayTransformation.ToMapPoint(rightPoint.X, rightPoint.Y);
                    IPolygon pGonLeftToRight = new PolygonClass();
                   

                    if (intCood1 != null || intCood2 != null)
                    {
                        pGonLeftToRight.FromPoint = tempFromPoint;
                        pGonLeftToRight.ToPoint = tempToPoint;
                    } 
                    else
                    {
                        pGonLeftToRight.FromPoint = tempToPoint;
                        pGonLeftToRight.ToPoint = tempFromPoint;
                    }
                    pColl.AddSegmentCollection((ISegmentCollection)pGonLeftToRight);
                    
                    IPolygon polygon = pColl as IPolygon;
                    pGeometry = polygon;
                }
                else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                {
                    IPolyline pLine = pColl as IPolyline;
                    pGeometry = pLine;
                }
            }
            catch (Exception e)
            { 
                // pGeometry is assigned only at the end of the try block, so after an exception
                // the method returns null.
                MessageBox.Show(e.StackTrace + e.Message); 
            }
            return pGeometry;
        }

        /// <summary>
        /// Converts each pixel point with the stored transformation into a new map point.
        /// DrawMultiArrow uses it for the four-point Bezier control arrays.
        /// </summary>
        private IPoint[] pPtToPtArr(Point[] pPts)
        {
            IPoint[] p = new PointClass[pPts.Length];
            Object Missing = Type.Missing;
            for (int i = 0; i < pPts.Length;i++)
            {
                IPoint pPt = new PointClass();
                pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                p[i] = new PointClass(); p[i].PutCoords(pPt.X, pPt.Y);
            }
            return p;
        }
        /// <summary>
        /// Builds a polyline through the points in the given order; DrawMultiArrow uses it for
        /// arrowheads when a polyline is requested.
        /// </summary>
        private IPolyline pPtToCol(Point[] pPts)
        {
            IPointCollection col = new PolylineClass();
            IPolyline Polyline = null;
            Object Missing = Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPt = new PointClass();
                pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                col.AddPoint(pPt,ref Missing,ref Missing );
            }
            Polyline = col as IPolyline;
            return Polyline;
        }
        /// <summary>
        /// Builds a polygon from the points in the given order; DrawMultiArrow uses it for
        /// arrowheads when a polygon is requested.
        /// </summary>
        private IPolygon pPtToGon(Point[] pPts)
        {
            IPointCollection gon = new PolygonClass();
            IPolygon Polyline = null;
            Object Missing = Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPt = new PointClass();
                pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                gon.AddPoint(pPt, ref Missing, ref Missing);
            }
            Polyline = gon as IPolygon;
            return Polyline;
        }

        /// <summary>
        /// Moves the last element to index intPlace by swapping it downward, and the elements from
        /// intPlace on shift up one place. [a,b,c,d] with intPlace 1 becomes [a,b,d,c] and then
        /// [a,d,b,c]. If intPlace is Count-1 or more, nothing changes.
        /// </summary>
        private void ChangeArray(ArrayList list,int intPlace)
        {
            object tempObj;
            for (int i = list.Count - 1; i > intPlace; i--)
            {
                tempObj = list[i];
                list[i] = list[i - 1];
                list[i - 1] = tempObj;
            }
        }
    }
}
