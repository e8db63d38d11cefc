// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox): settings and entries of an image combo box.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// This class only stores these settings, so a bar item gets the base text box rather than
    /// DevExpress's image drop-down.
    /// </summary>
    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        private readonly ImageComboBoxItemCollection items = new ImageComboBoxItemCollection();

        public ImageComboBoxItemCollection Items { get { return items; } }
        public int DropDownRows { get; set; } = 7;
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
    }
}
