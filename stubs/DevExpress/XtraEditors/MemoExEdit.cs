// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.MemoExEdit): a text editor for several lines of text (Lines), shown as a multi-line WinForms text box.
namespace DevExpress.XtraEditors
{
    public class MemoExEdit : TextEdit
    {
        public MemoExEdit()
        {
            Multiline = true;
        }
    }
}
