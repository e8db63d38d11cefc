// Stand-in for Excel interop (Microsoft.Office.Interop.Excel.ApplicationClass): the creatable class of Application; no Excel process runs.
namespace Microsoft.Office.Interop.Excel
{
    public class ApplicationClass : Application
    {
    }
}
