// Stand-in for OLE Automation (stdole.IFont): a font's name, size in points and weight, as StdFontClass gives them.
namespace stdole
{
    public interface IFont
    {
        string Name { get; set; }
        decimal Size { get; set; }
        bool Bold { get; set; }
    }
}
