// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.EditorButtonCollection): the buttons of a button editor.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonCollection : IEnumerable<EditorButton>, IEnumerable
    {
        private readonly List<EditorButton> buttons = new List<EditorButton>();

        public int Count { get { return buttons.Count; } }
        public EditorButton this[int index] { get { return buttons[index]; } }

        public int Add(EditorButton button)
        {
            button.Index = buttons.Count;
            buttons.Add(button);
            return button.Index;
        }

        public void AddRange(EditorButton[] newButtons)
        {
            foreach (EditorButton b in newButtons) Add(b);
        }

        public void Clear()
        {
            buttons.Clear();
        }

        public IEnumerator<EditorButton> GetEnumerator()
        {
            return buttons.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return buttons.GetEnumerator();
        }
    }
}
