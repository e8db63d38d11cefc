using System;

namespace MarkerLib
{
    /// <summary>
    /// 屏幕计算: angles and offset points in screen pixels (Y grows downward).
    /// </summary>
    public static class ScreenCalculate
    {
        /// <summary>
        /// The point <paramref name="length"/> away from (x3, y3), at right angles to the line from
        /// (x1, y1) to (x2, y2): on its clockwise side (the direction turned by -90 degrees in these
        /// coordinates) when clockwise is true, on the other side otherwise.
        /// </summary>
        public static double[] GetVertex(double x1, double y1, double x2, double y2, double x3, double y3, double length, bool clockwise)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            double d = Math.Sqrt(dx * dx + dy * dy);
            if (d == 0)
                return new double[] { x3, y3 };
            double nx = dy / d;
            double ny = -dx / d;
            if (!clockwise)
            {
                nx = -nx;
                ny = -ny;
            }
            return new double[] { x3 + length * nx, y3 + length * ny };
        }

        /// <summary>
        /// The apex of a triangle on the line from (x1, y1) to (x2, y2): the point
        /// <paramref name="length"/> away from the line's middle, at right angles to it, on the side
        /// chosen as in the overload above.
        /// </summary>
        public static double[] GetVertex(double x1, double y1, double x2, double y2, double length, bool clockwise)
        {
            return GetVertex(x1, y1, x2, y2, (x1 + x2) / 2, (y1 + y2) / 2, length, clockwise);
        }

        /// <summary>
        /// The direction from (x1, y1) to (x2, y2) on the screen in degrees, [0, 360), counted
        /// anticlockwise as seen (Y grows downward), so it equals MapCalculate.GetAngle of the same
        /// two points in map units.
        /// </summary>
        public static double GetAngle(double x1, double y1, double x2, double y2)
        {
            double radians = Math.Atan2(y1 - y2, x2 - x1);
            if (radians < 0) radians = 2 * Math.PI + radians;
            return radians * 180 / Math.PI;
        }
    }
}
