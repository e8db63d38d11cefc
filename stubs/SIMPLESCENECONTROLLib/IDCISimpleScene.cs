// Stand-in for the native simple-scene control's type library (SIMPLESCENECONTROLLib.IDCISimpleScene): the control's
// interface as 004's AxMELVATIASimpleScene calls it (same members as GaltaVia.IDCIScene2 plus Extent and IsDrawUnitAxes).
using System.Runtime.InteropServices;

namespace SIMPLESCENECONTROLLib
{
    /// <summary>
    /// Unlike the interface a type library import gives, which carries ComImport and Guid
    /// attributes, this stub has neither, so it is a plain .NET interface.
    /// </summary>
    public interface IDCISimpleScene
    {
        [DispId(1)] void InitializeOpenGL();
        [DispId(2)] void AddPointElement(string LayerName, int ObjectID, string PointID, float[] vertex, float[] color, float size, bool visible);
        [DispId(3)] Envelope Extent { get; set; }
        [DispId(4)] void ClearPointElement();
        [DispId(5)] void AddLineElement(string LayerName, int ObjectID, string PointLayerName, string StartPointID, string EndPointID, float[] color, float width, float height, bool visible);
        [DispId(6)] void Refresh();
        [DispId(7)] void ClearLineElement();
        [DispId(8)] void AddWellElement(string LayerName, int ObjectID, float[] BottomVertex, float[] color, float deep, float size, string SubName, bool visible);
        [DispId(9)] void ClearWellElement();
        [DispId(10)] void SetLayerVisible(string LayerName, bool visible);
        [DispId(11)] void CaculateZ();
        [DispId(12)] void SetWellVisible(string SubName, bool visible);
        [DispId(13)] bool IsDrawUnitAxes { get; set; }
        [DispId(14)] void ZoomIn();
        [DispId(15)] void ZoomOut();
        [DispId(16)] void SetLayerColor(string LayerName, float r, float g, float b);
    }
}
