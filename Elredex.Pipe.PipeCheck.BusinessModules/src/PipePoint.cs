/*
 * Holds one pipe point as a number, x/y coordinates, a z value and two text fields, and measures
 * its straight-line distance to another point either in 3D or on the plane with z ignored.
 */
using System;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 管点：点号、坐标、地面高程、物探点号
    /// </summary>
    public class PipePoint
    {
        public string ExpNO = "";
        public double x;
        public double y;
        /// <summary>
        /// z is filled from the ground elevation column by PipePointColl.Fill and is 0 when that
        /// column is missing or unparsable.
        /// </summary>
        public double z;
        public string ExpWt = "";
        public string WorkGorup = "";

        //三维距离
        public double DistanceTo(PipePoint p)
        {
            return Math.Sqrt((x - p.x) * (x - p.x) + (y - p.y) * (y - p.y) + (z - p.z) * (z - p.z));
        }

        //平面距离
        public double Distance2DTo(PipePoint p)
        {
            return Math.Sqrt((x - p.x) * (x - p.x) + (y - p.y) * (y - p.y));
        }
    }
}
