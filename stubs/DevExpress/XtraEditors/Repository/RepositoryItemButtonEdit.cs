// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit): settings of a text editor with buttons.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public TextEditStyles TextEditStyle { get; set; } = TextEditStyles.Standard;

        public event ButtonPressedEventHandler ButtonClick;

        protected internal void RaiseButtonClick(object sender, EditorButton button)
        {
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));
        }
    }
}
