/*
 * Holds a point ID together with its x and y coordinates.
 */
namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public struct impID
    {
        public string PointID;
        public double x;
        public double y;
    };
}
