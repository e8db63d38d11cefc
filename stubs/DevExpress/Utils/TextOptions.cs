// Stand-in for DevExpress WinForms (DevExpress.Utils.TextOptions): text alignment of an appearance.
namespace DevExpress.Utils
{
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }
}
