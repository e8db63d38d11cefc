// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadMText): a multiline text in a box of the given width.
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadMText : AcadEntity
    {
        public string TextString { get; set; }
        public double[] InsertionPoint { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public string StyleName { get; set; }
    }
}
