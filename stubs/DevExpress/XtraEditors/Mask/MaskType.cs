// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Mask.MaskType): the kinds of input mask a text editor takes.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        Numeric
    }
}
