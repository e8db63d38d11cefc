// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.ButtonEdit): a text box with the buttons of its Properties
// at its right edge; clicking one raises ButtonClick (also on the properties) with that button.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        private readonly RepositoryItemButtonEdit properties = new RepositoryItemButtonEdit();

        public new RepositoryItemButtonEdit Properties { get { return properties; } }

        public event ButtonPressedEventHandler ButtonClick;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (EditorButton b in properties.Buttons)
            {
                EditorButton pressed = b;
                Button button = new Button { Text = "...", Dock = DockStyle.Right, Width = 22, Cursor = Cursors.Default };
                button.Click += (s, e) => PerformClick(pressed);
                Controls.Add(button);
            }
            ReadOnly = properties.ReadOnly;
        }

        /// <summary>Raises ButtonClick for the given button, as a click on it does.</summary>
        public void PerformClick(EditorButton button)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
            properties.RaiseButtonClick(this, button);
        }
    }
}
