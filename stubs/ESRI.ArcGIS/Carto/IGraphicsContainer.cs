// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IGraphicsContainer): the graphic elements of a view;
// Reset/Next walk them in drawing order.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("34C20003-4D3C-11D0-92D8-00805F7C28B0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGraphicsContainer
    {
        void AddElement(IElement Element, int zorder);
        void DeleteElement(IElement Element);
        void DeleteAllElements();
        void UpdateElement(IElement Element);
        void Reset();
        IElement Next();
        IEnumElement LocateElements(IPoint Point, double Tolerance);
        IEnumElement LocateElementsByEnvelope(IEnvelope envelope);
        void BringToFront(IEnumElement Elements);
        void SendToBack(IEnumElement Elements);
        IFrameElement FindFrame(object frameObject);
    }
}
