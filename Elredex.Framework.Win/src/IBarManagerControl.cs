/*
 * Contract for the host that builds toolbars and dock panels from an XML file or document, finds
 * commands by name, writes messages to the status bar and attaches the custom or default context
 * menu to a control; the setters hand it the bar manager and framework it works with.
 */
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars.Docking;

namespace Elredex.Framework.Win
{
    /// <summary>
    /// Builds bars, menus and a navigation panel from XML for IGoldCommand plug-ins.
    /// </summary>
    public interface IBarManagerControl
    {
        object BarManagerControl { set; }
        IStatusBar StatusBar { get; set; }
        IFramework Framework { set; }
        IGoldCommand FindCommand(string sCommandName);
        void CreateDockPanel(string xmlFile, DockPanel dockPanelHost);
        void CreateDockPanel(XmlDocument pXmlDocument, DockPanel dockPanelHost);
        void CreateToolBar(string sXmlFileName);
        void DisplayStatusInfo(MessageType messageType, string sInfo);
        void SetCustomPopupContextMenu(Control control);
        void SetDefaultPopupContextMenu(Control control);
    }
}
