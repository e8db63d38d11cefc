/*
 * Describes a dockable pane by caption, enumDockFlags placement, UID, name, user data and
 * visibility. IDockableWindow2 is a separate interface that only adds minimize and maximize
 * permissions.
 */
using ESRI.ArcGIS.esriSystem;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IDockableWindow
    {
        string Caption { get; set; }
        enumDockFlags DockFlags { get; set; }
        UID ID { get; }
        bool IsVisible();
        string Name { get; }
        object UserData { get; }
        bool LostFocusToClose { get; }
    }


    public interface IDockableWindow2 
    {
        bool AllowMinimumWindow { get; set; }
        bool AllowMaximumWindow { get; set; }
    }
}
