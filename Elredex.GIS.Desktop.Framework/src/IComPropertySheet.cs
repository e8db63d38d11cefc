/*
 * Declares a property sheet that takes pages directly or by category UID, then edits an object and
 * reports the outcome as a bool. The title, the active page index and the visibility of the
 * buttons can be configured.
 */
using ESRI.ArcGIS.esriSystem;


namespace Elredex.GIS.Desktop.Framework
{
    public interface IComPropertySheet
    {
        void AddPage(object Page);

        void AddCategoryID(UID Category);

        bool EditProperties(object @object);

        short ActivePage
        {
            get;
            set;
        }

        bool DisableCancelButton
        {
            get;
            set;
        }

        bool HideApplyButton
        {
            get;
            set;
        }

        bool HideHelpButton
        {
            get;
            set;
        }
        string Title
        {
            get;
            set;
        }
    }
}
