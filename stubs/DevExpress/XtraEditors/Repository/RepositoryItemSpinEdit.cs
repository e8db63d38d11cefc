// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit): settings of a spin editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
    }
}
