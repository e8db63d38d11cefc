// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Mask.MaskProperties): the input mask of a text editor (TextEdit refuses keys a Numeric mask does not take).
namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
    }
}
