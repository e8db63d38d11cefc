// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadAcCmColor): a true colour.
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadAcCmColor
    {
        public int Red { get; private set; }
        public int Green { get; private set; }
        public int Blue { get; private set; }

        public void SetRGB(int Red, int Green, int Blue)
        {
            this.Red = Red;
            this.Green = Green;
            this.Blue = Blue;
        }
    }
}
