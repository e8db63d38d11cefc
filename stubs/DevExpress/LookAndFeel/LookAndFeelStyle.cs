// Stand-in for DevExpress WinForms (DevExpress.LookAndFeel.LookAndFeelStyle): the painting style of controls.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat = 0,
        UltraFlat = 1,
        Style3D = 2,
        Office2003 = 3,
        Skin = 4
    }
}
