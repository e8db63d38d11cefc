// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadLayer): a drawing layer.
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadLayer
    {
        public AcadLayer(string name) { Name = name; color = AcColor.acWhite; }

        public string Name { get; private set; }
        public AcColor color { get; set; }
    }
}
