// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit): settings of a time editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }
}
