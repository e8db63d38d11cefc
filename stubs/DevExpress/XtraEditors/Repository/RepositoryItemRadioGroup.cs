// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup): the items and layout of a radio group.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        public BorderStyles BorderStyle { get; set; }
    }
}
