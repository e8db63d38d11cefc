/*
 * Computes screen-space arrow geometry and related values on integer points: five-point arrowhead
 * outlines, points along and beside a polyline, smooth cubic curves through control points, and
 * clamped B-spline samples. A second group converts between drawing points and ArcGIS geometries,
 * measures projected lengths and areas, reprojects points or geometries, and formats numbers with
 * thousands commas. The smooth-curve path runs from CalInterPoints or CalBSplinePoint through
 * SetBLine, SetPline, Generate and MatrixSolve, then GetCurveCount sizes the output before
 * GetCurveLine fills it. That path keeps all its working data in static fields, so one curve
 * calculation must finish before another starts. Most projection helpers fall back to 0, null or
 * their input when an exception occurs.
 */
using System;

namespace MarkerLib.Classes
{
    /// <summary>
    /// Holds no instance state: every member is static, and the curve methods share the static
    /// fields below between calls.
    /// </summary>
    public class ArrowCommonClass
    {
        /// <summary>
        /// Input control points and how many of them SetBLine reads; set by the public curve entry
        /// points before SetBLine runs.
        /// </summary>
        private static System.Drawing.Point[] m_Points = null;
        private static int m_nPointsNum = 0;
        /// <summary>
        /// Result of the last smooth-curve calculation; a new array is built on each call, so an
        /// array handed back earlier is not changed by a later call.
        /// </summary>
        private static System.Drawing.Point[] m_BLinePt = null;
        private static int m_BLinePtNum = 0;

        /// <summary>
        /// Working arrays of length NP: Px/Py are the control points, Ax/Ay the chord from point i
        /// to i+1, Bx/By the start tangent of segment i, Cx/Cy its end tangent, and k the
        /// chord-length ratio between neighbouring segments.
        /// </summary>
        private static double[] Px = null;
        private static double[] Py = null;
        private static double[] Ax = null;
        private static double[] Ay = null;
        private static double[] Bx = null;
        private static double[] By = null;
        private static double[] Cx = null;
        private static double[] Cy = null;
        private static double[] k = null;
        /// <summary>
        /// Three diagonals of the tridiagonal tangent system: row 0 below the main diagonal, row 1
        /// the main diagonal, row 2 above it.
        /// </summary>
        private static double[][] Mat = new double[3][];
        private static int NP = 0;
        /// <summary>
        /// Coefficients of the segment being sampled, copied in by PutCurve and read by GetCurve.
        /// </summary>
        private static double AAx;
        private static double AAy;
        private static double BBx;
        private static double BBy;
        private static double CCx;
        private static double CCy;
        /// <summary>
        /// Step count of the current segment; PutCurve sets it, and GetCount and GetCurve raise 0
        /// to 1.
        /// </summary>
        private static int Ndiv;

        #region 计算箭头点
        /// <summary>
        /// Builds a five-point arrowhead in pv, which must hold at least five elements: pv[1] and
        /// pv[3] are the barbs, pv[2] the tip, pv[0] and pv[4] the inner notch points. The tip ends
        /// on o, with the barbs reaching back toward h.
        /// </summary>
        public static void CalHollowArraowhead(System.Drawing.Point h, System.Drawing.Point o, double size, double VentroAngle,
            double RearAngle, double HollowAngle, ref System.Drawing.Point[] pv)
        {
            // Angles are full apex angles in radians; halving gives the angle each side makes with
            // the shaft axis.
            VentroAngle = VentroAngle / 2.0;
            RearAngle = RearAngle / 2.0;
            HollowAngle = HollowAngle / 2.0;

            // Direction from h to o; every point built below lies behind a tip placed at the local
            // origin, back toward h.
            double angle1 = System.Math.Atan2((double)(o.Y - h.Y), (double)(o.X - h.X));

            double cosV = System.Math.Cos(VentroAngle);
            double sinV = System.Math.Sin(VentroAngle);
            double cosR = System.Math.Cos(RearAngle);
            double sinR = System.Math.Sin(RearAngle);
            double cosR1 = System.Math.Cos(angle1);
            double sinR1 = System.Math.Sin(angle1);
            double cosP = System.Math.Cos(HollowAngle);
            double sinP = System.Math.Sin(HollowAngle);

            // pv[3] and pv[1] sit size units from the tip at plus and minus half VentroAngle from
            // the axis; pv[2] is the tip at the local origin.
            pv[3].X = (int)(-size * (cosV * cosR1 - sinV * sinR1));
            pv[3].Y = (int)(-size * (sinV * cosR1 + cosV * sinR1));

            pv[1].X = (int)(-size * (cosV * cosR1 + sinV * sinR1));
            pv[1].Y = (int)(-size * (sinR1 * cosV - cosR1 * sinV));

            pv[2].X = 0;
            pv[2].Y = 0;

            // Law of sines: size2 = size·sin(R−V)/sin(R−P) places the inner points so that each
            // rear edge, barb to inner point, meets the axis at half RearAngle. Example:
            // VentroAngle π/3, RearAngle π, HollowAngle 0 give V=π/6, R=π/2, P=0, so size2 =
            // size·0.866; for size 20 both inner points sit about 17 units behind the tip and the
            // rear edges are square to the shaft. The divisor is zero when RearAngle equals
            // HollowAngle.
            double size2 = size * (sinR * cosV - cosR * sinV) / (sinR * cosP - cosR * sinP);

            // pv[4] and pv[0] are the inner points at plus and minus half HollowAngle, paired with
            // barbs pv[3] and pv[1].
            pv[4].X = (int)(-size2 * (cosP * cosR1 - sinP * sinR1));
            pv[4].Y = (int)(-size2 * (sinP * cosR1 + cosP * sinR1));
            pv[0].X = (int)(-size2 * (cosR1 * cosP + sinR1 * sinP));
            pv[0].Y = (int)(-size2 * (sinR1 * cosP - cosR1 * sinP));
            // First translation moves the midpoint of the two inner points onto o.
            int diffx = (int)(o.X - (pv[0].X + pv[4].X) / 2.0);
            int diffy = (int)(o.Y - (pv[0].Y + pv[4].Y) / 2.0);
            for (int i = 0; i < 5; i++)
            {
                pv[i].X += diffx;
                pv[i].Y += diffy;
            }

            // The second translation is measured from the tip, so it leaves pv[2] exactly on o and
            // every other point at its local offset plus o.
            diffx = o.X - pv[2].X;
            diffy = o.Y - pv[2].Y;
            for (int i = 0; i < 5; i++)
            {
                pv[i].X += diffx;
                pv[i].Y += diffy;
            }
        }
        /// <summary>
        /// 箭头头部格式（平滑曲线）
        /// </summary>
        public static void HollowArrowHead(System.Drawing.Point h, System.Drawing.Point o, double size, double VentroAngle,
            double RearAngle, double HollowAngle, ref System.Drawing.Point[] pv)
        {
            // Same barb and inner-point construction as CalHollowArraowhead, but o ends up as the
            // shaft end rather than the tip.
            VentroAngle = VentroAngle / 2.0;
            RearAngle = RearAngle / 2.0;
            HollowAngle = HollowAngle / 2.0;

            double angle1 = System.Math.Atan2((double)(o.Y - h.Y), (double)(o.X - h.X));

            double cosV = System.Math.Cos(VentroAngle);
            double sinV = System.Math.Sin(VentroAngle);
            double cosR = System.Math.Cos(RearAngle);
            double sinR = System.Math.Sin(RearAngle);
            double cosR1 = System.Math.Cos(angle1);
            double sinR1 = System.Math.Sin(angle1);
            double cosP = System.Math.Cos(HollowAngle);
            double sinP = System.Math.Sin(HollowAngle);

            pv[3].X = (int)(-size * (cosV * cosR1 - sinV * sinR1));
            pv[3].Y = (int)(-size * (sinV * cosR1 + cosV * sinR1));

            pv[1].X = (int)(-size * (cosV * cosR1 + sinV * sinR1));
            pv[1].Y = (int)(-size * (sinR1 * cosV - cosR1 * sinV));

            pv[2].X = 0;
            pv[2].Y = 0;

            // The 0.7 factor pulls the inner points closer to the tip; the divisor is again zero
            // when RearAngle equals HollowAngle.
            double size2 = size * (sinR * cosV - cosR * sinV) / (sinR * cosP - cosR * sinP) * 0.7;

            pv[4].X = (int)(-size2 * (cosP * cosR1 - sinP * sinR1));
            pv[4].Y = (int)(-size2 * (sinP * cosR1 + cosP * sinR1));
            pv[0].X = (int)(-size2 * (cosR1 * cosP + sinR1 * sinP));
            pv[0].Y = (int)(-size2 * (sinR1 * cosP - cosR1 * sinP));
            // Only this translation is applied, so the midpoint of the inner points lands on o and
            // the tip sits ahead of o by about size2·cos(HollowAngle/2) along the h-to-o
            // direction.
            int diffx = (int)(o.X - (pv[0].X + pv[4].X) / 2.0);
            int diffy = (int)(o.Y - (pv[0].Y + pv[4].Y) / 2.0);
            for (int i = 0; i < 5; i++)
            {
                pv[i].X += diffx;
                pv[i].Y += diffy;
            }

            // Both inner points are then collapsed onto o, so the outline closes at the shaft end.
            pv[4] = o;
            pv[0] = o;
        }
        #endregion

