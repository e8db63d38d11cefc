// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Output.IPaper / PaperClass): a printer's paper: the printer's name,
// the paper form (a System.Drawing.Printing.PaperKind value) and the orientation (1 portrait, 2 landscape).
using System.Drawing.Printing;

namespace ESRI.ArcGIS.Output
{
    public interface IPaper
    {
        string PrinterName { get; set; }
        short FormID { get; set; }
        short Orientation { get; set; }
    }

    public class PaperClass : IPaper
    {
        public PaperClass()
        {
            Orientation = 1;
        }

        public string PrinterName { get; set; }
        public short FormID { get; set; }
        public short Orientation { get; set; }

        /// <summary>The paper's size in inches, as the orientation turns it.</summary>
        internal void GetSize(out double width, out double height)
        {
            PrinterSettings ps = new PrinterSettings();
            if (!string.IsNullOrEmpty(PrinterName))
                ps.PrinterName = PrinterName;
            PaperSize size = ps.DefaultPageSettings.PaperSize;
            foreach (PaperSize s in ps.PaperSizes)
                if ((short)s.Kind == FormID)
                    size = s;
            width = size.Width / 100.0;
            height = size.Height / 100.0;
            if (Orientation == 2)
            {
                double t = width;
                width = height;
                height = t;
            }
        }
    }
}
