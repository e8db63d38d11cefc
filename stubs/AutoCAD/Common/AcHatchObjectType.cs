// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcHatchObjectType): a pattern hatch or a gradient fill.
namespace Autodesk.AutoCAD.Interop.Common
{
    public enum AcHatchObjectType
    {
        acHatchObject = 0,
        acGradientObject = 1
    }
}