        #region 箭头顶点计算
        /// <summary>
        /// 计算箭头垂线坐标点
        /// </summary>
        /// <param name="lp">控制点</param>
        /// <param name="l1">端点到点的距离</param>
        /// <param name="l2">垂线长度</param>
        /// <param name="onPoint">目标点</param>
        /// <param name="perPoint">目标点的垂点</param>
        /// <param name="left">true左，false右</param>
        public static bool CalPathPerpenPoints(System.Drawing.Point[] lp, double l1, double l2, ref System.Drawing.Point onPoint, ref System.Drawing.Point perPoint, bool left)
        {
            // Walks the polyline, subtracting each segment length from l1 until the remainder fits
            // inside a segment, then hands that segment to CalLinePerpenPoints. Example: two
            // segments of length 10 with l1 = 15 skip the first (lt becomes 5) and place the point
            // 5 units along the second.
            int pn = lp.GetLength(0);
            int i = 0;
            double l0 = 0;
            double lt = l1;
            while (i < pn - 1)
            {
                l0 = ArrowCommonClass.Length(lp[i], lp[i + 1]);
                // The test is strict, so a remainder exactly equal to a segment's length lands at
                // that segment's end, not at the start of the next.
                if (lt > l0)
                    lt -= l0;
                else
                    return CalLinePerpenPoints(lp[i], lp[i + 1], lt, l2, ref onPoint, ref perPoint, left);
                i++;
            }
            // Reached when l1 exceeds the total path length or lp has fewer than two points;
            // onPoint and perPoint are then left as passed in.
            return false;
            
        }
        /// <summary>
        /// 计算直线垂点
        /// </summary>
        /// <param name="linenode0">直线起始端</param>
        /// <param name="linenode1">直线终止端</param>
        /// <param name="l1">目标点至对应线段起始点的距离</param>
        /// <param name="l2">垂线长度</param>
        /// <param name="onPoint">计算的目标点</param>
        /// <param name="perPoint">计算的垂足</param>
        /// <param name="left">true 左垂线，false 右垂线</param>
        public static bool CalLinePerpenPoints(System.Drawing.Point linenode0, System.Drawing.Point linenode1, double l1,
            double l2, ref System.Drawing.Point onPoint, ref System.Drawing.Point perPoint,bool left)
        {
            // t is the fraction of the segment covered by l1; a zero-length segment makes l0 zero
            // and t non-finite.
            double l0 = ArrowCommonClass.Length(linenode0, linenode1);
            double t = l1 / l0;
            onPoint.X = (int)(linenode0.X * (1 - t) + linenode1.X * t);
            onPoint.Y = (int)(linenode0.Y * (1 - t) + linenode1.Y * t);
            // Azimuth of the direction linenode0→linenode1, measured from +Y toward +X; the vector
            // (cos azi, −sin azi) is perpendicular to that direction, so the two branches step l2
            // to opposite sides.
            double azi = ArrowCommonClass.CalAzimuth(linenode1, linenode0);
            if (left)
            {
                // Offsets are truncated to int separately from onPoint, so perPoint can differ
                // from the exact perpendicular point by up to one unit in each axis.
                perPoint.X = onPoint.X - (int)(l2 * System.Math.Cos(azi));
                perPoint.Y = onPoint.Y + (int)(l2 * System.Math.Sin(azi));
            }
            else
            {
                perPoint.X = onPoint.X + (int)(l2 * System.Math.Cos(azi));
                perPoint.Y = onPoint.Y - (int)(l2 * System.Math.Sin(azi));
            }

            // Always returns true; only the walk in CalPathPerpenPoints can report false.
            return true;
        }
        /// <summary>
        /// 计算点的方位角
        /// </summary>
        /// <param name="pt1">点1</param>
        /// <param name="pt2">点0</param>
        public static double CalAzimuth(System.Drawing.Point pt1, System.Drawing.Point pt2)
        {
            try
            {
                // The coordinates are ints, so this test means the X values are equal. Vertical
                // segments return 0 when pt1 is above pt2 and π when it is below.
                if (System.Math.Abs(pt1.X - pt2.X) < System.Math.Pow(10, -5))
                    return pt1.Y < pt2.Y ? System.Math.PI : 0;
                // Angle of the vector pt2→pt1 measured from +Y toward +X. Example: pt1 − pt2 = (3,
                // −4) gives atan(−0.75) = −0.644, and since pt1.Y < pt2.Y adding π gives 2.498.
                double dlta = System.Math.Atan((pt1.X - pt2.X) / (double)(pt1.Y - pt2.Y));
                if (pt1.Y < pt2.Y)
                    dlta += System.Math.PI;
                // Only a vector with positive dY and negative dX is still negative here, e.g. (−1,
                // 1) gives −π/4, lifted to 7π/4, so results fall in [0, 2π).
                if (dlta < 0)
                    dlta += 2 * System.Math.PI;
                return dlta;
            }
            catch
            {
                return 0;
            }
        }
        #endregion
        #region 贝塞尔曲线计算

