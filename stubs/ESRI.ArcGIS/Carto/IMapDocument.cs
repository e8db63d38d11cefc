// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IMapDocument / MapDocument / MapDocumentClass): a map
// document file.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("ACF9ABC6-3A6C-4D5B-A1D1-3B5B5A0E4F21"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMapDocument
    {
        void Open(string sDocument, string bsPassword = "");
        void New(string sDocument);
        void Save(bool bUseRelativePaths = true, bool bCreateThumnbail = true);
        void SaveAs(string sDocument, bool bUseRelativePaths = true, bool bCreateThumnbail = true);
        void Close();
        void ReplaceContents(IMxdContents pObject);
        int MapCount { get; }
        IMap get_Map(int mapIndex);
        IActiveView ActiveView { get; }
        IPageLayout PageLayout { get; }
        string DocumentFilename { get; }
        stdole.IPictureDisp Thumbnail { get; }
    }

    [ComImport, Guid("ACF9ABC6-3A6C-4D5B-A1D1-3B5B5A0E4F22"), CoClass(typeof(MapDocumentClass))]
    public interface MapDocument : IMapDocument { }
}
