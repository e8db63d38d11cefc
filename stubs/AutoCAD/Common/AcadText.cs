// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadText): a single-line text.
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadText : AcadEntity
    {
        public string TextString { get; set; }
        public double[] InsertionPoint { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public AcAlignment Alignment { get; set; }
        public object TextAlignmentPoint { get; set; }
        public string StyleName { get; set; }
        /// <summary>Width factor of the characters.</summary>
        public double ScaleFactor { get; set; }
        /// <summary>Slant of the characters, in radians.</summary>
        public double ObliqueAngle { get; set; }
    }
}
