// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarStaticItemSize): how a static item sizes itself.
namespace DevExpress.XtraBars
{
    public enum BarStaticItemSize
    {
        None = 0,
        Content = 1,
        Spring = 2
    }
}