        /// <summary>
        /// Runs the chord-length cubic spline through the first ctrCount points of ctrPoints and
        /// returns the sampled points with their count; ctrCount must be at least 2 and no more
        /// than the array length.
        /// </summary>
        public static int CalInterPoints(System.Drawing.Point[] ctrPoints, int ctrCount, ref System.Drawing.Point[] bsPoint)
        {
            m_Points = ctrPoints;
            m_nPointsNum = ctrCount;
            SetBLine();
            bsPoint = m_BLinePt;
            return m_BLinePtNum;
        }
        /// <summary>
        /// Does exactly what the CalInterPoints overload above does: stores the inputs in the
        /// static fields and runs SetBLine.
        /// </summary>
        public static int CalBSplinePoint(System.Drawing.Point[] ctrPoints, int ctrCount, ref System.Drawing.Point[] bsPoint)
        {
            m_Points = ctrPoints;
            m_nPointsNum = ctrCount;
            SetBLine();
            bsPoint = m_BLinePt;
            return m_BLinePtNum;

        }
        /// <summary>
        /// 计算平滑曲线点
        /// </summary>
        private static void SetBLine()
        {
            // Order matters: SetPline solves the coefficients, GetCurveCount then sizes the
            // buffers from them, and GetCurveLine writes exactly that many entries.
            SetPline(m_Points, m_nPointsNum);
            m_BLinePtNum = GetCurveCount();
            m_BLinePt = new System.Drawing.Point[m_BLinePtNum];
            double[] ptx = null;
            ptx = new double[m_BLinePtNum];
            double[] pty = null;
            pty = new double[m_BLinePtNum];
            int PointCount = 0;
            GetCurveLine(ptx, pty, ref PointCount);
            for (int i = 0; i < m_BLinePtNum; i++)
            {
                // Samples are truncated, not rounded, to integer coordinates.
                m_BLinePt[i].X = (int)ptx[i];
                m_BLinePt[i].Y = (int)pty[i];
            }
        }
        /// <summary>
        /// 计算平滑曲线ABC
        /// </summary>
        private static void SetPline(System.Drawing.Point[] pt, int np)
        {
            // Every working array is replaced by a fresh one of length np, so nothing from a
            // previous call survives.
            if (Px != null)
            {
                Px = null;
            }
            if (Py != null)
            {
                Py = null;
            }
            if (Ax != null)
            {
                Ax = null;
            }
            if (Ay != null)
            {
                Ay = null;
            }
            if (Bx != null)
            {
                Bx = null;
            }
            if (By != null)
            {
                By = null;
            }
            if (Cx != null)
            {
                Cx = null;
            }
            if (Cy != null)
            {
                Cy = null;
            }
            for (int i = 0; i < 3; i++)
            {
                if (Mat[i] != null)
                {
                    Mat[i] = null;
                }
            }
            if (k != null)
            {
                k = null;
            }
            NP = np;
            Px = new double[NP];
            Py = new double[NP];
            Ax = new double[NP];
            Ay = new double[NP];
            Bx = new double[NP];
            By = new double[NP];
            Cx = new double[NP];
            Cy = new double[NP];
            k = new double[NP];
            Mat[0] = new double[NP];
            Mat[1] = new double[NP];
            Mat[2] = new double[NP];
            for (int i = 0; i < NP; i++)
            {
                Px[i] = (double)pt[i].X;
                Py[i] = (double)pt[i].Y;
            }
            Generate();
        }
        /// <summary>
        /// 生成平滑曲线ABC
        /// </summary>
        private static void Generate()
        {
            double l0, l1;
            // Ax/Ay[i] is the chord from point i to point i+1; there are NP−1 chords.
            for (int i = 0; i <= NP - 2; i++)
            {
                Ax[i] = Px[i + 1] - Px[i];
                Ay[i] = Py[i + 1] - Py[i];
            }
            // k[i] = |chord i| / |chord i+1|. Example: chords of length 10 then 5 give k[0] = 2. A
            // repeated consecutive control point makes a chord zero and the ratio infinite or NaN.
            l1 = System.Math.Sqrt(Ax[0] * Ax[0] + Ay[0] * Ay[0]);
            for (int i = 0; i <= NP - 3; i++)
            {
                l0 = System.Math.Sqrt(Ax[i + 1] * Ax[i + 1] + Ay[i + 1] * Ay[i + 1]);
                k[i] = l1 / l0; l1 = l0;
            }
            // The last chord has no successor, so its ratio is fixed at 1.
            k[NP - 2] = 1.0;
            // Interior row i keeps the second derivative continuous at point i once segment i−1's
            // parameter is scaled by k = k[i−1]: B[i−1] + 2k(1+k)·B[i] + k²·k[i]·B[i+1] = 3(A[i−1]
            // + k²·A[i]).
            for (int i = 1; i <= NP - 2; i++)
            {
                Mat[0][i] = 1.0;
                Mat[1][i] = 2.0 * k[i - 1] * (1.0 + k[i - 1]);
                Mat[2][i] = k[i - 1] * k[i - 1] * k[i];
            }
            // Rows 0 and NP−1 set the second derivative to zero at the first and last points:
            // 2B[0] + k[0]·B[1] = 3A[0], and B[NP−2] + 2B[NP−1] = 3A[NP−2] since k[NP−2] is 1.
            Mat[1][0] = 2.0; Mat[2][0] = k[0];
            Mat[0][NP - 1] = 1.0; Mat[1][NP - 1] = 2.0 * k[NP - 2];
            for (int i = 1; i <= NP - 2; i++)
            {
                Bx[i] = 3.0 * (Ax[i - 1] + k[i - 1] * k[i - 1] * Ax[i]);
                By[i] = 3.0 * (Ay[i - 1] + k[i - 1] * k[i - 1] * Ay[i]);
            }
            Bx[0] = 3.0 * Ax[0]; By[0] = 3.0 * Ay[0];
            Bx[NP - 1] = 3.0 * Ax[NP - 2]; By[NP - 1] = 3.0 * Ay[NP - 2];
            // The same matrix is solved for x and for y separately; afterwards Bx/By hold the
            // start tangents.
            MatrixSolve(Bx); MatrixSolve(By);
            // The end tangent of segment i is the start tangent of segment i+1 scaled by the chord
            // ratio, which keeps the curve's direction continuous at each control point.
            for (int i = 0; i <= NP - 2; i++)
            {
                Cx[i] = k[i] * Bx[i + 1];
                Cy[i] = k[i] * By[i + 1];
            }
        }
        /// <summary>
        /// 平滑曲线求解矩阵参数
        /// </summary>
        private static void MatrixSolve(double[] B)
        {
            // Jacobi iteration on the tridiagonal system in Mat, starting from B divided by the
            // diagonal and running a fixed ten sweeps; B is overwritten with the tenth iterate, an
            // approximation rather than an exact solve.
            double[] gxx = new double[NP];
            double[] wp = new double[NP];
            for (int i = 0; i <= NP - 1; i++)
            {
                gxx[i] = B[i] / Mat[1][i]; wp[i] = gxx[i];
            }
            // Inside this loop k is the local counter, not the static ratio array.
            for (int k = 0; k < 10; k++)
            {
                // The first and last rows have only one off-diagonal neighbour, so they sit
                // outside the inner loop; NP must be at least 2 for wp[1] and wp[NP−2] to exist.
                gxx[0] = (B[0] - Mat[2][0] * wp[1]) / Mat[1][0];
                for (int i = 1; i < NP - 1; i++)
                {
                    gxx[i] = (B[i] - Mat[0][i] * wp[i - 1] - Mat[2][i] * wp[i + 1]) / Mat[1][i];
                }
                gxx[NP - 1] = (B[NP - 1] - Mat[0][NP - 1] * wp[NP - 2]) / Mat[1][NP - 1];

                for (int i = 0; i <= NP - 1; i++)
                {
                    wp[i] = gxx[i];
                }
            }
            for (int i = 0; i <= NP - 1; i++)
            {
                B[i] = gxx[i];
            }
        }
        /// <summary>
        /// 计算控制点插值曲线
        /// </summary>
        private static int GetCurveCount()
        {
            // Must make the same PutCurve calls as GetCurveLine, so each segment's Ndiv, and
            // therefore its point count, matches what GetCurveLine writes.
            int iCount = 0;
            for (int i = 0; i < NP - 1; i++)
            {
                PutCurve(Ax[i], Ay[i], Bx[i], By[i], Cx[i], Cy[i]);
                iCount += GetCount();
            }
            return iCount;
        }
        /// <summary>
        /// 赋值曲线曲线参数
        /// </summary>
        private static void GetCurve(double X, double Y, double[] ptx, double[] pty, ref int PointCount)
        {
            // A segment shorter than one unit in both axes still gets one step, yielding its start
            // and end point.
            if (Ndiv == 0)
            {
                Ndiv = 1;
            }
            double x = X, y = Y;
            // The segment's start is written first and the loop ends at t = 1, which lands on the
            // next control point, so each interior control point is emitted twice: as one
            // segment's end and as the next segment's start.
            ptx[PointCount] = X;
            pty[PointCount] = Y;
            PointCount = PointCount + 1;
            double tt, t1, t2, t3;
            for (int i = 1; i <= Ndiv; i++)
            {
                // tt steps evenly from 1/Ndiv to 1; the division is done in single precision
                // before widening to double.
                tt = (double)(1.0f / Ndiv * i);
                // Cubic Hermite basis: t1 weights the chord, t2 the start tangent, t3 the end
                // tangent. Example at tt = 0.5: t1 = 0.5, t2 = 0.125, t3 = −0.125.
                t1 = (double)(tt * tt * (3.0 - 2.0 * tt));
                t2 = (double)(tt * (tt - 1) * (tt - 1));
                t3 = (double)(tt * tt * (tt - 1));
                x = X + AAx * t1 + BBx * t2 + CCx * t3;
                y = Y + AAy * t1 + BBy * t2 + CCy * t3;
                ptx[PointCount] = x;
                pty[PointCount] = y;
                PointCount = PointCount + 1;
            }
        }
        /// <summary>
        /// 赋值曲线曲线参数
        /// </summary>
        private static void PutCurve(double ax, double ay, double bx, double by, double cx, double cy)
        {
            AAx = ax; AAy = ay;
            BBx = bx; BBy = by;
            CCx = cx; CCy = cy;
            // Step count is the larger of the chord's integer |dx| and |dy|, about one sample per
            // unit along the longer axis. Example: chord (5, −3) gives Ndiv 5, so tt = 0.2, 0.4,
            // …, 1.
            Ndiv = (int)(System.Math.Max(System.Math.Abs((int)AAx), System.Math.Abs((int)AAy)) / 1);
        }
        /// <summary>
        /// 返回曲线点
        /// </summary>
        private static void GetCurveLine(double[] ptx, double[] pty, ref int PointCount)
        {
            // PointCount must start at 0; each segment advances it by Ndiv + 1.
            for (int i = 0; i < NP - 1; i++)
            {
                PutCurve(Ax[i], Ay[i], Bx[i], By[i], Cx[i], Cy[i]);
                GetCurve(Px[i], Py[i], ptx, pty, ref PointCount);
            }
        }
        /// <summary>
        /// 取得节点数
        /// </summary>
        private static int GetCount()
        {
            if (Ndiv == 0)
            {
                Ndiv = 1;
            }
            // Returns Ndiv + 1, the start point plus one per step, matching what GetCurve writes.
            // Example: Ndiv 5 gives 6.
            int l = 1;
            for (int u = 1; u <= Ndiv; u++)
            {
                l++;
            }
            return l;
        }
        #endregion
        #region 两点余弦距离值

