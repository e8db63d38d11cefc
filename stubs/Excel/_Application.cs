// Stand-in for Excel interop (Microsoft.Office.Interop.Excel._Application): the members of Application that a class can't declare under its own name.
namespace Microsoft.Office.Interop.Excel
{
    public abstract class _Application
    {
        /// <summary>The application itself, as Excel's Application property gives it.</summary>
        public Application Application
        {
            get { return (Application)this; }
        }
    }
}
