/*
 * Wraps XtraMessageBox with fixed captions and icons: 提示 with an information or question icon for
 * notices and questions, and 错误 with an error icon for failures.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Elredex.Framework
{
    /// <summary>The program's standard message boxes.</summary>
    public static class MessageBoxUtils
    {
        public static void ShowInfoMessageOK(string message)
        {
            XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>True when the user answers Yes.</summary>
        public static bool ShowInfoMessageYesNo(string message)
        {
            // Any answer other than Yes, including closing the box, returns false.
            return XtraMessageBox.Show(message, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static void ShowErrorMessageOK(string message)
        {
            XtraMessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Reuses the plain information box with a fixed saved text.
        /// </summary>
        public static void ShowMessageSaveSuccess()
        {
            ShowInfoMessageOK("保存成功！");
        }
    }
}