        /// <summary>
        /// 两点余弦距离值
        /// </summary>
        public static double Length(System.Drawing.Point linenode0, System.Drawing.Point linenode1)
        {
            // Plain Euclidean distance. The squares are formed in int before widening, so
            // coordinate differences above 46340 overflow the product.
            return System.Math.Sqrt((linenode0.X - linenode1.X) * (linenode0.X - linenode1.X)
                + (linenode1.Y - linenode0.Y) * (linenode1.Y - linenode0.Y));
        }
        /// <summary>
        /// 计算若干线段控制点的距离之和
        /// </summary>
        public static double PathLen(System.Drawing.Point[] lp)
        {
            // Sum of consecutive segment lengths; an empty or one-point array gives 0.
            int pn = lp.GetLength(0);
            double l = 0;
            for (int i = 0; i < pn - 1; i++)
            {
                l += ArrowCommonClass.Length(lp[i], lp[i + 1]);
            }
            return l;
        }
        #endregion
        #region NURBS曲线计算
        /// <summary>
        /// 计算节点插值点
        /// </summary>
        public static void CalInterPoints(int ctrNumber, int PolyDegree, System.Drawing.Point[] control, ref System.Drawing.Point[] output, int num_output)
        {
            // Samples a clamped uniform B-spline of order t = PolyDegree + 1 over n + 1 =
            // ctrNumber control points, with no weights; output must hold at least num_output
            // points.
            int n = ctrNumber - 1;
            int t = PolyDegree + 1;
            int[] u;
            double increment, interval;
            System.Drawing.Point output_point;
            output_point = new System.Drawing.Point();
            output_point.X = output_point.Y = 0;
            // Knot vector of length n + t + 1. Example: 4 control points and degree 2 give n = 3,
            // t = 3 and u = {0,0,0,1,2,2,2}, so the parameter runs from 0 to 2.
            u = new int[n + t + 1];
            compute_intervals(ref u, n, t);
            // num_output − 1 even steps across [0, n − t + 2], which equals [0, ctrNumber −
            // PolyDegree]; with the example above and num_output 5, v takes 0, 0.5, 1, 1.5.
            increment = (double)(n - t + 2) / (double)(num_output - 1);
            interval = 0.0;
            for (int i = 0; i < num_output - 1; i++)
            {
                compute_point(u, n, t, interval, control, ref output_point);
                output[i].X = output_point.X;
                output[i].Y = output_point.Y;
                interval = interval + increment;
            }
            // The final sample is set directly to the last control point, because at v equal to
            // the last knot every order-1 basis in blend is zero under its half-open test.
            output[num_output - 1].X = control[n].X;
            output[num_output - 1].Y = control[n].Y;

        }

