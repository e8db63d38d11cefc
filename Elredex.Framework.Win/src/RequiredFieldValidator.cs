using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elredex.Framework.Win
{
    /// <summary>
    /// Marks a form's input control as required: Validate fails while the control's text is empty (or blank),
    /// showing ErrorMessage beside it with Icon at ErrorAlignment, and clears that mark once it is filled.
    /// ValidationHelper.PassCheck validates every one of a form's validators.
    /// </summary>
    public class RequiredFieldValidator : Component
    {
        private ErrorProvider m_ErrorProvider;

        public Control ControlToValidate { get; set; }
        public ErrorIconAlignment ErrorAlignment { get; set; } = ErrorIconAlignment.MiddleRight;
        public string ErrorMessage { get; set; } = "";
        public Icon Icon { get; set; }

        /// <summary>True when there is no control to check or its text is not blank.</summary>
        public bool Validate()
        {
            if (ControlToValidate == null)
                return true;
            if (m_ErrorProvider == null)
                m_ErrorProvider = new ErrorProvider();
            if (Icon != null)
                m_ErrorProvider.Icon = Icon;
            m_ErrorProvider.SetIconAlignment(ControlToValidate, ErrorAlignment);
            bool valid = ControlToValidate.Text.Trim().Length > 0;
            m_ErrorProvider.SetError(ControlToValidate, valid ? "" : ErrorMessage);
            return valid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_ErrorProvider != null)
                m_ErrorProvider.Dispose();
            base.Dispose(disposing);
        }
    }
}
