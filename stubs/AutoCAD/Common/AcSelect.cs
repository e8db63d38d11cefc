// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcSelect): how AcadSelectionSet.Select chooses entities.
namespace Autodesk.AutoCAD.Interop.Common
{
    public enum AcSelect
    {
        acSelectionSetWindow = 0,
        acSelectionSetCrossing = 1,
        acSelectionSetFence = 2,
        acSelectionSetPrevious = 3,
        acSelectionSetLast = 4,
        acSelectionSetAll = 5,
        acSelectionSetWindowPolygon = 6,
        acSelectionSetCrossingPolygon = 7
    }
}
