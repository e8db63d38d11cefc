using System;

namespace MarkerLib
{
    /// <summary>Side tests and mirror points for the arrow builders (screen pixels).</summary>
    public static class CommonFunction
    {
        /// <summary>
        /// True when (x3, y3) lies to the right of the line from (x1, y1) to (x2, y2), counted with Y
        /// upward as in ArrowCommonClass.CalLinePerpenPoints (右向); false on the left or on the line.
        /// </summary>
        public static bool OptionWay(int x1, int y1, int x2, int y2, int x3, int y3)
        {
            double cross = (double)(x2 - x1) * (y3 - y1) - (double)(y2 - y1) * (x3 - x1);
            return cross < 0;
        }

        /// <summary>
        /// Mirrors (x2, y2) across the line through (x, y) with slope k, giving (rx, ry).
        /// </summary>
        public static void LeftPoint(int x, int y, int x2, int y2, double k, ref int rx, ref int ry)
        {
            // Line: k*X - Y + (y - k*x) = 0.
            double c = y - k * x;
            double d = (k * x2 - y2 + c) / (k * k + 1);
            rx = (int)Math.Round(x2 - 2 * k * d);
            ry = (int)Math.Round(y2 + 2 * d);
        }
    }
}
