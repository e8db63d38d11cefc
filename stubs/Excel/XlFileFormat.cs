// Stand-in for Excel interop (Microsoft.Office.Interop.Excel.XlFileFormat): file format of SaveAs.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlExcel8 = 56
    }
}
