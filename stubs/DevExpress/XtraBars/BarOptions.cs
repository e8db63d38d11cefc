// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarOptions): a bar's behaviour switches (kept as set).
namespace DevExpress.XtraBars
{
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool DisableCustomization { get; set; }
    }
}
