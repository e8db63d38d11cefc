// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IHookHelper / HookHelperClass): what a command reaches
// through its hook (a map control, a page layout control or a toolbar's buddy): the view, its focus map
// and the page layout.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Controls
{
    [ComImport, Guid("8A4C4B8C-8A1B-4B11-A1A4-4B7B5C7D1E01"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHookHelper
    {
        object Hook { get; set; }
        IActiveView ActiveView { get; }
        IMap FocusMap { get; }
        IPageLayout PageLayout { get; }
        IOperationStack OperationStack { get; }
    }

    public class HookHelperClass : IHookHelper
    {
        private object m_hook;

        public object Hook
        {
            get { return m_hook; }
            set { m_hook = value; }
        }

        public IActiveView ActiveView
        {
            get
            {
                IMapControl2 map = m_hook as IMapControl2;
                if (map != null)
                    return map.ActiveView;
                IPageLayoutControl2 layout = m_hook as IPageLayoutControl2;
                if (layout != null)
                    return layout.ActiveView;
                return m_hook as IActiveView;
            }
        }

        public IMap FocusMap
        {
            get
            {
                IActiveView view = ActiveView;
                return view == null ? m_hook as IMap : view.FocusMap;
            }
        }

        public IPageLayout PageLayout
        {
            get
            {
                IPageLayoutControl2 layout = m_hook as IPageLayoutControl2;
                return layout != null ? layout.PageLayout : m_hook as IPageLayout;
            }
        }

        public IOperationStack OperationStack
        {
            // Always null in this stub, whereas ArcGIS gives the operation stack of the hooked
            // control where it has one (a toolbar control's), so undo and redo through the hook
            // find no stack here.
            get { return null; }
        }
    }
}
