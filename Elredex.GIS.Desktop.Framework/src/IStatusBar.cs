/*
 * Drives a status bar built on DevExpress: message and mouse-position items, tooltip, map and page
 * position texts, a progress animation and a stepped progress bar. ShowProgressBar takes the
 * message, minimum, maximum, step size and a onePanel flag. Visibility uses get_Visible and
 * set_Visible methods instead of a property.
 */
using DevExpress.XtraBars;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IStatusBar
    {
        object StatusBarControl { get; set; }

        BarStaticItem BarMessageItem { get; set; }
        BarStaticItem BarMousePositionItem { get; set; }

        void HideProgressAnimation();
        void HideProgressBar();
        string ToolTipMessage { get; set; }
        string MapPositionMessage { get; set; }
        string PagePositionMessage { get; set; }
        void PagePositionItemVisible(bool visible);
        void PlayProgressAnimation(bool playAnim);
        IStepProgressor ProgressBar { get; }
        void ShowProgressAnimation(string Message, string animationPath);
        void ShowProgressBar(string Message, int min, int max, int Step, bool onePanel);
        void StepProgressBar();
        bool get_Visible();
        void set_Visible(bool visible);
    }
}
