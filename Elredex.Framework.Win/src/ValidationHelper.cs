using System;
using System.Reflection;
using System.Windows.Forms;

namespace Elredex.Framework.Win
{
    /// <summary>
    /// Checks a form's input before it is used: raises the Validating events of its controls and validates each
    /// RequiredFieldValidator the form holds.
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// False when a control's Validating handler cancels or a required field of the form is empty; every
        /// validator is run, so each empty field gets its mark.
        /// </summary>
        public static bool PassCheck(Form form)
        {
            bool pass = form.ValidateChildren();
            for (Type t = form.GetType(); t != null && t != typeof(Form); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    RequiredFieldValidator validator = field.GetValue(form) as RequiredFieldValidator;
                    if (validator != null && !validator.Validate())
                        pass = false;
                }
            }
            return pass;
        }
    }
}
