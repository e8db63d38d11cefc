// Stand-in for OLE Automation (stdole.IFontDisp / StdFont / StdFontClass): a font described by name,
// size in points, style and character set, as ArcGIS Engine's text symbols take it.
using System.Runtime.InteropServices;

namespace stdole
{
    [ComImport, Guid("BEF6E003-A874-101A-8BBA-00AA00300CAB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFontDisp
    {
        string Name { get; set; }
        decimal Size { get; set; }
        bool Bold { get; set; }
        bool Italic { get; set; }
        bool Underline { get; set; }
        bool Strikethrough { get; set; }
        short Weight { get; set; }
        short Charset { get; set; }
    }

    [ComImport, Guid("BEF6E003-A874-101A-8BBA-00AA00300CAC"), CoClass(typeof(StdFontClass))]
    public interface StdFont : IFontDisp { }

    public class StdFontClass : StdFont, IFontDisp, IFont
    {
        private bool m_bold;

        public StdFontClass()
        {
            Name = "Arial";
            Size = 8.25m;
            Weight = 400;
            Charset = 1;
        }

        public string Name { get; set; }
        public decimal Size { get; set; }

        public bool Bold
        {
            get { return m_bold; }
            set { m_bold = value; Weight = (short)(value ? 700 : 400); }
        }

        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikethrough { get; set; }
        /// <summary>
        /// Setting Weight leaves Bold as it was in this stub, whereas in OLE's StdFont, Bold
        /// follows the weight.
        /// </summary>
        public short Weight { get; set; }
        public short Charset { get; set; }
    }
}
