// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit): a lookup editor's list source, its value and
// display members and its drop-down columns; a change of the source or members is passed to the editor.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();
        private object dataSource;
        private string displayMember = "";
        private string valueMember = "";

        internal event EventHandler SourceChanged;

        public LookUpColumnInfoCollection Columns { get { return columns; } }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; SourceChanged?.Invoke(this, EventArgs.Empty); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? ""; SourceChanged?.Invoke(this, EventArgs.Empty); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? ""; SourceChanged?.Invoke(this, EventArgs.Empty); }
        }
    }
}
