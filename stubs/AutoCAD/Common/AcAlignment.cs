// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcAlignment): text alignments.
namespace Autodesk.AutoCAD.Interop.Common
{
    /// <summary>
    /// Lacks AutoCAD's Aligned, Middle, Fit, Top and MiddleRight members.
    /// </summary>
    public enum AcAlignment
    {
        acAlignmentLeft = 0,
        acAlignmentCenter = 1,
        acAlignmentRight = 2,
        acAlignmentMiddleLeft = 9,
        acAlignmentMiddleCenter = 10,
        acAlignmentBottomLeft = 12,
        acAlignmentBottomCenter = 13,
        acAlignmentBottomRight = 14
    }
}
