// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcColor): AutoCAD colour indexes.
namespace Autodesk.AutoCAD.Interop.Common
{
    public enum AcColor
    {
        acByBlock = 0,
        acRed = 1,
        acYellow = 2,
        acGreen = 3,
        acCyan = 4,
        acBlue = 5,
        acMagenta = 6,
        acWhite = 7,
        acByLayer = 256
    }
}
