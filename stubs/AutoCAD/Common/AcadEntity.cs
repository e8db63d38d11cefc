// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadEntity): an entity of the drawing: its layer, colour and line type.
namespace Autodesk.AutoCAD.Interop.Common
{
    public abstract class AcadEntity : AcadObject
    {
        private AcadAcCmColor m_color = new AcadAcCmColor();

        public string Layer { get; set; }
        public string Linetype { get; set; }

        /// <summary>A copy of the colour; set it back to change the entity's colour.</summary>
        public AcadAcCmColor TrueColor
        {
            get { AcadAcCmColor c = new AcadAcCmColor(); c.SetRGB(m_color.Red, m_color.Green, m_color.Blue); return c; }
            set { m_color = value; }
        }

        public void Update() { }
    }
}
