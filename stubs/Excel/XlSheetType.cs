// Stand-in for Excel interop (Microsoft.Office.Interop.Excel.XlSheetType): kind of sheet to add.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetType
    {
        xlWorksheet = -4167
    }
}
