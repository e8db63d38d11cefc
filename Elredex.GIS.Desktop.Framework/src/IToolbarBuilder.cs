/*
 * Builds toolbars from an XML file path or an XmlDocument. Initialize takes the framework plus
 * extra parameters, and the builder then offers toolbar enumeration, command lookup, refresh,
 * tool-state updates and context menus for controls.
 */
using ESRI.ArcGIS.SystemUI;
using System.Xml;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IToolbarBuilder
    {
        void Initialize(IFramework pFramework, params object[] parameters);
        IEnumToolBar Toolbars {get;}
        void BuildToolbar(string xmlFile);
        void BuildToolbar(XmlDocument xmlDocument);
        ICommand FindCommand(string commandName);
        void RefreshToolBar();
        /// <summary>
        /// UpdateContent is overloaded to take either the tool object or a tool name.
        /// </summary>
        void UpdateContent(ITool pCurrentTool);
        void UpdateContent(string toolName);
        void SetCustomPopupContextMenu(System.Windows.Forms.Control pControl);
        void SetDefaultPopupContextMenu(System.Windows.Forms.Control pControl);
        void RegisterControlWithPopupContext(IControlContextMenu pControlContextMenu);
    }
}
