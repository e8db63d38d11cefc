// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.ProgressBarControl): a WinForms progress bar; EditValue is its position, Properties its range.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ProgressBarControl : ProgressBar
    {
        private readonly DevExpress.XtraEditors.Repository.RepositoryItemProgressBar properties;

        public ProgressBarControl()
        {
            properties = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar(this);
        }

        public DevExpress.XtraEditors.Repository.RepositoryItemProgressBar Properties { get { return properties; } }

        public int Position
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public object EditValue
        {
            get { return Value; }
            set { Position = value == null ? Minimum : Convert.ToInt32(value); }
        }
    }
}
