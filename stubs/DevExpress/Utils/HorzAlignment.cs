// Stand-in for DevExpress WinForms (DevExpress.Utils.HorzAlignment): horizontal alignment of text.
namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default = 0,
        Near = 1,
        Center = 2,
        Far = 3
    }
}
