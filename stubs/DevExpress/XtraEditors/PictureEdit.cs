// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.PictureEdit): a WinForms picture box that shows its Image scaled to fit.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : PictureBox
    {
        private readonly RepositoryItem properties = new RepositoryItem();

        public PictureEdit()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        public RepositoryItem Properties { get { return properties; } }
    }
}
