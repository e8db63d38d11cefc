// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection): the entries of an image combo box.
namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)base[index]; } set { base[index] = value; } }
    }
}
