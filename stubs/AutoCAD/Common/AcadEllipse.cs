// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadEllipse): an ellipse: centre, major axis vector and radius ratio.
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadEllipse : AcadEntity
    {
        public double[] Center { get; set; }
        public double[] MajorAxis { get; set; }
        public double RadiusRatio { get; set; }
    }
}
