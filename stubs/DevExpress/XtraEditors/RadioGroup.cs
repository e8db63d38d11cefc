// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.RadioGroup): a panel of radio buttons, one per item of its
// Properties, laid out in Properties.Columns columns; SelectedIndex/EditValue is the checked item.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : Panel
    {
        private readonly RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
        private int selectedIndex = -1;

        public RadioGroup()
        {
            properties.Items.Changed += (s, e) => Rebuild();
        }

        public RepositoryItemRadioGroup Properties { get { return properties; } }

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value == selectedIndex) return;
                selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get { return selectedIndex >= 0 && selectedIndex < properties.Items.Count ? properties.Items[selectedIndex].Value : null; }
            set
            {
                for (int i = 0; i < properties.Items.Count; i++)
                    if (Equals(properties.Items[i].Value, value)) { SelectedIndex = i; return; }
                // A value that matches no item clears the selection, so EditValue then reads null;
                // DevExpress keeps the value that was set as EditValue.
                SelectedIndex = -1;
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            Rebuild();
        }

        private void Rebuild()
        {
            Controls.Clear();
            int columns = Math.Max(1, properties.Columns == 0 ? properties.Items.Count : properties.Columns);
            int rows = Math.Max(1, (properties.Items.Count + columns - 1) / columns);
            for (int i = 0; i < properties.Items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton
                {
                    Text = properties.Items[i].Description,
                    Left = (i % columns) * Width / columns,
                    Top = (i / columns) * Height / rows,
                    Width = Width / columns,
                    Checked = i == selectedIndex
                };
                button.CheckedChanged += (s, e) => { if (button.Checked) SelectedIndex = index; };
                Controls.Add(button);
            }
        }
    }
}
