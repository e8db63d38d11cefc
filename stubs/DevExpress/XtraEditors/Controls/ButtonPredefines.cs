// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.ButtonPredefines): the kind of an editor button.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph = 0,
        Close = 1,
        Right = 2,
        Left = 3,
        Up = 4,
        Down = 5,
        Ok = 6,
        Plus = 7,
        Minus = 8,
        Undo = 9,
        Redo = 10,
        Delete = 11,
        Ellipsis = 12,
        Combo = 13,
        SpinUp = 14,
        SpinDown = 15,
        SpinLeft = 16,
        SpinRight = 17,
        DropDown = 18,
        Search = 19,
        Clear = 20
    }
}
