// Stand-in for DevExpress WinForms (DevExpress.XtraRichEdit.Localization.RichEditExtensionsStringId): the key type of the XtraRichEdit extensions strings (no member is used).
namespace DevExpress.XtraRichEdit.Localization
{
    public enum RichEditExtensionsStringId
    {
    }
}
