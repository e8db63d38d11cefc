// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit): settings of a spin editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal Increment { get; set; } = 1;
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
    }
}
