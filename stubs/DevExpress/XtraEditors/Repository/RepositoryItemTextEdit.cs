// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemTextEdit): settings of a text editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>
        /// Unlike DevExpress, TextEdit here never applies this to its text box.
        /// </summary>
        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; } = DevExpress.XtraEditors.Controls.BorderStyles.Default;
        public DevExpress.XtraEditors.Mask.MaskProperties Mask { get; } = new DevExpress.XtraEditors.Mask.MaskProperties();
    }
}
