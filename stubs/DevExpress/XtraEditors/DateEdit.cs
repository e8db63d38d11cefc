// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.DateEdit): a WinForms date picker whose EditValue and DateTime are its value.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            ValueChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private readonly DevExpress.XtraEditors.Repository.RepositoryItemDateEdit properties = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();

        public DevExpress.XtraEditors.Repository.RepositoryItemDateEdit Properties { get { return properties; } }
        public string ToolTip { get; set; }
        public bool EnterMoveNextControl { get; set; }

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }

        public object EditValue
        {
            get { return Value; }
            set { if (value != null && !(value is DBNull)) Value = Convert.ToDateTime(value); } // an empty value (null, DBNull) leaves the picker's date
        }

        public override string Text
        {
            get { return base.Text; }
            set { DateTime date; if (DateTime.TryParse(value, out date)) Value = date; } // a date's text is its value; other text (empty) leaves the date
        }

        public event EventHandler EditValueChanged;
    }
}
