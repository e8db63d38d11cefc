// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.CheckEdit): a WinForms check box whose caption sits in Properties.Caption.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox
    {
        private readonly CheckEditProperties properties;

        public CheckEdit()
        {
            properties = new CheckEditProperties(this);
            AutoSize = true;
        }

        public RepositoryItemCheckEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool ? (bool)value : Equals(value, properties.ValueChecked); }
        }

        /// <summary>The settings of this check box; Caption is the box's text.</summary>
        private sealed class CheckEditProperties : RepositoryItemCheckEdit
        {
            private readonly CheckEdit owner;

            public CheckEditProperties(CheckEdit owner)
            {
                this.owner = owner;
            }

            public override string Caption { get { return owner.Text; } set { owner.Text = value; } }
        }
    }
}
