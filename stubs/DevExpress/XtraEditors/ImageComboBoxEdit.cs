// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.ImageComboBoxEdit): a WinForms drop-down list of image items (image from SmallImages, text from Description); opening it raises ButtonClick (its own and the Properties').
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ImageComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemImageComboBox properties = new RepositoryItemImageComboBox();
        private object editValue;

        public ImageComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            properties.Items.CollectionChanged += (s, e) =>
            {
                BeginUpdate();
                Items.Clear();
                foreach (object o in properties.Items) Items.Add(o);
                EndUpdate();
                EditValue = editValue;
            };
            SelectedIndexChanged += (s, e) =>
            {
                ImageComboBoxItem item = SelectedItem as ImageComboBoxItem;
                editValue = item == null ? null : item.Value;
            };
        }

        public RepositoryItemImageComboBox Properties { get { return properties; } }

        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>The Value of the selected entry; setting it selects the entry with that value.</summary>
        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                for (int i = 0; i < properties.Items.Count; i++)
                {
                    if (Equals(properties.Items[i].Value, value)) { SelectedIndex = i; return; }
                }
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            EditorButton button = properties.Buttons.Count > 0 ? properties.Buttons[0] : new EditorButton(ButtonPredefines.Combo);
            properties.RaiseButtonClick(this, button);
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                ImageComboBoxItem item = Items[e.Index] as ImageComboBoxItem;
                string text = item == null ? Convert.ToString(Items[e.Index]) : item.Description;
                int x = e.Bounds.X;
                // Only a WinForms ImageList gives item images here, unlike DevExpress, which also
                // draws from its own image collections; any other SmallImages object leaves the
                // items without images.
                ImageList images = properties.SmallImages as ImageList;
                if (item != null && images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count)
                {
                    images.Draw(e.Graphics, x, e.Bounds.Y, item.ImageIndex);
                    x += images.ImageSize.Width + 2;
                }
                TextRenderer.DrawText(e.Graphics, text, Font, new Point(x, e.Bounds.Y), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}
