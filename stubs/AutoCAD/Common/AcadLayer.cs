// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadLayer): a drawing layer.
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadLayer
    {
        public AcadLayer(string name) { Name = name; color = AcColor.acWhite; }

        public string Name { get; private set; }
        public AcColor color { get; set; }

        private AcadAcCmColor m_trueColor = new AcadAcCmColor();

        /// <summary>A copy of the layer's true colour; set it back to change the layer's colour.</summary>
        public AcadAcCmColor TrueColor
        {
            get { AcadAcCmColor c = new AcadAcCmColor(); c.SetRGB(m_trueColor.Red, m_trueColor.Green, m_trueColor.Blue); return c; }
            set { m_trueColor = value; }
        }
    }
}
