// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadBlockReference): an insert of a named block, with its scales and rotation.
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadBlockReference : AcadEntity
    {
        public string Name { get; set; }
        public double[] InsertionPoint { get; set; }
        public double XScaleFactor { get; set; }
        public double YScaleFactor { get; set; }
        public double ZScaleFactor { get; set; }
        public double Rotation { get; set; }
    }
}
