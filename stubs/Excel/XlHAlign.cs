// Stand-in for Excel interop (Microsoft.Office.Interop.Excel.XlHAlign): horizontal alignment of cells.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign
    {
        xlHAlignCenter = -4108
    }
}
