// Stand-in for Excel interop (Microsoft.Office.Interop.Excel.XlSaveAsAccessMode): access mode of SaveAs.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }
}
