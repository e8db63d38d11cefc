// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IGraphicsContainerSelect): the selected graphic elements of a view.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("34C20004-4D3C-11D0-92D8-00805F7C28B0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGraphicsContainerSelect
    {
        void SelectElement(IElement Element);
        void SelectElements(IEnumElement Elements);
        void SelectAllElements();
        void UnselectElement(IElement Element);
        void UnselectAllElements();
        int ElementSelectionCount { get; }
        IEnumElement SelectedElements { get; }
        bool IsElementSelected(IElement Element);
        IElement SelectedElement(int Index);
    }
}
