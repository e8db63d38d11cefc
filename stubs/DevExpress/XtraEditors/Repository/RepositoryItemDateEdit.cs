// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemDateEdit): settings of a date editor, with those of its time part.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public System.DateTime MinValue { get; set; } = System.DateTime.MinValue;
        public System.DateTime MaxValue { get; set; } = System.DateTime.MaxValue;
    }
}
