namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// The numbers are fixed, so values that were saved keep their meaning.
    /// </summary>
    public enum enumDockFlags
    {
        Unknown = 0, //The pane placement is unknown.
        Float = 1, // The pane is floating.
        DockTopAutoHide = 2, // The pane is docked at the top in auto hide mode.
        DockLeftAutoHide = 3, //  The pane is docked at the left in auto hide mode.
        DockBottomAutoHide = 4, // The pane is docked at the bottom in auto hide mode.
        DockRightAutoHide = 5, // The pane is docked at the right in auto hide mode.
        Document = 6, // The pane is hosted in a document window.
        DockTop = 7, // The pane is docked at the top.
        DockLeft = 8, // The pane is docked at the left.
        DockBottom = 9, // The pane is docked at the bottom.
        DockRight = 10, // The pane is docked at the right.
        /// <summary>
        /// Hidden means the pane is closed, not auto-hidden.
        /// </summary>
        Hidden = 11 // The pane is closed.
    }
}
