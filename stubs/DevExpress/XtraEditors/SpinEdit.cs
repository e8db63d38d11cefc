// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.SpinEdit): a WinForms numeric up-down; EditValue and Value are its number, its text the number as it stands (7, 1.5).
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : NumericUpDown
    {
        private readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();

        public SpinEdit()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
        }

        // No fixed decimals (DevExpress's default): the up-down's own text, then the number as it stands.
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = true;
            Text = Value.ToString("G29", CultureInfo.CurrentCulture);
            ChangingText = false;
        }

        public RepositoryItemSpinEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return Value; }
            set { Value = value == null || value is DBNull ? 0m : Convert.ToDecimal(value); }
        }
    }
}
