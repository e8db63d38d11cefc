// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcRegenType): which viewports a regen redraws.
namespace Autodesk.AutoCAD.Interop.Common
{
    public enum AcRegenType
    {
        acActiveViewport = 0,
        acAllViewports = 1
    }
}
