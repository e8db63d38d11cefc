// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IPageLayoutControl): the page layout control: its page
// layout and view, current tool, document.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Controls
{
    [ComImport, Guid("E0AE4E4B-0D4B-4A4A-8E0E-6B4E8F8B1A21"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPageLayoutControl
    {
        IPageLayout PageLayout { get; set; }
        IActiveView ActiveView { get; }
        IGraphicsContainer GraphicsContainer { get; }
        ITool CurrentTool { get; set; }
        string DocumentFilename { get; set; }
        void LoadMxFile(string fileName, object password = null);
        bool CheckMxFile(string fileName);
        object Object { get; }
        int hWnd { get; }
    }
}
