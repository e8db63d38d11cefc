// Stand-in for DevExpress WinForms (DevExpress.Utils.AppearanceOptions): which settings of an appearance are in use.
namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }
}