        #region 递推计算函数
        public static void compute_intervals(ref int[] u, int n, int t)
        {
            // The first t knots are 0, the interior knots count up by 1 from 1, and the last t
            // knots all equal n − t + 2, so the curve starts at control[0] and ends at control[n].
            for (int j = 0; j <= n + t; j++)
            {
                if (j < t)
                    u[j] = 0;
                else if ((t <= j) && (j <= n))
                    u[j] = j - t + 1;
                else if (j > n)
                    u[j] = n - t + 2;
            }
        }

        public static void compute_point(int[] u, int n, int t, double v, System.Drawing.Point[] control, ref System.Drawing.Point output)
        {
            // Weighted sum of control points by their basis values at v. Because output is an int
            // Point, each partial sum is truncated as it accumulates, so the result can drift by
            // less than one unit per contributing control point.
            output.X = 0;
            output.Y = 0;
            for (int k = 0; k <= n; k++)
            {
                double b = blend(k, t, u, v);
                output.X = (int)(output.X + control[k].X * b);
                output.Y = (int)(output.Y + control[k].Y * b);
            }
        }
        public static double blend(int k, int t, int[] u, double v)
        {
            double value;
            // Cox–de Boor recursion for basis k of order t at parameter v; order 1 is 1 on the
            // half-open span [u[k], u[k+1]) and 0 elsewhere. Each level calls itself up to twice,
            // so the work grows roughly as 2^t per value.
            if (t == 1)
            {

                if ((u[k] <= v) && (v < u[k + 1]))
                    value = 1;
                else
                    value = 0;
            }
            else
            {
                // A term whose knot span has zero width would divide 0 by 0, so it is dropped:
                // both dropped gives 0, otherwise only the other term is kept. The knots are int
                // but v is double, so each ratio is computed in double.
                if ((u[k + t - 1] == u[k]) && (u[k + t] == u[k + 1]))
                    value = 0;
                else if (u[k + t - 1] == u[k])
                    value = (u[k + t] - v) / (u[k + t] - u[k + 1]) * blend(k + 1, t - 1, u, v);
                else if (u[k + t] == u[k + 1])
                    value = (v - u[k]) / (u[k + t - 1] - u[k]) * blend(k, t - 1, u, v);
                else
                    value = (v - u[k]) / (u[k + t - 1] - u[k]) * blend(k, t - 1, u, v) + (u[k + t] - v) /
                            (u[k + t] - u[k + 1]) * blend(k + 1, t - 1, u, v);

            }
            return value;
        }
        #endregion
        #endregion


        #region 其它方法
        //转换成坐标显示点
        public static void FromMapPoint(ESRI.ArcGIS.Geometry.ITransformation displayTransform, ref ESRI.ArcGIS.Geometry.IPoint pMapPoint, ref int dXIn, ref int dYIn)
        {
          
            // With no transformation the map coordinates are returned as they are, truncated to
            // int; otherwise the transformation is cast to IDisplayTransformation and its
            // FromMapPoint produces the device coordinates.
            double dX =0 ;
            double dY=0 ;
            ESRI.ArcGIS.Display.IDisplayTransformation lDT =null ;
            if (displayTransform == null)
            {
                pMapPoint.QueryCoords(out dX, out dY);
                dXIn = (int)dX;
                dYIn =(int)dY;
            }
            else
            {
                lDT = displayTransform as ESRI.ArcGIS.Display.IDisplayTransformation;
                lDT.FromMapPoint(pMapPoint, out dXIn, out dYIn);
            }
        }
        public static void FromMapPoints(ESRI.ArcGIS.Geometry.ITransformation displayTransform, ref ESRI.ArcGIS.Geometry.IPoint pMapPoint, ref float dXIn, ref float dYIn)
        {

            // With a null transformation the map coordinates are narrowed to float and written
            // back through the ref parameters.
            double dX = 0;
            double dY = 0;
            if (displayTransform == null)
            {
                pMapPoint.QueryCoords(out dX, out dY);
                dXIn = (float)dX;
                dYIn = (float)dY;
            }
            
        }
        public static ESRI.ArcGIS.Geometry.IPoint[] pPtToPtArr(System.Drawing.Point[] pPts)
        {
            // Returns one new ArcGIS point per input point, in the same order, with no spatial
            // reference assigned here.
            ESRI.ArcGIS.Geometry.IPoint[] pPointArr = new ESRI.ArcGIS.Geometry.PointClass  [pPts.Length];
            for (int i = 0; i < pPts.Length; i++)
            {
                ESRI.ArcGIS.Geometry.IPoint pPt = new ESRI.ArcGIS.Geometry.PointClass();
                pPt.X = Convert.ToDouble(pPts[i].X);
                pPt.Y = Convert.ToDouble(pPts[i].Y);
                pPointArr[i] = pPt;
            }

            return pPointArr;
        }
        /// <summary>
        /// 点集转线
        /// </summary>
        public static ESRI.ArcGIS.Geometry.IPolyline pPtToCol(System.Drawing.Point[] pPts)
        {
            // Builds a polyline by appending each point in order; passing Type.Missing for both
            // the before and after arguments of AddPoint appends at the end.
            ESRI.ArcGIS.Geometry.IPointCollection pPointCollection = new ESRI.ArcGIS.Geometry.PolylineClass() as ESRI.ArcGIS.Geometry.IPointCollection;
            ESRI.ArcGIS.Geometry.IPolyline tLine = null;

            object o = Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                ESRI.ArcGIS.Geometry.IPoint pPt = new ESRI.ArcGIS.Geometry.PointClass();
                pPt.X = Convert.ToInt32(pPts[i].X);
                pPt.Y = Convert.ToInt32(pPts[i].Y);
                pPointCollection.AddPoint(pPt, ref o, ref o);
            }

