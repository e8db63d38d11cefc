// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemProgressBar): the range and step of a ProgressBarControl.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        private readonly ProgressBar owner;
        private int minimum;
        private int maximum = 100;
        private int step = 10;

        public RepositoryItemProgressBar()
        {
        }

        internal RepositoryItemProgressBar(ProgressBar owner)
        {
            this.owner = owner;
        }

        public int Minimum { get { return owner != null ? owner.Minimum : minimum; } set { minimum = value; if (owner != null) owner.Minimum = value; } }
        public int Maximum { get { return owner != null ? owner.Maximum : maximum; } set { maximum = value; if (owner != null) owner.Maximum = value; } }
        public int Step { get { return owner != null ? owner.Step : step; } set { step = value; if (owner != null) owner.Step = value; } }
    }
}
