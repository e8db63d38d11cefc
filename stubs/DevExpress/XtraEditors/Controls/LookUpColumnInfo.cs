// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.LookUpColumnInfo): one column of a lookup editor's drop-down (field, width, caption).
namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, int width, string caption)
        {
            FieldName = fieldName;
            Width = width;
            Caption = caption;
        }

        public string FieldName { get; set; }
        public int Width { get; set; }
        public string Caption { get; set; }
    }
}
