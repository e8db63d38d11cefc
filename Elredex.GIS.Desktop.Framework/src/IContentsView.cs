using System.Linq;

namespace Elredex.GIS.Desktop.Framework
{
    ///<summary>The various desktop applications will each have their own Contents View.</summary>	
    /// <remarks>Each desktop application will have their own version of a contents view.  This is the window	/// where layers, items, and other data belonging to the application or layout view is shown.  Items within this	/// view can typically be dragged and dropped within it, and cross-application contents DrapDrop is done with	/// the ShellObject.	/// </remarks>
    public interface IContentsView
    {
        ///<summary>Recreate the Treeview - useful when the content has changed and the application is saved.</summary>	    ///<remarks>Nothing returned</remarks>
        void RefreshContents();

        ///<summary>Gets visible of DockableWindow.</summary>
        bool Visible { set; get; }

        ///<summary>Gets caption of the dockable window.</summary>
        string Caption { get; }

        ///<summary>Activate the contents view.</summary>	    
        void Activate();

        ///<summary>Get selected item from dockable window.</summary>
        object SelectedItem { get; }

        /// <summary>
        /// The hook is typed as object, like IApplication.Hook, and is passed together with the
        /// framework.
        /// </summary>
        void SetBuddyControl(object hook, IFramework framework);
    }
}