            // The point collection and the polyline are the same object seen through two
            // interfaces.
            tLine = pPointCollection as ESRI.ArcGIS.Geometry.IPolyline;
            return tLine;
        }

        /// <summary>
        /// 获取多边形类
        /// </summary>
        public static void GetPolygon(ESRI.ArcGIS.Geometry.IGeometry geo, ref ESRI.ArcGIS.Geometry.IPolygon polygon)
        {
            try
            {
                // The envelope's four corners plus the first corner again form a closed
                // rectangular ring; its segments are appended to the caller's polygon, which must
                // already exist because the ref parameter is never reassigned.
                ESRI.ArcGIS.Geometry.IEnvelope pEnv = geo.Envelope;
                object o = Type.Missing;
                ESRI.ArcGIS.Geometry.PolygonClass polygonClass = new ESRI.ArcGIS.Geometry.PolygonClass();
                polygonClass.AddPoint(pEnv.LowerLeft, ref o, ref o);
                polygonClass.AddPoint(pEnv.LowerRight, ref o, ref o);
                polygonClass.AddPoint(pEnv.UpperRight, ref o, ref o);
                polygonClass.AddPoint(pEnv.UpperLeft, ref o, ref o);
                polygonClass.AddPoint(pEnv.LowerLeft, ref o, ref o);
                (polygon as ESRI.ArcGIS.Geometry.ISegmentCollection).AddSegmentCollection(polygonClass);
                polygon.SimplifyPreserveFromTo();
            }
            catch (Exception ee)
            {
                // Errors go to the console and to a modal message box, and polygon may be left
                // partly filled.
                Console.WriteLine(ee.Message + "\r\n" + ee.StackTrace);
                System.Windows.Forms.MessageBox.Show("数据转换出现问题。", "提示");
            }
        }
        /// <summary>
        /// 计算长度百万、万0.00
        /// </summary>
        public static string FormatDoubleNumber(double dNumber)
        {
            string strNumber = "";
            try
            {
                double dltTmp = 0;
                // Rounds to one decimal, halves away from zero, then formats the integer part with
                // thousands commas and appends the fraction. Example: −1234567.46 → −1234567.5 →
                // "-" + "1,234,567" + ".5" = "-1,234,567.5".
                dNumber = Math.Round(dNumber, 1, MidpointRounding.AwayFromZero);
                dltTmp = Math.Abs(dNumber - Math.Truncate(dNumber));
                // The ".0" format has no digit before the point, so 0.5 becomes ".5" and a whole
                // number gets ".0"; the decimal separator follows the current culture.
                strNumber = dltTmp.ToString(".0");
                // The integer part goes through an int cast, so its magnitude must fit in int.
                strNumber = (dNumber < 0 ? "-" : "") + FormatIntNumber((int)Math.Abs(Math.Truncate(dNumber))) + strNumber; 

            }
            catch (Exception ee)
            {
                return "";
            }

            return strNumber;
        }
        /// <summary>
        /// 投影转换函数(线)
        /// </summary>
        public static double ProjectPolyline(ESRI.ArcGIS.Geometry.IPolyline pPolyline)
        {
            try
            {
                // Works on a clone so the caller's polyline keeps its coordinates; a failed clone
                // or any exception returns 0.
                ESRI.ArcGIS.esriSystem.IClone pClone = pPolyline as ESRI.ArcGIS.esriSystem.IClone;
                ESRI.ArcGIS.Geometry.IPolyline pNewPolyLine = pClone.Clone() as ESRI.ArcGIS.Geometry.IPolyline;
                if (pNewPolyLine == null)
                    return 0.0;
                ESRI.ArcGIS.Geometry.IGeometry pGeometry = pNewPolyLine as ESRI.ArcGIS.Geometry.IGeometry;
                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory pSpatialRefFct = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();
                // Projects into the system the factory builds for code 2384, then divides the
                // projected length by 1000.
                ESRI.ArcGIS.Geometry.ISpatialReference pProjectedCoordinateSys = pSpatialRefFct.CreateProjectedCoordinateSystem(2384);
                pGeometry.Project(pProjectedCoordinateSys);

                return pNewPolyLine.Length/1000;
            }
            catch (Exception ee)
            {
                return 0.0;
            }
        }
        /// <summary>
        /// 投影转换函数(面)
        /// </summary>
        public static double ProjectPolygon(ESRI.ArcGIS.Geometry.IPolygon pPolygon)
        {
            try
            {
                // Same clone-and-project steps as ProjectPolyline with code 2384, returning the
                // absolute value of the projected area divided by 1,000,000.
                ESRI.ArcGIS.esriSystem.IClone pClone = pPolygon as ESRI.ArcGIS.esriSystem.IClone;
                ESRI.ArcGIS.Geometry.IPolygon pNewPolygon = pClone.Clone() as ESRI.ArcGIS.Geometry.IPolygon;
                if (pNewPolygon == null)
                    return 0.0;
                ESRI.ArcGIS.Geometry.IGeometry pGeometry = pNewPolygon as ESRI.ArcGIS.Geometry.IGeometry;
                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory pSpatialRefFct = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();
                ESRI.ArcGIS.Geometry.ISpatialReference pProjectedCoordinateSys = pSpatialRefFct.CreateProjectedCoordinateSystem(2384);
                pGeometry.Project(pProjectedCoordinateSys);
                ESRI.ArcGIS.Geometry.IArea pArea = pNewPolygon as ESRI.ArcGIS.Geometry.IArea;
                return Math.Abs(pArea.Area) / 1000000;
            }
            catch (Exception ee)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// 投影转换函数(面)
        /// </summary>
        public static double ProjectPolygon2(ESRI.ArcGIS.Geometry.IPolygon pPolygon)
        {
            try
            {
                // Identical to ProjectPolygon except that the target system is built from code
                // 102025.
                ESRI.ArcGIS.esriSystem.IClone pClone = pPolygon as ESRI.ArcGIS.esriSystem.IClone;
                ESRI.ArcGIS.Geometry.IPolygon pNewPolygon = pClone.Clone() as ESRI.ArcGIS.Geometry.IPolygon;
                if (pNewPolygon == null)
                    return 0.0;
                ESRI.ArcGIS.Geometry.IGeometry pGeometry = pNewPolygon as ESRI.ArcGIS.Geometry.IGeometry;
                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory pSpatialRefFct = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();
                ESRI.ArcGIS.Geometry.ISpatialReference pProjectedCoordinateSys = pSpatialRefFct.CreateProjectedCoordinateSystem(102025);
                pGeometry.Project(pProjectedCoordinateSys);
                ESRI.ArcGIS.Geometry.IArea pArea = pNewPolygon as ESRI.ArcGIS.Geometry.IArea;
                return Math.Abs(pArea.Area) / 1000000;
            }
            catch (Exception ee)
            {
                return 0.0;
            }
        }
        
        
        /// <summary>
        /// 计算长度
        /// </summary>
        public static double PojectLegth(ESRI.ArcGIS.Geometry.IPoint FromP, ESRI.ArcGIS.Geometry.IPoint EndP)
        {
            try
            {
                // Both points are cloned and projected with code 2384, and their straight-line
                // distance in the projected plane is divided by 1000; any failure yields 0.
                ESRI.ArcGIS.esriSystem.IClone pClone = null;
                ESRI.ArcGIS.Geometry.IPoint FrompCP = null;
                ESRI.ArcGIS.Geometry.IPoint EndpCP = null;
                pClone = FromP as ESRI.ArcGIS.esriSystem.IClone;
                FrompCP = pClone.Clone() as ESRI.ArcGIS.Geometry.IPoint;
                pClone = EndP as ESRI.ArcGIS.esriSystem.IClone;
                EndpCP = pClone.Clone() as ESRI.ArcGIS.Geometry.IPoint;
                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory pSpatialRefFct = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();

                ESRI.ArcGIS.Geometry.ISpatialReference pProjectedCoordinateSys = pSpatialRefFct.CreateProjectedCoordinateSystem(2384); 

                ESRI.ArcGIS.Geometry.IGeometry pGeometry = FrompCP as ESRI.ArcGIS.Geometry.IGeometry;
                ESRI.ArcGIS.Geometry.IGeometry pGeometry2 = EndpCP as ESRI.ArcGIS.Geometry.IGeometry;
                pGeometry.Project(pProjectedCoordinateSys);
                pGeometry2.Project(pProjectedCoordinateSys);
                double dlt = 0.0;
                dlt = System.Math.Sqrt(Math.Pow((FrompCP.X - EndpCP.X), 2) + Math.Pow((FrompCP.Y - EndpCP.Y), 2));

                return dlt / 1000;
            }
            catch (Exception ee)
            {
                return 0.0;
            }
        }
        /// <summary>
        /// 计算长度
        /// </summary>
        public static double PojectLegth2(ESRI.ArcGIS.Geometry.IPoint FromP, ESRI.ArcGIS.Geometry.IPoint EndP)
        {
            try
            {
                // Same as PojectLegth but the target system is built from code 102025.
                ESRI.ArcGIS.esriSystem.IClone pClone = null;
                ESRI.ArcGIS.Geometry.IPoint FrompCP = null;
                ESRI.ArcGIS.Geometry.IPoint EndpCP = null;
                pClone = FromP as ESRI.ArcGIS.esriSystem.IClone;
                FrompCP = pClone.Clone() as ESRI.ArcGIS.Geometry.IPoint;
                pClone = EndP as ESRI.ArcGIS.esriSystem.IClone;
                EndpCP = pClone.Clone() as ESRI.ArcGIS.Geometry.IPoint;
                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory pSpatialRefFct = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();

                ESRI.ArcGIS.Geometry.ISpatialReference pProjectedCoordinateSys = pSpatialRefFct.CreateProjectedCoordinateSystem(102025);

                ESRI.ArcGIS.Geometry.IGeometry pGeometry = FrompCP as ESRI.ArcGIS.Geometry.IGeometry;
                ESRI.ArcGIS.Geometry.IGeometry pGeometry2 = EndpCP as ESRI.ArcGIS.Geometry.IGeometry;
                pGeometry.Project(pProjectedCoordinateSys);
                pGeometry2.Project(pProjectedCoordinateSys);
                double dlt = 0.0;
                dlt = System.Math.Sqrt(Math.Pow((FrompCP.X - EndpCP.X), 2) + Math.Pow((FrompCP.Y - EndpCP.Y), 2));

                return dlt / 1000;
            }
            catch (Exception ee)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// 计算长度（逗）
        /// </summary>
        /// <param name="iNumber"></param>
        public static string FormatIntNumber(int iNumber)
        {
            string strNumber = "";
            try
            {
                // Walks the characters right to left, putting a comma after every third one
                // counted from the right. Example: 1234567 places 7, 6, 5, then "4,567", then 3,
                // 2, then "1,234,567".
                char[] cNumber = iNumber.ToString().ToCharArray();
                int i = 0;
                for (int j = cNumber.Length - 1; j >= 0; j--)
                {
                    // i counts characters placed since the last comma; it is reset to 0 and then
                    // incremented, so it is 1 after the digit that carries a comma.
                    if (i == 3)
                    {
                        strNumber = cNumber[j].ToString() + "," + strNumber;
                        i = 0;
                    }
                    else
                    {
                        strNumber = cNumber[j].ToString() + strNumber;
                    }
                    i++;
                }
            }
            catch (Exception ee)
            {
                return "";
            }

            return strNumber;
        }
        /// <summary>
        /// 判断是否为数字
        /// </summary>
        public static bool IsNumber(string str)
        {
            try
            {
                // A null string throws here and the catch turns that into false.
                str = str.Trim();
                if (str.Length == 0) return false;
                for (int i = 0; i < str.Length; i++)
                {
                    // Only digits and '.' pass, so signs, exponents and group separators are
                    // rejected before parsing.
                    if (!char.IsDigit(str[i]) && (str[i] != '.'))
                    {
                        return false;
                    }

                }
                // The parse, using the current culture, decides strings that passed the character
                // check; any parse error returns false.
                double d = Convert.ToDouble(str);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 根据两点坐标值创建点对象
        /// </summary>
        /// <param name="dX">X轴坐标</param>
        /// <param name="dY">Y轴坐标</param>
        public static ESRI.ArcGIS.Geometry.IPoint CreatePoint(double dX, double dY)
        {
            // Returns a new point with no spatial reference assigned.
            ESRI.ArcGIS.Geometry.IPoint pt = null;
            pt = new ESRI.ArcGIS.Geometry.PointClass();
            pt.PutCoords(dX, dY);
            return pt;

        }
        /// <summary>
        /// 动态投影
        /// </summary>
        /// <param name="pGeometry">需要动态投影的几何元素</param>
        /// <param name="pSpatialRef">投影坐标系</param>
        public static ESRI.ArcGIS.Geometry.IGeometry getDynamicProjectCoord(ESRI.ArcGIS.Geometry.IGeometry pGeometry, ESRI.ArcGIS.Geometry.ISpatialReference pSpatialRef)
        {
            try
            {
                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 pSRF = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();
                // The source geographic system code comes from the "Project" app setting; if the
                // key is missing or not an integer, the inner catch keeps 4362.
                int code = 4362;
                try
                {
                    code = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Project").ToString());
                }
                catch (Exception) { }
                ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem pGCS = pSRF.CreateGeographicCoordinateSystem(code);
                ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem pPCS = pSpatialRef as ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem;
                // The geometry passed in is relabelled and projected in place, and the same object
                // is returned; on an exception the catch also returns that object, which may
                // already carry the new spatial reference.
                pGeometry.SpatialReference = pGCS;
                pGeometry.Project(pPCS);
                return pGeometry;
            }
            catch (Exception)
            {
                return pGeometry;
            }


        }
        public static double[] getDynamicProjectCoord(double x, double y, ESRI.ArcGIS.Geometry.ISpatialReference pSpatialRef)
        {
            try
            {
                // Same source-code lookup as the geometry overload, applied to a new point; on any
                // failure the input x and y are returned unchanged in a new array.
                double[] result = new double[2];
                ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
                pPoint.PutCoords(x, y);
                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 pSRF = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();
                int code =  4362;
                try
                {
                    code = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Project").ToString());
                }
                catch (Exception) { }
                ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem pGCS = pSRF.CreateGeographicCoordinateSystem(code);
                ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem pPCS = pSpatialRef as ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem;
                pPoint.SpatialReference = pGCS;
                pPoint.Project(pPCS);
                result[0] = (pPoint as ESRI.ArcGIS.Geometry.IPoint).X;
                result[1] = (pPoint as ESRI.ArcGIS.Geometry.IPoint).Y;
                return result;
            }
            catch (Exception)
            {
                double[] result = new double[2] { x, y };
                return result;
            }
        }
        /// <summary>
        /// 动态投影
        /// </summary>
        /// <param name="pGeom">需要动态投影的几何元素</param>
        /// <param name="pSpatialRef">投影坐标系</param>
        public static void DynamicProject(ref ESRI.ArcGIS.Geometry.IGeometry pGeom, ESRI.ArcGIS.Geometry.ISpatialReference originSpatialRef, ESRI.ArcGIS.Geometry.ISpatialReference pSpatialRef)
        {
            try
            {
                // Overwrites pGeom's spatial reference with originSpatialRef before projecting, so
                // its previous label is ignored; exceptions are swallowed and pGeom may be left
                // relabelled.
                pGeom.SpatialReference = originSpatialRef;
                pGeom.Project(pSpatialRef);
            }
            catch (Exception) { }
        }
        public static double[] getDynamicProjectCoord(double[] Original, ESRI.ArcGIS.Geometry.ISpatialReference pSpatialRef)
        {
            try
            {
                // Reads Original[0] and Original[1]; success returns a new array, failure returns
                // the very array passed in, so a caller that changes the result may be changing
                // its input.
                double[] result = new double[2];
                ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
                pPoint.PutCoords(Original[0], Original[1]);
                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 pSRF = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();
                int code = 4362;
                try
                {
                    code = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("Project").ToString());
                }
                catch (Exception) { }
                ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem pGCS = pSRF.CreateGeographicCoordinateSystem(code);
                ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem pPCS = pSpatialRef as ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem;
                pPoint.SpatialReference = pGCS;
                pPoint.Project(pPCS);
                result[0] = (pPoint as ESRI.ArcGIS.Geometry.IPoint).X;
                result[1] = (pPoint as ESRI.ArcGIS.Geometry.IPoint).Y;
                return result;
            }
            catch (Exception)
            {
                return Original;
            }
        }
        public static double[] getDynamicProjectCoord(double x, double y, ESRI.ArcGIS.Geometry.ISpatialReference originSpatialRef, ESRI.ArcGIS.Geometry.ISpatialReference pSpatialRef)
        {
            try
            {
                // Like the x, y overload but takes the source system from the caller instead of
                // app settings, passing it on only as IGeographicCoordinateSystem.
                double[] result = new double[2];
                ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
                pPoint.PutCoords(x, y);
                ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem pGCS = originSpatialRef as ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem;
                ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem pPCS = pSpatialRef as ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem;
                pPoint.SpatialReference = pGCS;
                pPoint.Project(pPCS);
                result[0] = (pPoint as ESRI.ArcGIS.Geometry.IPoint).X;
                result[1] = (pPoint as ESRI.ArcGIS.Geometry.IPoint).Y;
                return result;
            }
            catch (Exception)
            {
                double[] result = new double[2] { x, y };
                return result;
            }
        }
        public static ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem getWGS84SpatialRef()
        {
            try
            {
                // Geographic system built from factory code 4326; null if creation throws.
                ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem pGCS;
                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 pSRF = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();
                pGCS = pSRF.CreateGeographicCoordinateSystem(4326);
                return pGCS;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static double[] getDynamicProjectCoordGToP(double x, double y, ESRI.ArcGIS.Geometry.ISpatialReference originSpatialRef, ESRI.ArcGIS.Geometry.ISpatialReference pSpatialRef)
        {
            try
            {
                // Unlike the overloads above, both spatial references are used as given, with no
                // cast to geographic or projected types; any failure returns the input coordinates
                // in a new array.
                double[] result = new double[2];
                ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
                pPoint.PutCoords(x, y);
                pPoint.SpatialReference = originSpatialRef;
                pPoint.Project(pSpatialRef);
                result[0] = (pPoint as ESRI.ArcGIS.Geometry.IPoint).X;
                result[1] = (pPoint as ESRI.ArcGIS.Geometry.IPoint).Y;
                return result;
            }
            catch (Exception)
            {
                double[] result = new double[2] { x, y };
                return result;
            }
        }
        #endregion
    }
}
